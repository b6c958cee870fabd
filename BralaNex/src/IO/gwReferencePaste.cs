/*
 * Dialog that lets the user choose how three values change when pasting: a BACnet object number, a
 * slave address and a slave register or coil. Each checkbox enables its own panel, and the radio
 * buttons choose ++, +n, -n or =n. The number box is hidden while ++ is chosen. After the dialog
 * closes, the caller reads the choices from UID, Slave and RegCoil as short strings, each empty
 * when its checkbox is off.
 */
namespace BralaNex.IO
{
    using Language;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BralaNex.DDC;

    public class gwReferencePaste : Form
    {
        private Button btnCancel;
        private Button btnOk;
        private IContainer components;
        private CheckBox chkReg;
        private CheckBox chkSlave;
        private CheckBox chkUID;
        private NumericUpDown nudAddr;
        private NumericUpDown nudSlave;
        private NumericUpDown nudUID;
        private Panel pnlReg;
        private Panel pnlSlave;
        private Panel pnlUID;
        private RadioButton rdbRegAdd;
        private RadioButton rdbRegEqu;
        private RadioButton rdbRegInc;
        private RadioButton rdbRegSub;
        private RadioButton rdbSlaveAdd;
        private RadioButton rdbSlaveEqu;
        private RadioButton rdbSlaveInc;
        private RadioButton rdbSlaveSub;
        private RadioButton rdbUIDAdd;
        private RadioButton rdbUIDEqu;
        private RadioButton rdbUIDInc;
        private RadioButton rdbUIDSub;

        public gwReferencePaste()
        {
            this.InitializeComponent();
            this.Text = "Paste";
        }

        /// <summary>
        /// Uses the given caption instead of "Paste"; both constructors replace the caption set in
        /// InitializeComponent.
        /// </summary>
        public gwReferencePaste(string title)
        {
            this.InitializeComponent();
            this.Text = title;
        }

