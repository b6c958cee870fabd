/*
 * Decodes one discovery reply into a device record. The constructor checks the packet header and,
 * if it fits, unpacks version, revision, a 12-byte unique ID, MAC, IPv4 address, mask, gateway,
 * port, a 16-bit capability word, a DHCP flag and an ASCII name. The bit-field getters split the
 * capability word iExpansion_Funtion into counts, sizes and feature flags. copy merges another
 * reply into this record when the unique IDs match. PORT and copy translate between ModbusPort and
 * BACnetPort in opposite directions. An invalid packet leaves every field at its default.
 */
namespace BralaNex.UcpClient
{
    using Language;
    using System.Net;

    public class DDC32eFinder
    {
        private const ushort BACnetPort = 0xbac0;
        private bool dhcp_enable;
        private System.Net.IPAddress fromAddress;
        private ushort iExpansion_Funtion;
        private const uint initDeviceId = 0x3e8;
        private bool isUnicast;
        private ushort ipPort;
        private byte[] ipAddr = new byte[4];
        private byte[] ipGW = new byte[4];
        private byte[] ipMSK = new byte[4];
        private byte[] hwMAC = new byte[6];
        private const ushort ModbusPort = 0x1f6;
        private string name = "";
        private byte revision;
        private byte[] uniqueID = new byte[0x0c];
        private bool valid;
        private byte version;

        public DDC32eFinder(byte[] data, int Finder_PORT, bool unicast, System.Net.IPAddress fromAddr)
        {
            int backIdx = 4;
            // The packet is a 4-byte header followed by 128 bytes, so only a 132-byte array
            // passes. The && chain then skips reading header bytes from an array of the wrong
            // length.
            this.valid = data.Length == (0x80 + backIdx);
            // Bytes 0-1 must equal Finder_PORT and bytes 2-3 must equal 0x80, both high byte
            // first.
            this.valid = this.valid && Finder_PORT == ((data[0] << 8) | data[1]);
            this.valid = this.valid && ((data[2] << 8) | data[3]) == 0x80;
            if (this.valid)
            {
                this.isUnicast = unicast;
                // Payload layout from offset 4: version at 4, revision at 5, unique ID at 6-17,
                // MAC at 18-23, IP at 24-27, mask at 28-31, gateway at 32-35, port at 36-37,
                // capability word at 38-39 and DHCP flag at 40. backIdx advances through it in
                // that order.
                this.version = data[backIdx++];
                this.revision = data[backIdx++];
                for (int idx = 0; idx < this.uniqueID.Length; idx++)
                {
                    this.uniqueID[idx] = data[backIdx++];
                }
                for (int i = 0; i < this.hwMAC.Length; i++)
                {
                    this.hwMAC[i] = data[backIdx++];
                }
                for (int j = 0; j < this.ipAddr.Length; j++)
                {
                    this.ipAddr[j] = data[backIdx++];
                }
                for (int k = 0; k < this.ipMSK.Length; k++)
                {
                    this.ipMSK[k] = data[backIdx++];
                }
                for (int m = 0; m < this.ipGW.Length; m++)
                {
                    this.ipGW[m] = data[backIdx++];
                }
                this.ipPort = (ushort) ((data[backIdx] << 8) | data[backIdx + 1]);
                backIdx += 2;
                this.iExpansion_Funtion = (ushort) ((data[backIdx] << 8) | data[backIdx + 1]);
                backIdx += 2;
                this.dhcp_enable = data[backIdx++] > 0;
                // The name is read at absolute offset 0x44 (68), independent of backIdx.
                this.name = this.getName(data, 0x44);
                this.fromAddress = fromAddr;
            }
        }

