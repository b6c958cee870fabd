/*
 * Settings dialog for the network interface, device instance and UDP port, loaded from and saved
 * to XmlData. On load, it lists the interfaces reported by UDP_Server and preselects the saved
 * one. Pressing OK validates the choice and saves it. If no interface is chosen, the dialog stays
 * open through the Abort result that FormClosing cancels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaVia.RallaTra
{
    public class fmIBTSetup : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private NumericUpDown numDeviceInst;
        private NumericUpDown numPort;
        private Button btnOK;
        private Button btnCancel;
        private Label label3;
        private ComboBox cmbInterface;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fmIBTSetup));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numDeviceInst = new System.Windows.Forms.NumericUpDown();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbInterface = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numDeviceInst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Device Instance";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "UDP Port";
            // 
            // numDeviceInst
            // 
            this.numDeviceInst.Location = new System.Drawing.Point(123, 73);
            this.numDeviceInst.Maximum = new decimal(new int[] {
            4194302,
            0,
            0,
            0});
            this.numDeviceInst.Name = "numDeviceInst";
            this.numDeviceInst.Size = new System.Drawing.Size(120, 22);
            this.numDeviceInst.TabIndex = 2;
            this.numDeviceInst.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numDeviceInst.Value = new decimal(new int[] {
            4194302,
            0,
            0,
            0});
            // 
            // numPort
            // 
            this.numPort.Location = new System.Drawing.Point(123, 111);
            this.numPort.Maximum = new decimal(new int[] {
            65534,
            0,
            0,
            0});
            this.numPort.Name = "numPort";
            this.numPort.Size = new System.Drawing.Size(120, 22);
            this.numPort.TabIndex = 3;
            this.numPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numPort.Value = new decimal(new int[] {
            47808,
            0,
            0,
            0});
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(325, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(325, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "Interface";
            // 
            // cmbInterface
            // 
            this.cmbInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterface.FormattingEnabled = true;
            this.cmbInterface.Location = new System.Drawing.Point(53, 37);
            this.cmbInterface.Name = "cmbInterface";
            this.cmbInterface.Size = new System.Drawing.Size(347, 20);
            this.cmbInterface.TabIndex = 7;
            // 
            // fmIBTSetup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(439, 177);
            this.Controls.Add(this.cmbInterface);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numPort);
            this.Controls.Add(this.numDeviceInst);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fmIBTSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup";
            this.Load += new System.EventHandler(this.fmIBTSetup_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmIBTSetup_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numDeviceInst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public fmIBTSetup()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Overrides the title and button captions after the designer layout is built.
        /// </summary>
        public fmIBTSetup(string tip, string ok, string esc)
        {
            this.InitializeComponent();
            this.Text = tip;
            this.btnOK.Text = ok;
            this.btnCancel.Text = esc;
        }

        private void fmIBTSetup_Load(object sender, EventArgs e)
        {
            this.cmbInterface.Items.Clear();
            //获取网络接口信息
            string[] netinterface = UDP_Server.getInterface;
            if (netinterface != null)
            {
                foreach (string ip in netinterface)
                {
                    cmbInterface.Items.Add(ip);
                    // A partial text match is enough, and if several entries contain the saved
                    // text, the last one stays selected.
                    if ((XmlData.Interface != "") && ip.IndexOf(XmlData.Interface) >= 0)
                    {
                        cmbInterface.SelectedItem = ip;
                    }
                }
            }

            // The saved values must lie within the control limits (device instance up to 4194302,
            // port up to 65534), or assigning them throws.
            this.numDeviceInst.Value = new decimal(XmlData.DeviceInsatnce);
            this.numPort.Value = new decimal(XmlData.Port);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbInterface.SelectedItem == null)
            {
                MessageBox.Show("Select a interface!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Abort closes the modal dialog, but fmIBTSetup_FormClosing cancels that close, so
                // the user can pick an interface.
                DialogResult = DialogResult.Abort;
                return;
            }
            XmlData.Port = (ushort)numPort.Value;
            XmlData.DeviceInsatnce = (uint)numDeviceInst.Value;

            string Interface = (string)(cmbInterface.SelectedItem);
            // Only the text after the first ':' is saved, trimmed, so "name: value" is stored as
            // "value". Without a colon, IndexOf gives -1 and the whole entry is stored.
            XmlData.Interface = Interface.Substring(Interface.IndexOf(':') + 1).Trim();
            XmlData.Save();
        }

        private void fmIBTSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Abort)
            {
                e.Cancel = true;
            }
        }
    }
}
