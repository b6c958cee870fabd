/*
 * The plain copy: 'out = a' puts a into out, and 'if a' opens a block when a is on. Function_Coder
 * makes it for a line with one parameter and no operator. Its Title '=' differs from its Name, so
 * Text writes the copy form and the title cannot be typed as a call. Code 52, free among the blocks.
 */
namespace BralaNex.DDC
{
	public class Func_put : FunctionBaseClass
	{
		private const string name = "put";
		private const string title = "=";
		private const string show = "=";
		private const int maxFpNb = 1;
		private const int minFpNb = 1;
		private const int tempNb = 0;

		private string description = Language.LangTools.GetString("Func_put");
		private byte functionCode = 52;

		public override object Clone()
		{
			return new Func_put();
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