        /// <summary>
        /// Shared by all three checkboxes: after any change, OK is enabled only while at least one
        /// is checked, and each panel follows its own checkbox.
        /// </summary>
        private void chkSlave_CheckedChanged(object sender, EventArgs e)
        {
            this.btnOk.Enabled = this.chkReg.Checked || this.chkSlave.Checked || this.chkUID.Checked;
            this.pnlSlave.Enabled = this.chkSlave.Checked;
            this.pnlReg.Enabled = this.chkReg.Checked;
            this.pnlUID.Enabled = this.chkUID.Checked;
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
        /// Replaces the designer maximum of 499 on the object number box with DDC_Const.BV_Nb
        /// before the dialog is shown.
        /// </summary>
        private void gwReferencePaste_Load(object sender, EventArgs e)
        {
            this.loadLang();
            this.nudUID.Maximum = DDC_Const.BV_Nb;
        }

        /// <summary>
        /// Builds the layout: panels start disabled, each ++ button starts checked and each number
        /// box starts hidden. Ranges are 1 to 255 for the slave, 0 to 65535 for the register and 0
        /// to 499 for the object number. OK returns DialogResult.Yes, not OK, so callers must test
        /// for Yes.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkSlave = new CheckBox();
            this.pnlSlave = new Panel();
            this.rdbSlaveInc = new RadioButton();
            this.rdbSlaveSub = new RadioButton();
            this.rdbSlaveEqu = new RadioButton();
            this.rdbSlaveAdd = new RadioButton();
            this.nudSlave = new NumericUpDown();
            this.chkReg = new CheckBox();
            this.nudAddr = new NumericUpDown();
            this.pnlReg = new Panel();
            this.rdbRegInc = new RadioButton();
            this.rdbRegSub = new RadioButton();
            this.rdbRegEqu = new RadioButton();
            this.rdbRegAdd = new RadioButton();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.pnlUID = new Panel();
            this.rdbUIDInc = new RadioButton();
            this.rdbUIDSub = new RadioButton();
            this.rdbUIDEqu = new RadioButton();
            this.rdbUIDAdd = new RadioButton();
            this.nudUID = new NumericUpDown();
            this.chkUID = new CheckBox();
            this.pnlSlave.SuspendLayout();
            this.nudSlave.BeginInit();
            this.nudAddr.BeginInit();
            this.pnlReg.SuspendLayout();
            this.pnlUID.SuspendLayout();
            this.nudUID.BeginInit();
            base.SuspendLayout();
            this.chkSlave.AutoSize = true;
            this.chkSlave.Location = new Point(0x1b, 0x55);
            this.chkSlave.Name = "chkSlave";
            this.chkSlave.Size = new Size(0x4f, 0x10);
            this.chkSlave.TabIndex = 1;
            this.chkSlave.Text = "Slave Addr.";
            this.chkSlave.UseVisualStyleBackColor = true;
            this.chkSlave.CheckedChanged += new EventHandler(this.chkSlave_CheckedChanged);
            this.pnlSlave.Controls.Add(this.rdbSlaveInc);
            this.pnlSlave.Controls.Add(this.rdbSlaveSub);
            this.pnlSlave.Controls.Add(this.rdbSlaveEqu);
            this.pnlSlave.Controls.Add(this.rdbSlaveAdd);
            this.pnlSlave.Controls.Add(this.nudSlave);
            this.pnlSlave.Enabled = false;
            this.pnlSlave.Location = new Point(0x81, 0x4b);
            this.pnlSlave.Name = "pnlSlave";
            this.pnlSlave.Size = new Size(0xed, 0x27);
            this.pnlSlave.TabIndex = 2;
            this.rdbSlaveInc.AutoSize = true;
            this.rdbSlaveInc.Checked = true;
            this.rdbSlaveInc.Location = new Point(2, 12);
            this.rdbSlaveInc.Name = "rdbSlaveInc";
            this.rdbSlaveInc.Size = new Size(0x23, 0x10);
            this.rdbSlaveInc.TabIndex = 15;
            this.rdbSlaveInc.TabStop = true;
            this.rdbSlaveInc.Text = "++";
            this.rdbSlaveInc.UseVisualStyleBackColor = true;
            this.rdbSlaveInc.CheckedChanged += new EventHandler(this.rdbSlaveInc_CheckedChanged);
            this.rdbSlaveSub.AutoSize = true;
            this.rdbSlaveSub.Location = new Point(0x48, 12);
            this.rdbSlaveSub.Name = "rdbSlaveSub";
            this.rdbSlaveSub.Size = new Size(0x1b, 0x10);
            this.rdbSlaveSub.TabIndex = 5;
            this.rdbSlaveSub.Text = "-";
            this.rdbSlaveSub.UseVisualStyleBackColor = true;
            this.rdbSlaveEqu.AutoSize = true;
            this.rdbSlaveEqu.Location = new Point(0x67, 12);
            this.rdbSlaveEqu.Name = "rdbSlaveEqu";
            this.rdbSlaveEqu.Size = new Size(0x1d, 0x10);
            this.rdbSlaveEqu.TabIndex = 4;
            this.rdbSlaveEqu.Text = "=";
            this.rdbSlaveEqu.UseVisualStyleBackColor = true;
            this.rdbSlaveAdd.AutoSize = true;
            this.rdbSlaveAdd.Location = new Point(0x27, 12);
            this.rdbSlaveAdd.Name = "rdbSlaveAdd";
            this.rdbSlaveAdd.Size = new Size(0x1d, 0x10);
            this.rdbSlaveAdd.TabIndex = 3;
            this.rdbSlaveAdd.Text = "+";
            this.rdbSlaveAdd.UseVisualStyleBackColor = true;
            NumericUpDown nudSlave = this.nudSlave;
            Point point = new Point(0x8a, 9);
            nudSlave.Location = point;
            NumericUpDown numericUpDown3 = this.nudSlave;
            int[] bits = new int[] { 0xff, 0, 0, 0 };
            Decimal num = new Decimal(bits);
            numericUpDown3.Maximum = num;
            NumericUpDown num5 = this.nudSlave;
            bits = new int[] { 1, 0, 0, 0 };
            Decimal num2 = new Decimal(bits);
            num5.Minimum = num2;
            this.nudSlave.Name = "nudSlave";
            Size size = new Size(0x42, 0x16);
            this.nudSlave.Size = size;
            this.nudSlave.TabIndex = 3;
            this.nudSlave.TextAlign = HorizontalAlignment.Center;
            NumericUpDown nudSlave1 = this.nudSlave;
            bits = new int[] { 1, 0, 0, 0 };
            Decimal num3 = new Decimal(bits);
            nudSlave1.Value = num3;
            this.nudSlave.Visible = false;
            this.chkReg.AutoSize = true;
            this.chkReg.Location = new Point(0x1b, 130);
            this.chkReg.Name = "chkReg";
            this.chkReg.Size = new Size(0x5e, 0x10);
            this.chkReg.TabIndex = 5;
            this.chkReg.Text = "Slave Reg/Coil";
            this.chkReg.UseVisualStyleBackColor = true;
            this.chkReg.CheckedChanged += new EventHandler(this.chkSlave_CheckedChanged);
            NumericUpDown nudAddr = this.nudAddr;
            point = new Point(0x8a, 9);
            nudAddr.Location = point;
            NumericUpDown numericUpDown4 = this.nudAddr;
            bits = new int[] { 0xffff, 0, 0, 0 };
            Decimal num4 = new Decimal(bits);
            numericUpDown4.Maximum = num4;
            this.nudAddr.Name = "nudAddr";
            size = new Size(0x42, 0x16);
            this.nudAddr.Size = size;
            this.nudAddr.TabIndex = 7;
            this.nudAddr.TextAlign = HorizontalAlignment.Center;
            this.nudAddr.Visible = false;
            this.pnlReg.Controls.Add(this.rdbRegInc);
            this.pnlReg.Controls.Add(this.rdbRegSub);
            this.pnlReg.Controls.Add(this.rdbRegEqu);
            this.pnlReg.Controls.Add(this.rdbRegAdd);
            this.pnlReg.Controls.Add(this.nudAddr);
            this.pnlReg.Enabled = false;
            this.pnlReg.Location = new Point(0x81, 120);
            this.pnlReg.Name = "pnlReg";
            this.pnlReg.Size = new Size(0xed, 0x27);
            this.pnlReg.TabIndex = 8;
            this.rdbRegInc.AutoSize = true;
            this.rdbRegInc.Checked = true;
            this.rdbRegInc.Location = new Point(1, 9);
            this.rdbRegInc.Name = "rdbRegInc";
            this.rdbRegInc.Size = new Size(0x23, 0x10);
            this.rdbRegInc.TabIndex = 0x10;
            this.rdbRegInc.TabStop = true;
            this.rdbRegInc.Text = "++";
            this.rdbRegInc.UseVisualStyleBackColor = true;
            this.rdbRegInc.CheckedChanged += new EventHandler(this.rdbRegInc_CheckedChanged);
            this.rdbRegSub.AutoSize = true;
            this.rdbRegSub.Location = new Point(0x48, 12);
            this.rdbRegSub.Name = "rdbRegSub";
            this.rdbRegSub.Size = new Size(0x1b, 0x10);
            this.rdbRegSub.TabIndex = 5;
            this.rdbRegSub.Text = "-";
            this.rdbRegSub.UseVisualStyleBackColor = true;
            this.rdbRegEqu.AutoSize = true;
            this.rdbRegEqu.Location = new Point(0x67, 12);
            this.rdbRegEqu.Name = "rdbRegEqu";
            this.rdbRegEqu.Size = new Size(0x1d, 0x10);
            this.rdbRegEqu.TabIndex = 4;
            this.rdbRegEqu.Text = "=";
            this.rdbRegEqu.UseVisualStyleBackColor = true;
            this.rdbRegAdd.AutoSize = true;
            this.rdbRegAdd.Location = new Point(0x27, 12);
            this.rdbRegAdd.Name = "rdbRegAdd";
            this.rdbRegAdd.Size = new Size(0x1d, 0x10);
            this.rdbRegAdd.TabIndex = 3;
            this.rdbRegAdd.Text = "+";
            this.rdbRegAdd.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0xe4, 0xc3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x1c);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnOk.DialogResult = DialogResult.Yes;
            this.btnOk.Location = new Point(0x6a, 0xc3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x4b, 0x1c);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.pnlUID.Controls.Add(this.rdbUIDInc);
            this.pnlUID.Controls.Add(this.rdbUIDSub);
            this.pnlUID.Controls.Add(this.rdbUIDEqu);
            this.pnlUID.Controls.Add(this.rdbUIDAdd);
            this.pnlUID.Controls.Add(this.nudUID);
            this.pnlUID.Enabled = false;
            this.pnlUID.Location = new Point(0x81, 30);
            this.pnlUID.Name = "pnlUID";
            this.pnlUID.Size = new Size(0xed, 0x27);
            this.pnlUID.TabIndex = 12;
            this.rdbUIDInc.AutoSize = true;
            this.rdbUIDInc.Checked = true;
            this.rdbUIDInc.Location = new Point(2, 12);
            this.rdbUIDInc.Name = "rdbUIDInc";
            this.rdbUIDInc.Size = new Size(0x23, 0x10);
            this.rdbUIDInc.TabIndex = 6;
            this.rdbUIDInc.TabStop = true;
            this.rdbUIDInc.Text = "++";
            this.rdbUIDInc.UseVisualStyleBackColor = true;
            this.rdbUIDInc.CheckedChanged += new EventHandler(this.rdbUIDInc_CheckedChanged);
            this.rdbUIDSub.AutoSize = true;
            this.rdbUIDSub.Location = new Point(0x48, 12);
            this.rdbUIDSub.Name = "rdbUIDSub";
            this.rdbUIDSub.Size = new Size(0x1b, 0x10);
            this.rdbUIDSub.TabIndex = 5;
            this.rdbUIDSub.Text = "-";
            this.rdbUIDSub.UseVisualStyleBackColor = true;
            this.rdbUIDEqu.AutoSize = true;
            this.rdbUIDEqu.Location = new Point(0x67, 12);
            this.rdbUIDEqu.Name = "rdbUIDEqu";
            this.rdbUIDEqu.Size = new Size(0x1d, 0x10);
            this.rdbUIDEqu.TabIndex = 4;
            this.rdbUIDEqu.Text = "=";
            this.rdbUIDEqu.UseVisualStyleBackColor = true;
            this.rdbUIDAdd.AutoSize = true;
            this.rdbUIDAdd.Location = new Point(0x27, 12);
            this.rdbUIDAdd.Name = "rdbUIDAdd";
            this.rdbUIDAdd.Size = new Size(0x1d, 0x10);
            this.rdbUIDAdd.TabIndex = 3;
            this.rdbUIDAdd.Text = "+";
            this.rdbUIDAdd.UseVisualStyleBackColor = true;
            NumericUpDown nudUID = this.nudUID;
            point = new Point(0x8a, 9);
            nudUID.Location = point;
            NumericUpDown numericUpDown5 = this.nudUID;
            bits = new int[] { 0x1f3, 0, 0, 0 };
            Decimal num6 = new Decimal(bits);
            numericUpDown5.Maximum = num6;
            this.nudUID.Name = "nudUID";
            size = new Size(0x42, 0x16);
            this.nudUID.Size = size;
            this.nudUID.TabIndex = 3;
            this.nudUID.TextAlign = HorizontalAlignment.Center;
            NumericUpDown nudUID1 = this.nudUID;
            bits = new int[] { 1, 0, 0, 0 };
            Decimal num7 = new Decimal(bits);
            nudUID1.Value = num7;
            this.nudUID.Visible = false;
            this.chkUID.AutoSize = true;
            this.chkUID.Location = new Point(0x1b, 40);
            this.chkUID.Name = "chkUID";
            this.chkUID.Size = new Size(0x5f, 0x10);
            this.chkUID.TabIndex = 11;
            this.chkUID.Text = "BACnet Object";
            this.chkUID.UseVisualStyleBackColor = true;
            this.chkUID.CheckedChanged += new EventHandler(this.chkSlave_CheckedChanged);
            base.AcceptButton = this.btnOk;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            size = new Size(430, 0xf1);
            base.ClientSize = size;
            base.Controls.Add(this.pnlUID);
            base.Controls.Add(this.chkUID);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.pnlReg);
            base.Controls.Add(this.chkReg);
            base.Controls.Add(this.pnlSlave);
            base.Controls.Add(this.chkSlave);
            base.Name = "gwReferencePaste";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "參考貼上";
            base.Load += new EventHandler(this.gwReferencePaste_Load);
            this.pnlSlave.ResumeLayout(false);
            this.pnlSlave.PerformLayout();
            this.nudSlave.EndInit();
            this.nudAddr.EndInit();
            this.pnlReg.ResumeLayout(false);
            this.pnlReg.PerformLayout();
            this.pnlUID.ResumeLayout(false);
            this.pnlUID.PerformLayout();
            this.nudUID.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Overwrites the hard-coded Chinese button captions with LangTools strings.
        /// </summary>
        private void loadLang()
        {
            this.btnOk.Text = LangTools.GetString("sBtnOk");
            this.btnCancel.Text = LangTools.GetString("sCancel");
        }

