using System.Net;

namespace TalsaVia
{
    /// <summary>
    /// Transaction machine class line data struct
    /// </summary>
    public class BACnet_TSM_Data
    {
        /// <summary>
        /// Retry Count for this request
        /// </summary>
        public byte RetryCount;

        /// <summary>
        /// The amount of time between retries for this request
        /// </summary>
        public ushort RequestTimer;

        /// <summary>
        /// The state of the transaction
        /// </summary>
        public BACNET_TSM_STATE state;

        /// <summary>
        /// The destination address
        /// </summary>
        public Address_Cache_Entry dest;

        /// <summary>
        /// The bacnet APDU
        /// </summary>
        public BacnetPDU apdu;

        /// <summary>
        /// Additional transmit data
        /// </summary>
        public object Tag;
        /// <summary>
        /// Query is valid or not
        /// </summary>
        public bool isValid
        {
            get
            {
                return apdu != null && dest != null && dest.FromMAC is IPAddress;
            }
        }



    }
}
