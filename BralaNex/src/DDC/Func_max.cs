/*
 * Defines max as a FunctionBaseClass entry with name and title max, function code 0x27, two to ten
 * parameters, TempNb 0 and the template max(,). Its description comes from LangTools under the key
 * Func_max, and ParameterSuggestion flags a non-numerical output.
 */
namespace BralaNex.DDC
{
    using Language;
    using BralaNex.Utility;

    public class Func_max : FunctionBaseClass
    {
        private const string name = "max";
        private string description = LangTools.GetString("Func_max");
        private byte functionCode = 0x27;
        private const int maxFpNb = 10;
        private const int minFpNb = 2;
        private const string show = "max(,)";
        private const int tempNb = 0;
        private const string title = "max";

        /// <summary>
        /// Returns a fresh instance rather than a copy of this one.
        /// </summary>
        public override object Clone()
        {
            return new Func_max();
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
                return "max";
            }
        }

        public override string Title
        {
            get
            {
                return "max";
            }
        }

        public override string Show
        {
            get
            {
                return "max(,)";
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
        /// DDC_Decoder keeps at most ten inputs for max and consumes any beyond that up to
        /// const_End.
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