        /// <summary>
        /// Only ++ needs no operand, so the number box shows for +, - and =.
        /// </summary>
        private void rdbRegInc_CheckedChanged(object sender, EventArgs e)
        {
            this.nudAddr.Visible = !this.rdbRegInc.Checked;
        }

        private void rdbSlaveInc_CheckedChanged(object sender, EventArgs e)
        {
            this.nudSlave.Visible = !this.rdbSlaveInc.Checked;
        }

        private void rdbUIDInc_CheckedChanged(object sender, EventArgs e)
        {
            this.nudUID.Visible = !this.rdbUIDInc.Checked;
        }

        /// <summary>
        /// Joins the chosen button's text with the box value, so + with 12 gives "+12", while ++
        /// gives "++" alone and the last branch covers =. Slave and UID follow the same rule.
        /// </summary>
        public string RegCoil
        {
            get
            {
                string str = "";
                if (this.chkReg.Checked)
                {
                    if (this.rdbRegInc.Checked)
                    {
                        str = this.rdbRegInc.Text;
                    }
                    else if (this.rdbRegAdd.Checked)
                    {
                        str = this.rdbRegAdd.Text + this.nudAddr.Value;
                    }
                    else if (this.rdbRegSub.Checked)
                    {
                        str = this.rdbRegSub.Text + this.nudAddr.Value;
                    }
                    else
                    {
                        str = this.rdbRegEqu.Text + this.nudAddr.Value;
                    }
                }
                return str;
            }
        }

