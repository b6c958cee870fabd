/*
 * Supplies the shared behaviour of function blocks. Init sets one output and a list of input
 * parameters, and Text and Bytes are built from them. It also offers range, zero, null and
 * read-only checks, plus localized message strings for parameter suggestions. Subclasses override
 * the name, title, function code and parameter counts, which steer both Text and Bytes. Init must
 * be called before FpNb or the check helpers, because they read fpList directly.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BralaNex.DDC
{
    public class FunctionBaseClass : FuncionBase
    {
        private FunctionParameter fpOutput;
        private List<FunctionParameter> fpList;

        
        public override string Name { get { return "name"; } }

        


        /// <summary>
        /// Stays -1 until Bytes is first read, and every read of Bytes rewrites it.
        /// </summary>
        int codesize = -1;
        public int CodeSize {
            get
            {
                // Reads Bytes only for its side effect of setting codesize. The value is cached,
                // so after Init changes the parameters it is refreshed only when Bytes is read
                // again.
                if (codesize < 0) { getCodeSize(); }
                return codesize;
            }
        }
        private void getCodeSize()
        {
            byte[] bs = Bytes;
        }

        int line = -1;
        public override int Line { get { return line; } set { line = value; } }


        public override object Clone() { return null; }

        public void Init(FunctionParameter fpOut, List<FunctionParameter> fpIns)
        {
            fpOutput = fpOut;
            fpList = fpIns;
        }

        public string sOutBeNumerical
        {
            get { return "(" + Language.LangTools.GetString("sOutBeNumerical") + ")"; }
        }

        public string sNotBeVoid
        {
            get { return "(" + Language.LangTools.GetString("sNotBeIgnored") + ")"; }
        }

        public string sOutOfRange(string parameter, float max, float min)
        {
            return "( " + Language.LangTools.GetString("sParameterOverRange", parameter) + " : " + max.ToString() + "~" + min.ToString() + " )" ;
        }
        /// <summary>
        /// Returns true when the parameter's MinValue..MaxValue range does not overlap min..max.
        /// For example, a parameter of 20..30 against max 10 gives 10 &lt; 20, so the result is
        /// true. A missing parameter counts as out of range unless canBeNull is set, and a null
        /// parameter passes when canBeNull is set.
        /// </summary>
        public bool isParameterOutOfRange(int ParameterId, float max, float min, bool canBeNull)
        {
            float m = 0, n = 0;
            if (ParameterId < fpList.Count)
            {
                if(canBeNull && fpList[ParameterId].IsNull) { return false; }
                m = fpList[ParameterId].MaxValue;
                n = fpList[ParameterId].MinValue;
                return ( max < n || min > m);

            }
            return (!canBeNull);
        }

        /// <summary>
        /// Returns true when value exceeds the parameter's MaxValue, with MaxValue taken as 0 when
        /// the parameter is missing.
        /// </summary>
        public bool isParameterLessThan(int ParameterId, float value)
        {
            float m = 0, n = 0;
            if (ParameterId < fpList.Count)
            {
                m = fpList[ParameterId].MaxValue;
            }
            return(value > m);
        }



        public int FpNb { get { return fpList.Count; } }
        
        public string sValueZero(string parameter)
        {
            return "( " + Language.LangTools.GetString("sParameterCantBe0", parameter) + " )";
        }

        public string sValueZero(int i)
        {
            return "( " + Language.LangTools.GetString("sParameterIdCantBe0", i.ToString()) + " )";
        }
        /// <summary>
        /// A missing parameter counts as zero.
        /// </summary>
        public bool isValueZero(int ParameterId)
        {
            if (ParameterId >= fpList.Count) { return true; }
            return (fpList[ParameterId].MaxValue == 0);
        }

        public string sParameterBeNumerical(int i)
        {
            return "( " + Language.LangTools.GetString("sParameterIdMustBeOutput", i.ToString()) + " )";
        }
        /// <summary>
        /// A missing parameter counts as acceptable; otherwise the parameter must be analog or a
        /// branch.
        /// </summary>
        public bool canOutNumerical(int ParameterId)
        {
            if (ParameterId >= fpList.Count) { return true; }
            return fpList[ParameterId].isBACnetAnalog || fpList[ParameterId].isBranch;
        }
        /// <summary>
        /// The output must be a writable analog or a branch, and fpOutput must already be set.
        /// </summary>
        public bool isOutNumerical
        {
            get {
                return (fpOutput.isBACnetAnalog && !fpOutput.isBACnetReadOnly) || fpOutput.isBranch; }
        }
        

        /// <summary>
        /// A missing parameter reads as null here and as read-only below.
        /// </summary>
        public bool isParameterNull(int ParameterId)
        {
            if (ParameterId >= fpList.Count) { return true; }
            return fpList[ParameterId].IsNull;
        }
        public bool isParameterReadonly(int ParameterId)
        {
            if (ParameterId >= fpList.Count) { return true; }
            return fpList[ParameterId].IsReadonly;
        }
        public bool isOutReadonly { get { return fpOutput.IsReadonly; } }



        public override string Title { get { return "title"; } }
        public override string ParameterSuggestion() { return ""; }

        public override string Show { get { return "show"; } }
        public override string Description { get { return "description"; } }
        public override string Text
        {
            get
            {
                // Blocks with no required parameters show their fixed template.
                if (MinFpNb == 0) { return Show; }

                string r = "";
                if (fpOutput != null)
                {
                    if (fpOutput.Text.Equals("if") || fpOutput.Text.Equals("elif"))
                    {   //if (xxxxx) or elif (xxxxxx)
                        r = fpOutput.Text + " ";
                    }
                    else
                        r = fpOutput.Text + " = ";
                }
                // When Title equals Name, the call form is used: output x with parameters a and b
                // gives x = gate(a, b).
                if (Title.Equals(Name))
                {
                    r = r + Title + "(";
                    if (fpList != null)
                        for (int i = 0; i < fpList.Count || i < MinFpNb; i++)
                        {
                            if (i < fpList.Count) { r = r + fpList[i].Text; }

                            // No separator goes after the last item or before a final const_End
                            // parameter, whose text is appended directly.
                            if (i < fpList.Count - 2 || (i == fpList.Count - 2 && !fpList[i + 1].Type.Equals(FunctionEnum.ParameterType.const_End)))
                            { r = r + ", "; }
                        }
                    r = r + ")";
                }
                else
                {
                    // Otherwise Title acts as an infix operator: parameters a and b with Title +
                    // give a + b.
                    if (fpList != null)
                        for (int i = 0; i < fpList.Count; i++)
                        {
                            r = r + fpList[i].Text;
                            if (i < fpList.Count - 2 || (i == fpList.Count - 2 && !fpList[i + 1].Type.Equals(FunctionEnum.ParameterType.const_End)))
                            { r = r + " " + Title + " "; }
                        }
                }
                return r;
            }
        }
        public override int MaxFpNb { get { return 0; } }
        public override int MinFpNb { get { return 0; } }
        public override byte[] Bytes
        {
            get
            {
                // Parameterless blocks encode as the function code followed by 63.
                if (MinFpNb == 0)
                {
                    byte[] newb = new byte[2];
                    newb[0] = FunctionCode;
                    newb[1] = 63;
                    codesize = newb.Length;
                    return newb;
                }
                List<byte[]> newlist = new List<byte[]>();
                newlist.Add(DDC_Utility.toByte1(FunctionCode));
                // Without an output, the byte 62 fills that slot.
                if (fpOutput == null)
                {
                    newlist.Add(DDC_Utility.toByte1(62));
                }
                else
                { newlist.Add(fpOutput.ToByte()); }
                if (fpList != null)
                {
                    int i;
                    for (i = 0; i < fpList.Count; i++)
                    { newlist.Add(fpList[i].ToByte()); }
                }
                // Every encoding ends with 63, and codesize records the total length for CodeSize.
                newlist.Add(DDC_Utility.toByte1(63));

                byte[] b = DDC_Utility.listToBytes(newlist);
                codesize = b.Length;
                return b;

            }

        }
        public override byte FunctionCode { get { return 0x00; } }
        public override int TempNb { get { return 0; } }
    }

}
