/*
 * Describes the addition function to the editor. Its internal name is add, but its title and
 * display text are +. It has a localized description, takes two to ten parameters, has a TempNb of
 * zero and byte code 23, and gives the same output hint as min.
 */
using System.Text;

namespace BralaNex.DDC
{
    public class Func_add : FunctionBaseClass
    {

        private string description = Language.LangTools.GetString("Func_add");

        private const string name = "add";
        /// <summary>
        /// Title and show hold the operator symbol while name stays add, so what the editor
        /// displays differs from name.
        /// </summary>
        private const string title = "+";
        private const string show = "+";
        private const int maxFpNb = 10;
        private const int minFpNb = 2;
        private const int tempNb = 0;
        /// <summary>
        /// Each function class holds its own distinct code in this field.
        /// </summary>
        private byte functionCode = 23;

        public override object Clone()
        {
            return new Func_add();
        }
        #region Properties

        public override string ParameterSuggestion()
        {
            string result = "";
            // Empty unless isOutNumerical is false, in which case the inherited sOutBeNumerical
            // text is returned.
            if (!isOutNumerical)
                result = sOutBeNumerical;

            return result;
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
    }
}
