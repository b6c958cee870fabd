/*
 * Defines the gate block, with two required parameters, the display template gate(,), function
 * code 0x12 and a TempNb of 0. The base class builds its text and byte code from these values.
 */
using System.Text;

namespace BralaNex.DDC
{
    public class Func_gate : FunctionBaseClass
    {
        private const string name = "gate";
        public override string Name { get { return "gate"; } }
        
        private const string title = "gate";
        public override string Title { get { return "gate"; } }

        /// <summary>
        /// The new gate has no parameters and Line -1, so Init must be called before its checks are
        /// used.
        /// </summary>
        public override object Clone()
        {
            return new Func_gate();
        }
        /// <summary>
        /// Parameter 1 is checked for zero, and a missing parameter also counts as zero, so an
        /// incomplete gate gets the message.
        /// </summary>
        public override string ParameterSuggestion()
        {
            if (isValueZero(1)) { return sValueZero("control"); }
            return "";
        }
        
        private const string show = "gate(,)";
        public override string Show { get { return show; } }

        /// <summary>
        /// Looked up once, when the block is constructed.
        /// </summary>
        private string description = Language.LangTools.GetString("Func_gate");
        public override string Description { get { return description; } }

        private const int maxFpNb = 2;
        public override int MaxFpNb { get { return maxFpNb; } }

        private const int minFpNb = 2;
        public override int MinFpNb { get { return minFpNb; } }

        private byte functionCode = 0x12;
        public override byte FunctionCode { get { return functionCode; } }

        private const int tempNb = 0;
        public override int TempNb { get { return tempNb; } }
    }

}
