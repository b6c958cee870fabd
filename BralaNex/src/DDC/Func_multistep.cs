/*
 * Describes multistep to the function framework: two or three parameters, five temporary variables
 * and function code 0x10, with a localized description. Its ParameterSuggestion adds a range check
 * on one parameter after the usual numerical-output check.
 */
using System.Windows.Forms;

namespace BralaNex.DDC
{
	/// <summary>
	/// Description of multistep.
	/// </summary>
	public class Func_multistep : FunctionBaseClass
	{
		private const string name = "multistep";
		private const string title = "multistep";
		
		private const string show = "multistep(,)";
		
		// min(2)  max(3)
		private const int maxFpNb = 3;
		/// <summary>
		/// The template shows two slots, so the third parameter is optional.
		/// </summary>
		private const int minFpNb = 2;
		
		// Nombre de variable utilisable par la 'fonction'. Max 6
		private const int tempNb = 5;
		
		public override object Clone ()
		{
			return new Func_multistep();
		}
		
		public override string ParameterSuggestion()
		{
			if (!this.isOutNumerical) {
				return sOutBeNumerical;
			}
			
			// Checks run in order and only the first failure is reported; parameter 1, named step
			// in the message, is tested against the bounds 1 and 100.
			if (this.isParameterOutOfRange(1, 100, 1, false)) {
				return this.sOutOfRange("step", 100, 1);
			}
			
			return string.Empty;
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
		private string description = Language.LangTools.GetString("Func_multistep");

		
		//**********Numerical**********
		private byte functionCode = 0x10;
	}
}
