/*
 * Defines descriptors for six script functions, each a FunctionBaseClass subclass that reports
 * fixed metadata: a name, a display title, the text shown for insertion, a localized description,
 * the bounds on argument count, a byte function code and a TempNb of zero. A caller reads the
 * overridden properties and gets a separate descriptor from Clone, which builds a new instance
 * instead of copying fields. Only wetbulb and curve override ParameterSuggestion. It checks
 * inherited state and returns a hint string, or an empty string when there is nothing to suggest.
 */
using System.Text;
using System.Windows.Forms;
using BralaNex.IO;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using ICSharpCode.TextEditor.Document;
using BralaNex.DDC;

namespace BralaNex.DDC
{
    /// <summary>
    /// Descriptor with both argument-count bounds set to 2. Its show template "wetbulb(,)" has one
    /// comma, which gives the two argument slots.
    /// </summary>
    public class Func_wetbulb : FunctionBaseClass
    {
        private const string name = "wetbulb";
        private const string title = "wetbulb";
        private const string show = "wetbulb(,)";
        /// <summary>
        /// Looked up per instance from the language tools with the class name as key, so every
        /// Clone fetches the text again; the other descriptors follow the same pattern.
        /// </summary>
        private string description = Language.LangTools.GetString("Func_wetbulb");
        private const int maxFpNb = 2;
        private const int minFpNb = 2;
        private const int tempNb = 0;
        /// <summary>
        /// A plain instance field rather than a const, but no member of this class assigns it after
        /// initialization, so FunctionCode always returns 20.
        /// </summary>
        private byte functionCode = 20;

        /// <summary>
        /// Returns a new descriptor rather than this one, so callers can hold separate instances;
        /// every field simply gets its initial value again.
        /// </summary>
        public override object Clone()
        {
            return new Func_wetbulb();
        }

        /// <summary>
        /// Returns the inherited sOutBeNumerical message when the inherited isOutNumerical flag is
        /// false; an empty string means no suggestion.
        /// </summary>
        public override string ParameterSuggestion() 
        {
            if (!isOutNumerical)
                return sOutBeNumerical;
            return "";
        }

        public override string Name
        {
            get { return name; }
        }
        public override string Title
        {
            get { return title; }
        }
        public override string Show
        {
            get { return show; }
        }
        public override string Description
        {
            get { return this.description; }
        }

        public override int MaxFpNb
        {
            get { return maxFpNb; }
        }
        public override int MinFpNb
        {
            get { return minFpNb; }
        }

        public override byte FunctionCode
        {
            get { return this.functionCode; }
        }
        /// <summary>
        /// All six descriptors in this file report a TempNb of 0.
        /// </summary>
        public override int TempNb
        {
            get { return tempNb; }
        }

    }

    /// <summary>
    /// Descriptor that takes no arguments (both bounds are 0) and shows no parentheses; its
    /// function code comes from DDC_Const.cReturn rather than a literal.
    /// </summary>
    public class Func_return : FunctionBaseClass
    {
        private const string name = "return";
        private const string title = "return";
        private const string show = "return";
        private string description = Language.LangTools.GetString("Func_return");
        private const int maxFpNb = 0;
        private const int minFpNb = 0;
        private const int tempNb = 0;
        private byte functionCode = DDC_Const.cReturn;

        public override object Clone()
        {
            return new Func_return();
        }

        /// <summary>
        /// Name, Title and Show return literals equal to the constants above, so changing a
        /// constant alone does not change what these getters report.
        /// </summary>
        public override string Name
        {
            get { return "return"; }
        }
        public override string Title
        {
            get { return "return"; }
        }
        public override string Show
        {
            get { return "return"; }
        }
        public override string Description
        {
            get { return this.description; }
        }

        public override int MaxFpNb
        {
            get { return maxFpNb; }
        }
        public override int MinFpNb
        {
            get { return minFpNb; }
        }

        public override byte FunctionCode
        {
            get { return this.functionCode; }
        }
        public override int TempNb
        {
            get { return tempNb; }
        }

    }

    /// <summary>
    /// Descriptor whose Name is "le" while Title and Show both give the operator text "&lt;="; both
    /// argument-count bounds are 2.
    /// </summary>
    public class Func_le : FunctionBaseClass
    {
        private const string name = "le";
        private const string title = "<=";
        private const string show = "<=";
        private string description = Language.LangTools.GetString("Func_le");
        private const int maxFpNb = 2;
        private const int minFpNb = 2;
        private const int tempNb = 0;
        private byte functionCode = 8;

