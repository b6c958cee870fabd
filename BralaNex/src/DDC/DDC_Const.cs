/*
 * Central static table for a DDC script editor with BACnet-style objects. It holds the object
 * counts and name prefixes for binary and analog inputs, outputs and values, and parsers that turn
 * tokens such as "ai5" or "bo3.p16" into indexes. It also holds the list of built-in function
 * objects and the autocomplete lists shown in the editor. getAccessObject uses the parsers to map
 * a token to a BACnet read request. getToolTip also uses them: it reduces a token to its
 * completion code and then searches the completion lists for a description. Every list is built on
 * first access and cached in a static field, and the composite lists are assembled from the base
 * lists at that moment.
 */
using TalsaVia;
using System.Drawing;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using Language;
using System;
using System.Collections.Generic;
using System.Text;



namespace BralaNex.DDC
{

        public static class DDC_Const
        {

            /// <summary>
            /// Object counts per kind; isObj accepts indexes from 0 to count minus one, so BI_Nb of
            /// 64 allows bi0 to bi63 and BV_Nb of 500 allows bv0 to bv499.
            /// </summary>
            public static int BI_Nb
            {
                get { return 64; }
            }
            public static int BO_Nb
            {
                get { return 64; }
            }
            public static int BV_Nb
            {
                get { return 500; }
            }
            public static int AI_Nb
            {
                get { return 64; }
            }
            public static int AO_Nb
            {
                get { return 64; }
            }
            public static int AV_Nb
            {
                get { return 500; }
            }
            /// <summary>
            /// Lower-case prefixes that isObj matches without regard to case; iCompletionOutRegs
            /// also uses AI_Name and BI_Name, with a case-sensitive StartsWith, to leave input
            /// codes out of the assignable list.
            /// </summary>
            public static string BI_Name
            {
                get { return "bi"; }
            }
            public static string BO_Name
            {
                get { return "bo"; }
            }
            public static string BV_Name
            {
                get { return "bv"; }
            }
            public static string AI_Name
            {
                get { return "ai"; }
            }
            public static string AO_Name
            {
                get { return "ao"; }
            }
            public static string AV_Name
            {
                get { return "av"; }
            }
            /// <summary>
            /// Completion codes that use a literal "x" in place of the index, so "bix" itself fails
            /// isBI because "x" does not parse as an integer; getToolTip rewrites any parsed object
            /// token to one of these before searching the lists.
            /// </summary>
            public static string BI_Code
            {
                get { return "bix"; }
            }
            public static string BO_Code
            {
                get { return "box"; }
            }
            public static string BV_Code
            {
                get { return "bvx"; }
            }
            public static string AI_Code
            {
                get { return "aix"; }
            }
            public static string AO_Code
            {
                get { return "aox"; }
            }
            public static string AV_Code
            {
                get { return "avx"; }
            }
            /// <summary>
            /// Codes for the output priority form; getToolTip rewrites a token such as "bo3.p16" to
            /// BOPriority_Code so it finds the matching completion entry.
            /// </summary>
            public static string BOPriority_Code
            {
                get { return "box.py"; }
            }
            public static string AOPriority_Code
            {
                get { return "aox.py"; }
            }


            /// <summary>
            /// getToolTip rewrites every pulse token from P0 to P19 to this code, so all of them
            /// share the tooltip of the "P0" entry in iCompletionSystemTimeList.
            /// </summary>
            public static string Pulse_Code
            {
                get { return "P0"; }
            }
            /// <summary>
            /// Lower-cases both strings and tests the prefix, then parses the rest with
            /// int.TryParse and requires 0 &lt;= id &lt; Max. For example, "AV12" becomes "av12",
            /// "12" parses, and 12 &lt; 500 gives true. "bo3.p16" fails because "3.p16" does not
            /// parse. id holds the parsed number even when it is out of range, so callers should
            /// read it only when the method returns true.
            /// </summary>
            static bool isObj(string value, string OBJName, int Max, out int id)
            {
                id = 0;
                if (value.ToLower().StartsWith(OBJName.ToLower()))
                {
                    if (int.TryParse(value.Substring(OBJName.Length), out id))
                    {
                        return id >= 0 && id < Max;
                    }
                    else
                        return false;
                }

                return false;
            }

