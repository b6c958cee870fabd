/*
 * Minimum on and off times: minonoff(input, on time, off time) follows input but keeps each state
 * for at least its time; like the delays it needs 4 temporary registers. Code 34, free among the
 * blocks, between the timers (30 to 33) and pid (35).
 */
namespace BralaNex.DDC
{
	public class Func_minonoff : FunctionBaseClass
	{
		private const string name = "minonoff";
		private const string title = "minonoff";
		private const string show = "minonoff(,,)";
		private const int maxFpNb = 3;
		private const int minFpNb = 3;
		private const int tempNb = 4;

		private string description = Language.LangTools.GetString("Func_minonoff");
		private byte functionCode = 34;

		public override object Clone()
		{
			return new Func_minonoff();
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
