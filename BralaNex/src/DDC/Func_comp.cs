/*
 * Comparator with a switching difference: comp(input, setpoint, difference) turns the output on
 * and off around the setpoint. Code 4, free among the blocks, before the comparisons (5 to 9).
 */
namespace BralaNex.DDC
{
	public class Func_comp : FunctionBaseClass
	{
		private const string name = "comp";
		private const string title = "comp";
		private const string show = "comp(,,)";
		private const int maxFpNb = 3;
		private const int minFpNb = 3;
		private const int tempNb = 0;

		private string description = Language.LangTools.GetString("Func_comp");
		private byte functionCode = 4;

		public override object Clone()
		{
			return new Func_comp();
		}

		public override string Name { get{ return name; } }
		public override string Title { get{ return title; } }
		public override string Show { get{ return show; } }
		public override string Description { get{ return description; } }
		public override int MaxFpNb { get{ return maxFpNb; } }
		public override int MinFpNb { get{ return minFpNb; } }
		public override byte FunctionCode { get{ return functionCode; } }
		public override int TempNb { get{ return tempNb; } }
	}
}
