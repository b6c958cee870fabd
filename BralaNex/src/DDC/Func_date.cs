/*
 * Defines date with opcode 54. It takes two to six parameters and checks each against a fixed
 * range to build an editor hint.
 */
using BralaNex.Utility;


namespace BralaNex.DDC
{
	public class Func_date : FunctionBaseClass
	{
		private const string name = "date";
		private const string title = "date";
		private const string show = "date(,)";
		private const int maxFpNb = 6;
		private const int minFpNb = 2;
		private const int tempNb = 0;
		
		private string description = Language.LangTools.GetString("Func_date");

		private byte functionCode = 54;
		
		public override object Clone()
		{
			return new Func_date();
		}
		
		/// <summary>
		/// Tests the parameters in the order M1, D1, Y1, M2, D2, Y2 and returns only the first
		/// violation. Months must lie in 1–12, days in 1–31 and years in 2000–2255. For example, a
		/// month of 13 at index 0 stops the checks even if a year is also out of range. An empty
		/// string means every check passed.
		/// </summary>
		public override string ParameterSuggestion()
		{
			if (this.isParameterOutOfRange(0, 12f, 1f, true)) {
				return sOutOfRange("M1", 12f, 1f);
			}
			if (this.isParameterOutOfRange(1, 31f, 1f, true)) {
				return sOutOfRange("D1", 31f, 1f);
			}
			if (this.isParameterOutOfRange(2, 2255f, 2000f, true)) {
				return sOutOfRange("Y1", 2255f, 2000f);
			}
			if (this.isParameterOutOfRange(3, 12f, 1f, true)) {
				return sOutOfRange("M2", 12f, 1f);
			}
			if (this.isParameterOutOfRange(4, 31f, 1f, true)) {
				return sOutOfRange("D2", 31f, 1f);
			}
			if (this.isParameterOutOfRange(5, 2255f, 2000f, true)) {
				return sOutOfRange("Y2", 2255f, 2000f);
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
		
		public Func_date()
		{
		}
	}
}
