namespace Help
{
    partial class HelpForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser HelpBrowser;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvIndex;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbExpand;
        private System.Windows.Forms.ToolStripButton tsbCollapse;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripButton tsbAddSubNode;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbUpper;
        private System.Windows.Forms.ToolStripButton tsbLower;
        private System.Windows.Forms.ContextMenuStrip cmsLink;
        private System.Windows.Forms.ToolStripMenuItem ltsmLink;
        private System.Windows.Forms.RichTextBox txtEditer;
        private System.Windows.Forms.OpenFileDialog openHelper;
        private System.Windows.Forms.SaveFileDialog saveHelper;
        private System.Windows.Forms.ToolStripButton tsbSaveAs;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SaveFileDialog exportHelper;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbPrevious;
        private System.Windows.Forms.ToolStripButton tsbNext;
        private System.Windows.Forms.ToolStripButton tsbFind;
        private System.Windows.Forms.ToolStripMenuItem ltsmImage;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
            this.HelpBrowser = new System.Windows.Forms.WebBrowser();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvIndex = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbExpand = new System.Windows.Forms.ToolStripButton();
            this.tsbCollapse = new System.Windows.Forms.ToolStripButton();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbAddSubNode = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveAs = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.tsbUpper = new System.Windows.Forms.ToolStripButton();
            this.tsbLower = new System.Windows.Forms.ToolStripButton();
            this.tsbPrevious = new System.Windows.Forms.ToolStripButton();
            this.tsbNext = new System.Windows.Forms.ToolStripButton();
            this.tsbFind = new System.Windows.Forms.ToolStripButton();
            this.txtEditer = new System.Windows.Forms.RichTextBox();
            this.cmsLink = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ltsmLink = new System.Windows.Forms.ToolStripMenuItem();
            this.ltsmImage = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExit = new System.Windows.Forms.Button();
            this.openHelper = new System.Windows.Forms.OpenFileDialog();
            this.saveHelper = new System.Windows.Forms.SaveFileDialog();
            this.exportHelper = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.cmsLink.SuspendLayout();
            this.SuspendLayout();
            // 
            // HelpBrowser
            // 
            this.HelpBrowser.AllowWebBrowserDrop = false;
            this.HelpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelpBrowser.IsWebBrowserContextMenuEnabled = false;
            this.HelpBrowser.Location = new System.Drawing.Point(0, 0);
            this.HelpBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.HelpBrowser.Name = "HelpBrowser";
            this.HelpBrowser.Size = new System.Drawing.Size(548, 394);
            this.HelpBrowser.TabIndex = 0;
            this.HelpBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.HelpBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.splitContainer1.Panel1.Controls.Add(this.tvIndex);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txtEditer);
            this.splitContainer1.Panel2.Controls.Add(this.HelpBrowser);
            this.splitContainer1.Panel2.Controls.Add(this.btnExit);
            this.splitContainer1.Size = new System.Drawing.Size(892, 394);
            this.splitContainer1.SplitterDistance = 340;
            this.splitContainer1.TabIndex = 1;
            // 
            // tvIndex
            // 
            this.tvIndex.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tvIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvIndex.ForeColor = System.Drawing.Color.Navy;
            this.tvIndex.ImageIndex = 0;
            this.tvIndex.ImageList = this.imageList1;
            this.tvIndex.ItemHeight = 20;
            this.tvIndex.Location = new System.Drawing.Point(0, 25);
            this.tvIndex.Name = "tvIndex";
            this.tvIndex.SelectedImageIndex = 1;
            this.tvIndex.ShowLines = false;
            this.tvIndex.Size = new System.Drawing.Size(340, 369);
            this.tvIndex.TabIndex = 1;
            this.tvIndex.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvIndex_DragDrop);
            this.tvIndex.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvIndex_AfterSelect);
            this.tvIndex.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvIndex_DragEnter);
            this.tvIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvIndex_KeyDown);
            this.tvIndex.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvIndex_ItemDrag);
            this.tvIndex.DragOver += new System.Windows.Forms.DragEventHandler(this.tvIndex_DragOver);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "jabber-offline.png");
            this.imageList1.Images.SetKeyName(1, "jabber-online.png");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExpand,
            this.tsbCollapse,
            this.tsbExit,
            this.tsbEdit,
            this.tsbAddSubNode,
            this.tsbOpen,
            this.tsbSave,
            this.tsbSaveAs,
            this.tsbExport,
            this.tsbUpper,
            this.tsbLower,
            this.tsbPrevious,
            this.tsbNext,
            this.tsbFind});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(340, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbExpand
            // 
            this.tsbExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExpand.Image = ((System.Drawing.Image)(resources.GetObject("tsbExpand.Image")));
            this.tsbExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExpand.Name = "tsbExpand";
            this.tsbExpand.Size = new System.Drawing.Size(23, 22);
            this.tsbExpand.Text = "Expand All";
            this.tsbExpand.Click += new System.EventHandler(this.tsbExpand_Click);
            // 
            // tsbCollapse
            // 
            this.tsbCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCollapse.Image = ((System.Drawing.Image)(resources.GetObject("tsbCollapse.Image")));
            this.tsbCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCollapse.Name = "tsbCollapse";
            this.tsbCollapse.Size = new System.Drawing.Size(23, 22);
            this.tsbCollapse.Text = "Collapse All";
            this.tsbCollapse.Click += new System.EventHandler(this.tsbCollapse_Click);
            // 
            // tsbExit
            // 
            this.tsbExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExit.Image = ((System.Drawing.Image)(resources.GetObject("tsbExit.Image")));
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(23, 22);
            this.tsbExit.Text = "Exit";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.CheckOnClick = true;
            this.tsbEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsbEdit.Image")));
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(23, 22);
            this.tsbEdit.Text = "Edit";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsbAddSubNode
            // 
            this.tsbAddSubNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddSubNode.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddSubNode.Image")));
            this.tsbAddSubNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddSubNode.Name = "tsbAddSubNode";
            this.tsbAddSubNode.Size = new System.Drawing.Size(23, 22);
            this.tsbAddSubNode.Text = "Add sub node";
            this.tsbAddSubNode.Visible = false;
            this.tsbAddSubNode.Click += new System.EventHandler(this.tsbAddSubNode_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbOpen.Text = "Open";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "save";
            this.tsbSave.Visible = false;
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbSaveAs
            // 
            this.tsbSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("tsbSaveAs.Image")));
            this.tsbSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveAs.Name = "tsbSaveAs";
            this.tsbSaveAs.Size = new System.Drawing.Size(23, 22);
            this.tsbSaveAs.Text = "Save As";
            this.tsbSaveAs.Visible = false;
            this.tsbSaveAs.Click += new System.EventHandler(this.tsbSaveAs_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbExport.Image")));
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(23, 22);
            this.tsbExport.Text = "匯出";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // tsbUpper
            // 
            this.tsbUpper.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUpper.Image = ((System.Drawing.Image)(resources.GetObject("tsbUpper.Image")));
            this.tsbUpper.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUpper.Name = "tsbUpper";
            this.tsbUpper.Size = new System.Drawing.Size(23, 22);
            this.tsbUpper.Text = "上移";
            this.tsbUpper.Click += new System.EventHandler(this.tsbUpper_Click);
            // 
            // tsbLower
            // 
            this.tsbLower.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLower.Image = ((System.Drawing.Image)(resources.GetObject("tsbLower.Image")));
            this.tsbLower.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLower.Name = "tsbLower";
            this.tsbLower.Size = new System.Drawing.Size(23, 22);
            this.tsbLower.Text = "下移";
            this.tsbLower.Click += new System.EventHandler(this.tsbLower_Click);
            // 
            // tsbPrevious
            // 
            this.tsbPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrevious.Enabled = false;
            this.tsbPrevious.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrevious.Image")));
            this.tsbPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrevious.Name = "tsbPrevious";
            this.tsbPrevious.Size = new System.Drawing.Size(23, 22);
            this.tsbPrevious.Text = "前一頁";
            this.tsbPrevious.Click += new System.EventHandler(this.tsbPrevious_Click);
            // 
            // tsbNext
            // 
            this.tsbNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNext.Enabled = false;
            this.tsbNext.Image = ((System.Drawing.Image)(resources.GetObject("tsbNext.Image")));
            this.tsbNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Size = new System.Drawing.Size(23, 22);
            this.tsbNext.Text = "下一頁";
            this.tsbNext.Click += new System.EventHandler(this.tsbNext_Click);
            // 
            // tsbFind
            // 
            this.tsbFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFind.Image = ((System.Drawing.Image)(resources.GetObject("tsbFind.Image")));
            this.tsbFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFind.Name = "tsbFind";
            this.tsbFind.Size = new System.Drawing.Size(23, 22);
            this.tsbFind.Text = "toolStripButton1";
            this.tsbFind.Click += new System.EventHandler(this.tsbFind_Click);
            // 
            // txtEditer
            // 
            this.txtEditer.ContextMenuStrip = this.cmsLink;
            this.txtEditer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEditer.Font = new System.Drawing.Font("新細明體", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtEditer.Location = new System.Drawing.Point(0, 0);
            this.txtEditer.Name = "txtEditer";
            this.txtEditer.Size = new System.Drawing.Size(548, 394);
            this.txtEditer.TabIndex = 1;
            this.txtEditer.Text = "";
            this.txtEditer.Visible = false;
            this.txtEditer.TextChanged += new System.EventHandler(this.txtEditer_TextChanged);
            this.txtEditer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEditer_KeyDown);
            // 
            // cmsLink
            // 
            this.cmsLink.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ltsmLink,
            this.ltsmImage});
            this.cmsLink.Name = "cmsLink";
            this.cmsLink.Size = new System.Drawing.Size(153, 70);
            // 
            // ltsmLink
            // 
            this.ltsmLink.Name = "ltsmLink";
            this.ltsmLink.Size = new System.Drawing.Size(152, 22);
            this.ltsmLink.Text = "Link";
            this.ltsmLink.Click += new System.EventHandler(this.ltsmLink_Click);
            // 
            // ltsmImage
            // 
            this.ltsmImage.Name = "ltsmImage";
            this.ltsmImage.Size = new System.Drawing.Size(152, 22);
            this.ltsmImage.Text = "Image";
            this.ltsmImage.Click += new System.EventHandler(this.ltsmImage_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(63, 49);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(48, 23);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "exit";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // openHelper
            // 
            this.openHelper.Filter = "Help|*.xlhp";
            // 
            // saveHelper
            // 
            this.saveHelper.Filter = "Help|*.xlhp";
            // 
            // HelpForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(892, 394);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "PRIVOVO DDC8 線上說明";
            this.Load += new System.EventHandler(this.HelpForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HelpForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cmsLink.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
