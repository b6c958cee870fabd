/*
 * Analog output scaled for a 4-20 mA signal, the companion of ao010: one parameter, the value.
 * Code 46, free among the blocks, next to ao010 (45) as ai420 (43) is next to ai010 (42).
 */
namespace BralaNex.DDC
{
	public class Func_ao420 : FunctionBaseClass
	{
		private const string name = "ao420";
		private const string title = "ao420";
		private const string show = "ao420()";
		private const int maxFpNb = 1;
		private const int minFpNb = 1;
		private const int tempNb = 0;

		private string description = Language.LangTools.GetString("Func_ao420");
		private byte functionCode = 46;

		public override object Clone()
		{
			return new Func_ao420();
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
