/*
 * Declares five script functions, each a FunctionBaseClass subclass that only reports fixed
 * metadata through overridden properties: name and display text, argument counts, a numeric
 * function code, a temp count and a help text. Each class keeps these values in fields and returns
 * them unchanged. Clone builds a fresh instance instead of copying one. In every class here
 * MaxFpNb equals MinFpNb, so each takes an exact number of arguments.
 */
using Language;
using System.Text;

namespace BralaNex.DDC
{
    /// <summary>
    /// Two-argument function shown as the ^ operator, with function code 3 and no temps.
    /// </summary>
    public class Func_xor : FunctionBaseClass
    {
        /// <summary>
        /// Help text is looked up by key through LangTools when each instance is built, so a Clone
        /// picks up the language current at that moment.
        /// </summary>
        string description = LangTools.GetString("Func_xor");
        const string name = "xor";
        /// <summary>
        /// Title and Show are both the bare operator symbol, while the other classes give Show as a
        /// call template.
        /// </summary>
        const string title = "^";
        const string show = "^";
        byte functionCode = 3;
        const int maxFpNb = 2;
        const int minFpNb = 2;
        const int tempNb = 0;

        /// <summary>
        /// Returns a new default instance; nothing needs copying because every value is fixed by
        /// the class.
        /// </summary>
        public override object Clone()
        {
            return (new Func_xor());
        }

        public override string Name
        {
            get { return (name); }
        }
        public override string Title
        {
            get { return (title); }
        }
        public override string Show
        {
            get { return (show); }
        }
        public override string Description
        {
            get { return (description); }
        }
        public override int MaxFpNb
        {
            get { return (maxFpNb); }
        }
        public override int MinFpNb
        {
            get { return (minFpNb); }
        }
        public override byte FunctionCode
        {
            get { return (functionCode); }
        }
        public override int TempNb
        {
            get { return (tempNb); }
        }
    }


    /// <summary>
    /// Three-argument function with code 36; Show gives the call form, with two commas marking the
    /// three argument slots.
    /// </summary>
    public class Func_linear : FunctionBaseClass
    {
        string description = LangTools.GetString("Func_linear");
        const string name = "linear";
        const string title = "linear";
        const string show = "linear(,,)";
        byte functionCode = 36;
        const int maxFpNb = 3;
        const int minFpNb = 3;
        const int tempNb = 0;

        public override object Clone()
        {
            return (new Func_linear());
        }
        /// <summary>
        /// Returns an empty string when the base class flag isOutNumerical is set, otherwise the
        /// base class message sOutBeNumerical. Func_dewpoint uses the same rule.
        /// </summary>
        public override string ParameterSuggestion()
        {
            return isOutNumerical ? "" : sOutBeNumerical;
        }


        public override string Name
        {
            get { return (name); }
        }
        public override string Title
        {
            get { return (title); }
        }
        public override string Show
        {
            get { return (show); }
        }
        public override string Description
        {
            get { return (description); }
        }
        public override int MaxFpNb
        {
            get { return (maxFpNb); }
        }
        public override int MinFpNb
        {
            get { return (minFpNb); }
        }
        public override byte FunctionCode
        {
            get { return (functionCode); }
        }
        public override int TempNb
        {
            get { return (tempNb); }
        }
    }


    /// <summary>
    /// Two-argument function with code 21. Its help text is a fixed Chinese string instead of a
    /// LangTools lookup. That text describes out = dewpoint(Temp, RH): dry-bulb temperature in
    /// degrees Celsius and relative humidity go in, and the dew point in degrees Celsius comes out.
    /// </summary>
    public class Func_dewpoint : FunctionBaseClass
    {
        const string description = "out = dewpoint(Temp, RH) \n 計算空氣露點溫度\n Temp 為乾球溫度，單位 deg C，RH 為相對濕度，輸出露點溫度單位 deg C";
        const string name = "dewpoint";
        const string title = "dewpoint";
        const string show = "dewpoint(,)";
        byte functionCode = 21;
        const int maxFpNb = 2;
        const int minFpNb = 2;
        const int tempNb = 0;

        public override object Clone()
        {
            return (new Func_dewpoint());
        }
        public override string ParameterSuggestion()
        {
            return isOutNumerical ? "" : sOutBeNumerical;
        }

        public override string Name
        {
            get { return (name); }
        }
        public override string Title
        {
            get { return (title); }
        }
        public override string Show
        {
            get { return (show); }
        }
        public override string Description
        {
            get { return (description); }
        }
        public override int MaxFpNb
        {
            get { return (maxFpNb); }
        }
        public override int MinFpNb
        {
            get { return (minFpNb); }
        }
        public override byte FunctionCode
        {
            get { return (functionCode); }
        }
        public override int TempNb
        {
            get { return (tempNb); }
        }
    }

    /// <summary>
    /// Two-argument function with code 19; it is the only one of these five that reports a nonzero
    /// TempNb, namely 4.
    /// </summary>
    public class Func_cov : FunctionBaseClass
    {
        string description = LangTools.GetString("Func_cov");
        const string name = "cov";
        const string title = "cov";
        const string show = "cov(,)";
        byte functionCode = 19;
        const int maxFpNb = 2;
        const int minFpNb = 2;
        const int tempNb = 4;

        public override object Clone()
        {
            return (new Func_cov());
        }
        public override string Name
        {
            get { return (name); }
        }
        public override string Title
        {
            get { return (title); }
        }
        public override string Show
        {
            get { return (show); }
        }
        public override string Description
        {
            get { return (description); }
        }
        public override int MaxFpNb
        {
            get { return (maxFpNb); }
        }
        public override int MinFpNb
        {
            get { return (minFpNb); }
        }
        public override byte FunctionCode
        {
            get { return (functionCode); }
        }
        public override int TempNb
        {
            get { return (tempNb); }
        }
    }

    /// <summary>
    /// Takes no arguments, so Show has no parentheses; its function code is 58.
    /// </summary>
    public class Func_else : FunctionBaseClass
    {
        string description = LangTools.GetString("Func_else");
        const string name = "else";
        const string title = "else";
        const string show = "else";
        byte functionCode = 58;
        const int maxFpNb = 0;
        const int minFpNb = 0;
        const int tempNb = 0;

        public override object Clone()
        {
            return (new Func_else());
        }
        public override string Name
        {
            get { return (name); }
        }
        public override string Title
        {
            get { return (title); }
        }
        public override string Show
        {
            get { return (show); }
        }
        public override string Description
        {
            get { return (description); }
        }
        public override int MaxFpNb
        {
            get { return (maxFpNb); }
        }
        public override int MinFpNb
        {
            get { return (minFpNb); }
        }
        public override byte FunctionCode
        {
            get { return (functionCode); }
        }
        public override int TempNb
        {
            get { return (tempNb); }
        }


    }
   
}
