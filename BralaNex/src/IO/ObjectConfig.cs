/*
 * Edits one IO object in a panel: assigning IOV copies the object into basIO, shows only the
 * panels that fit its type through changeType, and loads the controls. Reading IOV writes the
 * controls back into that same basIO and returns it. The private mode, unit and defaultAnalog
 * properties convert between control text or selection and the object's typed values. ioType and
 * isAnalog read basIO, so they depend on IOV having been set. Every edit handler raises isChanged,
 * which the IOV setter clears once loading is done.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BralaNex.Utility;
using TalsaVia;

namespace BralaNex.IO
{
    /// <summary>
    /// IO Object configuration panel.
    /// </summary>
    public partial class ObjectConfig : UserControl
    {
        /// <summary>
        /// Private copy of the assigned object, null until IOV is set. Read-back returns this same
        /// instance, so each later read writes into one object.
        /// </summary>
        basicObject basIO;
        bool changed;
        /// <summary>
        /// Designer captions saved at construction so changeType can restore them after the pi type
        /// has relabelled the two labels.
        /// </summary>
        string hiValueCaption;
        string lowValueCaption;
        public ObjectConfig()
        {
            InitializeComponent();
            hiValueCaption = lblHiValue.Text;
            lowValueCaption = lblLowValue.Text;
        }
        /// <summary>
        /// Is changed or not.
        /// </summary>
        public bool isChanged { get { return changed; } set { changed = value; } }
        /// <summary>
        /// IO value and configuration.
        /// </summary>
        public basicObject IOV
        {
            get
            {
                if (basIO == null)
                    return null;
                // defaultAnalog yields 0 for unparsable or out-of-range text, so the value stored
                // here is always within 0 to 100.
                basIO.DefaultAnalog = defaultAnalog;
                basIO.DefaultBinary = rdbActive.Checked;
                basIO.Description = txtDescription.Text;
                basIO.ObjectName = txtName.Text;
                basIO.Overriden = chkOverrid.Checked;
                basIO.Reverse = chkPolarity.Checked;
                basIO.Unit = this.unit;
                basIO.Mode = this.mode;
                float datal = 0;
                if (ioType == IOV_Type.ao)
                    if (float.TryParse(txtDefalutAnalog.Text, out datal))
                        if (datal <= 100 && datal >= 0)
                            basIO.DefaultAnalog = datal;
                // High and low values apply to ai and pi only. Text that does not parse leaves the
                // previous HiValue or LoValue in place, for example "abc" keeps the earlier 100.
                if (ioType == IOV_Type.ai || ioType == IOV_Type.pi)
                {
                    if (float.TryParse(txtHiValue.Text, out datal))
                        basIO.HiValue = datal;
                    if (float.TryParse(txtLoValue.Text, out datal))
                        basIO.LoValue = datal;
                }

                return basIO;
            }
            set
            {
                // A null object hides the panel and clears basIO, after which the getter returns
                // null.
                if (value == null)
                {
                    this.Visible = false;
                    basIO = null;
                    return;
                }
                // Filled through Copy into a new instance instead of keeping the caller's
                // reference.
                basIO = new basicObject();
                basIO.Copy(value);
                // changeType must run before unit and mode are set: it fills the combo boxes they
                // select from, and their setters check the type read from basIO, which is assigned
                // just above.
                changeType();
                unit = value.Unit;
                mode = value.Mode;
                rdbActive.Checked = value.DefaultBinary;
                defaultAnalog = value.DefaultAnalog;
                rdbInactive.Checked = !rdbActive.Checked;
                chkPolarity.Checked = value.Reverse;
                chkOverrid.Checked = value.Overriden;
                txtName.Text = value.ObjectName;
                txtDescription.Text = value.Description;
                txtHiValue.Text = value.HiValue.ToString();
                txtLoValue.Text = value.LoValue.ToString();
                // Filling the controls raises their change events, which set the flag, so it is
                // cleared only after all values are loaded.
                isChanged = false;
            }
        }
        IO_Mode mode
        {
            get
            {
                // Only ai and ao have a mode; other types, an empty selection or text that matches
                // no enum name give NONE.
                if (ioType != IOV_Type.ai && ioType != IOV_Type.ao)
                    return IO_Mode.NONE;
                if (cmbMode.SelectedItem == null)
                    return IO_Mode.NONE;
                try
                {
                    // Reverses the display form built in changeType: "0~10 V" becomes "0t10_V"
                    // and, since it starts with a digit, "_0t10_V", which is the enum name.
                    string str = ((string)cmbMode.SelectedItem).Replace(' ', '_').Replace('~', 't');
                    if (str.StartsWith("0") || str.StartsWith("4") || str.StartsWith("2")) str="_"+str;
                    return (IO_Mode)Enum.Parse(typeof(IO_Mode), str);
                }
                catch { return IO_Mode.NONE; }
            }
            set
            {
                if (ioType == IOV_Type.ai || ioType == IOV_Type.ao)
                {
                    // Builds the display text the same way changeType does. NONE, or a value not
                    // in the list, matches no item, so the first mode is selected instead.
                    cmbMode.SelectedItem = value.ToString().Replace('_', ' ').Replace('t', '~').Trim();
                    if (cmbMode.SelectedItem == null)
                        cmbMode.SelectedIndex = 0;
                }
            }
        }
        bool isAnalog { get { if (basIO == null)return false; return basIO.isAnalog; } }
        /// <summary>
        /// Relies on the list index equalling the enum's numeric value, since the list is filled in
        /// Enum.GetValues order. With no selection, ao falls back to percent and every other type
        /// to no units.
        /// </summary>
        BACnetEnums.BACNET_ENGINEERING_UNITS unit
        {
            get
            {
                if (cmbUnit.SelectedIndex >= 0)
                    return (BACnetEnums.BACNET_ENGINEERING_UNITS)cmbUnit.SelectedIndex;
                if (ioType == IOV_Type.ao)
                    return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_PERCENT;
                return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;
            }
            set
            {
                // Non-analog objects or values beyond the end of the list leave the selection as
                // it was.
                if (isAnalog && (int)value < cmbUnit.Items.Count)
                    cmbUnit.SelectedIndex = (int)value;
            }
        }
        float defaultAnalog
        {
            // Text that does not parse or falls outside 0 to 100 reads as 0, for example "150"
            // gives 0.
            get
            {
                float f = (float)0.0;
                if (float.TryParse(txtDefalutAnalog.Text, out f))
                    if (f >= 0 && f <= 100)
                        return f;
                return 0;

            }
            set
            {
                // Values are clamped into 0 to 100: -5 shows "0" and 120 shows "100".
                if (value < 0)
                {
                    txtDefalutAnalog.Text = ((int)0).ToString();
                    return;
                }
                else if (value > 100)
                {
                    txtDefalutAnalog.Text = ((int)100).ToString();
                    return;
                }
                txtDefalutAnalog.Text = value.ToString();
            }
        }
        /// <summary>
        /// With no object loaded the type reads as bi.
        /// </summary>
        IOV_Type ioType { get { if (basIO == null) return IOV_Type.bi; return basIO.Type; } }
        private void changeType()
        {
            // Each panel or checkbox appears only for the types that use it: mode for ai and ao,
            // the binary default for bo, the analog default for ao, high and low values for ai and
            // pi, polarity for bi and bo, override for ao and bo.
            pnlMode.Visible = (ioType == IOV_Type.ai || ioType == IOV_Type.ao);
            pnlUnit.Visible = isAnalog;
            pnlBoDefault.Visible = ioType == IOV_Type.bo;
            pnlAoDefault.Visible = ioType == IOV_Type.ao;
            pnlAiValue.Visible = (ioType == IOV_Type.ai || ioType == IOV_Type.pi);
            chkPolarity.Visible = (ioType == IOV_Type.bi || ioType == IOV_Type.bo);
            chkOverrid.Visible = (ioType == IOV_Type.ao || ioType == IOV_Type.bo);
            // Pulse inputs reuse the high and low fields under other captions.
            if (ioType == IOV_Type.pi)
            {
                lblHiValue.Text = "Max. Value";
                lblLowValue.Text = "Pulse Value";
            }
            else
            {
                lblHiValue.Text = hiValueCaption;
                lblLowValue.Text = lowValueCaption;
            }
            // Both lists are rebuilt on each call so items from a previous type do not remain.
            cmbMode.Items.Clear();
            cmbUnit.Items.Clear();
            if (isAnalog)
                foreach (BACnetEnums.BACNET_ENGINEERING_UNITS eu in Enum.GetValues(typeof(BACnetEnums.BACNET_ENGINEERING_UNITS)))
                    cmbUnit.Items.Add(bacutility.EnumName(eu.ToString().Substring("UNITS_".Length)));
            if (ioType == IOV_Type.ai)
            {
                cmbMode.Items.Add(IO_Mode._0t10_V.ToString().Replace('_', ' ').Replace('t', '~').Trim());
                cmbMode.Items.Add(IO_Mode._2t10_V.ToString().Replace('_', ' ').Replace('t', '~').Trim());
                cmbMode.Items.Add(IO_Mode._0t20_mA.ToString().Replace('_', ' ').Replace('t', '~').Trim());
                cmbMode.Items.Add(IO_Mode._4t20_mA.ToString().Replace('_', ' ').Replace('t', '~').Trim());
                // NTC is offered for ai only, and only when defined.SupportNTC is set.
                if (Utility.defined.SupportNTC)
                {
                    cmbMode.Items.Add(IO_Mode.NTC.ToString().Replace('_', ' '));
                }
            }
            else if (ioType == IOV_Type.ao)
            {
                cmbMode.Items.Add(IO_Mode._0t10_V.ToString().Replace('_', ' ').Replace('t', '~').Trim());
                cmbMode.Items.Add(IO_Mode._2t10_V.ToString().Replace('_', ' ').Replace('t', '~').Trim());
                cmbMode.Items.Add(IO_Mode._0t20_mA.ToString().Replace('_', ' ').Replace('t', '~').Trim());
                cmbMode.Items.Add(IO_Mode._4t20_mA.ToString().Replace('_', ' ').Replace('t', '~').Trim());
            }

        }
        private void SetChanged(object sender, EventArgs e) { isChanged = true; }

        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing NTC selects Degrees Celsius when no unit or No Units is selected, and hides
            // the high and low values. Any other mode shows them again, for ai only.
            SetChanged(sender, e);
            //if user use ntc as input show default engineering unit celsius
            if (cmbMode.SelectedItem != null && (string)cmbMode.SelectedItem == IO_Mode.NTC.ToString().Replace('_',' '))
            {
                if((cmbUnit.SelectedItem ==null ) || ((string)cmbUnit.SelectedItem == "No Units") )
                    cmbUnit.SelectedItem = "Degrees Celsius";
                pnlAiValue.Visible = false;
            }
            else
            {
                pnlAiValue.Visible = (ioType == IOV_Type.ai);
            }
        }

    }
}
