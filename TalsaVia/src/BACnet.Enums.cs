/*
 * Maps BACnet property identifiers to the enumerations that describe their values, so a property
 * value can be shown by name instead of by number. GetBitStringList returns the bit names for
 * bit-string properties. EnumValueList returns every selectable name for an enumerated property,
 * and GetEnumName turns one raw value into its name. Both of those strip a per-enumeration prefix,
 * through PargeEnumNames or EnumNameParge, and pass the remainder through bacutility.EnumName.
 * Properties missing from a switch get null from the two list methods and the plain decimal number
 * from GetEnumName.
 */
using System;
using System.Collections.Generic;

namespace TalsaVia
{
    /// <summary>
    /// Holds only static methods and nested enumerations, with no fields, so its methods share no
    /// state and can be called in any order.
    /// </summary>
    public class BACnetEnumBitstring
    {
        /// <summary>
        /// 取得bit型的引索,可以傳遞陣列
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public static string[] GetBitStringList(BACnetEnums.BACNET_PROPERTY_ID property)
        {
            // Stays null when the property is not one of the bit-string properties below, so
            // callers must handle a null result.
            string[] str = null;


            switch (property)
            {

                // The three event-transition properties share one bit layout: to_offnormal is bit
                // 0, to_fault bit 1 and to_normal bit 2.
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_EVENT_ENABLE:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_ACK_REQUIRED:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS:
                    // Enum.GetNames orders names by numeric value, so for an enumeration numbered
                    // 0, 1, 2 and on without gaps, each array index equals the bit number.
                    str = Enum.GetNames(typeof(BACnetEventTransitionBits));
                    break;

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_LIMIT_ENABLE:
                    str = Enum.GetNames(typeof(BACnetLimitEnable));
                    break;

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_STATUS_FLAGS:
                    str = Enum.GetNames(typeof(BACnetStatusFlags));
                    break;

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PROTOCOL_OBJECT_TYPES_SUPPORTED:
                    // BACnetObjectTypesSupported has no member with value 29, so from access_door
                    // (30) onward the array index is one less than the member's value.
                    str = Enum.GetNames(typeof(BACnetObjectTypesSupported));
                    break;

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PROTOCOL_SERVICES_SUPPORTED:          //PROTOCOL_SERVICES_SUPPORTED
                    str = Enum.GetNames(typeof(BACnetServicesSupported));
                    break;

            }

            return str;
        }

        /// <summary>
        /// Turns one enumeration value into display text: it takes the ToString name, removes
        /// startString if the name begins with it, and passes the result to bacutility.EnumName.
        /// Unlike PargeEnumNames, a name without the prefix is kept whole rather than dropped. A
        /// value with no named member prints as its digits, for example 300 gives "300", and passes
        /// the prefix check unchanged.
        /// </summary>
        public static string EnumNameParge(object obj,string startString)
        {
            // obj must not be null, because ToString is called on it directly.
            string str = obj.ToString();
            if (str.StartsWith(startString))
            {
                // Example: with startString "UNITS_", a name "UNITS_ABC" becomes "ABC".
                str = str.Substring(startString.Length);
            }
            return bacutility.EnumName(str);
        }

        /// <summary>
        /// 主要是解析列舉中會出現的我們不想使用的文字
        /// </summary>
        /// <param name="names"></param>
        /// <param name="startString"></param>
        /// <returns></returns>
        public static List<string> PargeEnumNames(string[] names,string startString)
        {
            // Each call builds a new list, so changing the returned list does not affect later
            // calls.
            List<string> list = new List<string> ();
            foreach (string str in names)
            {
                // Names that do not begin with startString are skipped, so the list can be shorter
                // than names, or empty if none match. Kept names stay in the input order.
                if (str.StartsWith (startString))
                {
                    string newString = str.Substring(startString.Length);
                    // Each kept name goes through bacutility.EnumName after its prefix is cut, the
                    // same step EnumNameParge applies to single values.
                    list.Add(bacutility.EnumName(newString));
                }
            }

            return list;
        }

        /// <summary>
        /// 取得property的列舉對應的字串,這個最好建立一個自己知道的列舉定義,不然會出現一大串的
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public static List<string>  EnumValueList(BACnetEnums.BACNET_PROPERTY_ID property)
        {

            // Every matched case returns at once. Unmatched properties, and the two cases that
            // only break, reach the final return null.
            switch (property)
            {
                //BACNET_ACTION
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_ACTION:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_ACTION)),"ACTION_");

