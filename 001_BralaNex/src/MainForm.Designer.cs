namespace BralaNex
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 左邊專案視窗，右邊上方程式編輯器、下方訊息框；選單與工具列在最上面。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.projectControl1 = new BralaNex.ProjectControl();
            this.textEditorControl1 = new ICSharpCode.TextEditor.TextEditorControl();
            this.rtbMessage = new System.Windows.Forms.RichTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tsmiRecentFiles = new System.Windows.Forms.ToolStripMenuItem("近期使用的檔案");
            this.tsmiRecentProjects = new System.Windows.Forms.ToolStripMenuItem("近期使用的專案");
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem("檔案", null, new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("新增檔案", null, this.tsmiNew_Click) { ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N },
            new System.Windows.Forms.ToolStripMenuItem("開啟檔案", null, this.tsmiOpen_Click) { ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O },
            new System.Windows.Forms.ToolStripMenuItem("儲存", null, this.tsmiSave_Click) { ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S },
            new System.Windows.Forms.ToolStripMenuItem("另存新檔", null, this.tsmiSaveAs_Click),
            new System.Windows.Forms.ToolStripMenuItem("加入專案", null, this.tsmiAddToProject_Click),
            new System.Windows.Forms.ToolStripSeparator(),
            this.tsmiRecentFiles,
            this.tsmiRecentProjects,
            new System.Windows.Forms.ToolStripSeparator(),
            new System.Windows.Forms.ToolStripMenuItem("離開", null, this.tsmiExit_Click)});
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem("編輯", null, new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("副程式集", null, this.tsmiSubroutine_Click) { ShortcutKeys = System.Windows.Forms.Keys.F3 },
            new System.Windows.Forms.ToolStripMenuItem("重新縮排", null, this.tsmiIndent_Click),
            new System.Windows.Forms.ToolStripMenuItem("專案視窗", null, this.tsmiProjectWindow_Click)});
            this.tsmiDDC = new System.Windows.Forms.ToolStripMenuItem("DDC", null, new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("編譯", null, this.tsmiCompile_Click) { ShortcutKeys = System.Windows.Forms.Keys.F5 },
            new System.Windows.Forms.ToolStripMenuItem("反編譯", null, this.tsmiDecode_Click)});
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem("說明", null, new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("說明", null, this.tsmiHelp_Click) { ShortcutKeys = System.Windows.Forms.Keys.F1 },
            new System.Windows.Forms.ToolStripMenuItem("關於", null, this.tsmiAbout_Click)});
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1: 自動完成清單的圖示，0 暫存器、1 函數、2 其他
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuStrip1
            // 
            this.tsmiFile.DropDownOpening += new System.EventHandler(this.tsmiFile_DropDownOpening);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiEdit,
            this.tsmiDDC,
            this.tsmiHelp});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripButton("新增", null, this.tsmiNew_Click),
            new System.Windows.Forms.ToolStripButton("開啟", null, this.tsmiOpen_Click),
            new System.Windows.Forms.ToolStripButton("儲存", null, this.tsmiSave_Click),
            new System.Windows.Forms.ToolStripSeparator(),
            new System.Windows.Forms.ToolStripButton("編譯", null, this.tsmiCompile_Click),
            new System.Windows.Forms.ToolStripButton("副程式集", null, this.tsmiSubroutine_Click)});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.projectControl1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(900, 600);
            this.splitContainer1.SplitterDistance = 200;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.textEditorControl1);
            this.splitContainer2.Panel2.Controls.Add(this.rtbMessage);
            this.splitContainer2.Size = new System.Drawing.Size(696, 600);
            this.splitContainer2.SplitterDistance = 450;
            // 
            // projectControl1
            // 
            this.projectControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectControl1.Name = "projectControl1";
            this.projectControl1.projectEvent += new BralaNex.ProjectControl.myDelegate(this.projectControl1_projectEvent);
            // 
            // textEditorControl1
            // 
            this.textEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditorControl1.Name = "textEditorControl1";
            // 
            // rtbMessage
            // 
            this.rtbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbMessage.Name = "rtbMessage";
            this.rtbMessage.ReadOnly = true;
            // 
            // openFileDialog1, saveFileDialog1
            // 
            this.openFileDialog1.Filter = BralaNex.Project.UtilityClass.ddcFileFilter;
            this.saveFileDialog1.Filter = BralaNex.Project.UtilityClass.ddcFileFilter;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 650);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "BralaNex";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private BralaNex.ProjectControl projectControl1;
        private ICSharpCode.TextEditor.TextEditorControl textEditorControl1;
        private System.Windows.Forms.RichTextBox rtbMessage;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiDDC;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecentFiles;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecentProjects;
    }
}
