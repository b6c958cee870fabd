
/*
 * Decodes a BACnet timestamp, which is a choice of time, sequence number or date-time, wrapped in
 * a context opening and closing tag. The public method checks for the opening tag, hands the inner
 * bytes to the private choice decoder, then requires the matching closing tag. Both methods return
 * the number of bytes consumed, or -1 on a malformed or out-of-range value.
 */
namespace TalsaVia.BacnetBase
{
    public static class timestamp
    {
        /// <summary>
        /// The choice tag at pos is read only to pick the branch; len is still zero when each
        /// decoder is called, so each one re-reads that same header as its own context tag. Returns
        /// 0 without decoding when apdu is null or pos is at or past its end.
        /// </summary>
        private static int bacapp_decode_timestamp(byte[] apdu,
        ref BACNET_TIMESTAMP value, int pos)
        {
            int len = 0;
            int apdu_len;
            uint len_value_type = 0;
            uint decoded_value = uint.MaxValue;
            byte tag_number = 0;

            if (apdu != null && apdu.Length > pos)
            {
                apdu_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value_type, pos);
                if (apdu_len < 0)
                    return -1;
                switch (tag_number)
                {
                    /*
                      BACnetTimeStamp ::= CHOICE {
                      time Time,
                      sequenceNumber Unsigned (0..65535),
                      dateTime BACnetDateTime }
                    */
                    case 0:
                        value.tag = BACnetEnums.BACNET_TIMESTAMP_TAG.TIME_STAMP_TIME;
                        apdu_len = bacdcode.decode_context_bacnet_time(apdu, 0,
                            ref value.time, pos + len);
                        if (apdu_len < 0)
                            return -1;
                        len += apdu_len;
                        break;
                    case 1:
                        value.tag = BACnetEnums.BACNET_TIMESTAMP_TAG.TIME_STAMP_SEQUENCE;
                        apdu_len = bacdcode.decode_context_unsigned(apdu, 1,
                            ref decoded_value, pos + len);
                        if (apdu_len < 0)
                            return -1;
                        // The sequence number choice is limited to 0..65535; a larger value
                        // rejects the whole timestamp.
                        if (decoded_value <= 0xFFFF)
                        {
                            len += apdu_len;
                            value.sequenceNum = decoded_value;
                        }
                        else
                            return -1;
                        break;
                    case 2:
                        value.tag = BACnetEnums.BACNET_TIMESTAMP_TAG.TIME_STAMP_DATETIME;
                        apdu_len = BACnetDateTime.bacapp_decode_context_datetime(apdu,
                            2, ref value.dateTime, pos + len);
                        if (apdu_len < 0)
                            return -1;
                        len += apdu_len;
                        break;
                    default:
                        return -1;
                }
            }
            return len;
        }

        /// <summary>
        /// Returns 0 with value untouched when no opening tag of this number is at pos.
        /// </summary>
        public static int bacapp_decode_context_timestamp(byte[] apdu,
        byte tag_number, ref BACNET_TIMESTAMP value, int pos)
        {
            int len = 0;

            if (bacdcode.decode_is_opening_tag_number(apdu, tag_number, pos))
            {
                // The opening tag is counted as one byte, which holds for context tag numbers up
                // to 14; an opening tag, a 5-byte inner value and a closing tag give 1 + 5 + 1 =
                // 7.
                len++;
                int apdu_len = bacapp_decode_timestamp(apdu,
                    ref value, pos + len);
                // If the inner decoder consumes nothing, the result is 1 and no closing tag is
                // checked.
                if (apdu_len > 0)
                {
                    len += apdu_len;
                    if (bacdcode.decode_is_closing_tag_number(apdu, tag_number,
                         pos + len))
                    {
                        len++;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (apdu_len < 0)
                {
                    return -1;
                }
            }
            return len;
        }

    }
}
