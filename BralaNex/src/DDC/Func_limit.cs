/*
 * Describes the limit function: it is written limit(,,), takes exactly three parameters, needs no
 * temporary registers and is encoded as function byte 38. It also supplies a hint when the output
 * is not numerical.
 */
using System.Text;
using Language;

namespace BralaNex.DDC
{
    public class Func_limit : FunctionBaseClass
    {
        #region --- Public variable ------
        private const string name = "limit";
        private const string title = "limit";
        private const string show = "limit(,,)";
        private const int maxFpNb = 3;
        private const int minFpNb = 3;
        private const int tempNb = 0;
        #endregion
        #region --- Override function ------------
        /// <summary>
        /// Returns a fresh instance built from the field initializers, so nothing set on this
        /// object is carried over.
        /// </summary>
        public override object Clone()
        {
            return new Func_limit();
        }
        /// <summary>
        /// Returns the inherited sOutBeNumerical text when isOutNumerical is false, and an empty
        /// string otherwise; both come from FunctionBaseClass.
        /// </summary>
        public override string ParameterSuggestion()
        {
            if (!isOutNumerical)
                return sOutBeNumerical;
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
        private string description =LangTools.GetString("Func_limit");
        private byte functionCode = 38;
        #endregion
    }
}
