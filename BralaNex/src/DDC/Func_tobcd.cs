/*
 * Defines the one-parameter tobcd function with opcode 13 and no temporaries. getFunctionByString
 * and getFunctionByCode hand out copies made by Clone rather than the shared list entry.
 */
using BralaNex.Utility;

namespace BralaNex.DDC
{
	public class Func_tobcd : FunctionBaseClass
	{
		private const string name = "tobcd";
		private const string title = "tobcd";
		private const string show = "tobcd()";
		private const int maxFpNb = 1;
		private const int minFpNb = 1;
		private const int tempNb = 0;
		
		private string description = Language.LangTools.GetString("Func_tobcd");

		/// <summary>
		/// getFunctionByCode matches this opcode, so only the first list entry carrying it is ever
		/// returned.
		/// </summary>
		private byte functionCode = 13;
		
		public override object Clone()
		{
			return new Func_tobcd();
		}
		
		/// <summary>
		/// Returns sOutBeNumerical when isOutNumerical is false and an empty string otherwise, so
		/// an empty result means no hint.
		/// </summary>
		public override string ParameterSuggestion()
		{
			if (!this.isOutNumerical) {
				return sOutBeNumerical;
			}
			return "";
		}
		
		public override string Name { get{ return name; } }
		public override string Title { get{ return title; } }
		public override string Show { get{ return show; } }
		public override string Description { get{ return description; } }
		public override int MaxFpNb { get{ return maxFpNb; } }
		public override int MinFpNb { get{ return minFpNb; } }
		public override byte FunctionCode { get{ return functionCode; } }
		public override int TempNb { get{ return tempNb; } }
		
		public Func_tobcd()
		{
		}
	}
}
