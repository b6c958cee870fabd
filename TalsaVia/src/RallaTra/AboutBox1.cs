/*
 * About dialog that shows the given title, the application's assembly name and version, and a
 * fixed BACnet/IP line. The OK button, also triggered by Enter, closes it with DialogResult.OK.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TalsaVia.RallaTra
{
    /// <summary>
    /// 關於視窗: 程式名稱與版本
    /// </summary>
    public class AboutBox1 : Form
    {
        public AboutBox1(string title)
        {
            Button btnOK = new Button();
            Label lblInfo = new Label();
            // GetEntryAssembly can return null, for example when the code is loaded from unmanaged
            // code, so the executing assembly is used instead.
            AssemblyName name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
            lblInfo.Text = title + "\r\n" + name.Name + "  Version " + name.Version.ToString() + "\r\nBACnet/IP";
            lblInfo.Location = new Point(12, 12);
            lblInfo.Size = new Size(300, 60);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(237, 80);
            this.Text = "About " + title;
            this.ClientSize = new Size(324, 115);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = btnOK;
            this.Controls.Add(lblInfo);
            this.Controls.Add(btnOK);
        }
    }
}
