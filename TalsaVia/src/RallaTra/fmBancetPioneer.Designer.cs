namespace TalsaVia.RallaTra
{
    partial class fmBancetPioneer
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmBancetPioneer));
            this.trvObject = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.watchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearWatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.tsbAll = new System.Windows.Forms.ToolStripButton();
            this.tscbWho = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ttbTimeSync = new System.Windows.Forms.ToolStripButton();
            this.ttbReadFile = new System.Windows.Forms.ToolStripButton();
            this.ttbWriteFile = new System.Windows.Forms.ToolStripButton();
            this.tssAbout = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbSetUp = new System.Windows.Forms.ToolStripButton();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPRIVOVO = new System.Windows.Forms.ToolStripButton();
            this.tsbAbout = new System.Windows.Forms.ToolStripButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.openForWriteFile = new System.Windows.Forms.OpenFileDialog();
            this.saveForReadFile = new System.Windows.Forms.SaveFileDialog();
            this.toolStripWhoIs = new System.Windows.Forms.ToolStrip();
            this.tsbWhoIs = new System.Windows.Forms.ToolStripButton();
            this.tscbDevices = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripWhoHas = new System.Windows.Forms.ToolStrip();
            this.tsbWhoHas = new System.Windows.Forms.ToolStripButton();
            this.tscbObjects = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tscbAskBy = new System.Windows.Forms.ToolStripComboBox();
            this.tscbObjectType = new System.Windows.Forms.ToolStripComboBox();
            this.tstbObjectName = new System.Windows.Forms.ToolStripTextBox();
            this.tsnWhoHasMin = new ToolStripNumberControl();
            this.tsnWhoHasMax = new ToolStripNumberControl();
            this.tsnObjInst = new ToolStripNumberControl();
            this.tsnWhoIsMin = new ToolStripNumberControl();
            this.tsnWhoIsMax = new ToolStripNumberControl();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStripWhoIs.SuspendLayout();
            this.toolStripWhoHas.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvObject
            // 
            this.trvObject.ContextMenuStrip = this.contextMenuStrip1;
            this.trvObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvObject.ImageIndex = 0;
            this.trvObject.ImageList = this.imageList1;
            this.trvObject.ItemHeight = 16;
            this.trvObject.Location = new System.Drawing.Point(0, 75);
            this.trvObject.Name = "trvObject";
            this.trvObject.SelectedImageIndex = 0;
            this.trvObject.Size = new System.Drawing.Size(805, 509);
            this.trvObject.StateImageList = this.imageList1;
            this.trvObject.TabIndex = 0;
            this.trvObject.DoubleClick += new System.EventHandler(this.trvObject_DoubleClick);
            this.trvObject.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvObject_AfterSelect);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.watchToolStripMenuItem,
            this.clearWatchToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(152, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // watchToolStripMenuItem
            // 
            this.watchToolStripMenuItem.Name = "watchToolStripMenuItem";
            this.watchToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.watchToolStripMenuItem.Text = "Add to watch";
            this.watchToolStripMenuItem.Click += new System.EventHandler(this.watchToolStripMenuItem_Click);
            // 
            // clearWatchToolStripMenuItem
            // 
            this.clearWatchToolStripMenuItem.Name = "clearWatchToolStripMenuItem";
            this.clearWatchToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.clearWatchToolStripMenuItem.Text = "Clear watch";
            this.clearWatchToolStripMenuItem.Click += new System.EventHandler(this.clearWatchToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "bullet-blue.png");
            this.imageList1.Images.SetKeyName(1, "bullet-red.png");
            this.imageList1.Images.SetKeyName(2, "bullet-green.png");
            this.imageList1.Images.SetKeyName(3, "bullet-black.png");
            this.imageList1.Images.SetKeyName(4, "bullet-star.png");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbStop,
            this.tsbAll,
            this.tscbWho,
            this.toolStripSeparator1,
            this.ttbTimeSync,
            this.ttbReadFile,
            this.ttbWriteFile,
            this.tssAbout,
            this.tsbSave,
            this.tsbSetUp,
            this.tsbExit,
            this.toolStripSeparator2,
            this.tsbPRIVOVO,
            this.tsbAbout});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(805, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbStop
            // 
            this.tsbStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStop.Image = ((System.Drawing.Image)(resources.GetObject("tsbStop.Image")));
            this.tsbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Size = new System.Drawing.Size(23, 22);
            this.tsbStop.Text = "Stop";
            this.tsbStop.Visible = false;
            this.tsbStop.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // tsbAll
            // 
            this.tsbAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAll.Enabled = false;
            this.tsbAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbAll.Image")));
            this.tsbAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAll.Name = "tsbAll";
            this.tsbAll.Size = new System.Drawing.Size(23, 22);
            this.tsbAll.Text = "Read All";
            this.tsbAll.Click += new System.EventHandler(this.tsbAll_Click);
            // 
            // tscbWho
            // 
            this.tscbWho.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbWho.Items.AddRange(new object[] {
            "Who is",
            "Who has"});
            this.tscbWho.Name = "tscbWho";
            this.tscbWho.Size = new System.Drawing.Size(121, 25);
            this.tscbWho.ToolTipText = "Service";
            this.tscbWho.SelectedIndexChanged += new System.EventHandler(this.tscbWho_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ttbTimeSync
            // 
            this.ttbTimeSync.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ttbTimeSync.Enabled = false;
            this.ttbTimeSync.Image = ((System.Drawing.Image)(resources.GetObject("ttbTimeSync.Image")));
            this.ttbTimeSync.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ttbTimeSync.Name = "ttbTimeSync";
            this.ttbTimeSync.Size = new System.Drawing.Size(23, 22);
            this.ttbTimeSync.Text = "Time Synchronization";
            this.ttbTimeSync.Click += new System.EventHandler(this.ttbTimeSync_Click);
            // 
            // ttbReadFile
            // 
            this.ttbReadFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ttbReadFile.Enabled = false;
            this.ttbReadFile.Image = ((System.Drawing.Image)(resources.GetObject("ttbReadFile.Image")));
            this.ttbReadFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ttbReadFile.Name = "ttbReadFile";
            this.ttbReadFile.Size = new System.Drawing.Size(23, 22);
            this.ttbReadFile.Text = "Read File";
            this.ttbReadFile.Click += new System.EventHandler(this.ttbReadFile_Click);
            // 
            // ttbWriteFile
            // 
            this.ttbWriteFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ttbWriteFile.Enabled = false;
            this.ttbWriteFile.Image = ((System.Drawing.Image)(resources.GetObject("ttbWriteFile.Image")));
            this.ttbWriteFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ttbWriteFile.Name = "ttbWriteFile";
            this.ttbWriteFile.Size = new System.Drawing.Size(23, 22);
            this.ttbWriteFile.Text = "Write File";
            this.ttbWriteFile.Click += new System.EventHandler(this.ttbWriteFile_Click);
            // 
            // tssAbout
            // 
            this.tssAbout.Name = "tssAbout";
            this.tssAbout.Size = new System.Drawing.Size(6, 25);
            this.tssAbout.Visible = false;
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "Save";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbSetUp
            // 
            this.tsbSetUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSetUp.Image = ((System.Drawing.Image)(resources.GetObject("tsbSetUp.Image")));
            this.tsbSetUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetUp.Name = "tsbSetUp";
            this.tsbSetUp.Size = new System.Drawing.Size(23, 22);
            this.tsbSetUp.Text = "Setup";
            this.tsbSetUp.Click += new System.EventHandler(this.tsbSetUp_Click);
            // 
            // tsbExit
            // 
            this.tsbExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExit.Image = ((System.Drawing.Image)(resources.GetObject("tsbExit.Image")));
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(23, 22);
            this.tsbExit.Text = "Exit";
            this.tsbExit.Visible = false;
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPRIVOVO
            // 
            this.tsbPRIVOVO.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPRIVOVO.Image = ((System.Drawing.Image)(resources.GetObject("tsbPRIVOVO.Image")));
            this.tsbPRIVOVO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPRIVOVO.Name = "tsbPRIVOVO";
            this.tsbPRIVOVO.Size = new System.Drawing.Size(23, 22);
            this.tsbPRIVOVO.Text = "http://www.vendor.example";
            this.tsbPRIVOVO.Click += new System.EventHandler(this.tsbPRIVOVO_Click);
            // 
            // tsbAbout
            // 
            this.tsbAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbAbout.Image")));
            this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAbout.Name = "tsbAbout";
            this.tsbAbout.Size = new System.Drawing.Size(23, 22);
            this.tsbAbout.Text = "About";
            this.tsbAbout.Click += new System.EventHandler(this.tsbAbout_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "TEXT|*.txt|All|*.*";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 584);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(805, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslMessage
            // 
            this.tsslMessage.ForeColor = System.Drawing.Color.DarkBlue;
            this.tsslMessage.IsLink = true;
            this.tsslMessage.Name = "tsslMessage";
            this.tsslMessage.Size = new System.Drawing.Size(133, 17);
            this.tsslMessage.Text = "http://www.vendor.example";
            // 
            // openForWriteFile
            // 
            this.openForWriteFile.Filter = "All|*.*|TEXT|*.txt|BIN|*.bin|DDC|*.ddc";
            // 
            // saveForReadFile
            // 
            this.saveForReadFile.Filter = "All|*.*|TEXT|*.txt|BIN|*.bin|DDC|*.ddc";
            this.saveForReadFile.Title = "Save File As";
            // 
            // toolStripWhoIs
            // 
            this.toolStripWhoIs.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.toolStripWhoIs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbWhoIs,
            this.tscbDevices,
            this.tsnWhoIsMin,
            this.toolStripLabel1,
            this.tsnWhoIsMax});
            this.toolStripWhoIs.Location = new System.Drawing.Point(0, 25);
            this.toolStripWhoIs.Name = "toolStripWhoIs";
            this.toolStripWhoIs.Size = new System.Drawing.Size(805, 25);
            this.toolStripWhoIs.TabIndex = 3;
            this.toolStripWhoIs.Text = "toolStrip2";
            // 
            // tsbWhoIs
            // 
            this.tsbWhoIs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWhoIs.Image = ((System.Drawing.Image)(resources.GetObject("tsbWhoIs.Image")));
            this.tsbWhoIs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWhoIs.Name = "tsbWhoIs";
            this.tsbWhoIs.Size = new System.Drawing.Size(23, 22);
            this.tsbWhoIs.Text = "Who is";
            this.tsbWhoIs.Click += new System.EventHandler(this.tsbWhoIs_Click);
            // 
            // tscbDevices
            // 
            this.tscbDevices.AutoSize = false;
            this.tscbDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbDevices.DropDownWidth = 120;
            this.tscbDevices.Margin = new System.Windows.Forms.Padding(1, 0, 20, 0);
            this.tscbDevices.Name = "tscbDevices";
            this.tscbDevices.Size = new System.Drawing.Size(120, 24);
            this.tscbDevices.ToolTipText = "Devices";
            this.tscbDevices.SelectedIndexChanged += new System.EventHandler(this.tscbDevices_SelectedIndexChanged);
            this.tscbDevices.TextChanged += new System.EventHandler(this.tscbDevices_TextChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(17, 22);
            this.toolStripLabel1.Text = "~";
            // 
            // toolStripWhoHas
            // 
            this.toolStripWhoHas.BackColor = System.Drawing.Color.PaleGreen;
            this.toolStripWhoHas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbWhoHas,
            this.tscbObjects,
            this.tsnWhoHasMin,
            this.toolStripLabel2,
            this.tsnWhoHasMax,
            this.tscbAskBy,
            this.tscbObjectType,
            this.tsnObjInst,
            this.tstbObjectName});
            this.toolStripWhoHas.Location = new System.Drawing.Point(0, 50);
            this.toolStripWhoHas.Name = "toolStripWhoHas";
            this.toolStripWhoHas.Size = new System.Drawing.Size(805, 25);
            this.toolStripWhoHas.TabIndex = 4;
            this.toolStripWhoHas.Text = "toolStrip3";
            // 
            // tsbWhoHas
            // 
            this.tsbWhoHas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWhoHas.Image = ((System.Drawing.Image)(resources.GetObject("tsbWhoHas.Image")));
            this.tsbWhoHas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWhoHas.Name = "tsbWhoHas";
            this.tsbWhoHas.Size = new System.Drawing.Size(23, 22);
            this.tsbWhoHas.Text = "Who has";
            this.tsbWhoHas.Click += new System.EventHandler(this.tsbWhoHas_Click);
            // 
            // tscbObjects
            // 
            this.tscbObjects.AutoSize = false;
            this.tscbObjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbObjects.DropDownWidth = 400;
            this.tscbObjects.Margin = new System.Windows.Forms.Padding(1, 0, 20, 0);
            this.tscbObjects.Name = "tscbObjects";
            this.tscbObjects.Size = new System.Drawing.Size(200, 24);
            this.tscbObjects.ToolTipText = "Objects";
            this.tscbObjects.SelectedIndexChanged += new System.EventHandler(this.tscbObject_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(17, 22);
            this.toolStripLabel2.Text = "~";
            // 
            // tscbAskBy
            // 
            this.tscbAskBy.AutoSize = false;
            this.tscbAskBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbAskBy.Items.AddRange(new object[] {
            "By Object",
            "By Name"});
            this.tscbAskBy.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            this.tscbAskBy.Name = "tscbAskBy";
            this.tscbAskBy.Size = new System.Drawing.Size(80, 24);
            this.tscbAskBy.ToolTipText = "Mode";
            this.tscbAskBy.SelectedIndexChanged += new System.EventHandler(this.tscbAskBy_SelectedIndexChanged);
            // 
            // tscbObjectType
            // 
            this.tscbObjectType.Name = "tscbObjectType";
            this.tscbObjectType.Size = new System.Drawing.Size(121, 25);
            this.tscbObjectType.ToolTipText = "Object type";
            // 
            // tstbObjectName
            // 
            this.tstbObjectName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstbObjectName.Name = "tstbObjectName";
            this.tstbObjectName.Size = new System.Drawing.Size(200, 23);
            this.tstbObjectName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tstbObjectName.ToolTipText = "Object name";
            this.tstbObjectName.Visible = false;
            // 
            // tsnWhoHasMin
            // 
            this.tsnWhoHasMin.AutoSize = false;
            this.tsnWhoHasMin.Maximum = new decimal(new int[] {
            4194302,
            0,
            0,
            0});
            this.tsnWhoHasMin.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tsnWhoHasMin.Name = "tsnWhoHasMin";
            this.tsnWhoHasMin.Size = new System.Drawing.Size(70, 22);
            this.tsnWhoHasMin.Text = "0";
            this.tsnWhoHasMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tsnWhoHasMin.ToolTipText = "Device instance from";
            this.tsnWhoHasMin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tsnWhoHasMax
            // 
            this.tsnWhoHasMax.AutoSize = false;
            this.tsnWhoHasMax.Margin = new System.Windows.Forms.Padding(0, 1, 20, 2);
            this.tsnWhoHasMax.Maximum = new decimal(new int[] {
            4194302,
            0,
            0,
            0});
            this.tsnWhoHasMax.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tsnWhoHasMax.Name = "tsnWhoHasMax";
            this.tsnWhoHasMax.Size = new System.Drawing.Size(70, 22);
            this.tsnWhoHasMax.Text = "4194302";
            this.tsnWhoHasMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tsnWhoHasMax.ToolTipText = "Device instance to";
            this.tsnWhoHasMax.Value = new decimal(new int[] {
            4194302,
            0,
            0,
            0});
            // 
            // tsnObjInst
            // 
            this.tsnObjInst.AutoSize = false;
            this.tsnObjInst.Maximum = new decimal(new int[] {
            4194302,
            0,
            0,
            0});
            this.tsnObjInst.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tsnObjInst.Name = "tsnObjInst";
            this.tsnObjInst.Size = new System.Drawing.Size(70, 22);
            this.tsnObjInst.Text = "0";
            this.tsnObjInst.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tsnObjInst.ToolTipText = "Object instance";
            this.tsnObjInst.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tsnWhoIsMin
            // 
            this.tsnWhoIsMin.AutoSize = false;
            this.tsnWhoIsMin.Maximum = new decimal(new int[] {
            4194302,
            0,
            0,
            0});
            this.tsnWhoIsMin.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tsnWhoIsMin.Name = "tsnWhoIsMin";
            this.tsnWhoIsMin.Size = new System.Drawing.Size(70, 22);
            this.tsnWhoIsMin.Text = "0";
            this.tsnWhoIsMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tsnWhoIsMin.ToolTipText = "Device instance from";
            this.tsnWhoIsMin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tsnWhoIsMax
            // 
            this.tsnWhoIsMax.AutoSize = false;
            this.tsnWhoIsMax.Maximum = new decimal(new int[] {
            4194302,
            0,
            0,
            0});
            this.tsnWhoIsMax.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tsnWhoIsMax.Name = "tsnWhoIsMax";
            this.tsnWhoIsMax.Size = new System.Drawing.Size(70, 22);
            this.tsnWhoIsMax.Text = "4194302";
            this.tsnWhoIsMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tsnWhoIsMax.ToolTipText = "Device instance to";
            this.tsnWhoIsMax.Value = new decimal(new int[] {
            4194302,
            0,
            0,
            0});
            // 
            // fmBancetPioneer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(805, 606);
            this.Controls.Add(this.trvObject);
            this.Controls.Add(this.toolStripWhoHas);
            this.Controls.Add(this.toolStripWhoIs);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fmBancetPioneer";
            this.Text = "PRIVOVO BACnet Pioneer";
            this.Load += new System.EventHandler(this.formBancetObject_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmBancetPioneer_FormClosing);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStripWhoIs.ResumeLayout(false);
            this.toolStripWhoIs.PerformLayout();
            this.toolStripWhoHas.ResumeLayout(false);
            this.toolStripWhoHas.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TreeView trvObject;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton tsbAll;
        private System.Windows.Forms.ToolStripButton tsbStop;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        private System.Windows.Forms.ToolStripButton tsbSetUp;
        private System.Windows.Forms.ToolStripButton tsbAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator tssAbout;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslMessage;
        private System.Windows.Forms.ToolStripButton ttbTimeSync;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem watchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearWatchToolStripMenuItem;

        private System.Windows.Forms.ToolStripButton ttbReadFile;
        private System.Windows.Forms.ToolStripButton ttbWriteFile;
        private System.Windows.Forms.OpenFileDialog openForWriteFile;
        private System.Windows.Forms.SaveFileDialog saveForReadFile;
        private System.Windows.Forms.ToolStrip toolStripWhoIs;
        private System.Windows.Forms.ToolStripButton tsbWhoIs;
        private System.Windows.Forms.ToolStripComboBox tscbDevices;
        private ToolStripNumberControl tsnWhoIsMin;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private ToolStripNumberControl tsnWhoIsMax;
        private System.Windows.Forms.ToolStrip toolStripWhoHas;
        private System.Windows.Forms.ToolStripComboBox tscbWho;
        private System.Windows.Forms.ToolStripButton tsbWhoHas;
        private System.Windows.Forms.ToolStripComboBox tscbObjects;
        private ToolStripNumberControl tsnWhoHasMin;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private ToolStripNumberControl tsnWhoHasMax;
        private System.Windows.Forms.ToolStripComboBox tscbObjectType;
        private ToolStripNumberControl tsnObjInst;
        private System.Windows.Forms.ToolStripTextBox tstbObjectName;
        private System.Windows.Forms.ToolStripComboBox tscbAskBy;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbPRIVOVO;
    }
}
