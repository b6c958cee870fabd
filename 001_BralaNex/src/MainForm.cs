/*
 * 編輯器主視窗: 左邊專案視窗 (ProjectControl)，右邊程式編輯器與編譯訊息框。
 * 編輯器的檔名 ddcName 有三種: "\專案\檔案" (專案裡的檔案，文字存回專案節點)、
 * 單獨 .ddc 檔的完整路徑、"" (新檔，尚未存檔)。
 * 專案節點的文字只在換檔、存檔、關閉時由 storeText 存回，且只在內容變過時。
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Dom;
using BralaNex.DDC;
using BralaNex.Editor;
using BralaNex.Project;
using BralaNex.Utility;
using Language;

namespace BralaNex
{
    public partial class MainForm : Form
    {
        internal ParseInformation parseInformation = new ParseInformation();
        internal IProjectContent myProjectContent = new DefaultProjectContent();
        SystemXml systemXml = new SystemXml();
        string ddcName = "";
        /// <summary>
        /// 編輯器載入或存回時的文字，用來判斷內容是否變過。
        /// </summary>
        string loadedText = "";
        /// <summary>
        /// 副程式集上次選的群組。
        /// </summary>
        int subSel = 0;

        /// <summary>
        /// project: 要開啟的 .ddcp；ddcFile: 要編輯的 .ddc；都可為 null，都沒有時啟動後詢問開啟哪個專案。
        /// </summary>
        public MainForm(string project, string ddcFile)
        {
            InitializeComponent();
            textEditorControl1.SetHighlighting(DDC_Const.DDCHighlighting.ToString());
            HostCallbackImplementation.Register(this);
            CodeCompletionKeyHandler.Attach(this, textEditorControl1);
            ToolTipProvider.Attach(this, textEditorControl1);
            projectControl1.SystemXml = systemXml;
            projectControl1.TextEditorControl = textEditorControl1;
            if (project != null)
                projectControl1.Open(project);
            if (ddcFile != null)
                openFile(ddcFile);
            if (project == null && ddcFile == null)
                Shown += MainForm_Shown;
        }

        public static IExpressionFinder GetExpressionFinder(ParseInformation parseInfo)
        {
            return new DDCExpressionFinder();
        }

        /// <summary>
        /// DDC 程式沒有類別與成員，解析不出 ResolveResult，所以沒有要轉成文字的項目。
        /// </summary>
        public static IAmbience GetAmbience()
        {
            return null;
        }

        /// <summary>
        /// 監看控制器物件 (ai0、bo1.p2 …)；由控制器端接上。
        /// </summary>
        public void WatchObject(string expression)
        {
        }

        /// <summary>
        /// 監看 IO 樹節點的物件 (節點文字以物件名稱開頭)；由控制器端接上。
        /// </summary>
        public void ioWatchObject(string nodeText)
        {
        }

        void MainForm_Shown(object sender, EventArgs e)
        {
            fillRecent();
            OpenProjectForm f = new OpenProjectForm(tsmiRecentProjects.DropDownItems);
            if (f.ShowDialog(this) != DialogResult.OK)
                return;
            if (f.toOpen == -2)
                projectControl1.NewProject();
            else if (f.toOpen == -1)
                projectControl1.OpenProject();
            else
                projectControl1.Open(tsmiRecentProjects.DropDownItems[f.toOpen].ToolTipText);
        }

        void projectControl1_projectEvent(object sender, EventArgs e)
        {
            ProjectControlClass cmd = (ProjectControlClass)sender;
            if (cmd.command == ProjectCommand.loadText)
                loadText(cmd.name, cmd.text);
            else if (cmd.command == ProjectCommand.hideMe)
                splitContainer1.Panel1Collapsed = true;
        }

        void loadText(string name, string text)
        {
            storeText();
            ddcName = name;
            textEditorControl1.Text = text;
            loadedText = textEditorControl1.Text;
            textEditorControl1.Refresh();
            Text = "BralaNex - " + name;
        }

        /// <summary>
        /// 專案檔案的文字變過時存回專案 (saveProjectDDC 的名稱不含開頭的 "\")。
        /// </summary>
        void storeText()
        {
            if (ddcName.StartsWith("\\") && textEditorControl1.Text != loadedText)
                projectControl1.saveProjectDDC(ddcName.Substring(1), loadedText = textEditorControl1.Text);
        }

        /// <summary>
        /// 找不到的檔案自近期清單移除。
        /// </summary>
        void openFile(string name)
        {
            if (!File.Exists(name))
            {
                systemXml.RecentFiles.Remove(name);
                systemXml.saveConfig();
                MessageBox.Show(LangTools.GetString("sFileNotFound") + " : " + name, LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            loadText(name, File.ReadAllText(name));
            systemXml.addRecentFile(name);
        }

        void saveFile(string name)
        {
            storeText();
            File.WriteAllText(name, loadedText = textEditorControl1.Text);
            ddcName = name;
            Text = "BralaNex - " + name;
            systemXml.addRecentFile(name);
        }

        /// <summary>
        /// 最近的在最上面；完整路徑放在 ToolTipText。
        /// </summary>
        void fillRecent()
        {
            fillRecent(tsmiRecentFiles, systemXml.RecentFiles, (s, e) => openFile(((ToolStripItem)s).ToolTipText));
            fillRecent(tsmiRecentProjects, systemXml.RecentProjects, (s, e) => projectControl1.Open(((ToolStripItem)s).ToolTipText));
        }

        static void fillRecent(ToolStripMenuItem menu, List<string> names, EventHandler click)
        {
            menu.DropDownItems.Clear();
            for (int i = names.Count - 1; i >= 0; i--)
                menu.DropDownItems.Add(UtilityClass.getFileName(names[i]), null, click).ToolTipText = names[i];
        }

        void tsmiFile_DropDownOpening(object sender, EventArgs e)
        {
            fillRecent();
        }

        void tsmiNew_Click(object sender, EventArgs e)
        {
            loadText("", "");
        }

        void tsmiOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                openFile(openFileDialog1.FileName);
        }

        void tsmiSave_Click(object sender, EventArgs e)
        {
            if (ddcName.StartsWith("\\"))
            {
                storeText();
                projectControl1.SaveAllProject();
            }
            else if (ddcName == "")
                tsmiSaveAs_Click(sender, e);
            else
                saveFile(ddcName);
        }

        void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                saveFile(saveFileDialog1.FileName);
        }

        void tsmiAddToProject_Click(object sender, EventArgs e)
        {
            if (projectControl1.Loaded)
                projectControl1.AddProjectDDC(ddcName, textEditorControl1.Text);
        }

        void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 錯誤列在訊息框並在編輯器畫底線；成功時再列出程式大小與密碼，傳回下載用的 frame。
        /// </summary>
        byte[] compile()
        {
            textEditorControl1.Document.MarkerStrategy.RemoveAll(m => true);
            DDC_Coder coder = new DDC_Coder(textEditorControl1, rtbMessage);
            byte[] code = coder.Code;
            if (coder.ErrorCount > 0)
                return null;
            byte[] frame = DDC_Frame.Build(code, new DDC_Comment(textEditorControl1).Code);
            rtbMessage.AppendText(LangTools.GetString("sCodeLength") + " : " + frame.Length + "\n" +
                LangTools.GetString("sPassword") + " : " + (coder.Password == "" ? LangTools.GetString("sNoPassword") : coder.Password) + "\n");
            return frame;
        }

        void tsmiCompile_Click(object sender, EventArgs e)
        {
            compile();
        }

        /// <summary>
        /// 把編譯出的 frame 解回程式放進編輯器 (控制器將收到的內容)。
        /// </summary>
        void tsmiDecode_Click(object sender, EventArgs e)
        {
            byte[] frame = compile();
            if (frame != null)
                new DDC_Decoder(textEditorControl1, frame, rtbMessage).Decode();
        }

        void tsmiIndent_Click(object sender, EventArgs e)
        {
            textEditorControl1.Text = new DDC_Indent(textEditorControl1).Text;
            textEditorControl1.Refresh();
        }

        /// <summary>
        /// Yes: 插入游標處；OK: 取代全部程式。
        /// </summary>
        void tsmiSubroutine_Click(object sender, EventArgs e)
        {
            using (SubroutineForm f = new SubroutineForm(subSel))
            {
                DialogResult r = f.ShowDialog(this);
                subSel = f.SubRoutineSel;
                if (r == DialogResult.Yes)
                    textEditorControl1.ActiveTextAreaControl.TextArea.InsertString(f.InsertString);
                else if (r == DialogResult.OK)
                    textEditorControl1.Text = f.InsertString;
                textEditorControl1.Refresh();
            }
        }

        void tsmiProjectWindow_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = false;
        }

        void tsmiHelp_Click(object sender, EventArgs e)
        {
            new Help.HelpForm(LangTools.GetString("hlpProjectWindows")).Show();
        }

        void tsmiAbout_Click(object sender, EventArgs e)
        {
            defined.showAbout();
        }

        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            storeText();
            if (projectControl1.AnyProjectUnsaved && MessageBox.Show(LangTools.GetString("sWantToSave"), LangTools.GetString("sMessage"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                projectControl1.SaveAllProject();
        }

        /// <summary>
        /// 找出指標下的 DDC 字: ai3、bo1.p2、!bi0 (前面可有 ! ~ @)。
        /// </summary>
        class DDCExpressionFinder : IExpressionFinder
        {
            public ExpressionResult FindFullExpression(string text, int offset)
            {
                foreach (Match m in Regex.Matches(text, @"[!~@]?[\w.]+"))
                    if (m.Index <= offset && offset < m.Index + m.Length)
                        return new ExpressionResult(m.Value);
                return new ExpressionResult(null);
            }
        }
    }
}

namespace BralaNex.Project
{
    /// <summary>
    /// ProjectControl 透過 projectEvent 要主視窗做的事。
    /// </summary>
    public enum ProjectCommand
    {
        loadText,
        hideMe,
    }
}
