namespace BralaNex.IO
{
    partial class AvBvControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Waiting");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Waiting");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Waiting");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Waiting");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Waiting");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Waiting");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Waiting");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Waiting");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AvBvControl));
            basicObject basicObject1 = new basicObject();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.trvIO = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.IOConfig = new ObjectConfig();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.trvIO);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.IOConfig);
            this.splitContainer2.Size = new System.Drawing.Size(626, 354);
            this.splitContainer2.SplitterDistance = 336;
            this.splitContainer2.TabIndex = 4;
            // 
            // trvIO
            // 
            this.trvIO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvIO.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.trvIO.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.trvIO.ImageIndex = 0;
            this.trvIO.ImageList = this.imageList1;
            this.trvIO.Location = new System.Drawing.Point(0, 0);
            this.trvIO.Name = "trvIO";
            treeNode1.ForeColor = System.Drawing.Color.Navy;
            treeNode1.Name = "Node0";
            treeNode1.Text = "Waiting";
            treeNode2.ForeColor = System.Drawing.Color.Green;
            treeNode2.Name = "Node1";
            treeNode2.Text = "Waiting";
            treeNode3.ForeColor = System.Drawing.Color.Navy;
            treeNode3.Name = "Node2";
            treeNode3.Text = "Waiting";
            treeNode4.ForeColor = System.Drawing.Color.Green;
            treeNode4.Name = "Node3";
            treeNode4.Text = "Waiting";
            treeNode5.ForeColor = System.Drawing.Color.Navy;
            treeNode5.Name = "Node4";
            treeNode5.Text = "Waiting";
            treeNode6.ForeColor = System.Drawing.Color.Green;
            treeNode6.Name = "Node1";
            treeNode6.Text = "Waiting";
            treeNode7.ForeColor = System.Drawing.Color.Navy;
            treeNode7.Name = "Node2";
            treeNode7.Text = "Waiting";
            treeNode8.ForeColor = System.Drawing.Color.Green;
            treeNode8.Name = "Node3";
            treeNode8.Text = "Waiting";
            this.trvIO.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8});
            this.trvIO.SelectedImageIndex = 0;
            this.trvIO.Size = new System.Drawing.Size(336, 354);
            this.trvIO.TabIndex = 3;
            this.trvIO.DoubleClick += new System.EventHandler(this.trvIO_DoubleClick);
            this.trvIO.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvIO_AfterSelect);
            this.trvIO.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvIO_BeforeSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "tag-blue.png");
            this.imageList1.Images.SetKeyName(1, "edit-tag-blue.png");
            this.imageList1.Images.SetKeyName(2, "tag-purple.png");
            // 
            // IOConfig
            // 
            this.IOConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IOConfig.IOV = basicObject1;
            this.IOConfig.isChanged = false;
            this.IOConfig.Location = new System.Drawing.Point(0, 0);
            this.IOConfig.Name = "IOConfig";
            this.IOConfig.Size = new System.Drawing.Size(286, 354);
            this.IOConfig.TabIndex = 0;
            this.IOConfig.Visible = false;
            // 
            // AvBvControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Name = "AvBvControl";
            this.Size = new System.Drawing.Size(626, 354);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView trvIO;
        private ObjectConfig IOConfig;
        private System.Windows.Forms.ImageList imageList1;
    }
}
