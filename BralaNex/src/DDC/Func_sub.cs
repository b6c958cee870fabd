/*
 * Defines the "-" operator with opcode 24 and exactly two operands. Its Title is the text
 * getFunctionByString compares user input against, so typing "-" yields a fresh Func_sub from
 * Clone.
 */
namespace BralaNex.DDC
{
	public class Func_sub : FunctionBaseClass
	{
		private const string name = "sub";
		private const string title = "-";
		private const string show = "-";
		private const int maxFpNb = 2;
		private const int minFpNb = 2;
		private const int tempNb = 0;
		
		private string description = Language.LangTools.GetString("Func_sub");

		private byte functionCode = 24;
		
		public override object Clone()
		{
			return new Func_sub();
		}
		
		/// <summary>
		/// Warns only when isOutNumerical is false; an empty string means no hint.
		/// </summary>
		public override string ParameterSuggestion()
		{
			if (!this.isOutNumerical) {
				return sOutBeNumerical;
			}
			return "";
		}
		
		public override string Name { get{ return name; } }
		/// <summary>
		/// Title and Show return literals equal to the title and show constants, so a change must
		/// be made in both places.
		/// </summary>
		public override string Title { get{ return "-"; } }
		public override string Show { get{ return "-"; } }
		public override string Description { get{ return description; } }
		public override int MaxFpNb { get{ return maxFpNb; } }
		public override int MinFpNb { get{ return minFpNb; } }
		public override byte FunctionCode { get{ return functionCode; } }
		public override int TempNb { get{ return tempNb; } }
		
		public Func_sub()
		{
		}
	}
}
