/*
 * Decodes BACnet tagged values inside a property reference buffer. Context tag numbers are mapped
 * to an application data type per property, and that type decides how many value bytes follow a
 * tag header. bacapp_decode_application_data and bacapp_decode_context_data each copy one encoded
 * value, header included, into application_data and move the caller's position past it.
 * bacapp_data_len walks the elements between an opening tag and its matching closing tag to size a
 * constructed value without moving the caller's position. Failures show up as false from the copy
 * methods and -1 from bacapp_data_len.
 */
using System;

namespace TalsaVia
{
    public static class bacapp
    {

        /// <summary>
        /// 返回context的tag_number类型
        /// </summary>
        /// <param name="property"></param>
        /// <param name="tag_number"></param>
        /// <returns></returns>
        private static BACnetEnums.BACNET_APPLICATION_TAG bacapp_context_tag_type(
    BACnetEnums.BACNET_PROPERTY_ID property,
    byte tag_number)
        {
            // MAX_BACNET_APPLICATION_TAG is the result for any property or tag number not listed
            // below; callers treat it, like any value of 16 or more, as an unknown type.
            BACnetEnums.BACNET_APPLICATION_TAG btag = BACnetEnums.BACNET_APPLICATION_TAG.MAX_BACNET_APPLICATION_TAG;
            switch (property)
            {
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_ACTUAL_SHED_LEVEL:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_EXPECTED_SHED_LEVEL:
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_REQUESTED_SHED_LEVEL:
                    switch (tag_number)
                    {
                        // For the three shed-level properties, tags 0 and 1 decode as unsigned and
                        // tag 2 as real; other tag numbers stay unknown.
                        case 0:
                        case 1:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT;
                            break;
                        case 2:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL;
                            break;
                    }
                    break;
                // For PROP_ACTION, tags 0 and 1 are object identifiers, 2 enumerated, 3, 5 and 6
                // unsigned, 7 and 8 boolean; tag 4 and numbers above 8 stay unknown.
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_ACTION:
                    switch (tag_number)
                    {
                        case 0:
                        case 1:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID;
                            break;  
                        case 2:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED;
                            break;
                        case 3:
                        case 5:
                        case 6:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT;
                            break;
                        case 7:
                        case 8:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN;
                            break;
                    }
                    break;
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_LIST_OF_GROUP_MEMBERS:
                    switch (tag_number)
                    {
                        case 0:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID;
                            break;
                    }
                    break;
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_EXCEPTION_SCHEDULE:
                    switch (tag_number)
                    {
                        // Tag 0 leaves the result unknown, as does any tag number other than 1 and
                        // 3.
                        case 0:
                            break;
                        case 1:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID;
                            break;
                        case 3:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT;
                            break;
                    }
                    break;
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_LOG_DEVICE_OBJECT_PROPERTY:
                    switch (tag_number)
                    {
                        case 0:
                        case 3:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID;
                            break;
                        case 1:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED;
                            break;
                        case 2:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT;
                            break;
                    }
                    break;
                case BACnetEnums.BACNET_PROPERTY_ID.PROP_SUBORDINATE_LIST:
                    switch (tag_number)
                    {
                        case 0:
                        case 1:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID;
                            break;
                    }
                    break;

                case BACnetEnums.BACNET_PROPERTY_ID.PROP_RECIPIENT_LIST:
                    switch (tag_number)
                    {
                        case 0:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID;
                            break;
                    }
                    break;
                case
                    BACnetEnums.BACNET_PROPERTY_ID.PROP_ACTIVE_COV_SUBSCRIPTIONS:
                    switch (tag_number)
                    {
                        // Tags 0 and 1 stay unknown; only tags 2 to 4 get a primitive type.
                        case 0:
                            break;
                        case 1:
                            break;
                        case 2:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN;
                            break;
                        case 3:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT;
                            break;
                        case 4:
                            btag = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL;
                            break;
                    }
                    break;
            }

            return btag;
        }
        /// <summary>
        /// 解析property_refernence 里面的 application data
        /// </summary>
        /// <param name="apdu"></param>
        /// <param name="prop_ref"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        //这个函数值解析application_data
        public static bool bacapp_decode_application_data
            (byte[] apdu, ref BACnet_Property_Reference prop_ref, ref int pos)
        {
            // len accumulates header plus value bytes and is the amount pos finally advances by.
            int len = 0;
            int tag_len = 0;
            int value_len = 0;
            byte tag_number = 0;
            UInt32 lenAndValueType = 0;
            BACnetEnums.BACNET_APPLICATION_TAG btag = BACnetEnums.BACNET_APPLICATION_TAG.MAX_BACNET_APPLICATION_TAG;


            // A context-specific tag at pos is not handled here: the method returns true with pos
            // and application_data unchanged.
            if (!bacdcode.IS_CONTEXT_SPECIFIC(apdu, pos))
            {
                tag_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref lenAndValueType, pos);
                if (tag_len > 0)
                {
                    len += tag_len;
                    // Only application tag numbers 0 to 15 are valid types; a larger number keeps
                    // the unknown sentinel and the value is rejected below.
                    if (tag_number < 16) btag = (BACnetEnums.BACNET_APPLICATION_TAG)tag_number;
                    //与bacapp_decode_context_data 大同小异 转向bacapp_decode_data
                    value_len = BACnet_Application_Data_Value.bacapp_decode_data(apdu, btag, lenAndValueType, pos + len);
                    if (btag != BACnetEnums.BACNET_APPLICATION_TAG.MAX_BACNET_APPLICATION_TAG)
                    {
                        len += value_len;
                        // Rejects a negative value length or a header plus value that runs past
                        // the end of the buffer.
                        if (value_len < 0 || len > apdu.Length - pos)
                        {
                            return false;
                        }
                        // The stored bytes include the tag header, so application_data holds a
                        // complete tagged value, not just its content bytes.
                        prop_ref.application_data = new byte[len];
                        for (int i = 0; i < len && (i + pos) < apdu.Length; i++)
                        {
                            prop_ref.application_data[i] = apdu[pos + i];
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // A header that fails to decode yields null data, and pos is not moved because
                    // len is still 0.
                    prop_ref.application_data = null;
                }
            }
            pos += len;

            return true;
        }


        /// <summary>
        /// 根据type判断len 和value 占用多占空间 
        /// </summary>
        /// <param name="tag_data_type"></param>
        /// <param name="len_value_type"></param>
        /// <returns>0数据类型错误</returns>
        private static int bacapp_decode_data_len(byte tag_data_type, UInt32 len_value_type)
        {
            // Returns the value byte count that follows a tag header. NULL and BOOLEAN count as 0
            // bytes after the header; for the other listed types the length field is the byte
            // count, e.g. a REAL with length field 4 gives 4. Types 16 and above, or unlisted
            // ones, give 0.
            int len = 0;
            //determine length of the data
            if (tag_data_type < 16)
            {
                switch ((BACnetEnums.BACNET_APPLICATION_TAG)tag_data_type)
                {
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_NULL:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN:
                        break;
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DOUBLE:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OCTET_STRING:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DATE:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_TIME:
                    case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID:
                        len = (int)len_value_type;
                        break;
                    default:
                        break;
                }
            }

            return len;
        }

        /// <summary>
        /// read context data value length
        /// </summary>
        /// <param name="apdu"></param>
        /// <param name="max_apdu_len"></param>
        /// <param name="property"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        private static int bacapp_decode_context_data_len(byte[] apdu, ushort max_apdu_len, BACnetEnums.BACNET_PROPERTY_ID property, int pos)
        {
            // Returns header plus value length of a context-tagged element, or 0 when apdu is
            // null, pos does not hold a context tag, or the header does not decode.
            int len = 0;
            int value_len = 0;
            int tag_len = 0;
            byte tag_number = 0;
            byte typeOfContext = 0;
            UInt32 lenAndValueType = 0;
            

            if (apdu != null && bacdcode.IS_CONTEXT_SPECIFIC(apdu, pos))
            {
                tag_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref lenAndValueType, pos);
                if (tag_len > 0)
                {
                    len = tag_len;
                    typeOfContext = (byte)bacapp_context_tag_type(property, tag_number);
                    if (typeOfContext < 16) // 判断 type是不是小于16 也就是bacnet app layer 规范的数据
                    {
                        value_len = bacapp_decode_data_len(typeOfContext, lenAndValueType);
                        len += value_len;
                    }
                    else
                    {
                        // For a tag number the property mapping does not know, the raw length
                        // field is taken as the content byte count.
                        len += (int)lenAndValueType;                       
                    }
                }
            }

            return len;
        }

