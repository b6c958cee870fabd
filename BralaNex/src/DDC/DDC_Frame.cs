/*
 * Builds the DDC file the controller stores and DDC_Decoder reads back: a 7-byte header, the code
 * from DDC_Coder.Code (4-byte password, then the blocks), the comment table from DDC_Comment.Code
 * and a 4-byte trailer. The header and trailer are the 11 bytes that DDC_File.CodeSize adds to the
 * code; numbers are high byte first, like the password.
 *   header : DDC_Const.DDC_Ver, DDC_Const.DDC_File_instance (2), code length (2), comment table length (2)
 *   trailer: frame length (2), DDC_Utility.ModCrc of all bytes before it, seeded 0xFFFF (2)
 * Without comments the table is the bare 0xFF 0xFF start, which ends the blocks for the decoder.
 */
using System.Collections.Generic;

namespace BralaNex.DDC
{
    public static class DDC_Frame
    {
        public static byte[] Build(byte[] code, byte[] comments)
        {
            if (comments == null)
                comments = new byte[] { 0xff, 0xff };
            int length = code.Length + comments.Length + 11;
            byte[] header = { DDC_Const.DDC_Ver, (byte)(DDC_Const.DDC_File_instance >> 8), (byte)DDC_Const.DDC_File_instance,
                (byte)(code.Length >> 8), (byte)code.Length, (byte)(comments.Length >> 8), (byte)comments.Length };
            byte[] frame = DDC_Utility.listToBytes(new List<byte[]> { header, code, comments, new byte[4] });
            frame[length - 4] = (byte)(length >> 8);
            frame[length - 3] = (byte)length;
            ushort crc = DDC_Utility.ModCrc(frame, 0, length - 2, 0xFFFF);
            frame[length - 2] = (byte)(crc >> 8);
            frame[length - 1] = (byte)crc;
            return frame;
        }
    }
}
