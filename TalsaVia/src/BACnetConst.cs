/*
 * Shared BACnet numeric constants: the priority-array limits, the array-index sentinel that means
 * the whole property rather than one element, service and MAC-length limits, a default hop count,
 * and single-bit masks BIT0 to BIT31 for building or testing 32-bit flag words.
 */
using System;

namespace TalsaVia
{
    public class BACnetConst
    {
        /* The limit for active commands in the priority array */
        public const Byte BACNET_NO_PRIORITY = 0;
        public const Byte BACNET_MIN_PRIORITY = 1;
        public const Byte BACNET_MAX_PRIORITY = 16;
        public const UInt32 BACNET_ARRAY_ALL = 0xFFFFFFFF;  //代表解析Array相关，判断是否其值是这个来确定是否要读取全部的数组

        public const UInt32 MAX_BACNET_SERVICES_SUPPORTED = 40;

        public const int MAX_MAC_LEN = 12;
        /* Currently configurable by the developer.  Defaulting to the most
           conservative setting in the absence of configuration. */
        public const byte HOP_COUNT_DEFAULT = 255;

        /// <summary>
        /// Each BITn equals 1 shifted left by n; for example, BIT4 = 1 &lt;&lt; 4 = 0x10. BIT31
        /// needs UInt32 because 0x80000000 does not fit a signed int.
        /// </summary>
        public const UInt32 BIT0 = 0x00000001;
        public const UInt32 BIT1 = 0x00000002;
        public const UInt32 BIT2 = 0x00000004;
        public const UInt32 BIT3 = 0x00000008;
        public const UInt32 BIT4 = 0x00000010;
        public const UInt32 BIT5 = 0x00000020;
        public const UInt32 BIT6 = 0x00000040;
        public const UInt32 BIT7 = 0x00000080;
        public const UInt32 BIT8 = 0x00000100;
        public const UInt32 BIT9 = 0x00000200;
        public const UInt32 BIT10 = 0x00000400;
        public const UInt32 BIT11 = 0x00000800;
        public const UInt32 BIT12 = 0x00001000;
        public const UInt32 BIT13 = 0x00002000;
        public const UInt32 BIT14 = 0x00004000;
        public const UInt32 BIT15 = 0x00008000;
        public const UInt32 BIT16 = 0x00010000;
        public const UInt32 BIT17 = 0x00020000;
        public const UInt32 BIT18 = 0x00040000;
        public const UInt32 BIT19 = 0x00080000;
        public const UInt32 BIT20 = 0x00100000;
        public const UInt32 BIT21 = 0x00200000;
        public const UInt32 BIT22 = 0x00400000;
        public const UInt32 BIT23 = 0x00800000;
        public const UInt32 BIT24 = 0x01000000;
        public const UInt32 BIT25 = 0x02000000;
        public const UInt32 BIT26 = 0x04000000;
        public const UInt32 BIT27 = 0x08000000;
        public const UInt32 BIT28 = 0x10000000;
        public const UInt32 BIT29 = 0x20000000;
        public const UInt32 BIT30 = 0x40000000;
        public const UInt32 BIT31 = 0x80000000;
    }
}
