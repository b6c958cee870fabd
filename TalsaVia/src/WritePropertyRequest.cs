/*
 * Encodes and decodes a BACnet WriteProperty confirmed request for one property, held in
 * BACnetReadAccessData.listOfProperties[0]. Encode builds the outgoing APDU from that entry plus
 * writePriority. toDecode parses an incoming request into a fresh entry, copies the raw value
 * bytes, and then passes the entry to objutility.WP_Write_Object through AckRP. Decode failures
 * are recorded in the entry's error_code, not through a parameter.
 */
using System;
using System.Collections.Generic;

namespace TalsaVia
{
    /// <remarks>
    /// WriteProperty request
    /// WriteProperty.request ::= SEQUENCE {
    /// objectIdentifier BACnetObjectIdentifier,
    /// propertyIdentifier [1] BACnetPropertyIdentifier,
    /// propertyArrayIndex [2] Unsigned OPTIONAL,
    /// --used only with array datatypes:
    ///  --0 means the whole array is written
    ///  --if the array is zero-based,1 refers to the first element, 2 to the
    ///  --second,etc.
    /// -- if the array is 1-based, zero is not valid for writing
    /// -- if the datatype is not an array, this parameter shoule be omitted
    /// propertyValue [3] ABSTRACT-SYNTAX.&TYPE,
    /// priority [4] Unsigned (1..16) OPTIONAL
    /// -- used only when the property being written is commandable
    /// -- the value 1 is the highest priority,16 the lowest
    /// -- if omitted,the request is performed at priority 16
    /// }
    /// </remarks>
    public class WritePropertyRequest : BACnetConfirmedRequestPDU
    {
        /// <summary>
        /// Write target. Encode, toDecode and AckRP use only its first property reference.
        /// </summary>
        public BACnet_Read_Access_Data BACnetReadAccessData;
        /// <summary>
        /// Priority sent as context [4] when nonzero; 0 means no priority is sent.
        /// </summary>
        public byte writePriority;

        public WritePropertyRequest()
            : base(BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY)
        {

        }
        /// <summary>
        /// Encode fills this from bacutility.InvokeId while it is 0 and keeps it for later encodes.
        /// </summary>
        public byte invoke_id = 0;

