/*
 * Defines time as a FunctionBaseClass entry with name and title time, function code 0x33, one to
 * six parameters, TempNb 0 and the template time(,,). Its description comes from LangTools under
 * the key Func_time. ParameterSuggestion range-checks the parameters as two hour-minute-second
 * triples.
 */
namespace BralaNex.DDC
{
    using Language;
    using BralaNex.Utility;

    public class Func_time : FunctionBaseClass
    {
        private const string name = "time";
        private string description = LangTools.GetString("Func_time");
        private byte functionCode = 0x33;
        private const int maxFpNb = 6;
        private const int minFpNb = 1;
        private const string show = "time(,,)";
        private const int tempNb = 0;
        private const string title = "time";

        /// <summary>
        /// Returns a fresh instance rather than a copy of this one.
        /// </summary>
        public override object Clone()
        {
            return new Func_time();
        }

        /// <summary>
        /// Checks parameters in order: indexes 0 to 2 as H1, M1 and S1, and indexes 3 to 5 as H2,
        /// M2 and S2. Hours are checked with bounds 23 and 0, minutes and seconds with 59 and 0.
        /// Only the first failing check produces a message, so if both the H1 and M2 checks fail,
        /// only the H1 message is returned. An empty string means every check passed.
        /// </summary>
        public override string ParameterSuggestion()
        {
            if (base.isParameterOutOfRange(0, 23f, 0f, true))
            {
                return this.sOutOfRange("H1", 23f, 0f);
            }
            if (base.isParameterOutOfRange(1, 59f, 0f, true))
            {
                return this.sOutOfRange("M1", 59f, 0f);
            }
            if (base.isParameterOutOfRange(2, 59f, 0f, true))
            {
                return this.sOutOfRange("S1", 59f, 0f);
            }
            if (base.isParameterOutOfRange(3, 23f, 0f, true))
            {
                return this.sOutOfRange("H2", 23f, 0f);
            }
            if (base.isParameterOutOfRange(4, 59f, 0f, true))
            {
                return this.sOutOfRange("M2", 59f, 0f);
            }
            if (base.isParameterOutOfRange(5, 59f, 0f, true))
            {
                return this.sOutOfRange("S2", 59f, 0f);
            }
            return "";
        }

        public override string Name
        {
            get
            {
                return "time";
            }
        }

        public override string Title
        {
            get
            {
                return "time";
            }
        }

        public override string Show
        {
            get
            {
                return "time(,,)";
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
        /// Up to six inputs, matching the six indexes that ParameterSuggestion checks.
        /// </summary>
        public override int MaxFpNb
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// A single input is enough to be accepted.
        /// </summary>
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
