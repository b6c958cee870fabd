// Stands in for the project's DDC controller (a device that can't be had here): its Device object and
// object table, held in memory. Property values are kept as encoded BACnet application values.
using System;
using System.Collections.Generic;
using System.Linq;
using BACnetEnums;
using TalsaVia;

namespace ControllerStandIn
{
    /// <summary>
    /// One object of the controller. Props holds every property it has, in reading order; a null value
    /// is a property worked out when read (Present_Value of a commandable object, Priority_Array,
    /// Object_List, File_Size, Status_Flags).
    /// </summary>
    public class BacObject
    {
        public BACNET_OBJECT_TYPE Type;
        public uint Instance;
        public Dictionary<BACNET_PROPERTY_ID, byte[]> Props = new Dictionary<BACNET_PROPERTY_ID, byte[]>();
        public byte[][] Priority;   // commandable objects: 16 slots, null = relinquished
        public byte[] Data;         // File objects: the file's bytes

        public string Name
        {
            get
            {
                byte[] v = Props[BACNET_PROPERTY_ID.PROP_OBJECT_NAME];
                byte tag = 0;
                uint len = 0;
                string s = "";
                int n = bacdcode.decode_tag_number_and_value(v, ref tag, ref len, 0);
                bacdcode.decode_character_string(v, len, ref s, n);
                return s;
            }
        }

        public bool Flag(BACNET_PROPERTY_ID p)
        {
            return Props.ContainsKey(p) && Props[p][0] == 0x11;   // application boolean true
        }
    }

    public class Controller
    {
        public const int MaxApdu = 1476;
        public const ushort VendorId = 0;
        public const uint All = BACnetConst.BACNET_ARRAY_ALL;
        public readonly uint DeviceInstance;
        public readonly List<BacObject> Objects = new List<BacObject>();

        static readonly BACNET_PROPERTY_ID[] Writable = {
            BACNET_PROPERTY_ID.PROP_OBJECT_NAME, BACNET_PROPERTY_ID.PROP_DESCRIPTION, BACNET_PROPERTY_ID.PROP_LOCATION,
            BACNET_PROPERTY_ID.PROP_PRESENT_VALUE, BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE, BACNET_PROPERTY_ID.PROP_UNITS,
            BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT };
        static readonly BACNET_PROPERTY_ID[] Optional = {
            BACNET_PROPERTY_ID.PROP_DESCRIPTION, BACNET_PROPERTY_ID.PROP_LOCATION, BACNET_PROPERTY_ID.PROP_APPLICATION_SOFTWARE_VERSION };

        public Controller(uint deviceInstance)
        {
            DeviceInstance = deviceInstance;
            BacObject d = Add(BACNET_OBJECT_TYPE.OBJECT_DEVICE, deviceInstance, "DDC-" + deviceInstance, "DDC controller stand-in");
            d.Props[BACNET_PROPERTY_ID.PROP_SYSTEM_STATUS] = Enum((uint)BACNET_DEVICE_STATUS.STATUS_OPERATIONAL);
            d.Props[BACNET_PROPERTY_ID.PROP_VENDOR_NAME] = Str("BralaNex");
            d.Props[BACNET_PROPERTY_ID.PROP_VENDOR_IDENTIFIER] = bacdcode.encode_application_unsigned(VendorId);
            d.Props[BACNET_PROPERTY_ID.PROP_MODEL_NAME] = Str("DDC controller");
            d.Props[BACNET_PROPERTY_ID.PROP_FIRMWARE_REVISION] = Str("1.0");
            d.Props[BACNET_PROPERTY_ID.PROP_APPLICATION_SOFTWARE_VERSION] = Str("1.0");
            d.Props[BACNET_PROPERTY_ID.PROP_LOCATION] = Str("");
            d.Props[BACNET_PROPERTY_ID.PROP_PROTOCOL_VERSION] = bacdcode.encode_application_unsigned(1);
            d.Props[BACNET_PROPERTY_ID.PROP_PROTOCOL_REVISION] = bacdcode.encode_application_unsigned(12);
            d.Props[BACNET_PROPERTY_ID.PROP_OBJECT_LIST] = null;
            d.Props[BACNET_PROPERTY_ID.PROP_MAX_APDU_LENGTH_ACCEPTED] = bacdcode.encode_application_unsigned(MaxApdu);
            d.Props[BACNET_PROPERTY_ID.PROP_SEGMENTATION_SUPPORTED] = Enum((uint)BACNET_SEGMENTATION.SEGMENTATION_NONE);
            d.Props[BACNET_PROPERTY_ID.PROP_APDU_TIMEOUT] = bacdcode.encode_application_unsigned(3000);
            d.Props[BACNET_PROPERTY_ID.PROP_NUMBER_OF_APDU_RETRIES] = bacdcode.encode_application_unsigned(3);
            Point(BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, "Supply temperature", bacdcode.encode_application_real(18.5f), BACNET_ENGINEERING_UNITS.UNITS_DEGREES_CELSIUS);
            Point(BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 1, "Room temperature", bacdcode.encode_application_real(21.5f), BACNET_ENGINEERING_UNITS.UNITS_DEGREES_CELSIUS);
            Point(BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 2, "Outside temperature", bacdcode.encode_application_real(8f), BACNET_ENGINEERING_UNITS.UNITS_DEGREES_CELSIUS);
            Point(BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 1, "Heating valve", bacdcode.encode_application_real(0f), BACNET_ENGINEERING_UNITS.UNITS_PERCENT);
            Point(BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 1, "Room setpoint", bacdcode.encode_application_real(22f), BACNET_ENGINEERING_UNITS.UNITS_DEGREES_CELSIUS);
            Point(BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, 1, "Fan status", Enum(0), null);
            Point(BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, 1, "Fan command", Enum(0), null);
            Point(BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE, 1, "Occupied", Enum(1), null);
            File(676, "DDC_File", "program");
            File(677, "Data_File", "data");
            File(678, "Firmware_File", "firmware");
        }

