/*
 * Shows open projects as the top level of a tree and their code files as the second level, with
 * each file's text kept in its node's Tag and each project's ProjectXml kept in the project node's
 * Tag. Most commands act on the selected node, so handlers first select a node and then read the
 * selection through currentProjectNode and currentProject. A project's icon index is its saved
 * flag: 0 means saved and 1 means unsaved. Edits move a project from 0 to 1, and a successful save
 * resets it to 0. The host learns what to show or hide through projectEvent, which carries a
 * ProjectControlClass command.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Actions;
using ICSharpCode.TextEditor.Document;
using BralaNex.Project;

namespace BralaNex {
	public class ProjectControl : System.Windows.Forms.UserControl
	{
        public delegate void myDelegate(Object sender, EventArgs e);
        /// <summary>
        /// Reset on every DragEnter. It is passed to toDragOver, but no shown code reads it.
        /// </summary>
        TreeNode trvProjectDragTo = null;
        private TextEditorControl textEditorControl1 = null;
        /// <summary>
        /// Holds a clone of the last copied file node, so a later paste still works after the
        /// source node is removed or edited.
        /// </summary>
        TreeNode CopyNode = null;
        /// <summary>
        /// Must be set before Open or SaveProject runs, because both call addRecentProject on it.
        /// </summary>
        private BralaNex.Project.SystemXml systemXml;
        /// <summary>
        /// Invoked directly without a null check, so the host must subscribe through projectEvent
        /// before any hide, open or new-file command fires.
        /// </summary>
        private myDelegate projectHandler;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.TreeView trvProject;
        private System.Windows.Forms.PropertyGrid ppgProject;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.OpenFileDialog openProjectFileDialog;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip cmsDdcFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiDel;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnHide;
        private System.Windows.Forms.ToolStripMenuItem 複製DDCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 貼上DDCToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsProject;
        private System.Windows.Forms.ToolStripMenuItem tsminewProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew1;
        private System.Windows.Forms.ToolStripButton 說明LToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAllProject;
        private System.Windows.Forms.ToolStripButton tsbNewFile;
        private System.Windows.Forms.ToolStripButton tsbSaveAll;
        private System.Windows.Forms.ToolStripButton tsbNewProject;
        private System.Windows.Forms.ToolStripButton tsbOpenProject;

        public BralaNex.Project.SystemXml SystemXml
        {
            set { systemXml = value; }
        }



        public TextEditorControl TextEditorControl
        {
            set { textEditorControl1 = value; }
        }

        public event myDelegate projectEvent
        {
            add { projectHandler += value; }
            remove { projectHandler -= value; }
        }

        public bool Loaded
        {
            // True as soon as at least one project node is present, because only project nodes sit
            // at the tree's root.
            get { return trvProject.Nodes.Count > 0; }
        }

        /// <summary>
        /// Re-read on every open or new dialog, so the toolbar tooltips follow the current language
        /// without rebuilding the control.
        /// </summary>
        void loadLang()
        {
            tsbNewFile.ToolTipText = Language.LangTools.GetString("sNewFile");
            tsbNewProject.ToolTipText = Language.LangTools.GetString1("sNewProject");
            tsbOpenProject.ToolTipText= Language.LangTools.GetString1("sOpenProject");
            tsbSaveAll.ToolTipText = Language.LangTools.GetString1("sSaveAllProject");



        }


        public ProjectControl()
		{
			//
			// Windows Form 設計工具支援需要此為呼叫
			//
			InitializeComponent();
		}
		#region Add_DDC_File

        /// <summary>
        /// The target node may be a project or one of its files, since it is first walked up to its
        /// project. A name that exactly matches an existing file (case-sensitive) is dropped
        /// silently, with no message and no node added.
        /// </summary>
        public void Add_DDC_File(string ddcName,string ddcCode, TreeNode targetNode)
        {
            //
            // 加入檔案到指定專案
            //
            targetNode = getProjectNode(targetNode);
            for (int i = 0; i < targetNode.Nodes.Count; i++)
            {
                if (ddcName == targetNode.Nodes[i].Text)
                {
                    // 已經有相同名稱檔案
                    return;
                }
            }
            AddFileNode(ddcName, ddcCode, targetNode);
        }

        /// <summary>
        /// Selecting the new node fires AfterSelect, which fills the property grid and asks the
        /// host to load the file's code.
        /// </summary>
        void AddFileNode(string ddcName, string ddcCode, TreeNode targetNode)
        {
            TreeNode trNode = new TreeNode();
            trNode.Text = ddcName;
            trNode.SelectedImageIndex = 3;
            trNode.ImageIndex = 2;
            trNode.Tag = ddcCode;
            targetNode.Nodes.Add(trNode);
            trvProject.SelectedNode = trNode;
        }

        /// <summary>
        /// Depends on the selection. It uses whichever project currently holds the selected node.
        /// </summary>
        void AddFileNode(string ddcName, string ddcCode)
        {
            AddFileNode(ddcName, ddcCode, currentProjectNode);
        }

		/// <summary>
		/// The loop only advances i when the name does not match. A project with the same name and
		/// the same path is replaced, which is how reopening refreshes a project. The same name
		/// with a different path shows an error and adds nothing.
		/// </summary>
		private void updateProject(ProjectXml project,string FullProjectName)
		{
            for (int i = 0; i < trvProject.Nodes.Count; )
            {
                if (trvProject.Nodes[i].Text == project.Name)
                {
                    ProjectXml oldProject = getNodeProject(trvProject.Nodes[i]);
                    if (oldProject != null && oldProject.Path == project.Path)
                        trvProject.Nodes[i].Remove();
                    else
                    {
                        MessageBox.Show("無法加入相同檔名檔案", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    break;
                }
                i++;
            }
			// ToolTipText keeps the full project path. SaveProject later reads it from here to
			// update the recent list.
			TreeNode trNode = new TreeNode();
			trNode.Text = project.Name;
            trNode.ToolTipText = FullProjectName;
            trNode.SelectedImageIndex = 0;
            trNode.ImageIndex = 0;
			trNode.Tag = project;
			// Inserted at the top and selected before the files are added, because
			// AddFileNode(name, code) attaches files to the project that holds the current
			// selection.
			trvProject.Nodes.Insert(0,trNode);
			trvProject.SelectedNode = trNode;
            List<string> ddcNames = project.Files();
            List<string> ddcCodes = project.Codes();
			// Assumes Files() and Codes() return lists of equal length, pairing each name with its
			// code by index.
			for (int i=0;i<ddcNames.Count;i++)
			{
                AddFileNode(ddcNames[i], ddcCodes[i]);
            }
		}

		#endregion

        public bool Open(string pName)
        {
            // An empty name is rejected before any ProjectXml is built.
            if (pName == "")
                return false;
            ProjectXml xml = new ProjectXml(pName);
            updateProject(xml, pName);
            // Blank projects are kept out of the recent-projects list. All other projects are
            // recorded.
            if (!xml.isBlankProject)
            {
                systemXml.addRecentProject(pName);
            }
            return true;
        }

        public bool doOpenProject(bool forNewProject)
        {
            loadLang();
            // For a new project the user may type a name that does not exist yet. Otherwise the
            // dialog insists on an existing file.
            openProjectFileDialog.CheckFileExists = !forNewProject;
            openProjectFileDialog.Filter = UtilityClass.ddcProjectFilter;
            // If the last folder ends in "\ddcs", the dialog starts one level up. A first use with
            // no folder starts in the user's documents folder.
            if (openProjectFileDialog.InitialDirectory.EndsWith(@"\ddcs"))
                openProjectFileDialog.InitialDirectory = UtilityClass.getPathParent(openProjectFileDialog.InitialDirectory);
            else if (openProjectFileDialog.InitialDirectory.Equals(string.Empty))
                openProjectFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (forNewProject)
                openProjectFileDialog.Title = Language.LangTools.GetString1("sNewProject");
            else
                openProjectFileDialog.Title = Language.LangTools.GetString1("sOpenProject");

            // A cancel returns false without touching the tree.
            if (openProjectFileDialog.ShowDialog() != DialogResult.OK)
                return false;

            if(!Open(openProjectFileDialog.FileName))
                return false;
            return true;
        }
        public bool OpenProject()
        {
            return doOpenProject(false);
        }
        public bool NewProject()
        {
            return doOpenProject(true);
        }
        public bool RemoveProject()
        {
            int count = trvProject.Nodes.Count;
            tsmiRemoveProject_Click(null, null);
            return trvProject.Nodes.Count < count;
        }

        public bool SaveProject()
        {
            // Acts on the project of the selected node, so callers that save a specific project
            // must select it first. The host first stores the editor's text into its file node.
            projectHandler(new ProjectControlClass(ProjectCommand.storeText, "", ""), null);
            if (currentProject == null)
                return false;
            if (currentProject.saveProject(currentProjectNode))
            {
                // The recent list is keyed by the full path stored in the project node's tooltip.
                systemXml.addRecentProject(currentProjectNode.ToolTipText);
                currentProjectNode.SelectedImageIndex = 0;// "P";
                currentProjectNode.ImageIndex = 0;
                return true;
            }
            return false;
        }

        public bool AnyProjectUnsaved
        {
            get
            {
                // An empty tree reports false.
                for (int i = 0; i < trvProject.Nodes.Count; i++)
                    if (projectNodeUnSaved(trvProject.Nodes[i]))
                        return true;
                return false;
            }
        }
        public bool SaveAllProject()
        {
            // The result is true if at least one project saved, even when others failed. Each
            // unsaved project is selected in turn because SaveProject works on the selection,
            // which also moves the visible selection.
            bool ok = false;
            projectHandler(new ProjectControlClass(ProjectCommand.storeText, "", ""), null);
            for (int i = 0; i < trvProject.Nodes.Count; i++)
            {
                if (projectNodeUnSaved(trvProject.Nodes[i]))
                {
                    trvProject.SelectedNode = trvProject.Nodes[i];
                    ok |= SaveProject();
                }
            }
            return ok;
        }

		private void btnHide_Click(object sender, System.EventArgs e)
		{
			projectHandler(new ProjectControlClass(ProjectCommand.hideMe, "",""),null);
		}

		private void trvProject_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
            if (trvProject.SelectedNode != null)
            {
                // Level 0 shows the project in the property grid. Level 1 shows a DDC_File built
                // from the node text and its code.
                if (trvProject.SelectedNode.Level == 0)
                {
                    ppgProject.SelectedObject = currentProject;
                }
                else
                {
                    string code = "";
                    // A Tag that is not a string is treated as empty code, not as an error.
                    if (trvProject.SelectedNode.Tag is string)
                        code = (string)trvProject.SelectedNode.Tag;
                    DDC_File ddc = new DDC_File(trvProject.SelectedNode.Text, code);
                    ppgProject.SelectedObject = ddc;
                    LoadDDCCode();

                }
            }
		}
        /// <summary>
        /// Sends the file name to the host in the DDCName form. For example, file "main" in project
        /// "P1" is sent as "\P1\main", together with the node's code.
        /// </summary>
        void LoadDDCCode()
        {
            if (trvProject.SelectedNode != null && trvProject.SelectedNode.Level == 1 && trvProject.SelectedNode.ToolTipText != null)
            {
                string code = "";
                if (trvProject.SelectedNode.Tag is string)
                    code = (string)trvProject.SelectedNode.Tag;
                projectHandler(new ProjectControlClass(ProjectCommand.loadText, DDCName(trvProject.SelectedNode.Text), code), null);

            }
        }

        #region treeview

        #region trvProject

        /// <summary>
        /// Only file nodes from this same tree are moved. A drop on empty space does nothing.
        /// </summary>
        private void trvProject_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            TreeNode movingNode;
            movingNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (!e.Data.GetDataPresent(typeof(TreeNode))) return;
            // 取得滑鼠位置
            Point targetPoint = trvProject.PointToClient(new Point(e.X, e.Y));
            //將移動節點加到目的節點後面
            TreeNode newNode = (TreeNode)movingNode.Clone();
            TreeNode targentNode = trvProject.GetNodeAt(targetPoint);
            if (targentNode == null) return;
            int nextIndex = 0;
            // Dropping on a file inserts at that file's index inside the file's project. Dropping
            // on a project node inserts at index 0.
            if (targentNode.Level == 1) { 
                //判斷目的地節點的大小
                nextIndex = targentNode.Index;
                targentNode = targentNode.Parent;

            }
            newNode.Tag = movingNode.Tag;
            // The node is cloned and inserted first, and the original is removed last, so the
            // indexes read above still hold while the insert happens.
            if (movingNode.TreeView == trvProject && movingNode.Level == 1)
            {
                if (movingNode.Parent == targentNode)
                {
                    // A move within one project only needs confirmation. A move to another project
                    // also needs a name that passes validation.
                    if (MessageBox.Show("確定要移動檔案位置 : " + newNode.Text + "?", "移動檔案", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                }
                else
                {
                    if (MessageBox.Show("確定要移動檔案 : " + newNode.Text + " 到專案 : " + targentNode.Text + "?", "移動檔案", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                    bool alreadyError = false;
                    // The loop repeats until a valid name is entered or the dialog is cancelled. A
                    // cancel returns "*", which aborts the move.
                    while (newNode.Text != "*" && (newNode.Text == "" || !checkValidDDCName(currentProjectNode, newNode.Text, alreadyError)))
                    {
                        alreadyError = true;
                        newNode.Text = inputDDCName("重新輸入名稱");
                    }
                    if (newNode.Text == "*")
                        return;

                        // The source project is marked unsaved because it loses the file.
                        setProjectUnsaved(movingNode);

                }

                // When the moved node sits just before the drop target, it is appended instead.
                // For example, node 2 dropped on node 3 goes to the end of the project, not to
                // index 3.
                if (movingNode.Index == nextIndex - 1)
                {
                    targentNode.Nodes.Add(newNode);
                }
                else
                {
                    targentNode.Nodes.Insert(nextIndex, newNode);//複製被拉動的treenode，再加入到指定位置。

                }
                // The destination project is marked unsaved for both same-project reorders and
                // cross-project moves.
                setProjectUnsaved(targentNode);
                movingNode.Remove();//移除被拉動到原本的treenode
            }

        }
        /// <summary>
        /// Selects the node under the pointer during a drag, so the user sees where the drop will
        /// land. The theNode parameter is only overwritten locally.
        /// </summary>
        void toDragOver(DragEventArgs e,TreeView theTv,TreeNode theNode)
        {
            Point clientPoint= theTv.PointToClient(new Point(e.X, e.Y));
            theNode = theTv.GetNodeAt(clientPoint);
            theTv.SelectedNode = theNode;
        }

        private void trvProject_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Accepts whatever effect the source allows. ItemDrag only ever offers Move.
            e.Effect = e.AllowedEffect;
            trvProjectDragTo = null;
        }

        private void trvProject_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click selects the node under the pointer before showing its menu, so the
            // menu handlers act on the clicked node rather than the old selection.
            if (e.Button == MouseButtons.Right)//如果右鍵按下
            {
                TreeNode theNode = trvProject.GetNodeAt(e.X, e.Y);// 取得滑鼠座標
                if (theNode != null)
                {
                    trvProject.SelectedNode = theNode;
                    if (theNode.Level == 0)
                        cmsProject.Show(trvProject, new Point(e.X, e.Y));
                    else
                        cmsDdcFile.Show(trvProject, new Point(e.X, e.Y));

                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // 取得Treeview 
                TreeView tv = (TreeView)sender;
                // 取得滑鼠座標
                Point clickPoint = new Point(e.X, e.Y);
                // 透過滑鼠座標取得Treeview目前面板上，滑鼠座標落在的那個node
                TreeNode node = tv.GetNodeAt(clickPoint);
                if (node == null)
                    return;
                tv.SelectedNode = node;
            }
        }


        /// <summary>
        /// Adds the code to the selected project. Any path is stripped first, leaving only the file
        /// name.
        /// </summary>
        public void AddProjectDDC(string ddcName, string ddcCode)
        {
            // 選取專案複製檔案
            if (ddcName != null && ddcName != "")
                ddcName = UtilityClass.getFileName(ddcName);
            if (MessageBox.Show("要將檔案加到專案 : " + currentProjectNode.Text + " ?", "加入專案", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // A name with illegal characters goes straight to the input dialog. The loop below
                // then also rejects duplicates until the user enters a usable name or cancels with
                // "*".
                if (!UtilityClass.isValidFileName(ddcName))
                    ddcName = inputDDCName("重新輸入名稱");


                bool alreadyError = false;
                while (ddcName != "*" && (ddcName == "" || !checkValidDDCName(currentProjectNode, ddcName, alreadyError)))
                {
                    alreadyError = true;
                    ddcName = inputDDCName("重新輸入名稱");
                }
                if (ddcName != "*")
                {
                    Add_DDC_File(ddcName, ddcCode, currentProjectNode);
                    setProjectUnsaved(currentProjectNode);
                }

            }
        }


        /// <summary>
        /// Uses the icon index as the saved flag. Index 1 means the project holds unsaved changes.
        /// </summary>
        bool projectNodeUnSaved(TreeNode theNode)
        {
            theNode = getProjectNode(theNode);
            return theNode.SelectedImageIndex == 1;
        }
        void setProjectUnsaved(TreeNode theNode)
        {
            theNode = getProjectNode(theNode);
            // Only the move from 0 to 1 happens. Calling it again on an unsaved project leaves the
            // index at 1.
            if (theNode.SelectedImageIndex == 0)
            {
                theNode.SelectedImageIndex += 1;
                theNode.ImageIndex += 1;
            }
        }

        /// <summary>
        /// Expects "Project\File", split at the first backslash. For example, "P1\main" gives p =
        /// 2, project "P1" and file "main". A name with no backslash, or one that starts with a
        /// backslash (p = 0), changes nothing.
        /// </summary>
        public void saveProjectDDC(string ddcName, string code)
        {
            int p = ddcName.IndexOf('\\');
            if (p > 0)
            {
                string pName = ddcName.Substring(0, p);
                string fName = ddcName.Substring( p+ 1);
                for (int i=0;i<trvProject.Nodes.Count;i++)
                    if(trvProject.Nodes[i].Text==pName)
                    {
                        for (int j = 0; j < trvProject.Nodes[i].Nodes.Count; j++)
                            if (trvProject.Nodes[i].Nodes[j].Text == fName)
                            {
                                // Only the node's Tag is updated, and the project is marked
                                // unsaved. Writing to disk waits for SaveProject.
                                trvProject.Nodes[i].Nodes[j].Tag = code;
                                setProjectUnsaved(trvProject.Nodes[i]);
                                return;
                            }
                    }
            }
        }
        private void trvProject_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            toDragOver(e, trvProject, trvProjectDragTo);
        }

        private void trvProject_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode theNode = (TreeNode)e.Item;
            // Project nodes cannot be dragged. Only file nodes start a drag.
            if (theNode.Level == 1)
                DoDragDrop(e.Item, DragDropEffects.Move);
        }
        /// <summary>
        /// An empty or illegal name always shows an error. The duplicate message appears only when
        /// showError is true. The comparison ignores case and surrounding spaces, so "Main "
        /// clashes with "main".
        /// </summary>
        bool checkValidDDCName(TreeNode SelectedNode, string  ddcName, bool showError)
        {
            if (ddcName == "" || !UtilityClass.isValidFileName(ddcName))
            {
                MessageBox.Show("名稱不正確，包含不合法的檔名字元", Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }


            for (int i = 0; i < SelectedNode.Nodes.Count; i++)
            {
                if (ddcName.ToLower().Trim() == SelectedNode.Nodes[i].Text.ToLower().Trim())
                {
                    if (showError) MessageBox.Show("DDC 名稱重複了", Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Climbs parents until level 0. The node must not be null, so callers need a node or a
        /// selection.
        /// </summary>
        TreeNode getProjectNode(TreeNode currentNode)
        {
            TreeNode projNode = currentNode;
            while (projNode.Level >= 1)
                projNode = projNode.Parent;
            return projNode;
        }
        /// <summary>
        /// Depends on trvProject.SelectedNode being set. With no selection, the walk in
        /// getProjectNode has no node to start from.
        /// </summary>
        TreeNode currentProjectNode
        {
            get { return getProjectNode(trvProject.SelectedNode); }
        }
        ProjectXml getNodeProject(TreeNode currentNode)
        {
            TreeNode projectNode = currentNode;
            while (projectNode.Level >= 1)
                projectNode = projectNode.Parent;
            // Returns null when the root node's Tag is not a ProjectXml, rather than throwing.
            if (projectNode.Tag is ProjectXml)
                return (ProjectXml)projectNode.Tag;
            else
                return null;
        }

        ProjectXml currentProject
        {
            get { return getNodeProject(currentProjectNode); }
        }
        string DDCName(string name)
        {
            return  "\\"+currentProjectNode.Text + "\\" + name;
        }

        /// <summary>
        /// Has three outcomes: the accepted name, "" when the typed name fails checkValidDDCName
        /// (which has already shown the error), or "*" when the dialog is cancelled. The dialog is
        /// disposed in every case.
        /// </summary>
        string inputDDCName(string title)
        {
            string newName = "";
            Help.InputFrom ddcName = new Help.InputFrom(title, "請輸入名稱");
            if (ddcName.ShowDialog() == DialogResult.OK)
            {
                if (checkValidDDCName(currentProjectNode, ddcName.InputString, true))
                    newName = ddcName.InputString;
            }
            else
                newName = "*";
            ddcName.Dispose();
            return newName;
        }

        private void tsmiNew_Click(object sender, System.EventArgs e)
        {
            // With no project loaded or no node selected there is no project to add the file to.
            if (trvProject.SelectedNode == null)
                return;
            string newName = inputDDCName("新增 DDC");
            // An empty result (a rejected name) and "*" (cancel) both add nothing.
            if (newName != "" && newName != "*")
            {
                AddFileNode(newName, "");
                // The new empty file is opened in the host right away, under its "\Project\File"
                // name.
                projectHandler(new ProjectControlClass(ProjectCommand.loadText, DDCName(newName), ""), null);
                setProjectUnsaved(currentProjectNode);
            }
        }

        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            // 開啟 .ddc 檔加入所選專案
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = UtilityClass.ddcFileFilter;
            if (dlg.ShowDialog() == DialogResult.OK)
                AddProjectDDC(dlg.FileName, File.ReadAllText(dlg.FileName));
        }

        private void tsmiDel_Click(object sender, EventArgs e)
        {
            // Only file nodes can be removed here, and only after the user confirms.
            if(trvProject.SelectedNode != null && trvProject.SelectedNode.Level==1 &&
                MessageBox.Show("確定要將此檔案自專案移除 : " + trvProject.SelectedNode.Text, "移除檔案", MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
            {
                TreeNode projectNode = currentProjectNode;
                trvProject.SelectedNode.Remove();
                setProjectUnsaved(projectNode);

            }
        }

        private void trvProject_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete on a project runs the close-project flow with its save prompt. Delete on a
            // file runs the remove-file flow.
            if (e.KeyCode == Keys.Delete && trvProject.SelectedNode != null)
            {
                if (trvProject.SelectedNode.Level == 0)
                {
                    tsmiRemoveProject_Click(null,null);
                }
                else
                    tsmiDel_Click(null,null);
            }
        }

        private void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            if (trvProject.SelectedNode.Level == 1)
            {
                string orignName = trvProject.SelectedNode.Text;
                // The node is renamed to "---" while the dialog is open, so the duplicate check
                // does not flag the file's own current name. The original text is put back on
                // cancel or on a rejected name. The host stores the editor's text under the old name
                // first, then reloads the file under the new one.
                projectHandler(new ProjectControlClass(ProjectCommand.storeText, "", ""), null);
                trvProject.SelectedNode.Text = "---";
                string newName = inputDDCName(Language.LangTools.GetString("sRename"));
                if (newName != "" && newName != "*")
                {
                    trvProject.SelectedNode.Text = newName;
                    setProjectUnsaved(trvProject.SelectedNode);
                    LoadDDCCode();
                }
                else
                    trvProject.SelectedNode.Text = orignName;
            }
        }

        #endregion

        private void 複製DDCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only file nodes are copied. Copying a project node leaves the previous CopyNode in
            // place.
            if (trvProject.SelectedNode.Level == 1)
            {
                projectHandler(new ProjectControlClass(ProjectCommand.storeText, "", ""), null);
                CopyNode = (TreeNode)trvProject.SelectedNode.Clone();
            }

        }

        private void 貼上DDCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Pasting sends the copy through AddProjectDDC, so the user confirms the target
            // project and a clashing name is prompted again.
            if (CopyNode != null)
            {
                string ddcCode = "";
                if (CopyNode.Tag is string)
                    ddcCode = (string)CopyNode.Tag;
                AddProjectDDC(CopyNode.Text, ddcCode);
                
            }

        }



        private void tsminewProject_Click(object sender, EventArgs e)
        {
            NewProject();
        }

        private void tsmiOpenProject_Click(object sender, EventArgs e)
        {
            OpenProject();
        }

        private void tsmiRemoveProject_Click(object sender, EventArgs e)
        {
            // Once the user confirms, the project node is removed whether or not the optional save
            // succeeds.
            if (MessageBox.Show("關閉此一專案嗎?", "關閉專案", MessageBoxButtons.YesNo, MessageBoxIcon.Question)== DialogResult.Yes)
            {
                projectHandler(new ProjectControlClass(ProjectCommand.storeText, "", ""), null);
                if(projectNodeUnSaved(currentProjectNode) && MessageBox.Show("專案變更尚未儲存，要先儲存嗎?", "專案未儲存", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)== DialogResult.Yes)
                {
                    SaveProject();
                }
                string name = currentProjectNode.Text;
                currentProjectNode.Remove();
                projectHandler(new ProjectControlClass(ProjectCommand.closeProject, name, ""), null);
            }

        }

        private void tsmiSaveProject_Click(object sender, EventArgs e)
        {
            SaveProject();
        }


        private void tsmiSaveAllProject_Click(object sender, EventArgs e)
        {
            SaveAllProject();
        }

        private void 說明LToolStripButton_Click(object sender, EventArgs e)
        {
            // Shows the help text modally, so the panel waits until the help window closes.
            Help.HelpForm ff = new Help.HelpForm(Language.LangTools.GetString("hlpProjectWindows"));
            ff.ShowDialog();

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the image list sets the indexes used throughout: 0 is a saved project, 1 an
        /// unsaved project, 2 a file and 3 a selected file. The toolbar buttons and the project
        /// menu's new-file item reuse the same click handlers as the context menus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectControl));
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.trvProject = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnHide = new System.Windows.Forms.ToolStripButton();
            this.說明LToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ppgProject = new System.Windows.Forms.PropertyGrid();
            this.openProjectFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmsDdcFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.複製DDCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.貼上DDCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsProject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsminewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiNew1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAllProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbNewFile = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveAll = new System.Windows.Forms.ToolStripButton();
            this.tsbNewProject = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenProject = new System.Windows.Forms.ToolStripButton();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.cmsDdcFile.SuspendLayout();
            this.cmsProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.trvProject);
            this.splitContainer3.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer3.Panel2.Controls.Add(this.ppgProject);
            this.splitContainer3.Size = new System.Drawing.Size(150, 361);
            this.splitContainer3.SplitterDistance = 238;
            this.splitContainer3.TabIndex = 3;
            // 
            // trvProject
            // 
            this.trvProject.AllowDrop = true;
            this.trvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvProject.ImageIndex = 0;
            this.trvProject.ImageList = this.imageList1;
            this.trvProject.Location = new System.Drawing.Point(0, 29);
            this.trvProject.Name = "trvProject";
            this.trvProject.SelectedImageIndex = 0;
            this.trvProject.ShowLines = false;
            this.trvProject.Size = new System.Drawing.Size(150, 209);
            this.trvProject.TabIndex = 2;
            this.trvProject.DragDrop += new System.Windows.Forms.DragEventHandler(this.trvProject_DragDrop);
            this.trvProject.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvProject_AfterSelect);
            this.trvProject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trvProject_MouseDown);
            this.trvProject.DragEnter += new System.Windows.Forms.DragEventHandler(this.trvProject_DragEnter);
            this.trvProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvProject_KeyDown);
            this.trvProject.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.trvProject_ItemDrag);
            this.trvProject.DragOver += new System.Windows.Forms.DragEventHandler(this.trvProject_DragOver);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder-blue.png");
            this.imageList1.Images.SetKeyName(1, "folder-important.png");
            this.imageList1.Images.SetKeyName(2, "book-2.png");
            this.imageList1.Images.SetKeyName(3, "book-open.png");
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnHide,
            this.tsbNewFile,
            this.tsbNewProject,
            this.tsbOpenProject,
            this.tsbSaveAll,
            this.說明LToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(150, 29);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnHide
            // 
            this.btnHide.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHide.Image = ((System.Drawing.Image)(resources.GetObject("btnHide.Image")));
            this.btnHide.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnHide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(23, 22);
            this.btnHide.Text = "關閉專案視窗";
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // 說明LToolStripButton
            // 
            this.說明LToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.說明LToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("說明LToolStripButton.Image")));
            this.說明LToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.說明LToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.說明LToolStripButton.Name = "說明LToolStripButton";
            this.說明LToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.說明LToolStripButton.Text = "關於專案視窗";
            this.說明LToolStripButton.Click += new System.EventHandler(this.說明LToolStripButton_Click);
            // 
            // ppgProject
            // 
            this.ppgProject.CommandsDisabledLinkColor = System.Drawing.SystemColors.ControlText;
            this.ppgProject.CommandsVisibleIfAvailable = false;
            this.ppgProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppgProject.HelpVisible = false;
            this.ppgProject.Location = new System.Drawing.Point(0, 0);
            this.ppgProject.Name = "ppgProject";
            this.ppgProject.Size = new System.Drawing.Size(150, 119);
            this.ppgProject.TabIndex = 0;
            this.ppgProject.ToolbarVisible = false;
            // 
            // openProjectFileDialog
            // 
            this.openProjectFileDialog.FileName = "newProject";
            this.openProjectFileDialog.Filter = "DDC Project|*.ddcp";
            // 
            // cmsDdcFile
            // 
            this.cmsDdcFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiOpen,
            this.tsmiDel,
            this.tsmiSaveAs,
            this.複製DDCToolStripMenuItem,
            this.貼上DDCToolStripMenuItem});
            this.cmsDdcFile.Name = "cmsDdcFile";
            this.cmsDdcFile.Size = new System.Drawing.Size(119, 136);
            // 
            // tsmiNew
            // 
            this.tsmiNew.Image = ((System.Drawing.Image)(resources.GetObject("tsmiNew.Image")));
            this.tsmiNew.Name = "tsmiNew";
            this.tsmiNew.Size = new System.Drawing.Size(118, 22);
            this.tsmiNew.Text = "新增檔案";
            this.tsmiNew.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsmiDel
            // 
            this.tsmiDel.Image = ((System.Drawing.Image)(resources.GetObject("tsmiDel.Image")));
            this.tsmiDel.Name = "tsmiDel";
            this.tsmiDel.Size = new System.Drawing.Size(118, 22);
            this.tsmiDel.Text = "移除檔案";
            this.tsmiDel.Click += new System.EventHandler(this.tsmiDel_Click);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpen.Image")));
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(118, 22);
            this.tsmiOpen.Text = "開啟檔案";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSaveAs.Image")));
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Size = new System.Drawing.Size(118, 22);
            this.tsmiSaveAs.Text = "重新命名";
            this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAs_Click);
            // 
            // 複製DDCToolStripMenuItem
            // 
            this.複製DDCToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("複製DDCToolStripMenuItem.Image")));
            this.複製DDCToolStripMenuItem.Name = "複製DDCToolStripMenuItem";
            this.複製DDCToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.複製DDCToolStripMenuItem.Text = "複製檔案";
            this.複製DDCToolStripMenuItem.Click += new System.EventHandler(this.複製DDCToolStripMenuItem_Click);
            // 
            // 貼上DDCToolStripMenuItem
            // 
            this.貼上DDCToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("貼上DDCToolStripMenuItem.Image")));
            this.貼上DDCToolStripMenuItem.Name = "貼上DDCToolStripMenuItem";
            this.貼上DDCToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.貼上DDCToolStripMenuItem.Text = "貼上檔案";
            this.貼上DDCToolStripMenuItem.Click += new System.EventHandler(this.貼上DDCToolStripMenuItem_Click);
            // 
            // cmsProject
            // 
            this.cmsProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew1,
            this.toolStripSeparator1,
            this.tsminewProject,
            this.tsmiOpenProject,
            this.tsmiSaveProject,
            this.tsmiSaveAllProject,
            this.tsmiRemoveProject});
            this.cmsProject.Name = "cmsProject";
            this.cmsProject.Size = new System.Drawing.Size(143, 142);
            // 
            // tsminewProject
            // 
            this.tsminewProject.Image = ((System.Drawing.Image)(resources.GetObject("tsminewProject.Image")));
            this.tsminewProject.Name = "tsminewProject";
            this.tsminewProject.Size = new System.Drawing.Size(142, 22);
            this.tsminewProject.Text = "新增專案";
            this.tsminewProject.Click += new System.EventHandler(this.tsminewProject_Click);
            // 
            // tsmiOpenProject
            // 
            this.tsmiOpenProject.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenProject.Image")));
            this.tsmiOpenProject.Name = "tsmiOpenProject";
            this.tsmiOpenProject.Size = new System.Drawing.Size(142, 22);
            this.tsmiOpenProject.Text = "開啟專案";
            this.tsmiOpenProject.Click += new System.EventHandler(this.tsmiOpenProject_Click);
            // 
            // tsmiRemoveProject
            // 
            this.tsmiRemoveProject.Image = ((System.Drawing.Image)(resources.GetObject("tsmiRemoveProject.Image")));
            this.tsmiRemoveProject.Name = "tsmiRemoveProject";
            this.tsmiRemoveProject.Size = new System.Drawing.Size(142, 22);
            this.tsmiRemoveProject.Text = "移除專案";
            this.tsmiRemoveProject.Click += new System.EventHandler(this.tsmiRemoveProject_Click);
            // 
            // tsmiSaveProject
            // 
            this.tsmiSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSaveProject.Image")));
            this.tsmiSaveProject.Name = "tsmiSaveProject";
            this.tsmiSaveProject.Size = new System.Drawing.Size(142, 22);
            this.tsmiSaveProject.Text = "儲存專案";
            this.tsmiSaveProject.Click += new System.EventHandler(this.tsmiSaveProject_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(139, 6);
            // 
            // tsmiNew1
            // 
            this.tsmiNew1.Image = ((System.Drawing.Image)(resources.GetObject("tsmiNew1.Image")));
            this.tsmiNew1.Name = "tsmiNew1";
            this.tsmiNew1.Size = new System.Drawing.Size(142, 22);
            this.tsmiNew1.Text = "新增檔案";
            this.tsmiNew1.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsmiSaveAllProject
            // 
            this.tsmiSaveAllProject.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSaveAllProject.Image")));
            this.tsmiSaveAllProject.Name = "tsmiSaveAllProject";
            this.tsmiSaveAllProject.Size = new System.Drawing.Size(142, 22);
            this.tsmiSaveAllProject.Text = "儲存全部專案";
            this.tsmiSaveAllProject.Click += new System.EventHandler(this.tsmiSaveAllProject_Click);
            // 
            // tsbNewFile
            // 
            this.tsbNewFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNewFile.Image = ((System.Drawing.Image)(resources.GetObject("tsbNewFile.Image")));
            this.tsbNewFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNewFile.Name = "tsbNewFile";
            this.tsbNewFile.Size = new System.Drawing.Size(23, 22);
            this.tsbNewFile.Text = "新增檔案";
            this.tsbNewFile.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsbSaveAll
            // 
            this.tsbSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbSaveAll.Image")));
            this.tsbSaveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveAll.Name = "tsbSaveAll";
            this.tsbSaveAll.Size = new System.Drawing.Size(23, 22);
            this.tsbSaveAll.Text = "儲存全部專案";
            this.tsbSaveAll.Click += new System.EventHandler(this.tsmiSaveAllProject_Click);
            // 
            // tsbNewProject
            // 
            this.tsbNewProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNewProject.Image = ((System.Drawing.Image)(resources.GetObject("tsbNewProject.Image")));
            this.tsbNewProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNewProject.Name = "tsbNewProject";
            this.tsbNewProject.Size = new System.Drawing.Size(23, 26);
            this.tsbNewProject.Text = "新增專案";
            this.tsbNewProject.Click += new System.EventHandler(this.tsminewProject_Click);
            // 
            // tsbOpenProject
            // 
            this.tsbOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenProject.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpenProject.Image")));
            this.tsbOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpenProject.Name = "tsbOpenProject";
            this.tsbOpenProject.Size = new System.Drawing.Size(23, 26);
            this.tsbOpenProject.Text = "開啟專案";
            this.tsbOpenProject.Click += new System.EventHandler(this.tsmiOpenProject_Click);
            // 
            // ProjectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitContainer3);
            this.Name = "ProjectControl";
            this.Size = new System.Drawing.Size(150, 361);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cmsDdcFile.ResumeLayout(false);
            this.cmsProject.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
