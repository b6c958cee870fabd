/*
 * 尋找與取代視窗（非強制回應）：按鈕以 FindEvent 通知 HelpForm，由它在說明主題中搜尋。
 * HelpForm 重複顯示同一個執行個體，所以關閉時只是隱藏。
 */
using System.Drawing;
using System.Windows.Forms;

namespace Help
{
    public enum FindCommand { Find, Replace, ReplaceAll }

    public class FindForm : Form
    {
        public delegate void myDelegate(FindCommand command, string findText, string replaceText, bool ignoreCase);
        /// <summary>
        /// Clicks raise this with the current texts; with no subscriber, buttons do nothing.
        /// </summary>
        public event myDelegate FindEvent;

        TextBox txtFind = new TextBox();
        TextBox txtReplace = new TextBox();
        CheckBox chkIgnoreCase = new CheckBox { Text = "大小寫視為相同", Location = new Point(10, 70), AutoSize = true };

        public FindForm()
        {
            Text = "尋找與取代";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(380, 100);
            Controls.Add(new Label { Text = "尋找目標", Location = new Point(10, 13), AutoSize = true });
            Controls.Add(new Label { Text = "取代為", Location = new Point(10, 43), AutoSize = true });
            txtFind.SetBounds(80, 10, 200, 20);
            txtReplace.SetBounds(80, 40, 200, 20);
            Controls.AddRange(new Control[] { txtFind, txtReplace, chkIgnoreCase });
            AddButton("尋找下一個", 8, FindCommand.Find);
            AddButton("取代", 38, FindCommand.Replace);
            AddButton("全部取代", 68, FindCommand.ReplaceAll);
        }

        void AddButton(string text, int top, FindCommand command)
        {
            // Buttons stand in a column at x 290 with tops 8, 38 and 68, 30 apart.
            Button b = new Button { Text = text, Location = new Point(290, top), Size = new Size(80, 24) };
            b.Click += delegate
            {
                // An empty search text is ignored, but an empty replacement is passed on.
                if (FindEvent != null && txtFind.Text != "")
                {
                    FindEvent(command, txtFind.Text, txtReplace.Text, chkIgnoreCase.Checked);
                }
            };
            Controls.Add(b);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close, such as the title bar button, is turned into hiding; the form
                // keeps its texts and can be shown again. Other close reasons go through.
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
