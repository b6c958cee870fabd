namespace TalsaVia.RallaTra
{
    partial class FormWatch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWatch));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lsbObjects = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssbMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lsbObjects
            // 
            this.lsbObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsbObjects.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lsbObjects.FormattingEnabled = true;
            this.lsbObjects.ItemHeight = 18;
            this.lsbObjects.Location = new System.Drawing.Point(0, 0);
            this.lsbObjects.Name = "lsbObjects";
            this.lsbObjects.Size = new System.Drawing.Size(418, 364);
            this.lsbObjects.TabIndex = 0;
            this.lsbObjects.SelectedIndexChanged += new System.EventHandler(this.lsbObjects_SelectedIndexChanged);
            this.lsbObjects.DoubleClick += new System.EventHandler(this.lsbObjects_DoubleClick);
            this.lsbObjects.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lsbObjects_MouseMove);
            this.lsbObjects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbObjects_KeyDown);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssbMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 348);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(418, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssbMessage
            // 
            this.tssbMessage.Name = "tssbMessage";
            this.tssbMessage.Size = new System.Drawing.Size(13, 17);
            this.tssbMessage.Text = "--";
            // 
            // FormWatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 370);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lsbObjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormWatch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Watch";
            this.Load += new System.EventHandler(this.FormWatch_Load);
            this.VisibleChanged += new System.EventHandler(this.FormWatch_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWatch_FormClosing);
            this.Resize += new System.EventHandler(this.FormWatch_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ListBox lsbObjects;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tssbMessage;
    }
}
