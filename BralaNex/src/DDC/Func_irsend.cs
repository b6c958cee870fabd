/*
 * Defines irsend with opcode 61. It accepts four to ten parameters, although its Show template
 * offers only four slots.
 */
using BralaNex.Utility;

namespace BralaNex.DDC
{
	public class Func_irsend : FunctionBaseClass
	{
		private const string name = "irsend";
		private const string title = "irsend";
		private const string show = "irsend(,,,)";
		private const int maxFpNb = 10;
		private const int minFpNb = 4;
		private const int tempNb = 0;
		
		private string description = Language.LangTools.GetString("Func_irsend");

		/// <summary>
		/// getFunctionByCode returns the first list entry whose code equals 61, so a duplicate code
		/// elsewhere in the list would never be reached.
		/// </summary>
		private byte functionCode = 61;
		
		public override object Clone()
		{
			return new Func_irsend();
		}
		
		public override string Name { get{ return name; } }
		public override string Title { get{ return title; } }
		public override string Show { get{ return show; } }
		public override string Description { get{ return description; } }
		public override int MaxFpNb { get{ return maxFpNb; } }
		public override int MinFpNb { get{ return minFpNb; } }
		public override byte FunctionCode { get{ return functionCode; } }
		public override int TempNb { get{ return tempNb; } }
		
		public Func_irsend()
		{
		}
	}
}
