/*
 * Defines the two-parameter hold function with opcode 17 and a TempNb of 4, where the plain
 * operators declare 0. Clone returns a new instance for each lookup.
 */
using System.Text;

namespace BralaNex.DDC
{
	public class Func_hold : FunctionBaseClass
	{
		private const string name = "hold";
		private const string title = "hold";
		private const string show = "hold(,)";
		private const int maxFpNb = 2;
		private const int minFpNb = 2;
		private const int tempNb = 4;
		
		private string description = Language.LangTools.GetString("Func_hold");
		private byte functionCode = 17;
		
		public override object Clone()
		{
			return new Func_hold();
		}
		
		/// <summary>
		/// Returns the hint labelled control when isValueZero reports false for the parameter at
		/// index 1, the second one. Otherwise it returns an empty string.
		/// </summary>
		public override string ParameterSuggestion()
		{
			if (!this.isValueZero(1)) {
				return sValueZero("control");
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
		
		public Func_hold()
		{
		}
	}
}