        /// <summary>
        /// 同上
        /// </summary>
        /// <param name="apdu"></param>
        /// <param name="max_apdu_len"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        private static int bacapp_decode_application_data_len
            (byte[] apdu, uint max_apdu_len, int pos)
        {
            // Same as the context version but for application tags, where the tag number itself is
            // the data type; a context tag at pos or a null apdu gives 0.
            int len = 0;
            int value_len = 0;
            int tag_len = 0;
            byte tag_number = 0;
            UInt32 lenAndValueType = 0;

            if (apdu != null && !bacdcode.IS_CONTEXT_SPECIFIC(apdu, pos))
            {
                //get tag
                tag_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref lenAndValueType, pos);
                if (tag_len > 0)
                {
                    len = tag_len;
                    //forward
                    value_len = bacapp_decode_data_len(tag_number, lenAndValueType);
                    len += value_len;
                }
            }

            return len;
        }

        /// <summary>
        /// 解析超大property array data length
        /// </summary>
        /// <param name="apdu"></param>
        /// <param name="max_apdu_len"></param>
        /// <param name="property"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public static int bacapp_data_len
            (byte[] apdu, ushort max_apdu_len, BACnetEnums.BACNET_PROPERTY_ID property, int pos)
        {
            // Returns the byte count strictly between the opening tag at pos and its matching
            // closing tag, neither tag counted. Returns 0 when pos is not an opening tag, and -1
            // when an element has zero length or the walk reaches the end before closing. Example:
            // opening tag 3 (1 byte), a 2-byte unsigned and closing tag 3 in a 4-byte buffer give
            // 2.
            int len = 0;
            int tag_len = 0;            
            byte tag_number = 0;
            byte tag_number_last = 0;
            UInt32 len_value_type = 0;
            uint nest_level = 1;

            if (bacdcode.IS_OPENING_TAG(apdu, pos))
            {
                tag_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value_type, pos);
                pos += tag_len;   // 方法内的pos只是用于计算多长
                tag_number_last = tag_number;
                nest_level = 1;
                while (nest_level > 0)
                {
                    if (bacdcode.IS_OPENING_TAG(apdu, pos))
                    {
                        tag_len = bacdcode.decode_tag_number_and_value(
                            apdu, ref tag_number, ref len_value_type, pos); 
                        // Only an opening tag with the same number as the outer one deepens the
                        // nesting; other opening and closing tags are counted as ordinary bytes.
                        if (tag_number == tag_number_last) 
                        {
                            nest_level++;  
                        }

                    }
                    else if (bacdcode.IS_CLOSING_TAG(apdu, pos))
                    {

                        tag_len = bacdcode.decode_tag_number_and_value(
                            apdu, ref tag_number, ref len_value_type, pos);
                        if (tag_number == tag_number_last)
                        {
                            nest_level--;
                        }
                    }
                    else if (bacdcode.IS_CONTEXT_SPECIFIC(apdu, pos))
                    {
                        // Elements inside are sized by tag kind: context tags through the
                        // property's type mapping, application tags through their own tag number.
                        tag_len = bacapp_decode_context_data_len(
                            apdu, (ushort)(max_apdu_len - len), property, pos);
                    }
                    else
                    {
                        tag_len = bacapp_decode_application_data_len(apdu,
                            (uint)(max_apdu_len - len), pos);
                    }

                    // pos advances past every element including the final closing tag, but len
                    // only grows while still nested, so the matching closing tag is excluded from
                    // the result.
                    pos += tag_len;
                    if (nest_level > 0)
                    {
                        if (tag_len > 0)
                        {
                            len += tag_len;
                        }
                        else
                        {
                            // A zero length means the element could not be sized, and looping on
                            // it would never advance pos.
                            len = -1;
                            break;
                        }
                    }
                    // Running past the buffer, or reaching its exact end while a closing tag is
                    // still owed, marks the encoding as truncated.
                    if (pos > apdu.Length || (nest_level > 0 && pos == apdu.Length))
                    {
                        len = -1;
                        break;
                    }
                } 
            }
            return len;
        }


        /// <summary>
        /// context数据
        /// </summary>
        /// <param name="apdu"></param>
        /// <param name="prop_ref"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        // 解析出来的数据一次被放到对应的节点中
        public static bool bacapp_decode_context_data
            (byte[] apdu, ref BACnet_Property_Reference prop_ref, ref int pos)
        {
            // Copies one context-tagged value and advances pos past it, using the property's type
            // mapping to size it. Returns true without moving pos when pos does not hold a context
            // tag, its header does not decode, or it is a closing tag.
            int len = 0;
            int tag_len = 0;
            byte tag_number = 0;
            UInt32 lenvaluetype = 0; // 包含len value type 区间
            BACnetEnums.BACNET_APPLICATION_TAG type;

            if (bacdcode.IS_CONTEXT_SPECIFIC(apdu, pos))
            {
                tag_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref lenvaluetype, pos);
                if (tag_len > 0 && (pos <= apdu.Length) 
                    && !bacdcode.decode_is_closing_tag_number(apdu, tag_number, pos))
                {
                    type = bacapp_context_tag_type(prop_ref.propertyIdentifier, tag_number);
                    if ((int)type < 16)
                    {
                        // A NULL type has no content bytes: application_data is cleared and only
                        // the header is consumed.
                        if (type == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_NULL)
                        {
                            prop_ref.application_data = null;
                        }
                        else
                        {
                            len = BACnet_Application_Data_Value.bacapp_decode_data(apdu, type, lenvaluetype, pos + tag_len);
                            // The value must fit in what is left of the buffer after the header;
                            // otherwise the decode fails.
                            if (len >= 0 && len <= apdu.Length - pos - tag_len)
                            {
                                prop_ref.application_data = new byte[tag_len + len];
                                for (int i = 0; i < tag_len + len; i++)
                                {
                                    prop_ref.application_data[i] = apdu[pos + i];
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        // pos moves past header and value, so the next call starts at the
                        // following element.
                        pos += tag_len + len;

                    }
                    else if (lenvaluetype > 0)
                    {
                        // An unknown type with a nonzero length field is skipped by header plus
                        // that many bytes, leaving application_data as it was.
                        pos += tag_len + (int)lenvaluetype;
                    }
                    else
                    {
                        // An unknown type with no length cannot be skipped, so decoding stops with
                        // false.
                        return false;
                    }
                }
            }

            return true;
        }


    }
}