        /// <summary>
        /// Returns false and changes nothing when any of the 12 unique ID bytes differ. On a match
        /// the network arrays are taken by reference from ddc, so both records then share them.
        /// Version, revision, the capability word, unicast mode and sender address are not updated.
        /// </summary>
        public bool copy(DDC32eFinder ddc)
        {
            bool eqSN = true;
            for (int i = 0; i < this.UNIQUEID.Length; i++)
            {
                if (this.UNIQUEID[i] != ddc.UNIQUEID[i])
                {
                    eqSN = false;
                    break;
                }
            }
            if (eqSN)
            {
                this.ipAddr = ddc.IP;
                this.hwMAC = ddc.MAC;
                this.ipMSK = ddc.MASK;
                this.ipGW = ddc.GATEWAY;
                // ddc.PORT has already turned a stored ModbusPort into BACnetPort, so this maps it
                // back: a device reporting 0x1f6 keeps ipPort 0x1f6 here, and any other port
                // passes through unchanged.
                if (ddc.PORT == 0xbac0)
                {
                    this.ipPort = 0x1f6;
                }
                else
                {
                    this.ipPort = ddc.PORT;
                }
                // The name becomes the decimal device instance, so a non-numeric name from ddc
                // arrives here as "1000".
                this.name = ddc.DeviceInsatnce.ToString();
                this.dhcp_enable = ddc.DHCP_Enable;
            }
            return eqSN;
        }

        /// <summary>
        /// Counts bytes from offset up to the first zero or the array end and decodes them as
        /// ASCII, so a name with no zero byte runs to the end of the packet.
        /// </summary>
        private string getName(byte[] data, int offset)
        {
            int len = 0;
            for (int i = offset; i < data.Length; i++)
            {
                if (data[i] == 0)
                {
                    break;
                }
                len++;
            }
            return System.Text.Encoding.ASCII.GetString(data, offset, len);
        }

        public int CommNb
        {
            get
            {
                return (((this.iExpansion_Funtion >> 2) & 3) + 1);
            }
        }

        /// <summary>
        /// Each CanBe getter tests one bit of the capability word: 0x10, 0x20, 0x40, 0x80, 0x100
        /// and 0x200, in the order declared.
        /// </summary>
        public bool CanBeRF24
        {
            get
            {
                return ((this.iExpansion_Funtion & 0x10) > 0);
            }
        }

        public bool CanBeIRRev
        {
            get
            {
                return ((this.iExpansion_Funtion & 0x20) > 0);
            }
        }

        public bool CanBeIRTx
        {
            get
            {
                return ((this.iExpansion_Funtion & 0x40) > 0);
            }
        }

        public bool CanBeLCM
        {
            get
            {
                return ((this.iExpansion_Funtion & 0x80) > 0);
            }
        }

        public bool CanBeBACnet
        {
            get
            {
                return ((this.iExpansion_Funtion & 0x100) > 0);
            }
        }

        public bool CanBeGateway
        {
            get
            {
                return ((this.iExpansion_Funtion & 0x200) > 0);
            }
        }

        public bool UnicastMode
        {
            get
            {
                return this.isUnicast;
            }
        }

        /// <summary>
        /// Bits 0-1 times 4 plus 20, giving 20, 24, 28 or 32. With a word of 0x1905, bits 0-1 are
        /// 01, so the result is 24; CommNb reads bits 2-3, also 01, and adds one to give 2.
        /// </summary>
        public int GpioNb
        {
            get
            {
                return (((this.iExpansion_Funtion & 3) * 4) + 20);
            }
        }

        /// <summary>
        /// Bits 10-11 select 64, 512, 1024 or 2048 for values 0 to 3. For 0x1905 the bits are 10,
        /// so the result is 1024.
        /// </summary>
        public int RegisterNb
        {
            get
            {
                switch ((this.iExpansion_Funtion >> 10) & 3)
                {
                    case 3:
                        return 0x800;

                    case 2:
                        return 0x400;

                    case 1:
                        return 0x200;
                }
                return 0x40;
            }
        }

