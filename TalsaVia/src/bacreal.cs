/*
 * Converts BACnet 4-byte reals and 8-byte doubles between big-endian wire order and .NET values.
 * Each method reverses the byte order around BitConverter.
 */
using System;
using System.Text;

namespace TalsaVia
{
    //bacnet real.c
    public static class bacreal
    {
        /// <summary>
        /// Returns len_value whatever happens, so the caller can move past the field. The value is
        /// 0 when the length is not 4 or the buffer is too short. Bytes 41 20 00 00 at pos decode
        /// to 10.0f.
        /// </summary>
        public static int decode_real_safe(byte[] apdu, uint len_value, ref float real_value,int pos)
        {
            if (len_value != 4)
                real_value = 0;
            else if (apdu.Length >= pos+4)
            {
                byte[] temp = new byte[4];
                temp[0] = apdu[pos + 3];
                temp[1] = apdu[pos + 2];
                temp[2] = apdu[pos + 1];
                temp[3] = apdu[pos];
                real_value = BitConverter.ToSingle(temp, 0);
            }
            else
                real_value = 0;

            return (int)len_value;
        }

        /// <summary>
        /// Uses the same rules as the real decoder with 8 bytes: byte pos + 7 - i goes to slot i.
        /// </summary>
        public static int decode_double_safe(byte[] apdu, uint len_value, ref Double double_value, int pos)
        {
            if (len_value != 8)
            {
                double_value = 0;
                return (int)len_value;
            }
            else if (apdu.Length >= pos + 8)
            {
                byte[] temp = new byte[8];
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = apdu[pos + 7 - i];
                }
                double_value = BitConverter.ToDouble(temp, 0);
            }
            else
                double_value = 0;

            return (int)len_value;
        }


        /// <summary>
        /// 10.0f encodes as 41 20 00 00, with the most significant byte first.
        /// </summary>
        public static byte[] encode_bacnet_real(float value)
        {
            byte[] tempSourceArray = new byte[4];
            byte[] tempTargetArray = new byte[4];
            tempSourceArray = BitConverter.GetBytes(value);
            tempTargetArray[0] = tempSourceArray[3];
            tempTargetArray[1] = tempSourceArray[2];
            tempTargetArray[2] = tempSourceArray[1];
            tempTargetArray[3] = tempSourceArray[0];
            return tempTargetArray;
        }


    }
}
