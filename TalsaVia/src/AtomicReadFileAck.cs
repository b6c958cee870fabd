/*
 * Decodes the service data of an AtomicReadFile complex ACK into a fresh
 * BACnet_Atomic_Acess_File_Data and passes it to the transaction state machine under the request's
 * invoke id. toDecode is the entry point and calls arf_ack_decode_service_request. That method
 * reads the end-of-file boolean, then either the stream form or the record form. The stream form
 * is opening tag 0, a signed start position, an octet string and closing tag 0. The record form is
 * opening tag 1, a signed start record, an unsigned record count, an octet string and closing tag
 * 1. Each read is guarded by a has_bytes bound check, and pos is shared by ref so the caller sees
 * where decoding stopped.
 */
namespace TalsaVia
{
    public class AtomicReadFileAck : BACnetComplexACKPDU
    {
        /// <summary>
        /// Replaced on every decode and also handed to the state machine as the result, so it holds
        /// the most recently decoded ack.
        /// </summary>
        public BACnet_Atomic_Acess_File_Data BACnetReadFileData;    
        public AtomicReadFileAck() : base(BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_READ_FILE)
        {
        }
        /// <summary>
        /// True when count bytes remain from pos. pos &lt;= Length is tested first, so the uint
        /// cast of Length - pos can never go negative. For example, with Length 10 and pos 8, count
        /// 2 passes and count 3 fails.
        /// </summary>
        private static bool has_bytes(byte[] apdu, int pos, uint count)
        {
            return pos >= 0 && pos <= apdu.Length && count <= (uint)(apdu.Length - pos);
        }
        private bool arf_ack_decode_service_request(byte[] apdu, ref int pos, byte invoke_id, BACnet_NPDU_Data BACnet_NPDU_Data)
        {
            int len = 0;
            byte tag_number = 0;
            int apdu_len_temp = 0;
            uint len_value = 0;
            // A new object on every call keeps fields from an earlier ack out of this result.
            BACnetReadFileData = new BACnet_Atomic_Acess_File_Data();
            if (apdu != null)
            {
                if (apdu.Length > pos)
                {
                    len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                    // The boolean is an application tag whose value sits in the tag's length/value
                    // field. decode_boolean therefore reads len_value, and only the header length
                    // is skipped.
                    if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN)
                        return false;
                    BACnetReadFileData.endOfFile = bacdcode.decode_boolean(len_value);
                    pos += len;
                    if (!has_bytes(apdu, pos, 1))
                        return false;
                    if (bacdcode.decode_is_opening_tag_number(apdu, 0, pos))//stream
                    {
                        BACnetReadFileData.access = BACnetEnums.BACNET_FILE_ACCESS_METHOD.FILE_STREAM_ACCESS;
                        // An opening tag occupies a single octet.
                        pos += 1;
                        if (!has_bytes(apdu, pos, 1))
                            return false;
                        apdu_len_temp = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                        if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT)
                            return false;
                        pos += apdu_len_temp;
                        // len_value from the header is the content length, and this check keeps
                        // decode_signed inside the buffer.
                        if (!has_bytes(apdu, pos, len_value))
                            return false;
                        pos += bacdcode.decode_signed(apdu, len_value, ref BACnetReadFileData.type_stream.fileStartPosition, pos);
                        if (!has_bytes(apdu, pos, 1))
                            return false;
                        apdu_len_temp = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                        if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OCTET_STRING)
                            return false;
                        pos += apdu_len_temp;
                        if (!has_bytes(apdu, pos, len_value))
                            return false;
                        // The decoded octets go into fileData.value, and fileData.length then
                        // reports their count.
                        pos += bacdcode.decode_octet_string(apdu, len_value, ref BACnetReadFileData.fileData.value, pos);
                        if (!has_bytes(apdu, pos, 1))
                            return false;
                        if (!bacdcode.decode_is_closing_tag_number(apdu, 0, pos))
                            return false;
                        pos++;
                    }
                    else if (bacdcode.decode_is_opening_tag_number(apdu, 1, pos))//record
                    {
                        BACnetReadFileData.access = BACnetEnums.BACNET_FILE_ACCESS_METHOD.FILE_RECORD_ACCESS;
                        pos++;
                        if (!has_bytes(apdu, pos, 1))
                            return false;
                        apdu_len_temp = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                        if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT)
                            return false;
                        pos += apdu_len_temp;
                        if (!has_bytes(apdu, pos, len_value))
                            return false;
                        pos += bacdcode.decode_signed(apdu, len_value, ref BACnetReadFileData.type_record.fileStartRecord, pos);
                        if (!has_bytes(apdu, pos, 1))
                            return false;
                        apdu_len_temp = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                        if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT)
                            return false;
                        pos += apdu_len_temp;
                        if (!has_bytes(apdu, pos, len_value))
                            return false;
                        // The record count must follow as an unsigned application tag before the
                        // octet string is read.
                        pos += bacdcode.decode_unsigned(apdu, len_value, ref BACnetReadFileData.type_record.RecordCount, pos);
                        if (!has_bytes(apdu, pos, 1))
                            return false;
                        apdu_len_temp = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                        if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OCTET_STRING)
                            return false;
                        pos += apdu_len_temp;
                        if (!has_bytes(apdu, pos, len_value))
                            return false;
                        pos += bacdcode.decode_octet_string(apdu, len_value, ref BACnetReadFileData.fileData.value, pos);
                        if (!has_bytes(apdu, pos, 1))
                            return false;
                        if (!bacdcode.decode_is_closing_tag_number(apdu, 1, pos))
                            return false;
                        pos++;
                    }
                }
            }
            // Reached on success, and also when apdu is null or empty or when neither opening tag
            // 0 nor 1 follows the boolean; the data then holds only what was decoded. Every false
            // return happens before this line, so each toDecode call that returns frees the invoke
            // id once.
            TransactionStateMachine.tsm_invoke_id_free(invoke_id, BACnetObject_Access_State.Ready, BACnetReadFileData, BACnet_NPDU_Data.FromMAC);
            return true;
        }
        public BACnetEnums.BACNET_DECODE_STATUS toDecode(byte[] apdu, ref int pos, byte invoke_id, BACnet_NPDU_Data BACnet_NPDU_Data)
        {
            // On failure the invoke id is freed with Error state and no file data, and pos is left
            // where the failing check stopped.
            if (!arf_ack_decode_service_request(apdu, ref pos, invoke_id, BACnet_NPDU_Data))
            {
                TransactionStateMachine.tsm_invoke_id_free(invoke_id, BACnetObject_Access_State.Error, BACnet_NPDU_Data.FromMAC);
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            }
            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }
    }
}
