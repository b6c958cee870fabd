/*
 * Describes the or function, shown and titled as '|': it accepts two to ten parameters, needs no
 * temporary registers and is encoded as function byte 2.
 */
using System.Text;
using Language;

namespace BralaNex.DDC
{
    public class Func_or : FunctionBaseClass
    {
        #region --- Public variable ------
        private const string name = "or";
        private const string title = "|";
        private const string show = "|";
        private const int maxFpNb = 10;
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
            return new Func_or();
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
        private string description =LangTools.GetString("Func_or");
        /// <summary>
        /// Exposed through FunctionCode as the byte written for this function; the parameter limits
        /// above are only reported here, not enforced.
        /// </summary>
        private byte functionCode = 2;
        #endregion
    } // end or
}
