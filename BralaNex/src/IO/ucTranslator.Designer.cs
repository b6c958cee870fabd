namespace BralaNex.IO
{
	partial class ucTranslator
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tsslMsg;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbEnableIcon;
		private System.Windows.Forms.ToolStripLabel tslFormat;
		private System.Windows.Forms.ToolStripComboBox tscBPS;
		private System.Windows.Forms.ToolStripComboBox tscParity;
		private System.Windows.Forms.ToolStripComboBox tscStop;
		private System.Windows.Forms.ToolStripButton tsbEnabled;
		private System.Windows.Forms.ToolStripLabel tslBuffer;
		private ToolStripNumberControl tsnBuffer;
		private System.Windows.Forms.ToolStripLabel tslInterval;
		private ToolStripNumberControl tsnInterval;
		private System.Windows.Forms.ToolStripButton tsbDisable;
		private System.Windows.Forms.DataGridView dgvRegister;
		private System.Windows.Forms.ToolStripButton tsbImport;
		private System.Windows.Forms.ToolStripButton tsbExprot;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem tsbCopy;
		private System.Windows.Forms.ToolStripMenuItem tsbPaste;
		private System.Windows.Forms.ToolStripMenuItem tsbPasteAdd;
		private System.Windows.Forms.ToolStripMenuItem tsbSet;
		private System.Windows.Forms.ToolStripMenuItem tsbInsert;
		private System.Windows.Forms.SaveFileDialog saveCSV;
		private System.Windows.Forms.OpenFileDialog openCSV;
		private System.Windows.Forms.DataGridViewTextBoxColumn cMasterReg;
		private System.Windows.Forms.DataGridViewTextBoxColumn cSlaveAddr;
		private System.Windows.Forms.DataGridViewTextBoxColumn cSlaveReg;
		private System.Windows.Forms.DataGridViewTextBoxColumn cRW;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTranslator));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsslMsg = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbEnabled = new System.Windows.Forms.ToolStripButton();
			this.tsbImport = new System.Windows.Forms.ToolStripButton();
			this.tsbExprot = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tslFormat = new System.Windows.Forms.ToolStripLabel();
			this.tscBPS = new System.Windows.Forms.ToolStripComboBox();
			this.tscParity = new System.Windows.Forms.ToolStripComboBox();
			this.tscStop = new System.Windows.Forms.ToolStripComboBox();
			this.tslBuffer = new System.Windows.Forms.ToolStripLabel();
			this.tsnBuffer = new ToolStripNumberControl();
			this.tslInterval = new System.Windows.Forms.ToolStripLabel();
			this.tsnInterval = new ToolStripNumberControl();
			this.tsbDisable = new System.Windows.Forms.ToolStripButton();
			this.tsbEnableIcon = new System.Windows.Forms.ToolStripButton();
			this.dgvRegister = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbPasteAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbSet = new System.Windows.Forms.ToolStripMenuItem();
			this.saveCSV = new System.Windows.Forms.SaveFileDialog();
			this.openCSV = new System.Windows.Forms.OpenFileDialog();
			this.cMasterReg = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cSlaveAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cSlaveReg = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cRW = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvRegister)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsslMsg});
			this.statusStrip1.Location = new System.Drawing.Point(0, 364);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
			this.statusStrip1.Size = new System.Drawing.Size(762, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 0;
			// 
			// tsslMsg
			// 
			this.tsslMsg.Name = "tsslMsg";
			this.tsslMsg.Size = new System.Drawing.Size(14, 17);
			this.tsslMsg.Text = "  ";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbEnabled,
			this.tsbImport,
			this.tsbExprot,
			this.toolStripSeparator2,
			this.tslFormat,
			this.tscBPS,
			this.tscParity,
			this.tscStop,
			this.tslBuffer,
			this.tsnBuffer,
			this.tslInterval,
			this.tsnInterval,
			this.tsbDisable,
			this.tsbEnableIcon});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(762, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbEnabled
			// 
			this.tsbEnabled.CheckOnClick = true;
			this.tsbEnabled.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbEnabled.Image = ((System.Drawing.Image)(resources.GetObject("tsbEnabled.Image")));
			this.tsbEnabled.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbEnabled.Name = "tsbEnabled";
			this.tsbEnabled.Size = new System.Drawing.Size(23, 22);
			this.tsbEnabled.Text = "Click For Disable";
			this.tsbEnabled.Click += new System.EventHandler(this.tsbEnabled_Click);
			// 
			// tsbImport
			// 
			this.tsbImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbImport.Image = ((System.Drawing.Image)(resources.GetObject("tsbImport.Image")));
			this.tsbImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbImport.Name = "tsbImport";
			this.tsbImport.Size = new System.Drawing.Size(23, 22);
			this.tsbImport.Text = "Improt";
			this.tsbImport.Click += new System.EventHandler(this.tsbImport_Click);
			// 
			// tsbExprot
			// 
			this.tsbExprot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbExprot.Image = ((System.Drawing.Image)(resources.GetObject("tsbExprot.Image")));
			this.tsbExprot.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbExprot.Name = "tsbExprot";
			this.tsbExprot.Size = new System.Drawing.Size(23, 22);
			this.tsbExprot.Text = "Exprot";
			this.tsbExprot.Click += new System.EventHandler(this.tsbExprot_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// tslFormat
			// 
			this.tslFormat.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.tslFormat.Name = "tslFormat";
			this.tslFormat.Size = new System.Drawing.Size(48, 22);
			this.tslFormat.Text = "Format";
			// 
			// tscBPS
			// 
			this.tscBPS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tscBPS.Items.AddRange(new object[] {
			"1200",
			"2400",
			"4800",
			"9600",
			"19200",
			"38400",
			"57600",
			"115200"});
			this.tscBPS.Name = "tscBPS";
			this.tscBPS.Size = new System.Drawing.Size(90, 25);
			this.tscBPS.ToolTipText = "Baud rate";
			this.tscBPS.SelectedIndexChanged += new System.EventHandler(this.tscBPS_SelectedIndexChanged);
			// 
			// tscParity
			// 
			this.tscParity.Items.AddRange(new object[] {
			"None",
			"Odd",
			"Even"});
			this.tscParity.Name = "tscParity";
			this.tscParity.Size = new System.Drawing.Size(75, 25);
			this.tscParity.ToolTipText = "parity";
			this.tscParity.SelectedIndexChanged += new System.EventHandler(this.tscBPS_SelectedIndexChanged);
			// 
			// tscStop
			// 
			this.tscStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tscStop.Items.AddRange(new object[] {
			"1",
			"2"});
			this.tscStop.Name = "tscStop";
			this.tscStop.Size = new System.Drawing.Size(75, 25);
			this.tscStop.ToolTipText = "Stop bits";
			this.tscStop.SelectedIndexChanged += new System.EventHandler(this.tscBPS_SelectedIndexChanged);
			// 
			// tslBuffer
			// 
			this.tslBuffer.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.tslBuffer.Name = "tslBuffer";
			this.tslBuffer.Size = new System.Drawing.Size(65, 22);
			this.tslBuffer.Text = "Buffer size";
			// 
			// tsnBuffer
			// 
			this.tsnBuffer.AutoSize = false;
			this.tsnBuffer.Increment = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.tsnBuffer.Maximum = new decimal(new int[] {
			200,
			0,
			0,
			0});
			this.tsnBuffer.Minimum = new decimal(new int[] {
			8,
			0,
			0,
			0});
			this.tsnBuffer.Name = "tsnBuffer";
			this.tsnBuffer.Size = new System.Drawing.Size(44, 22);
			this.tsnBuffer.Text = "64";
			this.tsnBuffer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tsnBuffer.Value = new decimal(new int[] {
			64,
			0,
			0,
			0});
			this.tsnBuffer.ValueChanged += new System.EventHandler(this.tscBPS_SelectedIndexChanged);
			// 
			// tslInterval
			// 
			this.tslInterval.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.tslInterval.Name = "tslInterval";
			this.tslInterval.Size = new System.Drawing.Size(75, 22);
			this.tslInterval.Text = "Interval(mS)";
			// 
			// tsnInterval
			// 
			this.tsnInterval.AutoSize = false;
			this.tsnInterval.Increment = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.tsnInterval.Maximum = new decimal(new int[] {
			5000,
			0,
			0,
			0});
			this.tsnInterval.Minimum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.tsnInterval.Name = "tsnInterval";
			this.tsnInterval.Size = new System.Drawing.Size(44, 22);
			this.tsnInterval.Text = "100";
			this.tsnInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tsnInterval.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.tsnInterval.ValueChanged += new System.EventHandler(this.tscBPS_SelectedIndexChanged);
			// 
			// tsbDisable
			// 
			this.tsbDisable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDisable.Image = ((System.Drawing.Image)(resources.GetObject("tsbDisable.Image")));
			this.tsbDisable.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDisable.Name = "tsbDisable";
			this.tsbDisable.Size = new System.Drawing.Size(23, 22);
			this.tsbDisable.Text = "for Show Icon";
			this.tsbDisable.Visible = false;
			// 
			// tsbEnableIcon
			// 
			this.tsbEnableIcon.CheckOnClick = true;
			this.tsbEnableIcon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbEnableIcon.Image = ((System.Drawing.Image)(resources.GetObject("tsbEnableIcon.Image")));
			this.tsbEnableIcon.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbEnableIcon.Name = "tsbEnableIcon";
			this.tsbEnableIcon.Size = new System.Drawing.Size(23, 22);
			this.tsbEnableIcon.Text = "for Show Icon";
			this.tsbEnableIcon.Visible = false;
			// 
			// dgvRegister
			// 
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvRegister.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvRegister.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvRegister.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.cMasterReg,
			this.cSlaveAddr,
			this.cSlaveReg,
			this.cRW});
			this.dgvRegister.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvRegister.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
			this.dgvRegister.Location = new System.Drawing.Point(0, 25);
			this.dgvRegister.Name = "dgvRegister";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvRegister.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvRegister.RowHeadersWidth = 20;
			this.dgvRegister.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvRegister.RowTemplate.Height = 24;
			this.dgvRegister.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvRegister.Size = new System.Drawing.Size(762, 339);
			this.dgvRegister.TabIndex = 3;
			this.dgvRegister.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRegister_CellEndEdit);
			this.dgvRegister.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRegister_CellEnter);
			this.dgvRegister.SelectionChanged += new System.EventHandler(this.dgvRegister_SelectionChanged);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.deleteToolStripMenuItem,
			this.tsbCopy,
			this.tsbInsert,
			this.tsbPaste,
			this.tsbPasteAdd,
			this.tsbSet});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(180, 136);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripMenuItem.Image")));
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// tsbCopy
			// 
			this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
			this.tsbCopy.Name = "tsbCopy";
			this.tsbCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.tsbCopy.Size = new System.Drawing.Size(179, 22);
			this.tsbCopy.Text = "Copy";
			this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
			// 
			// tsbInsert
			// 
			this.tsbInsert.Image = ((System.Drawing.Image)(resources.GetObject("tsbInsert.Image")));
			this.tsbInsert.Name = "tsbInsert";
			this.tsbInsert.Size = new System.Drawing.Size(179, 22);
			this.tsbInsert.Text = "Insert";
			this.tsbInsert.Visible = false;
			this.tsbInsert.Click += new System.EventHandler(this.tsbInsert_Click);
			// 
			// tsbPaste
			// 
			this.tsbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsbPaste.Image")));
			this.tsbPaste.Name = "tsbPaste";
			this.tsbPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.tsbPaste.Size = new System.Drawing.Size(179, 22);
			this.tsbPaste.Text = "Paste";
			this.tsbPaste.Click += new System.EventHandler(this.tsbPaste_Click);
			// 
			// tsbPasteAdd
			// 
			this.tsbPasteAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbPasteAdd.Image")));
			this.tsbPasteAdd.Name = "tsbPasteAdd";
			this.tsbPasteAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
			this.tsbPasteAdd.Size = new System.Drawing.Size(179, 22);
			this.tsbPasteAdd.Text = "Paste && Set";
			this.tsbPasteAdd.Click += new System.EventHandler(this.tsbPasteAdd_Click);
			// 
			// tsbSet
			// 
			this.tsbSet.Image = ((System.Drawing.Image)(resources.GetObject("tsbSet.Image")));
			this.tsbSet.Name = "tsbSet";
			this.tsbSet.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.tsbSet.Size = new System.Drawing.Size(179, 22);
			this.tsbSet.Text = "Set";
			this.tsbSet.Click += new System.EventHandler(this.tsbSet_Click);
			// 
			// saveCSV
			// 
			this.saveCSV.Filter = "CSV|*.csv|All|*.*";
			// 
			// openCSV
			// 
			this.openCSV.Filter = "CSV|*.csv|All|*.*";
			// 
			// cMasterReg
			// 
			this.cMasterReg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.cMasterReg.DefaultCellStyle = dataGridViewCellStyle3;
			this.cMasterReg.FillWeight = 25F;
			this.cMasterReg.HeaderText = "BACnet object";
			this.cMasterReg.Name = "cMasterReg";
			this.cMasterReg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// cSlaveAddr
			// 
			this.cSlaveAddr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.cSlaveAddr.DefaultCellStyle = dataGridViewCellStyle4;
			this.cSlaveAddr.FillWeight = 25F;
			this.cSlaveAddr.HeaderText = "Slave Address";
			this.cSlaveAddr.Name = "cSlaveAddr";
			this.cSlaveAddr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// cSlaveReg
			// 
			this.cSlaveReg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.cSlaveReg.DefaultCellStyle = dataGridViewCellStyle5;
			this.cSlaveReg.FillWeight = 25F;
			this.cSlaveReg.HeaderText = "Slave Reg./Coil";
			this.cSlaveReg.Name = "cSlaveReg";
			// 
			// cRW
			// 
			this.cRW.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.cRW.DefaultCellStyle = dataGridViewCellStyle6;
			this.cRW.FillWeight = 10F;
			this.cRW.HeaderText = "R/W";
			this.cRW.Name = "cRW";
			// 
			// ucTranslator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dgvRegister);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Name = "ucTranslator";
			this.Size = new System.Drawing.Size(762, 386);
			this.Load += new System.EventHandler(this.ucTranslator_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvRegister)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
