/*
 * Decodes a ReadProperty acknowledgment and completes the transaction that asked for it. toDecode
 * runs a field-by-field decode that fills one BACnet_Read_Access_Data with the object, the
 * property, an optional array index and the raw value bytes. The decode then hands the single
 * property reference to TransactionStateMachine.tsm_invoke_id_free, so the pending request gets
 * its value and its invoke ID slot is released. Message renders the decoded data as text.
 */
using System;

namespace TalsaVia
{
    public class ReadPropertyAck : BACnetComplexACKPDU
    {
        public BACnet_Read_Access_Data BACnetReadAccessData;

        public ReadPropertyAck() : base(BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY) { }

        private static bool hasBytes(byte[] apdu, int pos, uint count)
        {
            // Computed in long so a large count cannot overflow int and wrongly pass the check.
            return pos >= 0 && (long)pos + count <= apdu.Length;
        }

        /** Decodes and handles the ReadProperty service acknowledgment.
          *
          * @return Returns false if the response could not be decoded.
          */
        private Boolean rp_ack_decode_service_request(byte[] apdu, ref int pos, byte invoke_id, BACnet_NPDU_Data BACnet_NPDU_Data)
        {
            byte tag_number = 0;
            uint len_value = 0;
            int len = 0;
            int apdu_len = 0;
            ushort object_type = 0;
            uint property = 0;
            uint array_index = 0;
            // Field order follows the acknowledgment: context tag 0 object identifier, tag 1
            // property identifier, optional tag 2 array index, then the value inside opening tag
            // 3.
            if (!hasBytes(apdu, pos, 1) || !bacdcode.decode_is_context_tag(apdu, 0, pos))
                return false;
            pos++;
            if (!hasBytes(apdu, pos, 4))
                return false;
            // property first receives the object instance here and is reused below for the
            // property identifier.
            apdu_len = bacdcode.decode_object_id(apdu, ref object_type, ref property, pos);
            BACnetReadAccessData = new BACnet_Read_Access_Data();
            // Now get the rest of the datatype.
            if (object_type < (ushort)BACnetEnums.BACNET_OBJECT_TYPE.MAX_BACNET_OBJECT_TYPE)
                BACnetReadAccessData.object_type = (BACnetEnums.BACNET_OBJECT_TYPE)object_type;
            else
                return false;
            BACnetReadAccessData.object_instance = property;
            pos += apdu_len;
            if (!hasBytes(apdu, pos, 1))
                return false;
            apdu_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
            if (tag_number != 1)
                return false;
            pos += apdu_len;
            if (!hasBytes(apdu, pos, len_value))
                return false;
            apdu_len = bacdcode.decode_enumerated(apdu, len_value, ref property, pos);
            // The reference added here is the only entry, which is why later steps address
            // listOfProperties[0].
            if (property < (uint)BACnetEnums.BACNET_PROPERTY_ID.MAX_BACNET_PROPERTY_ID)
                BACnetReadAccessData.listOfProperties.Add(new BACnet_Property_Reference((BACnetEnums.BACNET_PROPERTY_ID)property));            
            else
                return false;
            pos += apdu_len;
            if (!hasBytes(apdu, pos, 1))
                return false;
            len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
            // If the tag is not 2, pos is not advanced, so the same byte is then tested as opening
            // tag 3.
            if (tag_number == 2)
            {
                pos += len;
                if (!hasBytes(apdu, pos, len_value))
                    return false;
                pos += bacdcode.decode_unsigned(apdu, len_value, ref array_index, pos);
                BACnetReadAccessData.listOfProperties[0].propertyArrayIndex = array_index;
            }
            if (hasBytes(apdu, pos, 1) && bacdcode.decode_is_opening_tag_number(apdu, 3, pos))
            {
                pos++;
                // Everything up to but not including the last byte is copied as the value, leaving
                // out the final closing tag; e.g. with 15 bytes and pos at 10, bytes 10 to 13 are
                // copied. With only one byte left, application_data stays unset.
                if (apdu.Length - pos - 1 > 0)
                {
                    BACnetReadAccessData.listOfProperties[0].application_data = new byte[apdu.Length - pos - 1];
                    for (int i = 0; i < BACnetReadAccessData.listOfProperties[0].application_data.Length; i++)
                    {
                        BACnetReadAccessData.listOfProperties[0].application_data[i] = apdu[pos++];
                    }
                }
            }
            else
            {
                return false;
            }
            // Reached only after a full decode; any earlier false return leaves the slot waiting
            // for the retry timer in TransactionStateMachine.
            TransactionStateMachine.tsm_invoke_id_free(invoke_id, BACnetObject_Access_State.Ready, BACnetReadAccessData.listOfProperties[0], BACnet_NPDU_Data.FromMAC);
            return true;
        }
        
        public BACnetEnums.BACNET_DECODE_STATUS toDecode(byte[] apdu, ref int pos, byte invoke_id, BACnet_NPDU_Data BACnet_NPDU_Data)
        {

            //start Service Request
            rp_ack_decode_service_request(apdu, ref pos, invoke_id, BACnet_NPDU_Data);
            // The decode result is not checked, so OK is returned whether or not the decode got
            // this far.
            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        public override string Message
        {
            get
            {
                // BACnetReadAccessData is created only once decoding reaches the object
                // identifier, so it is null before that.
                if (BACnetReadAccessData == null)
                    return "\nRead Property : null";
                else
                    return "\nRead Property : " + BACnetReadAccessData.Message;
            }
        }
    }
}
