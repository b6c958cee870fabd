/*
 * Asks for a device instance number and an IP address, and keeps the dialog open until the address
 * parses.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace BralaNex.IO
{
    public partial class fmStaticAddressBinding : Form
    {
        IPAddress ip;
        public IPAddress IP
        {
            get
            {
                // Parses on every read, so IP is null whenever the text is not a valid address.
                IPAddress.TryParse(txtIP.Text, out ip);
                return ip;
            }
        }
        
        public uint Inst
        {
            get
            {
                // The spin box starts at zero and goes upward, so the cast cannot go negative.
                return (uint)numDeviceInst.Value;
            }
        }


        public fmStaticAddressBinding()
        {
            InitializeComponent();
        }
        private void fmStaticAddressBinding_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a failed OK click sets Ignore, and cancelling here keeps the dialog open for
            // correction.
            if (DialogResult == System.Windows.Forms.DialogResult.Ignore) { e.Cancel = true; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!IPAddress.TryParse(txtIP.Text, out ip))
            {
                MessageBox.Show("IP Error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtIP.Focus();
                txtIP.SelectionStart = 0;
                txtIP.SelectionLength = txtIP.Text.Length;
                DialogResult = System.Windows.Forms.DialogResult.Ignore;
            }

        }


    }
}
