// ToolStripNumberControl
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace BralaNex
{
	/// <summary>
	/// Lets the Windows Forms designer offer this item only on ToolStrip containers.
	/// </summary>
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
	public class ToolStripNumberControl : ToolStripControlHost
	{
		/// <summary>
		/// Hosts a new NumericUpDown; every property below casts Control back to that type.
		/// </summary>
		public ToolStripNumberControl()
			: base(new NumericUpDown())
		{ }

		/// <summary>
		/// The host calls this when attaching the control, so the inner ValueChanged is forwarded
		/// through OnValueChanged; the unsubscribe override removes the same handler.
		/// </summary>
		protected override void OnSubscribeControlEvents(Control control)
		{
			base.OnSubscribeControlEvents(control);
			((NumericUpDown)control).ValueChanged += new EventHandler(OnValueChanged);
		}

		protected override void OnUnsubscribeControlEvents(Control control)
		{
			base.OnUnsubscribeControlEvents(control);
			((NumericUpDown)control).ValueChanged -= new EventHandler(OnValueChanged);
		}

		// Declare the ValueChanged event.
		public event EventHandler ValueChanged;

		// Raise the ValueChanged event.
		public void OnValueChanged(object sender, EventArgs e)
		{
			// Re-raises with this item as sender, so listeners see the tool strip item rather than
			// the inner control.
			if (ValueChanged != null)
				ValueChanged(this, e);
		}

		// Declare public methods, properties, and so on.
		public Control NumericUpDownControl
		{
			get { return Control as NumericUpDown; }
		}

		public decimal Maximum
		{
			get { return ((NumericUpDown)Control).Maximum; }
			set { ((NumericUpDown)Control).Maximum = value; }
		}

		public decimal Minimum
		{
			get { return ((NumericUpDown)Control).Minimum; }
			set { ((NumericUpDown)Control).Minimum = value; }
		}

		public decimal Increment
		{
			get { return ((NumericUpDown)Control).Increment; }
			set { ((NumericUpDown)Control).Increment = value; }
		}

		public decimal Value
		{
			get { return ((NumericUpDown)Control).Value; }
			set
			{
				// NumericUpDown throws when the value lies outside Minimum..Maximum; the exception
				// is swallowed here and the previous value stays.
				try
				{
					((NumericUpDown)Control).Value = value;
				}
				catch { }
			}
		}

		public HorizontalAlignment TextAlign
		{
			get { return ((NumericUpDown)Control).TextAlign; }
			set { ((NumericUpDown)Control).TextAlign = value; }
		}
	}
}
