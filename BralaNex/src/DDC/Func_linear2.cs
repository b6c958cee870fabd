/*
 * Describes linear2 to the function framework: fixed name and template, a description loaded from
 * language resources when the instance is built, exactly five parameters, no temporary variables
 * and function code 37.
 */
using System.Windows.Forms;

namespace BralaNex.DDC
{
	/// <summary>
	/// Description of linear2.
	/// </summary>
	public class Func_linear2 : FunctionBaseClass
	{
		private const string name = "linear2";
		private const string title = "linear2";
		
		private const string show = "linear2(,,,,)";
		
		// min(5)  max(5)
		private const int maxFpNb = 5;
		/// <summary>
		/// Min and max are both 5, the same count as the five slots in the show template.
		/// </summary>
		private const int minFpNb = 5;
		
		// Nombre de variable utilisable par la 'fonction'. Max 6
		private const int tempNb = 0;
		
		public override object Clone ()
		{
			// A new instance reloads the localized description through its field initializer; no
			// state is carried over from this one.
			return new Func_linear2();
		}
		
		public override string ParameterSuggestion()
		{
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
		private string description = Language.LangTools.GetString("Func_linear2");

		
		//**********Numerical**********
		private byte functionCode = 37;
	}
}
