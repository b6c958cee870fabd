/*
 * 從說明主題樹中選一個主題作為連結；LinkText 為選取主題的標題，未選取時為 ""。
 */
using System.Drawing;
using System.Windows.Forms;

namespace Help
{
    /// <summary>
    /// Dialog that lets the user pick a help topic as a link target. The constructor clones every
    /// root node of the given tree into its own TreeView and expands them all. Each AfterSelect
    /// records the selected node's title in linkText. OK, Enter, or double-clicking a node closes
    /// the dialog with OK, and LinkText then returns the last recorded title.
    /// </summary>
    public class LinkForm : Form
    {
        TreeView tvTopics = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        string linkText = "";

        public LinkForm(TreeView helpTree)
        {
            Text = "插入連結";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 360);
            foreach (TreeNode node in helpTree.Nodes)
            {
                // Nodes are cloned because a TreeNode can belong to only one TreeView at a time.
                tvTopics.Nodes.Add((TreeNode)node.Clone());
            }
            tvTopics.ExpandAll();
            // 關閉後 Mono 的 TreeView 會清掉選取，所以選取時就記下標題
            tvTopics.AfterSelect += delegate { linkText = tvTopics.SelectedNode.Text; };
            tvTopics.NodeMouseDoubleClick += delegate { DialogResult = DialogResult.OK; };
            Panel pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 34 };
            Button btnOk = new Button { Text = "確定", DialogResult = DialogResult.OK, Location = new Point(130, 5) };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(215, 5) };
            pnlButtons.Controls.AddRange(new Control[] { btnOk, btnCancel });
            Controls.AddRange(new Control[] { tvTopics, pnlButtons });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public string LinkText
        {
            // Cancel does not clear linkText, so a title selected before cancelling is still
            // returned; callers check DialogResult.
            get { return linkText; }
        }
    }
}
