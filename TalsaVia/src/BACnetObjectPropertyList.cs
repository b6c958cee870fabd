/*
 * Holds, for each network object type, the list of property identifiers that type supports, and
 * answers lookups against that table. The table is a static list indexed by the object type's
 * integer value. It stays empty until the first lookup, when Init fills it from the static arrays
 * below. ObjType names every table position, ObjTypeProperty turns one type's array into display
 * names, ObjTypePropertyArray hands back the array itself, and ObjTypePropertyById maps a position
 * in that array back to its identifier. Names and identifiers come from the same array in the same
 * order, so an index chosen from the names list can be passed straight to ObjTypePropertyById.
 */
using System;
using System.Collections.Generic;
using BACnetEnums;

namespace TalsaVia
{
    /// <summary>
    /// There is no instance state: every member is static, so the table and the per-type arrays are
    /// shared by every caller in the process.
    /// </summary>
    public class BACnetObjectPropertyList
    {
        /// <summary>
        /// Position i holds the property array for the object type whose integer value is i, and
        /// only Init fills it. It starts empty, and the three lookup methods treat an empty list as
        /// the signal to fill it. Entries may be null (the slot for type 26 is), so readers must
        /// check before use. Because the list is public, anything written to it from outside
        /// changes what the lookups see. A list that is already non-empty before the first lookup
        /// stops Init from running at all.
        /// </summary>
        public static List<BACNET_PROPERTY_ID[]> ObjectPropertyList = new List<BACNET_PROPERTY_ID[]>();

        /// <summary>
        /// Returns display names for object types 0 through 29, where index i names the type whose
        /// integer value is i, the same positions Init fills in ObjectPropertyList. A fresh array
        /// is built on every read, so each access runs the enum conversion and bacutility.EnumName
        /// thirty times. Reading it neither touches nor initializes the property table.
        /// </summary>
        public static string[] ObjType
        {
            get
            {
                // Thirty matches the number of entries Init adds, so ObjType[i] and
                // ObjectPropertyList[i] describe the same type.
                string[] str = new string[30];
                // i runs from 0 to 29, and each value is both the output index and the enum value
                // it names.
                for (int i = 0; i < str.Length; i++)
                {
                    // Casting an int to an enum always succeeds, even for a value with no named
                    // member. In that case ToString returns the digits, which are shorter than the
                    // prefix and make the Substring below throw ArgumentOutOfRangeException. So
                    // every value from 0 to 29 is expected to have a member whose name starts with
                    // OBJECT_.
                    BACNET_OBJECT_TYPE type = (BACNET_OBJECT_TYPE)i;
                    // The prefix length is 7, and Substring drops the first 7 characters without
                    // checking what they are. A member named OBJECT_DEVICE would pass DEVICE to
                    // bacutility.EnumName, whose return value becomes the display string.
                    str[i] = bacutility.EnumName(type.ToString().Substring("OBJECT_".Length));
                }
                // Each caller gets its own array, so changing its strings affects nothing stored
                // in this class.
                return str;
            }
        }

        /// <summary>
        /// Gives the display names of one type's properties, in the same order as that type's array
        /// in ObjectPropertyList. It returns null in two cases: the type's integer value is at or
        /// beyond the table size (30 after Init), or the slot holds null, as type 26 does. A
        /// negative value passes the bounds check and makes the list indexer throw
        /// ArgumentOutOfRangeException. For type 3 the result has 26 strings, the first produced
        /// from PROP_ACKED_TRANSITIONS.
        /// </summary>
        public static string[] ObjTypeProperty(BACNET_OBJECT_TYPE type)
        {
            // Lazy fill: the first lookup of any kind builds the table, and later calls skip this
            // step because the count is then 30. Init is called from a method rather than from a
            // static initializer. By the time it reads the array fields below, all static field
            // initializers of the class have run, so none of those fields is still null.
            if(ObjectPropertyList.Count == 0)
                Init();
            // Only an upper bound is checked, and the table index is the type's raw integer value.
            if ((int)type < ObjectPropertyList.Count)
            {
                // The index equals the type's integer value because Init added the arrays in that
                // order. For type 26 this reads null.
                BACNET_PROPERTY_ID[] objPropList = ObjectPropertyList[(int)type];
                // A null slot means the table has no property list for that type. The method then
                // falls through to return null rather than an empty array.
                if(objPropList != null)
                {
                    // There is one output string per property, so str[i] names objPropList[i].
                    // This pairing by index is what lets a selection index from the names be used
                    // with ObjTypePropertyById.
                    string[] str = new string[objPropList.Length];
                    for (int i = 0; i < str.Length; i++)
                    {
                        // "PROP_".Length is 5, so PROP_PRESENT_VALUE becomes PRESENT_VALUE before
                        // bacutility.EnumName formats it. As with object types, an identifier with
                        // no named member would turn into digits and make Substring throw.
                        str[i] = bacutility.EnumName(objPropList[i].ToString().Substring("PROP_".Length));
                    }
                    // The caller receives a new array, so editing it leaves the table unchanged.
                    return str;
                }
            }
            // Reached for an out-of-range type or a null slot, so callers must handle null.
            return null;
        }

        /// <summary>
        /// Returns the stored array for a type. It returns null under the same conditions as
        /// ObjTypeProperty: an integer value at or beyond the table size, or a null slot such as
        /// type 26. Negative values throw from the list indexer.
        /// </summary>
        public static BACNET_PROPERTY_ID[] ObjTypePropertyArray(BACNET_OBJECT_TYPE type)
        {
            // Same lazy fill as in ObjTypeProperty; whichever lookup runs first builds the table.
            if (ObjectPropertyList.Count == 0)
                Init();
            if ((int)type < ObjectPropertyList.Count)
            {
                BACNET_PROPERTY_ID[] objPropList = ObjectPropertyList[(int)type];
                // This is the very array held in the table and in the matching public field, not a
                // copy. Writing to its elements changes the answers every later lookup gives for
                // that type.
                return objPropList;
            }
            // Out-of-range types also give null here, the same result that a null slot produces
            // through the return above.
            return null;
        }
        
