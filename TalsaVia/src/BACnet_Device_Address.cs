/*
 * Holds a BACnet network number plus MAC bytes that identify where a message comes from or goes
 * to. It can compare two addresses, serialize one, and render one as text. Encode writes the
 * network number, then a one-byte MAC length, then the MAC bytes; with no MAC it writes only a
 * zero length. An address counts as broadcast whenever net equals the broadcast network constant,
 * whatever addr holds.
 */
using system = System;
using m = System.Math;
using t = System.Threading;
using io = System.IO;
using te = System.Text;
using net = System.Net;
using netsock = System.Net.Sockets;

using System.Windows.Forms;
using System.Collections.Generic;
using TalsaVia.service;


namespace TalsaVia
{
    /// <summary>
    /// Specifies the address of a device that is the destination
    /// or source of a network message.
    /// </summary>
    public class BACnet_Device_Address
    {
        /// <summary>
        /// BACnet Netword number
        /// </summary>
        public ushort net = BACnetObjectCenter.BACNET_BROADCAST_NETWORK;
        /// <summary>
        /// The BACnet MAC address
        /// </summary>
        public byte[] addr;

        /// <summary>
        /// Creates a broadcast BACnet device address
        /// </summary>
        public BACnet_Device_Address()
        {
            // A null addr means there is no MAC at all, so Encode writes a zero length and both
            // text forms omit the MAC part.
            this.net = BACnetObjectCenter.BACNET_BROADCAST_NETWORK;
            this.addr = null;
        }
        public BACnet_Device_Address(ushort Net, byte[] Addr)
        {
            this.net = Net;
            this.addr = Addr;

        }

        /// <summary>
        /// Determines if two addresses are equal.
        /// </summary>
        static public bool address_match(BACnet_Device_Address dest,
            BACnet_Device_Address src)
        {
            if (dest == null || src == null)
                return false;
            // Both the network number and the MAC bytes must agree. Because of the null check
            // above, a null address never matches anything, not even another null.
            return (dest.net == src.net) && (bacutility.byteArrayEquals(dest.addr, src.addr));
        }
        /// <summary>
        /// Determines if the address is a broadcast.
        /// </summary>
        public bool isBroadcast { get { return this.net == BACnetObjectCenter.BACNET_BROADCAST_NETWORK; } }

        public byte[] Encode
        {
            get
            {
                List<byte[]> buff = new List<byte[]>();

                buff.Add(bacint.encode_unsigned16(net));
                if (addr != null)
                {
                    // The length prefix is a single byte cast from addr.Length. For example, MAC
                    // {0x0A,0x01} encodes as the encoded net, then 0x02, then 0x0A 0x01.
                    buff.Add(bacutility.tobyteArray((byte)addr.Length));
                    buff.Add(addr);
                }
                else
                {
                    buff.Add(bacutility.tobyteArray((byte)0));
                }
                return bacutility.tobyteArray(buff);
            }
        }

        public string Message
        {
            get
            {
                string message = "";
                if (isBroadcast)
                    message = "Broadcast";
                else
                    message = "Net[" + net.ToString() + "]";
                // Each byte becomes two uppercase hex digits with no separator between the parts.
                // Net 5 with MAC {0x0A,0x01} gives "Net[5]MAC=0x0A01".
                if (addr != null && addr.Length > 0)
                {
                    message +="MAC=0x";
                    for (int i=0;i<addr.Length;i++)
                    {
                        message += addr[i].ToString("X").PadLeft(2, '0');
                    }
                }
                return message;

            }
        }

        public string ShortMessage
        {
            get
            {
                string message = "";
                // A broadcast address gets no network prefix, so a broadcast with no MAC yields an
                // empty string. Net 5 with MAC {0x0A,0x01} gives "5:0x0A01".
                if (!isBroadcast)
                    message = net.ToString() + ":";
                if (addr != null && addr.Length > 0)
                {
                    message += "0x";
                    for (int i = 0; i < addr.Length; i++)
                    {
                        message += addr[i].ToString("X").PadLeft(2, '0');
                    }
                }
                return message;

            }
        }
    }

    

}
