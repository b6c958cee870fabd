/*
 * Describes endif, which takes no parameters, needs no temporary registers and is encoded as
 * function byte 59. Nesting is not checked in this class but in DDC_Coder.CheckIf, using the
 * EnumIf that Function_Coder reports.
 */
using System.Text;
using Language;

namespace BralaNex.DDC
{
    public class Func_endif : FunctionBaseClass
    {
        #region --- Public variable ------
        private const string name = "endif";
        private const string title = "endif";
        private const string show = "endif";
        private const int maxFpNb = 0;
        private const int minFpNb = 0;
        private const int tempNb = 0;
        #endregion
        #region --- Override function ------------
        /// <summary>
        /// Returns a fresh instance built from the field initializers, so nothing set on this
        /// object is carried over.
        /// </summary>
        public override object Clone()
        {
            return new Func_endif();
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
        private string description = LangTools.GetString("Func_endif");
        private byte functionCode = 59;
        #endregion
    } // end endif
}
