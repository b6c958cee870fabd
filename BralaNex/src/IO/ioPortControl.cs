/*
 * Fills eight drop-down lists with the signal types each port allows, selects the given types, and
 * reads the current choices back as IO_Type values. The two-argument setIO must run first, because
 * it builds cmbList; the one-argument form only reselects. InitFlage is true while code sets
 * selections, so only user changes enable btnChange and set PortChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BralaNex.IO
{
    public partial class ioPortControl : UserControl
    {
        bool InitFlage = true;
        List<ComboBox> cmbList = new List<ComboBox>();
        public ioPortControl()
        {
            InitializeComponent();
        }
        private bool portChanged = false;
        public bool PortChanged
        {
            get { return portChanged; }
        }
        public ToolStripButton btnChange;
        private void setChange()
        {
            if (btnChange != null)
            {
                // Selections made inside setIO also raise SelectedIndexChanged; this check keeps
                // them from counting as user edits.
                if (!InitFlage)
                {
                    btnChange.Enabled = true;
                    portChanged = true;
                }
            }
        }

        public IO_Type[] IO_Types
        {
            get
            {
                IO_Type[] types = new IO_Type[cmbList.Count];
                for (int i = 0; i < cmbList.Count; i++)
                {
                    // Each list's shown text is mapped back to a type, so the result follows
                    // CmbPort1 to CmbPort8 order.
                    types[i] = IO_Port.IO_Port_Type(cmbList[i].Text);
                }
                return types;
            }
        }

        public void setIO(IO_Type[] types)
        {
            InitFlage = true;
            if (types != null)
            {
                for (int i = 0; i < cmbList.Count; i++)
                {
                    // Ports beyond the given array fall back to the first item.
                    if (i < types.Length)
                        cmbList[i].SelectedItem = IO_Port.IO_Port_Text(types[i]);
                    else cmbList[i].SelectedIndex = 0;
                }
            }
            InitFlage = false;
            portChanged = false;
        }

        public void setIO(IO_Type[] types, UInt16[] Port_CanBe)
        {
            InitFlage = true;
            cmbList.Clear();
            cmbList.Add(CmbPort1);
            cmbList.Add(CmbPort2);
            cmbList.Add(CmbPort3);
            cmbList.Add(CmbPort4);
            cmbList.Add(CmbPort5);
            cmbList.Add(CmbPort6);
            cmbList.Add(CmbPort7);
            cmbList.Add(CmbPort8);
            for (int i = 0; i < cmbList.Count; i++)
            {
                cmbList[i].Items.Clear();
                // Type 0 is always offered; type j is offered when bit j-1 of the port's mask is
                // set. With a mask of 5 (binary 101), types 0, 1 and 3 are added; a port without
                // a mask entry gets no types.
                for (int j = 0; j < 10; j++)
                {
                    if (i < Port_CanBe.Length)
                    {
                        if (j == 0)
                            cmbList[i].Items.Add(IO_Port.IO_Port_Text((IO_Type)j));
                        else if ((Port_CanBe[i] & (1 << (j - 1)))>0)
                        {
                            cmbList[i].Items.Add(IO_Port.IO_Port_Text((IO_Type)j));
                        }
                    }
                }
            }

            setIO(types);
            InitFlage = false;
            portChanged = false;
        }

        /// <summary>
        /// All eight lists share this handler.
        /// </summary>
        private void CmbPort1_SelectedIndexChanged(object sender, EventArgs e)
        {
            setChange();
        }
    }
}
