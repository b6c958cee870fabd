/*
 * Represents the local BACnet Device object and answers ReadProperty, ReadPropertyMultiple and
 * WriteProperty requests aimed at it. Property values live in public fields. Device_Read_Object
 * encodes the requested one into the property reference's application_data, and errors are
 * recorded on the reference through objutility.setError. Requests naming the wildcard device
 * instance are rewritten to this device's instance before matching. The Object_List is rebuilt on
 * every read from the AV and BV dictionaries in objutility, so it tracks objects added or removed
 * there.
 */
using System;
using System.Collections.Generic;

using BACnetEnums;

namespace TalsaVia
{
    /// <summary>
    /// 本機 BACnet Device 物件 (BACnetObjectCenter.Init 建立), 寫法同 AnalogValue / BinaryValue
    /// </summary>
    public class device
    {
        public uint DeviceInstance;
        /// <summary>
        /// Reported as Max_APDU_Length_Accepted; stored as int and cast to unsigned when encoded.
        /// </summary>
        public int MAX_APDU = 1476;
        public ushort ApduTimeout = 3000;
        /// <summary>
        /// Reported as Number_Of_APDU_Retries and the only numeric field WriteProperty can change.
        /// </summary>
        public uint ApduRetry = 3;
        public ushort VendorID = 0;
        public string ObjectName = "TalsaVia";
        public string Description = "";
        public string VendorName = "";
        public string ModelName = "";
        public string FirmwareRevision = "1.0";
        public string ApplicationSoftwareVersion = "1.0";
        /// <summary>
        /// Reported as Segmentation_Supported; no segmentation by default.
        /// </summary>
        public BACNET_SEGMENTATION segmentationSupported = BACNET_SEGMENTATION.SEGMENTATION_NONE;

        public device(uint inst) { this.DeviceInstance = inst; }

        public void SetSoftwareVersion(string version) { ApplicationSoftwareVersion = version; }
        public void SetVendorID(ushort id) { VendorID = id; }
        public void SetVendorName(string name) { VendorName = name; }
        public void SetObjectName(string name) { ObjectName = name; }
        public void SetModelName(string name) { ModelName = name; }
        public void SetFirmwareVersion(string version) { FirmwareRevision = version; }

        /// <summary>
        /// Object_List: 本機 Device 及其 AV / BV 物件
        /// </summary>
        private List<byte[]> ObjectList
        {
            get
            {
                // The device comes first, then AV instances, then BV instances in dictionary key
                // order; array indices in RP_PROP_OBJECT_LIST follow this order.
                List<byte[]> list = new List<byte[]>();
                list.Add(bacdcode.encode_application_object_id(BACNET_OBJECT_TYPE.OBJECT_DEVICE, DeviceInstance));
                foreach (uint inst in objutility.AVs.Keys)
                    list.Add(bacdcode.encode_application_object_id(BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, inst));
                foreach (uint inst in objutility.BVs.Keys)
                    list.Add(bacdcode.encode_application_object_id(BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE, inst));
                return list;
            }
        }

        private static byte[] BitString(params int[] bits)
        {
            // Builds an 8-byte flag buffer where bit n sets bit n % 8 of byte n / 8, e.g. bit 12
            // sets 0x10 in byte 1. Bit numbers of 64 or more fall outside the buffer and throw.
            byte[] value = new byte[8];
            foreach (int bit in bits)
                value[bit / 8] |= (byte)(1 << (bit % 8));
            return value;
        }

