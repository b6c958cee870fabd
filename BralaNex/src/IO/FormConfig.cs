/*
 * Finds devices on the network over UDP, lets the user pick one from a toolbar drop-down, shows
 * its network settings and writes new ones back. A search runs askWhoIs on a worker thread, which
 * stores the reply list in the drop-down's Tag, while a 300 ms timer counts down and then fills
 * the drop-down from that list; a manual IP lookup adds to the same list. Selecting an entry
 * copies that device's settings into the edit controls, and any edit enables the confirm button.
 * Confirming checks the input before sending it, after which a restart can be sent. Typing
 * "editmode" as the IP switches the form to writing a MAC address instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using BralaNex.UcpClient;
using System.Threading;
using Help;
using BralaNex.Utility;

namespace BralaNex.IO
{
    /// <summary>
    /// Config窗体
    /// 绝大部分都是从
    /// 原VB中拷贝过来的
    /// 部分已经被修改
    /// </summary>
    public class FormConfig : Form
    {
        /// <summary>
        /// Owns timer1, so disposing the form through Dispose also disposes the timer.
        /// </summary>
        private IContainer components;
        private Button btnRestart;
        private TextBox lblMAC;
        private TextBox lblUniqueID;
        private Panel pnlEditMode;
        private Label lblMask;
        private TextBox txtMask;
        private Label lblGateway;
        private TextBox txtgateway;
        private NumericUpDown numTcpPort;
        private Label lblPort;
        private Button btnWrite;
        private Label lblDeviceInsatnce;
        private TextBox txtIP;
        private Label lblIP;
        private CheckBox chkDHCP;
        private ToolStrip tsConfig;
        private ToolStripButton tsbFresh;
        private ToolStripComboBox tscbDDC32e;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tssLabel;
        /// <summary>
        /// Ticks every 300 ms while a search is running; each tick lowers FindDDC32eTimer by one.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private NumericUpDown numDeviceInsatnce;
        private TextBox txtMAC;
        private ToolStripButton tsbKeyInIP;
        private Panel panel1;

        /// <summary>
        /// Worker thread that runs the broadcast search; the form checks it on closing.
        /// </summary>
        Thread UdpSendThread;
        /// <summary>
        /// Number of timer ticks left in the current search; zero means no search is running, and
        /// doFindDDC32e uses it to refuse a second search.
        /// </summary>
        int FindDDC32eTimer = 0;
        /// <summary>
        /// Hostname of the device last matched by getHostname, or empty when nothing is selected.
        /// </summary>
        string _hostname = "";
        /// <summary>
        /// Port of the selected device, copied from its search reply in getHostname.
        /// </summary>
        int _port = 502;

        public FormConfig()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. panel1 starts disabled until a device is selected, and the write
        /// and restart buttons start disabled. The mask, gateway, port, device instance and DHCP
        /// controls all share Config_ValueChanged, so any edit there enables the write button.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormConfig));
            btnRestart = new Button();
            lblMAC = new TextBox();
            lblUniqueID = new TextBox();
            pnlEditMode = new Panel();
            lblMask = new Label();
            txtMask = new TextBox();
            lblGateway = new Label();
            txtgateway = new TextBox();
            numTcpPort = new NumericUpDown();
            lblPort = new Label();
            btnWrite = new Button();
            lblDeviceInsatnce = new Label();
            txtIP = new TextBox();
            lblIP = new Label();
            chkDHCP = new CheckBox();
            tsConfig = new ToolStrip();
            tsbKeyInIP = new ToolStripButton();
            tsbFresh = new ToolStripButton();
            tscbDDC32e = new ToolStripComboBox();
            statusStrip1 = new StatusStrip();
            tssLabel = new ToolStripStatusLabel();
            timer1 = new System.Windows.Forms.Timer(components);
            numDeviceInsatnce = new NumericUpDown();
            txtMAC = new TextBox();
            panel1 = new Panel();
            pnlEditMode.SuspendLayout();
            ((ISupportInitialize)numTcpPort).BeginInit();
            tsConfig.SuspendLayout();
            statusStrip1.SuspendLayout();
            ((ISupportInitialize)numDeviceInsatnce).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRestart
            // 
            btnRestart.Enabled = false;
            btnRestart.Location = new Point(102, 276);
            btnRestart.Name = "btnRestart";
            btnRestart.Size = new Size(75, 23);
            btnRestart.TabIndex = 28;
            btnRestart.Text = "重啟";
            btnRestart.UseVisualStyleBackColor = true;
            btnRestart.Click += new EventHandler(btnRestart_Click);
            // 
            // lblMAC
            // 
            lblMAC.BackColor = SystemColors.ControlLightLight;
            lblMAC.BorderStyle = BorderStyle.None;
            lblMAC.ForeColor = Color.SlateGray;
            lblMAC.Location = new Point(130, 35);
            lblMAC.Name = "lblMAC";
            lblMAC.ReadOnly = true;
            lblMAC.Size = new Size(179, 15);
            lblMAC.TabIndex = 27;
            lblMAC.Text = "--";
            // 
            // lblUniqueID
            // 
            lblUniqueID.BackColor = SystemColors.ControlLightLight;
            lblUniqueID.BorderStyle = BorderStyle.None;
            lblUniqueID.ForeColor = Color.LightSkyBlue;
            lblUniqueID.Location = new Point(3, 3);
            lblUniqueID.Name = "lblUniqueID";
            lblUniqueID.ReadOnly = true;
            lblUniqueID.Size = new Size(306, 15);
            lblUniqueID.TabIndex = 26;
            lblUniqueID.Text = "--";
            // 
            // pnlEditMode
            // 
            pnlEditMode.Controls.Add(lblMask);
            pnlEditMode.Controls.Add(txtMask);
            pnlEditMode.Controls.Add(lblGateway);
            pnlEditMode.Controls.Add(txtgateway);
            pnlEditMode.Controls.Add(numTcpPort);
            pnlEditMode.Controls.Add(lblPort);
            pnlEditMode.Location = new Point(25, 137);
            pnlEditMode.Name = "pnlEditMode";
            pnlEditMode.Size = new Size(281, 112);
            pnlEditMode.TabIndex = 25;
            // 
            // lblMask
            // 
            lblMask.AutoSize = true;
            lblMask.Location = new Point(12, 10);
            lblMask.Name = "lblMask";
            lblMask.Size = new Size(30, 12);
            lblMask.TabIndex = 3;
            lblMask.Text = "Mask";
            // 
            // txtMask
            // 
            txtMask.Location = new Point(105, 7);
            txtMask.Name = "txtMask";
            txtMask.Size = new Size(149, 22);
            txtMask.TabIndex = 4;
            txtMask.TextAlign = HorizontalAlignment.Center;
            txtMask.TextChanged += new EventHandler(Config_ValueChanged);
            // 
            // lblGateway
            // 
            lblGateway.AutoSize = true;
            lblGateway.Location = new Point(12, 48);
            lblGateway.Name = "lblGateway";
            lblGateway.Size = new Size(45, 12);
            lblGateway.TabIndex = 5;
            lblGateway.Text = "Gateway";
            // 
            // txtgateway
            // 
            txtgateway.Location = new Point(105, 45);
            txtgateway.Name = "txtgateway";
            txtgateway.Size = new Size(149, 22);
            txtgateway.TabIndex = 6;
            txtgateway.TextAlign = HorizontalAlignment.Center;
            txtgateway.TextChanged += new EventHandler(Config_ValueChanged);
            // 
            // numTcpPort
            // 
            numTcpPort.Location = new Point(105, 83);
            numTcpPort.Maximum = new decimal(new int[] { 65534, 0, 0, 0 });
            numTcpPort.Name = "numTcpPort";
            numTcpPort.Size = new Size(149, 22);
            numTcpPort.TabIndex = 11;
            numTcpPort.TextAlign = HorizontalAlignment.Center;
            numTcpPort.Value = new decimal(new int[] { 47808, 0, 0, 0 });
            numTcpPort.ValueChanged += new EventHandler(Config_ValueChanged);
            // 
            // lblPort
            // 
            lblPort.AutoSize = true;
            lblPort.Location = new Point(12, 86);
            lblPort.Name = "lblPort";
            lblPort.Size = new Size(49, 12);
            lblPort.TabIndex = 7;
            lblPort.Text = "UDP Port";
            // 
            // btnWrite
            // 
            btnWrite.Enabled = false;
            btnWrite.Location = new Point(197, 276);
            btnWrite.Name = "btnWrite";
            btnWrite.Size = new Size(75, 23);
            btnWrite.TabIndex = 24;
            btnWrite.Text = "確認";
            btnWrite.UseVisualStyleBackColor = true;
            btnWrite.Click += new EventHandler(btnWrite_Click);
            // 
            // lblDeviceInsatnce
            // 
            lblDeviceInsatnce.AutoSize = true;
            lblDeviceInsatnce.Location = new Point(37, 69);
            lblDeviceInsatnce.Name = "lblDeviceInsatnce";
            lblDeviceInsatnce.Size = new Size(78, 12);
            lblDeviceInsatnce.TabIndex = 22;
            lblDeviceInsatnce.Text = "Device Instance";
            // 
            // txtIP
            // 
            txtIP.Location = new Point(130, 104);
            txtIP.Name = "txtIP";
            txtIP.Size = new Size(149, 22);
            txtIP.TabIndex = 21;
            txtIP.TextAlign = HorizontalAlignment.Center;
            txtIP.TextChanged += new EventHandler(txtIP_TextChanged);
            // 
            // lblIP
            // 
            lblIP.AutoSize = true;
            lblIP.Location = new Point(37, 107);
            lblIP.Name = "lblIP";
            lblIP.Size = new Size(55, 12);
            lblIP.TabIndex = 20;
            lblIP.Text = "IP Address";
            // 
            // chkDHCP
            // 
            chkDHCP.AutoSize = true;
            chkDHCP.Location = new Point(36, 34);
            chkDHCP.Name = "chkDHCP";
            chkDHCP.Size = new Size(54, 16);
            chkDHCP.TabIndex = 19;
            chkDHCP.Text = "DHCP";
            chkDHCP.UseVisualStyleBackColor = true;
            chkDHCP.CheckStateChanged += new EventHandler(Config_ValueChanged);
            // 
            // tsConfig
            // 
            tsConfig.BackColor = SystemColors.Control;
            tsConfig.Items.AddRange(new ToolStripItem[] { tsbKeyInIP, tsbFresh, tscbDDC32e });
            tsConfig.Location = new Point(0, 0);
            tsConfig.Name = "tsConfig";
            tsConfig.Size = new Size(346, 29);
            tsConfig.TabIndex = 29;
            tsConfig.Text = "toolStrip2";
            // 
            // tsbKeyInIP
            // 
            tsbKeyInIP.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbKeyInIP.Image = (Image)resources.GetObject("tsbKeyInIP.Image");
            tsbKeyInIP.ImageTransparentColor = Color.Magenta;
            tsbKeyInIP.Name = "tsbKeyInIP";
            tsbKeyInIP.Padding = new Padding(0, 0, 0, 6);
            tsbKeyInIP.Size = new Size(23, 26);
            tsbKeyInIP.Text = "手動輸入";
            tsbKeyInIP.ToolTipText = "手動輸入";
            tsbKeyInIP.Click += new EventHandler(tsbKeyInIP_Click);
            // 
            // tsbFresh
            // 
            tsbFresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbFresh.Image = (Image)resources.GetObject("tsbFresh.Image");
            tsbFresh.ImageTransparentColor = Color.Magenta;
            tsbFresh.Name = "tsbFresh";
            tsbFresh.Size = new Size(23, 26);
            tsbFresh.Text = "Refresh";
            tsbFresh.Click += new EventHandler(tsbFresh_Click);
            // 
            // tscbDDC32e
            // 
            tscbDDC32e.Name = "tscbDDC32e";
            tscbDDC32e.Size = new Size(160, 29);
            tscbDDC32e.SelectedIndexChanged += new EventHandler(tscbDDC32e_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { tssLabel });
            statusStrip1.Location = new Point(0, 347);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(346, 22);
            statusStrip1.TabIndex = 30;
            statusStrip1.Text = "statusStrip1";
            // 
            // tssLabel
            // 
            tssLabel.BackColor = Color.Transparent;
            tssLabel.Name = "tssLabel";
            tssLabel.Size = new Size(13, 17);
            tssLabel.Text = "--";
            // 
            // timer1
            // 
            timer1.Interval = 300;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // numDeviceInsatnce
            // 
            numDeviceInsatnce.Location = new Point(130, 67);
            numDeviceInsatnce.Maximum = new decimal(new int[] { 65534, 0, 0, 0 });
            numDeviceInsatnce.Name = "numDeviceInsatnce";
            numDeviceInsatnce.Size = new Size(149, 22);
            numDeviceInsatnce.TabIndex = 31;
            numDeviceInsatnce.TextAlign = HorizontalAlignment.Center;
            numDeviceInsatnce.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            numDeviceInsatnce.ValueChanged += new EventHandler(Config_ValueChanged);
            // 
            // txtMAC
            // 
            txtMAC.Location = new Point(130, 67);
            txtMAC.Name = "txtMAC";
            txtMAC.Size = new Size(149, 22);
            txtMAC.TabIndex = 32;
            txtMAC.TextAlign = HorizontalAlignment.Center;
            txtMAC.Visible = false;
            txtMAC.TextChanged += new EventHandler(txtMAC_TextChanged);
            // 
            // panel1
            // 
            panel1.Controls.Add(lblUniqueID);
            panel1.Controls.Add(txtMAC);
            panel1.Controls.Add(chkDHCP);
            panel1.Controls.Add(numDeviceInsatnce);
            panel1.Controls.Add(lblIP);
            panel1.Controls.Add(txtIP);
            panel1.Controls.Add(lblDeviceInsatnce);
            panel1.Controls.Add(btnRestart);
            panel1.Controls.Add(btnWrite);
            panel1.Controls.Add(lblMAC);
            panel1.Controls.Add(pnlEditMode);
            panel1.Dock = DockStyle.Fill;
            panel1.Enabled = false;
            panel1.Location = new Point(0, 29);
            panel1.Name = "panel1";
            panel1.Size = new Size(346, 318);
            panel1.TabIndex = 33;
            // 
            // FormConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(346, 369);
            this.Controls.Add(panel1);
            this.Controls.Add(statusStrip1);
            this.Controls.Add(tsConfig);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DDC Network Setup";
            this.Load += new EventHandler(FormConfig_Load);
            this.FormClosing += new FormClosingEventHandler(FormConfig_FormClosing);
            pnlEditMode.ResumeLayout(false);
            pnlEditMode.PerformLayout();
            ((ISupportInitialize)numTcpPort).EndInit();
            tsConfig.ResumeLayout(false);
            tsConfig.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((ISupportInitialize)numDeviceInsatnce).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs on UdpSendThread: broadcasts a who-is request and stores the reply list in the
        /// drop-down's Tag, which timer1_Tick reads once the countdown ends.
        /// </summary>
        void FindDDC32e()
        {
            //開始尋找
            ezUdpClient UDPclient = new ezUdpClient();
            UDPclient.askWhoIs();
            tscbDDC32e.Tag = UDPclient.IAM_List;
        }

        /// <summary>
        /// ip扫描DDC
        /// </summary>
        /// <param name="ip"></param>
        public void FindDDC32e(string ip)
        {
            //開始尋找
            ezUdpClient UDPclient = new ezUdpClient();
            // Asks one address directly; a null result means no device answered at that IP.
            DDC32eFinder data = UDPclient.askWhoIsIP(ip);
            if (data != null)
            {
                List<DDC32eFinder> dd;
                if (tscbDDC32e.Tag is List<DDC32eFinder>)
                {
                    dd = (List<DDC32eFinder>)tscbDDC32e.Tag;
                    // Devices are matched by Hostname, so an IP already in the list is reported as
                    // found again but is not added a second time.
                    foreach (DDC32eFinder d in dd)
                    {
                        if (d.Hostname == data.Hostname)
                        {
                            MessageBox.Show(data.Descriprion + " Found!", Language.LangTools.GetString("sComplete"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            tssLabel.Text = "Found " + data.Descriprion;
                            return;
                        }
                    }
                    dd.Add(data);
                }
                else
                {
                    // No search list exists yet, so the single reply starts a new one.
                    dd = new List<DDC32eFinder>();
                    dd.Add(data);
                }
                MessageBox.Show(data.Descriprion + " Found!", Language.LangTools.GetString("sComplete"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tssLabel.Text = "Found " + data.Descriprion;
                tscbDDC32e.Tag = dd;
                // Rebuilds the drop-down so its item indexes line up with the list again.
                UpdateDDC32eList();
            }
            else
            {
                MessageBox.Show("No DDC@" + ip, Language.LangTools.GetString("sMessage"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Starts a timed search unless one is already counting down. The manual IP button is
        /// disabled until the countdown ends.
        /// </summary>
        public void doFindDDC32e()
        {
            if (FindDDC32eTimer == 0)
            {
                // Clears the old list so that, if the worker thread never stores a reply, the
                // timer end reports that no device was found.
                tscbDDC32e.Tag = null;
                UdpSendThread = new Thread(new ThreadStart(FindDDC32e));
                UdpSendThread.Start();
                // Integer division: 5000 / 300 gives 16 ticks, which is about 4.8 s.
                FindDDC32eTimer = 5000 / timer1.Interval;   //five second to search, 5000ms
                timer1.Enabled = true;
                tssLabel.Text = "search...";
                tsbKeyInIP.Enabled = false;
            }
            else
            {
                if (!timer1.Enabled)    //在搜索过程中执行2次问询时就会这样。
                {
                    timer1.Enabled = true;
                }
            }
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            // Drop-down indexes are used directly as list indexes; UpdateDDC32eList keeps the two
            // aligned.
            if (tscbDDC32e.SelectedIndex >= 0 && tscbDDC32e.Tag is List<DDC32eFinder>)
            {
                List<DDC32eFinder> rd = (List<DDC32eFinder>)tscbDDC32e.Tag;
                ezUdpClient UDPclient = new ezUdpClient();
                // Whatever WriteRestart returns is shown as the message text.
                MessageBox.Show(UDPclient.WriteRestart(rd[tscbDDC32e.SelectedIndex]), Language.LangTools.GetString("sComplete"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                btnRestart.Enabled = false;
            }
        }

        private bool ValidIp(string sIP)//效验IP
        {
            return toIp(sIP) != null;
        }

        private byte[] toIp(string sIP)//把ip地址字串转成4字节的整数陈列   
        {
            string[] ip = sIP.Split('.');
            if (ip.Length != 4) return null;
            byte[] ret = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                if (!byte.TryParse(ip[i], out ret[i])) { return null; }
            }
            return ret;
        }

        private bool ValidSubnetMask(byte[] msk)//效验子网掩码
        {
            if (msk == null || msk.Length != 4) return false;
            uint ip = (uint)((msk[0] << 24) | (msk[1] << 16) | (msk[2] << 8) | msk[3]);
            if (ip == 0) return false;
            for (int i = 31; i > 0; i--)
            {
                if ((ip & (1 << i)) == 0 && (ip & (1 << (i - 1))) > 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Expects six dot-separated hex parts, for example "00.1A.2B.3C.4D.5E"; any part that does
        /// not parse as a hex byte returns null.
        /// </summary>
        private byte[] toMAC(string sMAC)//把mac地址字串转成6字节的整数陈列   
        {
            string[] mac = sMAC.Split('.');
            if (mac.Length != 6) return null;
            byte[] ret = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                try
                {
                    ret[i] = byte.Parse(mac[i], System.Globalization.NumberStyles.HexNumber);
                }
                catch { return null; }
            }
            return ret;
        }

        private bool NameCharInvalid(char theChar)
        {
            string badChars = "/:;<=>?@[]\\^'{}|";
            for (int i = 0; i < badChars.Length; i++)
            {
                if (theChar == badChars[i]) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Rejects a name that, after trimming, is shorter than 2 or longer than 30 characters, has
        /// any character below '-' (0x2d) or above '~' (0x7e), or has any character from the
        /// NameCharInvalid set.
        /// </summary>
        private bool NameInvalid(string name)//若传回true代表不合法
        {
            name = name.Trim();
            if (name.Length < 2 || name.Length > 30) { return true; }
            for (int i = 0; i < name.Length; i++)
            {
                if (name[i] < 0x2d || name[i] > 0x7e || NameCharInvalid(name[i])) { return true; }
            }
            return false;
        }

        private bool checkGateway(byte[] ip, byte[] msk, byte[] gw)//检查网关与ip,子网罩,是否在同一网域.
        {
            return (ip != null && ip.Length == 4 && msk != null && msk.Length == 4 && gw != null && gw.Length == 4)
                && (((((ip[0] & msk[0]) == (gw[0] & msk[0])) && ((ip[1] & msk[1]) == (gw[1] & msk[1]))
                    && ((ip[2] & msk[2]) == (gw[2] & msk[2])) && ((ip[3] & msk[3]) == (gw[3] & msk[3]))))
                    || (gw[0] == 0 && gw[1] == 0 && gw[2] == 0 && gw[3] == 0));
        }

        private void getHostname()
        {
            _hostname = "";
            // Finds the device by matching the selected item's text against each Descriprion, so
            // two devices with the same description resolve to the first.
            if (tscbDDC32e.Tag != null && tscbDDC32e.Tag is List<DDC32eFinder> && tscbDDC32e.SelectedItem != null)
            {
                List<DDC32eFinder> dd = (List<DDC32eFinder>)tscbDDC32e.Tag;
                for (int i = 0; i < dd.Count; i++)
                {
                    if ((string)tscbDDC32e.SelectedItem == dd[i].Descriprion)
                    {
                        _hostname = dd[i].Hostname;
                        _port = dd[i].PORT;
                        // Filling these controls fires their change handlers, which enable the
                        // write button; it is disabled again below.
                        txtIP.Text = dd[i].Hostname;
                        txtMask.Text = dd[i].SubnetMask;
                        txtgateway.Text = dd[i].Gateway;
                        numDeviceInsatnce.Value = dd[i].DeviceInsatnce;
                        numTcpPort.Value = dd[i].PORT;
                        chkDHCP.Checked = dd[i].DHCP_Enable;
                        lblUniqueID.Text = "ID : " + dd[i].UniqueID + "  / V" + dd[i].FirmwareVersion;
                        // The loader-mode flag is shown by adding a suffix and turning the ID text
                        // dark red.
                        if (dd[i].isLoaderMode)
                        {
                            lblUniqueID.Text += "(Loader mode)";
                            lblUniqueID.ForeColor = Color.DarkRed;
                        }
                        else
                        {
                            lblUniqueID.ForeColor = Color.LightSkyBlue;
                        }
                        lblMAC.Text = "MAC : " + dd[i].MacAddr;
                        btnWrite.Enabled = false;
                        btnRestart.Enabled = false;
                        // Editing is only possible once a device has been loaded.
                        panel1.Enabled = true;
                        break;
                    }
                }
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (tscbDDC32e.SelectedIndex >= 0 && tscbDDC32e.Tag is List<DDC32eFinder>)
            {
                List<DDC32eFinder> rd = (List<DDC32eFinder>)tscbDDC32e.Tag;
                // The edit panel is hidden only in "editmode", where the MAC is written instead of
                // the network settings.
                if (pnlEditMode.Visible)
                {
                    //IDE
                    byte[] ip = toIp(txtIP.Text);
                    byte[] msk = toIp(txtMask.Text);
                    byte[] gw = toIp(txtgateway.Text);
                    // The device instance is checked as a name string, so values 0–9 give a single
                    // character and fail the two-character minimum with "Name Error".
                    string name = numDeviceInsatnce.Value.ToString();
                    if (NameInvalid(name))
                    {
                        MessageBox.Show("Name Error", Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (ip == null)
                    {
                        MessageBox.Show("IP Address Error", Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (!ValidSubnetMask(msk))
                    {
                        MessageBox.Show("Subnet Mask Error", Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (!checkGateway(ip, msk, gw))//网关必须与子网在同一网域.
                    {
                        MessageBox.Show("Gateway Error", Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        ezUdpClient UDPclient = new ezUdpClient();
                        // numTcpPort is limited to 65534, so the conversion to UInt16 fits.
                        if (UDPclient.WriteNTConfig(rd[tscbDDC32e.SelectedIndex], ip, msk, gw, Convert.ToUInt16(numTcpPort.Value), name, chkDHCP.Checked))
                        {
                            MessageBox.Show(Language.LangTools.GetString("sWriteComplete"), Language.LangTools.GetString("sComplete"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Reloads the fields from the stored list after a successful write,
                            // and the restart button becomes available.
                            getHostname();
                            btnRestart.Enabled = true;
                        }//载入资料
                        else
                        {
                            MessageBox.Show(Language.LangTools.GetString("sWriteFailure"), Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }//发生错误
                    }
                }
                else
                {
                    //Ucp
                    byte[] mac = toMAC(txtMAC.Text);
                    if (mac == null)
                    {
                        MessageBox.Show("MAC Error", Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        ezUdpClient UDPclient = new ezUdpClient();
                        if (UDPclient.WriteHWConfig(rd[tscbDDC32e.SelectedIndex], mac))
                        {
                            MessageBox.Show(Language.LangTools.GetString("sWriteComplete"), Language.LangTools.GetString("sComplete"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            getHostname();
                            btnRestart.Enabled = true;
                        }//载入资料
                        else
                        {
                            MessageBox.Show(Language.LangTools.GetString("sWriteFailure"), Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }//发生错误
                    }
                }

                // Disabled after any attempt, whether it succeeded or failed, until the next edit.
                btnWrite.Enabled = false;
            }
        }

        private void tsbFresh_Click(object sender, EventArgs e)
        {
            panel1.Enabled = false;
            // Clearing the selection fires SelectedIndexChanged, so getHostname runs and clears
            // _hostname before the list is emptied.
            tscbDDC32e.SelectedIndex = -1;
            txtIP.Text = "";
            txtgateway.Text = "";
            txtMask.Text = "";
            txtMAC.Text = "";
            tscbDDC32e.Items.Clear();

            btnWrite.Enabled = false;
            doFindDDC32e();
        }

        private void loadLang()
        {
            this.Text = Language.LangTools.GetString("sDdcSetup");
            btnWrite.Text = Language.LangTools.GetString("sConfirm");
            btnRestart.Text = Language.LangTools.GetString("sRestart");
            tsbKeyInIP.Text = Language.LangTools.GetString("sKeyInIP");
            tsbFresh.Text = Language.LangTools.GetString("sRefresh");
        }

        private void FormConfig_Load(object sender, EventArgs e)
        {
            loadLang();
            doFindDDC32e();
            // The DHCP checkbox is hidden when defined.isLANNOTRA is set; txtIP_TextChanged
            // applies the same rule.
            chkDHCP.Visible = !defined.isLANNOTRA;
        }

        private void UpdateDDC32eList()
        {//更新搜寻选单
            // Does nothing until a list has been stored in Tag.
            if (tscbDDC32e.Tag is List<DDC32eFinder>)
            {
                // The previous selection is kept by its text so that it can be chosen again after
                // the items are rebuilt.
                object li = tscbDDC32e.SelectedItem;
                tscbDDC32e.Items.Clear();
                List<DDC32eFinder> dd = (List<DDC32eFinder>)tscbDDC32e.Tag;
                dd.RemoveAll(d => d.Hostname == "0.0.0.0");  //选单索引须与列表一致
                if (dd.Count > 0)
                {
                    for (int i = 0; i < dd.Count; i++)
                    {
                        if (dd[i].Hostname != "0.0.0.0")
                        {
                            tscbDDC32e.Items.Add(dd[i].Descriprion);
                        }
                    }
                    if (tscbDDC32e.Items.Count > 0)
                    {
                        // Falls back to the first item when the previous one is gone. Either
                        // assignment fires SelectedIndexChanged and loads that device.
                        tscbDDC32e.SelectedItem = li;
                        if (tscbDDC32e.SelectedItem == null)
                        {
                            tscbDDC32e.SelectedIndex = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts the search down. When it reaches zero the timer stops, the list is shown and the
        /// manual IP button is enabled again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (FindDDC32eTimer > 0)
            {
                FindDDC32eTimer--;
                if (FindDDC32eTimer == 0)
                {//停止搜索
                    timer1.Enabled = false;
                    if (tscbDDC32e.Tag != null)
                    {//更新ddc列表
                        UpdateDDC32eList();
                        if (tscbDDC32e.Items.Count == 0)
                        {
                            tssLabel.Text = "There is no DDC!";
                        }
                        else
                        {
                            // Gives "Found 1 Deivce" for one device and "Found 3 Deivces!" for
                            // three.
                            tssLabel.Text = "Found " + tscbDDC32e.Items.Count.ToString() + " Deivce";
                            if (tscbDDC32e.Items.Count > 1)
                            {
                                tssLabel.Text += "s!";
                            }
                        }
                    }
                    else
                    {//显示搜索完成通知
                        tssLabel.Text = "There is no DDC!";
                    }
                    tsbKeyInIP.Enabled = true;
                }
            }
        }

        private void Config_ValueChanged(object sender, EventArgs e)
        {
            btnWrite.Enabled = true;
        }

        private void tscbDDC32e_SelectedIndexChanged(object sender, EventArgs e)
        {
            getHostname();
        }

        /// <summary>
        /// The literal text "editmode" swaps the form into MAC entry: the MAC box, which sits where
        /// the device instance box is, is shown, the edit panel and DHCP box are hidden, and the
        /// label is renamed.
        /// </summary>
        private void txtIP_TextChanged(object sender, EventArgs e)
        {
            txtMAC.Visible = (txtIP.Text == "editmode");
            chkDHCP.Visible = txtIP.Text != "editmode" && !defined.isLANNOTRA;
            pnlEditMode.Visible = txtIP.Text != "editmode";     //IDE 模式下要开起edit面板
            if (txtIP.Text == "editmode")
            {
                lblDeviceInsatnce.Text = "MAC";
                // In MAC mode the write button waits until txtMAC_TextChanged sees a MAC that
                // parses.
                btnWrite.Enabled = false;
            }
            else
            {
                lblDeviceInsatnce.Text = "Device Instance";
                btnWrite.Enabled = true;
            }
        }

        /// <summary>
        /// Enables writing only while the MAC text parses through toMAC.
        /// </summary>
        private void txtMAC_TextChanged(object sender, EventArgs e)
        {   //检查mac正确性
            byte[] mac = toMAC(txtMAC.Text);
            btnWrite.Enabled = !(mac == null);
        }

        private void tsbKeyInIP_Click(object sender, EventArgs e)
        {
            // Offers the last IP that was searched for by hand, which is kept in the button's Tag,
            // and falls back to the built-in default when that is missing or not a valid IP.
            string DefString = "";
            if (tsbKeyInIP.Tag is string)
            {
                DefString = ((string)tsbKeyInIP.Tag);
                if (!ValidIp(DefString))
                {
                    DefString = "";
                }
            }
            if (DefString == "")
            {
                DefString = "192.168.1.110";
            }
            InputFrom from = new InputFrom(Language.LangTools.GetString("sKeyInIP"), Language.LangTools.GetString("sInPutIPAddress"), DefString);
            if(from.ShowDialog() == DialogResult.OK)
                if (ValidIp(from.InputString.Trim()))
                {
                    FindDDC32e(from.InputString.Trim());
                    // The trimmed IP is remembered only after it passes validation.
                    tsbKeyInIP.Tag = from.InputString.Trim();
                }
        }

        private void FormConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Aborts the search thread if it is still running when the form closes.
            if (UdpSendThread.ThreadState == System.Threading.ThreadState.Running)
            {
                UdpSendThread.Abort();
            }
        }
    }
}