        static byte[] Enum(uint v) { return bacdcode.encode_application_enumerated(v); }
        static byte[] Str(string s) { return bacdcode.encode_application_character_string(s); }

        BacObject Add(BACNET_OBJECT_TYPE type, uint inst, string name, string description)
        {
            BacObject o = new BacObject { Type = type, Instance = inst };
            o.Props[BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER] = bacdcode.encode_application_object_id(type, inst);
            o.Props[BACNET_PROPERTY_ID.PROP_OBJECT_NAME] = Str(name);
            o.Props[BACNET_PROPERTY_ID.PROP_OBJECT_TYPE] = Enum((uint)type);
            o.Props[BACNET_PROPERTY_ID.PROP_DESCRIPTION] = Str(description);
            Objects.Add(o);
            return o;
        }

        void Point(BACNET_OBJECT_TYPE type, uint inst, string name, byte[] value, BACNET_ENGINEERING_UNITS? units)
        {
            BacObject o = Add(type, inst, name, name + " of the controller");
            bool commandable = type == BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT || type == BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE
                || type == BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT || type == BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE;
            o.Props[BACNET_PROPERTY_ID.PROP_PRESENT_VALUE] = commandable ? null : value;
            o.Props[BACNET_PROPERTY_ID.PROP_STATUS_FLAGS] = null;
            o.Props[BACNET_PROPERTY_ID.PROP_EVENT_STATE] = Enum(0);
            o.Props[BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE] = bacdcode.encode_application_boolean(false);
            if (units != null)
                o.Props[BACNET_PROPERTY_ID.PROP_UNITS] = Enum((uint)units.Value);
            if (commandable)
            {
                o.Priority = new byte[16][];
                o.Props[BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY] = null;
                o.Props[BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT] = value;
            }
        }

        void File(uint inst, string name, string fileType)
        {
            BacObject o = Add(BACNET_OBJECT_TYPE.OBJECT_FILE, inst, name, name + " of device " + DeviceInstance);
            o.Props[BACNET_PROPERTY_ID.PROP_FILE_TYPE] = Str(fileType);
            o.Props[BACNET_PROPERTY_ID.PROP_FILE_SIZE] = null;
            o.Props[BACNET_PROPERTY_ID.PROP_READ_ONLY] = bacdcode.encode_application_boolean(false);
            o.Props[BACNET_PROPERTY_ID.PROP_FILE_ACCESS_METHOD] = Enum(1);   // stream-access
            o.Data = new byte[0];    // nothing downloaded yet
        }

        /// <summary>The object with this id; a Device instance of 4194303 means this device</summary>
        public BacObject Find(BACNET_OBJECT_TYPE type, uint inst)
        {
            if (type == BACNET_OBJECT_TYPE.OBJECT_DEVICE && inst == BACnetObjectCenter.BACNET_MAX_INSTANCE)
                inst = DeviceInstance;
            return Objects.FirstOrDefault(o => o.Type == type && o.Instance == inst);
        }

        public BacObject Find(string name)
        {
            return Objects.FirstOrDefault(o => o.Name == name);
        }

        /// <summary>
        /// The password DeviceCommunicationControl asks for: the 4 password bytes of the program that file 676
        /// holds (after the frame's 7-byte header: DDC version 128, file 676); null while it holds no program
        /// or one without #password (password 0, stored as NoPassword).
        /// </summary>
        public byte[] Password
        {
            get
            {
                byte[] p = Find(BACNET_OBJECT_TYPE.OBJECT_FILE, 676).Data;
                return p.Length > 11 && p[0] == 128 && p[1] == 0x02 && p[2] == 0xA4 && !p.Skip(7).Take(4).SequenceEqual(NoPassword)
                    ? p.Skip(7).Take(4).ToArray() : null;
            }
        }

