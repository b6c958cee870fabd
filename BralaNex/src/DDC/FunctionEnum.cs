/*
 * Defines the byte codes for function parameters and helpers that sort a parameter byte into a
 * kind. The low six bits carry the kind: isBacnetObject accepts 0 to 59, while 0x3c, 0x3e and 0x3f
 * mark Other, Null and End. The top two bits are masked away by each helper before it compares.
 */
namespace BralaNex.DDC
{
    public class FunctionEnum
    {
        public enum ParameterType
        {
            //boolean constant
            const_False = 0x00,
            const_True = 0x1,
            const_UInt = 0x02,
            const_SInt = 0x03,
            const_Float = 0x04,
            Init = 0x05,

            SecP = 0x06,
            MinP = 0x07,
            HourP = 0x08,
            DayP = 0x09,
            Sec = 0x0a,
            Min = 0x0b,
            Hour = 0x0c,
            Dom = 0x0d,
            Mon = 0x0e,
            Year = 0x0f,
            Dow = 0x10,
            DayMins = 0x11,
            If = 0x12,
            Elif = 0x13,
            Pulse = 0x14,
            OtherMax = 0x1f,

            //other function code
            Other = 0x3c,
            Branch = 0x3d,
            const_Null = 0x3e,
            const_End = 0x3f,

            //out function
            BACnetBinary = 0xfa,
            BACnetAnalog = 0xfb,
            BACnetOther = 0xfc
        };
        public enum RevType
        {
            None=0x00,
            Not=0x01,
            Reverse=0x02,
            Complement=0x03,
        }
        public static bool isBacnetObject(byte code)
        {
            // Example: 0x7c and 0xfc both mask to 0x3c, so they fail this check and pass isOther.
            code &= 0x3f;
            return (code <= 59);
        }
        public static bool isOther(byte code)
        {
            code &= 0x3f;
            return (code == 0x3c);
        }
        public static bool isNull(byte code)
        {
            code &= 0x3f;
            return (code == 0x3e);
        }
        public static bool isEnd(byte code)
        {
            code &= 0x3f;
            return (code == 0x3f);
        }
        public static RevType GetRevType(byte code)
        {
            // Keeps only the top two bits and shifts them down to the low two bits.
            return (RevType)((code & 0xc0) >> 6);
        }
    }
}
