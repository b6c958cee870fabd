/*
 * Reads one property of a BACnet object and writes a new value back to it. The constructor stores
 * the read-access data, address and tag, turns a zero present-value index into uint.MaxValue and
 * fills the caption. On Load the current value is read through Value, and the form shows a
 * drop-down for boolean or enumerated properties or a text box otherwise. While the read returns
 * "*Waiting" the timer re-reads every 500 ms and fills the visible control once an answer arrives.
 * OK writes the chosen value through the Value setter, and an Abort result keeps the form open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalsaVia
{
    public partial class FormRW : Form
    {
        public FormRW()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Replaces the English captions set in the designer. The select prompt is only stored here
        /// and is shown by Load when the text box stays hidden.
        /// </summary>
        void setLang(string title, string inputvalue, string please_select, string ok, string esc)
        {
            Text = title;
            lblInput.Text = inputvalue + ":";
            btn_OK.Text = ok;
            btn_Cancel.Text = esc;
            sPlease_select = please_select + ":";
        }

        /// <summary>
        /// Builds the caption from the object type without "OBJECT_", the instance (left out for
        /// device objects), the property without "PROP_" and an optional suffix. Access_Data must
        /// be set first.
        /// </summary>
        string Decsription
        {
            get
            {
                string desc = bacutility.EnumName(ObjectType.ToString()).Substring("OBJECT_".Length);
                if (ObjectType != BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE)
                {
                    desc += " " + Access_Data.object_instance.ToString();
                }

                desc += " - " + bacutility.EnumName(Property.ToString().Substring("PROP_".Length));

                // Only the first requested property is used, so listOfProperties must hold at
                // least one entry. For the present value, a sub-index of 1 to 16 is shown as a
                // priority, so 8 gives " (Priority : 8)". MaxValue, which the constructor stores
                // for zero, adds nothing. For other properties any index except MaxValue is shown
                // as " (Index : n)".
                uint subIndex = Access_Data.listOfProperties[0].propertyArrayIndex;
                if (Property == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE)
                {
                    if (subIndex >= 1 && subIndex <= 16)
                    {
                        desc += " (Priority : " + subIndex.ToString() + ")";
                    }
                }
                else if( subIndex != uint.MaxValue)
                {
                    desc += " (Index : " + subIndex.ToString() + ")";
                }
                return desc;
            }
        }

        /// <summary>
        /// Access_Data and addr are passed to every read and write. ValueType is only used by
        /// btn_OK_Click to decide whether typed text must be numeric.
        /// </summary>
        string sPlease_select = "Please select:";
        BACnet_Read_Access_Data Access_Data;
        uint addr;
        BACnetEnums.BACNET_APPLICATION_TAG ValueType;

        /// <summary>
        /// Access_Data must be stored and the index normalised before Decsription is read, because
        /// the caption's suffix depends on that index.
        /// </summary>
        public FormRW(BACnet_Read_Access_Data brad, uint Addr, BACnetEnums.BACNET_APPLICATION_TAG tag, string title, string inputvalue, string please_select, string ok, string esc)
        {
            InitializeComponent();

            Access_Data = brad;

            // A zero sub-index on the present value means no priority: store it as MaxValue
            if (brad.listOfProperties[0].propertyIdentifier == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE
                && brad.listOfProperties[0].propertyArrayIndex == 0)
            {
                brad.listOfProperties[0].propertyArrayIndex = uint.MaxValue;
            }

            lblObjectName.Text = Decsription;

            addr = Addr;
            ValueType = tag;
            setLang(title, inputvalue, please_select, ok, esc);

        }

        /// <summary>
        /// Same as the localised constructor but keeps the designer's English captions.
        /// </summary>
        public FormRW(BACnet_Read_Access_Data brad, uint Addr, BACnetEnums.BACNET_APPLICATION_TAG tag)
        {
            InitializeComponent();

            Access_Data = brad;

            // A zero sub-index on the present value means no priority: store it as MaxValue
            if (brad.listOfProperties[0].propertyIdentifier == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE
                && brad.listOfProperties[0].propertyArrayIndex == 0)
            {
                brad.listOfProperties[0].propertyArrayIndex = uint.MaxValue;
            }

            lblObjectName.Text = Decsription;

            addr = Addr;
            ValueType = tag;
        }

        /// <summary>
        /// Both accessors call BACnetObjectCenter each time. A failed write only shows a message
        /// box and does not change DialogResult, so the dialog still closes with OK.
        /// </summary>
        public string Value
        {
            set
            {
                bool success = BACnetObjectCenter.WriteObjectProperty(addr, Access_Data, value);
                if (!success)
                {
                    MessageBox.Show("Write failure!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            get
            {
                return BACnetObjectCenter.ReadObjectProperty(addr, Access_Data);
            }
        }


        /// <summary>
        /// Looks up the expected tag by numeric property id, and ids beyond the table give the NULL
        /// tag. Option_Present_Value resolves by object kind: binary gives ENUMERATED, analog gives
        /// REAL and multi-state gives UNSIGNED_INT. If none matches, the option tag itself is
        /// returned and Load falls back to the text box.
        /// </summary>
        public BACnetEnums.BACNET_APPLICATION_TAG BACnetAppTag
        {
            get
            {
                BACnetEnums.BACNET_APPLICATION_TAG tag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_NULL;

                if ((int)Property < BACnetPropertyTag.PropertyTag.Length)
                {
                    tag = BACnetPropertyTag.PropertyTag[(int)Property];
                }

               
                if (tag == BACnetEnums.BACNET_APPLICATION_TAG.Option_Present_Value)
                {
                    if (BACnet_Application_Data_Value.IsBinaryPV(ObjectType, Property, tag))
                    {
                        return BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED;
                    }
                    else if (BACnet_Application_Data_Value.IsAnalogPV(ObjectType, Property, tag))
                    {
                        return BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL;
                    }
                    else if (BACnet_Application_Data_Value.IsMultiStatePV(ObjectType, Property, tag))
                    {
                        return BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT;
                    }
                }
                return tag;
            }
        }

        BACnetEnums.BACNET_OBJECT_TYPE ObjectType
        {
            get
            {
                return Access_Data.object_type;
            }
        }

        BACnetEnums.BACNET_PROPERTY_ID Property
        {
            get
            {
                return Access_Data.listOfProperties[0].propertyIdentifier;
            }
        }

        bool isBACnetEnum
        {
            get
            {
                return BACnetAppTag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED;
            }
        }

        bool isBACnetBoolean
        {
            get
            {
                return BACnetAppTag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN;
            }
        }

        private void FormRW_Load(object sender, EventArgs e)
        {
            // Null is offered only for the present value and the priority array, and it is hidden
            // again when a drop-down is used.
            chkNull.Visible = (Property == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE || Property == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY);

            string value = Value;
            // "*Waiting" means no answer yet, so the timer keeps polling.
            timer1.Enabled = (value == "*Waiting");

            if (isBACnetBoolean)
            {
                pnlSel.Visible = true;
                cmbSelect.Items.Clear();
                cmbSelect.Items.Add("False");
                cmbSelect.Items.Add("True");
                cmbSelect.SelectedItem = value;
                // A value that matches no item leaves no selection, so the first item is chosen.
                if (cmbSelect.SelectedIndex < 0)
                {
                    cmbSelect.SelectedIndex = 0;
                }
                chkNull.Visible = false;
            }
            else if (isBACnetEnum)
            {
                List<string> tmp = BACnetEnumBitstring.EnumValueList(Property);
                if (tmp != null && tmp.Count > 0)
                {
                    pnlSel.Visible = true;
                    cmbSelect.Items.Clear();
                    // For the relinquish default, a three-entry list containing "Null" loses that
                    // entry, so it cannot be chosen there.
                    if (tmp.Count == 3 && tmp.Contains("Null") && Property == BACnetEnums.BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT)
                    {
                        tmp.Remove("Null");
                    }
                    foreach (string enum_name in tmp)
                    {
                        cmbSelect.Items.Add(enum_name);
                    }
                    cmbSelect.SelectedItem = value;
                    if (cmbSelect.SelectedIndex < 0)
                    {
                        cmbSelect.SelectedIndex = 0;
                    }
                    chkNull.Visible = false;
                }
            }

            // An enumerated property without a value list also gets the text box.
            if (!pnlSel.Visible)
            {
                pnlInput.Visible = true;
                txtInput.Text = value;
            }

            if (!pnlInput.Visible)
            {
                lblInput.Text = sPlease_select;
            }
            // Filling the controls above fires CheckOkEnable. Disabling OK last means only a later
            // change enables it.
            btn_OK.Enabled = false;
        }



        /// <summary>
        /// Any edit enables OK, including text filled in later by timer1_Tick.
        /// </summary>
        private void CheckOkEnable(object sender, EventArgs e)
        {
            btn_OK.Enabled = true;
        }


        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (pnlInput.Visible)
            {
                // The check uses the caller's tag, not BACnetAppTag. The text must parse as a
                // float, so "21.5" passes and "abc" fails. A checked Null skips the check.
                if (
                     ValueType == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT
                   || ValueType == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT
                   || ValueType == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL
                   )
                {
                    string sValue = txtInput.Text;
                    float v;
                    if (!chkNull.Checked && !float.TryParse(sValue, out v))
                    {
                        MessageBox.Show("Invalid value!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Abort makes FormRW_FormClosing cancel the close, so the user can correct
                        // the value.
                        DialogResult = System.Windows.Forms.DialogResult.Abort;
                        return;
                    }
                }

                if (chkNull.Checked)
                {
                    Value = "Null";
                }
                else
                {
                    Value = txtInput.Text;
                }
            }
            else if (pnlSel.Visible)
            {
                if (cmbSelect.SelectedIndex >= 0)
                {
                    // The "Null" entry is written as the text "Null" instead of its position.
                    if (isBACnetEnum && (string)cmbSelect.SelectedItem == "Null")
                    {
                        Value = "Null";
                    }
                    else
                    {
                        // Writes the position rather than the item text, so for booleans "False"
                        // is sent as "0" and "True" as "1".
                        Value = cmbSelect.SelectedIndex.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Only the Abort set by a failed numeric check blocks closing. OK and Cancel close
        /// normally.
        /// </summary>
        private void FormRW_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == System.Windows.Forms.DialogResult.Abort)
            {
                e.Cancel = true;
            }
        }

        private void chkNull_CheckedChanged(object sender, EventArgs e)
        {
            btn_OK.Enabled = true;
            // The text is ignored while Null is checked, so the box is disabled.
            txtInput.Enabled = !chkNull.Checked;
        }

        private void FormRW_Shown(object sender, EventArgs e)
        {
            if (txtInput.Visible)
            {
                // Pre-selects the current value so typing replaces it.
                txtInput.SelectAll();
                txtInput.Focus();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs every 500 ms until the read no longer returns "*Waiting", then stops itself.
            // Boolean and enumerated values are matched to combo items by text.
            string value = Value;
            timer1.Enabled = (value == "*Waiting");

            if (!timer1.Enabled)
            {
                if (isBACnetEnum || isBACnetBoolean)
                {
                    cmbSelect.SelectedItem = value;
                }
                else
                {
                    txtInput.Text = value;
                }
            }             
        }
    }
}