        public string Slave
        {
            get
            {
                string str = "";
                if (this.chkSlave.Checked)
                {
                    if (this.rdbSlaveInc.Checked)
                    {
                        str = this.rdbSlaveInc.Text;
                    }
                    else if (this.rdbSlaveAdd.Checked)
                    {
                        str = this.rdbSlaveAdd.Text + this.nudSlave.Value;
                    }
                    else if (this.rdbSlaveSub.Checked)
                    {
                        str = this.rdbSlaveSub.Text + this.nudSlave.Value;
                    }
                    else
                    {
                        str = this.rdbSlaveEqu.Text + this.nudSlave.Value;
                    }
                }
                return str;
            }
        }

        public string UID
        {
            get
            {
                string str = "";
                if (this.chkUID.Checked)
                {
                    if (this.rdbUIDInc.Checked)
                    {
                        str = this.rdbUIDInc.Text;
                    }
                    else if (this.rdbUIDAdd.Checked)
                    {
                        str = this.rdbUIDAdd.Text + this.nudUID.Value;
                    }
                    else if (this.rdbUIDSub.Checked)
                    {
                        str = this.rdbUIDSub.Text + this.nudUID.Value;
                    }
                    else
                    {
                        str = this.rdbUIDEqu.Text + this.nudUID.Value;
                    }
                }
                return str;
            }
        }
    }
}
