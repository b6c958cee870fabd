/*
 * One property result from a ReadPropertyMultiple ack: the property identifier, an optional array
 * index, raw application data, or an error class and code. A propertyArrayIndex of uint.MaxValue
 * means no index was given.
 */
using System;

namespace TalsaVia
{
    public class BACnet_Property_Reference
    {
        public bool isError
        {
            get
            {
                // Counts as an error only when both fields are below 65535. The constructors leave
                // them at the LAST_PROPRIETARY defaults, and the ReadPropertyMultiple decoder
                // overwrites them only when it reads an error element.
                return (int)error_class < 65535
                    && (int)error_code < 65535;
            }
        }
        public String ErrorMessage
        {
            get
            {
                if (!isError)
                    return "No Error!";

                // Strips the enum-name prefixes before EnumName formats them, so a member named
                // ERROR_CLASS_X passes "X". Every reported name must start with its prefix,
                // because a shorter name makes Substring throw.
                return bacutility.EnumName(error_class.ToString().Substring("ERROR_CLASS_".Length))
                    + ":" + bacutility.EnumName(error_code.ToString().Substring("ERROR_CODE_".Length));
            }
        }

        public BACnetEnums.BACNET_PROPERTY_ID propertyIdentifier = BACnetEnums.BACNET_PROPERTY_ID.MAX_PROP_VALUE;
        public uint propertyArrayIndex = uint.MaxValue;
        public byte[] application_data;
        public BACnetEnums.BACNET_ERROR_CLASS error_class = BACnetEnums.BACNET_ERROR_CLASS.LAST_PROPRIETARY_ERROR_CLASS;
        public BACnetEnums.BACNET_ERROR_CODE error_code = BACnetEnums.BACNET_ERROR_CODE.LAST_PROPRIETARY_ERROR_CODE;

        public BACnet_Property_Reference() { }

        public BACnet_Property_Reference(BACnetEnums.BACNET_PROPERTY_ID property, uint arrayIndex)
        {
            propertyIdentifier = property;
            propertyArrayIndex = arrayIndex;
        }

        public BACnet_Property_Reference(BACnetEnums.BACNET_PROPERTY_ID property)
        {
            propertyIdentifier = property;
            propertyArrayIndex = uint.MaxValue;
        }
    }
}
