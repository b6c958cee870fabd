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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.ioContro1 = new BralaNex.IO.IoContro1();
            this.avControl = new BralaNex.IO.AvBvControl();
            this.bvControl = new BralaNex.IO.AvBvControl();
            this.lannotraInternalIO1 = new BralaNex.IO.lannotraInternalIO();
            this.lannotraExtIo1 = new BralaNex.IO.lannotraExtIo();
            this.ioPortControl1 = new BralaNex.IO.ioPortControl();
            this.ucTranslator1 = new BralaNex.IO.ucTranslator();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tscbDevice = new System.Windows.Forms.ToolStripComboBox();
            this.tsbApply = new System.Windows.Forms.ToolStripButton("寫入 IO 設定", null, this.tsbApply_Click) { Enabled = false };
            this.tsmiWatch = new System.Windows.Forms.ToolStripMenuItem("監看游標下的物件") { CheckOnClick = true };
            this.tsmiCommMessage = new System.Windows.Forms.ToolStripMenuItem("顯示通訊訊息") { CheckOnClick = true };
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tsmiRecentFiles = new System.Windows.Forms.ToolStripMenuItem("近期使用的檔案");
            this.tsmiRecentProjects = new System.Windows.Forms.ToolStripMenuItem("近期使用的專案");
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem("檔案", null, new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("新增檔案", null, this.tsmiNew_Click) { ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N },
            new System.Windows.Forms.ToolStripMenuItem("開啟檔案", null, this.tsmiOpen_Click) { ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O },
            new System.Windows.Forms.ToolStripMenuItem("儲存", null, this.tsmiSave_Click) { ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S },
            new System.Windows.Forms.ToolStripMenuItem("另存新檔", null, this.tsmiSaveAs_Click),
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
            new System.Windows.Forms.ToolStripMenuItem("編譯", null, this.tsmiCompile_Click) { ShortcutKeys = System.Windows.Forms.Keys.F5 }});
            this.tsmiController = new System.Windows.Forms.ToolStripMenuItem("控制器", null, new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("尋找控制器", null, this.tsbFind_Click),
            new System.Windows.Forms.ToolStripMenuItem("靜態位址綁定", null, this.tsmiStaticAddress_Click),
            new System.Windows.Forms.ToolStripSeparator(),
            new System.Windows.Forms.ToolStripMenuItem("下載程式", null, this.tsmiDownload_Click) { ShortcutKeys = System.Windows.Forms.Keys.F6 },
            new System.Windows.Forms.ToolStripMenuItem("上傳程式", null, this.tsmiUpload_Click),
            new System.Windows.Forms.ToolStripMenuItem("讀取 IO 設定", null, this.tsmiReadIO_Click),
            new System.Windows.Forms.ToolStripMenuItem("寫入 IO 設定", null, this.tsbApply_Click),
            new System.Windows.Forms.ToolStripMenuItem("更新韌體", null, this.tsmiFirmware_Click),
            new System.Windows.Forms.ToolStripSeparator(),
            this.tsmiWatch,
            this.tsmiCommMessage,
            new System.Windows.Forms.ToolStripSeparator(),
            new System.Windows.Forms.ToolStripMenuItem("控制器網路設定", null, this.tsmiNetworkSetup_Click),
            new System.Windows.Forms.ToolStripMenuItem("BACnet 設定", null, this.tsmiBacnetSetup_Click),
            new System.Windows.Forms.ToolStripMenuItem("BACnet 工具", null, this.tsmiBacnetTool_Click)});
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
            this.tsmiController,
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
            new System.Windows.Forms.ToolStripButton("副程式集", null, this.tsmiSubroutine_Click),
            new System.Windows.Forms.ToolStripSeparator(),
            new System.Windows.Forms.ToolStripLabel("控制器"),
            this.tscbDevice,
            new System.Windows.Forms.ToolStripButton("尋找", null, this.tsbFind_Click),
            new System.Windows.Forms.ToolStripButton("下載", null, this.tsmiDownload_Click),
            new System.Windows.Forms.ToolStripButton("上傳", null, this.tsmiUpload_Click),
            new System.Windows.Forms.ToolStripButton("讀取 IO", null, this.tsmiReadIO_Click),
            this.tsbApply});
            this.tscbDevice.TextChanged += new System.EventHandler(this.tscbDevice_TextChanged);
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
            this.splitContainer2.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer2.Panel2.Controls.Add(this.rtbMessage);
            this.splitContainer2.Size = new System.Drawing.Size(696, 600);
            this.splitContainer2.SplitterDistance = 450;
            // 
            // tabControl1: 程式編輯器與控制器的 IO 設定頁; 各頁的 btnChange 都指向工具列的 tsbApply
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.TabPages.AddRange(new System.Windows.Forms.TabPage[] {
            new System.Windows.Forms.TabPage("程式") { Controls = { this.textEditorControl1 } },
            new System.Windows.Forms.TabPage("IO") { Controls = { this.ioContro1 } },
            new System.Windows.Forms.TabPage("AV") { Controls = { this.avControl } },
            new System.Windows.Forms.TabPage("BV") { Controls = { this.bvControl } },
            new System.Windows.Forms.TabPage("連接埠") { Controls = { new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill,
                Controls = { this.lannotraInternalIO1, this.lannotraExtIo1, this.ioPortControl1 } } } },
            new System.Windows.Forms.TabPage("閘道") { Controls = { this.ucTranslator1 } }});
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.ioContro1.Dock = this.avControl.Dock = this.bvControl.Dock = this.ucTranslator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioContro1.btnChange = this.avControl.btnChange = this.bvControl.btnChange = this.lannotraInternalIO1.btnChange = this.tsbApply;
            this.lannotraExtIo1.btnChange = this.ioPortControl1.btnChange = this.ucTranslator1.btnchange = this.tsbApply;
            this.ioContro1.MForm = this.avControl.MForm = this.bvControl.MForm = this;
            // 
            // timer1: 訊息框與找到的控制器
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
        private System.Windows.Forms.ToolStripMenuItem tsmiController;
        private System.Windows.Forms.ToolStripMenuItem tsmiWatch;
        private System.Windows.Forms.ToolStripMenuItem tsmiCommMessage;
        private System.Windows.Forms.ToolStripComboBox tscbDevice;
        private System.Windows.Forms.ToolStripButton tsbApply;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabControl tabControl1;
        private BralaNex.IO.IoContro1 ioContro1;
        private BralaNex.IO.AvBvControl avControl;
        private BralaNex.IO.AvBvControl bvControl;
        private BralaNex.IO.lannotraInternalIO lannotraInternalIO1;
        private BralaNex.IO.lannotraExtIo lannotraExtIo1;
        private BralaNex.IO.ioPortControl ioPortControl1;
        private BralaNex.IO.ucTranslator ucTranslator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecentFiles;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecentProjects;
    }
}
