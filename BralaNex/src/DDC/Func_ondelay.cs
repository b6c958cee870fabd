/*
 * Defines the two-parameter ondelay function with opcode 30. Like hold, it declares a TempNb of 4.
 */
using BralaNex.Utility;


namespace BralaNex.DDC
{
	public class Func_ondelay : FunctionBaseClass
	{
		private const string name = "ondelay";
		private const string title = "ondelay";
		private const string show = "ondelay(,)";
		private const int maxFpNb = 2;
		private const int minFpNb = 2;
		private const int tempNb = 4;
		
		private string description = Language.LangTools.GetString("Func_ondelay");

		private byte functionCode = 30;
		
		/// <summary>
		/// Without a ParameterSuggestion override, the base class's hint logic applies to ondelay.
		/// </summary>
		public override object Clone()
		{
			return new Func_ondelay();
		}
		
		public override string Name { get{ return name; } }
		public override string Title { get{ return title; } }
		public override string Show { get{ return show; } }
		public override string Description { get{ return description; } }
		public override int MaxFpNb { get{ return maxFpNb; } }
		public override int MinFpNb { get{ return minFpNb; } }
		public override byte FunctionCode { get{ return functionCode; } }
		public override int TempNb { get{ return tempNb; } }
		
		public Func_ondelay()
		{
		}
	}
}