        private BACNET_DECODE_STATUS RP_PROP_OBJECT_LIST(BACnet_Property_Reference propertyReference)
        {
            List<byte[]> list = ObjectList;
            // ALL returns every identifier concatenated, 0 the element count, 1..Count one element
            // by 1-based position, and anything larger an invalid-array-index error. With two AVs
            // and one BV, index 0 gives 4 and index 4 gives the BV.
            if (propertyReference.propertyArrayIndex == BACnetConst.BACNET_ARRAY_ALL)
                propertyReference.application_data = bacutility.tobyteArray(list);
            else if (propertyReference.propertyArrayIndex == 0)
                propertyReference.application_data = bacdcode.encode_application_unsigned((uint)list.Count);
            else if (propertyReference.propertyArrayIndex <= list.Count)
                propertyReference.application_data = list[(int)propertyReference.propertyArrayIndex - 1];
            else
                return objutility.setError(propertyReference, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_INVALID_ARRAY_INDEX);
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        /// <summary>
        /// Encodes one property value into propertyReference.application_data and returns OK, or
        /// records an error on the reference.
        /// </summary>
        public BACNET_DECODE_STATUS Device_Read_Object(BACnet_Property_Reference propertyReference)
        {
            byte[] data;
            switch (propertyReference.propertyIdentifier)
            {
                case BACNET_PROPERTY_ID.PROP_OBJECT_LIST:
                    return RP_PROP_OBJECT_LIST(propertyReference);
                case BACNET_PROPERTY_ID.PROP_OBJECT_IDENTIFIER:
                    data = bacdcode.encode_application_object_id(BACNET_OBJECT_TYPE.OBJECT_DEVICE, DeviceInstance); break;
                case BACNET_PROPERTY_ID.PROP_OBJECT_NAME:
                    data = bacstr.Encode(BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8, ObjectName); break;
                case BACNET_PROPERTY_ID.PROP_OBJECT_TYPE:
                    data = bacdcode.encode_application_enumerated((uint)BACNET_OBJECT_TYPE.OBJECT_DEVICE); break;
                case BACNET_PROPERTY_ID.PROP_DESCRIPTION:
                    data = bacstr.Encode(BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8, Description); break;
                case BACNET_PROPERTY_ID.PROP_SYSTEM_STATUS:
                    data = bacdcode.encode_application_enumerated((uint)BACNET_DEVICE_STATUS.STATUS_OPERATIONAL); break;
                case BACNET_PROPERTY_ID.PROP_VENDOR_NAME:
                    data = bacstr.Encode(BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8, VendorName); break;
                case BACNET_PROPERTY_ID.PROP_VENDOR_IDENTIFIER:
                    data = bacdcode.encode_application_unsigned(VendorID); break;
                case BACNET_PROPERTY_ID.PROP_MODEL_NAME:
                    data = bacstr.Encode(BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8, ModelName); break;
                case BACNET_PROPERTY_ID.PROP_FIRMWARE_REVISION:
                    data = bacstr.Encode(BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8, FirmwareRevision); break;
                case BACNET_PROPERTY_ID.PROP_APPLICATION_SOFTWARE_VERSION:
                    data = bacstr.Encode(BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8, ApplicationSoftwareVersion); break;
                case BACNET_PROPERTY_ID.PROP_PROTOCOL_VERSION:
                    data = bacdcode.encode_application_unsigned(1); break;
                case BACNET_PROPERTY_ID.PROP_PROTOCOL_REVISION:
                    // Protocol version and revision are fixed constants, not fields.
                    data = bacdcode.encode_application_unsigned(14); break;
                case BACNET_PROPERTY_ID.PROP_PROTOCOL_SERVICES_SUPPORTED:
                    // Only the listed services are set; the trailing argument hands the encoder a
                    // length of getEventInformation + 1 so positions up to getEventInformation are
                    // covered.
                    data = bacdcode.encode_application_bitstring(BitString(
                        (int)BACnetEnumBitstring.BACnetServicesSupported.readProperty, (int)BACnetEnumBitstring.BACnetServicesSupported.readPropertyMultiple,
                        (int)BACnetEnumBitstring.BACnetServicesSupported.writeProperty, (int)BACnetEnumBitstring.BACnetServicesSupported.i_Am,
                        (int)BACnetEnumBitstring.BACnetServicesSupported.i_Have, (int)BACnetEnumBitstring.BACnetServicesSupported.timeSynchronization,
                        (int)BACnetEnumBitstring.BACnetServicesSupported.who_Has, (int)BACnetEnumBitstring.BACnetServicesSupported.who_Is),
                        (byte)(BACnetEnumBitstring.BACnetServicesSupported.getEventInformation + 1)); break;
                case BACNET_PROPERTY_ID.PROP_PROTOCOL_OBJECT_TYPES_SUPPORTED:
                    // Only AV, BV and Device are flagged; the trailing 54 is the length handed to
                    // the encoder for this bitstring.
                    data = bacdcode.encode_application_bitstring(BitString((int)BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE,
                        (int)BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE, (int)BACNET_OBJECT_TYPE.OBJECT_DEVICE), 54); break;
                case BACNET_PROPERTY_ID.PROP_MAX_APDU_LENGTH_ACCEPTED:
                    data = bacdcode.encode_application_unsigned((uint)MAX_APDU); break;
                case BACNET_PROPERTY_ID.PROP_SEGMENTATION_SUPPORTED:
                    data = bacdcode.encode_application_enumerated((uint)segmentationSupported); break;
                case BACNET_PROPERTY_ID.PROP_APDU_TIMEOUT:
                    data = bacdcode.encode_application_unsigned(ApduTimeout); break;
                case BACNET_PROPERTY_ID.PROP_NUMBER_OF_APDU_RETRIES:
                    data = bacdcode.encode_application_unsigned(ApduRetry); break;
                case BACNET_PROPERTY_ID.PROP_DATABASE_REVISION:
                    // Database revision is always reported as 0.
                    data = bacdcode.encode_application_unsigned(0); break;
                case BACNET_PROPERTY_ID.PROP_DEVICE_ADDRESS_BINDING:
                    // Address binding is returned as zero bytes of content rather than an error.
                    data = new byte[0]; break;
                case BACNET_PROPERTY_ID.PROP_LOCAL_DATE:
                    // Date and time are encoded on each read, not stored in a field.
                    data = bacdcode.encode_application_date(); break;
                case BACNET_PROPERTY_ID.PROP_LOCAL_TIME:
                    data = bacdcode.encode_application_time(); break;
                default:
                    return objutility.setError(propertyReference, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_PROPERTY);
            }
            // Reached by every case except the object list and unknown properties, which set their
            // own result.
            propertyReference.application_data = data;
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        /// <summary>
        /// 萬用的 instance 4194303 也指本機，回覆時帶本機的 instance
        /// </summary>
        private bool isMe(BACnet_Read_Access_Data rpdata)
        {
            // Side effect: the wildcard instance is overwritten in rpdata, so any reply built from
            // it carries this device's real instance.
            if (rpdata.object_type == BACNET_OBJECT_TYPE.OBJECT_DEVICE && rpdata.object_instance == BACnetObjectCenter.BACNET_MAX_INSTANCE)
                rpdata.object_instance = DeviceInstance;
            return rpdata.object_type == BACNET_OBJECT_TYPE.OBJECT_DEVICE && rpdata.object_instance == DeviceInstance;
        }

        public BACNET_DECODE_STATUS RP_Device_Read_Object(BACnet_Read_Access_Data rpdata)
        {
            // ReadProperty answers only the first property reference; an empty list is reported as
            // an unrecognized service, not a property error.
            if (rpdata.listOfProperties.Count == 0)
                return BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;
            if (!isMe(rpdata))
                return objutility.setError(rpdata.listOfProperties[0], BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);
            return Device_Read_Object(rpdata.listOfProperties[0]);
        }

        public BACNET_DECODE_STATUS RPM_Device_Read_Object(BACnet_Read_Access_Data rpdata)
        {
            // Each property gets its own result or error on its reference, and the method returns
            // OK even when every property failed.
            for (int i = 0; i < rpdata.listOfProperties.Count; i++)
            {
                if (isMe(rpdata))
                    Device_Read_Object(rpdata.listOfProperties[i]);
                else
                    objutility.setError(rpdata.listOfProperties[i], BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);
            }
            return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        /// <summary>
        /// Writes decode straight into the fields through ref, so a successful write changes what
        /// later reads report.
        /// </summary>
        public BACNET_DECODE_STATUS WP_Device_Write_Object(BACnet_Read_Access_Data rpdata)
        {
            if (rpdata.listOfProperties.Count == 0)
                return BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;
            BACnet_Property_Reference propertyReference = rpdata.listOfProperties[0];
            if (!isMe(rpdata))
                return objutility.setError(propertyReference, BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);
            // Only Object_Name, Description and Number_Of_APDU_Retries can be written; the retries
            // decode is passed a range of 0 to 0xFF.
            switch (propertyReference.propertyIdentifier)
            {
                case BACNET_PROPERTY_ID.PROP_OBJECT_NAME:
                    return BACnet_Application_Data_Value.toDecode(propertyReference, ref this.ObjectName);
                case BACNET_PROPERTY_ID.PROP_DESCRIPTION:
                    return BACnet_Application_Data_Value.toDecode(propertyReference, ref this.Description);
                case BACNET_PROPERTY_ID.PROP_NUMBER_OF_APDU_RETRIES:
                    return BACnet_Application_Data_Value.toDecode(propertyReference, ref this.ApduRetry, 0, 0xFF);
                default:
                    // Properties the Device object lists as its own are refused with
                    // write-access-denied; any other property is unknown.
                    if (Array.IndexOf(BACnetObjectPropertyList.Obj_Device, propertyReference.propertyIdentifier) >= 0)
                        return objutility.setError(propertyReference, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_WRITE_ACCESS_DENIED);
                    return objutility.setError(propertyReference, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_PROPERTY);
            }
        }
    }
}
