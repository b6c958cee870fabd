/*
 * Converts between BACnet application-tagged bytes and values. Decoding works in stages: decode
 * reads the leading tag header, bacapp_decode_data puts the decoded value into one of the class's
 * static fields, and then Message or a toDecode overload reads those fields. Every result lives in
 * shared static state, so a decode and the read of its fields must run back to back, because the
 * next decode overwrites them. Encode goes the other way. It looks up the tag expected for the
 * property in BACnetPropertyTag and parses a user-entered string into that encoding.
 */
using System;
using System.Collections.Generic;
using BACnetEnums;

namespace TalsaVia
{
    /// <summary>
    /// BACnet Application data type
    /// </summary>
    public static class BACnet_Application_Data_Value
    {
        static bool context_specific = false;
        static byte context_tag = 0;
        /// <summary>
        /// Application tag of the most recent decode call; Message and every toDecode overload
        /// switch on it, so it must be set before they run.
        /// </summary>
        static BACnetEnums.BACNET_APPLICATION_TAG tag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_NULL;
        /// <summary>
        /// One field per value type; after a decode only the field matching tag holds the current
        /// value, while the others may still hold values from earlier calls.
        /// </summary>
        static bool typeBoolean = false;
        static uint typeUnsigned_Int = 0;
        static int typeSigned_Int = 0;
        static float typeReal = 0.0f;
        static double typeDouble = 0.0;
        static BACnet_Date typeDate = null;
        static BACnet_Time typeTime = null;
        static BACnetObjectIdentifier typeObject = null;
        /// <summary>
        /// Object identifiers that follow the first one in a run of identifiers; Message appends
        /// them after typeObject.
        /// </summary>
        static List<object> objs = new List<object>();
        static byte[] typeOctet_String = null;// Octet String
        static string typeCharacter_String = null;// Character String
        static bool[] typeBit_String = null;//Bit String
        static uint typeEnumerated = 0;

        /// <summary>
        /// Decodes the content of a value whose tag header was already read: len_value_type is the
        /// header's length/value field and pos points just past the header. Returns the number of
        /// content bytes consumed, or -1 on failure.
        /// </summary>
        public static int bacapp_decode_data(byte[] apdu, BACnetEnums.BACNET_APPLICATION_TAG tag_data_type, UInt32 len_value_type, int pos)
        {
            int len = 0;

            // Only the list and the Date, Time and Object fields are reset, because Message tests
            // exactly these for null to decide what to print.
            objs.Clear();
            typeDate = null;
            typeTime = null;
            typeObject = null;

            switch (tag_data_type)
            {
                // NULL has no content and returns 0 here, before the zero-length check below.
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_NULL:
                    len = 0;
                    return len;
                // A Boolean's value is carried in the header's length/value field itself, so no
                // bytes are read and len stays 0.
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN:
                    typeBoolean = bacdcode.decode_boolean(len_value_type);
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT:
                    len = bacdcode.decode_unsigned(apdu, len_value_type, ref typeUnsigned_Int, pos);
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT:
                    len = bacdcode.decode_signed(apdu, len_value_type, ref typeSigned_Int, pos);
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL:
                    len = bacreal.decode_real_safe(apdu, len_value_type, ref typeReal, pos);
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DOUBLE:
                    len = bacreal.decode_double_safe(apdu, len_value_type, ref typeDouble, pos);
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OCTET_STRING:
                    len = bacdcode.decode_octet_string(apdu, len_value_type, ref typeOctet_String, pos);
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING:
                    len = bacdcode.decode_character_string(apdu, len_value_type, ref typeCharacter_String, pos);
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING:
                    len = bacdcode.decode_bitstring(apdu, len_value_type, ref typeBit_String, pos);
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED:
                    len = bacdcode.decode_enumerated(apdu, len_value_type, ref typeEnumerated, pos);
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DATE:
                    len = BACnetDateTime.decodeDate(apdu, len_value_type, ref typeDate, pos);
                    // The date counts as paired with a time only when exactly five bytes remain
                    // after it and the first is 0xB4. The time is then decoded one byte further
                    // on, into typeTime. For example, with pos 1 and a 4-byte date, the array must
                    // be 10 bytes long with apdu[5] equal to 0xB4, and the time is decoded from
                    // offset 6. The returned len still covers only the date.
                    if (apdu.Length == (len + pos + 5) && apdu[len + pos] == 0xB4) // Date + Time
                    {
                        BACnetDateTime.decodeTime(apdu, len_value_type, ref typeTime, (int)pos + len + 1);
                    }
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_TIME:
                    len = BACnetDateTime.decodeTime(apdu, len_value_type, ref typeTime, pos);
                    break;
                case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID:
                    UInt16 type = 0;
                    uint instance = 0;
                    // Only a 4-byte object identifier is accepted; any other length returns -1
                    // without touching typeObject.
                    if(len_value_type == 4) // 객체 ID의 값
                    {
                        len = bacdcode.decode_object_id(apdu, ref type, ref instance, pos);
                        // Type numbers of 54 and above leave typeObject null, which Message prints
                        // as *OBJECT_ID.
                        if (type < 54)
                        {
                            typeObject = new BACnetObjectIdentifier((BACnetEnums.BACNET_OBJECT_TYPE)type, instance);
                        }
                        // pos is a local copy, so advancing it only steers the scan for further
                        // identifiers below.
                        pos += len;

                        // Collects more identifiers while at least five bytes remain, a tag byte
                        // plus a 4-byte value, and that byte is 0xC4. Each accepted identifier
                        // moves pos by 5. A zero length or a type of 54 or more ends the run.
                        // After the loop, len holds the length from the last decode_object_id
                        // call.
                        while((apdu.Length >= (pos + 5)) && apdu[pos] == 0xC4) // Object Identifier Tag : 1100 0100
                        {
                            len = bacdcode.decode_object_id(apdu, ref type, ref instance, pos + 1);
                            if (len > 0 && type < 54)
                            {
                                objs.Add(new BACnetObjectIdentifier((BACnetEnums.BACNET_OBJECT_TYPE)type, instance));
                                pos += len + 1;
                            }
                            else
                            {
                                break;
                            }
                        }

                    }
                    else
                    {
                        return -1;
                    }
                    break;
            }

            // Apart from NULL, Boolean and Octet String, a zero content length is treated as a
            // failed decode.
            if(len == 0 && tag_data_type != BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_NULL && tag_data_type != BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN && tag_data_type != BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OCTET_STRING)
            {
                return -1;
            }

            return len;
        }

