/*
 * 選擇圖片並產生要插入說明內容的 <img src='...'> 標籤。說明檔資料夾下的圖片寫成
 * %root%/相對路徑，HelpForm 顯示時換成資料夾、匯出時換成 "."。
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Help
{
    /// <summary>
    /// Dialog that picks an image file and builds the img tag inserted into help content. The
    /// constructor prefills the path from a selected img tag, replacing the %root% marker with
    /// rootPath. The Browse button fills the path from a file dialog. ImgText turns a file under
    /// rootPath back into a %root%/ relative path with forward slashes, and leaves any other path
    /// absolute.
    /// </summary>
    public class InsertImage : Form
    {
        TextBox txtFile = new TextBox();
        string rootPath;

        public InsertImage(string selectedText, string rootPath)
        {
            this.rootPath = rootPath;
            Text = "插入圖片";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 70);
            txtFile.SetBounds(10, 10, 280, 20);
            // 選取的是既有的 <img src='...'>，就帶入原本的圖檔
            int p = selectedText.IndexOf("src='");
            // Both checks are needed: StartsWith confirms the selection is an img tag, and p > 0
            // also rules out the -1 that IndexOf returns when there is no src.
            if (selectedText.StartsWith("<img") && p > 0)
            {
                // Takes the text after src=' up to the next single quote. For example, "<img
                // src='%root%/a/b.png'>" gives "%root%/a/b.png", which becomes "C:\help/a/b.png"
                // when rootPath is "C:\help".
                string src = selectedText.Substring(p + 5).Split('\'')[0];
                txtFile.Text = rootPath == "" ? src : src.Replace("%root%", rootPath);
            }
            Button btnBrowse = new Button { Text = "瀏覽...", Location = new Point(295, 8) };
            btnBrowse.Click += delegate
            {
                using (OpenFileDialog ofd = new OpenFileDialog { Filter = "Image|*.png;*.jpg;*.gif;*.bmp", InitialDirectory = rootPath })
                {
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        txtFile.Text = ofd.FileName;
                    }
                }
            };
            Button btnOk = new Button { Text = "確定", DialogResult = DialogResult.OK, Location = new Point(210, 40) };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(295, 40) };
            Controls.AddRange(new Control[] { txtFile, btnBrowse, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 要插入的標籤；沒有指定圖檔時為 ""。
        /// </summary>
        public string ImgText
        {
            get
            {
                string file = txtFile.Text.Trim();
                if (file == "")
                {
                    return "";
                }
                // The appended separator stops a sibling folder such as "C:\help2" from matching
                // rootPath "C:\help". An empty rootPath skips the conversion entirely.
                if (rootPath != "" && Path.GetFullPath(file).StartsWith(rootPath + Path.DirectorySeparatorChar))
                {
                    // Drops rootPath and its separator, then normalises the slashes. For example,
                    // "C:\help\img\a.png" under root "C:\help" becomes "%root%/img/a.png".
                    file = "%root%/" + Path.GetFullPath(file).Substring(rootPath.Length + 1).Replace('\\', '/');
                }
                return "<img src='" + file + "'>";
            }
        }
    }
}
