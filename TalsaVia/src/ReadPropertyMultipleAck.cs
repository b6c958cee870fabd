/*
 * Decodes a ReadPropertyMultiple complex ACK into a list of BACnet_Read_Access_Data, one per
 * object, each holding BACnet_Property_Reference entries. The outer loop of
 * rpm_ack_decode_service_request reads an object id and opening tag 1 through
 * rpm_ack_decode_object_id. The inner loop reads each property id and optional array index through
 * rpm_ack_decode_object_property, then either a value inside tags 4 or an error class and code
 * inside tags 5. All helpers share pos by ref. Once at least one object has been read, the whole
 * list goes to the transaction state machine under the invoke id.
 */
using System;
using System.Collections.Generic;


namespace TalsaVia
{
    public class ReadPropertyMultipleAck : BACnetComplexACKPDU
    {
        /// <summary>
        /// Objects are appended as they are decoded, and the list is not cleared between calls.
        /// </summary>
        public List<BACnet_Read_Access_Data> BACnetReadAccessDatas = new List<BACnet_Read_Access_Data>();

        public ReadPropertyMultipleAck() : base(BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROP_MULTIPLE) { }

        private static bool hasBytes(byte[] apdu, int pos, uint count)
        {
            // The long addition keeps pos + count from overflowing int. For example, with Length
            // 10 and pos 9, count 1 passes and count 2 fails.
            return pos >= 0 && (long)pos + count <= apdu.Length;
        }

        /** Decodes the object identifier portion of ReadPropertyMultiple-ACK header of BACnet communication
          * Start Tag :0, ObjectIdentifier
          */
        private bool rpm_ack_decode_object_id(byte[] apdu, ref BACnetEnums.BACNET_OBJECT_TYPE object_type, ref uint object_instance, ref int pos) {
            ushort objectType = 0;
            int len;

            // Context tag 0 is a one-octet header, followed by the 4-octet object identifier.
            if (!hasBytes(apdu, pos, 1) || !bacdcode.decode_is_context_tag(apdu, 0, pos))
                return false;
            pos++;
            if (!hasBytes(apdu, pos, 4))
                return false;
            len = bacdcode.decode_object_id(apdu, ref objectType, ref object_instance, pos);
            // A type at or above MAX_BACNET_OBJECT_TYPE fails the whole decode.
            if (objectType < (ushort)BACnetEnums.BACNET_OBJECT_TYPE.MAX_BACNET_OBJECT_TYPE)
                object_type = (BACnetEnums.BACNET_OBJECT_TYPE)objectType;
            else
                return false;
            // decode_is_opening_tag_number is required to check
            pos += len;
            if (!hasBytes(apdu, pos, 1) || !bacdcode.decode_is_opening_tag_number(apdu, 1, pos))
                return false;
            pos++;
            return true;
        }

        /** Decodes the property element portion of ReadPropertyMultiple-ACK header of BACnet communication.
          */
        private bool rpm_ack_decode_object_property(byte[] apdu, ref BACnetEnums.BACNET_PROPERTY_ID object_property, ref uint array_index, ref int pos) {
            int len;
            uint property = 0;
            byte tag_number=0;
            uint len_value_type=0;
            uint value = 0;

            if (!hasBytes(apdu, pos, 1) || !bacdcode.IS_CONTEXT_SPECIFIC(apdu, pos))
                return false;
            len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value_type, pos);
            // The property identifier must be context tag 2, and its content length is
            // bound-checked before decode_enumerated.
            if (tag_number != 2)
                return false;
            if (!hasBytes(apdu, pos + len, len_value_type))
                return false;
            pos += len;
            len = bacdcode.decode_enumerated(apdu, len_value_type, ref property, pos);
            object_property = (BACnetEnums.BACNET_PROPERTY_ID)property;
            // the standard permits not having array_index in case of "ALL" otherwise the response NACKS
            pos += len;

