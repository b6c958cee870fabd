/*
 * Shows a tree of help topics read from an XML file and renders the selected topic, with its
 * subtopics, as HTML in an embedded browser, while edit mode swaps the browser for a rich text box
 * that edits the same topics. Topic bodies are kept as strings in each TreeNode's Tag, and a
 * topic's title is both its lookup key and its link target, so titles are kept unique. loadXML
 * fills the tree, loadHelpWeb turns nodes into HTML through showNodeText, ReplaceLink and
 * ReplaceNote, and saveXml writes the tree back. The hold flag, the changeText flag and the
 * pageList history are shared by the selection, navigation and editing handlers, and each handler
 * sets them before the calls that would otherwise re-enter another handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Language;
using System.Drawing.Imaging;
using System.Drawing;
using Help;


namespace Help
{
    public partial class HelpForm : Form
    {
        /// <summary>
        /// Name of the XML root element; loadXML reads its children and saveXml creates it, so both
        /// rely on this one name.
        /// </summary>
        private const string HeadString = "PRIVOVO_Help";
        /// <summary>
        /// True for viewer use: ChangeMode hides the editing buttons, and HelpForm_Load loads the
        /// help file only in this mode.
        /// </summary>
        bool ReadOnlyMode = false;
        /// <summary>
        /// Full path set by checkHelpFile; rootPath and HelpForm_Load read it.
        /// </summary>
        string helpFileName = "";
        /// <summary>
        /// Back/forward history of visited topic titles; pageIndex points at the current entry and
        /// is -1 while the list is empty.
        /// </summary>
        List<string> pageList = new List<string>();
        int pageIndex = -1;
        /// <summary>
        /// Title of the topic to show when the form loads; empty means none.
        /// </summary>
        string loadTitle = "";
        /// <summary>
        /// Set by makeChange and cleared by unmakeChange; exitAsk prompts only when it is true.
        /// </summary>
        bool changed;
        /// <summary>
        /// While true, tree selection and browser navigation do not start another page load. It is
        /// raised before each DocumentText assignment and cleared in the Navigated handler, because
        /// loadHelpWeb itself changes the tree selection.
        /// </summary>
        bool hold;
        /// <summary>
        /// Base file name handed to checkHelpFile; the two-argument constructor replaces it.
        /// </summary>
        string defaultName = "ddchelp";
        /// <summary>
        /// Builds the help file path from a base name and the current language: en-US adds _us,
        /// zh-CN adds _cn, and any other language adds nothing. For example, ddchelp under en-US
        /// gives the startup folder plus \ddchelp_us.xlhp.
        /// </summary>
        private void checkHelpFile(string defHelpFileName)
        {
            if (LangTools.LanguageType == "en-US")
            {
                helpFileName = Application.StartupPath + "\\" + defHelpFileName + "_us.xlhp";
            }
            else if (LangTools.LanguageType == "zh-CN")
            {
                helpFileName = Application.StartupPath + "\\" + defHelpFileName + "_cn.xlhp";
            }
            else
            {
                helpFileName = Application.StartupPath + "\\" + defHelpFileName + ".xlhp";
            }
        }
        /// <summary>
        /// Same language rule as the overload above, applied to the fixed base name help.
        /// </summary>
        private void checkHelpFile()
        {
            if (LangTools.LanguageType == "en-US")
            {
                helpFileName = Application.StartupPath + "\\help_us.xlhp";
            }
            else if (LangTools.LanguageType == "zh-CN")
            {
                helpFileName = Application.StartupPath + "\\help_cn.xlhp";
            }
            else
            {
                helpFileName = Application.StartupPath + "\\help.xlhp";
            }
        }
        private string menuName = "";
        /// <summary>
        /// Window title text, looked up once and cached in menuName. When the lookup result starts
        /// with "?", the "sMenu" string is used instead. It is also the title written into the
        /// exported page head.
        /// </summary>
        string MenuName
        {
            get
            {
                if (menuName == "")
                {
                    menuName = LangTools.GetString(menuName);
                    if (menuName.StartsWith("?"))
                    {
                        menuName = LangTools.GetString("sMenu");
                    }
                }
                return menuName;
            }
        }
        /// <summary>
        /// The two editor fonts differ only in underline: linkFont marks &lt;#...#&gt; links and
        /// inserted images, and normalFont restores plain typing.
        /// </summary>
        Font normalFont = new Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        Font linkFont = new Font("Arial", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        /// <summary>
        /// Page head for in-window display; unlike httpHead, it carries no title.
        /// </summary>
        string webHead = "<head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /></head><html>\n<body>\n";
        /// <summary>
        /// A single find/replace window is reused for the form's lifetime; every constructor wires
        /// its FindEvent.
        /// </summary>
        FindForm hf = new FindForm();
        #region 建構
        /// <summary>
        /// Opens in edit mode: ReadOnlyMode stays false, so HelpForm_Load neither loads the help
        /// file nor shows a topic.
        /// </summary>
        public HelpForm()
        {
            InitializeComponent();
            hf.FindEvent += new FindForm.myDelegate(hf_FindEvent);
            checkHelpFile(defaultName);
        }
        /// <summary>
        /// Opens read-only and shows the topic whose title equals LoadTitle once the form has
        /// loaded.
        /// </summary>
        public HelpForm(string LoadTitle)
        {
            InitializeComponent();
            loadTitle = LoadTitle;
            this.ReadOnlyMode = true;
            hf.FindEvent += new FindForm.myDelegate(hf_FindEvent);
            checkHelpFile(defaultName);
        }
        /// <summary>
        /// Like the one-argument constructor, but reads FileName plus the language suffix instead
        /// of the default base name.
        /// </summary>
        public HelpForm(string LoadTitle, string FileName)
        {
            InitializeComponent();
            loadTitle = LoadTitle;
            this.ReadOnlyMode = true;
            hf.FindEvent += new FindForm.myDelegate(hf_FindEvent);
            defaultName = FileName;
            checkHelpFile(FileName);
        }
        #endregion
        #region 模式切換
        /// <summary>
        /// Shows the editing buttons only outside read-only mode and widens the form for editing.
        /// The exit button, which is the form's cancel button, is enabled only in read-only mode.
        /// </summary>
        private void ChangeMode()
        {
            tsbAddSubNode.Visible = !ReadOnlyMode;
            tsbEdit.Visible = !ReadOnlyMode;
            tsbSave.Visible = !ReadOnlyMode;
            tsbLower.Visible = !ReadOnlyMode;
            tsbUpper.Visible = !ReadOnlyMode;
            tsbSaveAs.Visible = !ReadOnlyMode;
            tsbOpen.Visible = !ReadOnlyMode;
            btnExit.Enabled = ReadOnlyMode;
            if (ReadOnlyMode)
            { this.Width = 720; }
            else
            { this.Width = 900; }
        }
        #endregion
        #region 視窗讀取
        /// <summary>
        /// Order matters here: the mode is applied first, the file is read before any topic is
        /// looked up, and loadLang runs last so it sets the final window title.
        /// </summary>
        private void HelpForm_Load(object sender, EventArgs e)
        {
            ChangeMode();
            if (ReadOnlyMode)
            {
                // A missing file is created first; the tree is still empty, so the file holds only
                // the root element and the load below finds it.
                if (!File.Exists(helpFileName))
                {
                    saveXml(helpFileName);
                }
                loadXML(helpFileName);
                // Both dialogs point at the loaded file, so a later Save writes back to it.
                openHelper.FileName = helpFileName;
                saveHelper.FileName = helpFileName;
                if (loadTitle != "")
                {
                    // hold is raised before the history push and the lookup, because loadHelpWeb
                    // selects the found node and AfterSelect would otherwise push and render the
                    // page a second time.
                    hold = true;
                    savePage(loadTitle);
                    string webtext = loadHelpWeb(loadTitle);
                    if (webtext != "")
                    {
                        HelpBrowser.DocumentText = webtext;
                    }
                }
            }
            // Cleared here and again in the Navigated handler.
            hold = false;
            loadLang();
        }
        #endregion
        #region 下移
        /// <summary>
        /// Moves the selected node one place down by inserting a clone and removing the original.
        /// Insert uses Index + 2 because the original still holds its slot: with siblings [A, B, C]
        /// and B selected, the clone goes to 3, giving [A, B, C, B'], and removing B leaves [A, C,
        /// B']. A last child below the top level moves out to just after its parent instead; a last
        /// top-level node stays put.
        /// </summary>
        private void tsbLower_Click(object sender, EventArgs e)
        {
            if (tvIndex.SelectedNode != null)
            {
                TreeNode theNode = tvIndex.SelectedNode;
                TreeNode newNode = (TreeNode)tvIndex.SelectedNode.Clone();
                TreeNodeCollection nodes;
                if (tvIndex.SelectedNode.Level > 0)
                {
                    nodes = tvIndex.SelectedNode.Parent.Nodes;
                }
                else
                {
                    nodes = tvIndex.Nodes;
                }
                // The collection that holds the parent, used when the node moves out past its
                // parent.
                TreeNodeCollection parNodes;
                if (tvIndex.SelectedNode.Level > 1)
                { parNodes = tvIndex.SelectedNode.Parent.Parent.Nodes; }
                else
                { parNodes = tvIndex.Nodes; }

                if (tvIndex.SelectedNode.Index < nodes.Count - 1)
                {
                    nodes.Insert(theNode.Index + 2, newNode);
                    makeChange();
                    theNode.Remove();
                    tvIndex.SelectedNode = newNode;
                }
                else
                {
                    if (tvIndex.SelectedNode.Level > 0)
                    {
                        parNodes.Insert(theNode.Parent.Index + 1, newNode);
                        makeChange();
                        theNode.Remove();
                        tvIndex.SelectedNode = newNode;
                    }
                }
            }
        }
        #endregion
        #region 上移
        /// <summary>
        /// Moves the selected node one place up in the same clone-then-remove way. A first child
        /// moves out to just before its parent, in the grandparent's collection or among the
        /// top-level nodes; a first top-level node stays put. Otherwise the clone goes to Index -
        /// 1: with [A, B, C] and C selected, it is inserted at 1, giving [A, C', B, C], and
        /// removing C leaves [A, C', B].
        /// </summary>
        private void tsbUpper_Click(object sender, EventArgs e)
        {
            if (tvIndex.SelectedNode != null)
            {
                TreeNode theNode = tvIndex.SelectedNode;
                TreeNode newNode = (TreeNode)tvIndex.SelectedNode.Clone();
                if (tvIndex.SelectedNode.Index == 0)
                {
                    if (tvIndex.SelectedNode.Level > 1)
                    {
                        theNode.Parent.Parent.Nodes.Insert(theNode.Parent.Index, newNode);
                        makeChange();
                        theNode.Remove();
                        tvIndex.SelectedNode = newNode;
                    }
                    else
                    {
                        if (tvIndex.SelectedNode.Level == 1)
                        {
                            tvIndex.Nodes.Insert(theNode.Parent.Index, newNode);
                            makeChange();
                            theNode.Remove();
                            tvIndex.SelectedNode = newNode;
                        }
                    }
                }
                else
                {
                    TreeNodeCollection nodes = null;
                    if (tvIndex.SelectedNode.Level > 0)
                    {
                        nodes = theNode.Parent.Nodes;
                    }
                    else
                    {
                        nodes = tvIndex.Nodes;
                    }
                    nodes.Insert(theNode.Index - 1, newNode);
                    makeChange();
                    theNode.Remove();
                    tvIndex.SelectedNode = newNode;
                }
            }
        }
        #endregion
        #region 文字修改
        /// <summary>
        /// Copies every edit back into the selected node's Tag, where saveXml and loadHelpWeb read
        /// topic text. While AfterSelect fills the box programmatically, changeText is raised, so
        /// that load is not written back.
        /// </summary>
        private void txtEditer_TextChanged(object sender, EventArgs e)
        {
            if (!changeText && tvIndex.SelectedNode != null)
            {
                tvIndex.SelectedNode.Tag = txtEditer.Text;
            }
        }
        #endregion
        /// <summary>
        /// True only while AfterSelect fills the editor programmatically.
        /// </summary>
        bool changeText;
        #region 語言讀取
        /// <summary>
        /// Applies localized tooltips, the link menu text and the window title; Text is replaced as
        /// a whole.
        /// </summary>
        private void loadLang()
        {
            tsbFind.ToolTipText = LangTools.GetString1("sFind");
            tsbExpand.ToolTipText = LangTools.GetString1("sExpand");
            tsbCollapse.ToolTipText = LangTools.GetString1("sCollapse");
            tsbExit.ToolTipText = LangTools.GetString1("sExit");
            tsbEdit.ToolTipText = LangTools.GetString1("sEdit");
            tsbAddSubNode.ToolTipText = LangTools.GetString1("sAddSubNode");
            tsbOpen.ToolTipText = LangTools.GetString1("sOpen");
            tsbSave.ToolTipText = LangTools.GetString1("sSaveFile");
            tsbSaveAs.ToolTipText = LangTools.GetString1("sSaveAs");
            tsbExport.ToolTipText = LangTools.GetString1("sExport");
            tsbUpper.ToolTipText = LangTools.GetString1("sUpper");
            tsbLower.ToolTipText = LangTools.GetString1("sLower");
            tsbPrevious.ToolTipText = LangTools.GetString1("sPrevious");
            tsbNext.ToolTipText = LangTools.GetString1("sNextPage");
            ltsmLink.Text = LangTools.GetString("sLink");
            Text = MenuName;
        }
        #endregion
        #region web
        /// <summary>
        /// Catches clicks on topic links, which ReplaceLink writes as local@Title. The title after
        /// the prefix is pushed onto the history and rendered in place, and a title with no topic
        /// shows the localized not-found text. Both prefixes are accepted, so the link is
        /// recognized in either form its path takes. Navigations that arrive while hold is true
        /// come from the form's own DocumentText assignments and are ignored.
        /// </summary>
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!hold)
            {
                if (e.Url.LocalPath.StartsWith("blanklocal@") || e.Url.LocalPath.StartsWith("local@"))
                {
                    if (e.Url.LocalPath.Length > 5)
                    {
                        string title = e.Url.LocalPath;
                        if (e.Url.LocalPath.StartsWith("blanklocal@"))
                        {
                            title = e.Url.LocalPath.Substring("blanklocal@".Length);
                        }
                        else if (e.Url.LocalPath.StartsWith("local@"))
                        {
                            title = e.Url.LocalPath.Substring("local@".Length);
                        }
                        savePage(title);
                        // hold is raised before loadHelpWeb, whose search selects the node and
                        // would otherwise re-enter AfterSelect.
                        hold = true;
                        string webtext = loadHelpWeb(title);
                        if (webtext != "")
                        {
                            HelpBrowser.DocumentText = webtext;
                        }
                        else
                        {
                            HelpBrowser.DocumentText = LangTools.GetString("sNoThisPage");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Ends the hold raised before the last DocumentText assignment, so later clicks and
        /// selections are handled again.
        /// </summary>
        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            hold = false;
        }
        #endregion
        #region 工具列操作
        /// <summary>
        /// Closes with OK as the dialog result; FormClosing still offers to save.
        /// </summary>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        private void tsbExpand_Click(object sender, EventArgs e)
        {
            tvIndex.ExpandAll();
            ReadOnlyMode = false;
        }
        private void tsbCollapse_Click(object sender, EventArgs e)
        {
            tvIndex.CollapseAll();
        }
        #endregion
        #region 儲存詢問
        private void exitAsk()
        {
            if (changed)
            {
                if (MessageBox.Show(LangTools.GetString("sWantToSave"), LangTools.GetString("sMessage"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    tsbSave_Click(null, null);
                }
            }
        }
        #endregion
        #region 換頁
        /// <summary>
        /// Steps back one history entry and renders it without recording a new entry, so the
        /// forward entries remain. hold keeps the node selection made by loadHelpWeb from pushing
        /// another page.
        /// </summary>
        private void toPreviousPage()
        {
            if (pageIndex > 0)
            {
                hold = true;
                pageIndex--;
                string webtext = loadHelpWeb(pageList[pageIndex]);
                if (webtext != "")
                {
                    HelpBrowser.DocumentText = webtext;
                }
            }
            tsbPrevious.Enabled = pageIndex > 0;
            tsbNext.Enabled = true;
        }
        /// <summary>
        /// Steps forward one entry and renders it; Next stays enabled only while entries remain
        /// after pageIndex.
        /// </summary>
        private void toNextPage()
        {
            if (pageIndex <= pageList.Count - 1)
            {
                hold = true;
                pageIndex++;
                string webtext = loadHelpWeb(pageList[pageIndex]);
                if (webtext != "")
                {
                    HelpBrowser.DocumentText = webtext;
                }
            }
            tsbNext.Enabled = pageIndex < pageList.Count - 1;
            tsbPrevious.Enabled = pageIndex > 0;
        }
        /// <summary>
        /// Records a visit the way a browser history does. A title equal to the current entry is
        /// ignored, so rendering the same page again adds nothing, and the Count == 0 test comes
        /// first so pageList[-1] is never read. A new title drops every forward entry: with [A, B,
        /// C] and pageIndex 1, visiting D removes C and gives [A, B, D] with pageIndex 2.
        /// </summary>
        private void savePage(string pageName)
        {
            if (pageList.Count == 0 || pageName != pageList[pageIndex])
            {
                for (int i = pageList.Count - 1; i > pageIndex; i--)//進入新頁面移除後面頁面
                {
                    pageList.RemoveAt(i);
                }
                pageList.Add(pageName);
                pageIndex++;
                tsbPrevious.Enabled = pageIndex > 0;
                tsbNext.Enabled = false;
            }
        }
        /// <summary>
        /// Empties the history and disables both history buttons; the edit-mode toggle calls it.
        /// </summary>
        private void clearPage()
        {
            pageIndex = -1;
            pageList.Clear();
            tsbPrevious.Enabled = false;
            tsbNext.Enabled = false;
        }
        #endregion
        #region 編輯
        /// <summary>
        /// Toggles between browsing and editing: the rich text box replaces the browser, tree
        /// labels become editable, drops are accepted, and the history buttons hide. AfterSelect is
        /// called directly, so the current node is loaded into the editor or rendered in the
        /// browser for the new mode. Then a save is offered and the history is cleared.
        /// </summary>
        private void tsbEdit_Click(object sender, EventArgs e)
        {
            txtEditer.Visible = tsbEdit.Checked;
            HelpBrowser.Visible = !tsbEdit.Checked;
            tvIndex.LabelEdit = tsbEdit.Checked;
            tvIndex.AllowDrop = tsbEdit.Checked;
            tsbSave.Visible = tsbEdit.Checked;
            tsbSaveAs.Visible = tsbEdit.Checked;
            tsbUpper.Visible = tsbEdit.Checked;
            tsbLower.Visible = tsbEdit.Checked;
            tsbPrevious.Visible = !tsbEdit.Checked;
            tsbNext.Visible = !tsbEdit.Checked;
            // Matches tsbAddSubNode_Click, which acts on an empty tree or on a selected node.
            tsbAddSubNode.Visible = (tvIndex.Nodes.Count == 0 || tvIndex.SelectedNode != null);
            tvIndex_AfterSelect(null, null);
            exitAsk();
            clearPage();
        }
        #endregion
        /// <summary>
        /// Follows Parent links up to the top-level ancestor.
        /// </summary>
        TreeNode GetRoot(TreeNode theNode)
        {
            if (theNode.Parent == null)
            {
                return theNode;
            }
            else
            {
                return GetRoot(theNode.Parent);
            }
        }
        #region 樹狀圖拖放
        /// <summary>
        /// Moves a dragged node to just before the node under the drop point, within that node's
        /// sibling collection, by inserting a clone and removing the source. A drop on empty space,
        /// or data that is not a TreeNode, does nothing. Drops are accepted only while AllowDrop is
        /// on, which tsbEdit_Click ties to edit mode.
        /// </summary>
        private void tvIndex_DragDrop(object sender, DragEventArgs e)
        {

            if (!e.Data.GetDataPresent(typeof(TreeNode)))
            {
                return;
            }
            TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            // Drag coordinates arrive in screen space, so they are converted before hit-testing.
            Point p = tvIndex.PointToClient(new Point(e.X, e.Y));
            TreeNode newNode = (TreeNode)sourceNode.Clone();
            //取得目標節點
            TreeNode targetNode = tvIndex.GetNodeAt(p);
            if (targetNode == null)
            {
                return;
            }
            for (TreeNode t = targetNode; t != null; t = t.Parent)
            {
                if (t == sourceNode)
                {
                    return;
                }
            }
            TreeNodeCollection nodes;
            if (targetNode.Level > 0)
            {
                nodes = targetNode.Parent.Nodes;
            }
            else
            {
                nodes = tvIndex.Nodes;
            }
            nodes.Insert(targetNode.Index, newNode);
            makeChange();
            sourceNode.Remove();
        }

        /// <summary>
        /// Accepts whatever effect the source offers; ItemDrag offers only Move.
        /// </summary>
        private void tvIndex_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Selects the node under the cursor during the drag; this shows the drop target and fires
        /// AfterSelect for it.
        /// </summary>
        private void tvIndex_DragOver(object sender, DragEventArgs e)
        {
            Point p = tvIndex.PointToClient(new Point(e.X, e.Y));
            tvIndex.SelectedNode = tvIndex.GetNodeAt(p);
        }

        /// <summary>
        /// Starts a move drag carrying the dragged TreeNode, which DragDrop reads back by type.
        /// </summary>
        private void tvIndex_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }
        #endregion
        #region 搜尋節點
        /// <summary>
        /// Depth-first search for a node whose Text equals txt exactly, checking a node's
        /// descendants before the node itself. The first match is selected and returned; null means
        /// none. Because selecting fires AfterSelect, render paths raise hold before calling it.
        /// </summary>
        private TreeNode searchNodeText(string txt, TreeNodeCollection nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Nodes.Count > 0)
                {
                    TreeNode tn = searchNodeText(txt, nodes[i].Nodes);
                    if (tn != null)
                    {
                        tvIndex.SelectedNode = tn;
                        return tn;
                    }
                }
                if (txt == nodes[i].Text)
                {
                    tvIndex.SelectedNode = nodes[i];
                    return nodes[i];
                }
            }
            return null;
        }
        #endregion
        #region 異動提醒
        /// <summary>
        /// Marks unsaved changes and prefixes the window title with * only once; unmakeChange
        /// reverses both.
        /// </summary>
        private void makeChange()
        {
            changed = true;
            if (!Text.StartsWith("*"))
            {
                Text = "*" + Text;
            }
        }
        private void unmakeChange()
        {
            changed = false;
            if (Text.StartsWith("*"))
            {
                Text = Text.Substring(1);
            }
        }
        #endregion
        #region 加入主幹
        /// <summary>
        /// Asks for a title and adds it as a new node in nodes. A cancelled dialog or empty input
        /// does nothing. A title already used anywhere in the tree is refused, since titles key
        /// lookups and links, and the duplicate check selects the existing node as a side effect.
        /// The new node has no Tag, so it shows only a heading until text is typed for it.
        /// </summary>
        private void insertNode(TreeNodeCollection nodes)
        {
            Help.InputFrom input = new InputFrom();
            if (input.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (input.InputString != "")
                {
                    if (searchNodeText(input.InputString, tvIndex.Nodes) != null)
                    {
                        MessageBox.Show(LangTools.GetString("sTitleRepeated"), LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        nodes.Add(input.InputString);
                        makeChange();
                    }
                }
            }
        }
        /// <summary>
        /// An empty tree gets a top-level node; otherwise the new node becomes a child of the
        /// selection, and nothing happens without one.
        /// </summary>
        private void tsbAddSubNode_Click(object sender, EventArgs e)
        {
            if (tvIndex.Nodes.Count == 0)
            {
                insertNode(tvIndex.Nodes);
            }
            else
            {
                if (tvIndex.SelectedNode != null)
                {
                    insertNode(tvIndex.SelectedNode.Nodes);
                }
            }
        }
        #endregion
        #region 加連結
        /// <summary>
        /// Colours every complete &lt;#...#&gt; span in the editor blue and underlined after a
        /// node's text is loaded. After each span, the caret is parked at its closing marker with
        /// zero length and the format is reset; the search then resumes from there. An opening
        /// marker with no closing one ends the scan.
        /// </summary>
        private void makeLink()
        {
            int index = 0;
            while (index >= 0 && index < txtEditer.Text.Length)
            {
                index = txtEditer.Text.IndexOf("<#", index);
                if (index >= 0)
                {
                    txtEditer.SelectionStart = index;
                    index = txtEditer.Text.IndexOf("#>", index);
                    if (index > 0)
                    {
                        // Length runs from the opening < to just past the closing >: for <#Intro#>
                        // starting at 10, the closing marker is at 17, so the length is 17 + 2 -
                        // 10 = 9.
                        txtEditer.SelectionLength = index + 2 - txtEditer.SelectionStart;
                        txtEditer.SelectionColor = Color.Blue;
                        txtEditer.SelectionFont = linkFont;
                        txtEditer.SelectionStart = index;
                        txtEditer.SelectionLength = 0;
                        txtEditer.SelectionColor = Color.Black;
                        txtEditer.SelectionFont = normalFont;
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        #endregion
        #region 轉換連結
        private string ReplaceLink(string tagText, bool forHtml)
        {
            int index = 0;
            string ReText = "";
            int p0 = 0;
            while (index >= 0 && index < tagText.Length)
            {
                index = tagText.IndexOf("<#", index);
                if (index >= 0)
                {
                    ReText += tagText.Substring(p0, index - p0);
                    p0 = index;
                    index = tagText.IndexOf("#>", index);
                    if (index > 0)
                    {
                        // For "See <#Intro#>", p0 is 4 and the closing marker is at 11, so LinkTo
                        // is Substring(6, 5), which is Intro, and p0 moves to 13, just past the
                        // marker.
                        string LinkTo = tagText.Substring(p0 + 2, index - p0 - 2);
                        p0 = index + 2;
                        if (LinkTo.StartsWith("http://"))
                        {
                            ReText = ReText + "<a href='" + LinkTo + "' target='_new'>" + LinkTo + "</a>";
                        }
                        else
                        {
                            if (forHtml)
                            {
                                ReText = ReText + "[" + LangTools.GetString("sReference") + "<a href=\"#" + LinkTo + "\">" + LinkTo + "</a>]";
                            }
                            else
                            {
                                ReText = ReText + "<" + LangTools.GetString("sReference") + ":<a href=\"local@" + LinkTo + "\">" + LinkTo + "</a>>";
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Text after the last marker, or from an unclosed opening marker on, is appended as
            // is.
            if (p0 < tagText.Length)
            {
                ReText += tagText.Substring(p0, tagText.Length - p0);
            }
            return ReText;
        }
        /// <summary>
        /// Same scan as ReplaceLink, for &lt;!note!&gt; markers, which become dark red text; an
        /// unclosed marker stops the scan and the rest is copied raw.
        /// </summary>
        private string ReplaceNote(string tagText)
        {
            int index = 0;
            string ReText = "";
            int p0 = 0;
            while (index >= 0 && index < tagText.Length)
            {
                index = tagText.IndexOf("<!", index);
                if (index >= 0)
                {
                    ReText += tagText.Substring(p0, index - p0);
                    p0 = index;
                    index = tagText.IndexOf("!>", index);
                    if (index > 0)
                    {
                        string NoteText = tagText.Substring(p0 + 2, index - p0 - 2);
                        p0 = index + 2;
                        ReText = ReText + "<font color='#800000'>" + NoteText + "</font>";
                    }
                    else
                    {
                        break;
                    }
                }
            }
            if (p0 < tagText.Length)
            {
                ReText += tagText.Substring(p0, tagText.Length - p0);
            }
            return ReText;
        }
        #endregion
        #region 轉換為網頁
        /// <summary>
        /// Turns stored topic text into HTML: newlines become &lt;br&gt; first, then links are
        /// rewritten, then notes, all inside a small font.
        /// </summary>
        private string showTag(string tagText, bool forHtml)
        {
            return "<font size='2'>" + ReplaceNote(ReplaceLink(tagText.Replace("\n", "<br>"), forHtml)) + "</font><br>\n";
        }
        /// <summary>
        /// Tree indices are zero-based; numbering shown to readers starts at 1.
        /// </summary>
        private string indexText(int value)
        {
            return (value + 1).ToString();
        }
        /// <summary>
        /// Builds the outline number from the top-level ancestor down: the second child of the
        /// third child of the first top-level node gives 1.3.2.
        /// </summary>
        private string showParentIndex(TreeNode node)
        {
            if (node.Level == 0)
            {
                return indexText(node.Index) + ".";
            }
            else
            {
                return showParentIndex(node.Parent) + indexText(node.Index) + ".";
            }
        }
        /// <summary>
        /// Writes a topic heading in one of three forms. For the table of contents, it writes a
        /// link to the #title anchor with the outline number. For body text, it writes a bulleted
        /// bold heading. For exported body text, it writes the same heading preceded by the named
        /// anchor that those links and the reference links point to.
        /// </summary>
        private string showTitle(string TitleText, TreeNode node, bool forHtml, bool linkOnly)
        {
            string textHtml = showParentIndex(node) + "<font color='#003300'><b>" + TitleText + ":</b></font><br>\n";
            if (linkOnly)
            {
                textHtml = "<a href=\"#" + TitleText + "\">" + showParentIndex(node) + "<font size='2'>" + TitleText + ":</font></a><br>\n";
            }
            else
            {
                textHtml = "<p>▪ " + showParentIndex(node) + "<font color='#003300'><b>" + TitleText + ":</b></font><br>\n";
                if (forHtml)
                {
                    textHtml = "<a name=\"" + TitleText + "\"></a>" + textHtml;
                }
            }
            return textHtml;
        }
        /// <summary>
        /// Renders a node and then all its descendants in tree order. Body text is added only
        /// outside the table of contents and only when Tag holds a string. %root% in the text means
        /// the help file's folder: export replaces it with . so paths are relative to the HTML
        /// file, while the window uses the actual folder and leaves the marker untouched when the
        /// help file does not exist.
        /// </summary>
        private string showNodeText(TreeNode loadNode, bool forHtml, bool linkOnly)
        {
            string txt = showTitle(loadNode.Text, loadNode, forHtml, linkOnly);
            if (!linkOnly && loadNode.Tag != null && loadNode.Tag is string)//非只作為列表
            {
                string tagText = (string)loadNode.Tag;
                if (forHtml)
                {
                    tagText = tagText.Replace("%root%", ".");
                }
                else
                {
                    if (rootPath != "")
                    {
                        tagText = tagText.Replace("%root%", rootPath);
                    }
                }
                txt += showTag(tagText, forHtml);
            }
            if (loadNode.Nodes.Count > 0)
            {
                for (int i = 0; i < loadNode.Nodes.Count; i++)
                {
                    txt += showNodeText(loadNode.Nodes[i], forHtml, linkOnly);
                }
            }
            if (linkOnly)
            {
                return txt;
            }
            else
            {
                // Body entries close their paragraph after all their descendants have been
                // appended.
                return txt + "</p><br>";
            }
        }
        /// <summary>
        /// Page head for exported HTML; it adds MenuName as the page title.
        /// </summary>
        string httpHead
        {
            get { return "<head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /><title>" + MenuName + "</title></head><html>\n<body>\n"; }
        }
        /// <summary>
        /// Returns a whole HTML page for a title, or an empty string when no topic has that title;
        /// callers test for that before assigning DocumentText. The title &lt;ALL&gt; builds the
        /// export page: first a linked table of contents over every top-level node, then every
        /// topic's full text with anchors. Any other title renders that topic and its subtree for
        /// the window, and the search also selects the node.
        /// </summary>
        string loadHelpWeb(string title)
        {
            if (title == "<ALL>")
            {
                string txt = httpHead;
                for (int i = 0; i < tvIndex.Nodes.Count; i++)
                {
                    txt += showNodeText(tvIndex.Nodes[i], true, true);
                }
                for (int i = 0; i < tvIndex.Nodes.Count; i++)
                {
                    txt += showNodeText(tvIndex.Nodes[i], true, false);
                }
                return txt + "</body></html>";
            }
            else
            {
                TreeNode tn = searchNodeText(title, tvIndex.Nodes);
                if (tn != null)
                {
                    string txt = webHead + showNodeText(tn, false, false);
                    return txt + "</body></html>";
                }
            }
            return "";
        }
        #endregion     
        #region 改變文字節點
        /// <summary>
        /// In edit mode, loads the selected node's text into the editor with changeText raised,
        /// colours its links and puts the caret at the start; a node whose Tag is not a string
        /// shows an empty editor. In view mode, pushes the title onto the history and renders it,
        /// with hold raised so the selection made by loadHelpWeb does not come back here.
        /// </summary>
        private void tvIndex_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The add button follows LabelEdit, which tsbEdit_Click turns on only in edit mode.
            tsbAddSubNode.Visible = tvIndex.LabelEdit;
            if (txtEditer.Visible)
            {
                if (tvIndex.SelectedNode != null)
                {
                    changeText = true;
                    if (tvIndex.SelectedNode.Tag != null && tvIndex.SelectedNode.Tag is string)//非只作為列表
                    {
                        txtEditer.Text = (string)tvIndex.SelectedNode.Tag;
                        makeLink();
                    }
                    else
                    {
                        txtEditer.Text = "";
                    }
                    changeText = false;
                }
                txtEditer.Enabled = tvIndex.SelectedNode != null;
                txtEditer.SelectionStart = 0;
                txtEditer.SelectionLength = 0;
            }
            else
            {
                if (!hold)
                {
                    if (tvIndex.SelectedNode != null)
                    {
                        hold = true;
                        savePage(tvIndex.SelectedNode.Text);
                        string webtext = loadHelpWeb(tvIndex.SelectedNode.Text);
                        if (webtext != "")
                        {
                            HelpBrowser.DocumentText = webtext;
                        }
                    }
                }
            }
        }
        #endregion
        #region 加連結文字
        /// <summary>
        /// Inserts &lt;#title#&gt; at the caret, in link style, for the topic chosen in LinkForm,
        /// which is given the tree to choose from. Writing an empty SelectedText afterwards and
        /// resetting colour and font keeps the text typed next plain.
        /// </summary>
        private void ltsmLink_Click(object sender, EventArgs e)
        {
            using (LinkForm lf = new LinkForm(tvIndex))
            {
                if (lf.ShowDialog() == DialogResult.OK)
                {
                    if (lf.LinkText != "")
                    {
                        txtEditer.SelectionColor = Color.Blue;
                        txtEditer.SelectionFont = linkFont;
                        txtEditer.SelectedText = "<#" + lf.LinkText + "#>";
                    }
                    txtEditer.SelectedText = "";
                    txtEditer.SelectionColor = Color.Black;
                    txtEditer.SelectionFont = normalFont;
                }
            }
        }
        #endregion
        #region 開啟
        /// <summary>
        /// Loads another help file into the tree, makes it the Save target and clears the dirty
        /// mark; a file that no longer exists is ignored.
        /// </summary>
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            if (openHelper.ShowDialog() == DialogResult.OK)
            {
                FileInfo fileInfo = new FileInfo(openHelper.FileName);
                if (fileInfo.Exists)
                {
                    loadXML(openHelper.FileName);
                    saveHelper.FileName = openHelper.FileName;
                    unmakeChange();
                }
            }
        }
        #endregion
        #region 讀取XML
        /// <summary>
        /// Turns each Node element into a TreeNode titled by its Titel attribute, with the Text
        /// attribute as its Tag, and recurses into its children for subtopics. A missing attribute
        /// yields an empty string, so every loaded node has a string Tag. An element whose
        /// conversion throws is dropped without a message, and other element names are skipped.
        /// </summary>
        private void loadXml(XmlNodeList xmlNodeLst, TreeNodeCollection treeNodes)
        {
            foreach (XmlNode node in xmlNodeLst)
            {
                XmlElement elem = (XmlElement)node;
                if (elem.Name == "Node")
                {
                    try
                    {
                        String titleAttr = elem.GetAttribute("Titel");
                        TreeNode tn = new TreeNode(titleAttr);
                        string cmpName = elem.GetAttribute("Text");
                        tn.Tag = cmpName;
                        XmlNodeList xmlNodeLst1 = elem.ChildNodes;
                        if (xmlNodeLst1.Count > 0)
                        {
                            this.loadXml(xmlNodeLst1, tn.Nodes);
                        }
                        treeNodes.Add(tn);
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Shared document: loadXML loads into it, makeXml creates elements from it, and saveXml
        /// replaces it with a fresh one before writing.
        /// </summary>
        XmlDocument xmlDoc = new XmlDocument();
        /// <summary>
        /// Reads the file and rebuilds the tree from the children of the HeadString root. The tree
        /// is cleared only after the file has loaded and the root has been found; a missing root
        /// throws before Clear. On any failure, the old tree stays and the exception text is shown.
        /// </summary>
        private void loadXML(string FileName)
        {
            try
            {
                // With no resolver, external resources referenced by the file are not fetched
                // during the load.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(FileName);
                XmlNodeList xmlNodeLst = xmlDoc.SelectSingleNode(HeadString).ChildNodes;
                tvIndex.Nodes.Clear();
                this.loadXml(xmlNodeLst, tvIndex.Nodes);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 儲存XML
        /// <summary>
        /// Removes leading and trailing whitespace, trailing newlines included, before text is
        /// written to the file.
        /// </summary>
        private string stringTagTrim(string txt)
        {
            txt = txt.Trim();
            while (txt.EndsWith("\n"))
            {
                txt = txt.Substring(0, txt.Length - 1).Trim();
            }
            return txt;
        }
        /// <summary>
        /// Inverse of loadXml: writes Titel, writes Text only for a string Tag, trimmed, and
        /// appends child elements in tree order, so the order in the file follows the tree.
        /// </summary>
        private XmlElement makeXml(TreeNode treeNode)
        {
            XmlElement Node = xmlDoc.CreateElement("Node");
            Node.SetAttribute("Titel", treeNode.Text);
            if (treeNode.Tag != null && treeNode.Tag is string)
            {
                Node.SetAttribute("Text", stringTagTrim((string)treeNode.Tag));
            }
            if (treeNode.Nodes.Count > 0)
            {
                for (int i = 0; i < treeNode.Nodes.Count; i++)
                {
                    XmlElement elem = makeXml(treeNode.Nodes[i]);
                    Node.AppendChild(elem);
                }
            }
            return Node;
        }
        /// <summary>
        /// Rebuilds the whole document from the tree, writes it to filename and clears the dirty
        /// mark. With an empty tree, the file holds only the root element.
        /// </summary>
        private void saveXml(string filename)
        {
            xmlDoc = new XmlDocument();
            XmlElement Head = xmlDoc.CreateElement(HeadString);
            for (int i = 0; i < tvIndex.Nodes.Count; i++)
            {
                XmlElement elem = makeXml(tvIndex.Nodes[i]);
                Head.AppendChild(elem);
            }
            xmlDoc.AppendChild(Head);
            xmlDoc.Save(filename);
            unmakeChange();
        }
        /// <summary>
        /// Saves to the current file only when that file already exists; with no file name set, it
        /// falls back to Save As.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (saveHelper.FileName != "")
            {
                FileInfo fileInfo = new FileInfo(saveHelper.FileName);
                if (fileInfo.Exists)
                {
                    saveXml(saveHelper.FileName);
                }
            }
            else
            {
                tsbSaveAs_Click(null, null);
            }
        }
        #endregion
        #region 另存檔案
        private void tsbSaveAs_Click(object sender, EventArgs e)
        {
            saveHelper.Title = LangTools.GetString("sSaveHelpFile");
            saveHelper.Filter = "Help|*.xlhp";
            if (saveHelper.ShowDialog() == DialogResult.OK)
            {
                saveXml(saveHelper.FileName);
            }
        }
        #endregion
        #region 修改顏色
        /// <summary>
        /// Every key press resets the typing format to plain black, so text typed next to a link is
        /// not styled as a link, and marks the file as changed.
        /// </summary>
        private void txtEditer_KeyDown(object sender, KeyEventArgs e)
        {
            txtEditer.SelectionColor = Color.Black;
            txtEditer.SelectionFont = normalFont;
            makeChange();
        }
        #endregion
        #region 加刪節點
        /// <summary>
        /// Active only in edit mode. Delete removes the selected node, with all its children, after
        /// confirmation. Insert adds a new node as a child of the selection, or at the top level
        /// when nothing is selected.
        /// </summary>
        private void tvIndex_KeyDown(object sender, KeyEventArgs e)
        {
            if (txtEditer.Visible)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    if (tvIndex.SelectedNode != null)
                    {
                        if (MessageBox.Show(LangTools.GetString("sAreUDelItem") + "： 『" + tvIndex.SelectedNode.Text + "』", LangTools.GetString1("sDelete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            if (tvIndex.SelectedNode.Level == 0)
                            {
                                tvIndex.Nodes.Remove(tvIndex.SelectedNode);
                            }
                            else
                            {
                                tvIndex.SelectedNode.Parent.Nodes.Remove(tvIndex.SelectedNode);
                            }
                            makeChange();
                        }
                    }
                }
                else if (e.KeyCode == Keys.Insert)
                {
                    if (tvIndex.SelectedNode == null)
                    {
                        insertNode(tvIndex.Nodes);
                    }
                    else
                    {
                        insertNode(tvIndex.SelectedNode.Nodes);
                    }
                }
            }
        }
        #endregion
        #region 匯出
        /// <summary>
        /// Writes the &lt;ALL&gt; page to the chosen HTML file. A chosen name ending in
        /// editmode.html, in any letter case, writes nothing and switches the form to edit mode
        /// instead.
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            exportHelper.Title = LangTools.GetString("sSaveAsHtml");
            exportHelper.Filter = "Html|*.html";
            if (exportHelper.ShowDialog() == DialogResult.OK)
            {
                if (exportHelper.FileName.ToLower().EndsWith("editmode.html"))
                {
                    //編輯模式處理
                    ReadOnlyMode = false;
                    ChangeMode();
                    return;
                }
                string Htmltext = loadHelpWeb("<ALL>");
                // StreamWriter writes UTF-8 by default, which matches the charset declared in
                // httpHead.
                using (StreamWriter sw = new StreamWriter(exportHelper.FileName))
                {
                    sw.Write(Htmltext);
                }
            }
        }
        #endregion
        #region 關閉提示
        /// <summary>
        /// Any close, including the exit button, first offers to save unsaved changes.
        /// </summary>
        private void HelpForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            exitAsk();
        }
        #endregion

        private void tsbPrevious_Click(object sender, EventArgs e)
        {
            toPreviousPage();
        }

        private void tsbNext_Click(object sender, EventArgs e)
        {
            toNextPage();
        }
        #region 搜尋
        /// <summary>
        /// When the Save button is visible, opens the find/replace window for the editor; otherwise
        /// it focuses the browser and sends Ctrl+F so the browser's own find opens.
        /// </summary>
        private void tsbFind_Click(object sender, EventArgs e)
        {
            if (tsbSave.Visible)
            {
                hf.Show();
                hf.Focus();
            }
            else
            {
                HelpBrowser.Focus();
                SendKeys.Send("^f");
            }
        }
        /// <summary>
        /// Acts only while the editor is shown; each command works on the editor text and moves
        /// across topics through toFind.
        /// </summary>
        private void hf_FindEvent(FindCommand command, string FindText, string ReplaceText, bool IgnoreCase)
        {
            if (txtEditer.Visible)
            {
                if (command == FindCommand.Find)
                {
                    toFind(FindText, IgnoreCase, true);
                }
                else if (command == FindCommand.Replace)
                {
                    toReplace(FindText, ReplaceText, IgnoreCase);
                }
                else if (command == FindCommand.ReplaceAll)
                {
                    toReplaceAll(FindText, ReplaceText, IgnoreCase);
                }
            }
        }
        /// <summary>
        /// Searches the current node's text from the caret. When the selection already equals the
        /// search text, the search starts just past it, so repeated Find moves on: in abcabc with
        /// the first abc selected, it starts at 3 and selects the second abc. Case is ignored by
        /// upper-casing both strings. Returns false when nothing matches after the start point.
        /// </summary>
        private bool toFindText(string FindText, bool IgnoreCase)
        {
            int pIndex = txtEditer.SelectionStart;
            if (pIndex < 0)
            {
                pIndex = 0;
            }
            if (cmpString(txtEditer.SelectedText, FindText, IgnoreCase))
            {
                pIndex += FindText.Length;
            }
            string text = txtEditer.Text.Substring(pIndex);
            if (IgnoreCase)
            {
                FindText = FindText.ToUpper();
                text = text.ToUpper();

            }
            int toIndex = text.IndexOf(FindText);
            if (toIndex >= 0)
            {
                txtEditer.Focus();
                txtEditer.SelectionStart = toIndex + pIndex;
                txtEditer.SelectionLength = FindText.Length;
                txtEditer.Refresh();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the node after the selection in pre-order: its first child, or else the next
        /// sibling of the nearest ancestor-or-self that has one, or else the first top-level node,
        /// so the walk wraps around. A node must be selected.
        /// </summary>
        private TreeNode selectNextNode()
        {
            if (tvIndex.SelectedNode.Nodes.Count > 0)
            {
                return tvIndex.SelectedNode.Nodes[0];
            }
            TreeNode tmp = tvIndex.SelectedNode;
            while (tmp.Level > 0)
            {
                if (tmp.Parent.Nodes.Count > tmp.Index + 1)
                {
                    return tmp.Parent.Nodes[tmp.Index + 1];
                }
                tmp = tmp.Parent;
                if (tmp.Level == 0) break;
            }
            if (tvIndex.Nodes.Count > tmp.Index + 1)
            {
                return tvIndex.Nodes[tmp.Index + 1];
            }
            return tvIndex.Nodes[0];
        }
        /// <summary>
        /// Finds the next match across topics, starting with the selected node and moving to the
        /// next node in tree order whenever the current text has no further match. Selecting a node
        /// fires AfterSelect, which loads its text with the caret at 0, so each node is searched
        /// from its start. Back at the starting node, its text before the caret is searched too;
        /// with no match there it returns false, with a message when showMsg is set; an empty tree
        /// returns true at once.
        /// </summary>
        private bool toFind(string FindText, bool IgnoreCase, bool showMsg)
        {
            if (tvIndex.Nodes.Count == 0)
            {
                return true;
            }
            if (tvIndex.SelectedNode == null)
            {
                tvIndex.SelectedNode = tvIndex.Nodes[0];
            }
            TreeNode StartNode = tvIndex.SelectedNode;
            while (!toFindText(FindText, IgnoreCase))
            {
                TreeNode tmpNode = selectNextNode();
                if (tmpNode == StartNode)
                {
                    tvIndex.SelectedNode = tmpNode;
                    txtEditer.Select(0, 0);
                    if (toFindText(FindText, IgnoreCase))
                    {
                        return true;
                    }
                    if (showMsg)
                    {
                        MessageBox.Show(LangTools.GetString("sNoMatchString"), LangTools.GetString1("sFind"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return false;
                }
                tvIndex.SelectedNode = tmpNode;
            }
            return true;
        }
        /// <summary>
        /// Equality test used for the selection check; with IgnoreCase, both sides are upper-cased
        /// first.
        /// </summary>
        bool cmpString(string Text, string CmpText, bool IgnoreCase)
        {
            if (IgnoreCase)
            {
                return CmpText.ToUpper() == Text.ToUpper();
            }
            else
            {
                return CmpText == Text;
            }
        }
        /// <summary>
        /// Replaces the current selection when it equals the search text, then moves to the next
        /// match and returns toFind's result, showing the no-match message.
        /// </summary>
        private bool toReplace(string FindText, string ReplaceText, bool IgnoreCase)
        {
            if (cmpString(txtEditer.SelectedText, FindText, IgnoreCase))
            {
                txtEditer.SelectedText = ReplaceText;
                makeChange();
            }
            return toFind(FindText, IgnoreCase, true);
        }
        /// <summary>
        /// Walks every topic once in tree order from the first, replacing each match in its text
        /// from the start; the search goes on after the inserted text, so it is never searched
        /// again. num counts the replacements; the final message shows the count, or says there
        /// was no match when it is 0 (also with no topics).
        /// </summary>
        private void toReplaceAll(string FindText, string ReplaceText, bool IgnoreCase)
        {
            int num = 0;
            if (tvIndex.Nodes.Count > 0)
            {
                tvIndex.SelectedNode = tvIndex.Nodes[0];
                txtEditer.Select(0, 0);
                do
                {
                    while (toFindText(FindText, IgnoreCase))
                    {
                        txtEditer.SelectedText = ReplaceText;
                        makeChange();
                        num++;
                    }
                    tvIndex.SelectedNode = selectNextNode();
                } while (tvIndex.SelectedNode != tvIndex.Nodes[0]);
            }
            if (num == 0)
            {
                MessageBox.Show(LangTools.GetString("sNoMatchString"), LangTools.GetString1("sReplaceAll"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(LangTools.GetString("sReplaceNb", num.ToString()), LangTools.GetString1("sReplaceAll"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #region 插入圖片
        /// <summary>
        /// Folder of the help file, or an empty string when the file does not exist; used in place
        /// of %root% in the window and passed to InsertImage.
        /// </summary>
        string rootPath
        {
            get
            {
                if (File.Exists(helpFileName))
                {
                    FileInfo F = new FileInfo(helpFileName);
                    return F.DirectoryName;
                }
                return "";
            }
        }
        /// <summary>
        /// Opens InsertImage with the selected text and the help folder, and writes its result at
        /// the selection in link style. When the selection starts inside an &lt;img ...&gt; tag, it
        /// is first widened to the whole tag, so the dialog receives the existing tag.
        /// </summary>
        private void ltsmImage_Click(object sender, EventArgs e)
        {
            if (txtEditer.SelectionLength > 0)
            {
                bool isImg = false;//選取中包括<img...>
                int p = txtEditer.SelectionStart;
                // Scans back from the selection start: a > found first means the selection is
                // outside any tag, and a < that begins <img means it is inside an image tag.
                while (p >= 0)
                {
                    if (txtEditer.Text[p] == '>')
                    {
                        break;
                    }
                    if (txtEditer.Text[p] == '<')
                    {
                        if (txtEditer.Text.Substring(p, 4) == "<img")
                        {
                            isImg = true;
                            break;
                        }
                    }
                    p--;
                }
                if (isImg)
                {
                    // Scans forward from the selection end for the tag's closing >, stopping at
                    // another <, and selects from the < at p through that >: with <img
                    // src='a.png'> starting at 5 and its > at 21, the selection becomes start 5,
                    // length 17.
                    for (int i = txtEditer.SelectionStart + txtEditer.SelectionLength; i < txtEditer.Text.Length; i++)
                    {
                        if (txtEditer.Text[i] == '<')
                        {
                            break;
                        }
                        if (txtEditer.Text[i] == '>')
                        {
                            txtEditer.SelectionStart = p;
                            txtEditer.SelectionLength = i - p + 1;
                            break;
                        }
                    }
                }
            }
            using (InsertImage li = new InsertImage(txtEditer.SelectedText, rootPath))
            {
                if (li.ShowDialog() == DialogResult.OK)
                {
                    if (li.ImgText != "")
                    {
                        txtEditer.SelectionColor = Color.Blue;
                        txtEditer.SelectionFont = linkFont;
                        txtEditer.SelectedText = li.ImgText;
                    }
                    // Writing an empty SelectedText and resetting colour and font keeps the text
                    // typed after the image tag plain.
                    txtEditer.SelectedText = "";
                    txtEditer.SelectionColor = Color.Black;
                    txtEditer.SelectionFont = normalFont;
                }
            }
        }
        #endregion
    }
}
