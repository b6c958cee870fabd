/*
 * Turns text into BACnet character string bytes and back, holds the network-layer (NPDU) header
 * fields of a message, and gates access per network with countdown timers. For the gate, isValid
 * registers a network the first time it is seen and reports whether its timer has reached zero.
 * SetTimer restarts a registered timer, and TimerCheck, called with the elapsed milliseconds,
 * counts every timer down.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Management;

namespace TalsaVia
{
    public static class bacstr
    {
        public static byte[] Encode(BACnetEnums.BACNET_CHARACTER_STRING_ENCODING encoding, string Text)
        {
            List<byte[]> temp = new List<byte[]>();
            byte[] tmpByte = null;
            if (encoding == BACnetEnums.BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8)
            {
                tmpByte = System.Text.Encoding.UTF8.GetBytes(Text);
            }
            else if (encoding == BACnetEnums.BACNET_CHARACTER_STRING_ENCODING.CHARACTER_ISO8859)
            {
                tmpByte = iso.GetBytes(Text);
            }
            else if (encoding == BACnetEnums.BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UCS2)
            {
                tmpByte = ucs2.GetBytes(Text);
            }
            else
            {
                // Unhandled encodings get UTF-8 bytes, yet the encoding byte written below is
                // still the requested value.
                tmpByte = System.Text.Encoding.UTF8.GetBytes(Text);
            }

            // Application tag 7 is BACnet's character string; its length counts the text bytes
            // plus one for the encoding byte, so "AB" in UTF-8 gives 2 + 1 = 3.
            byte[] tmpbyte = bacdcode.encode_tag(7, false, (uint)(tmpByte.Length + 1));
            temp.Add(tmpbyte);
            temp.Add(bacutility.tobyteArray((byte)encoding));
            temp.Add(tmpByte);

            return bacutility.tobyteArray(temp);
        }
        private static System.Text.Encoding iso = System.Text.Encoding.GetEncoding("ISO-8859-1");
        private static System.Text.Encoding ucs2 = System.Text.Encoding.Unicode;
        /// <summary>
        /// The encoding comes in as an argument, so the caller has already read it; pos and length
        /// cover only the text bytes.
        /// </summary>
        public static string Decode(BACnetEnums.BACNET_CHARACTER_STRING_ENCODING encoding, byte[] apdu, uint length, int pos)
        {
            string ret_val;
            // length is unsigned, so only zero gets here, and it yields a single space rather than
            // an empty string.
            if (length <= 0)
            {
                return " ";
            }
            if (encoding == BACnetEnums.BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8)
            {
                try
                {
                    ret_val = System.Text.Encoding.UTF8.GetString(apdu, pos, (int)length);
                }

                catch (Exception ec)
                {
                    // An argument error, such as a range past the end of apdu, is not rethrown;
                    // its message is returned in place of the text.
                    ret_val = ec.Message;
                }
            }
            else if (encoding == BACnetEnums.BACNET_CHARACTER_STRING_ENCODING.CHARACTER_ISO8859)
            {
                try
                {
                    ret_val = iso.GetString(apdu, pos, (int)length);
                }
                catch (Exception ec)
                {
                    ret_val = ec.Message;
                }
            }
            else if (encoding == BACnetEnums.BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UCS2)
            {
                try
                {
                    ret_val = ucs2.GetString(apdu, pos, (int)length);
                }
                catch (Exception ec)
                {
                    ret_val = ec.Message;
                }
            }
            else
            {
                ret_val = "Unsupported Encoding : " + encoding.ToString();
            }
            return ret_val;
        }
    }
    /// <summary>
    /// Holds NPDU header fields without logic; FromMAC is an untyped link-layer source, which the
    /// network gate below treats specially when it is an IPAddress.
    /// </summary>
    public class BACnet_NPDU_Data
    {
        public byte protocol_version = 0x01;
        /* data expecting reply: */
        /* 1 for confirmed messages */
        /* 0 for unconfirmed messages */
        public bool data_expecting_reply;
        /* network priority: 0..3
         * 0 = Normal message
         * 1 = urgent message
         * 2 = critical equipment message
         * 3 = life safety message
         * 4..7 = other messages */
        public bool network_layer_message;      /* true if network layer message */
        public BACnetEnums.BACNET_MESSAGE_PRIORITY priority;                  /* message priority */
        public BACnetEnums.BACNET_NETWORK_MESSAGE_TYPE network_message_type = BACnetEnums.BACNET_NETWORK_MESSAGE_TYPE.NETWORK_MESSAGE_INVALID;      /* network layer message type (optional) */
        public ushort vendor_id;                /* vendor ID (optional) */
        public byte hop_count = 0xFF;           /* DNET hop count */

        public object FromMAC;
        public BACnet_Device_Address dest, src;
    }

    public static class BACnetObjectNetwork
    {

        private static int localInterval = 100;  //本地网络100ms
        private static int externInterval = 200; //广域网200ms
        /// <summary>
        /// Keyed by network number, with entries added by isValid.
        /// </summary>
        private static Dictionary<ushort, networkObj> networks = new Dictionary<ushort, networkObj>();
        public static void TimerCheck(int ms)
        {
            foreach (KeyValuePair<ushort, networkObj> net in networks)
            {
                net.Value.TimerCheck(ms);
            }
        }
        private class networkObj
        {
            private int timer = 0;
            public void TimerCheck(int ms)
            {
                // Counts down and clamps at zero: a timer of 100 after ticks of 30, 30 and 30 is
                // 10, and the next tick of 30 sets it to 0, making Valid true.
                if (timer >= ms) timer = timer - ms;
                else timer = 0;
            }

            public bool Valid
            {
                get
                {
                    return timer == 0;
                }
            }

            public void SetTimer(int ms)
            {
                timer = ms;
            }
        }
        /// <summary>
        /// A null entry maps to 0xFFFE and an entry without an address to 0xFFFF; otherwise the
        /// address's network number is the key.
        /// </summary>
        private static ushort NetworkKey(Address_Cache_Entry ObjDev)
        {
            if (ObjDev == null) return 0xFFFE;
            if (ObjDev.address == null) return 0xFFFF;
            return ObjDev.address.net;
        }

        /// <summary>
        /// Unregistered keys are ignored; the address-less key gets the local interval and every
        /// other key the wide-area one.
        /// </summary>
        public static void SetTimer(Address_Cache_Entry ObjDev)
        {
            ushort key = NetworkKey(ObjDev);
            if (networks.ContainsKey(key))
            {
                if (key == 0xFFFF)
                {
                    networks[key].SetTimer(localInterval);
                }
                else
                {
                    networks[key].SetTimer(externInterval);
                }
            }
        }
        /// <summary>
        /// A null entry is refused before anything is registered. A newly registered network starts
        /// at zero, so its first check returns true. A known address-less entry whose FromMAC is an
        /// IPAddress skips the timer and always passes.
        /// </summary>
        public static bool isValid(Address_Cache_Entry ObjDev)
        {
            if (ObjDev == null) return false;
            ushort key = NetworkKey(ObjDev);

            if (!networks.ContainsKey(key))
            {
                networks.Add(key, new networkObj());
            }
            else
            {
                if (ObjDev.address == null && ObjDev.FromMAC is System.Net.IPAddress) return true;
            }

            return networks[key].Valid;
        }
        /// <summary>
        /// Clamps local to 50..1000 ms and wide-area to 100..5000 ms, so (20, 8000) sets 50 and
        /// 5000.
        /// </summary>
        public static void setIntervel(int LocalInterval, int ExternInterval)
        {
            if (LocalInterval > 1000) localInterval = 1000;
            else if (LocalInterval < 50) localInterval = 50;
            else localInterval = LocalInterval;

            if (ExternInterval > 5000) externInterval = 5000;
            else if (ExternInterval < 100) externInterval = 100;
            else externInterval = ExternInterval;
        }
    }
}
