/*
 * Defines ai420 as a FunctionBaseClass entry with name and title ai420, function code 0x2b,
 * exactly three parameters (MinFpNb and MaxFpNb both 3), TempNb 0 and the template ai420(,,). Its
 * description is looked up through LangTools under the key Func_ai420 when the instance is
 * created.
 */
namespace BralaNex.DDC
{
    using Language;
    using BralaNex.Utility;

    public class Func_ai420 : FunctionBaseClass
    {
        private const string name = "ai420";
        private string description = LangTools.GetString("Func_ai420");
        private byte functionCode = 0x2b;
        private const int maxFpNb = 3;
        private const int minFpNb = 3;
        private const string show = "ai420(,,)";
        private const int tempNb = 0;
        private const string title = "ai420";

        /// <summary>
        /// Returns a new default instance; nothing from this one is carried over.
        /// </summary>
        public override object Clone()
        {
            return new Func_ai420();
        }

        public override string Name
        {
            get
            {
                return "ai420";
            }
        }

        public override string Title
        {
            get
            {
                return "ai420";
            }
        }

        public override string Show
        {
            get
            {
                return "ai420(,,)";
            }
        }

        public override string Description
        {
            get
            {
                return this.description;
            }
        }

        /// <summary>
        /// DDC_Decoder caps the kept input list at this value, so at most three inputs reach Init.
        /// </summary>
        public override int MaxFpNb
        {
            get
            {
                return 3;
            }
        }

        public override int MinFpNb
        {
            get
            {
                return 3;
            }
        }

        public override byte FunctionCode
        {
            get
            {
                return this.functionCode;
            }
        }

        public override int TempNb
        {
            get
            {
                return 0;
            }
        }
    }
}
