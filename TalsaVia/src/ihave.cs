/*
 * Encodes and decodes the BACnet I-Have unconfirmed service, which carries a device identifier, an
 * object identifier and an object name in that order. Encode appends the three application-tagged
 * fields after the base class's encoding. Decode reads them in the same order, advancing pos, and
 * on success registers the object with HaveObjects. Message formats the fields as a log line.
 */
using System;
using System.Collections.Generic;

namespace TalsaVia
{
    public class ihave : BACnetUnconfirmedRequestPDU
    {
        /// <summary>
        /// MAX_ASHRAE_OBJECT_TYPE, MaxValue and an empty name are the values until a constructor or
        /// Decode sets them. Decode writes the fields as it goes, so an early error can leave some
        /// fields filled.
        /// </summary>
        BACnetEnums.BACNET_OBJECT_TYPE object_Type = BACnetEnums.BACNET_OBJECT_TYPE.MAX_ASHRAE_OBJECT_TYPE;
        UInt32 object_Inst = UInt32.MaxValue;
        UInt32 device_Inst = UInt32.MaxValue;
        String object_name = "";

        public ihave()
            : base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_I_HAVE)
        {
        }

        public ihave(UInt32 deviceInst, BACnetEnums.BACNET_OBJECT_TYPE objectType, UInt32 objectInst, string objectName)
            : base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_I_HAVE)
        {
            device_Inst = deviceInst;
            object_Type = objectType;
            object_Inst = objectInst;
            object_name = objectName;
        }

        /* encode service */
        public override byte[] Encode
        {
            get
            {
                // The field order matches the order Decode expects.
                List<byte[]> buffer = new List<byte[]>();
                buffer.Add(base.Encode);
                buffer.Add(bacdcode.encode_application_object_id(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, device_Inst));
                buffer.Add(bacdcode.encode_application_object_id(object_Type, object_Inst));
                buffer.Add(bacdcode.encode_application_character_string(object_name));
                return bacutility.tobyteArray(buffer);
            }
        }

        /* decode service request only */
        public BACnetEnums.BACNET_DECODE_STATUS Decode(byte[] apdu, ref int pos)
        {
            // pos must point at the first field, after any header. It is passed by reference and
            // advanced past each field it reads.
            int len = 0;
            byte tag_number = 0;
            uint len_value_type = 0;
            UInt16 decoded_type = 0;

            if ((apdu != null) && (apdu.Length > pos))
            {
                len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value_type, pos);
                // Each field must carry the expected application tag, otherwise decoding stops
                // with an error.
                if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID)
                {
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                }
                pos += len;
                len = bacdcode.decode_object_id(apdu, ref decoded_type, ref device_Inst, pos);
                pos = pos + len;

                len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value_type, pos);
                if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID)
                {
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                }

                pos = pos + len;
                len = bacdcode.decode_object_id(apdu, ref decoded_type, ref object_Inst, pos);
                pos = pos + len;
                // Object types numbered 54 or higher are rejected, and by then pos has already
                // moved past the identifier.
                if (decoded_type < 54)
                {
                    object_Type = (BACnetEnums.BACNET_OBJECT_TYPE)decoded_type;
                }
                else
                {
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                }

                len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value_type, pos);
                if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING)
                {
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                }
                pos = pos + len;
                len = bacdcode.decode_character_string(apdu, len_value_type, ref object_name, pos);

                // The object is registered only when every field was read.
                HaveObjects.AddObject(device_Inst, object_Type, object_Inst, object_name);
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
            }

            // This is reached when apdu is null or pos is at or beyond its end.
            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
        }

        public override string Message
        {
            get
            {
                // Starts with a newline and gives the object type without its "OBJECT_" prefix,
                // followed by the quoted name.
                return "\nDevice[" + device_Inst.ToString() + "] I have : " + bacutility.EnumName(object_Type.ToString().Substring("OBJECT_".Length)) + "-" + object_Inst.ToString() + " \"" + object_name + "\"";
            }
        }
    }
}
