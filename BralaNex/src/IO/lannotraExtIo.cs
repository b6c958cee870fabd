/*
 * Panel for choosing the module type on two expansion addresses and the Modbus baud rates of two
 * serial ports. The constructor refills both address lists from lannotraModule, offering on
 * address 2 only modules that CanInPort2 accepts, and selects 9600 for both rates. setIO loads
 * saved settings while InitFlage suppresses change tracking. After that, a user pick on either
 * address enables btnChange and sets PortChanged. Module_Types, MasterBPS and SlaveBPS read the
 * current choices back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BralaNex.IO
{
    public class lannotraExtIo : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox rpbExtIO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox CmbPort1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox CmbPort2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbSlave;
        private System.Windows.Forms.ComboBox cmbMaster;
        /// <summary>
        /// Assigned by the owner; while it is null, setChange neither enables it nor records a
        /// change.
        /// </summary>
        public System.Windows.Forms.ToolStripButton btnChange;       //當連接埠改變, 改變它的致能或不致能
        private bool portChanged = false;    //當port改變, 此值為真
        /// <summary>
        /// Starts true, so selections made before the first setIO do not count as user changes;
        /// only setIO clears it.
        /// </summary>
        private bool InitFlage = true;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.rpbExtIO = new System.Windows.Forms.GroupBox();
            this.cmbSlave = new System.Windows.Forms.ComboBox();
            this.cmbMaster = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.CmbPort1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CmbPort2 = new System.Windows.Forms.ComboBox();
            this.rpbExtIO.SuspendLayout();
            this.SuspendLayout();
            // 
            // rpbExtIO
            // 
            this.rpbExtIO.Controls.Add(this.cmbSlave);
            this.rpbExtIO.Controls.Add(this.cmbMaster);
            this.rpbExtIO.Controls.Add(this.label6);
            this.rpbExtIO.Controls.Add(this.label4);
            this.rpbExtIO.Controls.Add(this.label3);
            this.rpbExtIO.Controls.Add(this.label5);
            this.rpbExtIO.Controls.Add(this.label1);
            this.rpbExtIO.Controls.Add(this.CmbPort1);
            this.rpbExtIO.Controls.Add(this.label2);
            this.rpbExtIO.Controls.Add(this.CmbPort2);
            this.rpbExtIO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rpbExtIO.Location = new System.Drawing.Point(0, 0);
            this.rpbExtIO.Name = "rpbExtIO";
            this.rpbExtIO.Size = new System.Drawing.Size(198, 170);
            this.rpbExtIO.TabIndex = 0;
            this.rpbExtIO.TabStop = false;
            this.rpbExtIO.Text = "Expansion";
            // 
            // cmbSlave
            // 
            this.cmbSlave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSlave.FormattingEnabled = true;
            this.cmbSlave.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbSlave.Location = new System.Drawing.Point(76, 131);
            this.cmbSlave.Name = "cmbSlave";
            this.cmbSlave.Size = new System.Drawing.Size(114, 20);
            this.cmbSlave.TabIndex = 28;
            // 
            // cmbMaster
            // 
            this.cmbMaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMaster.FormattingEnabled = true;
            this.cmbMaster.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbMaster.Location = new System.Drawing.Point(76, 109);
            this.cmbMaster.Name = "cmbMaster";
            this.cmbMaster.Size = new System.Drawing.Size(114, 20);
            this.cmbMaster.TabIndex = 27;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label6.Location = new System.Drawing.Point(5, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(126, 12);
            this.label6.TabIndex = 26;
            this.label6.Text = "MODBUS Baudrate(BPS)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label4.Location = new System.Drawing.Point(10, 133);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 12);
            this.label4.TabIndex = 25;
            this.label4.Text = "COM1(HMI)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label3.Location = new System.Drawing.Point(10, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 12);
            this.label3.TabIndex = 24;
            this.label3.Text = "COM0(I/O)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label5.Location = new System.Drawing.Point(5, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 12);
            this.label5.TabIndex = 20;
            this.label5.Text = "I/O modules (COM0)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Location = new System.Drawing.Point(10, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "Address 1";
            // 
            // CmbPort1
            // 
            this.CmbPort1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPort1.FormattingEnabled = true;
            this.CmbPort1.Items.AddRange(new object[] {
            "DI",
            "DO",
            "DI/DO"});
            this.CmbPort1.Location = new System.Drawing.Point(76, 37);
            this.CmbPort1.Name = "CmbPort1";
            this.CmbPort1.Size = new System.Drawing.Size(114, 20);
            this.CmbPort1.TabIndex = 21;
            this.CmbPort1.SelectedIndexChanged += new System.EventHandler(this.CmbPort1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Location = new System.Drawing.Point(10, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 12);
            this.label2.TabIndex = 22;
            this.label2.Text = "Address 2";
            // 
            // CmbPort2
            // 
            this.CmbPort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPort2.FormattingEnabled = true;
            this.CmbPort2.Items.AddRange(new object[] {
            "DI",
            "DO",
            "DI/DO"});
            this.CmbPort2.Location = new System.Drawing.Point(76, 59);
            this.CmbPort2.Name = "CmbPort2";
            this.CmbPort2.Size = new System.Drawing.Size(114, 20);
            this.CmbPort2.TabIndex = 23;
            this.CmbPort2.SelectedIndexChanged += new System.EventHandler(this.CmbPort1_SelectedIndexChanged);
            // 
            // lannotraExtIo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rpbExtIO);
            this.Name = "lannotraExtIo";
            this.Size = new System.Drawing.Size(198, 170);
            this.rpbExtIO.ResumeLayout(false);
            this.rpbExtIO.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public bool PortChanged
        {
            get
            {
                return portChanged;
            }
        }

        /// <summary>
        /// 當連接埠改變時
        /// </summary>
        private void setChange()
        {
            // Only the address lists call this, so baud rate changes are never tracked.
            if (btnChange != null && !InitFlage)
            {
                btnChange.Enabled = true;
                portChanged = true;
            }
        }

        /// <summary>
        /// load the language
        /// </summary>
        private void loadLang()
        {
            rpbExtIO.Text = Language.LangTools.GetString("sExpansion");
        }

        public lannotraExtIo()
        {
            InitializeComponent();
            string[] name = lannotraModule.ModuleNames;
            // Drops the designer's placeholder items before filling both lists from ModuleNames.
            CmbPort1.Items.Clear();
            CmbPort2.Items.Clear();
            foreach (string nm in name)
            {
                CmbPort1.Items.Add(nm);
                if (lannotraModule.CanInPort2(lannotraModule.NameToEnum(nm)))
                    CmbPort2.Items.Add(nm);
            }
            cmbMaster.SelectedItem = "9600";
            cmbSlave.SelectedItem = "9600";
            loadLang();
        }

        public lannotraModule.enmModule[] Module_Types
        {
            get
            {
                // Index 0 is address 1 and index 1 is address 2, the same order setIO expects.
                return new lannotraModule.enmModule[] { lannotraModule.NameToEnum((string)CmbPort1.SelectedItem), 
                    lannotraModule.NameToEnum((string)CmbPort2.SelectedItem) };
            }
        }

        public int MasterBPS
        {
            get
            {
                // No selection or unparsable text falls back to 9600; SlaveBPS follows the same
                // rule.
                if (cmbMaster.SelectedItem == null)
                    return 9600;
                int baudrate;
                if (int.TryParse((string)cmbMaster.SelectedItem, out baudrate))
                    return baudrate;
                return 9600;
            }
        }

        public int SlaveBPS
        {
            get
            {
                if (cmbSlave.SelectedItem == null)
                    return 9600;
                int baudrate;
                if (int.TryParse((string)cmbSlave.SelectedItem, out baudrate))
                    return baudrate;
                return 9600;
            }
        }

        /// <summary>
        /// 當CmbPort1改變
        /// </summary>
        private void SetMdChange()
        {

            // Does nothing while address 2 has no selection. Otherwise it disables address 2, and
            // selects the None module's name there, when address 1's module rules it out.
            if (CmbPort2.SelectedItem != null)
            {
                lannotraModule.enmModule module1 = lannotraModule.NameToEnum((string)CmbPort1.SelectedItem);
                CmbPort2.Enabled = lannotraModule.CanInPort2(module1);
                if (!CmbPort2.Enabled)
                    CmbPort2.SelectedItem = lannotraModule.EnumToName(lannotraModule.enmModule.None);
            }
        }

        public void setIO(lannotraModule.enmModule[] data, int master, int slave)
        {
            // Set first, so the SelectedIndexChanged events raised by the assignments below skip
            // setChange.
            InitFlage = true;
            // Module selections are applied only for an array of exactly two; otherwise they stay
            // as they are.
            if (data != null && data.Length == 2)
            {
                CmbPort1.SelectedItem = lannotraModule.EnumToName(data[0]);
                CmbPort2.SelectedItem = lannotraModule.EnumToName(data[1]);
                SetMdChange();
            }
            cmbSlave.SelectedItem = slave.ToString();
            cmbMaster.SelectedItem = master.ToString();
            // Restores 9600 when no rate ends up selected.
            if(cmbMaster.SelectedItem == null)
                cmbMaster.SelectedItem = "9600";
            if(cmbSlave.SelectedItem == null)
                cmbSlave.SelectedItem = "9600";
            // Loaded values count as unchanged until the user picks again.
            InitFlage = false;
            portChanged = false;
        }

        /// <summary>
        /// Handles both address lists and records the change before SetMdChange adjusts address 2.
        /// </summary>
        private void CmbPort1_SelectedIndexChanged(object sender, EventArgs e)
        {
            setChange();
            SetMdChange();
        }
    }
}
