namespace BralaNex.IO
{
    partial class ObjectConfig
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlObjesctName = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.pnlMode = new System.Windows.Forms.Panel();
            this.lblMode = new System.Windows.Forms.Label();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.pnlUnit = new System.Windows.Forms.Panel();
            this.lblUnit = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.pnlBoDefault = new System.Windows.Forms.Panel();
            this.rdbActive = new System.Windows.Forms.RadioButton();
            this.rdbInactive = new System.Windows.Forms.RadioButton();
            this.lblBoDefault = new System.Windows.Forms.Label();
            this.pnlAoDefault = new System.Windows.Forms.Panel();
            this.txtDefalutAnalog = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlAiValue = new System.Windows.Forms.Panel();
            this.lblLowValue = new System.Windows.Forms.Label();
            this.txtLoValue = new System.Windows.Forms.TextBox();
            this.txtHiValue = new System.Windows.Forms.TextBox();
            this.lblHiValue = new System.Windows.Forms.Label();
            this.chkOverrid = new System.Windows.Forms.CheckBox();
            this.chkPolarity = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlObjesctName.SuspendLayout();
            this.pnlMode.SuspendLayout();
            this.pnlUnit.SuspendLayout();
            this.pnlBoDefault.SuspendLayout();
            this.pnlAoDefault.SuspendLayout();
            this.pnlAiValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.pnlObjesctName);
            this.flowLayoutPanel1.Controls.Add(this.pnlMode);
            this.flowLayoutPanel1.Controls.Add(this.pnlUnit);
            this.flowLayoutPanel1.Controls.Add(this.pnlBoDefault);
            this.flowLayoutPanel1.Controls.Add(this.pnlAoDefault);
            this.flowLayoutPanel1.Controls.Add(this.pnlAiValue);
            this.flowLayoutPanel1.Controls.Add(this.chkOverrid);
            this.flowLayoutPanel1.Controls.Add(this.chkPolarity);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(240, 465);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // pnlObjesctName
            // 
            this.pnlObjesctName.Controls.Add(this.lblDescription);
            this.pnlObjesctName.Controls.Add(this.txtDescription);
            this.pnlObjesctName.Controls.Add(this.lblName);
            this.pnlObjesctName.Controls.Add(this.txtName);
            this.pnlObjesctName.Location = new System.Drawing.Point(3, 3);
            this.pnlObjesctName.Name = "pnlObjesctName";
            this.pnlObjesctName.Size = new System.Drawing.Size(234, 100);
            this.pnlObjesctName.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 54);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(58, 12);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(23, 69);
            this.txtDescription.MaxLength = 64;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(208, 22);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDescription.TextChanged += new System.EventHandler(this.SetChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(3, 3);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(32, 12);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(23, 20);
            this.txtName.MaxLength = 64;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(208, 22);
            this.txtName.TabIndex = 1;
            this.txtName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtName.TextChanged += new System.EventHandler(this.SetChanged);
            // 
            // pnlMode
            // 
            this.pnlMode.Controls.Add(this.lblMode);
            this.pnlMode.Controls.Add(this.cmbMode);
            this.pnlMode.Location = new System.Drawing.Point(3, 109);
            this.pnlMode.Name = "pnlMode";
            this.pnlMode.Size = new System.Drawing.Size(234, 44);
            this.pnlMode.TabIndex = 1;
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(3, 4);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(32, 12);
            this.lblMode.TabIndex = 1;
            this.lblMode.Text = "Mode";
            // 
            // cmbMode
            // 
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.Location = new System.Drawing.Point(23, 18);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new System.Drawing.Size(208, 20);
            this.cmbMode.TabIndex = 2;
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // pnlUnit
            // 
            this.pnlUnit.Controls.Add(this.lblUnit);
            this.pnlUnit.Controls.Add(this.cmbUnit);
            this.pnlUnit.Location = new System.Drawing.Point(3, 159);
            this.pnlUnit.Name = "pnlUnit";
            this.pnlUnit.Size = new System.Drawing.Size(234, 46);
            this.pnlUnit.TabIndex = 2;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(3, 3);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(25, 12);
            this.lblUnit.TabIndex = 3;
            this.lblUnit.Text = "Unit";
            // 
            // cmbUnit
            // 
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Location = new System.Drawing.Point(23, 18);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(208, 20);
            this.cmbUnit.TabIndex = 4;
            this.cmbUnit.SelectedIndexChanged += new System.EventHandler(this.SetChanged);
            // 
            // pnlBoDefault
            // 
            this.pnlBoDefault.Controls.Add(this.rdbActive);
            this.pnlBoDefault.Controls.Add(this.rdbInactive);
            this.pnlBoDefault.Controls.Add(this.lblBoDefault);
            this.pnlBoDefault.Location = new System.Drawing.Point(3, 211);
            this.pnlBoDefault.Name = "pnlBoDefault";
            this.pnlBoDefault.Size = new System.Drawing.Size(234, 30);
            this.pnlBoDefault.TabIndex = 5;
            // 
            // rdbActive
            // 
            this.rdbActive.AutoSize = true;
            this.rdbActive.Location = new System.Drawing.Point(170, 6);
            this.rdbActive.Name = "rdbActive";
            this.rdbActive.Size = new System.Drawing.Size(53, 16);
            this.rdbActive.TabIndex = 5;
            this.rdbActive.Text = "Active";
            this.rdbActive.UseVisualStyleBackColor = true;
            this.rdbActive.CheckedChanged += new System.EventHandler(this.SetChanged);
            // 
            // rdbInactive
            // 
            this.rdbInactive.AutoSize = true;
            this.rdbInactive.Checked = true;
            this.rdbInactive.Location = new System.Drawing.Point(104, 6);
            this.rdbInactive.Name = "rdbInactive";
            this.rdbInactive.Size = new System.Drawing.Size(60, 16);
            this.rdbInactive.TabIndex = 4;
            this.rdbInactive.TabStop = true;
            this.rdbInactive.Text = "Inactive";
            this.rdbInactive.UseVisualStyleBackColor = true;
            this.rdbInactive.TextChanged += new System.EventHandler(this.SetChanged);
            this.rdbInactive.CheckedChanged += new System.EventHandler(this.SetChanged);
            // 
            // lblBoDefault
            // 
            this.lblBoDefault.AutoSize = true;
            this.lblBoDefault.Location = new System.Drawing.Point(3, 6);
            this.lblBoDefault.Name = "lblBoDefault";
            this.lblBoDefault.Size = new System.Drawing.Size(92, 12);
            this.lblBoDefault.TabIndex = 3;
            this.lblBoDefault.Text = "Relinquish Default";
            // 
            // pnlAoDefault
            // 
            this.pnlAoDefault.Controls.Add(this.txtDefalutAnalog);
            this.pnlAoDefault.Controls.Add(this.label1);
            this.pnlAoDefault.Location = new System.Drawing.Point(3, 247);
            this.pnlAoDefault.Name = "pnlAoDefault";
            this.pnlAoDefault.Size = new System.Drawing.Size(234, 35);
            this.pnlAoDefault.TabIndex = 6;
            // 
            // txtDefalutAnalog
            // 
            this.txtDefalutAnalog.Location = new System.Drawing.Point(96, 3);
            this.txtDefalutAnalog.MaxLength = 12;
            this.txtDefalutAnalog.Name = "txtDefalutAnalog";
            this.txtDefalutAnalog.Size = new System.Drawing.Size(135, 22);
            this.txtDefalutAnalog.TabIndex = 5;
            this.txtDefalutAnalog.Text = "0";
            this.txtDefalutAnalog.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDefalutAnalog.TextChanged += new System.EventHandler(this.SetChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "Relinquish Default";
            // 
            // pnlAiValue
            // 
            this.pnlAiValue.Controls.Add(this.lblLowValue);
            this.pnlAiValue.Controls.Add(this.txtLoValue);
            this.pnlAiValue.Controls.Add(this.txtHiValue);
            this.pnlAiValue.Controls.Add(this.lblHiValue);
            this.pnlAiValue.Location = new System.Drawing.Point(3, 288);
            this.pnlAiValue.Name = "pnlAiValue";
            this.pnlAiValue.Size = new System.Drawing.Size(234, 64);
            this.pnlAiValue.TabIndex = 7;
            // 
            // lblLowValue
            // 
            this.lblLowValue.AutoSize = true;
            this.lblLowValue.Location = new System.Drawing.Point(3, 40);
            this.lblLowValue.Name = "lblLowValue";
            this.lblLowValue.Size = new System.Drawing.Size(56, 12);
            this.lblLowValue.TabIndex = 6;
            this.lblLowValue.Text = "Low Value";
            // 
            // txtLoValue
            // 
            this.txtLoValue.Location = new System.Drawing.Point(96, 35);
            this.txtLoValue.MaxLength = 16;
            this.txtLoValue.Name = "txtLoValue";
            this.txtLoValue.Size = new System.Drawing.Size(135, 22);
            this.txtLoValue.TabIndex = 5;
            this.txtLoValue.Text = "0";
            this.txtLoValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLoValue.TextChanged += new System.EventHandler(this.SetChanged);
            // 
            // txtHiValue
            // 
            this.txtHiValue.Location = new System.Drawing.Point(96, 3);
            this.txtHiValue.MaxLength = 12;
            this.txtHiValue.Name = "txtHiValue";
            this.txtHiValue.Size = new System.Drawing.Size(135, 22);
            this.txtHiValue.TabIndex = 4;
            this.txtHiValue.Text = "100";
            this.txtHiValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtHiValue.TextChanged += new System.EventHandler(this.SetChanged);
            // 
            // lblHiValue
            // 
            this.lblHiValue.AutoSize = true;
            this.lblHiValue.Location = new System.Drawing.Point(3, 8);
            this.lblHiValue.Name = "lblHiValue";
            this.lblHiValue.Size = new System.Drawing.Size(58, 12);
            this.lblHiValue.TabIndex = 3;
            this.lblHiValue.Text = "High Value";
            // 
            // chkOverrid
            // 
            this.chkOverrid.AutoSize = true;
            this.chkOverrid.Location = new System.Drawing.Point(3, 358);
            this.chkOverrid.Name = "chkOverrid";
            this.chkOverrid.Size = new System.Drawing.Size(77, 16);
            this.chkOverrid.TabIndex = 8;
            this.chkOverrid.Text = "Overridden";
            this.chkOverrid.UseVisualStyleBackColor = true;
            this.chkOverrid.CheckedChanged += new System.EventHandler(this.SetChanged);
            // 
            // chkPolarity
            // 
            this.chkPolarity.AutoSize = true;
            this.chkPolarity.Location = new System.Drawing.Point(86, 358);
            this.chkPolarity.Name = "chkPolarity";
            this.chkPolarity.Size = new System.Drawing.Size(100, 16);
            this.chkPolarity.TabIndex = 9;
            this.chkPolarity.Text = "Polarity Reverse";
            this.chkPolarity.UseVisualStyleBackColor = true;
            this.chkPolarity.CheckedChanged += new System.EventHandler(this.SetChanged);
            // 
            // ObjectConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ObjectConfig";
            this.Size = new System.Drawing.Size(240, 465);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnlObjesctName.ResumeLayout(false);
            this.pnlObjesctName.PerformLayout();
            this.pnlMode.ResumeLayout(false);
            this.pnlMode.PerformLayout();
            this.pnlUnit.ResumeLayout(false);
            this.pnlUnit.PerformLayout();
            this.pnlBoDefault.ResumeLayout(false);
            this.pnlBoDefault.PerformLayout();
            this.pnlAoDefault.ResumeLayout(false);
            this.pnlAoDefault.PerformLayout();
            this.pnlAiValue.ResumeLayout(false);
            this.pnlAiValue.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel pnlObjesctName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Panel pnlMode;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.ComboBox cmbMode;
        private System.Windows.Forms.Panel pnlUnit;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Panel pnlBoDefault;
        private System.Windows.Forms.Label lblBoDefault;
        private System.Windows.Forms.Panel pnlAoDefault;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdbActive;
        private System.Windows.Forms.RadioButton rdbInactive;
        private System.Windows.Forms.TextBox txtDefalutAnalog;
        private System.Windows.Forms.Panel pnlAiValue;
        private System.Windows.Forms.Label lblLowValue;
        private System.Windows.Forms.TextBox txtLoValue;
        private System.Windows.Forms.TextBox txtHiValue;
        private System.Windows.Forms.Label lblHiValue;
        private System.Windows.Forms.CheckBox chkOverrid;
        private System.Windows.Forms.CheckBox chkPolarity;
    }
}
