/*
 * Holds one BACnet property-state value as plain fields, one per possible choice; the constructor
 * leaves each field at its default.
 */
using BACnetEnums;

namespace TalsaVia.BacnetBase
{
    public class BACNET_PROPERTY_STATE
    {
        /// <summary>
        /// Names which of the following fields carries the value; nothing here keeps the other
        /// fields unset or checks that they match.
        /// </summary>
        public BACNET_PROPERTY_STATE_TYPE tag;
        bool booleanValue;
        public BACnetEnums.BACNET_BINARY_PV binaryValue;
        public BACnetEnums.BACNET_EVENT_TYPE eventType;
        public BACnetEnums.BACNET_POLARITY polarity;
        public BACnetEnums.BACNET_PROGRAM_REQUEST programChange;
        public BACnetEnums.BACNET_PROGRAM_STATE programState;
        public BACnetEnums.BACNET_PROGRAM_ERROR programError;
        public BACnetEnums.BACNET_RELIABILITY reliability;
        public BACnetEnums.BACNET_EVENT_STATE state;
        public BACnetEnums.BACNET_DEVICE_STATUS systemStatus;
        public BACnetEnums.BACNET_ENGINEERING_UNITS units;
        public uint unsignedValue;
        public BACnetEnums.BACNET_LIFE_SAFETY_MODE lifeSafetyMode;
        public BACnetEnums.BACNET_LIFE_SAFETY_STATE lifeSafetyState;

       
        public BACNET_PROPERTY_STATE()
        {
        }
    }
}
