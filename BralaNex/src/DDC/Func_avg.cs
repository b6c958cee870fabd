/*
 * Defines avg as a FunctionBaseClass entry with name and title avg, function code 0x29, two to ten
 * parameters, TempNb 0 and the template avg(,). Its description is looked up through LangTools
 * under the key Func_avg when the instance is created.
 */
namespace BralaNex.DDC
{
    using Language;
    using BralaNex.Utility;

    public class Func_avg : FunctionBaseClass
    {
        private const string name = "avg";
        private string description = LangTools.GetString("Func_avg");
        private byte functionCode = 0x29;
        private const int maxFpNb = 10;
        private const int minFpNb = 2;
        private const string show = "avg(,)";
        private const int tempNb = 0;
        private const string title = "avg";

        /// <summary>
        /// Returns a fresh instance rather than a copy of this one.
        /// </summary>
        public override object Clone()
        {
            return new Func_avg();
        }

        public override string Name
        {
            get
            {
                return "avg";
            }
        }

        public override string Title
        {
            get
            {
                return "avg";
            }
        }

        public override string Show
        {
            get
            {
                return "avg(,)";
            }
        }

        public override string Description
        {
            get
            {
                return this.description;
            }
        }

        /// <summary>
        /// DDC_Decoder keeps at most ten inputs for avg and consumes any further ones up to the
        /// const_End marker.
        /// </summary>
        public override int MaxFpNb
        {
            get
            {
                return 10;
            }
        }

        public override int MinFpNb
        {
            get
            {
                return 2;
            }
        }

        public override byte FunctionCode
        {
            get
            {
                return this.functionCode;
            }
        }

        public override int TempNb
        {
            get
            {
                return 0;
            }
        }
    }
}
