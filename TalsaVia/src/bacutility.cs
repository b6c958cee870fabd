/*
 * Static helpers that build byte arrays from single bytes, pairs of arrays or lists of pieces,
 * compare two arrays by content, turn underscore-separated names into spaced title-case text, and
 * hand out a running invoke id. The only state is the invoke counter, which every caller of
 * InvokeId shares.
 */
using System;
using System.Collections.Generic;


namespace TalsaVia
{
    public static class bacutility
    {
        private static byte invokeId = 15;

        /// <summary>
        /// The post-increment returns the current value and then advances it, so the first read
        /// gives 15 and the next gives 16; after 255 the byte wraps to 0 in the default unchecked
        /// context.
        /// </summary>
        public static Byte InvokeId => invokeId++;

        public static Byte[] tobyteArray(Byte data)
        {
            return new Byte[] { data };
        }

        public static Byte[] tobyteArray(Byte data1, Byte data2)
        {
            return new Byte[] { data1, data2 };
        }

        public static Byte[] tobyteArray(Byte[] data1, Byte[] data2)
        {
            // When either side is null, the other array itself is returned rather than a copy, and
            // two nulls give null.
            if (data1 == null) return data2;
            if (data2 == null) return data1;

            Byte[] ret = new byte[data1.Length + data2.Length];
            data1.CopyTo(ret, 0);
            data2.CopyTo(ret, data1.Length);

            return ret;
        }

        public static Byte[] tobyteArray(List<Byte> byteList)
        {
            // A null or empty list gives null, not a zero-length array.
            if (byteList != null && byteList.Count > 0)
            {
                Byte[] ret = new Byte[byteList.Count];
                byteList.CopyTo(ret);
                return ret;
            }
            return null;
        }

        public static Byte[] tobyteArray(List<Byte[]> byteList)
        {
            if (byteList != null && byteList.Count > 0)
            {
                int total = 0;
                for (int i = 0; i < byteList.Count; i++)
                {
                    // Null entries are skipped in both passes so the sizing and the copying agree;
                    // if every piece is null or empty, the method returns null.
                    if (byteList[i] != null)
                        total += byteList[i].Length;
                }
                if (total > 0)
                {
                    Byte[] ret = new Byte[total];
                    int pos = 0;
                    for (int i = 0; i < byteList.Count; i++)
                    {
                        if (byteList[i] != null)
                        {
                            byteList[i].CopyTo(ret, pos);
                            pos += byteList[i].Length;
                        }
                    }
                    return ret;
                }
            }
            return null;
        }


        public static bool byteArrayEquals(byte[] data1, byte[] data2)
        {
            // Two nulls count as equal, while null compared with any array, even an empty one,
            // counts as unequal.
            if (data1 == null && data2 == null)
                return true;

            if (data1 != null && data2 != null)
            {
                if (data1.Length != data2.Length)
                    return false;
                for (int i = 0; i < data1.Length; i++)
                {
                    if (data1[i] != data2[i])
                        return false;
                }
                return true;
            }
            return false;
        }

        public static String EnumName(String name)
        {
            if (name == "")
                return "";

            // Each part gets its first letter upper-cased and the rest lower-cased, and the parts
            // are joined with spaces, so "ANALOG_INPUT" becomes "Analog Input".
            String[] parts = name.Split('_');
            String ret = "";
            for (int i = 0; i < parts.Length; i++)
                ret += parts[i].Substring(0, 1).ToUpper() + parts[i].Substring(1).ToLower() + " ";
            return ret.Trim();
        }
    }
}
