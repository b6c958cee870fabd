/*
 * Shows analog or binary values as a two-level tree of groups of up to ten leaves, where each
 * leaf's Tag holds a basicObject, and edits the selected leaf in the IOConfig pane. LoadIO builds
 * the tree, putObjectSetup fills the leaves from saved objects, and getObjectSetup copies them
 * back out. Selecting a leaf hands its object to IOConfig. Before the selection changes again, an
 * edited copy is written back to the previous leaf and btnChange is enabled. EndEdit runs that
 * same write-back on demand, so callers should invoke it before reading the setup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BralaNex.IO
{
    public partial class AvBvControl : UserControl
    {
        
        /// <summary>
        /// Enabled by any committed edit. It may stay null, in which case edits are still stored
        /// but nothing is signalled.
        /// </summary>
        public ToolStripButton btnChange = null;
        /// <summary>
        /// Leaf last shown in IOConfig. The write-back targets this leaf and, when the selection
        /// changes, then clears it, so one edit is committed only once.
        /// </summary>
        TreeNode PreselNode = null;

        MainForm mForm = null;
        public MainForm MForm { set { mForm = value; } }
        public basicObject[] getObjectSetup()
        {
            int nb = 0;
            for (int i = 0; i < trvIO.Nodes.Count; i++) { nb += trvIO.Nodes[i].Nodes.Count; }
            // The array length is the total leaf count, and each slot holds a copy, so later tree
            // edits don't alter it. A leaf whose Tag is not a basicObject leaves its slot null but
            // still advances z, which keeps slots aligned with leaf order.
            basicObject[] iov = new basicObject[nb];
            int z = 0;
            for (int i = 0; i < trvIO.Nodes.Count; i++)
                for (int j = 0; j < trvIO.Nodes[i].Nodes.Count; j++)
                {
                    if (trvIO.Nodes[i].Nodes[j].Tag is basicObject) { iov[z] = new basicObject((basicObject)(trvIO.Nodes[i].Nodes[j].Tag)); }
                    z++;
                }
            return iov;
        }
        public void putObjectSetup(basicObject[] data)
        {
            for (int i = 0; i < trvIO.Nodes.Count; i++)
                for (int j = 0; j < trvIO.Nodes[i].Nodes.Count; j++)
                {
                    // Every leaf is reset to white first, so leaves with no match in data end up
                    // white.
                    trvIO.Nodes[i].Nodes[j].BackColor = Color.White;
                    if (trvIO.Nodes[i].Nodes[j].Tag is basicObject)
                    {
                        basicObject iov = (basicObject)(trvIO.Nodes[i].Nodes[j].Tag);
                        // Each object is cleared before matching, so with null data every leaf
                        // object ends up cleared.
                        iov.Clear();
                        if (data != null)
                            for (int z = 0; z < data.Length; z++)
                            {
                                // Because of the break, only the first entry that SameObject
                                // matches is copied.
                                if (data[z] != null && data[z].SameObject(iov))
                                {
                                    iov.Copy(data[z]);
                                    trvIO.Nodes[i].Nodes[j].BackColor = iov.BackColor;
                                    trvIO.Nodes[i].Nodes[j].ForeColor = iov.TextColor;
                                    trvIO.Nodes[i].Nodes[j].Text = iov.Text;
                                    break;
                                }
                            }
                    }
                }
        }
        public void LoadIO(bool AvMode, int nb)
        {
            // Clear also drops the placeholder nodes set up at design time.
            trvIO.Nodes.Clear();
            for (int i = 0; i < nb; i += 10)
            {
                // Clamps the last group's upper bound: with nb 25 the groups read 0~9, 10~19 and
                // 20~24.
                int top = i + 9; if (top >= nb) { top = nb - 1; }
                TreeNode node = new TreeNode();
                node.Text = i.ToString() + "~" + top.ToString();
                node.SelectedImageIndex = 2;
                node.ImageIndex = 2;
                for (int j = i; j < i + 10 && j < nb; j++)
                {
                    TreeNode node_sub = new TreeNode();
                    basicObject iov;
                    if (AvMode)
                    {
                        iov = new basicObject(IOV_Type.av, j);
                    }
                    else
                    {
                        iov = new basicObject(IOV_Type.bv, j);
                    }
                    node_sub.Text = iov.Text;
                    node_sub.ForeColor = iov.TextColor;
                    node_sub.BackColor = iov.BackColor;
                    // Each assignment overwrites the last, so the group ends up with the colour of
                    // its last child.
                    node.ForeColor = node_sub.ForeColor;
                    node_sub.Tag = iov;
                    node_sub.SelectedImageIndex = 1;
                    node_sub.ImageIndex = 0;
                    node.Nodes.Add(node_sub);
                }
                trvIO.Nodes.Add(node);
            }
        }
        public void ExpandAll() { trvIO.ExpandAll(); }
        public void CollapseAll() { trvIO.CollapseAll(); }

        public AvBvControl()
        {
            InitializeComponent();
        }
        void setChange()
        {
            if (btnChange != null) { btnChange.Enabled = true; }
        }

        private void trvIO_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Level 1 means a leaf; selecting a group, or nothing, hides the pane.
            if (trvIO.SelectedNode != null && trvIO.SelectedNode.Level == 1)
            {
                PreselNode = trvIO.SelectedNode;
                if (PreselNode.Tag is basicObject)
                {
                    IOConfig.IOV = (basicObject)(trvIO.SelectedNode.Tag);
                    IOConfig.Visible = true;
                    return;
                }
            }
            IOConfig.Visible = false;
        }

        private void trvIO_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Write-back happens only when the pane reports a change. It stores a new copy so the
            // node doesn't share the pane's object.
            if (PreselNode != null && IOConfig.IOV != null && PreselNode.Tag is basicObject && IOConfig.isChanged)
            {
                basicObject BO = new basicObject(IOConfig.IOV);
                PreselNode.Tag = BO;
                PreselNode.Text = BO.Text;
                PreselNode.ForeColor = BO.TextColor;
                PreselNode.BackColor = BO.BackColor;
                setChange();
                // EndEdit passes a null e; the leaf stays selected, so keep it as the target.
                if (e != null) { PreselNode = null; }
            }
        }
        private void trvIO_DoubleClick(object sender, EventArgs e)
        {
            // Hands the selected leaf's display text to the main form; group nodes and an unset
            // MForm are ignored.
            if (trvIO.SelectedNode != null && trvIO.SelectedNode.Level == 1
                && mForm != null)
            { mForm.ioWatchObject(trvIO.SelectedNode.Text); }
        }
        /// <summary>
        /// Passes nulls; the handler reads a null e as an on-demand write-back.
        /// </summary>
        public void EndEdit() { trvIO_BeforeSelect(null, null); }
        public void SelNull()
        {
            // PreselNode is cleared first, so a pending edit in the pane is discarded rather than
            // written back.
            PreselNode = null;
            IOConfig.Visible = false;
            trvIO.SelectedNode = null;
        }

    }
}