        /// <summary>
        /// Maps a zero-based position in a type's property list back to the property identifier,
        /// and positions line up with the strings from ObjTypeProperty. For example, type 3 selects
        /// Obj_BI and id 1 returns PROP_ACTIVE_TEXT. An id of 26 equals that array's length, so the
        /// method returns the fallback value instead.
        /// </summary>
        public static BACNET_PROPERTY_ID ObjTypePropertyById(BACNET_OBJECT_TYPE type, int id)
        {
            // Lazy fill, shared with the other two lookups.
            if (ObjectPropertyList.Count == 0)
                Init();
            if ((int)type < ObjectPropertyList.Count)
            {
                // This is the same slot the other lookups read, and it may be null.
                BACNET_PROPERTY_ID[] objPropList = ObjectPropertyList[(int)type];
                // A null slot and a position at or past the end both fall through to the fallback.
                // Only the upper bound is tested, so a negative id passes and makes the array
                // access throw IndexOutOfRangeException.
                if (objPropList != null && id < objPropList.Length)
                {
                    // This is the same element ObjTypeProperty named at index id.
                    return objPropList[id];
                }
            }
            // MAX_PROP_VALUE serves as the not-found marker, so callers compare the result against
            // it instead of catching an exception. None of the arrays in this class contains it.
            return BACNET_PROPERTY_ID.MAX_PROP_VALUE;
        }

        /// <summary>
        /// Fills ObjectPropertyList so that a list position equals the object type's integer value.
        /// The 30 Add calls run in order 0 to 29, and each adds a reference to one of the arrays
        /// below. The order of these calls is the whole lookup key: moving, adding or dropping a
        /// line shifts every later type onto the wrong property list.
        /// </summary>
        private static void Init()
        {           
            // Every shown call reaches Init only after seeing an empty list. The Clear just makes
            // the result exactly these 30 entries, whatever state the list starts from.
            ObjectPropertyList.Clear();
            // This adds a reference to the array, not a copy. Element changes made through Obj_AI
            // therefore show up in lookups. Assigning a new array to the field after Init does
            // not, since the list keeps the old reference.
            ObjectPropertyList.Add(Obj_AI);         // BACNET_OBJECT_TYPE_ANALOG_INPUT = 0,
            ObjectPropertyList.Add(Obj_AO);           // BACNET_OBJECT_TYPE_ANALOG_OUTPUT = 1,
            ObjectPropertyList.Add(Obj_AV);           // BACNET_OBJECT_TYPE_ANALOG_VALUE = 2,
            ObjectPropertyList.Add(Obj_BI);           // BACNET_OBJECT_TYPE_BINARY_INPUT = 3,
            ObjectPropertyList.Add(Obj_BO);           // BACNET_OBJECT_TYPE_BINARY_OUTPUT = 4,
            ObjectPropertyList.Add(Obj_BV);           // BACNET_OBJECT_TYPE_BINARY_VALUE = 5,
            ObjectPropertyList.Add(Obj_Calendar);     // BACNET_OBJECT_TYPE_CALENDAR = 6,
            ObjectPropertyList.Add(Obj_Command);        // BACNET_OBJECT_TYPE_COMMAND = 7,
            ObjectPropertyList.Add(Obj_Device);       // BACNET_OBJECT_TYPE_DEVICE = 8,
            // Position 9 takes Obj_Event_Enorllment, spelled as the field is declared below.
            ObjectPropertyList.Add(Obj_Event_Enorllment);   // BACNET_OBJECT_TYPE_EVENT_ENROLLMENT = 9,
            ObjectPropertyList.Add(Obj_File);         // BACNET_OBJECT_TYPE_FILE = 10,
            ObjectPropertyList.Add(Obj_Group);        // BACNET_OBJECT_TYPE_GROUP = 11,
            ObjectPropertyList.Add(Obj_LOOP);           // BACNET_OBJECT_TYPE_LOOP = 12,
            ObjectPropertyList.Add(Obj_MI);           // BACNET_OBJECT_TYPE_MULTI_STATE_INPUT = 13,
            ObjectPropertyList.Add(Obj_MO);           // BACNET_OBJECT_TYPE_MULTI_STATE_OUTPUT = 14,
            ObjectPropertyList.Add(Obj_Notification_Class);    // BACNET_OBJECT_TYPE_NOTIFICATION_CLASS = 15,
            ObjectPropertyList.Add(Obj_Program);      // BACNET_OBJECT_TYPE_PROGRAM = 16,
            ObjectPropertyList.Add(Obj_Schedule);     // BACNET_OBJECT_TYPE_SCHEDULE = 17,
            ObjectPropertyList.Add(Obj_Averaging);    // BACNET_OBJECT_TYPE_AVERAGING = 18,
            ObjectPropertyList.Add(Obj_MV);           // BACNET_OBJECT_TYPE_MULTI_STATE_VALUE = 19,
            ObjectPropertyList.Add(Obj_Trend_log);    // BACNET_OBJECT_TYPE_TRENDLOG = 20,
            ObjectPropertyList.Add(Obj_Life_safety_point);    // BACNET_OBJECT_TYPE_LIFE_SAFETY_POINT = 21,
            ObjectPropertyList.Add(Obj_Life_safety_zone);    // BACNET_OBJECT_TYPE_LIFE_SAFETY_ZONE = 22,
            ObjectPropertyList.Add(Obj_Accumulator);    // BACNET_OBJECT_TYPE_ACCUMULATOR = 23,
            ObjectPropertyList.Add(Obj_Pulse_converter);    // BACNET_OBJECT_TYPE_PULSE_CONVERTER = 24,
            ObjectPropertyList.Add(Obj_Event_log);   // BACNET_OBJECT_TYPE_EVENT_LOG = 25,
            // A null entry holds the slot for type 26, so the three following types still land at
            // positions 27, 28 and 29. Lookups treat it as having no list: ObjTypeProperty and
            // ObjTypePropertyArray return null, and ObjTypePropertyById returns MAX_PROP_VALUE.
            ObjectPropertyList.Add(null);       //  BACNET_OBJECT_TYPE_GLOBAL_GROUP = 26,
            ObjectPropertyList.Add(Obj_Trend_log_multiple); //  BACNET_OBJECT_TYPE_TRENDLOG_MULTIPLE = 27,
            ObjectPropertyList.Add(Obj_Load_control); //  BACNET_OBJECT_TYPE_LOAD_CONTROL = 28,
            // After this line the list has 30 entries, the same length ObjType uses. A type whose
            // integer value is 30 or more gets the not-found result from every lookup.
            ObjectPropertyList.Add(Obj_Structured_view); //  BACNET_OBJECT_TYPE_STRUCTURED_VIEW = 29,
        }

