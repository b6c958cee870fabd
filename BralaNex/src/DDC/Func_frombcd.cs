/*
 * Defines frombcd as a FunctionBaseClass entry with name and title frombcd, function code 14,
 * exactly one parameter, TempNb 0 and the template frombcd(). Its description comes from LangTools
 * under the key Func_frombcd, and ParameterSuggestion flags a non-numerical output.
 */
namespace BralaNex.DDC
{
    using Language;
    using BralaNex.Utility;

    public class Func_frombcd : FunctionBaseClass
    {
        private const string name = "frombcd";
        private string description = LangTools.GetString("Func_frombcd");
        private byte functionCode = 14;
        private const int maxFpNb = 1;
        private const int minFpNb = 1;
        private const string show = "frombcd()";
        private const int tempNb = 0;
        private const string title = "frombcd";

        /// <summary>
        /// Returns a fresh instance rather than a copy of this one.
        /// </summary>
        public override object Clone()
        {
            return new Func_frombcd();
        }

        /// <summary>
        /// Returns the sOutBeNumerical message when base.isOutNumerical is false, and an empty
        /// string when the output is numerical.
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
                return "frombcd";
            }
        }

        public override string Title
        {
            get
            {
                return "frombcd";
            }
        }

        public override string Show
        {
            get
            {
                return "frombcd()";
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
        /// MinFpNb and MaxFpNb are both 1, so exactly one parameter is expected.
        /// </summary>
        public override int MaxFpNb
        {
            get
            {
                return 1;
            }
        }

        public override int MinFpNb
        {
            get
            {
                return 1;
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
