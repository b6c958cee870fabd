/*
 * Encodes I/O metadata into fixed-size byte blocks. OBJ_CODE_DESCR packs an object's type and
 * instance number into one 32-bit word, followed by a 32-bit offset, and its static
 * getObjCodeDescr reads such a pair back from a buffer. lannotraModule maps each module enum value
 * to a digital input count, an output count and an input flag. From these it builds an I/O type
 * list, a port check and a 16-byte block. Its static helpers each construct a fresh module to
 * answer one query.
 */
using System.Collections.Generic;

namespace BralaNex.IO
{
    /// <summary>
    /// The 8-byte entry layout is: bytes 0-3 hold the instance in the low 22 bits and the type in
    /// the high 10 bits, and bytes 4-7 hold offset, both in the machine byte order that
    /// BitConverter uses.
    /// </summary>
    public class OBJ_CODE_DESCR
    {
        public IOV_Type type;
        public int Insatnce;
        public int offset;

        public OBJ_CODE_DESCR()
        {
        }

        /// <summary>
        /// Copies type and ID from the object; offset stays 0 until the caller sets it.
        /// </summary>
        public OBJ_CODE_DESCR(basicObject io)
        {
            type = io.Type;
            Insatnce = io.ID;
        }

        /// <summary>
        /// Returns the offset read at dataOft + 4, or 0 on failure; 0 cannot be mistaken for a
        /// result because accepted offsets are at least 12. When fewer than 12 bytes remain from
        /// dataOft, it returns 0 and leaves both ref values untouched.
        /// </summary>
        public static int getObjCodeDescr(byte[] data, int dataOft, ref int objType, ref int Insatnce)
        {
            if (dataOft > data.Length - 12) return 0;
            uint instance = System.BitConverter.ToUInt32(data, dataOft);
            int offset = System.BitConverter.ToInt32(data, dataOft + 4);
            // 4194303 is 2^22 - 1. Example: a word of 12582917 splits into instance 12582917 &
            // 4194303 = 5 and type 12582917 >> 22 = 3.
            Insatnce = (int)(instance & 4194303);
            objType = (int)(instance >> 22);
            // The ref values are already written by this point, so a caller gets type and instance
            // even when a bad offset makes the result 0.
            if (offset < 12 || offset >= data.Length) return 0;
            return offset;
        }

        /// <summary>
        /// Accepts ai, ao, bi, bo, reg and pi; isValidIoType below is the same test without reg and
        /// pi.
        /// </summary>
        public static bool isValidType(int id)
        {
            return id == (int)IOV_Type.ai || id == (int)IOV_Type.ao || id == (int)IOV_Type.bi || id == (int)IOV_Type.bo || id == (int)IOV_Type.reg || id == (int)IOV_Type.pi;
        }


        public static bool isValidIoType(int id)
        {
            return id == (int)IOV_Type.ai || id == (int)IOV_Type.ao || id == (int)IOV_Type.bi || id == (int)IOV_Type.bo;
        }

        public byte[] Code
        {
            get
            {
                byte[] data = new byte[8];
                // IDs above 4194303 keep only their low 22 bits, so 4194304 becomes 0. A pi object
                // is written with type 0, so getObjCodeDescr reads it back as objType 0.
                int instance = this.Insatnce & 4194303;
                int typ = (int)type;
                if (type == IOV_Type.pi)
                    typ = 0;
                // Example: instance 5 with type 3 gives 5 | (3 << 22) = 12582917.
                instance |= typ << 22;
                System.BitConverter.GetBytes(instance).CopyTo(data, 0);
                System.BitConverter.GetBytes(offset).CopyTo(data, 4);
                return data;
            }
        }
    }

    public class lannotraModule
    {
        public enum enmModule
        {

            None = 0,

            M_7041 = 7356672,
            M_7051 = 7360768,
            M_7052 = 7361024,
            M_7053 = 7361280,
            M_7045 = 7357696,
            M_7050 = 7360512,
            M_7055 = 7361792,
            M_7058 = 7362560,
            M_7059 = 7362816,
            M_7060 = 7364608,
            M_7061 = 7364864,
            M_7065 = 7365888,
            M_7067 = 7366400,
            M_7068 = 7366656,
            M_7069 = 7366912,
            M_7065B = 7365899,
            M_7066P = 7365904,
            M_DI32 = 7352832,
            M_DO32 = 7340082,
        }

        public IOV_Type[] IOs
        {
            get
            {
                // Returns null rather than an empty array when the module has no I/O, so callers
                // must check for null. Inputs come first as bi, then outputs as bo; for example,
                // M_7050 gives 7 bi followed by 8 bo.
                if (DiNb + DoNb == 0)
                    return null;
                IOV_Type[] ret = new IOV_Type[DiNb + DoNb];
                for (int i = 0; i < DiNb; i++)
                {
                    ret[i] = IOV_Type.bi;
                }
                for (int i = 0; i < DoNb; i++)
                {
                    ret[DiNb + i] = IOV_Type.bo;
                }
                return ret;
            }
        }