        /// <summary>Password 0 as a program stores it: 0 XOR the frame's password key 0xABF5CD5F</summary>
        static readonly byte[] NoPassword = { 0xAB, 0xF5, 0xCD, 0x5F };

        /// <summary>The properties that ALL, REQUIRED and OPTIONAL stand for, or the property itself</summary>
        public IEnumerable<BACNET_PROPERTY_ID> Expand(BacObject o, BACNET_PROPERTY_ID p)
        {
            if (o == null)
                return new[] { p };
            if (p == BACNET_PROPERTY_ID.PROP_ALL)
                return o.Props.Keys;
            if (p == BACNET_PROPERTY_ID.PROP_REQUIRED)
                return o.Props.Keys.Where(k => !Optional.Contains(k));
            if (p == BACNET_PROPERTY_ID.PROP_OPTIONAL)
                return o.Props.Keys.Where(k => Optional.Contains(k));
            return new[] { p };
        }

        byte[] Effective(BacObject o)
        {
            return o.Priority.FirstOrDefault(v => v != null) ?? o.Props[BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT];
        }

        /// <summary>The encoded value of a property, or null with the error to answer</summary>
        public byte[] Read(BacObject o, BACNET_PROPERTY_ID p, uint index, out BACNET_ERROR_CLASS errorClass, out BACNET_ERROR_CODE errorCode)
        {
            errorClass = BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT;
            errorCode = BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT;
            if (o == null)
                return null;
            errorClass = BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY;
            errorCode = BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_PROPERTY;
            byte[] v;
            if (!o.Props.TryGetValue(p, out v))
                return null;
            List<byte[]> array = null;
            switch (p)
            {
                case BACNET_PROPERTY_ID.PROP_OBJECT_LIST:
                    array = Objects.Select(x => x.Props[BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER]).ToList();
                    break;
                case BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY:
                    array = o.Priority.Select(x => x ?? new byte[] { 0 }).ToList();   // 0 = application NULL
                    break;
                case BACNET_PROPERTY_ID.PROP_PRESENT_VALUE:
                    v = v ?? Effective(o);
                    break;
                case BACNET_PROPERTY_ID.PROP_FILE_SIZE:
                    v = bacdcode.encode_application_unsigned((uint)o.Data.Length);
                    break;
                case BACNET_PROPERTY_ID.PROP_STATUS_FLAGS:   // in-alarm, fault, overridden, out-of-service
                    v = bacdcode.encode_application_bitstring(new byte[] { (byte)(o.Flag(BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE) ? 8 : 0) }, 4);
                    break;
            }
            if (array == null)
            {
                if (index == All)
                    return v;
                errorCode = BACNET_ERROR_CODE.ERROR_CODE_PROPERTY_IS_NOT_AN_ARRAY;
                return null;
            }
            if (index == All)
                return bacutility.tobyteArray(array);
            if (index == 0)
                return bacdcode.encode_application_unsigned((uint)array.Count);
            if (index <= array.Count)
                return array[(int)index - 1];
            errorCode = BACNET_ERROR_CODE.ERROR_CODE_INVALID_ARRAY_INDEX;
            return null;
        }

        /// <summary>
        /// Stores a written value. Present_Value of a commandable object goes into its priority slot
        /// (NULL relinquishes it); of an input only while Out_Of_Service. False with the error to answer.
        /// </summary>
        public bool Write(BacObject o, BACNET_PROPERTY_ID p, uint index, byte[] value, uint priority, out BACNET_ERROR_CLASS errorClass, out BACNET_ERROR_CODE errorCode)
        {
            byte[] v = Read(o, p, All, out errorClass, out errorCode);
            if (v == null)
                return false;
            errorClass = BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY;
            bool command = p == BACNET_PROPERTY_ID.PROP_PRESENT_VALUE && o.Priority != null;
            bool isNull = value.Length == 1 && value[0] == 0;
            if (!Writable.Contains(p) || (p == BACNET_PROPERTY_ID.PROP_PRESENT_VALUE && !command && !o.Flag(BACNET_PROPERTY_ID.PROP_OUT_OF_SERVICE)))
                errorCode = BACNET_ERROR_CODE.ERROR_CODE_WRITE_ACCESS_DENIED;
            else if (index != All)
                errorCode = BACNET_ERROR_CODE.ERROR_CODE_PROPERTY_IS_NOT_AN_ARRAY;
            else if (!(command && isNull) && value[0] >> 4 != v[0] >> 4)
                errorCode = BACNET_ERROR_CODE.ERROR_CODE_INVALID_DATA_TYPE;
            else if (command && (priority < 1 || priority > 16))
                errorCode = BACNET_ERROR_CODE.ERROR_CODE_VALUE_OUT_OF_RANGE;
            else
            {
                if (command)
                    o.Priority[priority - 1] = isNull ? null : value;
                else
                    o.Props[p] = value;
                return true;
            }
            return false;
        }
    }
}
