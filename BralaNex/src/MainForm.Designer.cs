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
        /// imageList1: 自動完成清單的圖示，0 暫存器、1 函數、2 其他。
        /// tabControl1: 程式編輯器與控制器的 IO 設定頁; 各頁的 btnChange 都指向工具列的 tsbApply。
        /// timer1: 訊息框與找到的控制器。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRecentFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecentProjects = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSubroutine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIndent = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProjectWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDDC = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCompile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiController = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStaticAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpload = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReadIO = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWriteIO = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFirmware = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiWatch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCommMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiNetworkSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBacnetSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBacnetTool = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCompile = new System.Windows.Forms.ToolStripButton();
            this.tsbSubroutine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tslController = new System.Windows.Forms.ToolStripLabel();
            this.tscbDevice = new System.Windows.Forms.ToolStripComboBox();
            this.tsbFind = new System.Windows.Forms.ToolStripButton();
            this.tsbDownload = new System.Windows.Forms.ToolStripButton();
            this.tsbUpload = new System.Windows.Forms.ToolStripButton();
            this.tsbReadIO = new System.Windows.Forms.ToolStripButton();
            this.tsbApply = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.projectControl1 = new BralaNex.ProjectControl();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.textEditorControl1 = new ICSharpCode.TextEditor.TextEditorControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ioControl1 = new BralaNex.IO.IoControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.avControl = new BralaNex.IO.AvBvControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.bvControl = new BralaNex.IO.AvBvControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lannotraInternalIO1 = new BralaNex.IO.lannotraInternalIO();
            this.lannotraExtIo1 = new BralaNex.IO.lannotraExtIo();
            this.ioPortControl1 = new BralaNex.IO.ioPortControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.ucTranslator1 = new BralaNex.IO.ucTranslator();
            this.rtbMessage = new System.Windows.Forms.RichTextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiEdit,
            this.tsmiDDC,
            this.tsmiController,
            this.tsmiHelp});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiOpen,
            this.tsmiSave,
            this.tsmiSaveAs,
            this.toolStripSeparator1,
            this.tsmiRecentFiles,
            this.tsmiRecentProjects,
            this.toolStripSeparator2,
            this.tsmiExit});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Text = "檔案";
            this.tsmiFile.DropDownOpening += new System.EventHandler(this.tsmiFile_DropDownOpening);
            // 
            // tsmiNew
            // 
            this.tsmiNew.Name = "tsmiNew";
            this.tsmiNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.tsmiNew.Text = "新增檔案";
            this.tsmiNew.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.tsmiOpen.Text = "開啟檔案";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsmiSave.Text = "儲存";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Text = "另存新檔";
            this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsmiRecentFiles
            // 
            this.tsmiRecentFiles.Name = "tsmiRecentFiles";
            this.tsmiRecentFiles.Text = "近期使用的檔案";
            // 
            // tsmiRecentProjects
            // 
            this.tsmiRecentProjects.Name = "tsmiRecentProjects";
            this.tsmiRecentProjects.Text = "近期使用的專案";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Text = "離開";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSubroutine,
            this.tsmiIndent,
            this.tsmiProjectWindow});
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Text = "編輯";
            // 
            // tsmiSubroutine
            // 
            this.tsmiSubroutine.Name = "tsmiSubroutine";
            this.tsmiSubroutine.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.tsmiSubroutine.Text = "副程式集";
            this.tsmiSubroutine.Click += new System.EventHandler(this.tsmiSubroutine_Click);
            // 
            // tsmiIndent
            // 
            this.tsmiIndent.Name = "tsmiIndent";
            this.tsmiIndent.Text = "重新縮排";
            this.tsmiIndent.Click += new System.EventHandler(this.tsmiIndent_Click);
            // 
            // tsmiProjectWindow
            // 
            this.tsmiProjectWindow.Name = "tsmiProjectWindow";
            this.tsmiProjectWindow.Text = "專案視窗";
            this.tsmiProjectWindow.Click += new System.EventHandler(this.tsmiProjectWindow_Click);
            // 
            // tsmiDDC
            // 
            this.tsmiDDC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCompile});
            this.tsmiDDC.Name = "tsmiDDC";
            this.tsmiDDC.Text = "DDC";
            // 
            // tsmiCompile
            // 
            this.tsmiCompile.Name = "tsmiCompile";
            this.tsmiCompile.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.tsmiCompile.Text = "編譯";
            this.tsmiCompile.Click += new System.EventHandler(this.tsmiCompile_Click);
            // 
            // tsmiController
            // 
            this.tsmiController.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFind,
            this.tsmiStaticAddress,
            this.toolStripSeparator3,
            this.tsmiDownload,
            this.tsmiUpload,
            this.tsmiReadIO,
            this.tsmiWriteIO,
            this.tsmiFirmware,
            this.toolStripSeparator4,
            this.tsmiWatch,
            this.tsmiCommMessage,
            this.toolStripSeparator5,
            this.tsmiNetworkSetup,
            this.tsmiBacnetSetup,
            this.tsmiBacnetTool});
            this.tsmiController.Name = "tsmiController";
            this.tsmiController.Text = "控制器";
            // 
            // tsmiFind
            // 
            this.tsmiFind.Name = "tsmiFind";
            this.tsmiFind.Text = "尋找控制器";
            this.tsmiFind.Click += new System.EventHandler(this.tsbFind_Click);
            // 
            // tsmiStaticAddress
            // 
            this.tsmiStaticAddress.Name = "tsmiStaticAddress";
            this.tsmiStaticAddress.Text = "靜態位址綁定";
            this.tsmiStaticAddress.Click += new System.EventHandler(this.tsmiStaticAddress_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsmiDownload
            // 
            this.tsmiDownload.Name = "tsmiDownload";
            this.tsmiDownload.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.tsmiDownload.Text = "下載程式";
            this.tsmiDownload.Click += new System.EventHandler(this.tsmiDownload_Click);
            // 
            // tsmiUpload
            // 
            this.tsmiUpload.Name = "tsmiUpload";
            this.tsmiUpload.Text = "上傳程式";
            this.tsmiUpload.Click += new System.EventHandler(this.tsmiUpload_Click);
            // 
            // tsmiReadIO
            // 
            this.tsmiReadIO.Name = "tsmiReadIO";
            this.tsmiReadIO.Text = "讀取 IO 設定";
            this.tsmiReadIO.Click += new System.EventHandler(this.tsmiReadIO_Click);
            // 
            // tsmiWriteIO
            // 
            this.tsmiWriteIO.Name = "tsmiWriteIO";
            this.tsmiWriteIO.Text = "寫入 IO 設定";
            this.tsmiWriteIO.Click += new System.EventHandler(this.tsbApply_Click);
            // 
            // tsmiFirmware
            // 
            this.tsmiFirmware.Name = "tsmiFirmware";
            this.tsmiFirmware.Text = "更新韌體";
            this.tsmiFirmware.Click += new System.EventHandler(this.tsmiFirmware_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // tsmiWatch
            // 
            this.tsmiWatch.CheckOnClick = true;
            this.tsmiWatch.Name = "tsmiWatch";
            this.tsmiWatch.Text = "監看游標下的物件";
            // 
            // tsmiCommMessage
            // 
            this.tsmiCommMessage.CheckOnClick = true;
            this.tsmiCommMessage.Name = "tsmiCommMessage";
            this.tsmiCommMessage.Text = "顯示通訊訊息";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // tsmiNetworkSetup
            // 
            this.tsmiNetworkSetup.Name = "tsmiNetworkSetup";
            this.tsmiNetworkSetup.Text = "控制器網路設定";
            this.tsmiNetworkSetup.Click += new System.EventHandler(this.tsmiNetworkSetup_Click);
            // 
            // tsmiBacnetSetup
            // 
            this.tsmiBacnetSetup.Name = "tsmiBacnetSetup";
            this.tsmiBacnetSetup.Text = "BACnet 設定";
            this.tsmiBacnetSetup.Click += new System.EventHandler(this.tsmiBacnetSetup_Click);
            // 
            // tsmiBacnetTool
            // 
            this.tsmiBacnetTool.Name = "tsmiBacnetTool";
            this.tsmiBacnetTool.Text = "BACnet 工具";
            this.tsmiBacnetTool.Click += new System.EventHandler(this.tsmiBacnetTool_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelpContents,
            this.tsmiAbout});
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Text = "說明";
            // 
            // tsmiHelpContents
            // 
            this.tsmiHelpContents.Name = "tsmiHelpContents";
            this.tsmiHelpContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.tsmiHelpContents.Text = "說明";
            this.tsmiHelpContents.Click += new System.EventHandler(this.tsmiHelp_Click);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Text = "關於";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.toolStripSeparator6,
            this.tsbCompile,
            this.tsbSubroutine,
            this.toolStripSeparator7,
            this.tslController,
            this.tscbDevice,
            this.tsbFind,
            this.tsbDownload,
            this.tsbUpload,
            this.tsbReadIO,
            this.tsbApply});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbNew
            // 
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Text = "新增";
            this.tsbNew.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Text = "開啟";
            this.tsbOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Text = "儲存";
            this.tsbSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // tsbCompile
            // 
            this.tsbCompile.Name = "tsbCompile";
            this.tsbCompile.Text = "編譯";
            this.tsbCompile.Click += new System.EventHandler(this.tsmiCompile_Click);
            // 
            // tsbSubroutine
            // 
            this.tsbSubroutine.Name = "tsbSubroutine";
            this.tsbSubroutine.Text = "副程式集";
            this.tsbSubroutine.Click += new System.EventHandler(this.tsmiSubroutine_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // tslController
            // 
            this.tslController.Name = "tslController";
            this.tslController.Text = "控制器";
            // 
            // tscbDevice
            // 
            this.tscbDevice.Name = "tscbDevice";
            this.tscbDevice.TextChanged += new System.EventHandler(this.tscbDevice_TextChanged);
            // 
            // tsbFind
            // 
            this.tsbFind.Name = "tsbFind";
            this.tsbFind.Text = "尋找";
            this.tsbFind.Click += new System.EventHandler(this.tsbFind_Click);
            // 
            // tsbDownload
            // 
            this.tsbDownload.Name = "tsbDownload";
            this.tsbDownload.Text = "下載";
            this.tsbDownload.Click += new System.EventHandler(this.tsmiDownload_Click);
            // 
            // tsbUpload
            // 
            this.tsbUpload.Name = "tsbUpload";
            this.tsbUpload.Text = "上傳";
            this.tsbUpload.Click += new System.EventHandler(this.tsmiUpload_Click);
            // 
            // tsbReadIO
            // 
            this.tsbReadIO.Name = "tsbReadIO";
            this.tsbReadIO.Text = "讀取 IO";
            this.tsbReadIO.Click += new System.EventHandler(this.tsmiReadIO_Click);
            // 
            // tsbApply
            // 
            this.tsbApply.Enabled = false;
            this.tsbApply.Name = "tsbApply";
            this.tsbApply.Text = "寫入 IO 設定";
            this.tsbApply.Click += new System.EventHandler(this.tsbApply_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.projectControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(900, 600);
            this.splitContainer1.SplitterDistance = 200;
            // 
            // projectControl1
            // 
            this.projectControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectControl1.Name = "projectControl1";
            this.projectControl1.projectEvent += new BralaNex.ProjectControl.myDelegate(this.projectControl1_projectEvent);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.rtbMessage);
            this.splitContainer2.Size = new System.Drawing.Size(696, 600);
            this.splitContainer2.SplitterDistance = 450;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textEditorControl1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "程式";
            // 
            // textEditorControl1
            // 
            this.textEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditorControl1.Name = "textEditorControl1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ioControl1);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "IO";
            // 
            // ioControl1
            // 
            this.ioControl1.btnChange = this.tsbApply;
            this.ioControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioControl1.MForm = this;
            this.ioControl1.Name = "ioControl1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.avControl);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "AV";
            // 
            // avControl
            // 
            this.avControl.btnChange = this.tsbApply;
            this.avControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avControl.MForm = this;
            this.avControl.Name = "avControl";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.bvControl);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "BV";
            // 
            // bvControl
            // 
            this.bvControl.btnChange = this.tsbApply;
            this.bvControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bvControl.MForm = this;
            this.bvControl.Name = "bvControl";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.flowLayoutPanel1);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "連接埠";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lannotraInternalIO1);
            this.flowLayoutPanel1.Controls.Add(this.lannotraExtIo1);
            this.flowLayoutPanel1.Controls.Add(this.ioPortControl1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lannotraInternalIO1
            // 
            this.lannotraInternalIO1.btnChange = this.tsbApply;
            this.lannotraInternalIO1.Name = "lannotraInternalIO1";
            // 
            // lannotraExtIo1
            // 
            this.lannotraExtIo1.btnChange = this.tsbApply;
            this.lannotraExtIo1.Name = "lannotraExtIo1";
            // 
            // ioPortControl1
            // 
            this.ioPortControl1.btnChange = this.tsbApply;
            this.ioPortControl1.Name = "ioPortControl1";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.ucTranslator1);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Text = "閘道";
            // 
            // ucTranslator1
            // 
            this.ucTranslator1.btnchange = this.tsbApply;
            this.ucTranslator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTranslator1.Name = "ucTranslator1";
            // 
            // rtbMessage
            // 
            this.rtbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbMessage.Name = "rtbMessage";
            this.rtbMessage.ReadOnly = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = BralaNex.Project.UtilityClass.ddcFileFilter;
            // 
            // saveFileDialog1
            // 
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
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecentFiles;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecentProjects;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiSubroutine;
        private System.Windows.Forms.ToolStripMenuItem tsmiIndent;
        private System.Windows.Forms.ToolStripMenuItem tsmiProjectWindow;
        private System.Windows.Forms.ToolStripMenuItem tsmiDDC;
        private System.Windows.Forms.ToolStripMenuItem tsmiCompile;
        private System.Windows.Forms.ToolStripMenuItem tsmiController;
        private System.Windows.Forms.ToolStripMenuItem tsmiFind;
        private System.Windows.Forms.ToolStripMenuItem tsmiStaticAddress;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiDownload;
        private System.Windows.Forms.ToolStripMenuItem tsmiUpload;
        private System.Windows.Forms.ToolStripMenuItem tsmiReadIO;
        private System.Windows.Forms.ToolStripMenuItem tsmiWriteIO;
        private System.Windows.Forms.ToolStripMenuItem tsmiFirmware;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsmiWatch;
        private System.Windows.Forms.ToolStripMenuItem tsmiCommMessage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tsmiNetworkSetup;
        private System.Windows.Forms.ToolStripMenuItem tsmiBacnetSetup;
        private System.Windows.Forms.ToolStripMenuItem tsmiBacnetTool;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelpContents;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsbCompile;
        private System.Windows.Forms.ToolStripButton tsbSubroutine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripLabel tslController;
        private System.Windows.Forms.ToolStripComboBox tscbDevice;
        private System.Windows.Forms.ToolStripButton tsbFind;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.ToolStripButton tsbUpload;
        private System.Windows.Forms.ToolStripButton tsbReadIO;
        private System.Windows.Forms.ToolStripButton tsbApply;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private BralaNex.ProjectControl projectControl1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private ICSharpCode.TextEditor.TextEditorControl textEditorControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private BralaNex.IO.IoControl ioControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private BralaNex.IO.AvBvControl avControl;
        private System.Windows.Forms.TabPage tabPage4;
        private BralaNex.IO.AvBvControl bvControl;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private BralaNex.IO.lannotraInternalIO lannotraInternalIO1;
        private BralaNex.IO.lannotraExtIo lannotraExtIo1;
        private BralaNex.IO.ioPortControl ioPortControl1;
        private System.Windows.Forms.TabPage tabPage6;
        private BralaNex.IO.ucTranslator ucTranslator1;
        private System.Windows.Forms.RichTextBox rtbMessage;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
