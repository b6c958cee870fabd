/*
 * Describes swap to the function framework as a one-parameter function with no temporary variables
 * and function code 15, plus a localized description. Clone and ParameterSuggestion carry the only
 * logic; everything else returns constants or fields.
 */
using System.Windows.Forms;

namespace BralaNex.DDC
{
	/// <summary>
	/// Description of swap.
	/// </summary>
	public class Func_swap : FunctionBaseClass
	{
		private const string name = "swap";
		private const string title = "swap";
		
		private const string show = "swap()";
		
		// min(1)  max(1)
		private const int maxFpNb = 1;
		/// <summary>
		/// Exactly one parameter, matching the single slot in the show template.
		/// </summary>
		private const int minFpNb = 1;
		
		// Nombre de variable utilisable par la 'fonction'. Max 6
		private const int tempNb = 0;
		
		public override object Clone ()
		{
			return new Func_swap();
		}
		
		public override string ParameterSuggestion()
		{
			// Only the output type is validated; with a numerical output no suggestion is given.
			if (!this.isOutNumerical) {
				return sOutBeNumerical;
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
		private string description = Language.LangTools.GetString("Func_swap");

		
		//**********Numerical**********
		private byte functionCode = 15;
	}
}
