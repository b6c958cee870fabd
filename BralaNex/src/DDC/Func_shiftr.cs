/*
 * Supplies the right-shift operator's fixed metadata: name "shiftr", symbol and title ">>",
 * function code 11, MinFpNb and MaxFpNb of 2, and TempNb 0. Unlike the equ and gn classes, it also
 * overrides ParameterSuggestion to return a message that depends on the inherited isOutNumerical
 * flag.
 */
namespace BralaNex.DDC
{
    using Language;

    public class Func_shiftr : FunctionBaseClass
    {
        private string description = LangTools.GetString("Func_shiftr");
        private byte functionCode = 11;
        private const int maxFpNb = 2;
        private const int minFpNb = 2;
        private const string name = "shiftr";
        private const string show = ">>";
        private const int tempNb = 0;
        private const string title = ">>";

        public override object Clone()
        {
            return new Func_shiftr();
        }

        /// <summary>
        /// Returns the inherited sOutBeNumerical text when isOutNumerical is false and an empty
        /// string when it is true, so callers get an empty string when there is nothing to suggest.
        /// </summary>
        public override string ParameterSuggestion()
        {
            if (!this.isOutNumerical)
            {
                return this.sOutBeNumerical;
            }
            return "";
        }

        public override string Description
        {
            get
            {
                return this.description;
            }
        }

        public override byte FunctionCode
        {
            get
            {
                return this.functionCode;
            }
        }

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

        public override string Name
        {
            get
            {
                return "shiftr";
            }
        }

        public override string Show
        {
            get
            {
                return ">>";
            }
        }

        public override int TempNb
        {
            get
            {
                return 0;
            }
        }

        public override string Title
        {
            get
            {
                return ">>";
            }
        }
    }
}