            // The array index is taken only when the next octet is a context tag that is not a
            // closing tag, the tag is 3, and its content is in range. Otherwise array_index
            // becomes uint.MaxValue and pos stays on that tag. An opening tag 4 for the value ends
            // up on this path and is left for the caller.
            if ((pos < apdu.Length) && bacdcode.IS_CONTEXT_SPECIFIC(apdu, pos) && !bacdcode.IS_CLOSING_TAG(apdu, pos)) {
                len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value_type, pos);
                if (tag_number == 3 && hasBytes(apdu, pos + len, len_value_type)) {
                    pos += len;
                    len = bacdcode.decode_unsigned(apdu, len_value_type, ref value, pos);
                    pos += len;
                    array_index = value;
                } else
                    array_index = uint.MaxValue;
            } else
                array_index = uint.MaxValue;    /* indicate the absence of array index */
            return true;
        }

        private bool rpm_ack_decode_service_request(byte[] apdu, ref int pos, byte invoke_id, BACnet_NPDU_Data BACnet_NPDU_Data) {
            byte tag_number = 0;
            int len = 0;
            BACnetEnums.BACNET_OBJECT_TYPE object_type = BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT;
            BACnetEnums.BACNET_PROPERTY_ID object_property = BACnetEnums.BACNET_PROPERTY_ID.PROP_DESCRIPTION;
            uint array_index = 0;
            uint uiVal = 0;
            uint uiVal2 = 0;
            uint uiVal3 = 0;
            // At least two octets must remain to start another object. The object's entry is added
            // before its properties, so a later failure leaves it partly filled.
            while (pos < apdu.Length - 1) {
                //Multiple : [Object Identifier][Open Tag <property Referances>][Abstract Sytax value (Context Tag)][Close Tag]...
                //objectID
                if (!rpm_ack_decode_object_id(apdu, ref object_type, ref uiVal2, ref pos))
                    return false;
                BACnet_Read_Access_Data data = new BACnet_Read_Access_Data();
                data.object_type = object_type;
                data.object_instance = uiVal2;
                BACnetReadAccessDatas.Add(data);
                // The loop ends by break when neither a property nor closing tag 1 is found. This
                // is how the next object returns control to the outer loop: its context tag 0 is
                // not tag 2, so property decoding fails, and it is not closing tag 1 either.
                while (pos < apdu.Length) {
                    if (rpm_ack_decode_object_property(apdu, ref object_property, ref array_index, ref pos)) {
                        // The reference is added before its value or error is read, and bacapp
                        // fills it through ref.
                        BACnet_Property_Reference prop = new BACnet_Property_Reference(object_property, array_index);
                        data.listOfProperties.Add(prop);
                        if (pos < apdu.Length) {
                            if (bacdcode.decode_is_opening_tag_number(apdu, 4, pos)) {
                                pos++;
                                if (!hasBytes(apdu, pos, 1))
                                    return false;
                                if (bacdcode.IS_CONTEXT_SPECIFIC(apdu, pos)) {
                                    // Context-tagged values go to bacapp_decode_context_data and
                                    // application-tagged ones to bacapp_decode_application_data. A
                                    // failure in either aborts the whole decode.
                                    if (!bacapp.bacapp_decode_context_data(apdu, ref prop, ref pos))
                                        return false;
                                } else if (!bacapp.bacapp_decode_application_data(apdu, ref prop, ref pos))
                                    return false;
                                // Closing tag 4 is consumed only when present.
                                if (hasBytes(apdu, pos, 1) && bacdcode.decode_is_closing_tag_number(apdu, 4, pos))
                                    pos++;
                            } else {
                                // A property followed by neither opening tag 4 nor opening tag 5
                                // ends this object's property loop.
                                if (!bacdcode.decode_is_opening_tag_number(apdu, 5, pos))
                                    break;
                                pos++;

                                if (!hasBytes(apdu, pos, 1))
                                    return false;
                                len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref uiVal, pos);
                                pos += len;
                                if (!hasBytes(apdu, pos, uiVal))
                                    return false;
                                len = bacdcode.decode_enumerated(apdu, uiVal, ref uiVal3, pos);
                                // An out-of-range error class is stored as MAX_BACNET_ERROR_CLASS,
                                // and the error code below is clamped the same way to
                                // MAX_BACNET_ERROR_CODE.
                                if (uiVal3 < (uint)BACnetEnums.BACNET_ERROR_CLASS.MAX_BACNET_ERROR_CLASS)
                                    prop.error_class = (BACnetEnums.BACNET_ERROR_CLASS)uiVal3;
                                else
                                    prop.error_class = BACnetEnums.BACNET_ERROR_CLASS.MAX_BACNET_ERROR_CLASS;

                                pos += len;
                                if (!hasBytes(apdu, pos, 1))
                                    return false;
                                len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref uiVal, pos);
                                pos += len;
                                if (!hasBytes(apdu, pos, uiVal))
                                    return false;
                                len = bacdcode.decode_enumerated(apdu, uiVal, ref uiVal3, pos);
                                if (uiVal3 < (uint)BACnetEnums.BACNET_ERROR_CODE.MAX_BACNET_ERROR_CODE)
                                    prop.error_code = (BACnetEnums.BACNET_ERROR_CODE)uiVal3;
                                else
                                    prop.error_code = BACnetEnums.BACNET_ERROR_CODE.MAX_BACNET_ERROR_CODE;
                                pos += len;
                                if (hasBytes(apdu, pos, 1) && bacdcode.decode_is_closing_tag_number(apdu, 5, pos))
                                    pos++;
                            }
                        }
                    } else {
                        if (!hasBytes(apdu, pos, 1) || !bacdcode.decode_is_closing_tag_number(apdu, 1, pos))
                            break;
                        pos++;
                    }
                }
            }
            // Results reach the state machine only when at least one object was decoded. A false
            // return above skips this call and leaves the partial list in BACnetReadAccessDatas.
            if (BACnetReadAccessDatas != null && BACnetReadAccessDatas.Count > 0)
            {
                    TransactionStateMachine.tsm_invoke_id_free(invoke_id, BACnetReadAccessDatas, BACnet_NPDU_Data.FromMAC);
            }
            return true;
        }
        public BACnetEnums.BACNET_DECODE_STATUS toDecode(byte[] apdu, ref int pos, byte invoke_id, BACnet_NPDU_Data BACnet_NPDU_Data)
        {

            //start Service Request
            rpm_ack_decode_service_request(apdu,ref pos, invoke_id, BACnet_NPDU_Data);
            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }
        public override string Message {
            get {
                // The output is a heading followed by each object's Message in decode order, or a
                // fixed null text when nothing was decoded.
                if (BACnetReadAccessDatas == null || BACnetReadAccessDatas.Count == 0)
                    return "\nRead Property Multiple : null";
                else
                {
                    string msg = "\nRead Property Multiple: ";
                    for (int i = 0; i < BACnetReadAccessDatas.Count; i++)
                        msg += BACnetReadAccessDatas[i].Message;
                    return msg;
                }
            }
        }
    }
}
