/*
 * Hosts a NumericUpDown as a ToolStrip item. It passes Maximum, Minimum, Value and TextAlign
 * through to the hosted control and re-raises its ValueChanged event as this item's own
 * ValueChanged. ToolStripControlHost calls the subscribe and unsubscribe overrides when the hosted
 * control is attached or detached.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TalsaVia
{
    /// <summary>
    /// Makes the item selectable in the designer only for ToolStrip.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripNumberControl : ToolStripControlHost
    {
        public ToolStripNumberControl()
            : base(new NumericUpDown())
        { }

        protected override void OnSubscribeControlEvents(Control control)
        {
            base.OnSubscribeControlEvents(control);
            ((NumericUpDown)control).ValueChanged += new EventHandler(OnValueChanged);
        }

        /// <summary>
        /// Removing a freshly created delegate works because delegates compare equal by target and
        /// method.
        /// </summary>
        protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);
            ((NumericUpDown)control).ValueChanged -= new EventHandler(OnValueChanged);
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// Returns the hosted control as a plain Control.
        /// </summary>
        public Control NumericUpDownControl
        {
            get
            {
                return Control as NumericUpDown;
            }
        }

        public decimal Maximum
        {
            get
            {
                return ((NumericUpDown)Control).Maximum;
            }
            set
            {
                ((NumericUpDown)Control).Maximum = value;
            }
        }

        public decimal Minimum
        {
            get
            {
                return ((NumericUpDown)Control).Minimum;
            }
            set
            {
                ((NumericUpDown)Control).Minimum = value;
            }
        }

        public decimal Value
        {
            get
            {
                return ((NumericUpDown)Control).Value;
            }
            set
            {
                // NumericUpDown rejects values outside Minimum to Maximum with an exception. The
                // empty catch drops it, so setting 150 with Maximum 100 leaves the old value in
                // place.
                try
                {
                    ((NumericUpDown)Control).Value = value;
                }
                catch { }
            }
        }

        public HorizontalAlignment TextAlign
        {
            get
            {
                return ((NumericUpDown)Control).TextAlign;
            }
            set
            {
                ((NumericUpDown)Control).TextAlign = value;
            }
        }
        public void OnValueChanged(object sender, EventArgs e)
        {
            // Confirm that the value changed event is not null and raise the event.
            if (ValueChanged != null)
            {
                // The sender is this item rather than the inner control, and the original event
                // arguments are passed on.
                ValueChanged(this, e);
            }
        }
    }
}