            /// <summary>
            /// Upper-cases its local copy, requires a leading "P", and accepts numbers from 1 to 16
            /// only. For example, "p16" gives pid 16 and true, while "P0" and "P17" give false. On
            /// a parse failure TryParse resets pid to 0.
            /// </summary>
            public static bool isPriority(string value, out int pid)
            {
                pid = 1;
                value = value.ToUpper();
                if (value.StartsWith("P"))
                {
                    if (int.TryParse(value.Substring(1), out pid))
                    {
                        return pid >= 1 && pid <= 16;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }

            /// <summary>
            /// Unlike isPriority, this does not change case, so only an upper-case "P" followed by
            /// 0 to 19 is accepted. For example, "P19" is true, while "p3" and "P20" are false.
            /// </summary>
            public static bool isPulse(string value, out int id)
            {
                id = 0;
                if (value.StartsWith("P"))
                {
                    if (int.TryParse(value.Substring(1), out id))
                    {
                        return id >= 0 && id <= 19;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }

            /// <summary>
            /// Each of these six wrappers binds isObj to one prefix and its count, so changing a
            /// count or name above changes what they accept.
            /// </summary>
            public static bool isBI(string txt, out int id)
            {
                return isObj(txt, DDC_Const.BI_Name, DDC_Const.BI_Nb, out id);
            }
            public static bool isBO(string txt, out int id)
            {
                return isObj(txt, DDC_Const.BO_Name, DDC_Const.BO_Nb, out id);
            }
            public static bool isBV(string txt, out int id)
            {
                return isObj(txt, DDC_Const.BV_Name, DDC_Const.BV_Nb, out id);
            }
            public static bool isAI(string txt, out int id)
            {
                return isObj(txt, DDC_Const.AI_Name, DDC_Const.AI_Nb, out id);
            }
            public static bool isAO(string txt, out int id)
            {
                return isObj(txt, DDC_Const.AO_Name, DDC_Const.AO_Nb, out id);
            }
            public static bool isAV(string txt, out int id)
            {
                return isObj(txt, DDC_Const.AV_Name, DDC_Const.AV_Nb, out id);
            }

            /// <summary>
            /// Finds the first ".P" in the upper-cased text; the index must be greater than 0, so
            /// something must come before it. The part before the dot must be a valid BO and the
            /// part after the dot must be a valid priority. For example, "bo3.p16" gives i = 3,
            /// "bo3" passes isBO, and "p16" passes isPriority. Because &amp;&amp; stops early, the
            /// Substring calls run only when i &gt; 0.
            /// </summary>
            public static bool isBOPriority(string txt)
            {
                int id, pid;
                int i = txt.ToUpper().IndexOf(".P");
                return txt.ToUpper().IndexOf(".P") > 0 && isBO(txt.Substring(0, i), out id) && isPriority(txt.Substring(i + 1), out pid);
            }

            public static bool isAOPriority(string txt)
            {
                int id, pid;
                int i = txt.ToUpper().IndexOf(".P");
                return txt.ToUpper().IndexOf(".P") > 0 && isAO(txt.Substring(0, i), out id) && isPriority(txt.Substring(i + 1), out pid);
            }

            /// <summary>
            /// Same test as the one-argument form, but it also returns the object index and the
            /// priority. Both outputs start at 0, and when an earlier test fails, the outputs of
            /// the later tests stay unset by them.
            /// </summary>
            public static bool isBOPriority(string txt, out int id, out int pid)
            {
                id = 0;
                pid = 0;
                int i = txt.ToUpper().IndexOf(".P");
                return txt.ToUpper().IndexOf(".P") > 0 && isBO(txt.Substring(0, i), out id) && isPriority(txt.Substring(i + 1), out pid);
            }

            public static bool isAOPriority(string txt, out int id, out int pid)
            {
                id = 0;
                pid = 0;
                int i = txt.ToUpper().IndexOf(".P");
                return txt.ToUpper().IndexOf(".P") > 0 && isAO(txt.Substring(0, i), out id) && isPriority(txt.Substring(i + 1), out pid);
            }

        #region 顏色設定

        public static Color
            ColorComment = Color.Green,
            ColorDigits = Color.DarkMagenta,
            ColorParameter = Color.DarkRed,
            ColorFunction = Color.Blue,
            ColorDefine = Color.DarkBlue;
        #endregion

        #region  DDC
        //DDC設定---------------------------------
        public static byte DDC_Ver = 128;         //DDC版本
        public static uint DDC_File_instance = 676;
        public static uint Data_File_instance = 677;
        public static uint Firmware_File_instance = 678;
        /// <summary>
        /// Current highlighting mode, with BACNET as the default. DDC_File passes its ToString() to
        /// SetHighlighting as the scheme name, so a change affects only files compiled after it.
        /// </summary>
        private static DDC_Mode ddcHighlighting = DDC_Mode.BACNET;
        public static DDC_Mode DDCHighlighting
        {
            get { return ddcHighlighting; }
            set { ddcHighlighting = value; }
        }
        public static byte cReturn = 0xFF;
        public static byte cFucnMax = 53;
        public static uint passwordXor = 0xABF5CD5F;
        public static int CoilRegisterNb
        {
            get { return 64; }
        }

    #endregion

    #region Function
    /// <summary>
    /// Built once on first read and then shared. The order of entries sets the order of
    /// iCompletionFunction and iCompletionFuncReg. It also decides which function wins in
    /// getToolTip when one Title is a prefix of another.
    /// </summary>
    private static FunctionBaseClass[] functionList;
        public static FunctionBaseClass[] FunctionList
        {
            get
            {
                if (functionList == null)
                {
                    functionList = new FunctionBaseClass[]{
				new Func_add(),
				new Func_time(),
				new Func_ai010(),
				new Func_ai420(),
				new Func_aintc(),
				new Func_and(),
				new Func_ao010(),
				new Func_ao420(),
				new Func_avg(),
				new Func_comp(),
				new Func_countdown(),
				new Func_countup(),
				new Func_curve(),
				new Func_cycle(),
				new Func_div(),
				new Func_equ(),
				new Func_filter(),
				new Func_ge(),
				new Func_gn(),
				new Func_latching(),
				new Func_le(),
				new Func_limit(),
				new Func_linear2(),
				new Func_ln(),
				new Func_max(),
				new Func_min(),
				new Func_minonoff(),
				new Func_mod(),
				new Func_multi(),
				new Func_offdelay(),
				new Func_ondelay(),
				new Func_oneshot(),
				new Func_or(),
				new Func_pid(),
				new Func_put(),
				new Func_return(),
				new Func_runtime(),
				new Func_shiftl(),
				new Func_shiftr(),
				new Func_linear(),
				new Func_sub(),
				new Func_switch(),
				new Func_swap(),
				new Func_within(),
				new Func_xor(),
			    new Func_tobcd(),
			    new Func_frombcd(),
			    new Func_multistep(),
			    new Func_hold(),
			    new Func_gate(),
			    new Func_cov(),
			    new Func_wetbulb(),
			    new Func_dewpoint(),
			    new Func_enthalpy(),
                            new Func_date(),
                            new Func_week(),
			    new Func_fmc(),
			    new Func_fmct(),
			    new Func_else(),
			    new Func_endif(),
			    new Func_irget(),
			    new Func_irsend()
			};
                }
                return functionList;
            }
        }

        #endregion

        #region 可下拉的指令
        //Text写入Code，Description写入ToolTip
       private static ICompletionData[] iCompletionRegList_;
        /// <summary>
        /// Analog register completions: input, output, value, then the AO priority form.
        /// iCompletionRegsForRev takes the first Length-2 of these, and iCompletionOutRegs skips
        /// exactly the one "ai" entry, so both depend on this order and content.
        /// </summary>
        public static ICompletionData[] iCompletionRegList
        {
            get
            {
                if (iCompletionRegList_ == null)
                {
                    iCompletionRegList_ = new ICompletionData[]{			
					new DefaultCompletionData(AI_Code, "ai0~ai63 : Analog Input Object Instance x Present Value; x=0~63", 0),	
					new DefaultCompletionData(AO_Code, "ao0~ao63 : Analog Output Object Instance x Present Value; x=0~63", 0),			
					new DefaultCompletionData(AV_Code, "av0~av499 : Analog Value Object Instance x Present Value; x=0~499", 0),			

                    new DefaultCompletionData(AOPriority_Code, "ao0.p1~ao63.p16 : Analog Output Object Instance x Priority y; x=0~63; y=1~16", 0)
                    };

                 
               }
                return iCompletionRegList_;
            }
        }
        private static ICompletionData[] iCompletionCoilList_;
        /// <summary>
        /// Binary counterparts of iCompletionRegList in the same order; iCompletionOutRegs skips
        /// its single "bi" entry.
        /// </summary>
        public static ICompletionData[] iCompletionCoilList
        {
            get
            {
                if (iCompletionCoilList_ == null)
                {
                    iCompletionCoilList_ = new ICompletionData[]{			
					new DefaultCompletionData(BI_Code, "bi0~bi63 : Binary Input Object Instance x Present Value; x=0~63", 0),	
					new DefaultCompletionData(BO_Code, "bo0~bo63 : Binary Output Object Instance x Present Value; x=0~63", 0),			
					new DefaultCompletionData(BV_Code, "bv0~bv499 : Binary Value Object Instance x Present Value; x=0~499", 0),	


                    new DefaultCompletionData(BOPriority_Code, "bo0.p1~bo63.p16 : Binary Output Object Instance x Priority y; x=0~63; y=1~16", 0)
                };
                  }
                return iCompletionCoilList_;
            }
        }
        private static ICompletionData[] iCompletionSystem_;
        /// <summary>
        /// One "p" entry whose description comes from the language resources through LangTools.
        /// </summary>
        public static ICompletionData[] iCompletionSystem
        {
            get
            {
                if (iCompletionSystem_ == null)
                {
                    iCompletionSystem_ = new ICompletionData[]{
					new DefaultCompletionData("p", LangTools.GetString("iCSYS_p"), 0)
				};
                }
                return iCompletionSystem_;
            }
        }
        private static ICompletionData[] iCompletionSystemPulseList_;
        /// <summary>
        /// Pulse completions whose descriptions are read from language resources when the list is
        /// first built; the text does not change if the language is switched later.
        /// </summary>
        public static ICompletionData[] iCompletionSystemPulseList
        {
            get
            {
                if (iCompletionSystemPulseList_ == null)
                {
                    iCompletionSystemPulseList_ = new ICompletionData[]{
				new DefaultCompletionData("INIT.p", LangTools.GetString("iCSP_INIT"), 0),
				new DefaultCompletionData("SEC.p",  LangTools.GetString("iCSP_SEC"), 0), 
				new DefaultCompletionData("MIN.p",  LangTools.GetString("iCSP_MIN"), 0),				
				new DefaultCompletionData("HOUR.p", LangTools.GetString("iCSP_HOUR"), 0), 
				new DefaultCompletionData("DAY.p",  LangTools.GetString("iCSP_DAY"), 0)
			    };
                }
                return iCompletionSystemPulseList_;
            }
        }
        private static ICompletionData[] iCompletionSystemTimeList_;
        /// <summary>
        /// Time field completions; the final "P0" entry is the one every pulse token resolves to in
        /// getToolTip.
        /// </summary>
        public static ICompletionData[] iCompletionSystemTimeList
        {
            get
            {
                if (iCompletionSystemTimeList_ == null)
                {
                    iCompletionSystemTimeList_ = new ICompletionData[]{						
				new DefaultCompletionData("SEC",  LangTools.GetString("iCST_SEC"), 0),
				new DefaultCompletionData("MIN",  LangTools.GetString("iCST_MIN"), 0), 
				new DefaultCompletionData("HOUR", LangTools.GetString("iCST_HOUR"), 0), 
				new DefaultCompletionData("DAY",  LangTools.GetString("iCST_DAY"), 0), 
				new DefaultCompletionData("MON",  LangTools.GetString("iCST_MON"), 0), 
				new DefaultCompletionData("YEAR", LangTools.GetString("iCST_YEAR"), 0), 
				new DefaultCompletionData("DOW",  LangTools.GetString("iCST_DOW"), 0), 
				new DefaultCompletionData("DMIN", LangTools.GetString("iCST_DMIN"), 0),
                new DefaultCompletionData("P0", LangTools.GetString("iCST_P0"), 0)
			};
                }
                return iCompletionSystemTimeList_;
            }
        }
        private static ICompletionData[] iCompletionRegs_;
        /// <summary>
        /// Joins the register, coil, pulse and time lists in that order: 4 + 4 + 5 + 9 gives 22
        /// entries. Each CopyTo offset is the sum of the lengths copied before it. This is the
        /// first list getToolTip searches.
        /// </summary>
        public static ICompletionData[] iCompletionRegs
        {
            get
            {
                if (iCompletionRegs_ == null)
                {
                    iCompletionRegs_ = new ICompletionData[iCompletionRegList.Length +
                        iCompletionCoilList.Length +
                        iCompletionSystemPulseList.Length +
                        iCompletionSystemTimeList.Length];
                    iCompletionRegList.CopyTo(iCompletionRegs_, 0);
                    iCompletionCoilList.CopyTo(iCompletionRegs_, iCompletionRegList.Length);
                    iCompletionSystemPulseList.CopyTo(iCompletionRegs_, iCompletionRegList.Length + iCompletionCoilList.Length);
                    iCompletionSystemTimeList.CopyTo(iCompletionRegs_, iCompletionRegList.Length + iCompletionCoilList.Length + iCompletionSystemPulseList.Length);
                }
                return iCompletionRegs_;
            }
        }

        private static ICompletionData[] iCompletionOutRegs_;
        /// <summary>
        /// Assignment targets: every register and coil entry except inputs, each with " =" added,
        /// followed by the if-block keywords unchanged.
        /// </summary>
        public static ICompletionData[] iCompletionOutRegs
        {
            get
            {
                if (iCompletionOutRegs_ == null)
                {
                    // The size subtracts one for each base list on the assumption that exactly one
                    // entry in each starts with an input prefix: (4-1) + (4-1) + 4 gives 10.
                    // Adding another input entry would leave trailing nulls, and removing the
                    // current one would overflow the array.
                    iCompletionOutRegs_ = new ICompletionData[iCompletionRegList.Length - 1 + iCompletionCoilList.Length - 1 + iCompletionIf.Length];
                    int j = 0;
                    for (int i = 0; i < iCompletionRegList.Length; i++)		//For_Obj,Reg可輸出物件
                        if (!iCompletionRegList[i].Text.StartsWith(AI_Name))
                            iCompletionOutRegs_[j++] = new DefaultCompletionData(
                                iCompletionRegList[i].Text + " =", iCompletionRegList[i].Description, 0);
                    for (int i = 0; i < iCompletionCoilList.Length; i++)		//For_Obj,Reg可輸出物件
                        if (!iCompletionCoilList[i].Text.StartsWith(BI_Name))
                            iCompletionOutRegs_[j++] = new DefaultCompletionData(
                                iCompletionCoilList[i].Text + " =", iCompletionCoilList[i].Description, 0);
                    for (int i = 0; i < iCompletionIf.Length; i++)      //Other 可輸出物件
                        iCompletionOutRegs_[j++] = new DefaultCompletionData(
                            iCompletionIf[i].Text, iCompletionIf[i].Description, 0);
                }
                return iCompletionOutRegs_;
            }
        }

        private static ICompletionData[] iCompletionRegsForRev_;
        /// <summary>
        /// With the current register list this keeps "aix" and "aox" and drops "avx" and "aox.py",
        /// because it copies the first Length-2 entries.
        /// </summary>
        public static ICompletionData[] iCompletionRegsForRev
        {
            get
            {
                if (iCompletionRegsForRev_ == null)
                {
                    iCompletionRegsForRev_ = new ICompletionData[iCompletionRegList.Length - 2];
                    for (int i = 0; i < iCompletionRegList.Length - 2; i++)
                        iCompletionRegsForRev_[i] = iCompletionRegList[i];
                }
                return iCompletionRegsForRev_;
            }
        }
        private static ICompletionData[] iCompletionRegsForNot_;
        /// <summary>
        /// A new array holding the coil entries, so replacing its elements does not change
        /// iCompletionCoilList; the entry objects themselves are shared.
        /// </summary>
        public static ICompletionData[] iCompletionRegsForNot
        {
            get
            {
                if (iCompletionRegsForNot_ == null)
                {
                    iCompletionRegsForNot_ = new ICompletionData[iCompletionCoilList.Length];
                    iCompletionCoilList.CopyTo(iCompletionRegsForNot_, 0);
                }
                return iCompletionRegsForNot_;
            }
        }
        private static ICompletionData[] iCompletionRegsForCpl_;
        /// <summary>
        /// A new array holding the register entries, built the same way as iCompletionRegsForNot.
        /// </summary>
        public static ICompletionData[] iCompletionRegsForCpl
        {
            get
            {
                if (iCompletionRegsForCpl_ == null)
                {
                    iCompletionRegsForCpl_ = new ICompletionData[iCompletionRegList.Length];
                    iCompletionRegList.CopyTo(iCompletionRegsForCpl_, 0);
                }
                return iCompletionRegsForCpl_;
            }
        }
        private static ICompletionData[] iCompletionDefine_;
        /// <summary>
        /// getToolTip matches each Text up to its first space ("define", "password"), so every
        /// entry here must contain a space, or IndexOf returns -1 and Substring throws.
        /// </summary>
        public static ICompletionData[] iCompletionDefine
        {
            get
            {
                if (iCompletionDefine_ == null)
                {
                    iCompletionDefine_ = new ICompletionData[]{	
				new DefaultCompletionData("define $$ =",  LangTools.GetString("iCDEF_Def"), 2),		
                new DefaultCompletionData("password =", LangTools.GetString("ICDEF_Psw"), 2)
            };
                }
                return iCompletionDefine_;
            }
        }
        private static ICompletionData[] iCompletionReverse_;
        /// <summary>
        /// Prefix operators that getToolTip strips from the front of a token; the description found
        /// here is added to the tooltip of the remaining token.
        /// </summary>
        public static ICompletionData[] iCompletionReverse
        {
            get
            {
                if (iCompletionReverse_ == null)
                {
                    iCompletionReverse_ = new ICompletionData[]{			
				new DefaultCompletionData("!",  LangTools.GetString("iCREV_Not"), 0),
				new DefaultCompletionData("~",  LangTools.GetString("iCREV_Rev"), 0),
				new DefaultCompletionData("@",  LangTools.GetString("iCREV_cpl"), 0)
			};
                }
                return iCompletionReverse_;
            }
        }
        private static ICompletionData[] iCompletionIf_;
        /// <summary>
        /// Besides their own use, these four keywords are copied unchanged to the end of
        /// iCompletionOutRegs.
        /// </summary>
        public static ICompletionData[] iCompletionIf
        {
            get
            {
                if (iCompletionIf_ == null)
                {
                    iCompletionIf_ = new ICompletionData[]{			
				new DefaultCompletionData("if",   LangTools.GetString("iCIF_if"), 1),
				new DefaultCompletionData("elif", LangTools.GetString("iCIF_elif"), 1),
				new DefaultCompletionData("else", LangTools.GetString("iCIF_else"), 1),
				new DefaultCompletionData("endif",LangTools.GetString("iCIF_endif"), 1)
			};
                }
                return iCompletionIf_;
            }
        }
        /// <summary>
        /// Returned by getToolTip for the token "null", and used as the description of the first
        /// entry of iCompletionFuncReg.
        /// </summary>
        static string nullDescription
        {
            get
            {
                return "null 忽略數值,用於 Priority 控制";
            }
        }
        private static ICompletionData[] iCompletionPriority_;
        public static ICompletionData[] iCompletionPriority
        {
            get
            {
                if (iCompletionPriority_ == null)
                {
                    iCompletionPriority_ = new ICompletionData[]{
				new DefaultCompletionData("py", "Priority 1~16", 0)
			};
                }
                return iCompletionPriority_;
            }
        }
        #endregion

        #region Coil & Register判斷

        /// <summary>
        /// True when the token parses as any of the six object kinds or as a BO or AO priority
        /// form. id is only a throwaway output here.
        /// </summary>
        public static bool isBACnetObject(string Expression)
        {
            int id;
            return isBI(Expression, out id)
               || isBO(Expression, out id)
               || isBV(Expression, out id)
               || isAI(Expression, out id)
               || isAO(Expression, out id)
               || isAV(Expression, out id)
               || isBOPriority(Expression)
               || isAOPriority(Expression);
        }
        /// <summary>
        /// Maps a token to a BACnet read of the present value, or of a priority-array slot for the
        /// ".pN" form. For example, "ai5" gives analog input 5 with the present value, and "ao2.p8"
        /// gives analog output 2 with the priority array at index 8. Any other token returns null.
        /// </summary>
        public static BACnet_Read_Access_Data getAccessObject(string Expression)
        {
            int d;

            if (isBI(Expression, out d))
            {
                return new BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, (uint)d, BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE);
            }
            else if (isBV(Expression, out d))
            {
                return new BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE, (uint)d, BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE);
            }
            else if (isAI(Expression, out d))
            {
                return new BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, (uint)d, BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE);
            }
            else if (isAV(Expression, out d))
            {
                return new BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, (uint)d, BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE);
            }
            else
            {
                int p;

                // The priority form is tested before the plain output form, so "bo3.p16" yields a
                // priority-array read.
                if (isBOPriority(Expression, out d, out p))
                {
                    return new BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, (uint)d, BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY, (uint)p);
                }
                else if (isBO(Expression, out d))
                {
                    return new BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, (uint)d, BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE);
                }
                else if (isAOPriority(Expression, out d, out p))
                {
                    return new BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, (uint)d, BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY, (uint)p);
                }
                else if (isAO(Expression, out d))
                {
                    return new BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, (uint)d, BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE);
                }
            }
            return null;
        }

        #endregion

        #region ToolTip
        /// <summary>
        /// Builds tooltip text for one token. A leading "!", "~" or "@" is removed and its
        /// description is kept in s. The rest is rewritten to its completion code, and then the
        /// register, define and function lists and the "null" literal are tried in that order.
        /// </summary>
        public static string getToolTip(string Expression)
        {
           
            int id;
            string s = "";
            Expression = Expression.Trim();

            // For example, with "!bo5" the "!" is removed, s becomes a newline plus the "!"
            // description, and "bo5" continues on its own.
            if (Expression.StartsWith("!") ||
                Expression.StartsWith("~") ||
                Expression.StartsWith("@"))
            {
                string c = Expression.Substring(0, 1);
                Expression = Expression.Substring(1);
                if (c != "")
                {
                    int h = iCompletionReverse.Length;
                    for (int i = 0; i < h; i++)
                        if (c.Equals(iCompletionReverse[i].Text))
                        {
                            s = "\n" + iCompletionReverse[i].Description;
                            break;
                        }
                }
            }

            // Object tokens are tested before the priority forms and pulses; a token that matches
            // none of them is kept as written, so exact entries such as "SEC" or "INIT.p" can
            // still match below.
            if (isBI(Expression, out id))
            {
                Expression = BI_Code;
            }
            else if (isBO(Expression, out id))
            {
                Expression = BO_Code;
            }
            else if (isBV(Expression, out id))
            {
                Expression = BV_Code;
            }
            else if (isAI(Expression, out id))
            {
                Expression = AI_Code;
            }
            else if (isAO(Expression, out id))
            {
                Expression = AO_Code;
            }
            else if (isAV(Expression, out id))
            {
                Expression = AV_Code;
            }
            else if (isBOPriority(Expression))
            {
                Expression = BOPriority_Code;
            }
            else if (isAOPriority(Expression))
            {
                Expression = AOPriority_Code;
            }
          
            else if (isPulse(Expression, out id))
            {
                Expression = Pulse_Code;
            }

            // The first exact match returns its description with the operator text s appended. For
            // example, "!bo5" gives the "box" description, then a newline, then the "!"
            // description.
            int n;
            n = iCompletionRegs.Length;
            for (int i = 0; i < n; i++)
            {
                if (Expression.Equals(iCompletionRegs[i].Text))
                    return iCompletionRegs[i].Description + s;
            }
            // Define and function matches return their description without s, so any operator
            // description is lost for these tokens.
            n = iCompletionDefine.Length;
            for (int i = 0; i < n; i++)
            {
                if (Expression.Equals(iCompletionDefine[i].Text.Substring(0, iCompletionDefine[i].Text.IndexOf(' '))))
                    return iCompletionDefine[i].Description;
            }
            // Matching uses StartsWith, so "add(x,y)" finds a function whose Title is a prefix of
            // it. The first such entry in FunctionList wins.
            n = FunctionList.Length;
            Expression = Expression.Trim();
            for (int i = 0; i < n; i++)
            {
                if (Expression.StartsWith(FunctionList[i].Title))
                    return FunctionList[i].Description;
            }
            if (Expression.Equals("null")) return nullDescription;

            // When only an operator was recognised, returns its description without the leading
            // newline; when nothing matched, returns null.
            if (s != "")
                return s.Substring(1); //把 "\n" 拿掉;
            return null;
        }
        #endregion

        private static ICompletionData[] iCompletionFunction_;
        /// <summary>
        /// One entry per FunctionList item, using its Show text for insertion, with image index 1.
        /// </summary>
        public static ICompletionData[] iCompletionFunction
        {
            get
            {
                if (iCompletionFunction_ == null)
                {
                    int s = FunctionList.Length;
                    iCompletionFunction_ = new ICompletionData[FunctionList.Length];
                    for (int i = 0; i < s; i++)
                    {
                        iCompletionFunction_[i] = new DefaultCompletionData(FunctionList[i].Show, FunctionList[i].Description, 1);
                    }
                }
                return iCompletionFunction_;
            }
        }
        private static ICompletionData[] iCompletionFuncReg_;
        /// <summary>
        /// "null" first, then every function, then all 22 register entries, so the size is the
        /// function count plus the register count plus one. Register entries are shared with
        /// iCompletionRegs, not rebuilt.
        /// </summary>
        public static ICompletionData[] iCompletionFuncReg
        {
            get
            {
                if (iCompletionFuncReg_ == null)
                {
                    int s = FunctionList.Length;
                    iCompletionFuncReg_ = new ICompletionData[s + iCompletionRegs.Length + 1];
                    int j = 0;
                    iCompletionFuncReg_[j++] = new DefaultCompletionData("null", nullDescription, 1);
                    for (int i = 0; i < s; i++)
                    {
                        iCompletionFuncReg_[j++] = new DefaultCompletionData(FunctionList[i].Show, FunctionList[i].Description, 1);
                    }
                    for (int i = 0; i < iCompletionRegs.Length; i++)
                    {
                        iCompletionFuncReg_[j++] = iCompletionRegs[i];
                    }
                }
                return iCompletionFuncReg_;
            }
        }

    }
}