        /// <summary>
        /// Builds one "name=value, " line per bit of the last decoded bit string. Names come from
        /// BACnetEnumBitstring for the property, and positions past the end of that list, or every
        /// position when the list is null, fall back to BitN. For example, three bits with two
        /// names give "A=True, \nB=False, \nBit2=True , \n". It returns an empty string when no
        /// bits were decoded.
        /// </summary>
        static string BistringMessgae(BACnetEnums.BACNET_PROPERTY_ID property)
        {
            string e = "";
            if(typeBit_String != null && typeBit_String.Length > 0)
            {
                string[] List = BACnetEnumBitstring.GetBitStringList(property);
                for (int i=0; i < typeBit_String.Length; i++)
                {
                    if (List != null && i < List.Length)
                    {
                        e += bacutility.EnumName(List[i]) + "=" + typeBit_String[i].ToString() + ", \n";
                    }
                    else
                    {
                        e += "Bit" + i.ToString() + "=" + typeBit_String[i].ToString() + " , \n";
                    }
                }
            }
            return e;
        }


        /// <summary>
        /// The name lookup depends on the property, because the same number maps to different names
        /// for different properties.
        /// </summary>
        static string EnumeratedMessage(uint EnumUint, BACnetEnums.BACNET_PROPERTY_ID property)
        {
            return BACnetEnumBitstring.GetEnumName(property, EnumUint);
        }


        /// <summary>
        /// Formats the shared decoded value for display according to tag. A status other than OK
        /// becomes "" for Empty, "Null" for Null, and "*Error" for Error.
        /// </summary>
        static string Message(DataStatus status, BACnetEnums.BACNET_PROPERTY_ID property)
        {
            if (status == DataStatus.OK)
            {
                switch (tag)
                {
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL:
                        return typeReal.ToString("G");
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT:
                        return typeSigned_Int.ToString();
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT:
                        return typeUnsigned_Int.ToString();
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN:
                        return typeBoolean.ToString();
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING:
                        return typeCharacter_String;
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_TIME:
                        if (typeTime != null)
                            return typeTime.Message;
                        else
                            return "null";
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DATE:
                        if(typeDate != null)
                        {
                            // A date decoded together with its trailing time prints both,
                            // separated by a space.
                            if (typeTime != null)
                                return typeDate.Message + " " + typeTime.Message;
                            else
                                return typeDate.Message;
                        }
                        else
                            return "null";
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID:
                        if (typeObject != null)
                        {
                            string Result = typeObject.Message;
                            // An exception while appending the extra identifiers is swallowed, and
                            // the text built so far is returned.
                            try
                            {
                                foreach(BACnetObjectIdentifier value in objs)
                                {
                                    Result += "\n" + value.Message;
                                }
                            }
                            catch
                            {
                               
                            }
                            return Result;
                        }
                        else
                            return "*OBJECT_ID";
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED:
                        return EnumeratedMessage(typeEnumerated, property);
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING:
                        return BistringMessgae(property);
                    case BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DOUBLE:
                        return typeDouble.ToString("G");
                    // Types without a formatter, such as Octet String, print the tag name instead
                    // of the content.
                    default:
                        return tag.ToString();
                }
            }
            else if (status == DataStatus.Empty)
                return "";
            else if (status == DataStatus.Null)
                return "Null";
            else
                return "*" + status.ToString();
        }

