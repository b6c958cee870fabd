namespace BralaNex.Project
{
    partial class OpenProjectForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenProjectForm));
            this.btnEsc = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.rdbNewProject = new System.Windows.Forms.RadioButton();
            this.rdbOpenProject = new System.Windows.Forms.RadioButton();
            this.rdbOldProject = new System.Windows.Forms.RadioButton();
            this.cmbProjects = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.Location = new System.Drawing.Point(193, 105);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(75, 28);
            this.btnEsc.TabIndex = 5;
            this.btnEsc.Text = "Cancel";
            this.btnEsc.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(71, 105);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // rdbNewProject
            // 
            this.rdbNewProject.AutoSize = true;
            this.rdbNewProject.Location = new System.Drawing.Point(39, 22);
            this.rdbNewProject.Name = "rdbNewProject";
            this.rdbNewProject.Size = new System.Drawing.Size(71, 16);
            this.rdbNewProject.TabIndex = 6;
            this.rdbNewProject.Text = "新增專案";
            this.rdbNewProject.UseVisualStyleBackColor = true;
            // 
            // rdbOpenProject
            // 
            this.rdbOpenProject.AutoSize = true;
            this.rdbOpenProject.Checked = true;
            this.rdbOpenProject.Location = new System.Drawing.Point(39, 44);
            this.rdbOpenProject.Name = "rdbOpenProject";
            this.rdbOpenProject.Size = new System.Drawing.Size(95, 16);
            this.rdbOpenProject.TabIndex = 7;
            this.rdbOpenProject.TabStop = true;
            this.rdbOpenProject.Text = "開啟現有專案";
            this.rdbOpenProject.UseVisualStyleBackColor = true;
            // 
            // rdbOldProject
            // 
            this.rdbOldProject.AutoSize = true;
            this.rdbOldProject.Enabled = false;
            this.rdbOldProject.Location = new System.Drawing.Point(39, 66);
            this.rdbOldProject.Name = "rdbOldProject";
            this.rdbOldProject.Size = new System.Drawing.Size(107, 16);
            this.rdbOldProject.TabIndex = 8;
            this.rdbOldProject.Text = "近期使用的專案";
            this.rdbOldProject.UseVisualStyleBackColor = true;
            // 
            // cmbProjects
            // 
            this.cmbProjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProjects.FormattingEnabled = true;
            this.cmbProjects.Location = new System.Drawing.Point(161, 66);
            this.cmbProjects.Name = "cmbProjects";
            this.cmbProjects.Size = new System.Drawing.Size(154, 20);
            this.cmbProjects.TabIndex = 9;
            this.cmbProjects.Click += new System.EventHandler(this.cmbProjects_Click);
            // 
            // OpenProjectForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnEsc;
            this.ClientSize = new System.Drawing.Size(353, 158);
            this.Controls.Add(this.cmbProjects);
            this.Controls.Add(this.rdbOldProject);
            this.Controls.Add(this.rdbOpenProject);
            this.Controls.Add(this.rdbNewProject);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OpenProjectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "選擇專案開啟方式";
            this.Load += new System.EventHandler(this.OpenProjectForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnEsc;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.RadioButton rdbNewProject;
        private System.Windows.Forms.RadioButton rdbOpenProject;
        private System.Windows.Forms.RadioButton rdbOldProject;
        private System.Windows.Forms.ComboBox cmbProjects;
    }
}
