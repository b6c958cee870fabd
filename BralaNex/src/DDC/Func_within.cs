/*
 * Describes the within function to the editor. Its name, title and call template are fixed text,
 * its description is localized, it takes exactly three parameters, its TempNb is zero and its byte
 * code is 28, all exposed through read-only overrides of FunctionBaseClass.
 */
using System.Text;

namespace BralaNex.DDC
{
    public class Func_within : FunctionBaseClass
    {

        /// <summary>
        /// Fetched when the instance is constructed, so each instance keeps the text GetString
        /// returned at that time.
        /// </summary>
        private string description = Language.LangTools.GetString("Func_within");

        private const string name = "within";
        private const string title = "within";
        private const string show = "within(,,)";
        /// <summary>
        /// Equal bounds make three the only accepted count, matching the three slots between the
        /// commas in show.
        /// </summary>
        private const int maxFpNb = 3;
        private const int minFpNb = 3;
        private const int tempNb = 0;
        private byte functionCode = 28;

        public override object Clone()
        {
            // A new instance rather than a copy, since every other value is constant.
            return new Func_within();
        }
        #region Properties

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