        /// <summary>
        /// True only when Tag_ is the Option_Present_Value marker, the property is Present_Value,
        /// Priority_Array or Relinquish_Default, and the object is a binary input, output or value.
        /// </summary>
        public static bool IsBinaryPV(BACNET_OBJECT_TYPE type, BACnetEnums.BACNET_PROPERTY_ID property, BACnetEnums.BACNET_APPLICATION_TAG  Tag_) // is Binary Present Value
        {
            if (Tag_ == BACNET_APPLICATION_TAG.Option_Present_Value)
            {
                if (property == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE ||
                    property == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY ||
                    property == BACnetEnums.BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT)
                {
                    return (type == BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ||
                            type == BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ||
                            type == BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE);
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as IsBinaryPV, but for analog input, output and value objects.
        /// </summary>
        public static bool IsAnalogPV(BACNET_OBJECT_TYPE type, BACnetEnums.BACNET_PROPERTY_ID property, BACnetEnums.BACNET_APPLICATION_TAG Tag_)
        {
            if(Tag_ == BACNET_APPLICATION_TAG.Option_Present_Value)
            {
                if (property == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE ||
                    property == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY ||
                    property == BACnetEnums.BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT)
                {
                    return (type == BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT ||
                            type == BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT ||
                            type == BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE);
                }
            }
            
            return false;
        }

        /// <summary>
        /// Same test as IsBinaryPV, but for multi-state input, output and value objects.
        /// </summary>
        public static bool IsMultiStatePV(BACNET_OBJECT_TYPE type, BACnetEnums.BACNET_PROPERTY_ID property, BACnetEnums.BACNET_APPLICATION_TAG Tag_)
        {
            if (Tag_ == BACNET_APPLICATION_TAG.Option_Present_Value)
            {
                if (property == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE ||
                    property == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY ||
                    property == BACnetEnums.BACNET_PROPERTY_ID.PROP_RELINQUISH_DEFAULT)
                {
                    return (type == BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT ||
                            type == BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT ||
                            type == BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_VALUE);
                }
            }
            
            return false;
        }

        /// <summary>
        /// Parses the text into the application encoding expected for the property. result is
        /// false, with a null return, when numeric text is required but not given, when the
        /// property number is outside the PropertyTag table, or when no branch matches. For
        /// example, "72.5" written to a property whose expected tag is REAL is encoded as the real
        /// 72.5.
        /// </summary>
        public static byte[] Encode(string value, BACNET_OBJECT_TYPE type, BACnetEnums.BACNET_PROPERTY_ID property, out bool result)
        {
            float TFvalue;
            // isNaN means the trimmed text did not parse as a float, not that it is a NaN value;
            // on failure TryParse leaves TFvalue at 0.
            bool isNaN = (!float.TryParse(value.Trim(), out TFvalue));

            if ((int)property < BACnetPropertyTag.PropertyTag.Length)
            {
                BACnetEnums.BACNET_APPLICATION_TAG tag = BACnetPropertyTag.PropertyTag[(int)property];
                if (isNaN && (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL ||
                              tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT ||
                              tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT ||
                              tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED))
                {
                    result = false;
                    return null;
                }
                result = true;
                if (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN)
                {
                    value = value.Trim().ToLower();
                    bool boolValue = false;
                    // Text "on", "active" or "true" gives true, and any number above 0.5 also
                    // gives true. For example, "0.7" becomes true, and "off" or "0.5" become
                    // false.
                    if (isNaN)
                        boolValue = (value == "on" || value == "active" || value == "true");
                    else
                        boolValue = (TFvalue > 0.5f);

                    return bacdcode.encode_application_boolean(boolValue);
                }
                else if (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT)
                {
                    // Negative numbers become 0. uint.TryParse runs first so whole-number text
                    // keeps its exact value; otherwise the float is truncated, so "12.9" encodes
                    // 12.
                    if (TFvalue < 0.0f)
                        TFvalue = 0.0f;

                    uint intValue;
                    if (!uint.TryParse(value.Trim(), out intValue))
                        intValue =(uint) TFvalue;
                    return bacdcode.encode_application_unsigned(intValue);
                }
                else if (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT)
                {
                    // Casting truncates toward zero, so "-3.7" encodes -3.
                    int intValue = (int)TFvalue;
                    return bacdcode.encode_application_signed(intValue);
                }
                else if (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL)
                {
                    return bacdcode.encode_application_real(TFvalue);
                }
                else if (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING)
                {
                    return bacdcode.encode_application_character_string(value);
                }
                else if (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED)
                {
                    // Negatives become 0 and fractions are truncated, so "2.9" encodes enumeration
                    // value 2.
                    if (TFvalue < 0.0f)
                        TFvalue = 0.0f;
                    uint intValue = (uint)TFvalue;
                    return bacdcode.encode_application_enumerated(intValue);
                }
                else
                {
                    // Reached for tags that none of the branches above handle, which includes the
                    // Option_Present_Value marker used by present-value style properties.
                    value = value.Trim().ToLower();
                    if (isNaN)
                    {
                        // Empty text or any prefix of "null" returns null while result stays true.
                        if (value == "" || value == "n" || value == "nu" || value == "nul" || value == "null")
                        {
                            return null;
                        }
                        else if (value == "on" || value == "active" || value == "true")
                        {
                            // Other non-numeric text leaves TFvalue at 0 from the failed parse.
                            TFvalue = 1.0f;
                        }
                    }

                    if (IsBinaryPV(type, property, tag))
                    {
                        // Clamped to the range 0 to 1 and then truncated, so "0.6" encodes 0,
                        // unlike the Boolean branch above where it would be true.
                        if (TFvalue < 0.0f)
                            TFvalue = 0.0f;
                        else if (TFvalue > 1.0f)
                            TFvalue = 1.0f;
                        uint intValue = (uint)TFvalue;
                        return bacdcode.encode_application_enumerated(intValue);
                    }
                    else if (IsAnalogPV(type, property, tag))
                    {
                        return bacdcode.encode_application_real(TFvalue);
                    }
                    else if (IsMultiStatePV(type, property, tag))
                    {
                        // Multi-state values are at least 1 and truncated, so "0" encodes 1 and
                        // "3.8" encodes 3.
                        if (TFvalue < 1.0f)
                            TFvalue = 1.0f;
                        uint intValue = (uint)TFvalue;
                        return bacdcode.encode_application_unsigned(intValue);
                    }
                }
            }
            // Reached when the property number is outside the table, or when the fallback branch
            // matches no binary, analog or multi-state present value.
            result = false;
            return null;
        }

        /// <summary>
        /// Accepts the property's data only if it decodes to a character string. Any other outcome
        /// is recorded on BPP through objutility.setError, whose status is returned. A wrong type
        /// gives INVALID_PARAMETER_DATA_TYPE, while a decode failure, a NULL value or missing data
        /// gives INVALID_TAG.
        /// </summary>
        public static BACnetEnums.BACNET_DECODE_STATUS toDecode(BACnet_Property_Reference BPP, ref string value)
        {
            byte[] apdu = BPP.application_data;
            BACnetEnums.BACNET_PROPERTY_ID property = BPP.propertyIdentifier;

            DataStatus status = decode(apdu, property);
            if (status == DataStatus.OK)
            {
                if (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING)
                {
                    value = typeCharacter_String;
                    return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
                }
                else
                {
                    return objutility.setError(BPP, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_INVALID_PARAMETER_DATA_TYPE);
                }
            }
            else
                return objutility.setError(BPP, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_INVALID_TAG);
        }

        /// <summary>
        /// Accepts only an enumerated value no greater than Max, with Max itself allowed. value is
        /// left unchanged on every error path.
        /// </summary>
        public static BACnetEnums.BACNET_DECODE_STATUS toDecode(BACnet_Property_Reference BPP, ref uint value, uint Max)
        {
            byte[] apdu = BPP.application_data;
            BACnetEnums.BACNET_PROPERTY_ID property = BPP.propertyIdentifier;

            DataStatus status = decode(apdu, property);
            if (status == DataStatus.OK)
            {
                if (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED)
                {
                    if (typeEnumerated > Max)
                    {
                        return objutility.setError(BPP, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_VALUE_OUT_OF_RANGE);
                    }
                    else
                    {
                        value = typeEnumerated;
                        return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
                    }
                }
                else
                {
                    return objutility.setError(BPP, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_INVALID_PARAMETER_DATA_TYPE);
                }
            }
            else
                return objutility.setError(BPP, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_INVALID_TAG);
        }

        /// <summary>
        /// Accepts only a REAL; no range check is made.
        /// </summary>
        public static BACnetEnums.BACNET_DECODE_STATUS toDecode(BACnet_Property_Reference BPP, ref float value)
        {
            byte[] apdu = BPP.application_data;
            BACnetEnums.BACNET_PROPERTY_ID property = BPP.propertyIdentifier;

            DataStatus status = decode(apdu, property);
            if (status == DataStatus.OK)
            {
                if (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL)
                {
                    value = typeReal;
                    return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
                }
                else
                {
                    return objutility.setError(BPP, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_INVALID_PARAMETER_DATA_TYPE);
                }
            }
            else
                return objutility.setError(BPP, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_INVALID_TAG);
        }

        /// <summary>
        /// Accepts only an unsigned value from Min to Max inclusive. For example, with Min 1 and
        /// Max 16, a value of 17 gives VALUE_OUT_OF_RANGE.
        /// </summary>
        public static BACnetEnums.BACNET_DECODE_STATUS toDecode(BACnet_Property_Reference BPP, ref uint value, uint Min, uint Max)
        {
            byte[] apdu = BPP.application_data;
            BACnetEnums.BACNET_PROPERTY_ID property = BPP.propertyIdentifier;

            DataStatus status = decode(apdu, property);
            if (status == DataStatus.OK)
            {
                if (tag == BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT)
                {
                    if (typeUnsigned_Int < Min || typeUnsigned_Int > Max)
                    {
                        return objutility.setError(BPP, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_VALUE_OUT_OF_RANGE);
                    }
                    else
                    {
                        value = typeUnsigned_Int;
                        return BACNET_DECODE_STATUS.BACNET_STATUS_OK;
                    }
                }
                else
                {
                    return objutility.setError(BPP, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_INVALID_PARAMETER_DATA_TYPE);
                }
            }
            else
                return objutility.setError(BPP, BACNET_ERROR_CLASS.ERROR_CLASS_PROPERTY, BACNET_ERROR_CODE.ERROR_CODE_INVALID_TAG);
        }
        /// <summary>
        /// Reads the tag header at offset 0, stores the application tag in the shared tag field,
        /// and decodes the content that starts right after the header. Returns Empty for null input
        /// and Null for the NULL tag. It returns Error when the header cannot be read, when the tag
        /// number is 16 or more, or when the content fails to decode.
        /// </summary>
        private static DataStatus decode(byte[] apdu, BACnetEnums.BACNET_PROPERTY_ID property)
        {
            int len = 0;
            int apdu_len = 0;
            byte tag_number = 0;
            uint len_value_type = 0;
            DataStatus status = DataStatus.Error;

            if (apdu != null)
            {
                apdu_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value_type, 0);
                if (apdu_len > 0)
                {
                    len += apdu_len;
                    // Only tag numbers below 16 are cast to application tags; for other numbers
                    // the shared tag keeps its previous value.
                    if (tag_number < 16)
                    {
                        tag = (BACNET_APPLICATION_TAG)tag_number; // tag_number gives Data type
                        int result = bacapp_decode_data(apdu, tag, len_value_type, len);

                        if (result < 0)
                        {
                            status = DataStatus.Error;
                        }
                        else if (tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_NULL)
                        {
                            status = DataStatus.Null;
                        }
                        else
                            status = DataStatus.OK;

                    }
                    else
                    {
                        status = DataStatus.Error;
                    }
                }
            }
            else
            {
                status = DataStatus.Empty;
            }

            return status;
        }

        /// <summary>
        /// 속성값 해석
        /// </summary>
        /// <param name="apdu">속성값</param>
        /// <param name="property">속성</param>
        public static string Decode(byte[] apdu, BACnetEnums.BACNET_PROPERTY_ID property)
        {
            // For example, a REAL of 21.5 gives "21.5", null input gives "", and bytes that cannot
            // be decoded give "*Error".
            DataStatus status = decode(apdu, property);

            return Message(status, property);


        }

       
    }
    /// <summary>
    /// Outcome of decode: Null for a NULL tag, OK for a decoded value, Empty for null input, and
    /// Error otherwise.
    /// </summary>
    public enum DataStatus
    {
        Null, OK, Empty, Error
    }
}
