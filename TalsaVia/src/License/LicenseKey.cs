/*
 * Checks a 256-byte license code against a 12-byte machine identifier and extracts a 32-bit value
 * from the code. getLicenseKey first calls getUniqueId to derive the key fields from the
 * identifier, then unmasks the license code with xorCode12. It then uses one unmasked byte as an
 * offset while alterationUniqueID turns the identifier into twelve distinct indexes into the code.
 * The twelve bytes picked at those indexes form three 32-bit words, and each word is XORed with
 * its own derived key. The result is returned only when all three agree; otherwise the result is
 * 0xffffffff. The key fields are per-instance state overwritten on every call, and both input
 * arrays are changed in place.
 */
using System;

namespace TalsaVia.License
{
    public class LicenseKey
    {
        /// <summary>
        /// 定义交错旋转的密钥
        /// </summary>
        private byte randAt = 11;

        /// <summary>
        ///  定义异或加密的密钥
        /// </summary>
        private byte xorCode11 = 0x33;
        private byte xorCode12 = 0x51;

        /// <summary>
        /// Default values are overwritten by getUniqueId before getLicenseKey reads them.
        /// </summary>
        private uint xorCode41 = 0x26480050;
        private uint xorCode42 = 0x23836860;
        private uint xorCode43 = 0x33884596;

        /// <summary>
        /// 交错旋转数组值
        /// </summary>
        /// <param name="UniqueID"></param>
        /// <param name="ofCode"></param>
        /// <returns></returns>
        private byte[] alterationUniqueID(byte[] UniqueID, byte ofCode)
        {
            // For each byte, adds ofCode + 2*i, keeps the low 8 bits, XORs with xorCode11, then
            // bumps the value until it is not randAt and differs from every earlier byte. Example
            // with ofCode 0x05 and xorCode11 0x33: input 0x10 at i=0 gives 0x15^0x33 = 0x26, and
            // input 0x10 at i=1 gives 0x17^0x33 = 0x24.
            for (int i = 0; i < UniqueID.Length; i++)
            {
                int SrcData = UniqueID[i];
                SrcData += ofCode + i * 2;
                UniqueID[i] = (byte)((SrcData & 0xff) ^ xorCode11);
                if (UniqueID[i] == randAt) UniqueID[i]++;
                for (int j = 0; j < i; j++)
                {
                    // On a clash, the byte is incremented and j is reset to -1, so the scan
                    // restarts at 0 and the new value is checked again against all earlier bytes.
                    // The byte wraps from 255 to 0. With only twelve bytes, a free value is always
                    // found.
                    if (UniqueID[j] == UniqueID[i] || UniqueID[i] == randAt)
                    {
                        UniqueID[i]++;
                        j = -1;
                    }
                }
            }
            // Returns the same array it was given. The result is twelve distinct values in 0–255,
            // none equal to randAt, so each is a valid index into the 256-byte code and never
            // selects the ofCode byte.
            return UniqueID;
        }
        private byte[] getUniqueId(byte[] UniqueId)
        {
            // The XOR of bytes 0–2, modulo 8, plus 4 always lies in 4–11. For example, bytes 0x01,
            // 0x02 and 0x04 give 7 % 8 + 4 = 11.
            randAt = (byte)((UniqueId[0] ^ UniqueId[1] ^ UniqueId[2]) % 8 + 4);
            xorCode11 = (byte)(UniqueId[3] ^ UniqueId[4] ^ UniqueId[5] ^ UniqueId[6]);
            // Bytes 3–6 feed xorCode11 and bytes 7–11 feed xorCode12, so all twelve identifier
            // bytes affect the two byte keys.
            xorCode12 = (byte)(UniqueId[7] ^ UniqueId[8] ^ UniqueId[9] ^ UniqueId[10] ^ UniqueId[11]);

            //这里指    Data0―Data3
            xorCode41 = (uint)(0x26480050 ^ BitConverter.ToUInt32(UniqueId, 0));
            // The three word keys read 4 bytes each, at offsets 0, 4 and 5. The reads at offsets 4
            // and 5 share bytes 5–7, and the read at offset 5 ends at byte 8.
            xorCode42 = (uint)(0x23836860 ^ BitConverter.ToUInt32(UniqueId, 4));
            xorCode43 = (uint)(0x33884596 ^ BitConverter.ToUInt32(UniqueId, 5));

            // Only the fields are changed; the array is returned as given.
            return UniqueId;
        }
        /// <summary>
        /// 从随机加密数组生成唯一的授权码
        /// </summary>
        /// <param name="UniqueID">获取返回当前电脑唯一标识</param>
        /// <param name="LicenseCode">读取发回的256长度的授权码</param>
        /// <returns>返回授权码</returns>
        public uint getLicenseKey(byte[] LicenseCode, byte[] UniqueID)
        {
            // All bits set is returned for every rejection: bad lengths and disagreeing key words.
            uint ErrLicense = 0xffffffff;

            if (LicenseCode == null || LicenseCode.Length != 256)
                return ErrLicense;

            if (UniqueID == null || UniqueID.Length != 12)
                return ErrLicense;

            // Must run before the loops below, because it sets randAt, xorCode11, xorCode12 and
            // the word keys they use.
            UniqueID = getUniqueId(UniqueID);

            int i;
            // Unmasks the caller's array in place. Passing the same array a second time XORs it
            // again and restores the masked bytes.
            for (i = 0; i < LicenseCode.Length; i++)
            {
                LicenseCode[i] ^= xorCode12;
            }

            // Read after unmasking. randAt is 4–11 here, so the offset comes from an early byte of
            // the code.
            byte ofCode = LicenseCode[randAt];
            UniqueID = alterationUniqueID(UniqueID, ofCode);

            // Gathers the twelve license bytes selected by the transformed identifier, in
            // identifier order.
            byte[] row = new byte[UniqueID.Length];
            for (i = 0; i < UniqueID.Length; i++)
            {
                row[i] = LicenseCode[UniqueID[i]];
            }
            ///这里使用异或校验
            uint[] key = new uint[3];
            key[0] = xorCode41;
            key[1] = xorCode42;
            key[2] = xorCode43;

            for (i = 0; i < 3; i++)
            {
                // Each group of 4 picked bytes is read as a uint in the machine's byte order and
                // XORed into the matching key.
                uint d = BitConverter.ToUInt32(row, i * 4);
                key[i] ^= d;
            }

            // The three independent words must decode to the same value for the code to count as
            // matching this identifier.
            if (key[0] == key[1] && key[0] == key[2])
            {
                return key[0];
            }
            else
            {
                return ErrLicense;
            }
        }
    }
}
