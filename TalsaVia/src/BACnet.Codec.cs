using System;

namespace TalsaVia
{
    /// <summary>
    /// Contains BACnet codec conversion functions.
    /// </summary>
    public static class bacint
    {

        /// <summary>
        /// Encode an unsigned 16 bit number.
        /// </summary>
        /// <param name="value">The number.</param>
        /// <returns>The encoded bytes.</returns>
        public static byte[] encode_unsigned16(ushort value)
        {
            byte[] apdu = new byte[2];
            apdu[0] = (byte)((value & 0xFF00) >> 8);
            apdu[1] = (byte)(value & 0xFF);

            return apdu;

        }

        /// <summary>
        /// Encode an unsigned 24 bit number.
        /// </summary>
        /// <param name="value">The number.</param>
        /// <returns>The encoded bytes.</returns>
        public static byte[] encode_unsigned24(uint value)
        {

            byte[] apdu = new byte[3];
            apdu[0] = (byte)((value & 0xFF0000) >> 16);
            apdu[1] = (byte)((value & 0xFF00) >> 8);
            apdu[2] = (byte)(value & 0xFF);

            return apdu;

        }

        /// <summary>
        /// Encode an unsigned 32 bit number.
        /// </summary>
        /// <param name="value">The number.</param>
        /// <returns>The encoded bytes.</returns>
        public static byte[] encode_unsigned32(UInt32 value)
        {
            byte[] apdu = new byte[4];
            apdu[0] = (byte)((value & 0xFF000000) >> 24);
            apdu[1] = (byte)((value & 0xFF0000) >> 16);
            apdu[2] = (byte)((value & 0xFF00) >> 8);
            apdu[3] = (byte)(value & 0xFF);

            return apdu;

        }

        /// <summary>
        /// Decode an unsigned 16 bit number from a byte array and update the byte count.
        /// </summary>
        /// <param name="apdu">The byte array.</param>
        /// <param name="value">The 16 bit value.</param>
        /// <param name="pos">The position in the byte array.</param>
        /// <returns>The updated byte count.</returns>
        public static int decode_unsigned16(byte[] apdu, ref ushort value, int pos)
        {

            if (apdu.Length >= pos + 2)
            {
                value = (ushort)((ushort)(apdu[pos] << 8) & 0xFF00);
                value = (ushort)((ushort)value | (ushort)(apdu[pos + 1] & 0xFF));
            }

            return 2;

        }

        /// <summary>
        /// Decode an unsigned 24 bit number from a byte array and update the byte count.
        /// </summary>
        /// <param name="apdu">The byte array.</param>
        /// <param name="value">The 24 bit value.</param>
        /// <param name="pos">The position in the byte array.</param>
        /// <returns>The updated byte count.</returns>
        public static int decode_unsigned24(byte[] apdu, ref uint value, int pos)
        {
            if (apdu.Length >= pos + 3)
            {
                value = (UInt32)((UInt32)(apdu[pos] << 16) & 0xFF0000);
                value = (UInt32)(value | (UInt32)(apdu[pos + 1] << 8) & 0xFF00);
                value = (UInt32)(value | (UInt32)apdu[pos + 2] & 0xFF);

            }

            return 3;

        }

        /// <summary>
        /// Decode an unsigned 32 bit number from a byte array and update the byte count.
        /// </summary>
        /// <param name="apdu">The byte array.</param>
        /// <param name="value">The 32 bit value.</param>
        /// <param name="pos">The position in the byte array.</param>
        /// <returns>The updated byte count.</returns>
        public static int decode_unsigned32(byte[] apdu, ref UInt32 value, int pos)
        {

            if (apdu.Length >= pos + 4)
            {
                value = (UInt32)((UInt32)(apdu[pos] << 24) & 0xFF000000);
                value = (UInt32)(value | (UInt32)(apdu[pos + 1] << 16) & 0xFF0000);
                value = (UInt32)(value | (UInt32)(apdu[pos + 2] << 8) & 0xFF00);
                value = (UInt32)(value | (UInt32)apdu[pos + 3] & 0xFF);

            }

            return 4;

        }

        /// <summary>
        /// Encode an signed 8 bit number.
        /// </summary>
        /// <param name="value">The number.</param>
        /// <returns>The encoded bytes.</returns>
        public static byte[] encode_signed8(short value)
        {

            byte[] apdu = new byte[1];
            apdu[0] = (byte)value;

            return apdu;

        }

