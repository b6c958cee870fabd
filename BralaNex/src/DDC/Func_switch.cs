/*
 * Describes switch to the function framework: three to eleven parameters, no temporary variables,
 * function code 0x1D and a localized description. It does not override ParameterSuggestion, so
 * parameter advice comes from the base class.
 */
using System.Windows.Forms;

namespace BralaNex.DDC
{
	/// <summary>
	/// Description of switch.
	/// </summary>
	public class Func_switch : FunctionBaseClass
	{
		private const string name = "switch";
		private const string title = "switch";

		private const string show = "switch(,,)";
		
		// min(3)  max(11)
		private const int maxFpNb = 11;
		/// <summary>
		/// The show template lists only the minimum three slots; up to eight more parameters are
		/// accepted.
		/// </summary>
		private const int minFpNb = 3;
		
		// Nombre de variable utilisable par la 'fonction'. Max 6
		private const int tempNb = 0;
		
		public override object Clone ()
		{
			return new Func_switch();
		}
		
		public override string Name {
			get { return name; }
		}
		
		public override string Title {
			get { return title; }
		}
		
		public override string Show {
			get { return show; }
		}
		
		public override string Description {
			get { return description; }
		}
		
		public override int MaxFpNb {
			get { return maxFpNb; }
		}
		
		public override int MinFpNb {
			get { return minFpNb; }
		}
		
		public override byte FunctionCode {
			get { return functionCode; }
		}
		
		public override int TempNb {
			get { return tempNb; }
		}
		
		//**********STRING**********
		private string description = Language.LangTools.GetString("Func_switch");

		
		//**********Numerical**********
		private byte functionCode = 0x1D;
		
	}
}
