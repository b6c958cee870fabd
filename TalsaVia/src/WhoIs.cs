/*
 * Builds and parses the Who-Is request, an unconfirmed service that may carry an optional device
 * instance range. Limits start at uint.MaxValue, so a request made with the parameterless
 * constructor encodes no range. Encode and Message include the limits only when both are below
 * BACNET_MAX_INSTANCE. Decode reads the two context-tagged limits from a received service body and
 * advances pos past them.
 */
using System;
using System.Collections.Generic;

namespace TalsaVia
{
    public class whois : BACnetUnconfirmedRequestPDU
    {
        /// <summary>
        /// Arguments may come in either order: whois(100, 5) stores low 5 and high 100. The
        /// property setters do not reorder.
        /// </summary>
        public whois(uint fromInst, uint toInst)
            : base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_IS)
        {
            if (fromInst > toInst)
            {
                low_limit = toInst;
                high_limit = fromInst;
            }
            else
            {
                low_limit = fromInst;
                high_limit = toInst;
            }
        }
        private uint low_limit = uint.MaxValue;
        private uint high_limit = uint.MaxValue;

        public uint Low_Limit
        {
            get { return low_limit; }
            set { low_limit = value; }
        }

        public uint Hight_Limit
        {
            get { return high_limit; }
            set { high_limit = value; }
        }

        public whois()
            : base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_IS)
        {

        }
        public override byte[] Encode
        {
            get
            {
                List<byte[]> temp = new List<byte[]>();
                temp.Add(base.Encode);

                // Both limits are needed; if either is at or above the maximum instance, the range
                // is dropped and only the base encoding is returned.
                if (low_limit < BACnetObjectCenter.BACNET_MAX_INSTANCE && high_limit < BACnetObjectCenter.BACNET_MAX_INSTANCE)
                {
                    temp.Add(bacdcode.encode_context_unsigned(0, low_limit));
                    temp.Add(bacdcode.encode_context_unsigned(1, high_limit));
                }
                return bacutility.tobyteArray(temp);
            }
        }
        /// <summary>
        /// pos is advanced by the bytes consumed. pos equal to the buffer length means the request
        /// carries no range and is accepted; pos past the end or a null buffer is an error.
        /// </summary>
        public BACnetEnums.BACNET_DECODE_STATUS Decode(byte[] apdu, ref int pos)
        {
            int Index;
            byte tag_number = 0;
            uint len = 0;
            uint unsigned_value = 0;
            if (apdu != null)
            {
                if (apdu.Length > pos)
                {
                    Index = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len, pos);
                    // The first limit must be context tag 0 and the second tag 1; any other tag
                    // stops decoding with an error.
                    if (tag_number != 0)
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                    pos = pos + Index;
                    Index = bacdcode.decode_unsigned(apdu, len, ref unsigned_value, pos);
                    // A value above BACNET_MAX_INSTANCE is skipped and the limit keeps its earlier
                    // value, but pos still moves past it.
                    if (unsigned_value <= BACnetObjectCenter.BACNET_MAX_INSTANCE)
                    {
                        low_limit = unsigned_value;
                    }

                    pos = pos + Index;
                    Index = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len, pos);
                    if (tag_number != 1)
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                    pos = pos + Index;
                    Index = bacdcode.decode_unsigned(apdu, len, ref unsigned_value, pos);

                    if (unsigned_value <= BACnetObjectCenter.BACNET_MAX_INSTANCE)
                    {
                        high_limit = unsigned_value;
                    }
                    pos = pos + Index;
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
                }
                else if (apdu.Length == pos)
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
                else
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            }
            else
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
        }

        public override string Message
        {
            get
            {
                if (low_limit < BACnetObjectCenter.BACNET_MAX_INSTANCE && high_limit < BACnetObjectCenter.BACNET_MAX_INSTANCE)
                {
                    return "\nWho is device : " + low_limit.ToString() + "~" + high_limit.ToString();
                }
                else
                {
                    return "\nWho is device";
                }
            }
        }
    }
}
