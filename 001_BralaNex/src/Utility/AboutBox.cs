/*
 * 「說明/關於」的版本視窗，每個產品公司一個 (defined 依 CompanyName 選用)。
 * defined 第一次被用到時就在靜態欄位建立三個，所以建構只放文字，不讀資源。
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BralaNex.Utility
{
    /// <summary>
    /// 關於視窗: 產品公司、程式名稱與版本
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox(string company)
        {
            Button btnOK = new Button();
            Label lblInfo = new Label();
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            lblInfo.Text = company + " DDC\r\n" + name.Name + "  Version " + name.Version.ToString();
            lblInfo.Location = new Point(12, 12);
            lblInfo.Size = new Size(300, 60);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(237, 80);
            this.Text = "About " + company;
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

    public class AboutBoxLannotra : AboutBox
    {
        public AboutBoxLannotra() : base("LANNOTRA") { }
    }

    public class AboutBoxGARBETRO : AboutBox
    {
        public AboutBoxGARBETRO() : base("GARBETRO") { }
    }

    public class AboutBoxPRIVOVO : AboutBox
    {
        public AboutBoxPRIVOVO() : base("PRIVOVO") { }
    }
}
