

namespace TalsaVia.BacnetBase
{
    public class BACNET_TIMESTAMP
    {
        /* BACnetTimeStamp info */
        public BACnetEnums.BACNET_TIMESTAMP_TAG tag;
        /* each must be parsed according to type.
         * The time-stamp may consist of a Time, a sequence
         * number, or both (not neither) */
        public uint sequenceNum;
        public BACnet_Time time = new BACnet_Time();
        public BACnetDateTime dateTime = new BACnetDateTime();

        public string Message
        {
            get
            {
                switch (this.tag)
                {
                    case BACnetEnums.BACNET_TIMESTAMP_TAG.TIME_STAMP_SEQUENCE:
                       return this.sequenceNum.ToString();
                    case BACnetEnums.BACNET_TIMESTAMP_TAG.TIME_STAMP_DATETIME:
                       return dateTime.Message;
                    case BACnetEnums.BACNET_TIMESTAMP_TAG.TIME_STAMP_TIME:
                       return time.Message;
                    default:
                        return "??";
                }
            }
        }

    }
}