        public bool canInPort2
        {
            get
            {
                // Example: M_7050 totals 15 and passes, while M_DI32 totals 32 and fails.
                return DiNb + DoNb <= 16;
            }
        }
        private int DiNb;
        private int DoNb;
        private bool DiRev;
        private enmModule Name;

        private void setIO(int diNb, int doNb, bool diRev)
        {
            DiNb = diNb;
            DoNb = doNb;
            DiRev = diRev;
        }

        /// <summary>
        /// None and any value not listed fall to the default case and get no inputs or outputs.
        /// M_7058 and M_7059 share the same counts, as do M_7068 and M_7069.
        /// </summary>
        public lannotraModule(enmModule Series)
        {
            Name = Series;

            switch (Name)
            {
                case enmModule.M_7041:
                    setIO(14, 0, true);
                    break;

                case enmModule.M_7051:
                    setIO(16, 0, false);
                    break;
                case enmModule.M_7052:
                    setIO(8, 0, false);
                    break;

                case enmModule.M_7053:
                    setIO(16, 0, true);
                    break;

                case enmModule.M_7045:
                    setIO(0, 16, false);
                    break;
                case enmModule.M_7050:
                    setIO(7, 8, true);
                    break;
                case enmModule.M_7055:
                    setIO(8, 8, false);
                    break;

                case enmModule.M_7058:
                case enmModule.M_7059:
                    setIO(8, 0, false);
                    break;

                case enmModule.M_7060:
                    setIO(4, 4, true);
                    break;

                case enmModule.M_7061:
                    setIO(0, 12, false);
                    break;

                case enmModule.M_7065:
                    setIO(5, 4, true);
                    break;

                case enmModule.M_7067:
                    setIO(0, 7, false);
                    break;

                case enmModule.M_7068:
                case enmModule.M_7069:
                    setIO(0, 12, false);
                    break;

                case enmModule.M_7065B:
                    setIO(0, 9, false);
                    break;

                case enmModule.M_7066P:
                    setIO(0, 7, false);
                    break;

                case enmModule.M_DI32:
                    setIO(32, 0, false);
                    break;
                case enmModule.M_DO32:
                    setIO(0, 32, false);
                    break;
                default:
                    setIO(0, 0, false);
                    break;
            }
        }

        public byte[] Code
        {
            get
            {
                // Layout: bytes 0-3 hold the enum value as uint, byte 4 the input count, byte 5
                // the output count, and byte 6 is set to 1 when DiRev is true; bytes 7-15 stay
                // zero. Counts here are at most 32, so the byte casts lose nothing.
                byte[] data = new byte[16];
                byte[] B = System.BitConverter.GetBytes((uint)Name);
                B.CopyTo(data, 0);
                data[4] = (byte)DiNb;
                data[5] = (byte)DoNb;
                if (DiRev) data[6] = 1;
                return data;
            }
        }

        public static uint OnBoardIO
        {
            get
            {
                return 7414597u;
            }
        }

        public static string[] ModuleNames
        {
            get
            {
                List<string> ret = new List<string>();
                // Includes None, and Enum.GetValues returns members sorted by value rather than in
                // declaration order.
                foreach (enmModule em in System.Enum.GetValues(typeof(enmModule)))
                {
                    string name = EnumToName(em);
                    ret.Add(name);
                }
                string[] re = new string[ret.Count];
                ret.CopyTo(re);
                return re;
            }
        }

        public static string EnumToName(enmModule Series)
        {
            // Example: M_7065B becomes "M-7065B"; NameToEnum reverses this.
            return Series.ToString().Replace('_', '-');
        }

        public static enmModule NameToEnum(string Series)
        {
            // Upper-casing lets "m-7065b" match M_7065B. Any parse failure, including "None"
            // turned into "NONE", is swallowed and yields None.
            Series = Series.Replace('-', '_').ToUpper();
            enmModule enm = enmModule.None;
            try { enm = (enmModule)System.Enum.Parse(typeof(enmModule), Series); }
            catch { };
            return enm;
        }

        public static lannotraModule getModule(string Series)
        {
            // An unknown name still returns a module, built from None with no I/O, rather than
            // null.
            enmModule enm = NameToEnum(Series);
            return new lannotraModule(enm);
        }

        public static IOV_Type[] getIOs(enmModule Series)
        {
            lannotraModule mdl = new lannotraModule(Series);
            return mdl.IOs;
        }

        public static bool CanInPort2(enmModule Series)
        {
            lannotraModule mdl = new lannotraModule(Series);
            return mdl.canInPort2;
        }

        public static byte[] getCode(enmModule Series)
        {
            lannotraModule mdl = new lannotraModule(Series);
            return mdl.Code;
        }
    }
}
