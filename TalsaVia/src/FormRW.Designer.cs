namespace TalsaVia
{
    partial class FormRW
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRW));
            this.lblObjectName = new System.Windows.Forms.Label();
            this.lblInput = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlTip = new System.Windows.Forms.Panel();
            this.chkNull = new System.Windows.Forms.CheckBox();
            this.pnlSel = new System.Windows.Forms.Panel();
            this.cmbSelect = new System.Windows.Forms.ComboBox();
            this.pnlInput = new System.Windows.Forms.Panel();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlTip.SuspendLayout();
            this.pnlSel.SuspendLayout();
            this.pnlInput.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblObjectName
            // 
            this.lblObjectName.AutoSize = true;
            this.lblObjectName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblObjectName.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblObjectName.Location = new System.Drawing.Point(3, 10);
            this.lblObjectName.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.lblObjectName.Name = "lblObjectName";
            this.lblObjectName.Size = new System.Drawing.Size(394, 12);
            this.lblObjectName.TabIndex = 0;
            this.lblObjectName.Text = "ObjectName";
            this.lblObjectName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblInput.Location = new System.Drawing.Point(4, 10);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(78, 12);
            this.lblInput.TabIndex = 1;
            this.lblInput.Text = "Enter the value:";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.lblObjectName);
            this.flowLayoutPanel1.Controls.Add(this.pnlTip);
            this.flowLayoutPanel1.Controls.Add(this.chkNull);
            this.flowLayoutPanel1.Controls.Add(this.pnlSel);
            this.flowLayoutPanel1.Controls.Add(this.pnlInput);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(400, 235);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // pnlTip
            // 
            this.pnlTip.Controls.Add(this.lblInput);
            this.pnlTip.Location = new System.Drawing.Point(3, 35);
            this.pnlTip.Name = "pnlTip";
            this.pnlTip.Size = new System.Drawing.Size(392, 31);
            this.pnlTip.TabIndex = 2;
            // 
            // chkNull
            // 
            this.chkNull.AutoSize = true;
            this.chkNull.Location = new System.Drawing.Point(60, 72);
            this.chkNull.Margin = new System.Windows.Forms.Padding(60, 3, 3, 3);
            this.chkNull.Name = "chkNull";
            this.chkNull.Size = new System.Drawing.Size(44, 16);
            this.chkNull.TabIndex = 2;
            this.chkNull.Text = "Null";
            this.chkNull.UseVisualStyleBackColor = true;
            this.chkNull.CheckedChanged += new System.EventHandler(this.chkNull_CheckedChanged);
            // 
            // pnlSel
            // 
            this.pnlSel.Controls.Add(this.cmbSelect);
            this.pnlSel.Location = new System.Drawing.Point(3, 94);
            this.pnlSel.Name = "pnlSel";
            this.pnlSel.Size = new System.Drawing.Size(394, 36);
            this.pnlSel.TabIndex = 5;
            this.pnlSel.Visible = false;
            // 
            // cmbSelect
            // 
            this.cmbSelect.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.cmbSelect.FormattingEnabled = true;
            this.cmbSelect.Location = new System.Drawing.Point(74, 3);
            this.cmbSelect.Name = "cmbSelect";
            this.cmbSelect.Size = new System.Drawing.Size(226, 21);
            this.cmbSelect.TabIndex = 0;
            this.cmbSelect.SelectedIndexChanged += new System.EventHandler(this.CheckOkEnable);
            this.cmbSelect.TextChanged += new System.EventHandler(this.CheckOkEnable);
            // 
            // pnlInput
            // 
            this.pnlInput.Controls.Add(this.txtInput);
            this.pnlInput.Location = new System.Drawing.Point(3, 136);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(392, 36);
            this.pnlInput.TabIndex = 4;
            this.pnlInput.Visible = false;
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(74, 3);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(226, 22);
            this.txtInput.TabIndex = 2;
            this.txtInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtInput.TextChanged += new System.EventHandler(this.CheckOkEnable);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_OK);
            this.panel1.Controls.Add(this.btn_Cancel);
            this.panel1.Location = new System.Drawing.Point(3, 178);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(392, 54);
            this.panel1.TabIndex = 3;
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(208, 12);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 29);
            this.btn_OK.TabIndex = 38;
            this.btn_OK.Text = "Ok";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(82, 14);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 29);
            this.btn_Cancel.TabIndex = 39;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormRW
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(397, 272);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRW";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Write property";
            this.Load += new System.EventHandler(this.FormRW_Load);
            this.Shown += new System.EventHandler(this.FormRW_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRW_FormClosing);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnlTip.ResumeLayout(false);
            this.pnlTip.PerformLayout();
            this.pnlSel.ResumeLayout(false);
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblObjectName;
        private System.Windows.Forms.Label lblInput;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel pnlTip;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Panel pnlInput;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Panel pnlSel;
        private System.Windows.Forms.ComboBox cmbSelect;
        private System.Windows.Forms.CheckBox chkNull;
        private System.Windows.Forms.Timer timer1;
    }
}
