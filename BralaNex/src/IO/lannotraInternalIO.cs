/*
 * Every mode radio button's CheckedChanged event lands here, marking the I/O layout as changed
 * except while the IOs setter is loading values.
 */
using System;
using Language;

namespace BralaNex.IO
{
    public partial class lannotraInternalIO : System.Windows.Forms.UserControl
    {
        private void rdbAi0_CheckedChanged(object sender, EventArgs e)
        {
            setChange();
        }
    }
}
