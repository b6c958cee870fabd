/*
 * Describes cycle, displayed as cycle(,) but accepting two to four parameters; it needs no
 * temporary registers and is encoded as function byte 33.
 */
using System.Text;
using Language;

namespace BralaNex.DDC
{
    public class Func_cycle : FunctionBaseClass
    {
        #region --- Normal function ------
        private const string name = "cycle";
        private const string title = "cycle";
        private const string show = "cycle(,)";
        private const int maxFpNb = 4;
        private const int minFpNb = 2;
        private const int tempNb = 0;
        #endregion
        #region --- Override function ------------
        /// <summary>
        /// Returns a fresh instance built from the field initializers, so nothing set on this
        /// object is carried over.
        /// </summary>
        public override object Clone()
        {
            return new Func_cycle();
        }
        /// <summary>
        /// Returns a fixed Chinese warning about cycleTime when the inherited isParameterLessThan
        /// check with 1 and 1.0f holds, and an empty string otherwise. Unlike Description, this
        /// text is not looked up through LangTools.
        /// </summary>
        public override string ParameterSuggestion()
        {
            if (isParameterLessThan(1, 1.0f))
                return "(cycleTime 參數小於 1 無法有效輸出)";
            return "";
        }
        #endregion
        #region --- Override variable -----------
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
            get { return description; }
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
            get { return functionCode; }
        }
        public override int TempNb
        {
            get { return tempNb; }
        }
        #endregion
        #region --- private variable ---
        /// <summary>
        /// Resolved when the object is constructed, so it follows the language active at that
        /// moment.
        /// </summary>
        private string description =LangTools.GetString("Func_cycle");
        private byte functionCode = 33;
        #endregion
    } // end Func_cycle
}
