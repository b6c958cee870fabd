/*
 * Parses and builds the BACnet/IP virtual link control header that wraps an NPDU. Decode checks
 * the header and passes only original unicast and broadcast frames to NPDU.Decode with the
 * sender's address. If the NPDU layer returns reply bytes, Decode prefixes them with a new header
 * of the same function. Encode wraps the held NPDU's encoding with a header for a given function.
 * The function parsed by Decode stays in BVLC_fucn on the instance.
 */
using System;
using System.Collections.Generic;
using System.Net;
namespace TalsaVia
{
    public class BVLC
    {
        public BVLC(IPAddress IpAddress)
        {
            this.ipAddress = IpAddress;
        }

        private BACnetEnums.BACNET_BVLC_FUNCTION BVLC_fucn = BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_UNICAST_NPDU;
        public BACnetEnums.BACNET_BVLC_FUNCTION BVLC_FUNCTION { get { return BVLC_fucn; } set { BVLC_fucn = value; } }
        private NPDU Npdu;

        public NPDU NPUD { get { return Npdu; } set { Npdu = value; } }
        /// <summary>
        /// The sender address handed to NPDU.Decode; it stays null when either of the other
        /// constructors is used.
        /// </summary>
        IPAddress ipAddress;
        public BVLC()
        {
        }

        public BVLC(NPDU NPDU_)
        {
            Npdu = NPDU_;
        }

        /// <summary>
        /// Returns a complete reply frame or null. Null results come from null or under-four-byte
        /// input, a wrong type byte, an out-of-range function, any function other than the two
        /// original-NPDU ones, a length mismatch, or a null NPDU result.
        /// </summary>
        public byte[] Decode(byte[] bNpdu)
        {
            // Starts at the length field in bytes 2–3. After decode_unsigned16 adds its consumed
            // count, NPDU decoding begins right after the header.
            int npdu_offset = 0x2;
            ushort dataLength = 0x0;
            if (bNpdu == null || bNpdu.Length < 4)
            {
                return null;
            }
            if (bNpdu[0] != (byte)BACnetEnums.BACNET_BVLC_TYPE.BVLC_BACNET_IP)
            {
                return null;
            }
            byte func=bNpdu[1];
            if (func >= (byte)BACnetEnums.BACNET_BVLC_FUNCTION.MAX_BVLC_FUNCTION)
            {
                return null;
            }
            BVLC_fucn = (BACnetEnums.BACNET_BVLC_FUNCTION)func;
            npdu_offset+=bacint.decode_unsigned16(bNpdu, ref dataLength, npdu_offset);
            switch (BVLC_fucn)
            {
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_RESULT:
                    return null;
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_WRITE_BROADCAST_DISTRIBUTION_TABLE:
                    return null;
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_READ_BROADCAST_DIST_TABLE:
                    return null;
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_READ_BROADCAST_DIST_TABLE_ACK:
                    return null;
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_FORWARDED_NPDU:
                    return null;
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_REGISTER_FOREIGN_DEVICE:
                    return null;
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_READ_FOREIGN_DEVICE_TABLE:
                    return null;
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_READ_FOREIGN_DEVICE_TABLE_ACK:
                    return null;
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_DELETE_FOREIGN_DEVICE_TABLE_ENTRY:
                    return null;
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_DISTRIBUTE_BROADCAST_TO_NETWORK:
                    return null;
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_UNICAST_NPDU:
                // The declared length must equal the received datagram size exactly. For example,
                // a 25-byte datagram must declare 25, or the frame is dropped.
                case BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU:
                    // for Dll handling
                    if (bNpdu.Length != dataLength)
                    {
                        return null;
                    }
                    // encode NPDU
                    Npdu = new NPDU();
                    byte[] T = Npdu.Decode(bNpdu, ipAddress, ref npdu_offset);

                    if (T != null)
                    {
                        // The reply header reuses the request's function, so a broadcast request
                        // produces a broadcast-typed reply of length T.Length + 4.
                        return bacutility.tobyteArray(EncodeBVLC(BVLC_fucn, T.Length), T);
                    }

                    break;
                default:
                    break;
            }
            
            return null;
        }

        /// <summary>
        /// Produces the four-byte header: type, function, and total length including the header.
        /// For example, Length 20 gives 24. Functions other than original unicast or broadcast
        /// yield null instead of a header.
        /// </summary>
        byte[] EncodeBVLC(BACnetEnums.BACNET_BVLC_FUNCTION bvlcFunc, int Length)
        {
            ushort total_length = 0x00;
            byte[] buffer = new byte[4];

            // BVLCType BACnet/IP データグラムであることを示すBACnet/IPインターフェースデータ要素
            buffer[0] = (byte)BACnetEnums.BACNET_BVLC_TYPE.BVLC_BACNET_IP;

            if (bvlcFunc != BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_UNICAST_NPDU &&
                 bvlcFunc != BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU)
            {
                // for Dll handling
                return null;

            }
            // BVLCFunction BVLC ヘッダー形式により送信された情報のタイプを明する列挙型
            buffer[1] = (byte)bvlcFunc;
            total_length = (ushort)(4 + Length);
           // BVLCLength  BVLC ヘッダを含むメッセージの全長
            bacint.encode_unsigned16(total_length).CopyTo(buffer, 2);
            
            
            return buffer;
        }
        /// <summary>
        /// for BIP
        /// </summary>
        /// <param name="bvlcFunc"></param>
        /// <returns></returns>
        public byte[] Encode(BACnetEnums.BACNET_BVLC_FUNCTION bvlcFunc)
        {
            // Returns null if no NPDU is held or its encoding is null.
            if (Npdu != null)
            {
                byte[] vLu = Npdu.Encode;
                if (vLu != null)
                {
                    return bacutility.tobyteArray(EncodeBVLC(bvlcFunc, vLu.Length), vLu);
                }
            }
            return null;
        }
    }
}
