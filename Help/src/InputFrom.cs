/*
 * 文字輸入對話框：新增說明主題、DDC 檔名、手動輸入 IP 都用它。
 */
using System.Windows.Forms;

namespace Help
{
    /// <summary>
    /// Modal dialog that asks for one line of text. The two shorter constructors chain to the
    /// three-argument one, which builds a label, a text box prefilled with text, and OK/Cancel
    /// buttons whose DialogResult closes the form. Callers run it with ShowDialog and read
    /// InputString afterwards. Enter and Esc trigger OK and Cancel through AcceptButton and
    /// CancelButton.
    /// </summary>
    public class InputFrom : Form
    {
        TextBox txtInput = new TextBox();

        public InputFrom() : this("", "") { }
        public InputFrom(string title, string prompt) : this(title, prompt, "") { }
        public InputFrom(string title, string prompt, string text)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 90);
            Controls.Add(new Label { Text = prompt, Location = new System.Drawing.Point(10, 10), AutoSize = true });
            txtInput.SetBounds(10, 30, 280, 20);
            txtInput.Text = text;
            Button btnOk = new Button { Text = "確定", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(130, 60) };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(215, 60) };
            Controls.AddRange(new Control[] { txtInput, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public string InputString
        {
            // Returns the box text exactly as typed, untrimmed, whether the dialog ended with OK
            // or Cancel, so callers check DialogResult first.
            get { return txtInput.Text; }
        }
    }
}
