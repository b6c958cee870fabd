/*
 * Keeps a list of watched device properties and mirrors it in a list box, so that row i always
 * shows Objs[i]. A one-second timer rebuilds each row from watchObj.Message, whose Value reads the
 * property through BACnetObjectCenter on every access. The timer hides the window once nothing is
 * watched. Closing or minimizing only hides the form, so the same instance is reused and refilled
 * through AddObject. Keys and double-click act on the selected row: delete it, copy it, or open
 * FormRW for scalar values, with polling paused while that dialog is open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalsaVia.RallaTra
{
    public partial class FormWatch : Form
    {
        /// <summary>
        /// Rows are matched to entries by index, so any removal must happen at the same index here
        /// and in lsbObjects.
        /// </summary>
        List<watchObj> Objs = new List<watchObj>();

        public FormWatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stops polling before hiding. FormClosing relies on this to turn a close into a hide.
        /// </summary>
        public void ClearObjects()
        {
            Objs.Clear();
            lsbObjects.Items.Clear();
            timer1.Enabled = false;
            this.Hide();
        }

        /// <summary>
        /// An entry that Same reports as already watched is ignored, so adding a property twice
        /// keeps one row. The new row appears on the next tick, and this method does not show the
        /// form.
        /// </summary>
        public void AddObject(watchObj obj)
        {
            foreach (watchObj t in Objs)
            {
                if (t.Same(obj))
                {
                    return;
                }
            }
            Objs.Add(obj);
            timer1.Enabled = true;
        }

        private void FormWatch_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// len is the larger of the two counts, so surplus rows get trimmed. For example, with 2
        /// entries and 4 rows, i = 0 and 1 refresh rows, and i = 2 and 3 each remove the last row,
        /// leaving 2.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int len = Objs.Count;
            if (len < lsbObjects.Items.Count)
            {
                len = lsbObjects.Items.Count;
            }

            for (int i = 0; i < len; i++)
            {
                if (Objs.Count > i)
                {
                    // Reading Message fetches the current value, so every entry is read once per
                    // tick.
                    string msg=Objs[i].Message;
                    // Appends rows for new entries. Existing rows are rewritten only when their
                    // text differs.
                    if (lsbObjects.Items.Count <= i)
                    {
                        lsbObjects.Items.Add(msg);
                    }
                    else if ((string)lsbObjects.Items[i] != msg)
                    {
                        lsbObjects.Items[i] = msg;
                    }
                }
                else if (lsbObjects.Items.Count > 0)
                {
                    lsbObjects.Items.RemoveAt(lsbObjects.Items.Count - 1);
                }
            }

            if (Objs.Count == 0)
            {
                timer1.Enabled = false;
                this.Hide();
            }
        }

        /// <summary>
        /// Showing the form restores it and refreshes at once instead of waiting a second. Hiding
        /// it stops the timer, so values are read only while the form is visible.
        /// </summary>
        private void FormWatch_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                WindowState = FormWindowState.Normal;
                timer1_Tick(null, null);
            }
            timer1.Enabled = (this.Visible);
        }

        /// <summary>
        /// Cancelling the close and clearing instead keeps the form alive for reuse.
        /// </summary>
        private void FormWatch_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClearObjects();
            e.Cancel = (e.CloseReason == CloseReason.UserClosing);

        }

        private void lsbObjects_KeyDown(object sender, KeyEventArgs e)
        {
            // Only rows that have a matching entry respond to keys.
            if (lsbObjects.SelectedIndex >= 0 && lsbObjects.SelectedIndex < Objs.Count)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // Removes the row and the entry at the same index to keep them aligned. It
                    // then selects the row that moved into that place, or the new last row if the
                    // deleted row was last.
                    int n = lsbObjects.SelectedIndex;
                    lsbObjects.Items.RemoveAt(n);
                    Objs.RemoveAt(n);
                    if (lsbObjects.Items.Count > n)
                    {
                        lsbObjects.SelectedIndex = n;
                    }
                    else if (lsbObjects.Items.Count > 0)
                    {
                        lsbObjects.SelectedIndex = lsbObjects.Items.Count - 1;
                    }

                }
                else if (e.KeyCode == Keys.Return)
                {
                    editObject(lsbObjects.SelectedIndex);
                }
                else if (e.Control && e.KeyCode == Keys.C)
                {
                    // Copies the Tip line followed by the row's current text; the tooltip in
                    // lsbObjects_MouseMove shows the same text.
                    string msg = Objs[lsbObjects.SelectedIndex].Tip;
                    string msg2 = (string)lsbObjects.SelectedItem;
                    if (msg2 != null)
                    {
                        msg += "\n" + msg2;
                    }
                    Clipboard.SetText(msg);
                }
            }
        }

        /// <summary>
        /// Looks up the data type of the first property and opens FormRW only for the listed scalar
        /// types. Other types do nothing.
        /// </summary>
        private void editObject(int index)
        {
            if (index >= 0 && index < Objs.Count)
            {
                BACnet_Read_Access_Data obj = Objs[index].Obj;
                BACnetEnums.BACNET_APPLICATION_TAG apptag = fmBancetPioneer.BACnetAppTag(obj.object_type, obj.listOfProperties[0].propertyIdentifier);
                switch (apptag)
                {
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DOUBLE:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT:
                        {
                            // Pauses polling and hides the tooltip while the modal editor is open,
                            // then resumes polling when it closes.
                            timer1.Enabled = false;
                            toolTip1.Hide(lsbObjects);
                            using (FormRW fm = new FormRW(obj, Objs[lsbObjects.SelectedIndex].Device, apptag))
                            {
                                fm.ShowDialog();
                            }
                            timer1.Enabled = true;
                        }
                        break;
                }
            }
        }

        private void lsbObjects_DoubleClick(object sender, EventArgs e)
        {
            if (lsbObjects.SelectedIndex >= 0 && lsbObjects.SelectedIndex < Objs.Count)
            {
                editObject(lsbObjects.SelectedIndex);
            }
        }

        private void lsbObjects_MouseMove(object sender, MouseEventArgs e)
        {
            string msg = "";
            int n=lsbObjects.IndexFromPoint(e.Location);
            if (n >= 0 && n < lsbObjects.Items.Count && n<Objs.Count)
            {
                msg = Objs[n].Tip;
                string msg2 = (string)lsbObjects.Items[n];
                if (msg2 != null)
                {
                    msg+="\n"+msg2;
                }
            }
            toolTip1.SetToolTip(lsbObjects, msg);
        }

        /// <summary>
        /// Minimizing becomes hiding. Resetting to Normal makes the form reappear restored, and
        /// VisibleChanged stops the timer while it is hidden.
        /// </summary>
        private void FormWatch_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Shows the selected entry's device and object, or blank when the selection has no entry.
        /// </summary>
        private void lsbObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lsbObjects.SelectedIndex >= 0 && Objs.Count > lsbObjects.SelectedIndex)
            {
                tssbMessage.Text = Objs[lsbObjects.SelectedIndex].Tip;
            }
            else
            {
                tssbMessage.Text = "";
            }
        }
    }//FormWatch

    /// <summary>
    /// One watched property: a device instance plus read-access data expected to hold exactly one
    /// property.
    /// </summary>
    public class watchObj
    {
        public uint Device;
        public BACnet_Read_Access_Data Obj;

        public watchObj(uint dev, BACnet_Read_Access_Data obj)
        {
            Device = dev;
            Obj = obj;
        }

        /// <summary>
        /// True only when device, object type and instance match, both hold exactly one property,
        /// and that property's identifier and array index match.
        /// </summary>
        public bool Same(watchObj obj)
        {
            return (obj.Device == Device && obj.Obj.object_type == Obj.object_type && obj.Obj.object_instance == Obj.object_instance &&
                obj.Obj.listOfProperties.Count == 1 && obj.Obj.listOfProperties.Count == Obj.listOfProperties.Count &&
                obj.Obj.listOfProperties[0].propertyArrayIndex == Obj.listOfProperties[0].propertyArrayIndex && obj.Obj.listOfProperties[0].propertyIdentifier == Obj.listOfProperties[0].propertyIdentifier);
        }

        /// <summary>
        /// Reads the live value only when exactly one property is listed. Otherwise it returns the
        /// text Error.
        /// </summary>
        public string Value
        {
            get
            {
                if (Obj.listOfProperties != null && Obj.listOfProperties.Count == 1)
                {
                    return BACnetObjectCenter.ReadObjectProperty(Device, Obj);
                }
                return "Error";
            }
        }

        /// <summary>
        /// Builds "Name[index]:value"; the enum name must start with PROP_, which is cut off before
        /// EnumName. The index is shown only when it is not BACNET_ARRAY_ALL and the property is an
        /// array type or the index is nonzero. So index 3 gives Name[3]:value, while index 0 of a
        /// non-array property gives Name:value.
        /// </summary>
        public string Message
        {
            get
            {
                string PropStr = Obj.listOfProperties[0].propertyIdentifier.ToString();//PROP_OBJECT_NAME
                PropStr = bacutility.EnumName(PropStr.Substring("PROP_".Length));
                if (Obj.listOfProperties[0].propertyArrayIndex != BACnetConst.BACNET_ARRAY_ALL)
                {
                    if (BACnetPropertyTag.BACNET_PROPERTY_isArray[(int)Obj.listOfProperties[0].propertyIdentifier] == BACnetPropertyTag.BacnetPropertyArrayType.Array
                        || Obj.listOfProperties[0].propertyArrayIndex != 0)
                    {
                        PropStr += "[" + Obj.listOfProperties[0].propertyArrayIndex.ToString() + "]";
                    }
                }
                return PropStr + ":" + Value;
            }
        }

        /// <summary>
        /// Gives "Dev[5]  &lt;type&gt; - 12" for device 5, instance 12. The object type's enum name
        /// must start with OBJECT_.
        /// </summary>
        public string Tip
        {
            get
            {
                string TypeStr = Obj.object_type.ToString();//"OBJECT_SCHEDULE"
                return "Dev[" + Device.ToString() + "]  " + bacutility.EnumName(TypeStr.Substring("OBJECT_".Length)) + " - " + Obj.object_instance.ToString();
            }
        }
    }
}
