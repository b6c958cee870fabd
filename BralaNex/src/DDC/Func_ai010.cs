/*
 * Defines ai010 with opcode 42 and exactly three parameters, matching the three slots in its Show
 * template, with no hint override.
 */
using BralaNex.Utility;

namespace BralaNex.DDC
{
	public class Func_ai010 : FunctionBaseClass
	{
		private const string name = "ai010";
		private const string title = "ai010";
		private const string show = "ai010(,,)";
		private const int maxFpNb = 3;
		private const int minFpNb = 3;
		private const int tempNb = 0;
		
		private string description = Language.LangTools.GetString("Func_ai010");

		/// <summary>
		/// getFunctionByCode compares a byte against this field, so the opcode must stay within
		/// 0–255 and remain distinct from the other functions in the list.
		/// </summary>
		private byte functionCode = 42;
		
		public override object Clone()
		{
			return new Func_ai010();
		}
		
		public override string Name { get{ return name; } }
		public override string Title { get{ return title; } }
		public override string Show { get{ return show; } }
		public override string Description { get{ return description; } }
		public override int MaxFpNb { get{ return maxFpNb; } }
		public override int MinFpNb { get{ return minFpNb; } }
		public override byte FunctionCode { get{ return functionCode; } }
		public override int TempNb { get{ return tempNb; } }
		
		public Func_ai010()
		{
		}
	}
}
