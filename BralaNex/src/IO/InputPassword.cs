/*
 * A modal dialog that collects an eight-digit numeric password and hands it back through Password.
 * The constructor seeds the value and decides whether the no-password checkbox is offered.
 * btnOk_Click validates the entry and either stores it or shows an error and forces a Cancel
 * result. The stored value is 0 when no password is chosen, and any other stored value lies
 * between 1 and 99999999.
 */
namespace BralaNex.IO
{
    using BralaNex;
    using Language;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class InputPassword : Form
    {
        private Button btnCancel;
        private Button btnOk;
        private CheckBox chkNoPassword;
        private IContainer components;
        private Label lblPassword;
        private MaskedTextBox mtbPassword;
        private int password;
        private Timer timer1;

        public InputPassword(int pw, bool hadNoPasswordMode)
        {
            this.InitializeComponent();
            // 0x5f5e0ff is 99999999, the largest value the eight-digit mask can hold; a pw outside
            // 1..99999999 leaves password at 0.
            if ((pw >= 1) && (pw <= 0x5f5e0ff))
            {
                this.password = pw;
            }
            this.chkNoPassword.Visible = hadNoPasswordMode;
            if (hadNoPasswordMode)
            {
                this.chkNoPassword.Checked = this.password == 0;
                base.Text = LangTools.GetString("sInputPasswordOrNull");
            }
            else
            {
                this.mtbPassword.Enabled = true;
                base.Text = LangTools.GetString("sInputLicenseGenPassword");
            }
            // Pads to the mask width, so 42 shows as 00000042 and 0 as 00000000.
            this.mtbPassword.Text = this.password.ToString().PadLeft(8, '0');
            // The textbox is editable whenever the checkbox is hidden, and otherwise only while it
            // is unchecked; chkNoPassword_CheckedChanged reapplies the same rule.
            this.mtbPassword.Enabled = !this.chkNoPassword.Checked || !hadNoPasswordMode;
        }

        /// <summary>
        /// Clicking Ok closes with the designer's DialogResult.Yes unless passwordFault switches it
        /// to Cancel. An empty entry fails TryParse, and 00000000 parses to 0, which is below the
        /// range; both take the fault path, and password keeps its previous value.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            int pw;
            if (this.chkNoPassword.Checked && this.chkNoPassword.Visible)
            {
                this.password = 0;
            }
            else if (int.TryParse(this.mtbPassword.Text, out pw))
            {
                if ((pw >= 1) && (pw <= 0x5f5e0ff))
                {
                    this.password = pw;
                }
                else
                {
                    this.passwordFault();
                }
            }
            else
            {
                this.passwordFault();
            }
        }

        private void chkNoPassword_CheckedChanged(object sender, EventArgs e)
        {
            this.mtbPassword.Enabled = !this.chkNoPassword.Checked || !this.chkNoPassword.Visible;
            if (this.mtbPassword.Enabled)
            {
                this.mtbPassword.Focus();
                this.mtbPassword.SelectAll();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// loadLang replaces the captions set here on Load, and the constructor replaces the title.
        /// Ok and Cancel are the accept and cancel buttons, so Enter and Escape close the dialog
        /// with Yes and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InputPassword));
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.timer1 = new Timer(this.components);
            this.mtbPassword = new MaskedTextBox();
            this.lblPassword = new Label();
            this.chkNoPassword = new CheckBox();
            base.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0xcd, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x1c);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnOk.DialogResult = DialogResult.Yes;
            this.btnOk.Location = new Point(0x69, 90);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x4b, 0x1c);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.timer1.Enabled = true;
            this.timer1.Interval = 0x3e8;
            this.mtbPassword.Enabled = false;
            this.mtbPassword.Location = new Point(0x8b, 0x1e);
            this.mtbPassword.Mask = "00000000";
            this.mtbPassword.Name = "mtbPassword";
            this.mtbPassword.PasswordChar = '*';
            this.mtbPassword.Size = new Size(0xa4, 0x16);
            this.mtbPassword.TabIndex = 0;
            this.mtbPassword.TextAlign = HorizontalAlignment.Center;
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(0x4d, 0x21);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(0x38, 12);
            this.lblPassword.TabIndex = 10;
            this.lblPassword.Text = "程式密碼:";
            this.chkNoPassword.AutoSize = true;
            this.chkNoPassword.Checked = true;
            this.chkNoPassword.CheckState = CheckState.Checked;
            this.chkNoPassword.Location = new Point(0x4f, 0x3a);
            this.chkNoPassword.Name = "chkNoPassword";
            this.chkNoPassword.Size = new Size(60, 0x10);
            this.chkNoPassword.TabIndex = 1;
            this.chkNoPassword.Text = "無密碼";
            this.chkNoPassword.UseVisualStyleBackColor = true;
            this.chkNoPassword.CheckedChanged += new EventHandler(this.chkNoPassword_CheckedChanged);
            base.AcceptButton = this.btnOk;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x188, 0x92);
            base.Controls.Add(this.chkNoPassword);
            base.Controls.Add(this.lblPassword);
            base.Controls.Add(this.mtbPassword);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "InputPassword";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "請輸入控制器內密碼數值，或選擇『無密碼』";
            base.Load += new EventHandler(this.InputPassword_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void InputPassword_Load(object sender, EventArgs e)
        {
            this.mtbPassword.SelectAll();
            this.loadLang();
        }

        private void loadLang()
        {
            this.lblPassword.Text = LangTools.GetString("sPassword");
            this.btnOk.Text = LangTools.GetString("sBtnOk");
            this.btnCancel.Text = LangTools.GetString("sCancel");
            this.chkNoPassword.Text = LangTools.GetString("sNoPassword");
        }

        private void passwordFault()
        {
            MessageBox.Show(LangTools.GetString("sPasswordRange"), LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            this.DialogResult = DialogResult.Cancel;
        }

        public int Password
        {
            get
            {
                return this.password;
            }
        }
    }
}