                //BACNET_BINARY_PV
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE:
                // These three properties always get the binary-value list, because the switch
                // looks only at the property and never at the object type.
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_BINARY_PV)),"BINARY_");

                //BACNET_LIFE_SAFETY_STATE
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_TRACKING_VALUE:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_LIFE_SAFETY_STATE)),"LIFE_SAFETY_");

                //BACNET_ENGINEERING_UNITS
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_CONTROLLED_VARIABLE_UNITS:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_DERIVATIVE_CONSTANT_UNITS:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_INTEGRAL_CONSTANT_UNITS:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_OUTPUT_UNITS:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PROPORTIONAL_CONSTANT_UNITS:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_UNITS:
                    // Six unit-related properties share the engineering-units name list.
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_ENGINEERING_UNITS)),"UNITS_");

                //BACNET_EVENT_STATE
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_EVENT_STATE:
                    // EVENT_STATE_ is stripped here and EVENT_ for event types below, and each
                    // prefix applies only to its own enumeration's names.
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_EVENT_STATE)), "EVENT_STATE_");

                //BACNET_EVENT_TYPE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_EVENT_TYPE:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_EVENT_TYPE)), "EVENT_");

                //BACNET_NOTIFY_TYPE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_NOTIFY_TYPE)), "NOTIFY_");

                //BACNET_OBJECT_TYPE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_OBJECT_TYPE:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_OBJECT_TYPE)), "OBJECT_");

                //BACNET_POLARITY	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_POLARITY:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_POLARITY)), "POLARITY_");

                //BACNET_PROGRAM_REQUEST	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PROGRAM_CHANGE:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_PROGRAM_REQUEST)), "PROGRAM_REQUEST_");

                //BACNET_PROGRAM_STATE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PROGRAM_STATE:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_PROGRAM_STATE)), "PROGRAM_STATE_");

                //BACNET_RELIABILITY	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_RELIABILITY:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_RELIABILITY)), "RELIABILITY_");

                //BACNET_SEGMENTATION	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_SEGMENTATION_SUPPORTED:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_SEGMENTATION)), "SEGMENTATION_");

                //BACNET_MAINTENANCE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_MAINTENANCE_REQUIRED:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_MAINTENANCE)), "MAINTENANCE_");

                //BACNET_LIFE_SAFETY_MODE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_MODE:
                    // Life-safety mode uses the same LIFE_SAFETY_ prefix as the tracking value,
                    // while the operation list uses LIFE_SAFETY_OP_.
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_LIFE_SAFETY_MODE)), "LIFE_SAFETY_");

                //BACNET_LIFE_SAFETY_OPERATION:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_OPERATION_EXPECTED:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_LIFE_SAFETY_OPERATION)), "LIFE_SAFETY_OP_");

                //BACNET_SILENCED_STATE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_SILENCED:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_SILENCED_STATE)), "SILENCED_STATE_");

                //BACNET_PROGRAM_ERROR	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_REASON_FOR_HALT:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_PROGRAM_ERROR)), "PROGRAM_ERROR_");

                //BACNET_FILE_ACCESS_METHOD	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_FILE_ACCESS_METHOD:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_FILE_ACCESS_METHOD)), "FILE_");

                //BACNET_DEVICE_STATUS	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_SYSTEM_STATUS:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACNET_DEVICE_STATUS)), "STATUS_");

                //BACnet Rstart Reason
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_LAST_RESTART_REASON:
                    // With the prefix "xx", PargeEnumNames keeps only names that begin with "xx",
                    // with those two characters removed.
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACnetRestartReason)), "xx");

                //BACnetLoggingType
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_LOGGING_TYPE:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACnetLoggingType)), "xx");

                //BACnet node type
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_NODE_TYPE:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACnetNodeType)), "xx");

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_DOOR_ALARM_STATE:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACnetDoorAlarmState)), "xx");

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_DOOR_STATUS:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACnetDoorStatus)), "xx");

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_LOCK_STATUS:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACnetLockStatus)), "xx");

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_SECURED_STATUS:
                    return PargeEnumNames(Enum.GetNames(typeof(BACnetEnums.BACnetDoorSecuredStatus)), "xx");

                // Listed here but given no name list, so these two properties fall through to
                // return null like any unlisted property.
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_DOOR_UNLOCK_DELAY_TIME:
                    break;

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_MASKED_ALARM_VALUES:
                    break;
            }

            // null means no name list is known for the property.
            return null;
        }
        /// <summary>
        /// 这是用在设置屬性時可以直接解析出列舉的名稱而不是列舉值
        /// </summary>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetEnumName(BACnetEnums.BACNET_PROPERTY_ID property, uint value)
        {
            // Uses the same property-to-enumeration map as EnumValueList, but converts one raw
            // value with Enum.ToObject and names it with EnumNameParge.
            switch (property)
            {
                //BACNET_ACTION
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_ACTION:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_ACTION), value), "ACTION_");

                //BACNET_BINARY_PV
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY:
                    // Names here come from BACNET_BINARY_PV1, while EnumValueList lists
                    // BACNET_BINARY_PV for the same three properties.
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_BINARY_PV1), value), "BINARY_");

                //BACNET_LIFE_SAFETY_STATE
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_TRACKING_VALUE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_LIFE_SAFETY_STATE), value), "LIFE_SAFETY_");

                //BACNET_ENGINEERING_UNITS
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_CONTROLLED_VARIABLE_UNITS:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_DERIVATIVE_CONSTANT_UNITS:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_INTEGRAL_CONSTANT_UNITS:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_OUTPUT_UNITS:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PROPORTIONAL_CONSTANT_UNITS:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_UNITS:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_ENGINEERING_UNITS), value), "UNITS_");

                //BACNET_EVENT_STATE
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_EVENT_STATE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_EVENT_STATE), value), "EVENT_STATE_");

                //BACNET_EVENT_TYPE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_EVENT_TYPE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_EVENT_TYPE), value), "EVENT_");

                //BACNET_NOTIFY_TYPE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_NOTIFY_TYPE), value), "NOTIFY_");

                //BACNET_OBJECT_TYPE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_OBJECT_TYPE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_OBJECT_TYPE), value), "OBJECT_");

                //BACNET_POLARITY	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_POLARITY:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_POLARITY), value), "POLARITY_");

                //BACNET_PROGRAM_REQUEST	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PROGRAM_CHANGE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_PROGRAM_REQUEST), value), "PROGRAM_REQUEST_");

                //BACNET_PROGRAM_STATE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_PROGRAM_STATE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_PROGRAM_STATE), value), "PROGRAM_STATE_");

                //BACNET_RELIABILITY	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_RELIABILITY:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_RELIABILITY), value), "RELIABILITY_");

                //BACNET_SEGMENTATION	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_SEGMENTATION_SUPPORTED:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_SEGMENTATION), value), "SEGMENTATION_");

                //BACNET_MAINTENANCE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_MAINTENANCE_REQUIRED:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_MAINTENANCE), value), "MAINTENANCE_");

                //BACNET_LIFE_SAFETY_MODE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_MODE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_LIFE_SAFETY_MODE), value), "LIFE_SAFETY_");

                //BACNET_LIFE_SAFETY_OPERATION:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_OPERATION_EXPECTED:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_LIFE_SAFETY_OPERATION), value), "LIFE_SAFETY_OP_");

                //BACNET_SILENCED_STATE	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_SILENCED:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_SILENCED_STATE), value), "SILENCED_STATE_");

                //BACNET_PROGRAM_ERROR	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_REASON_FOR_HALT:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_PROGRAM_ERROR), value), "PROGRAM_ERROR_");

                //BACNET_FILE_ACCESS_METHOD	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_FILE_ACCESS_METHOD:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_FILE_ACCESS_METHOD), value), "FILE_");

                //BACNET_DEVICE_STATUS	
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_SYSTEM_STATUS:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACNET_DEVICE_STATUS), value), "STATUS_");

                //BACnet Rstart Reason
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_LAST_RESTART_REASON:
                    // EnumNameParge keeps names that lack the prefix, so these "xx" cases return
                    // the full member name through EnumName unless it begins with "xx".
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACnetRestartReason), value), "xx");

                //BACnetLoggingType
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_LOGGING_TYPE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACnetLoggingType), value), "xx");

                //BACnet Node Type
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_NODE_TYPE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACnetNodeType), value), "xx");

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_DOOR_ALARM_STATE:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACnetDoorAlarmState), value), "xx");
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_DOOR_STATUS:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACnetDoorStatus), value), "xx");
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_LOCK_STATUS:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACnetLockStatus), value), "xx");
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_SECURED_STATUS:
                    return EnumNameParge(Enum.ToObject(typeof(BACnetEnums.BACnetDoorSecuredStatus), value), "xx");

                // These two break out of the switch and are returned as plain numbers.
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_DOOR_UNLOCK_DELAY_TIME:
                    break;
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_MASKED_ALARM_VALUES:
                    break;
                
            }
            // Fallback for every unlisted property: the value in decimal, for example 42 gives
            // "42".
            return value.ToString ();
        }

        /// <summary>
        /// Bit positions within the event-transition bit strings, which GetBitStringList returns in
        /// this order.
        /// </summary>
        public enum BACnetEventTransitionBits
        {
            to_offnormal = 0,
            to_fault,
            to_normal,
        }
        /// <summary>
        /// lowLimitEnable is bit 0 and highLimitEnable is bit 1 of the limit-enable bit string.
        /// </summary>
        public enum BACnetLimitEnable
        {
            lowLimitEnable = 0,
            highLimitEnable,
        }

        /// <summary>
        /// Status-flag bits 0 to 3, in this order.
        /// </summary>
        public enum BACnetStatusFlags
        {
            in_alarm = 0,
            fault,
            overridden,
            out_of_service,
        }

        /// <summary>
        /// Bit numbers of the object-types-supported bit string, where each member's value is its
        /// bit position.
        /// </summary>
        public enum BACnetObjectTypesSupported
        {
            analog_input = 0,
            analog_output,
            analog_value,
            binary_input,
            binary_output,
            binary_value,
            calendar,
            command,
            device,
            event_enrollment,
            file,
            group,
            loop,
            multi_state_input,
            multi_state_output,
            notification_class,
            program,
            schedule,
            averaging,
            multi_state_value,
            trend_log,
            life_safety_point,
            life_safety_zone,
            accumulator,
            pulse_converter,
            event_log,
            trend_log_multiple,
            load_control,
            /// <summary>
            /// Implicitly 28, one after load_control at 27. The next value is set to 30, so 29 has
            /// no member.
            /// </summary>
            structured_view,         /* Structured View - New in 135-2012 */
            /* Unused Placeholder */
            access_door = 30,        /* Access Door - New in 135-2012 */
            lighting_output = 31,
            access_credential = 32,  /* Access Creditial - New in 135-2012q */
            access_point = 33,       /* Access Point - New in 135-2012q */
            access_rights = 34,      /* Access Rights - New in 135-2012q */
            access_user = 35,        /* Access User - New in 135-2012q */
            access_zone = 36,        /* Access Zone - New in 135-2012q */
            credential_data_input = 37,      /* Credential Data Input - New in 135-2012q */
            network_security = 38,   /* Network Security - New in 135-2012q */
            bitstring_value = 39,
            characterstring_value = 40,
            date_pattern_value = 41,
            date_value = 42,
            datetime_pattern_value = 43,
            datetime_value = 44,
            integer_value = 45,
            large_analog_value = 46,
            octetstring_value = 47,
            positive_integer_value = 48,
            time_pattern_value = 49,
            time_value = 50,
            notification_forwarder = 51,     /* Notification Forwarder - New in 2012 */
            alert_enrollment = 52,     /* Alert Enrollment - New in 2012 */
            channel = 53,     /* Channel - New in 2012 */
        }

        /// <summary>
        /// Values 0 and 1 are set explicitly. GetBitStringList maps no property to this
        /// enumeration.
        /// </summary>
        public enum BACnetLogStatus
        {

            log_disabled = 0,
            buffer_purged = 1,

        }

        /// <summary>
        /// Bit numbers of the services-supported bit string, running from acknowledgeAlarm at 0 to
        /// getEventInformation at 39. All are implicit and consecutive, so each name's index from
        /// Enum.GetNames equals its bit.
        /// </summary>
        public enum BACnetServicesSupported
        {
            acknowledgeAlarm = 0,
            confirmedCOVNotification,
            confirmedEventNotification,
            getAlarmSummary,
            getEnrollmentSummary,
            subscribeCOV,
            atomicReadFile,
            atomicWriteFile,
            addListElement,
            removeListElement,
            createObject,
            deleteObject,
            readProperty,
            readPropertyConditional,
            readPropertyMultiple,
            writeProperty,
            writePropertyMultiple,
            deviceCommunicationControl,
            confirmedPrivateTransfer,
            confirmedTextMessage,
            reinitializeDevice,
            vtOpen,
            vtClose,
            vtData,
            authenticate,
            requestKey,
            i_Am,
            i_Have,
            unconfirmedCOVNotification,
            unconfirmedEventNotification,
            unconfirmedPrivateTransfer,
            unconfirmedTextMessage,
            timeSynchronization,
            who_Has,
            who_Is,
            readRange,
            utcTimeSynchronization,
            lifeSafetyOperation,
            subscribeCOVProperty,
            getEventInformation,
        }

        /// <summary>
        /// Days are numbered from monday = 0 to sunday = 6, unlike .NET DayOfWeek, where Sunday is
        /// 0.
        /// </summary>
        public enum BACnetDaysWeek
        {
            monday = 0,
            tuesday = 1,
            wednesday = 2,
            thursday = 3,
            friday = 4,
            saturday = 5,
            sunday = 6,
        }
    }
}