        public override byte[] Encode
        {
            get
            {
                // Returns null when there is no target or no property. The output is a 4-byte
                // confirmed-request header, a [0] object id, a [1] property id, an optional [2]
                // array index, the [3] value bracket and an optional [4] priority.
                if (BACnetReadAccessData != null && BACnetReadAccessData.listOfProperties.Count > 0)
                {
                    if (invoke_id == 0) invoke_id = bacutility.InvokeId;
                      
                    List<byte[]> temp = new List<byte[]>();
                    byte[] tmpByte = new byte[4];
                    tmpByte[0] = (byte)0x00;
                    tmpByte[1] = bacdcode.encode_max_segs_max_apdu((byte)0, BACnetObjectCenter.myDevice.MAX_APDU);
                    tmpByte[2] = invoke_id;
                    tmpByte[3] = (byte)BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_WRITE_PROPERTY;
                    temp.Add(tmpByte);
                    // An object type above 1023 leaves out the object identifier, and a property
                    // identifier above 4194303 leaves out the property field.
                    if ((int)BACnetReadAccessData.object_type <= 1023)
                    {
                        temp.Add(bacdcode.encode_context_object_id(0, BACnetReadAccessData.object_type, BACnetReadAccessData.object_instance));
                    }
                    if ((int)BACnetReadAccessData.listOfProperties[0].propertyIdentifier <= 4194303)
                    {
                        temp.Add(bacdcode.encode_context_enumerated(1, (uint)BACnetReadAccessData.listOfProperties[0].propertyIdentifier));
                    }
                    // uint.MaxValue marks "no array index"; it is the same value toDecode stores
                    // when the request carries no [2] tag.
                    if (BACnetReadAccessData.listOfProperties[0].propertyArrayIndex != uint.MaxValue)
                    {
                        if (writePriority == 0)
                        {
                            temp.Add(bacdcode.encode_context_unsigned(2,BACnetReadAccessData.listOfProperties[0].propertyArrayIndex));
                        }
                    }

                    temp.Add(bacdcode.encode_opening_tag(3));
                    // When there is no application data, the bytes from
                    // bacutility.tobyteArray((byte)0) are placed inside the [3] bracket instead.
                    if (BACnetReadAccessData.listOfProperties[0].application_data == null)
                    {
                        temp.Add(bacutility.tobyteArray((byte)0));
                    }
                    else
                    {
                        temp.Add(BACnetReadAccessData.listOfProperties[0].application_data);
                    }
                    temp.Add(bacdcode.encode_closing_tag(3));
                    if (writePriority != 0)
                    {
                        temp.Add(bacdcode.encode_context_unsigned(4, writePriority));
                    }
                    return bacutility.tobyteArray(temp);
                }
                return null;
            }
        }
        /// <summary>
        /// Hands the decoded write to objutility.WP_Write_Object and returns its status, or
        /// UNRECOGNIZED_SERVICE when there is no property reference.
        /// </summary>
        BACnetEnums.BACNET_DECODE_STATUS AckRP()
        {
            if (BACnetReadAccessData.listOfProperties.Count > 0)
            {
                return objutility.WP_Write_Object(BACnetReadAccessData);
            }
            return BACnetEnums.BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;
        }
        public BACnetEnums.BACNET_DECODE_STATUS toDecode(byte[] apdu, ref int pos)
        {
            int Index = 0;
            byte tag_number = 0;
            uint len_value = 0;
            ushort decoded_value = 0;
            uint decode_enum = 0;
            uint arrayindex = 0;
            // Each call starts a fresh entry. Every step below, error paths included, writes to
            // listOfProperties[0], so that reference must exist.
            BACnetReadAccessData = new BACnet_Read_Access_Data(1);

            if (apdu != null && apdu.Length > pos)
            {
                if (!bacdcode.decode_is_context_tag(apdu, 0, pos))
                {
                    BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_MISSING_REQUIRED_PARAMETER;
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                }
                // Index is 1 here, so pos steps over the one-octet context tag [0] before
                // decode_object_id, which returns the octets it used.
                Index++;
                pos = pos + Index;
                Index = bacdcode.decode_object_id(apdu, ref decoded_value, ref BACnetReadAccessData.object_instance, pos);
                BACnetReadAccessData.object_type = (BACnetEnums.BACNET_OBJECT_TYPE)decoded_value;
                
                pos = pos + Index;
                Index = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                if (tag_number != 1)
                {
                    BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                }
                pos = pos + Index;
                Index = bacdcode.decode_enumerated(apdu, len_value, ref decode_enum, pos);
                BACnetReadAccessData.listOfProperties[0].propertyIdentifier = (BACnetEnums.BACNET_PROPERTY_ID)decode_enum;
                pos = pos + Index;
                // This header is consumed only when it is tag [2]. Otherwise pos stays where it
                // is, still pointing at opening tag [3] for the check that follows.
                Index = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                if (tag_number == 2 && pos < apdu.Length)
                {
                    pos = pos + Index;
                    Index = bacdcode.decode_unsigned(apdu, len_value, ref arrayindex, pos);
                    BACnetReadAccessData.listOfProperties[0].propertyArrayIndex = arrayindex;
                    pos = pos + Index;
                }
                else
                {
                    BACnetReadAccessData.listOfProperties[0].propertyArrayIndex = uint.MaxValue;
                }

                if (!bacdcode.decode_is_opening_tag_number(apdu, 3, pos))
                {
                    BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                }

                // bacapp_data_len is called with pos on the opening tag [3] and gives the value
                // length. The length must be positive and leave room for that tag: with
                // apdu.Length 20 and pos 12, at most 7 bytes are accepted. The copy starts one
                // octet past the opening tag and leaves pos just after the value.
                int len = bacapp.bacapp_data_len(apdu, (ushort)(apdu.Length - pos), BACnetReadAccessData.listOfProperties[0].propertyIdentifier, pos);
                if (len > 0 && len <= apdu.Length - pos - 1)
                {
                    pos = pos + 1;
                    byte[] tmpByte = new byte[len];
                    for (int i = 0; i < len; i++)
                    {
                        tmpByte[i] = apdu[pos++];
                    }
                    BACnetReadAccessData.listOfProperties[0].application_data = tmpByte;
                }
                else
                {
                    BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                }
            }
            else
            {
                // A null apdu, or pos already at its end, is a missing required parameter.
                BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_MISSING_REQUIRED_PARAMETER;
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
            }
            return AckRP();
        }

        /// <summary>
        /// Debug text built from the entry's own Message.
        /// </summary>
        public override string Message
        {
            get
            {
                if (BACnetReadAccessData == null)
                {
                    return "\nWrite Property : null";
                }
                else
                {
                    return "\nWrite Property : " + BACnetReadAccessData.Message;
                }
            }
        }
    }
}
