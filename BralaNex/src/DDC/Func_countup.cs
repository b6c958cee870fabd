/*
 * Defines countup with opcode 49. It requires two parameters and allows a third beyond the two
 * slots that Show displays.
 */
using BralaNex.Utility;


namespace BralaNex.DDC
{
	public class Func_countup : FunctionBaseClass
	{
		private const string name = "countup";
		private const string title = "countup";
		private const string show = "countup(,)";
		private const int maxFpNb = 3;
		private const int minFpNb = 2;
		private const int tempNb = 0;
		
		private string description = Language.LangTools.GetString("Func_countup");

		private byte functionCode = 49;
		
		public override object Clone()
		{
			return new Func_countup();
		}
		
		/// <summary>
		/// Returns only the first problem found. isValueZero on parameter 0 is tested before
		/// canOutNumerical on parameter 1, and an empty string means both checks passed.
		/// </summary>
		public override string ParameterSuggestion()
		{
			if (this.isValueZero(0)) {
				return sValueZero(0);
			}
			if (!this.canOutNumerical(1)) {
				return sParameterBeNumerical(1);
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
		
		public Func_countup()
		{
		}
	}
}
