/*
 * Talks to DDC32e devices over UDP on port 0xbad8. Each public method builds a command packet,
 * sends it through a new UdpClientWithTimeout, reads replies and closes that client. Packets share
 * a 5-byte header: 0xba and 0xd8 (the port's two bytes), then 0, then the packet length minus 4,
 * then a command byte. Replies are parsed into DDC32eFinder objects, and receive loops run until
 * Receive throws, an exception that is swallowed, so a missing reply shows only in the return
 * value. The udpTo field holds the most recent client for Close and Dispose.
 */
namespace BralaNex.UcpClient
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    public class ezUdpClient : IDisposable
    {
        /// <summary>
        /// 0xbad8 is 47832, and every packet also begins with its two bytes, 0xba and 0xd8.
        /// </summary>
        private const int Finder_PORT = 0xbad8;
        /// <summary>
        /// The command byte written at index 4 by askWhoIs and askWhoIsIP (0x71), WriteHWConfig
        /// (0x72), WriteNTConfig (0x73) and WriteRestart (0x77).
        /// </summary>
        private const byte Finder_Whois = 0x71;
        private const byte fRestart = 0x77;
        private const byte fWriteHWConfig = 0x72;
        private const byte fWriteNTConfig = 0x73;
        protected string _hostname;
        protected int _port;
        /// <summary>
        /// Replies collected by the last askWhoIs, replaced by a new list on each askWhoIs or
        /// askWhoIsIP call.
        /// </summary>
        private List<DDC32eFinder> iAmLst;
        private byte[] rxdata;
        private byte[] txdata;
        /// <summary>
        /// Client of the most recent exchange; every method overwrites it, and Close and Dispose
        /// act only on that client.
        /// </summary>
        private UdpClientWithTimeout udpTo;

        public byte[] RxData
        {
            get
            {
                return this.rxdata;
            }
        }

        public byte[] TxData
        {
            get
            {
                return this.txdata;
            }
        }

        public List<DDC32eFinder> IAM_List
        {
            get
            {
                return this.iAmLst;
            }
        }

        public ezUdpClient()
        {
        }

        public void askWhoIs()
        {
            this.askWhoIs("");
        }

        /// <summary>
        /// Sends a who-is packet straight to IP, and the length byte is 1 because the packet is 5
        /// bytes long. finder2 holds the most recently parsed reply, which is returned only when
        /// Valid, otherwise null. Replies are not added to IAM_List, which is left empty.
        /// </summary>
        public DDC32eFinder askWhoIsIP(string IP)
        {
            byte[] data = new byte[5];
            data[0] = 0xba;
            data[1] = 0xd8;
            data[2] = 0;
            data[3] = 1;
            data[4] = 0x71;
            this.iAmLst = new List<DDC32eFinder>();
            this.udpTo = new UdpClientWithTimeout(IP, Finder_PORT, 0xfa0);
            this.udpTo.Send(data, data.Length);
            DDC32eFinder finder2 = null;
            try
            {
                byte[] buffer2;
                while (true)
                {
                    buffer2 = this.udpTo.Receive();
                    finder2 = new DDC32eFinder(buffer2, Finder_PORT, true, this.udpTo.FromAddress);
                    this.udpTo.Close();
                }
            }
            catch
            {
            }
            this.udpTo.Close();
            if ((finder2 != null) && finder2.Valid)
            {
                return finder2;
            }
            return null;
        }

        /// <summary>
        /// Broadcasts a who-is packet to Settings.Default.BroadcastAddress, optionally followed by
        /// name in ASCII; an empty name sends just the header. Example: the name "AB" gives a
        /// 7-byte packet with length byte 3.
        /// </summary>
        public void askWhoIs(string name)
        {
            byte[] buffer = null;
            int length = 5;
            if (name != "")
            {
                buffer = Encoding.ASCII.GetBytes(name);
                length += buffer.Length;
            }
            byte[] sendBytes = new byte[length];
            sendBytes[0] = 0xba;
            sendBytes[1] = 0xd8;
            sendBytes[2] = 0;
            sendBytes[3] = (byte)(length - 4);
            sendBytes[4] = 0x71;
            if (name != "")
            {
                buffer.CopyTo(sendBytes, 5);
            }
            this.iAmLst = new List<DDC32eFinder>();
            this.udpTo = new UdpClientWithTimeout(Properties.Settings.Default.BroadcastAddress, Finder_PORT, 0xfa0);
            this.udpTo.Send(sendBytes, sendBytes.Length);
            try
            {
                byte[] buffer3;
                while (true)
                {
                    buffer3 = this.udpTo.Receive();
                    DDC32eFinder item = new DDC32eFinder(buffer3, Finder_PORT, false, this.udpTo.FromAddress);
                    // Only Valid replies are kept, and one whose UniqueID is already in IAM_List
                    // is dropped, so a device that answers twice appears once.
                    if (item.Valid)
                    {
                        for (int i = 0; i < this.iAmLst.Count; i++)
                        {
                            if (this.iAmLst[i].UniqueID == item.UniqueID)
                            {
                                item = null;
                                break;
                            }
                        }
                        if (item != null)
                        {
                            this.iAmLst.Add(item);
                        }
                    }
                }
            }
            catch
            {
            }
            this.udpTo.Close();
        }

        /// <summary>
        /// Closes the client left from the last exchange, if there is one; each method already
        /// closes its own client after use.
        /// </summary>
        public void Close()
        {
            if (this.udpTo != null)
            {
                this.udpTo.Close();
            }
        }

        /// <summary>
        /// Closes the current client through Dispose(true) and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if ((disposing && (this.udpTo != null)))
            {
                this.udpTo.Close();
            }
        }

        private void Log(string msg)
        {
            Console.WriteLine(msg);
        }

        /// <summary>
        /// Asks the device identified by UNIQUEID to restart, by unicast to its Hostname or by
        /// broadcast depending on UnicastMode. The 36-byte packet carries UNIQUEID from index 5, so
        /// that ID must fit in 31 bytes, and the remaining bytes stay zero. The reply's bytes from
        /// index 4 on are returned as ASCII text. "Error" means a null ddc32e or no usable reply.
        /// </summary>
        public string WriteRestart(DDC32eFinder ddc32e)
        {
            string str = "Error";
            int length = 36;
            if (ddc32e != null)
            {
                byte[] sendBytes = new byte[length];
                sendBytes[0] = 0xba;
                sendBytes[1] = 0xd8;
                sendBytes[2] = 0;
                sendBytes[3] = (byte)(length - 4);
                sendBytes[4] = 0x77;
                for (int i = 0; i < ddc32e.UNIQUEID.Length; i++)
                {
                    sendBytes[5 + i] = ddc32e.UNIQUEID[i];
                }
                if (ddc32e.UnicastMode)
                {
                    this.udpTo = new UdpClientWithTimeout(ddc32e.Hostname, Finder_PORT, 0xfa0);
                }
                else
                {
                    this.udpTo = new UdpClientWithTimeout(Properties.Settings.Default.BroadcastAddress, Finder_PORT, 0xfa0);
                }
                this.udpTo.Send(sendBytes, sendBytes.Length);
                try
                {
                    byte[] buffer2 = this.udpTo.Receive();
                    str = Encoding.ASCII.GetString(buffer2, 4, buffer2.Length - 4);
                }
                catch
                {
                }
                this.udpTo.Close();
            }
            return str;
        }

        /// <summary>
        /// Sends raw bytes to hostName and returns the first reply, or null when Receive throws.
        /// </summary>
        public byte[] Send(string hostName, byte[] sendBytes)
        {
            byte[] buffer = null;
            this.udpTo = new UdpClientWithTimeout(hostName, Finder_PORT, 0xfa0);
            this.udpTo.Send(sendBytes, sendBytes.Length);
            try
            {
                buffer = this.udpTo.Receive();
            }
            catch
            {
            }
            this.udpTo.Close();
            return buffer;
        }

        /// <summary>
        /// Writes a 6-byte MAC to the device in a 36-byte packet, with UNIQUEID from index 5 and
        /// the MAC right after it. If ddc32e is null or MAC is not 6 bytes, nothing is sent and
        /// false is returned.
        /// </summary>
        public bool WriteHWConfig(DDC32eFinder ddc32e, byte[] MAC)
        {
            bool flag = false;
            int length = 36;
            if ((ddc32e != null) && (MAC.Length == 6))
            {
                byte[] sendBytes = new byte[length];
                sendBytes[0] = 0xba;
                sendBytes[1] = 0xd8;
                sendBytes[2] = 0;
                sendBytes[3] = (byte)(length - 4);
                sendBytes[4] = 0x72;
                for (int i = 0; i < ddc32e.UNIQUEID.Length; i++)
                {
                    sendBytes[5 + i] = ddc32e.UNIQUEID[i];
                }
                for (int j = 0; j < MAC.Length; j++)
                {
                    sendBytes[(5 + ddc32e.UNIQUEID.Length) + j] = MAC[j];
                }
                if (ddc32e.UnicastMode)
                {
                    this.udpTo = new UdpClientWithTimeout(ddc32e.Hostname, Finder_PORT, 0xfa0);
                }
                else
                {
                    this.udpTo = new UdpClientWithTimeout(Properties.Settings.Default.BroadcastAddress, Finder_PORT, 0xfa0);
                }
                this.udpTo.Send(sendBytes, sendBytes.Length);
                try
                {
                    // Each Valid reply is copied into ddc32e, so the result is the copy outcome of
                    // the last Valid reply, or false when none arrives.
                    while (true)
                    {
                        byte[] buffer2 = this.udpTo.Receive();
                        DDC32eFinder finder = new DDC32eFinder(buffer2, Finder_PORT, false, this.udpTo.FromAddress);
                        if (finder.Valid)
                        {
                            flag = ddc32e.copy(finder);
                        }
                    }
                }
                catch
                {
                }
                this.udpTo.Close();
            }
            return flag;
        }

        /// <summary>
        /// Sends network settings in a 132-byte packet with length byte 128. After the header come
        /// UNIQUEID, then IP, MASK and GATEWAY of 4 bytes each, then PORT in two bytes high first,
        /// a DHCP byte of 1 or 0, and NAME in ASCII; trailing bytes stay zero. NAME is trimmed
        /// first. An empty name, a null ddc32e or an address array other than 4 bytes sends nothing
        /// and returns false.
        /// </summary>
        public bool WriteNTConfig(DDC32eFinder ddc32e, byte[] IP, byte[] MASK, byte[] GATEWAY, ushort PORT, string NAME, bool DHCP_Enable)
        {
            bool flag = false;
            int num = 5;
            int length = 0x84;
            NAME = NAME.Trim();
            if ((((ddc32e != null) && (IP.Length == 4)) && ((MASK.Length == 4) && (GATEWAY.Length == 4))) && (NAME != ""))
            {
                byte[] sendBytes = new byte[length];
                sendBytes[0] = 0xba;
                sendBytes[1] = 0xd8;
                sendBytes[2] = 0;
                sendBytes[3] = (byte)(length - 4);
                sendBytes[4] = 0x73;
                for (int i = 0; i < ddc32e.UNIQUEID.Length; i++)
                {
                    sendBytes[num++] = ddc32e.UNIQUEID[i];
                }
                for (int j = 0; j < IP.Length; j++)
                {
                    sendBytes[num++] = IP[j];
                }
                for (int k = 0; k < MASK.Length; k++)
                {
                    sendBytes[num++] = MASK[k];
                }
                for (int m = 0; m < GATEWAY.Length; m++)
                {
                    sendBytes[num++] = GATEWAY[m];
                }
                // Big-endian port: 502 (0x01F6) is written as 0x01 followed by 0xF6.
                sendBytes[num++] = (byte)(PORT >> 8);
                sendBytes[num++] = (byte)(PORT & 0xff);
                if (DHCP_Enable)
                {
                    sendBytes[num++] = 1;
                }
                else
                {
                    sendBytes[num++] = 0;
                }
                Encoding.ASCII.GetBytes(NAME).CopyTo(sendBytes, num);
                if (ddc32e.UnicastMode)
                {
                    this.udpTo = new UdpClientWithTimeout(ddc32e.Hostname, Finder_PORT, 0xfa0);
                }
                else
                {
                    this.udpTo = new UdpClientWithTimeout(Properties.Settings.Default.BroadcastAddress, Finder_PORT, 0xfa0);
                }
                this.udpTo.Send(sendBytes, sendBytes.Length);
                try
                {
                    // As in WriteHWConfig, each Valid reply updates ddc32e, and the last copy
                    // result is returned.
                    while (true)
                    {
                        byte[] buffer2 = this.udpTo.Receive();
                        DDC32eFinder finder = new DDC32eFinder(buffer2, Finder_PORT, false, this.udpTo.FromAddress);
                        if (finder.Valid)
                        {
                            flag = ddc32e.copy(finder);
                        }
                    }
                }
                catch
                {
                }
                this.udpTo.Close();
            }
            return flag;
        }
    }
}
