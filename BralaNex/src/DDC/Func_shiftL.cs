/*
 * Defines the left-shift entry for FunctionBaseClass: its Name is shiftl, while its Title and Show
 * are the operator "<<". It has function code 12, exactly two parameters and TempNb 0. Its
 * description comes from LangTools under the key Func_shiftl, and ParameterSuggestion flags a
 * non-numerical output.
 */
namespace BralaNex.DDC
{
    using Language;
    using BralaNex.Utility;

    public class Func_shiftl : FunctionBaseClass
    {
        private const string name = "shiftl";
        private string description = LangTools.GetString("Func_shiftl");
        private byte functionCode = 12;
        private const int maxFpNb = 2;
        private const int minFpNb = 2;
        private const string show = "<<";
        private const int tempNb = 0;
        private const string title = "<<";

        /// <summary>
        /// Returns a fresh instance rather than a copy of this one.
        /// </summary>
        public override object Clone()
        {
            return new Func_shiftl();
        }

        /// <summary>
        /// Returns the sOutBeNumerical message when base.isOutNumerical is false, otherwise an
        /// empty string.
        /// </summary>
        public override string ParameterSuggestion()
        {
            if (!base.isOutNumerical)
            {
                return this.sOutBeNumerical;
            }
            return "";
        }

        public override string Name
        {
            get
            {
                return "shiftl";
            }
        }

        public override string Title
        {
            get
            {
                return "<<";
            }
        }

        public override string Show
        {
            get
            {
                return "<<";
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
        /// MinFpNb and MaxFpNb are both 2, so exactly two operands are expected.
        /// </summary>
        public override int MaxFpNb
        {
            get
            {
                return 2;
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
