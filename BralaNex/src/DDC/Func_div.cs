/*
 * Defines the "/" operator with opcode 26 and exactly two operands, and adds a hint check on its
 * parameters.
 */
namespace BralaNex.DDC
{
	public class Func_div : FunctionBaseClass
	{
		private const string name = "div";
		private const string title = "/";
		private const string show = "/";
		private const int maxFpNb = 2;
		private const int minFpNb = 2;
		private const int tempNb = 0;
		
		private string description = Language.LangTools.GetString("Func_div");

		private byte functionCode = 26;
		
		public override object Clone()
		{
			return new Func_div();
		}
		
		/// <summary>
		/// The checks run in order and the first hit wins, so a non-numerical output returns
		/// sOutBeNumerical before the zero test is reached. When isValueZero is true for index 1, a
		/// fixed message says the result stays zero; otherwise an empty string is returned.
		/// </summary>
		public override string ParameterSuggestion()
		{
			if (!this.isOutNumerical) {
				return sOutBeNumerical;
				
			}
			if(this.isValueZero(1)){
				return "(被除數為 0 將使運算結果恆為0)";
			}
			return "";
		}
		
		public override string Name { get{ return name; } }
		public override string Title { get{ return "/"; } }
		public override string Show { get{ return "/"; } }
		public override string Description { get{ return description; } }
		public override int MaxFpNb { get{ return maxFpNb; } }
		public override int MinFpNb { get{ return minFpNb; } }
		public override byte FunctionCode { get{ return functionCode; } }
		public override int TempNb { get{ return tempNb; } }
		
		public Func_div()
		{
		}
	}
}
