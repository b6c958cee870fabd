/*
 * Describes the min function to the editor. Its name, title and call template are fixed text, its
 * description is localized, it takes two to ten parameters, its TempNb is zero and its byte code
 * is 40. ParameterSuggestion adds a hint that depends on a flag inherited from FunctionBaseClass.
 */
using System.Text;

namespace BralaNex.DDC
{
    public class Func_min : FunctionBaseClass
    {

        private string description = Language.LangTools.GetString("Func_min");

        private const string name = "min";
        private const string title = "min";
        private const string show = "min(,)";
        /// <summary>
        /// Up to ten parameters are accepted, though show "min(,)" only offers slots for the
        /// minimum of two.
        /// </summary>
        private const int maxFpNb = 10;
        private const int minFpNb = 2;
        private const int tempNb = 0;
        private byte functionCode = 40;

        public override object Clone()
        {
            // The description is fetched again in the new instance's constructor.
            return new Func_min();
        }
        #region Properties

        /// <summary>
        /// Returns an empty string while isOutNumerical is true, otherwise the inherited
        /// sOutBeNumerical text, so callers get either nothing or that single message.
        /// </summary>
        public override string ParameterSuggestion()
        {
            string result = "";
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
