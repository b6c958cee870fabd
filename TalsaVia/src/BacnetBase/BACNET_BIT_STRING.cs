/*
 * Holds a BACnet bit string as a count of used bits plus raw bytes.
 */
using System.Windows.Forms;
using System.Net.Sockets;

using System.Xml.Serialization;

namespace TalsaVia.BacnetBase
{
    public class BACNET_BIT_STRING
    {
        public byte bits_used;
        public byte[] value;
    }
}
