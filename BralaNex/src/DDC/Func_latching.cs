/*
 * Latching relay: latching(set, reset) turns the output on with set and keeps it until reset.
 * Code 10, free among the blocks, between == (9) and >> (11).
 */
namespace BralaNex.DDC
{
	public class Func_latching : FunctionBaseClass
	{
		private const string name = "latching";
		private const string title = "latching";
		private const string show = "latching(,)";
		private const int maxFpNb = 2;
		private const int minFpNb = 2;
		private const int tempNb = 0;

		private string description = Language.LangTools.GetString("Func_latching");
		private byte functionCode = 10;

		public override object Clone()
		{
			return new Func_latching();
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
