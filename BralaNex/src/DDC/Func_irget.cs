/*
 * Defines irget with opcode 60. It accepts four to ten parameters, uses a four-slot Show template
 * and declares no temporaries.
 */
using BralaNex.Utility;


namespace BralaNex.DDC
{
	public class Func_irget : FunctionBaseClass
	{
		private const string name = "irget";
		private const string title = "irget";
		private const string show = "irget(,,,)";
		private const int maxFpNb = 10;
		private const int minFpNb = 4;
		private const int tempNb = 0;
		
		private string description = Language.LangTools.GetString("Func_irget");
		private byte functionCode = 60;

		/// <summary>
		/// Returns a new default instance, so each lookup through DDC_Utility gets its own object
		/// instead of the shared list entry.
		/// </summary>
		public override object Clone()
		{
			return new Func_irget();
		}
		
		public override string Name { get{ return name; } }
		public override string Title { get{ return title; } }
		public override string Show { get{ return show; } }
		public override string Description { get{ return description; } }
		public override int MaxFpNb { get{ return maxFpNb; } }
		public override int MinFpNb { get{ return minFpNb; } }
		public override byte FunctionCode { get{ return functionCode; } }
		public override int TempNb { get{ return tempNb; } }
		
		public Func_irget()
		{
		}
	}
}
