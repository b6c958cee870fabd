/*
 * Holds the fields of one received event or alarm notification and renders them as multi-line
 * text. Every nested object is created by a field initializer, so Message can format a fresh
 * BACnet_Event_Notification_Data without null checks. NotificationParams groups the per-event-type
 * parameter blocks, each also created up front, and UnsignedRange is one of those blocks.
 */
using System.Windows.Forms;

namespace TalsaVia.BacnetBase
{
    public class BACnet_Event_Notification_Data
    {
        public uint processIdentifier = 0;       /* Remote device's event process ID */
        public BACNET_OBJECT_ID initiatingObjectIdentifier = new BACNET_OBJECT_ID();       /* Initiating object ID */
        public BACNET_OBJECT_ID eventObjectIdentifier = new BACNET_OBJECT_ID();       /* Event object ID */
        public BACNET_TIMESTAMP timeStamp = new BACNET_TIMESTAMP();    /* Time stamp of event change */
        public uint notificationClass = 0;   /* Unsigned Integer */
        public byte priority = 0;   /* Unsigned 0..255 */
        public BACnetEnums.BACNET_EVENT_TYPE eventType = BACnetEnums.BACNET_EVENT_TYPE.EVENT_COMMAND_FAILURE;
        public string messageText = "";
        public BACnetEnums.BACNET_NOTIFY_TYPE notifyType = BACnetEnums.BACNET_NOTIFY_TYPE.NOTIFY_ALARM;
        public bool ackRequired = false;
        public BACnetEnums.BACNET_EVENT_STATE fromState = BACnetEnums.BACNET_EVENT_STATE.EVENT_STATE_NORMAL;
        public BACnetEnums.BACNET_EVENT_STATE toState = BACnetEnums.BACNET_EVENT_STATE.EVENT_STATE_NORMAL;
        public NotificationParams notificationParams = new NotificationParams();
        /// <summary>
        /// Appends the pieces in a fixed order, each on its own line: the header, the message text
        /// only when it is non-empty, the state line, then the time stamp. Enum fields print as
        /// their member names through string concatenation.
        /// </summary>
        public string Message
        {
            get
            {
                string s = notifyType + " form " + initiatingObjectIdentifier.Message + " " + eventObjectIdentifier.Message + " ID=" + processIdentifier;
                if (messageText != "")
                {
                    s = s + "\n " + messageText;
                }
                // Acknowledgement notifications print only the new state; every other notify type
                // prints both states.
                if (notifyType != BACnetEnums.BACNET_NOTIFY_TYPE.NOTIFY_ACK_NOTIFICATION)
                {
                    s = s + "\n From stat:" + fromState + " to stat:" + toState;
                }
                else
                {
                    s = s + "\n Stat:" + toState;
                }
                s = s + "\n time:" + this.timeStamp.Message;

                // For example, default fields with processIdentifier 7 give a leading newline,
                // then "NOTIFY_ALARM form ... ID=7", " From stat:EVENT_STATE_NORMAL to
                // stat:EVENT_STATE_NORMAL" and " time:" followed by the stamp text, one per line.
                return "\n"+s;
            }
        }
    }
    public class NotificationParams
    {
        public UnsignedRange unsignedRange = new UnsignedRange();

        public ChangeOfLifeSafety changeOfLifeSafety = new ChangeOfLifeSafety();

        public OutOfRange outOfRange = new OutOfRange();

        public FloatingLimit floatingLimit = new FloatingLimit();

        public ChangeOfValue changeOfValue = new ChangeOfValue();

        public ChangeOfState changeOfState = new ChangeOfState();

        public ChangeOfBitstring changeOfBitstring = new ChangeOfBitstring();
    }


    public class UnsignedRange
    {
        public uint exceedingValue = 0;
        public BACNET_BIT_STRING statusFlags = new BACNET_BIT_STRING();
        public uint exceededLimit = 0;
    }
}