        /// <summary>
        /// Bits 12-13 select 1536, 2048, 8192 or 16384. For 0x1905 the value is 1, so the result is
        /// 2048.
        /// </summary>
        public int DDC_Size
        {
            get
            {
                switch ((this.iExpansion_Funtion >> 12) & 3)
                {
                    case 3:
                        return 0x4000;

                    case 2:
                        return 0x2000;

                    case 1:
                        return 0x800;
                }
                return 0x600;
            }
        }

        public byte[] UNIQUEID
        {
            get
            {
                return this.uniqueID;
            }
        }

        public byte[] MAC
        {
            get
            {
                return this.hwMAC;
            }
        }

        public byte[] IP
        {
            get
            {
                return this.ipAddr;
            }
        }

        public byte[] MASK
        {
            get
            {
                return this.ipMSK;
            }
        }

        public byte[] GATEWAY
        {
            get
            {
                return this.ipGW;
            }
        }

        public ushort PORT
        {
            get
            {
                if (this.ipPort == 0x1f6)
                {
                    return 0xbac0;
                }
                return this.ipPort;
            }
        }

        public byte VERSION
        {
            get
            {
                return this.version;
            }
        }

        public byte REVISION
        {
            get
            {
                return this.revision;
            }
        }

        /// <summary>
        /// Parses the name as an unsigned integer and falls back to initDeviceId (1000) when the
        /// name is empty or not numeric.
        /// </summary>
        public uint DeviceInsatnce
        {
            get
            {
                uint deviceInstance;
                if (uint.TryParse(this.name, out deviceInstance))
                {
                    return deviceInstance;
                }
                return 0x3e8;
            }
        }

        public bool Valid
        {
            get
            {
                return this.valid;
            }
        }

        public bool DHCP_Enable
        {
            get
            {
                return this.dhcp_enable;
            }
        }

        public string FirmwareVersion
        {
            get
            {
                return (this.version.ToString() + "." + this.revision.ToString());
            }
        }

        public string Hostname
        {
            get
            {
                return string.Concat(new object[] { this.IP[0], ".", this.IP[1], ".", this.IP[2], ".", this.IP[3] });
            }
        }

        public string SubnetMask
        {
            get
            {
                return string.Concat(new object[] { this.ipMSK[0], ".", this.ipMSK[1], ".", this.ipMSK[2], ".", this.ipMSK[3] });
            }
        }

        public string Gateway
        {
            get
            {
                return string.Concat(new object[] { this.ipGW[0], ".", this.ipGW[1], ".", this.ipGW[2], ".", this.ipGW[3] });
            }
        }

        /// <summary>
        /// A word of 0xffff marks loader mode. The bit-field getters still decode it, so they then
        /// report their largest values and every CanBe flag as true.
        /// </summary>
        public bool isLoaderMode
        {
            get
            {
                return (this.iExpansion_Funtion == 0xffff);
            }
        }

        /// <summary>
        /// Two uppercase hex digits per byte after "0x", so bytes 0A FF give "0x0AFF"; MacAddr uses
        /// the same format.
        /// </summary>
        public string UniqueID
        {
            get
            {
                string retVal = "0x";
                for (int i = 0; i < this.uniqueID.Length; i++)
                {
                    retVal = retVal + this.uniqueID[i].ToString("X").PadLeft(2, '0');
                }
                return retVal;
            }
        }

        public string MacAddr
        {
            get
            {
                string retVal = "0x";
                for (int i = 0; i < this.hwMAC.Length; i++)
                {
                    retVal = retVal + this.hwMAC[i].ToString("X").PadLeft(2, '0');
                }
                return retVal;
            }
        }

        /// <summary>
        /// Uses the address the packet came from and falls back to the IP carried inside the packet
        /// when none was given.
        /// </summary>
        public string Descriprion
        {
            get
            {
                if (this.fromAddress != null)
                {
                    return (this.DeviceInsatnce.ToString() + "@" + this.fromAddress);
                }
                return (this.DeviceInsatnce.ToString() + "@" + this.Hostname);
            }
        }
    }
}
