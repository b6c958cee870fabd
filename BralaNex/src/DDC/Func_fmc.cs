/*
 * Defines the fmc function entry for FunctionBaseClass. It has a display template, a localized
 * description, four to five parameters, four temps and function code 56. Clone builds a new
 * instance, and each new instance carries these same values.
 */
using Language;

namespace	BralaNex.DDC
{
	public class Func_fmc : FunctionBaseClass
	{
		public override object Clone()
		{
			return new Func_fmc();
		}

		private const string name = "fmc";
		private const string title = "fmc";
		private const string show = "fmc(,,,)";
		/// <summary>
		/// The description is looked up from localized strings when each instance is constructed.
		/// </summary>
		private string description = LangTools.GetString("Func_fmc");
		private const int maxFpNb = 5;
		private const int minFpNb = 4;
		private const int tempNb = 4;
		private byte functionCode = 56;
		
		public Func_fmc()
		{
		}
		
		public override string Name{ get { return name; } }
		public override string Title{ get { return title; } }
		public override string Show { get { return show; } }
		public override string Description { get { return description; } }
		public override int MaxFpNb { get { return maxFpNb; } }
		public override int MinFpNb { get { return minFpNb; } }
		public override byte FunctionCode { get { return functionCode; } }
		public override int TempNb { get { return tempNb; } }
	}
}