        /// <summary>
        /// Property list for type 0. Entries are in alphabetical order of the identifier names, and
        /// that order is what ObjTypeProperty shows and what positions passed to
        /// ObjTypePropertyById refer to. Besides the common identity, status and event properties,
        /// it carries limit, resolution and update-interval properties.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_AI = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_COV_INCREMENT,
            BACNET_PROPERTY_ID.PROP_DEADBAND,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_DEVICE_TYPE,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_HIGH_LIMIT,
            BACNET_PROPERTY_ID.PROP_LIMIT_ENABLE,
            BACNET_PROPERTY_ID.PROP_LOW_LIMIT,
            BACNET_PROPERTY_ID.PROP_MAX_PRES_VALUE,
            BACNET_PROPERTY_ID.PROP_MIN_PRES_VALUE,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_RESOLUTION,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_TIME_DELAY,
            BACNET_PROPERTY_ID.PROP_UNITS,
            BACNET_PROPERTY_ID.PROP_UPDATE_INTERVAL
        };

        /// <summary>
        /// Type 1's list: the same set as Obj_AI without PROP_UPDATE_INTERVAL and with
        /// PROP_PRIORITY_ARRAY and PROP_RELINQUISH_DEFAULT added. Positions from the priority array
        /// onward therefore differ between the two arrays; PROP_UNITS is at index 27 here but at 25
        /// in Obj_AI.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_AO = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_COV_INCREMENT,
            BACNET_PROPERTY_ID.PROP_DEADBAND,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_DEVICE_TYPE,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_HIGH_LIMIT,
            BACNET_PROPERTY_ID.PROP_LIMIT_ENABLE,
            BACNET_PROPERTY_ID.PROP_LOW_LIMIT,
            BACNET_PROPERTY_ID.PROP_MAX_PRES_VALUE,
            BACNET_PROPERTY_ID.PROP_MIN_PRES_VALUE,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT,
            BACNET_PROPERTY_ID.PROP_RESOLUTION,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_TIME_DELAY,
            BACNET_PROPERTY_ID.PROP_UNITS
        };

        /// <summary>
        /// Type 2's list, shorter than Obj_AO. It has no PROP_DEVICE_TYPE, PROP_MAX_PRES_VALUE,
        /// PROP_MIN_PRES_VALUE or PROP_RESOLUTION, but it keeps the priority array and relinquish
        /// default.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_AV = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_COV_INCREMENT,
            BACNET_PROPERTY_ID.PROP_DEADBAND,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_HIGH_LIMIT,
            BACNET_PROPERTY_ID.PROP_LIMIT_ENABLE,
            BACNET_PROPERTY_ID.PROP_LOW_LIMIT,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_TIME_DELAY,
            BACNET_PROPERTY_ID.PROP_UNITS
        };

        /// <summary>
        /// Type 3's list of 26 entries, the one used in the ObjTypePropertyById example: index 1 is
        /// PROP_ACTIVE_TEXT and index 25 is PROP_TIME_OF_STATE_COUNT_RESET. It has PROP_ALARM_VALUE
        /// and PROP_POLARITY but no priority array.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_BI = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_ACTIVE_TEXT,
            BACNET_PROPERTY_ID.PROP_ALARM_VALUE,
            BACNET_PROPERTY_ID.PROP_CHANGE_OF_STATE_COUNT,
            BACNET_PROPERTY_ID.PROP_CHANGE_OF_STATE_TIME,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_DEVICE_TYPE,
            BACNET_PROPERTY_ID.PROP_ELAPSED_ACTIVE_TIME,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_INACTIVE_TEXT,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_POLARITY,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_TIME_DELAY,
            BACNET_PROPERTY_ID.PROP_TIME_OF_ACTIVE_TIME_RESET,
            BACNET_PROPERTY_ID.PROP_TIME_OF_STATE_COUNT_RESET
        };

        /// <summary>
        /// Type 4's list. It is like Obj_BI without PROP_ALARM_VALUE, plus feedback value, minimum
        /// on and off times, priority array and relinquish default.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_BO = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_ACTIVE_TEXT,
            BACNET_PROPERTY_ID.PROP_CHANGE_OF_STATE_COUNT,
            BACNET_PROPERTY_ID.PROP_CHANGE_OF_STATE_TIME,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_DEVICE_TYPE,
            BACNET_PROPERTY_ID.PROP_ELAPSED_ACTIVE_TIME,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_FEEDBACK_VALUE,
            BACNET_PROPERTY_ID.PROP_INACTIVE_TEXT,
            BACNET_PROPERTY_ID.PROP_MINIMUM_OFF_TIME,
            BACNET_PROPERTY_ID.PROP_MINIMUM_ON_TIME,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_POLARITY,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_TIME_DELAY,
            BACNET_PROPERTY_ID.PROP_TIME_OF_ACTIVE_TIME_RESET,
            BACNET_PROPERTY_ID.PROP_TIME_OF_STATE_COUNT_RESET
        };

        /// <summary>
        /// Type 5's list. It keeps PROP_ALARM_VALUE, the minimum on and off times and the priority
        /// array, but has no PROP_DEVICE_TYPE, PROP_POLARITY or PROP_FEEDBACK_VALUE.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_BV = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_ACTIVE_TEXT,
            BACNET_PROPERTY_ID.PROP_ALARM_VALUE,
            BACNET_PROPERTY_ID.PROP_CHANGE_OF_STATE_COUNT,
            BACNET_PROPERTY_ID.PROP_CHANGE_OF_STATE_TIME,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_ELAPSED_ACTIVE_TIME,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_INACTIVE_TEXT,
            BACNET_PROPERTY_ID.PROP_MINIMUM_OFF_TIME,
            BACNET_PROPERTY_ID.PROP_MINIMUM_ON_TIME,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_TIME_DELAY,
            BACNET_PROPERTY_ID.PROP_TIME_OF_ACTIVE_TIME_RESET,
            BACNET_PROPERTY_ID.PROP_TIME_OF_STATE_COUNT_RESET
        };

        /// <summary>
        /// Type 8's list and the longest here, 51 entries covering network timing, segmentation,
        /// time synchronization, vendor and protocol-support properties. Its alphabetical order
        /// puts PROP_OBJECT_LIST between PROP_OBJECT_IDENTIFIER and PROP_OBJECT_NAME, so the
        /// identity properties do not sit at the same positions as in other types.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Device = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACTIVE_COV_SUBSCRIPTIONS,
            BACNET_PROPERTY_ID.PROP_ACTIVE_VT_SESSIONS,
            BACNET_PROPERTY_ID.PROP_ALIGN_INTERVALS,
            BACNET_PROPERTY_ID.PROP_APDU_SEGMENT_TIMEOUT,
            BACNET_PROPERTY_ID.PROP_APDU_TIMEOUT,
            BACNET_PROPERTY_ID.PROP_APPLICATION_SOFTWARE_VERSION,
            BACNET_PROPERTY_ID.PROP_AUTO_SLAVE_DISCOVERY,
            BACNET_PROPERTY_ID.PROP_BACKUP_FAILURE_TIMEOUT,
            BACNET_PROPERTY_ID.PROP_CONFIGURATION_FILES,
            BACNET_PROPERTY_ID.PROP_DATABASE_REVISION,
            BACNET_PROPERTY_ID.PROP_DAYLIGHT_SAVINGS_STATUS,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_DEVICE_ADDRESS_BINDING,
            BACNET_PROPERTY_ID.PROP_FIRMWARE_REVISION,
            BACNET_PROPERTY_ID.PROP_INTERVAL_OFFSET,
            BACNET_PROPERTY_ID.PROP_LAST_RESTART_REASON,
            BACNET_PROPERTY_ID.PROP_LAST_RESTORE_TIME,
            BACNET_PROPERTY_ID.PROP_LIST_OF_SESSION_KEYS,
            BACNET_PROPERTY_ID.PROP_LOCAL_DATE,
            BACNET_PROPERTY_ID.PROP_LOCAL_TIME,
            BACNET_PROPERTY_ID.PROP_LOCATION,
            BACNET_PROPERTY_ID.PROP_MANUAL_SLAVE_ADDRESS_BINDING,
            BACNET_PROPERTY_ID.PROP_MAX_APDU_LENGTH_ACCEPTED,
            BACNET_PROPERTY_ID.PROP_MAX_INFO_FRAMES,
            BACNET_PROPERTY_ID.PROP_MAX_MASTER,
            BACNET_PROPERTY_ID.PROP_MAX_SEGMENTS_ACCEPTED,
            BACNET_PROPERTY_ID.PROP_MODEL_NAME,
            BACNET_PROPERTY_ID.PROP_NUMBER_OF_APDU_RETRIES,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_LIST,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_PROTOCOL_OBJECT_TYPES_SUPPORTED,
            BACNET_PROPERTY_ID.PROP_PROTOCOL_REVISION,
            BACNET_PROPERTY_ID.PROP_PROTOCOL_SERVICES_SUPPORTED,
            BACNET_PROPERTY_ID.PROP_PROTOCOL_VERSION,
            BACNET_PROPERTY_ID.PROP_RESTART_NOTIFICATION_RECIPIENTS,
            BACNET_PROPERTY_ID.PROP_SEGMENTATION_SUPPORTED,
            BACNET_PROPERTY_ID.PROP_SLAVE_ADDRESS_BINDING,
            BACNET_PROPERTY_ID.PROP_SLAVE_PROXY_ENABLE,
            BACNET_PROPERTY_ID.PROP_STRUCTURED_OBJECT_LIST,
            BACNET_PROPERTY_ID.PROP_SYSTEM_STATUS,
            BACNET_PROPERTY_ID.PROP_TIME_OF_DEVICE_RESTART,
            BACNET_PROPERTY_ID.PROP_TIME_SYNCHRONIZATION_INTERVAL,
            BACNET_PROPERTY_ID.PROP_TIME_SYNCHRONIZATION_RECIPIENTS,
            BACNET_PROPERTY_ID.PROP_UTC_OFFSET,
            BACNET_PROPERTY_ID.PROP_UTC_TIME_SYNCHRONIZATION_RECIPIENTS,
            BACNET_PROPERTY_ID.PROP_VENDOR_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_VENDOR_NAME,
            BACNET_PROPERTY_ID.PROP_VT_CLASSES_SUPPORTED
        };

        /// <summary>
        /// Type 10's list. Unlike most arrays here it is not alphabetical: the three identity
        /// properties come first and PROP_PROFILE_NAME comes last, and positions follow this
        /// written order.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_File = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_FILE_TYPE,
            BACNET_PROPERTY_ID.PROP_FILE_SIZE,
            BACNET_PROPERTY_ID.PROP_MODIFICATION_DATE,
            BACNET_PROPERTY_ID.PROP_ARCHIVE,
            BACNET_PROPERTY_ID.PROP_READ_ONLY,
            BACNET_PROPERTY_ID.PROP_FILE_ACCESS_METHOD,
            BACNET_PROPERTY_ID.PROP_RECORD_COUNT,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME
        };

        /// <summary>
        /// Type 13's list: number-of-states, state-text, alarm-values and fault-values properties,
        /// with no priority array.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_MI = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_ALARM_VALUES,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_DEVICE_TYPE,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_FAULT_VALUES,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_NUMBER_OF_STATES,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_STATE_TEXT,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_TIME_DELAY
        };

        /// <summary>
        /// Type 14's list. Like Obj_MI it has PROP_NUMBER_OF_STATES and PROP_STATE_TEXT, but it
        /// replaces the alarm and fault values with PROP_FEEDBACK_VALUE and adds the priority array
        /// and relinquish default.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_MO = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_DEVICE_TYPE,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_FEEDBACK_VALUE,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_NUMBER_OF_STATES,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT,
            BACNET_PROPERTY_ID.PROP_STATE_TEXT,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_TIME_DELAY
        };

        /// <summary>
        /// Type 19's list, declared here with the other multi-state arrays though Init adds it near
        /// the end. Field order does not matter here; only the Add order does. It pairs alarm and
        /// fault values with the priority array and has no PROP_DEVICE_TYPE.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_MV = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_ALARM_VALUES,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_FAULT_VALUES,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_NUMBER_OF_STATES,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT,
            BACNET_PROPERTY_ID.PROP_STATE_TEXT,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_TIME_DELAY
        };


        /// <summary>
        /// Type 16's list: program state, change, location, halt reason and halt description
        /// properties alongside the identity ones.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Program = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION_OF_HALT,
            BACNET_PROPERTY_ID.PROP_INSTANCE_OF,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_PROGRAM_CHANGE,
            BACNET_PROPERTY_ID.PROP_PROGRAM_LOCATION,
            BACNET_PROPERTY_ID.PROP_PROGRAM_STATE,
            BACNET_PROPERTY_ID.PROP_REASON_FOR_HALT,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS
        };

        /// <summary>
        /// Type 20's list. Obj_Trend_log_multiple holds the same identifiers minus
        /// PROP_CLIENT_COV_INCREMENT and PROP_COV_RESUBSCRIPTION_INTERVAL. The two arrays therefore
        /// share names but not positions after PROP_BUFFER_SIZE.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Trend_log = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_ALIGN_INTERVALS,
            BACNET_PROPERTY_ID.PROP_BUFFER_SIZE,
            BACNET_PROPERTY_ID.PROP_CLIENT_COV_INCREMENT,
            BACNET_PROPERTY_ID.PROP_COV_RESUBSCRIPTION_INTERVAL,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_INTERVAL_OFFSET,
            BACNET_PROPERTY_ID.PROP_LAST_NOTIFY_RECORD,
            BACNET_PROPERTY_ID.PROP_LOG_BUFFER,
            BACNET_PROPERTY_ID.PROP_LOG_DEVICE_OBJECT_PROPERTY,
            BACNET_PROPERTY_ID.PROP_LOG_INTERVAL,
            BACNET_PROPERTY_ID.PROP_LOGGING_TYPE,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_THRESHOLD,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RECORD_COUNT,
            BACNET_PROPERTY_ID.PROP_RECORDS_SINCE_NOTIFICATION,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_START_TIME,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_STOP_TIME,
            BACNET_PROPERTY_ID.PROP_STOP_WHEN_FULL,
            BACNET_PROPERTY_ID.PROP_TOTAL_RECORD_COUNT,
            BACNET_PROPERTY_ID.PROP_TRIGGER
        };


        /// <summary>
        /// Type 17's list: effective period, weekly and exception schedules, default value,
        /// referenced properties and write priority.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Schedule = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_EFFECTIVE_PERIOD,
            BACNET_PROPERTY_ID.PROP_EXCEPTION_SCHEDULE,
            BACNET_PROPERTY_ID.PROP_LIST_OF_OBJECT_PROPERTY_REFERENCES,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PRIORITY_FOR_WRITING,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_SCHEDULE_DEFAULT,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_WEEKLY_SCHEDULE
        };

        /// <summary>
        /// Type 12's list. The trailing markers in this array and the later ones are only notes: no
        /// code reads them, and every listed identifier is returned the same way whatever its
        /// marker says. The array holds control-loop tuning constants and their units, variable
        /// references, setpoint and output-limit properties.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_LOOP = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,//Optional
            BACNET_PROPERTY_ID.PROP_ACTION,//R
            BACNET_PROPERTY_ID.PROP_BIAS,//R
            BACNET_PROPERTY_ID.PROP_CONTROLLED_VARIABLE_REFERENCE,//R
            BACNET_PROPERTY_ID.PROP_CONTROLLED_VARIABLE_UNITS,//R
            BACNET_PROPERTY_ID.PROP_CONTROLLED_VARIABLE_VALUE,//R
            BACNET_PROPERTY_ID.PROP_COV_INCREMENT,//R
            BACNET_PROPERTY_ID.PROP_DEADBAND,//R
            BACNET_PROPERTY_ID.PROP_DERIVATIVE_CONSTANT,//O
            BACNET_PROPERTY_ID.PROP_DERIVATIVE_CONSTANT_UNITS,//R
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
            BACNET_PROPERTY_ID.PROP_ERROR_LIMIT,//O
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,//Optional
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,//Optional
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,//Optional
            BACNET_PROPERTY_ID.PROP_INTEGRAL_CONSTANT,//INTERGRAL REQUIRED when action is not Direct
            BACNET_PROPERTY_ID.PROP_INTEGRAL_CONSTANT_UNITS,//INTERGRAL REQUIRED when action is not Direct
            BACNET_PROPERTY_ID.PROP_MANIPULATED_VARIABLE_REFERENCE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_MAXIMUM_OUTPUT,//O
            BACNET_PROPERTY_ID.PROP_MINIMUM_OUTPUT,//O
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,//Optional
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,//Optional
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OUTPUT_UNITS,//REQUIRED
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_PRIORITY_FOR_WRITING,//O
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,//O
            BACNET_PROPERTY_ID.PROP_PROPORTIONAL_CONSTANT,//REQUIRED When action is Direct or Reverse
            BACNET_PROPERTY_ID.PROP_PROPORTIONAL_CONSTANT_UNITS,//REQUIRED When action is Direct or Reverse
            BACNET_PROPERTY_ID.PROP_RELIABILITY,//Optional
            BACNET_PROPERTY_ID.PROP_SETPOINT,//REQUIRED
            BACNET_PROPERTY_ID.PROP_SETPOINT_REFERENCE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,//REQUIRED
            BACNET_PROPERTY_ID.PROP_TIME_DELAY,//Optional
            BACNET_PROPERTY_ID.PROP_UPDATE_INTERVAL//REQUIRED
        };

        /// <summary>
        /// Type 9's list, under the field name Obj_Event_Enorllment as Init refers to it. It
        /// centres on event type, event parameters and the referenced object property.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Event_Enorllment = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,//Optional
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,//Optional
            BACNET_PROPERTY_ID.PROP_EVENT_PARAMETERS, //W V
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,//Optional
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_EVENT_TYPE,//R
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,//Optional
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,//Optional
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_PROPERTY_REFERENCE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME//O
        };


        /// <summary>
        /// Type 15's list: priority, acknowledgement and recipient-list properties, together with
        /// PROP_NOTIFICATION_CLASS itself.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Notification_Class = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACK_REQUIRED,//O
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,//R
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//R
            BACNET_PROPERTY_ID.PROP_PRIORITY,//O
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,//O
            BACNET_PROPERTY_ID.PROP_RECIPIENT_LIST //REQUIRED
        };

        /// <summary>
        /// Type 18's list: sample counts, the average, minimum, maximum and variance values with
        /// their timestamps, the sampling window, and the referenced property.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Averaging = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ATTEMPTED_SAMPLES,//R
            BACNET_PROPERTY_ID.PROP_AVERAGE_VALUE,//R
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
            BACNET_PROPERTY_ID.PROP_MAXIMUM_VALUE,//O but Required if devicing proints to a writable object
            BACNET_PROPERTY_ID.PROP_MAXIMUM_VALUE_TIMESTAMP,//O
            BACNET_PROPERTY_ID.PROP_MINIMUM_VALUE,//O but Required if devicing proints to a writable object
            BACNET_PROPERTY_ID.PROP_MINIMUM_VALUE_TIMESTAMP,//O
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,//R
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//R
            BACNET_PROPERTY_ID.PROP_OBJECT_PROPERTY_REFERENCE,//R
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//R
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,//O
            BACNET_PROPERTY_ID.PROP_VALID_SAMPLES,//R
            BACNET_PROPERTY_ID.PROP_VARIANCE_VALUE,//R
            BACNET_PROPERTY_ID.PROP_WINDOW_INTERVAL, //It is REQUIRED to be present and writable if and only if the value referenced in PROP_OBJECT_PROPERTY_REFERENCE is writable property.
            BACNET_PROPERTY_ID.PROP_WINDOW_SAMPLES //Required If-writable
        };


        /// <summary>
        /// Type 6's list and one of the shortest at 7 entries: a date list and present value
        /// besides identity, description and profile name.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Calendar = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_DATE_LIST, //R
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,//R
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//R
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//R
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,//R
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME//O
        };


        /// <summary>
        /// Type 7's list: action, action text, all-writes-successful and in-process properties with
        /// the identity and present value.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Command = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACTION,//REQUIRED
            BACNET_PROPERTY_ID.PROP_ACTION_TEXT,//O
            BACNET_PROPERTY_ID.PROP_ALL_WRITES_SUCCESSFUL,//R
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
            BACNET_PROPERTY_ID.PROP_IN_PROCESS,//R
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,//REQUIRED,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME//O
        };

        /// <summary>
        /// Type 25's list. It has the logging properties shared with the trend-log arrays, without
        /// the interval, alignment, trigger and logged-property entries those carry.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Event_log = new BACNET_PROPERTY_ID[]
        {
          BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,//Optional
          BACNET_PROPERTY_ID.PROP_BUFFER_SIZE,//R
          BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
          BACNET_PROPERTY_ID.PROP_ENABLE, //R
          BACNET_PROPERTY_ID.PROP_EVENT_ENABLE, //Optional
          BACNET_PROPERTY_ID.PROP_EVENT_STATE,//Optional
          BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS, 
          BACNET_PROPERTY_ID.PROP_LAST_NOTIFY_RECORD,//R
          BACNET_PROPERTY_ID.PROP_LOG_BUFFER,//R
          BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,//Optional
          BACNET_PROPERTY_ID.PROP_NOTIFICATION_THRESHOLD,//R
          BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,//Optional
          BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,//R
          BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//R
          BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//R
          BACNET_PROPERTY_ID.PROP_PROFILE_NAME,//O
          BACNET_PROPERTY_ID.PROP_RECORD_COUNT,//R
          BACNET_PROPERTY_ID.PROP_RECORDS_SINCE_NOTIFICATION,//R
          BACNET_PROPERTY_ID.PROP_RELIABILITY,//Optional
          BACNET_PROPERTY_ID.PROP_START_TIME,//R
          BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,//R
          BACNET_PROPERTY_ID.PROP_STOP_TIME,//R
          BACNET_PROPERTY_ID.PROP_STOP_WHEN_FULL,//R
          BACNET_PROPERTY_ID.PROP_TOTAL_RECORD_COUNT//R
        };

        /// <summary>
        /// Type 11's list: group members and present value with the identity properties.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Group = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
            BACNET_PROPERTY_ID.PROP_LIST_OF_GROUP_MEMBERS,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,// REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME//O
        };

        /// <summary>
        /// Type 21's list of 30 entries. Compared with Obj_Life_safety_zone it adds
        /// PROP_DIRECT_READING, PROP_SETTING and PROP_UNITS and has no PROP_ZONE_MEMBERS, so
        /// positions after PROP_DEVICE_TYPE differ between the two.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Life_safety_point = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACCEPTED_MODES, //R
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,//Optional
            BACNET_PROPERTY_ID.PROP_ALARM_VALUES,//R
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
            BACNET_PROPERTY_ID.PROP_DEVICE_TYPE,//R
            BACNET_PROPERTY_ID.PROP_DIRECT_READING,//O
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE, //Optional
            BACNET_PROPERTY_ID.PROP_EVENT_STATE, //Optional
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_FAULT_VALUES,//O or R
            BACNET_PROPERTY_ID.PROP_LIFE_SAFETY_ALARM_VALUES,//R
            BACNET_PROPERTY_ID.PROP_MAINTENANCE_REQUIRED,//Optional
            BACNET_PROPERTY_ID.PROP_MEMBER_OF,//R
            BACNET_PROPERTY_ID.PROP_MODE,//R, Required if object is commandable
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,//Optional
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,//Optional
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OPERATION_EXPECTED,//R, Required if object is commandable
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,// Required in object has writable Present_Value
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,//Requried
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,//O
            BACNET_PROPERTY_ID.PROP_RELIABILITY,//Optional
            BACNET_PROPERTY_ID.PROP_SETTING,//Optional, Required if Silenced_State is not Unsilenced:
            BACNET_PROPERTY_ID.PROP_SILENCED,//R
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,//R
            BACNET_PROPERTY_ID.PROP_TIME_DELAY,//Optional and Required if Life_Safety_Atate is writable
            BACNET_PROPERTY_ID.PROP_TRACKING_VALUE,//R
            BACNET_PROPERTY_ID.PROP_UNITS//Required if device is analog life safety
        };

        /// <summary>
        /// Type 22's list of 28 entries. The comma after the last identifier is allowed in a C#
        /// array initializer and adds no element.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Life_safety_zone = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACCEPTED_MODES, //R
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,//Optional
            BACNET_PROPERTY_ID.PROP_ALARM_VALUES,//R
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
            BACNET_PROPERTY_ID.PROP_DEVICE_TYPE,//R
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE, //Optional
            BACNET_PROPERTY_ID.PROP_EVENT_STATE, //Optional
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_FAULT_VALUES,//O or R
            BACNET_PROPERTY_ID.PROP_LIFE_SAFETY_ALARM_VALUES,//R
            BACNET_PROPERTY_ID.PROP_MAINTENANCE_REQUIRED,//Optional
            BACNET_PROPERTY_ID.PROP_MEMBER_OF,//R
            BACNET_PROPERTY_ID.PROP_MODE,//R, Required if object is commandable
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,//Optional
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,//Optional
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//REQUIRED
            BACNET_PROPERTY_ID.PROP_OPERATION_EXPECTED,//R, Required if object is commandable
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,// Required in object has writable Present_Value
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,//Requried
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,//O
            BACNET_PROPERTY_ID.PROP_RELIABILITY,//Optional
            BACNET_PROPERTY_ID.PROP_SILENCED,//R
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,//R
            BACNET_PROPERTY_ID.PROP_TIME_DELAY,//Optional and Required if Life_Safety_Atate is writable
            BACNET_PROPERTY_ID.PROP_TRACKING_VALUE,//R
            BACNET_PROPERTY_ID.PROP_ZONE_MEMBERS,//R
        };

        /// <summary>
        /// Type 24's list: count, adjust value, scale factor and input reference properties,
        /// together with the limit, deadband and change-of-value properties also found in Obj_AI.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Pulse_converter = new BACNET_PROPERTY_ID[]
        {
          BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
          BACNET_PROPERTY_ID.PROP_ADJUST_VALUE,
          BACNET_PROPERTY_ID.PROP_COUNT,
          BACNET_PROPERTY_ID.PROP_COUNT_BEFORE_CHANGE,
          BACNET_PROPERTY_ID.PROP_COUNT_CHANGE_TIME,
          BACNET_PROPERTY_ID.PROP_COV_INCREMENT,
          BACNET_PROPERTY_ID.PROP_COV_PERIOD,
          BACNET_PROPERTY_ID.PROP_DEADBAND,
          BACNET_PROPERTY_ID.PROP_DESCRIPTION,
          BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
          BACNET_PROPERTY_ID.PROP_EVENT_STATE, 
          BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
          BACNET_PROPERTY_ID.PROP_HIGH_LIMIT,
          BACNET_PROPERTY_ID.PROP_INPUT_REFERENCE, 
          BACNET_PROPERTY_ID.PROP_LIMIT_ENABLE, 
          BACNET_PROPERTY_ID.PROP_LOW_LIMIT,
          BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
          BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
          BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
          BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
          BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
          BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
          BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
          BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
          BACNET_PROPERTY_ID.PROP_RELIABILITY,
          BACNET_PROPERTY_ID.PROP_SCALE_FACTOR,
          BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
          BACNET_PROPERTY_ID.PROP_TIME_DELAY,
          BACNET_PROPERTY_ID.PROP_UNITS,
          BACNET_PROPERTY_ID.PROP_UPDATE_TIME
         };

        /// <summary>
        /// Type 28's list: requested, expected and actual shed levels, duty window, full-duty
        /// baseline, shed duration and start time.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Load_control = new BACNET_PROPERTY_ID[]
        {
          BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,//O
          BACNET_PROPERTY_ID.PROP_ACTUAL_SHED_LEVEL,//R
          BACNET_PROPERTY_ID.PROP_DESCRIPTION,//O
          BACNET_PROPERTY_ID.PROP_DUTY_WINDOW,//REQUIRED
          BACNET_PROPERTY_ID.PROP_ENABLE,//REQUIRED
          BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,//O
          BACNET_PROPERTY_ID.PROP_EVENT_STATE,//O
          BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
          BACNET_PROPERTY_ID.PROP_EXPECTED_SHED_LEVEL,//R
          BACNET_PROPERTY_ID.PROP_FULL_DUTY_BASELINE,//R
          BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,//O
          BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,//O
          BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,//REQUIRED
          BACNET_PROPERTY_ID.PROP_OBJECT_NAME,//REQUIRED
          BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,//REQUIRED
          BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,//REQUIRED
          BACNET_PROPERTY_ID.PROP_PROFILE_NAME,//O
          BACNET_PROPERTY_ID.PROP_RELIABILITY,//O
          BACNET_PROPERTY_ID.PROP_REQUESTED_SHED_LEVEL,//REQUIRED
          BACNET_PROPERTY_ID.PROP_SHED_DURATION,//REQUIRED
          BACNET_PROPERTY_ID.PROP_SHED_LEVEL_DESCRIPTIONS,//O
          BACNET_PROPERTY_ID.PROP_SHED_LEVELS,//REQUIRED
          BACNET_PROPERTY_ID.PROP_START_TIME,//O
          BACNET_PROPERTY_ID.PROP_STATE_DESCRIPTION,//O
          BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,//REQUIRED
          BACNET_PROPERTY_ID.PROP_TIME_DELAY//O
        };

        /// <summary>
        /// Type 29's list, the last position Init fills: node type and subtype with the subordinate
        /// list and its annotations.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Structured_view = new BACNET_PROPERTY_ID[]
        {
          BACNET_PROPERTY_ID.PROP_DESCRIPTION,
          BACNET_PROPERTY_ID.PROP_NODE_SUBTYPE,
         BACNET_PROPERTY_ID.PROP_NODE_TYPE,
          BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
          BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
          BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
          BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
          BACNET_PROPERTY_ID.PROP_SUBORDINATE_ANNOTATIONS,
          BACNET_PROPERTY_ID.PROP_SUBORDINATE_LIST
        };

        /// <summary>
        /// Type 27's list of 30 entries; see Obj_Trend_log for how its positions relate to that
        /// array.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Trend_log_multiple = new BACNET_PROPERTY_ID[]
        {
          BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
          BACNET_PROPERTY_ID.PROP_ALIGN_INTERVALS,
          BACNET_PROPERTY_ID.PROP_BUFFER_SIZE,
          BACNET_PROPERTY_ID.PROP_DESCRIPTION,
          BACNET_PROPERTY_ID.PROP_ENABLE,
          BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
          BACNET_PROPERTY_ID.PROP_EVENT_STATE,
          BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
          BACNET_PROPERTY_ID.PROP_INTERVAL_OFFSET,
          BACNET_PROPERTY_ID.PROP_LAST_NOTIFY_RECORD,
          BACNET_PROPERTY_ID.PROP_LOG_BUFFER,
          BACNET_PROPERTY_ID.PROP_LOG_DEVICE_OBJECT_PROPERTY,
          BACNET_PROPERTY_ID.PROP_LOG_INTERVAL,
          BACNET_PROPERTY_ID.PROP_LOGGING_TYPE,
          BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
          BACNET_PROPERTY_ID.PROP_NOTIFICATION_THRESHOLD,
          BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
          BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
          BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
          BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
          BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
          BACNET_PROPERTY_ID.PROP_RECORD_COUNT,
          BACNET_PROPERTY_ID.PROP_RECORDS_SINCE_NOTIFICATION,
          BACNET_PROPERTY_ID.PROP_RELIABILITY,
          BACNET_PROPERTY_ID.PROP_START_TIME,
          BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
          BACNET_PROPERTY_ID.PROP_STOP_TIME,
          BACNET_PROPERTY_ID.PROP_STOP_WHEN_FULL,
          BACNET_PROPERTY_ID.PROP_TOTAL_RECORD_COUNT,
          BACNET_PROPERTY_ID.PROP_TRIGGER
        };

        /// <summary>
        /// Type 23's list. It follows a written, non-alphabetical order that starts with the
        /// identity properties, and positions follow that order. The comma after the last entry
        /// adds no element.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Accumulator = new BACNET_PROPERTY_ID[]
        {
          BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
          BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
          BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
          BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
          BACNET_PROPERTY_ID.PROP_DESCRIPTION,
          BACNET_PROPERTY_ID.PROP_DEVICE_TYPE,
          BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
          BACNET_PROPERTY_ID.PROP_EVENT_STATE,
          BACNET_PROPERTY_ID.PROP_RELIABILITY,
          BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
          BACNET_PROPERTY_ID.PROP_SCALE,
          BACNET_PROPERTY_ID.PROP_UNITS,
          BACNET_PROPERTY_ID.PROP_PRESCALE,
          BACNET_PROPERTY_ID.PROP_MAX_PRES_VALUE,
          BACNET_PROPERTY_ID.PROP_VALUE_CHANGE_TIME,
          BACNET_PROPERTY_ID.PROP_VALUE_BEFORE_CHANGE,
          BACNET_PROPERTY_ID.PROP_VALUE_SET,
          BACNET_PROPERTY_ID.PROP_LOGGING_RECORD,
          BACNET_PROPERTY_ID.PROP_LOGGING_OBJECT,
          BACNET_PROPERTY_ID.PROP_PULSE_RATE,
          BACNET_PROPERTY_ID.PROP_HIGH_LIMIT,
          BACNET_PROPERTY_ID.PROP_LOW_LIMIT,
          BACNET_PROPERTY_ID.PROP_LIMIT_MONITORING_INTERVAL,
          BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
          BACNET_PROPERTY_ID.PROP_TIME_DELAY,
          BACNET_PROPERTY_ID.PROP_LIMIT_ENABLE,
          BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
          BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
          BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
          BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
          BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
        };

        /// <summary>
        /// Access-door properties: door status, lock status, timing and alarm values next to the
        /// common identity, event and command-priority ones. They are sorted alphabetically like
        /// most arrays here.
        /// </summary>
        public static BACNET_PROPERTY_ID[] Obj_Access_door = new BACNET_PROPERTY_ID[]
        {
            BACNET_PROPERTY_ID.PROP_ACKED_TRANSITIONS,
            BACNET_PROPERTY_ID.PROP_ALARM_VALUES,
            BACNET_PROPERTY_ID.PROP_DESCRIPTION,
            BACNET_PROPERTY_ID.PROP_DOOR_ALARM_STATE,
            BACNET_PROPERTY_ID.PROP_DOOR_EXTENDED_PULSE_TIME,
            BACNET_PROPERTY_ID.PROP_DOOR_MEMBERS,
            BACNET_PROPERTY_ID.PROP_DOOR_OPEN_TOO_LONG_TIME,
            BACNET_PROPERTY_ID.PROP_DOOR_PULSE_TIME,
            BACNET_PROPERTY_ID.PROP_DOOR_STATUS,
            BACNET_PROPERTY_ID.PROP_DOOR_UNLOCK_DELAY_TIME,
            BACNET_PROPERTY_ID.PROP_EVENT_ENABLE,
            BACNET_PROPERTY_ID.PROP_EVENT_STATE,
            BACNET_PROPERTY_ID.PROP_EVENT_TIME_STAMPS,
            BACNET_PROPERTY_ID.PROP_FAULT_VALUES,
            BACNET_PROPERTY_ID.PROP_LOCK_STATUS,
            BACNET_PROPERTY_ID.PROP_MAINTENANCE_REQUIRED,
            BACNET_PROPERTY_ID.PROP_MASKED_ALARM_VALUES,
            BACNET_PROPERTY_ID.PROP_NOTIFICATION_CLASS,
            BACNET_PROPERTY_ID.PROP_NOTIFY_TYPE,
            BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER,
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME,
            BACNET_PROPERTY_ID.PROP_OBJECT_TYPE,
            BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE,
            BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY,
            BACNET_PROPERTY_ID.PROP_PROFILE_NAME,
            BACNET_PROPERTY_ID.PROP_RELIABILITY,
            BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT,
            BACNET_PROPERTY_ID.PROP_SECURED_STATUS,
            BACNET_PROPERTY_ID.PROP_STATUS_FLAGS,
            BACNET_PROPERTY_ID.PROP_TIME_DELAY
        };
    }
}
