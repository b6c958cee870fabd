/*
 * Defines the enthalpy entry of the function set: name, display template, localized description,
 * parameter limits, temporary-variable count and function code 22 are fixed values exposed through
 * the base class overrides. Clone and ParameterSuggestion are the only members with behaviour.
 */
using System.Windows.Forms;

namespace BralaNex.DDC
{
	/// <summary>
	/// Description of enthalpy.
	/// </summary>
	public class Func_enthalpy : FunctionBaseClass
	{
		private const string name = "enthalpy";
		private const string title = "enthalpy";
		
		private const string show = "enthalpy(,)";
		
		// min(2)  max(2)
		private const int maxFpNb = 2;
		/// <summary>
		/// Equal limits mean exactly two parameters, matching the two slots in the display
		/// template.
		/// </summary>
		private const int minFpNb = 2;
		
		// Nombre de variable utilisable par la 'fonction'. Max 6
		private const int tempNb = 0;
		
		public override object Clone ()
		{
			return new Func_enthalpy();
		}
		
		public override string ParameterSuggestion()
		{
			// An empty return means no advice; otherwise the base class warning about a
			// non-numerical output is returned.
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
		private string description = Language.LangTools.GetString("Func_enthalpy");

		
		//**********Numerical**********
		private byte functionCode = 22;
	}
}