        public override object Clone()
        {
            return new Func_le();
        }

        public override string Name
        {
            get { return name; }
        }
        public override string Title
        {
            get { return "<="; }
        }
        public override string Show
        {
            get { return "<="; }
        }
        public override string Description
        {
            get { return this.description; }
        }

        public override int MaxFpNb
        {
            get { return maxFpNb; }
        }
        public override int MinFpNb
        {
            get { return minFpNb; }
        }

        public override byte FunctionCode
        {
            get { return this.functionCode; }
        }
        public override int TempNb
        {
            get { return tempNb; }
        }

    }

    /// <summary>
    /// Descriptor whose argument count may range from 7 to 11; the show template "curve(,,,,,,)"
    /// has six commas, so it offers only the minimum of seven slots.
    /// </summary>
    public class Func_curve : FunctionBaseClass
    {
        private const string name = "curve";
        private const string title = "curve";
        private const string show = "curve(,,,,,,)";
        private string description = Language.LangTools.GetString("Func_curve");
        private const int maxFpNb = 11;
        private const int minFpNb = 7;
        private const int tempNb = 0;

        private byte functionCode = 53;

        public override object Clone()
        {
            return new Func_curve();
        }

        /// <summary>
        /// Checks run in order and the first failure wins: when the output check fails, the fixed
        /// hint tied to canOutNumerical(0) is never returned.
        /// </summary>
        public override string ParameterSuggestion() 
        {
            if (!isOutNumerical)
                return sOutBeNumerical;
            if (!canOutNumerical(0))
                return "(in 參數建議為 Register 或 Branch 等 數值暫存器)";
            return "";
        }

        /// <summary>
        /// Like Func_return, Name and Title return literals, while Show uses the constant.
        /// </summary>
        public override string Name
        {
            get { return "curve"; }
        }
        public override string Title
        {
            get { return "curve"; }
        }
        public override string Show
        {
            get { return show; }
        }
        public override string Description
        {
            get { return this.description; }
        }

        public override int MaxFpNb
        {
            get { return maxFpNb; }
        }
        public override int MinFpNb
        {
            get { return minFpNb; }
        }

        public override byte FunctionCode
        {
            get { return this.functionCode; }
        }
        public override int TempNb
        {
            get { return tempNb; }
        }
    }

    /// <summary>
    /// Descriptor for exactly one argument; the show template "ao010()" gives an empty pair of
    /// parentheses for that single slot.
    /// </summary>
    public class Func_ao010 : FunctionBaseClass
    {
        private const string name = "ao010";
        private const string title = "ao010";
        private const string show = "ao010()";
        private string description = Language.LangTools.GetString("Func_ao010");
        private const int maxFpNb = 1;
        private const int minFpNb = 1;
        private const int tempNb = 0;

        private byte functionCode = 45;

        public override object Clone()
        {
            return new Func_ao010();
        }
        
        public override string Name
        {
            get { return "ao010"; }
        }
        public override string Title
        {
            get { return "ao010"; }
        }
        public override string Show
        {
            get { return show; }
        }
        public override string Description
        {
            get { return this.description; }
        }

        public override int MaxFpNb
        {
            get { return maxFpNb; }
        }
        public override int MinFpNb
        {
            get { return minFpNb; }
        }

        public override byte FunctionCode
        {
            get { return this.functionCode; }
        }
        public override int TempNb
        {
            get { return tempNb; }
        }
    }

    /// <summary>
    /// Same shape as Func_ao010, differing only in name, description key and function code 44.
    /// </summary>
    public class Func_aintc : FunctionBaseClass
    {
        private const string name = "aintc";
        private const string title = "aintc";
        private const string show = "aintc()";
        private string description = Language.LangTools.GetString("Func_aintc");
        private const int maxFpNb = 1;
        private const int minFpNb = 1;
        private const int tempNb = 0;

        private byte functionCode = 44;

        public override object Clone()
        {
            return new Func_aintc();
        }

        public override string Name
        {
            get { return "aintc"; }
        }
        public override string Title
        {
            get { return "aintc"; }
        }
        public override string Show
        {
            get { return show; }
        }
        public override string Description
        {
            get { return this.description; }
        }

        public override int MaxFpNb
        {
            get { return maxFpNb; }
        }
        public override int MinFpNb
        {
            get { return minFpNb; }
        }

        public override byte FunctionCode
        {
            get { return this.functionCode; }
        }
        public override int TempNb
        {
            get { return tempNb; }
        }
    }
}
