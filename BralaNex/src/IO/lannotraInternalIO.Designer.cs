namespace BralaNex.IO
{
    public partial class lannotraInternalIO
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel9 = new System.Windows.Forms.Panel();
            this.rdbBo3 = new System.Windows.Forms.RadioButton();
            this.rdbAo3 = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.rdbBo2 = new System.Windows.Forms.RadioButton();
            this.rdbAo2 = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.rdbBo1 = new System.Windows.Forms.RadioButton();
            this.rdbAo1 = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.rdbBo0 = new System.Windows.Forms.RadioButton();
            this.rdbAo0 = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rdbBi7 = new System.Windows.Forms.RadioButton();
            this.rdbAi7 = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rdbBi6 = new System.Windows.Forms.RadioButton();
            this.rdbAi6 = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.rdbBi5 = new System.Windows.Forms.RadioButton();
            this.rdbAi5 = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.rdbBi4 = new System.Windows.Forms.RadioButton();
            this.rdbAi4 = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdbBi3 = new System.Windows.Forms.RadioButton();
            this.rdbAi3 = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rdbBi2 = new System.Windows.Forms.RadioButton();
            this.rdbAi2 = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdbBi1 = new System.Windows.Forms.RadioButton();
            this.rdbAi1 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbBi0 = new System.Windows.Forms.RadioButton();
            this.rdbAi0 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.gpbOnboard = new System.Windows.Forms.GroupBox();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gpbOnboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.rdbBo3);
            this.panel9.Controls.Add(this.rdbAo3);
            this.panel9.Controls.Add(this.label11);
            this.panel9.Location = new System.Drawing.Point(237, 97);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(126, 26);
            this.panel9.TabIndex = 48;
            // 
            // rdbBo3
            // 
            this.rdbBo3.AutoSize = true;
            this.rdbBo3.Location = new System.Drawing.Point(78, 3);
            this.rdbBo3.Name = "rdbBo3";
            this.rdbBo3.Size = new System.Drawing.Size(51, 16);
            this.rdbBo3.TabIndex = 26;
            this.rdbBo3.Text = "BO19";
            this.rdbBo3.UseVisualStyleBackColor = true;
            this.rdbBo3.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAo3
            // 
            this.rdbAo3.AutoSize = true;
            this.rdbAo3.Checked = true;
            this.rdbAo3.Location = new System.Drawing.Point(30, 3);
            this.rdbAo3.Name = "rdbAo3";
            this.rdbAo3.Size = new System.Drawing.Size(51, 16);
            this.rdbAo3.TabIndex = 25;
            this.rdbAo3.TabStop = true;
            this.rdbAo3.Text = "AO19";
            this.rdbAo3.UseVisualStyleBackColor = true;
            this.rdbAo3.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(27, 12);
            this.label11.TabIndex = 24;
            this.label11.Text = "UO3";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.rdbBo2);
            this.panel10.Controls.Add(this.rdbAo2);
            this.panel10.Controls.Add(this.label12);
            this.panel10.Location = new System.Drawing.Point(237, 71);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(126, 26);
            this.panel10.TabIndex = 47;
            // 
            // rdbBo2
            // 
            this.rdbBo2.AutoSize = true;
            this.rdbBo2.Location = new System.Drawing.Point(78, 3);
            this.rdbBo2.Name = "rdbBo2";
            this.rdbBo2.Size = new System.Drawing.Size(51, 16);
            this.rdbBo2.TabIndex = 26;
            this.rdbBo2.Text = "BO18";
            this.rdbBo2.UseVisualStyleBackColor = true;
            this.rdbBo2.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAo2
            // 
            this.rdbAo2.AutoSize = true;
            this.rdbAo2.Checked = true;
            this.rdbAo2.Location = new System.Drawing.Point(30, 3);
            this.rdbAo2.Name = "rdbAo2";
            this.rdbAo2.Size = new System.Drawing.Size(51, 16);
            this.rdbAo2.TabIndex = 25;
            this.rdbAo2.TabStop = true;
            this.rdbAo2.Text = "AO18";
            this.rdbAo2.UseVisualStyleBackColor = true;
            this.rdbAo2.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(27, 12);
            this.label12.TabIndex = 24;
            this.label12.Text = "UO2";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.rdbBo1);
            this.panel11.Controls.Add(this.rdbAo1);
            this.panel11.Controls.Add(this.label13);
            this.panel11.Location = new System.Drawing.Point(237, 46);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(126, 26);
            this.panel11.TabIndex = 46;
            // 
            // rdbBo1
            // 
            this.rdbBo1.AutoSize = true;
            this.rdbBo1.Location = new System.Drawing.Point(78, 3);
            this.rdbBo1.Name = "rdbBo1";
            this.rdbBo1.Size = new System.Drawing.Size(51, 16);
            this.rdbBo1.TabIndex = 26;
            this.rdbBo1.Text = "BO17";
            this.rdbBo1.UseVisualStyleBackColor = true;
            this.rdbBo1.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAo1
            // 
            this.rdbAo1.AutoSize = true;
            this.rdbAo1.Checked = true;
            this.rdbAo1.Location = new System.Drawing.Point(30, 3);
            this.rdbAo1.Name = "rdbAo1";
            this.rdbAo1.Size = new System.Drawing.Size(51, 16);
            this.rdbAo1.TabIndex = 25;
            this.rdbAo1.TabStop = true;
            this.rdbAo1.Text = "AO17";
            this.rdbAo1.UseVisualStyleBackColor = true;
            this.rdbAo1.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(27, 12);
            this.label13.TabIndex = 24;
            this.label13.Text = "UO1";
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.rdbBo0);
            this.panel12.Controls.Add(this.rdbAo0);
            this.panel12.Controls.Add(this.label14);
            this.panel12.Location = new System.Drawing.Point(237, 20);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(126, 26);
            this.panel12.TabIndex = 45;
            // 
            // rdbBo0
            // 
            this.rdbBo0.AutoSize = true;
            this.rdbBo0.Location = new System.Drawing.Point(78, 3);
            this.rdbBo0.Name = "rdbBo0";
            this.rdbBo0.Size = new System.Drawing.Size(51, 16);
            this.rdbBo0.TabIndex = 26;
            this.rdbBo0.Text = "BO16";
            this.rdbBo0.UseVisualStyleBackColor = true;
            this.rdbBo0.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAo0
            // 
            this.rdbAo0.AutoSize = true;
            this.rdbAo0.Checked = true;
            this.rdbAo0.Location = new System.Drawing.Point(30, 3);
            this.rdbAo0.Name = "rdbAo0";
            this.rdbAo0.Size = new System.Drawing.Size(51, 16);
            this.rdbAo0.TabIndex = 25;
            this.rdbAo0.TabStop = true;
            this.rdbAo0.Text = "AO16";
            this.rdbAo0.UseVisualStyleBackColor = true;
            this.rdbAo0.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(27, 12);
            this.label14.TabIndex = 24;
            this.label14.Text = "UO0";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rdbBi7);
            this.panel5.Controls.Add(this.rdbAi7);
            this.panel5.Controls.Add(this.label7);
            this.panel5.Location = new System.Drawing.Point(122, 97);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(104, 26);
            this.panel5.TabIndex = 44;
            // 
            // rdbBi7
            // 
            this.rdbBi7.AutoSize = true;
            this.rdbBi7.Location = new System.Drawing.Point(63, 3);
            this.rdbBi7.Name = "rdbBi7";
            this.rdbBi7.Size = new System.Drawing.Size(41, 16);
            this.rdbBi7.TabIndex = 26;
            this.rdbBi7.Text = "BI7";
            this.rdbBi7.UseVisualStyleBackColor = true;
            this.rdbBi7.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAi7
            // 
            this.rdbAi7.AutoSize = true;
            this.rdbAi7.Checked = true;
            this.rdbAi7.Location = new System.Drawing.Point(26, 3);
            this.rdbAi7.Name = "rdbAi7";
            this.rdbAi7.Size = new System.Drawing.Size(41, 16);
            this.rdbAi7.TabIndex = 25;
            this.rdbAi7.TabStop = true;
            this.rdbAi7.Text = "AI7";
            this.rdbAi7.UseVisualStyleBackColor = true;
            this.rdbAi7.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 12);
            this.label7.TabIndex = 24;
            this.label7.Text = "UI7";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.rdbBi6);
            this.panel6.Controls.Add(this.rdbAi6);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Location = new System.Drawing.Point(122, 71);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(104, 26);
            this.panel6.TabIndex = 43;
            // 
            // rdbBi6
            // 
            this.rdbBi6.AutoSize = true;
            this.rdbBi6.Location = new System.Drawing.Point(63, 3);
            this.rdbBi6.Name = "rdbBi6";
            this.rdbBi6.Size = new System.Drawing.Size(41, 16);
            this.rdbBi6.TabIndex = 26;
            this.rdbBi6.Text = "BI6";
            this.rdbBi6.UseVisualStyleBackColor = true;
            this.rdbBi6.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAi6
            // 
            this.rdbAi6.AutoSize = true;
            this.rdbAi6.Checked = true;
            this.rdbAi6.Location = new System.Drawing.Point(26, 3);
            this.rdbAi6.Name = "rdbAi6";
            this.rdbAi6.Size = new System.Drawing.Size(41, 16);
            this.rdbAi6.TabIndex = 25;
            this.rdbAi6.TabStop = true;
            this.rdbAi6.Text = "AI6";
            this.rdbAi6.UseVisualStyleBackColor = true;
            this.rdbAi6.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(23, 12);
            this.label8.TabIndex = 24;
            this.label8.Text = "UI6";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.rdbBi5);
            this.panel7.Controls.Add(this.rdbAi5);
            this.panel7.Controls.Add(this.label9);
            this.panel7.Location = new System.Drawing.Point(122, 46);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(104, 26);
            this.panel7.TabIndex = 42;
            // 
            // rdbBi5
            // 
            this.rdbBi5.AutoSize = true;
            this.rdbBi5.Location = new System.Drawing.Point(63, 3);
            this.rdbBi5.Name = "rdbBi5";
            this.rdbBi5.Size = new System.Drawing.Size(41, 16);
            this.rdbBi5.TabIndex = 26;
            this.rdbBi5.Text = "BI5";
            this.rdbBi5.UseVisualStyleBackColor = true;
            this.rdbBi5.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAi5
            // 
            this.rdbAi5.AutoSize = true;
            this.rdbAi5.Checked = true;
            this.rdbAi5.Location = new System.Drawing.Point(26, 3);
            this.rdbAi5.Name = "rdbAi5";
            this.rdbAi5.Size = new System.Drawing.Size(41, 16);
            this.rdbAi5.TabIndex = 25;
            this.rdbAi5.TabStop = true;
            this.rdbAi5.Text = "AI5";
            this.rdbAi5.UseVisualStyleBackColor = true;
            this.rdbAi5.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 12);
            this.label9.TabIndex = 24;
            this.label9.Text = "UI5";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.rdbBi4);
            this.panel8.Controls.Add(this.rdbAi4);
            this.panel8.Controls.Add(this.label10);
            this.panel8.Location = new System.Drawing.Point(122, 20);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(104, 26);
            this.panel8.TabIndex = 41;
            // 
            // rdbBi4
            // 
            this.rdbBi4.AutoSize = true;
            this.rdbBi4.Location = new System.Drawing.Point(63, 3);
            this.rdbBi4.Name = "rdbBi4";
            this.rdbBi4.Size = new System.Drawing.Size(41, 16);
            this.rdbBi4.TabIndex = 26;
            this.rdbBi4.Text = "BI4";
            this.rdbBi4.UseVisualStyleBackColor = true;
            this.rdbBi4.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAi4
            // 
            this.rdbAi4.AutoSize = true;
            this.rdbAi4.Checked = true;
            this.rdbAi4.Location = new System.Drawing.Point(26, 3);
            this.rdbAi4.Name = "rdbAi4";
            this.rdbAi4.Size = new System.Drawing.Size(41, 16);
            this.rdbAi4.TabIndex = 25;
            this.rdbAi4.TabStop = true;
            this.rdbAi4.Text = "AI4";
            this.rdbAi4.UseVisualStyleBackColor = true;
            this.rdbAi4.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 12);
            this.label10.TabIndex = 24;
            this.label10.Text = "UI4";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdbBi3);
            this.panel3.Controls.Add(this.rdbAi3);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Location = new System.Drawing.Point(6, 97);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(104, 26);
            this.panel3.TabIndex = 40;
            // 
            // rdbBi3
            // 
            this.rdbBi3.AutoSize = true;
            this.rdbBi3.Location = new System.Drawing.Point(65, 3);
            this.rdbBi3.Name = "rdbBi3";
            this.rdbBi3.Size = new System.Drawing.Size(41, 16);
            this.rdbBi3.TabIndex = 26;
            this.rdbBi3.Text = "BI3";
            this.rdbBi3.UseVisualStyleBackColor = true;
            this.rdbBi3.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAi3
            // 
            this.rdbAi3.AutoSize = true;
            this.rdbAi3.Checked = true;
            this.rdbAi3.Location = new System.Drawing.Point(26, 3);
            this.rdbAi3.Name = "rdbAi3";
            this.rdbAi3.Size = new System.Drawing.Size(41, 16);
            this.rdbAi3.TabIndex = 25;
            this.rdbAi3.TabStop = true;
            this.rdbAi3.Text = "AI3";
            this.rdbAi3.UseVisualStyleBackColor = true;
            this.rdbAi3.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "UI3";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rdbBi2);
            this.panel4.Controls.Add(this.rdbAi2);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Location = new System.Drawing.Point(6, 71);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(104, 26);
            this.panel4.TabIndex = 39;
            // 
            // rdbBi2
            // 
            this.rdbBi2.AutoSize = true;
            this.rdbBi2.Location = new System.Drawing.Point(65, 3);
            this.rdbBi2.Name = "rdbBi2";
            this.rdbBi2.Size = new System.Drawing.Size(41, 16);
            this.rdbBi2.TabIndex = 26;
            this.rdbBi2.Text = "BI2";
            this.rdbBi2.UseVisualStyleBackColor = true;
            this.rdbBi2.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAi2
            // 
            this.rdbAi2.AutoSize = true;
            this.rdbAi2.Checked = true;
            this.rdbAi2.Location = new System.Drawing.Point(26, 3);
            this.rdbAi2.Name = "rdbAi2";
            this.rdbAi2.Size = new System.Drawing.Size(41, 16);
            this.rdbAi2.TabIndex = 25;
            this.rdbAi2.TabStop = true;
            this.rdbAi2.Text = "AI2";
            this.rdbAi2.UseVisualStyleBackColor = true;
            this.rdbAi2.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 12);
            this.label6.TabIndex = 24;
            this.label6.Text = "UI2";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdbBi1);
            this.panel2.Controls.Add(this.rdbAi1);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(6, 46);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(104, 26);
            this.panel2.TabIndex = 38;
            // 
            // rdbBi1
            // 
            this.rdbBi1.AutoSize = true;
            this.rdbBi1.Location = new System.Drawing.Point(65, 3);
            this.rdbBi1.Name = "rdbBi1";
            this.rdbBi1.Size = new System.Drawing.Size(41, 16);
            this.rdbBi1.TabIndex = 26;
            this.rdbBi1.Text = "BI1";
            this.rdbBi1.UseVisualStyleBackColor = true;
            this.rdbBi1.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAi1
            // 
            this.rdbAi1.AutoSize = true;
            this.rdbAi1.Checked = true;
            this.rdbAi1.Location = new System.Drawing.Point(26, 3);
            this.rdbAi1.Name = "rdbAi1";
            this.rdbAi1.Size = new System.Drawing.Size(41, 16);
            this.rdbAi1.TabIndex = 25;
            this.rdbAi1.TabStop = true;
            this.rdbAi1.Text = "AI1";
            this.rdbAi1.UseVisualStyleBackColor = true;
            this.rdbAi1.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 12);
            this.label4.TabIndex = 24;
            this.label4.Text = "UI1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbBi0);
            this.panel1.Controls.Add(this.rdbAi0);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(6, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(104, 26);
            this.panel1.TabIndex = 37;
            // 
            // rdbBi0
            // 
            this.rdbBi0.AutoSize = true;
            this.rdbBi0.Location = new System.Drawing.Point(65, 3);
            this.rdbBi0.Name = "rdbBi0";
            this.rdbBi0.Size = new System.Drawing.Size(41, 16);
            this.rdbBi0.TabIndex = 26;
            this.rdbBi0.Text = "BI0";
            this.rdbBi0.UseVisualStyleBackColor = true;
            this.rdbBi0.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // rdbAi0
            // 
            this.rdbAi0.AutoSize = true;
            this.rdbAi0.Checked = true;
            this.rdbAi0.Location = new System.Drawing.Point(26, 3);
            this.rdbAi0.Name = "rdbAi0";
            this.rdbAi0.Size = new System.Drawing.Size(41, 16);
            this.rdbAi0.TabIndex = 25;
            this.rdbAi0.TabStop = true;
            this.rdbAi0.Text = "AI0";
            this.rdbAi0.UseVisualStyleBackColor = true;
            this.rdbAi0.CheckedChanged += new System.EventHandler(this.rdbAi0_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 12);
            this.label3.TabIndex = 24;
            this.label3.Text = "UI0";
            // 
            // gpbOnboard
            // 
            this.gpbOnboard.Controls.Add(this.panel1);
            this.gpbOnboard.Controls.Add(this.panel9);
            this.gpbOnboard.Controls.Add(this.panel2);
            this.gpbOnboard.Controls.Add(this.panel10);
            this.gpbOnboard.Controls.Add(this.panel4);
            this.gpbOnboard.Controls.Add(this.panel11);
            this.gpbOnboard.Controls.Add(this.panel3);
            this.gpbOnboard.Controls.Add(this.panel12);
            this.gpbOnboard.Controls.Add(this.panel8);
            this.gpbOnboard.Controls.Add(this.panel5);
            this.gpbOnboard.Controls.Add(this.panel7);
            this.gpbOnboard.Controls.Add(this.panel6);
            this.gpbOnboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbOnboard.Location = new System.Drawing.Point(0, 0);
            this.gpbOnboard.Name = "gpbOnboard";
            this.gpbOnboard.Size = new System.Drawing.Size(370, 170);
            this.gpbOnboard.TabIndex = 49;
            this.gpbOnboard.TabStop = false;
            this.gpbOnboard.Text = "Onboard I/O";
            // 
            // lannotraInternalIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpbOnboard);
            this.Name = "lannotraInternalIO";
            this.Size = new System.Drawing.Size(370, 170);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gpbOnboard.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private const int UiNb = 8;
        private const int BiNb = 8;
        private const int BoNb = 4;
        private const int UoNb = 4;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.RadioButton rdbBo3;
        private System.Windows.Forms.RadioButton rdbAo3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.RadioButton rdbBo2;
        private System.Windows.Forms.RadioButton rdbAo2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.RadioButton rdbBo1;
        private System.Windows.Forms.RadioButton rdbAo1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.RadioButton rdbBo0;
        private System.Windows.Forms.RadioButton rdbAo0;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton rdbBi7;
        private System.Windows.Forms.RadioButton rdbAi7;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton rdbBi6;
        private System.Windows.Forms.RadioButton rdbAi6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.RadioButton rdbBi5;
        private System.Windows.Forms.RadioButton rdbAi5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.RadioButton rdbBi4;
        private System.Windows.Forms.RadioButton rdbAi4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rdbBi3;
        private System.Windows.Forms.RadioButton rdbAi3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rdbBi2;
        private System.Windows.Forms.RadioButton rdbAi2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rdbBi1;
        private System.Windows.Forms.RadioButton rdbAi1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdbBi0;
        private System.Windows.Forms.RadioButton rdbAi0;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gpbOnboard;
        public System.Windows.Forms.ToolStripButton btnChange;
        private bool ioChanged = false;
        public bool IoChanged
        {
            get { return ioChanged; }
        }

        private void setChange()
        {
            if (btnChange != null && InitFlage == false)
            {
                btnChange.Enabled = true;
                ioChanged = true;
            }
        }
        #region language
        private void loadLang()
        {
            gpbOnboard.Text = Language.LangTools.GetString("sOnboard");
        }
        #endregion

        private bool InitFlage = true;
        private System.Windows.Forms.RadioButton[] uaiModes = new System.Windows.Forms.RadioButton[UiNb];
        private System.Windows.Forms.RadioButton[] ubiModes = new System.Windows.Forms.RadioButton[BiNb];
        private System.Windows.Forms.RadioButton[] uaoModes = new System.Windows.Forms.RadioButton[UoNb];
        private System.Windows.Forms.RadioButton[] uboModes = new System.Windows.Forms.RadioButton[BoNb];
        public lannotraInternalIO()
        {
            InitializeComponent();
            uaiModes[0] = this.rdbAi0;
            uaiModes[1] = this.rdbAi1;
            uaiModes[2] = this.rdbAi2;
            uaiModes[3] = this.rdbAi3;
            uaiModes[4] = this.rdbAi4;
            uaiModes[5] = this.rdbAi5;
            uaiModes[6] = this.rdbAi6;
            uaiModes[7] = this.rdbAi7;
            ubiModes[0] = this.rdbBi0;
            ubiModes[1] = this.rdbBi1;
            ubiModes[2] = this.rdbBi2;
            ubiModes[3] = this.rdbBi3;
            ubiModes[4] = this.rdbBi4;
            ubiModes[5] = this.rdbBi5;
            ubiModes[6] = this.rdbBi6;
            ubiModes[7] = this.rdbBi7;
            uaoModes[0] = this.rdbAo0;
            uaoModes[1] = this.rdbAo1;
            uaoModes[2] = this.rdbAo2;
            uaoModes[3] = this.rdbAo3;
            uboModes[0] = this.rdbBo0;
            uboModes[1] = this.rdbBo1;
            uboModes[2] = this.rdbBo2;
            uboModes[3] = this.rdbBo3;
            loadLang();
        }

        public IOV_Type[] IOs
        {
            get
            {
                IOV_Type[] v = new IOV_Type[UiNb + BiNb + BoNb + UoNb];
                for (int i = 0; i < UiNb; i++)
                {
                    if (uaiModes[i].Checked)
                        v[i] = IOV_Type.ai;
                    else
                        v[i] = IOV_Type.bi;
                }
                for (int i = 0; i < BiNb; i++)
                {
                    v[i + UiNb] = IOV_Type.bi;
                }
                for (int i = 0; i < UoNb; i++)
                {
                    if (uaoModes[i].Checked)
                        v[i + UiNb + BiNb] = IOV_Type.ao;
                    else
                        v[i + UiNb + BiNb] = IOV_Type.bo;
                }
                for (int i = 0; i < BoNb; i++)
                {
                    v[i + UiNb + BiNb + UoNb] = IOV_Type.bo;
                }
                return v;
            }
            set
            {
                InitFlage = true;
                if (value != null)
                {
                    for (int i = 0; i < value.Length && i < uaiModes.Length && i < UiNb; i++)
                    {
                        uaiModes[i].Checked = value[i] == IOV_Type.ai || value[i] == IOV_Type.ao;
                        ubiModes[i].Checked = !uaiModes[i].Checked;
                    }
                    if (value.Length > (UiNb + BiNb))
                        for (int i = 0; i < value.Length - UiNb - BiNb && i < uaoModes.Length && i < UoNb; i++)
                        {
                            uaoModes[i].Checked = value[(UiNb + BiNb) + i] == IOV_Type.ai || value[(UiNb + BiNb) + i] == IOV_Type.ao;
                            uboModes[i].Checked = !uaoModes[i].Checked;
                        }
                }
                InitFlage = false;
                ioChanged = false;
            }
        }
    }
}
