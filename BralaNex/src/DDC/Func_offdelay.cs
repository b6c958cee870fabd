/*
 * Describes the offdelay function to the compiler and editor: it is written offdelay(,), takes
 * exactly two parameters, asks for four temporary registers and is encoded as function byte 31.
 * Every value is fixed; only the description is looked up through LangTools.
 */
using System.Text;
using Language;

namespace BralaNex.DDC
{
    public class Func_offdelay : FunctionBaseClass
    {
        private const string name = "offdelay";
        private const string title = "offdelay";
        private const string show = "offdelay(,)";
        private const int maxFpNb = 2;
        private const int minFpNb = 2;
        private const int tempNb = 4;
        #region --- Override function ------------
        /// <summary>
        /// Returns a fresh instance built from the field initializers, so nothing set on this
        /// object is carried over.
        /// </summary>
        public override object Clone()
        {
            return new Func_offdelay();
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
        private string description = LangTools.GetString("Func_offdelay");
        /// <summary>
        /// Exposed through FunctionCode as the byte written for this function.
        /// </summary>
        private byte functionCode = 31;
        #endregion
    } // end offdelay
}