        /// <summary>
        /// Encode an signed 16 bit number.
        /// </summary>
        /// <param name="value">The number.</param>
        /// <returns>The encoded bytes.</returns>
        public static byte[] encode_signed16(short value)
        {

            byte[] apdu = new byte[2];
            apdu[0] = (byte)((value & 0xFF00) >> 8);
            apdu[1] = (byte)(value & 0xFF);

            return apdu;
        }

        /// <summary>
        /// Encode an signed 24 bit number.
        /// </summary>
        /// <param name="value">The number.</param>
        /// <returns>The encoded bytes.</returns>
        public static byte[] encode_signed24(int value)
        {

            byte[] apdu = new byte[3];
            apdu[0] = (byte)((value & 0xFF0000) >> 16);
            apdu[1] = (byte)((value & 0xFF00) >> 8);
            apdu[2] = (byte)(value & 0xFF);

            return apdu;

        }

        /// <summary>
        /// Encode an signed 32 bit number.
        /// </summary>
        /// <param name="value">The number.</param>
        /// <returns>The encoded bytes.</returns>
        public static byte[] encode_signed32(Int32 value)
        {

            byte[] apdu = new byte[4];
            apdu[0] = (byte)((value & 0xFF000000) >> 24);
            apdu[1] = (byte)((value & 0xFF0000) >> 16);
            apdu[2] = (byte)((value & 0xFF00) >> 8);
            apdu[3] = (byte)(value & 0xFF);

            return apdu;

        }

        /// <summary>
        /// Decode an signed 8 bit number from a byte array and update the byte count.
        /// </summary>
        /// <param name="apdu">The byte array.</param>
        /// <param name="value">The 8 bit value.</param>
        /// <param name="pos">The position in the byte array.</param>
        /// <returns>The updated byte count.</returns>
        public static int decode_signed8(byte[] apdu, ref int value, int pos)
        {

            if (apdu.Length > pos)
            {

                if ((apdu[pos] & 0x80) > 0)
                    value = unchecked((Int32)0xFFFFFF00);
                else
                    value = 0;

                value = (Int32)(value | (Int32)(apdu[pos] & 0xFF));

            }

            return 1;

        }

        /// <summary>
        /// Decode an signed 16 bit number from a byte array and update the byte count.
        /// </summary>
        /// <param name="apdu">The byte array.</param>
        /// <param name="value">The 16 bit value.</param>
        /// <param name="pos">The position in the byte array.</param>
        /// <returns>The updated byte count.</returns>
        public static int decode_signed16(byte[] apdu, ref int value, int pos)
        {
            if (apdu.Length >= pos + 2)
            {

                if ((apdu[pos] & 0x80) > 0)
                    value = unchecked((Int32)0xFFFF0000);
                else
                    value = 0;

                value = (Int32)(value | (Int32)(apdu[pos] << 8) & 0xFF00);
                value = (Int32)(value | (Int32)apdu[pos + 1] & 0xFF);

            }

            return 2;

        }

        /// <summary>
        /// Decode an signed 24 bit number from a byte array and update the byte count.
        /// </summary>
        /// <param name="apdu">The byte array.</param>
        /// <param name="value">The 24 bit value.</param>
        /// <param name="pos">The position in the byte array.</param>
        /// <returns>The updated byte count.</returns>
        public static int decode_signed24(byte[] apdu, ref int value, int pos)
        {

            if (apdu.Length >= pos + 3)
            {

                if ((apdu[pos] & 0x80) > 0)
                    value = unchecked((Int32)0xFF000000);
                else
                    value = 0;

                value = (Int32)(value | (Int32)(apdu[pos] << 16) & 0xFF0000);
                value = (Int32)(value | (Int32)(apdu[pos + 1] << 8) & 0xFF00);
                value = (Int32)(value | (Int32)apdu[pos + 2] & 0xFF);

            }

            return 3;

        }

        /// <summary>
        /// Decode an signed 32 bit number from a byte array and update the byte count.
        /// </summary>
        /// <param name="apdu">The byte array.</param>
        /// <param name="value">The 32 bit value.</param>
        /// <param name="pos">The position in the byte array.</param>
        /// <returns>The updated byte count.</returns>
        public static int decode_signed32(byte[] apdu, ref int value, int pos)
        {
            if (apdu.Length >= pos + 4)
            {

                value = (Int32)(apdu[pos] << 24 & 0xFF000000);
                value = (Int32)(value | (Int32)(apdu[pos + 1] << 16) & 0xFF0000);
                value = (Int32)(value | (Int32)(apdu[pos + 2] << 8) & 0xFF00);
                value = (Int32)(value | (Int32)apdu[pos + 3] & 0xFF);

            }

            return 4;

        }

    }

}
