namespace BralaNex.IO
{
    partial class ioPortControl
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
            this.gpbIOPort = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CmbPort8 = new System.Windows.Forms.ComboBox();
            this.CmbPort1 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.CmbPort7 = new System.Windows.Forms.ComboBox();
            this.CmbPort2 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.CmbPort6 = new System.Windows.Forms.ComboBox();
            this.CmbPort3 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CmbPort5 = new System.Windows.Forms.ComboBox();
            this.CmbPort4 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gpbIOPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpbIOPort
            // 
            this.gpbIOPort.Controls.Add(this.label1);
            this.gpbIOPort.Controls.Add(this.CmbPort8);
            this.gpbIOPort.Controls.Add(this.CmbPort1);
            this.gpbIOPort.Controls.Add(this.label5);
            this.gpbIOPort.Controls.Add(this.label2);
            this.gpbIOPort.Controls.Add(this.CmbPort7);
            this.gpbIOPort.Controls.Add(this.CmbPort2);
            this.gpbIOPort.Controls.Add(this.label6);
            this.gpbIOPort.Controls.Add(this.label4);
            this.gpbIOPort.Controls.Add(this.CmbPort6);
            this.gpbIOPort.Controls.Add(this.CmbPort3);
            this.gpbIOPort.Controls.Add(this.label7);
            this.gpbIOPort.Controls.Add(this.label3);
            this.gpbIOPort.Controls.Add(this.CmbPort5);
            this.gpbIOPort.Controls.Add(this.CmbPort4);
            this.gpbIOPort.Controls.Add(this.label8);
            this.gpbIOPort.Location = new System.Drawing.Point(3, 3);
            this.gpbIOPort.Name = "gpbIOPort";
            this.gpbIOPort.Size = new System.Drawing.Size(600, 145);
            this.gpbIOPort.TabIndex = 33;
            this.gpbIOPort.TabStop = false;
            this.gpbIOPort.Text = "IO Port";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "Port 1";
            // 
            // CmbPort8
            // 
            this.CmbPort8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPort8.FormattingEnabled = true;
            this.CmbPort8.Location = new System.Drawing.Point(316, 104);
            this.CmbPort8.Name = "CmbPort8";
            this.CmbPort8.Size = new System.Drawing.Size(121, 20);
            this.CmbPort8.TabIndex = 31;
            this.CmbPort8.SelectedIndexChanged += new System.EventHandler(this.CmbPort1_SelectedIndexChanged);
            // 
            // CmbPort1
            // 
            this.CmbPort1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPort1.FormattingEnabled = true;
            this.CmbPort1.Location = new System.Drawing.Point(71, 26);
            this.CmbPort1.Name = "CmbPort1";
            this.CmbPort1.Size = new System.Drawing.Size(121, 20);
            this.CmbPort1.TabIndex = 17;
            this.CmbPort1.SelectedIndexChanged += new System.EventHandler(this.CmbPort1_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(265, 107);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 12);
            this.label5.TabIndex = 30;
            this.label5.Text = "Port 8";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "Port 2";
            // 
            // CmbPort7
            // 
            this.CmbPort7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPort7.FormattingEnabled = true;
            this.CmbPort7.Location = new System.Drawing.Point(316, 78);
            this.CmbPort7.Name = "CmbPort7";
            this.CmbPort7.Size = new System.Drawing.Size(121, 20);
            this.CmbPort7.TabIndex = 29;
            this.CmbPort7.SelectedIndexChanged += new System.EventHandler(this.CmbPort1_SelectedIndexChanged);
            // 
            // CmbPort2
            // 
            this.CmbPort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPort2.FormattingEnabled = true;
            this.CmbPort2.Location = new System.Drawing.Point(71, 52);
            this.CmbPort2.Name = "CmbPort2";
            this.CmbPort2.Size = new System.Drawing.Size(121, 20);
            this.CmbPort2.TabIndex = 19;
            this.CmbPort2.SelectedIndexChanged += new System.EventHandler(this.CmbPort1_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(265, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 12);
            this.label6.TabIndex = 28;
            this.label6.Text = "Port 7";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 12);
            this.label4.TabIndex = 20;
            this.label4.Text = "Port 3";
            // 
            // CmbPort6
            // 
            this.CmbPort6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPort6.FormattingEnabled = true;
            this.CmbPort6.Location = new System.Drawing.Point(316, 52);
            this.CmbPort6.Name = "CmbPort6";
            this.CmbPort6.Size = new System.Drawing.Size(121, 20);
            this.CmbPort6.TabIndex = 27;
            this.CmbPort6.SelectedIndexChanged += new System.EventHandler(this.CmbPort1_SelectedIndexChanged);
            // 
            // CmbPort3
            // 
            this.CmbPort3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPort3.FormattingEnabled = true;
            this.CmbPort3.Location = new System.Drawing.Point(71, 78);
            this.CmbPort3.Name = "CmbPort3";
            this.CmbPort3.Size = new System.Drawing.Size(121, 20);
            this.CmbPort3.TabIndex = 21;
            this.CmbPort3.SelectedIndexChanged += new System.EventHandler(this.CmbPort1_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(265, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 12);
            this.label7.TabIndex = 26;
            this.label7.Text = "Port 6";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 107);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 12);
            this.label3.TabIndex = 22;
            this.label3.Text = "Port 4";
            // 
            // CmbPort5
            // 
            this.CmbPort5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPort5.FormattingEnabled = true;
            this.CmbPort5.Location = new System.Drawing.Point(316, 26);
            this.CmbPort5.Name = "CmbPort5";
            this.CmbPort5.Size = new System.Drawing.Size(121, 20);
            this.CmbPort5.TabIndex = 25;
            this.CmbPort5.SelectedIndexChanged += new System.EventHandler(this.CmbPort1_SelectedIndexChanged);
            // 
            // CmbPort4
            // 
            this.CmbPort4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPort4.FormattingEnabled = true;
            this.CmbPort4.Location = new System.Drawing.Point(71, 104);
            this.CmbPort4.Name = "CmbPort4";
            this.CmbPort4.Size = new System.Drawing.Size(121, 20);
            this.CmbPort4.TabIndex = 23;
            this.CmbPort4.SelectedIndexChanged += new System.EventHandler(this.CmbPort1_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(265, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(33, 12);
            this.label8.TabIndex = 24;
            this.label8.Text = "Port 5";
            // 
            // ioPortControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.gpbIOPort);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ioPortControl";
            this.Size = new System.Drawing.Size(606, 151);
            this.gpbIOPort.ResumeLayout(false);
            this.gpbIOPort.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gpbIOPort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox CmbPort8;
        private System.Windows.Forms.ComboBox CmbPort1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox CmbPort7;
        private System.Windows.Forms.ComboBox CmbPort2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox CmbPort6;
        private System.Windows.Forms.ComboBox CmbPort3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox CmbPort5;
        private System.Windows.Forms.ComboBox CmbPort4;
        private System.Windows.Forms.Label label8;
    }
}
