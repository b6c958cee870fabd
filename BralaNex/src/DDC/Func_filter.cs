/*
 * Describes the "filter" block to the compiler and editor. It takes one or two parameters, needs 4
 * temporary registers and is encoded as function code 0x2f. ParameterSuggestion reports the first
 * problem found, or an empty string when there is none. The property getters return literals
 * rather than the constants above, so a change must be made in both places.
 */
namespace BralaNex.DDC
{
    using Language;
    using BralaNex.Utility;

    public class Func_filter : FunctionBaseClass
    {
        private const string name = "filter";
        /// <summary>
        /// The localized text is read once, when each instance is created.
        /// </summary>
        private string description = LangTools.GetString("Func_filter");
        private byte functionCode = 0x2f;
        private const int maxFpNb = 2;
        private const int minFpNb = 1;
        private const string show = "filter()";
        private const int tempNb = 4;
        private const string title = "filter";

        /// <summary>
        /// Checks run in order, and the first failing one returns. The output must be numerical,
        /// and parameter index 1 is checked against 99 and 1 and reported as "factor".
        /// </summary>
        public override string ParameterSuggestion()
        {
            if (!base.isOutNumerical)
            {
                return this.sOutBeNumerical;
            }
            if (base.isParameterOutOfRange(1, 99f, 1f, true))
            {
                return this.sOutOfRange("factor", 99f, 1f);
            }
            return "";
        }

        public override object Clone()
        {
            // Returns a fresh instance and carries over no per-instance state.
            return new Func_filter();
        }

        public override string Name
        {
            get
            {
                return "filter";
            }
        }

        public override string Title
        {
            get
            {
                return "filter";
            }
        }

        public override string Show
        {
            get
            {
                return "filter()";
            }
        }

        public override string Description
        {
            get
            {
                return this.description;
            }
        }

        public override int MaxFpNb
        {
            get
            {
                // With a maximum of 2 and a minimum of 1, the second parameter is optional.
                return 2;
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
                // Four temporary registers are reserved for each use of this block.
                return 4;
            }
        }
    }
}
