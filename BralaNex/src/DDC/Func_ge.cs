/*
 * Defines the ">=" comparison operator with opcode 7 and exactly two operands.
 */
using BralaNex.Utility;

namespace BralaNex.DDC
{
	public class Func_ge : FunctionBaseClass
	{
		private const string name = "ge";
		private const string title = ">=";
		private const string show = ">=";
		private const int maxFpNb = 2;
		private const int minFpNb = 2;
		private const int tempNb = 0;
		
		private string description = Language.LangTools.GetString("Func_ge");

		private byte functionCode = 7;
		
		
		/// <summary>
		/// With no ParameterSuggestion override here, the base class supplies the hint for this
		/// operator.
		/// </summary>
		public override object Clone()
		{
			return new Func_ge();
		}
		
		
		public override string Name { get{ return name; } }
		/// <summary>
		/// getFunctionByString matches user text against this literal, which duplicates the title
		/// constant, so both must change together.
		/// </summary>
		public override string Title { get{ return ">="; } }
		public override string Show { get{ return ">="; } }
		public override string Description { get{ return description; } }
		public override int MaxFpNb { get{ return maxFpNb; } }
		public override int MinFpNb { get{ return minFpNb; } }
		public override byte FunctionCode { get{ return functionCode; } }
		public override int TempNb { get{ return tempNb; } }
		
		public Func_ge()
		{
		}
	}
}
