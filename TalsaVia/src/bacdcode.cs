/*
 * Static BACnet encoders and decoders for application-tagged and context-tagged values. Encoders
 * build a tag header with encode_tag, encode_opening_tag or encode_closing_tag, and append the
 * value bytes through bacutility.tobyteArray. Numeric encoders pick the shortest width that fits.
 * Decoders take a buffer and a position, read the header with decode_tag_number or
 * decode_tag_number_and_value, then read the content. They return the bytes consumed or
 * BACNET_STATUS_ERROR, and the caller advances its position by that count. Several decoders treat
 * a position past the end as a zero octet or leave the output untouched instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace TalsaVia
{
    public static class bacdcode
    {
        /// <summary>
        /// The -1 that decoders return when the expected tag is not found.
        /// </summary>
        private static int BACNET_STATUS_ERROR { get { return -1; } }
        public static byte[] encode_bacnet_object_id(BACnetEnums.BACNET_OBJECT_TYPE object_type, uint instance)
        {
            uint value = 0;
            uint type = 0;
            type = (uint)object_type;
            // Packs a 10-bit type above a 22-bit instance, truncating anything wider. Example:
            // type 10, instance 5 gives (10<<22)|5 = 0x02800005.
            value = (uint)(((type & 0x3FF) << 22) |
                (instance & 0x3FFFFF));
            return bacint.encode_unsigned32(value);
        }
        public static byte[] encode_application_object_id(BACnetEnums.BACNET_OBJECT_TYPE object_type, uint instance)
        {
            // Application tag 12 with a length of 4 fits in one header byte, 0xC4, followed by the
            // four object-id bytes.
            byte[] data1 = encode_tag(12, false, 4);
            byte[] data2 = encode_bacnet_object_id(object_type, instance);
            return bacutility.tobyteArray(data1, data2);
        }
        public static byte[] encode_context_object_id(byte tag_number, BACnetEnums.BACNET_OBJECT_TYPE object_type, uint instance)
        {
            // Same layout as the application form, but the header carries the caller's tag number
            // with the context bit set.
            byte[] data1 = encode_tag(tag_number, true, 4);
            byte[] data2 = encode_bacnet_object_id(object_type, instance);
            return bacutility.tobyteArray(data1, data2);
        }

        public static byte[] encode_application_octet_string(byte[] data)
        {
            // A null input yields null, with no tag emitted.
            if (data != null)
            {
                byte[] d1 = encode_tag(6, false, (uint)data.Length);
                return bacutility.tobyteArray(d1, data);
            }
            else
            {
                return null;
            }

        }
        public static byte[] encode_bacnet_character_string(string char_string)
        {
            // Produces content only, with no tag: one encoding byte for UTF-8 followed by the
            // UTF-8 bytes.
            byte[] d1 = Encoding.UTF8.GetBytes(char_string);

            return bacutility.tobyteArray(bacutility.tobyteArray((byte)BACnetEnums.BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8), d1);
        }
        public static byte[] encode_context_character_string(byte tag_number, byte[] char_string)
        {
            int len = 0;
            // A null string becomes a single zero byte, so the output always has content.
            if (char_string == null)
            {
                byte[] b = new byte[1];
                char_string = b;
            }

            // The length counts the leading encoding byte plus the raw bytes. Unlike the string
            // overload, these bytes are sent as given, without UTF-8 conversion.
            len = char_string.Length + 1;

            byte[] d1 = encode_tag(tag_number, true, (uint)len);
            byte[] d2 = bacutility.tobyteArray(bacutility.tobyteArray((byte)BACnetEnums.BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8), char_string);

            return bacutility.tobyteArray(d1, d2);
        }
        public static byte[] encode_context_character_string(byte tag_number, string char_string)
        {
            int len = 0;
            // The content already includes the encoding byte, so its length is used for the tag
            // directly.
            byte[] d2 = encode_bacnet_character_string(char_string);
            len = d2.Length;
            byte[] d1 = encode_tag(tag_number, true, (uint)len);
            return bacutility.tobyteArray(d1, d2);
        }

        public static byte encode_max_segs_max_apdu(int max_segs, int max_apdu)
        {
            // High nibble: segment count rounded down to a power-of-two bucket. Low nibble: APDU
            // size code. Examples: (0, 1476) gives 0x05 and (10, 480) gives 0x33. A max_apdu above
            // 1476 leaves the low nibble 0, the same as 50.
            byte octet = 0;
            /* max_segs_exponent */
            if (max_segs < 2)
                octet = 0x00;
            else if (max_segs < 4)
                octet = 0x10;
            else if (max_segs < 8)
                octet = 0x20;
            else if (max_segs < 16)
                octet = 0x30;
            else if (max_segs < 32)
                octet = 0x40;
            else if (max_segs < 64)
                octet = 0x50;
            else if (max_segs == 64)
                octet = 0x60;
            else
                octet = 0x70;

            /* max_apdu_length_code */
            if (max_apdu <= 50)
                octet = octet;
            else if (max_apdu <= 128)
                octet |= 0x01;
            else if (max_apdu <= 206)
                octet |= 0x02;
            else if (max_apdu <= 480)
                octet |= 0x03;
            else if (max_apdu <= 1024)
                octet |= 0x04;
            else if (max_apdu <= 1476)
                octet |= 0x05;
            // The result fits one octet; decode_max_segs and decode_max_apdu split it back apart.
            return octet;
        }
        public static byte[] encode_bacnet_unsigned(uint value)
        {
            // Uses 1, 2, 3 or 4 bytes by magnitude. For example, 200 takes 1 byte, 300 takes 2
            // bytes and 70000 takes 3 bytes.
            if (value < 0x100)
            {
                return bacutility.tobyteArray((byte)value);
            }
            else if (value < 0x10000)
            {
                return bacint.encode_unsigned16((ushort)value);
            }
            else if (value < 0x1000000)
            {
                return bacint.encode_unsigned24(value);
            }
            else
            {
                return bacint.encode_unsigned32(value);
            }
        }
        public static byte[] encode_bacnet_signed(int value)
        {
            // Chooses the narrowest two's-complement width, e.g. -100 takes 1 byte and -200 takes
            // 2 bytes. The 24-bit branch excludes -8388608 itself, which therefore takes 4 bytes.
            if ((value >= -128) && (value < 128))
            {
                return bacint.encode_signed8((short)value);
            }
            else if ((value >= -32768) && (value < 32768))
            {
                return bacint.encode_signed16((short)value);
            }
            else if ((value > -8388608) && (value < 8388608))
            {
                return bacint.encode_signed24(value);
            }
            else
            {
                return bacint.encode_signed32(value);
            }
        }
        public static int decode_date(byte[] apdu, ref BACnet_Date bdate, int pos)
        {
            // Always starts from a fresh BACnet_Date. If fewer than 4 bytes remain at pos, that
            // default is left in place.
            bdate = new BACnet_Date();
            if (apdu != null)
            {
                if (apdu.Length >= pos + 4)
                {

                    // The stored year byte is an offset from 1900.
                    bdate.year = (ushort)(1900 + apdu[pos]);
                    bdate.month = apdu[pos + 1];
                    bdate.day = apdu[pos + 2];
                    bdate.wday = apdu[pos + 3];
                }
            }

            // Reports 4 bytes even when the buffer was too short to read them.
            return 4;
        }



        public static int decode_application_date(byte[] apdu, ref BACnet_Date bdate, int pos)
        {
            int len = 0;
            byte tag_number = 0;
            // Assumes a one-byte header: only that one byte is added to len before the date bytes.
            decode_tag_number(apdu, ref tag_number, pos + len);
            if (tag_number == (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DATE)
            {
                len++;
                // On success, returns 5: one header byte plus four date bytes.
                len += decode_date(apdu, ref bdate, pos + len);
            }
            else
            {
                len = BACNET_STATUS_ERROR;
            }

            return len;
        }

        public static int decode_application_time(byte[] apdu, ref BACnet_Time btime, int pos)
        {
            int len = 0;
            byte tag_number = 0;
            // Checks only the tag number, not the class bit or length bits, before counting one
            // header byte.
            decode_tag_number(apdu, ref tag_number, pos + len);
            if (tag_number == (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_TIME)
            {
                len++;
                // If the tag matches but fewer than 4 bytes follow, decode_bacnet_time returns -1,
                // and the total becomes 1 + (-1) = 0.
                len += decode_bacnet_time(apdu, ref btime, pos + len);
            }
            else
            {
                len = BACNET_STATUS_ERROR;
            }
            return len;
        }
        public static byte[] encode_bacnet_enumerated(uint value)
        {
            // Enumerations use the same shortest-width encoding as unsigned values.
            return encode_bacnet_unsigned(value);
        }

        public static byte[] encode_simple_ack(byte invoke_id, BACnetEnums.BACNET_CONFIRMED_SERVICE service_choice)
        {
            // A simple ack is three fixed bytes: PDU type, echoed invoke id and service choice. It
            // has no tagged content.
            byte[] pdu = new byte[3];
            pdu[0] = (byte)BACnetEnums.PDU_TYPE.PDU_TYPE_SIMPLE_ACK;
            pdu[1] = (byte)invoke_id;
            pdu[2] = (byte)service_choice;

            return pdu;
        }

        public static byte[] encode_opening_tag(byte tag_number)
        {
            bool extended_tag;
            byte[] apdu = new byte[2];

            extended_tag = false;
            /* Class */
            apdu[0] = 0x08;
            /* tag number */
            if (tag_number <= 14)
                apdu[0] |= (byte)(tag_number << 4);
            else
            {
                // Tag numbers of 15 or more set the nibble to 0xF and carry the real number in a
                // second byte, giving 0xFE followed by the tag.
                apdu[0] |= 0xF0;
                apdu[1] = tag_number;
                extended_tag = true;
            }
            /* type */
            apdu[0] |= 0x06;
            // Returns one byte for small tag numbers and both bytes only for the extended form.
            if (extended_tag)
                return apdu;
            else
                return bacutility.tobyteArray(apdu[0]);

        }
        public static byte[] encode_closing_tag(byte tag_number)
        {
            byte[] apdu = new byte[2];
            bool extended_tag = false;
            /* Class */
            apdu[0] = 0x08;
            /* tag number */
            if (tag_number <= 14)
                apdu[0] |= (byte)(tag_number << 4);
            else
            {
                apdu[0] |= 0xF0;
                apdu[1] = tag_number;
                extended_tag = true;
            }
            /* type */
            apdu[0] |= 0x07;
            if (extended_tag)
                return apdu;
            else
                return bacutility.tobyteArray(apdu[0]);
        }

        public static byte[] encode_application_boolean(bool boolean_value)
        {
            // An application boolean has no content byte. The value sits in the header's length
            // bits: 1 for true, 0 for false.
            uint len_value_type = 0;
            if (boolean_value)
                len_value_type = 1;
            return encode_tag((byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN, false, len_value_type);
        }
        /* returns the number of bytes that a bit string occupies */
        private static byte bitstring_bytes_used(byte[] bit_string, byte bits_used)
        {
            // Computes ceil(bits_used / 8) without reading the array. For example, 9 bits gives
            // (8/8)+1 = 2 bytes, and 0 bits gives 0.
            byte len = 0;
            byte last_used_bit = 0;
            if (bits_used > 0)
            {
                last_used_bit = (byte)(bits_used - 1);
                len = (byte)(last_used_bit / 8);
                len++;
            }

            return len;
        }
        /* returns the reversed byte of the in byte */
        private static byte byte_reverse_bits(byte in_byte)
        {
            // Mirrors the bit order, so bit 0 becomes bit 7. For example, 0x01 becomes 0x80 and
            // 0x06 becomes 0x60.
            byte out_byte = 0;
            if ((in_byte & 0x01) != 0)
                out_byte |= 0x80;
            if ((in_byte & 0x02) != 0)
                out_byte |= 0x40;
            if ((in_byte & 0x04) != 0)
                out_byte |= 0x20;
            if ((in_byte & 0x08) != 0)
                out_byte |= 0x10;
            if ((in_byte & 0x10) != 0)
                out_byte |= 0x08;
            if ((in_byte & 0x20) != 0)
                out_byte |= 0x04;
            if ((in_byte & 0x40) != 0)
                out_byte |= 0x02;
            if ((in_byte & 0x80) != 0)
                out_byte |= 0x01;

            return out_byte;
        }
        private static byte bitstring_octet(byte[] bit_string, byte i)
        {
            // Indexes past the array read as 0, which pads short inputs with zero bits.
            if (i < bit_string.Length)
            {
                return bit_string[i];
            }
            else
            {
                return 0;
            }
        }
        private static byte[] encode_bitstring(byte[] bit_string, byte bits_used)
        {
            byte len = 0;
            byte used_bytes = 0;

            // An empty bit string is encoded as a single unused-bits byte of 0.
            if (bits_used == 0)
            {
                return bacutility.tobyteArray((byte)0);
            }

            List<byte> apdu = new List<byte>();
            used_bytes = bitstring_bytes_used(bit_string, bits_used);
            // len is the number of used bits in the last octet. For example, 9 bits gives
            // used_bytes 2, len 9-8 = 1 and an unused count of 7.
            len = (byte)(bits_used - ((used_bytes - 1) * 8));
            apdu.Add((byte)(8 - len)); /* unused bit count */
            for (int i = 0; i < used_bytes; i++)
            {
                // Each octet is bit-reversed, so input bit 0 ends up in the most significant bit
                // of the transmitted octet.
                apdu.Add(byte_reverse_bits(bitstring_octet(bit_string, (byte)i)));
            }

            return bacutility.tobyteArray(apdu);
        }
        public static byte[] encode_application_bitstring(byte[] bit_string, byte bits_used)
        {
            uint len_value = 1;
            // Adds one for the unused-bits byte. For 0 bits this gives 1, matching the single byte
            // that encode_bitstring emits.
            len_value += bitstring_bytes_used(bit_string, bits_used);

            byte[] data1 = encode_tag((byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BIT_STRING, false,
                len_value);
            byte[] data2 = encode_bitstring(bit_string, bits_used);
            return bacutility.tobyteArray(data1, data2);
        }

        public static byte[] encode_application_enumerated(uint value)
        {
            // The value is encoded first so its byte count can size the tag, and the tag is placed
            // ahead of it.
            byte[] data1 = encode_bacnet_enumerated(value);
            byte[] data2 = encode_tag((byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED, false, (uint)data1.Length);
            return bacutility.tobyteArray(data2, data1);
        }
        public static byte[] encode_context_enumerated(byte tag_number, uint value)
        {
            byte[] data1 = encode_bacnet_enumerated(value);
            byte[] data2 = encode_tag(tag_number, true, (uint)data1.Length);
            return bacutility.tobyteArray(data2, data1);
        }
        public static byte[] encode_application_unsigned(uint value)
        {
            byte[] data1 = encode_bacnet_unsigned(value);
            byte[] data2 = encode_tag((byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT, false,
                (uint)data1.Length);
            return bacutility.tobyteArray(data2, data1);
        }
        public static byte[] encode_application_real(float value)
        {
            byte[] data1 = bacreal.encode_bacnet_real(value);
            byte[] data2 = encode_tag((byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL, false,
                (uint)data1.Length);
            return bacutility.tobyteArray(data2, data1);
        }
        public static byte[] encode_application_signed(int value)
        {
            byte[] data1 = encode_bacnet_signed(value);
            byte[] data2 = encode_tag((byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT, false,
                (uint)data1.Length);
            return bacutility.tobyteArray(data2, data1);
        }


        public static byte[] encode_application_character_string(String char_string)
        {
            return bacstr.Encode(BACnetEnums.BACNET_CHARACTER_STRING_ENCODING.CHARACTER_UTF8, char_string);
        }

        public static byte[] encode_tag(byte tag_number, bool context_specific,
            uint len_value_type)
        {
            // Builds the tag byte: class bit 0x08 for context tags, the tag number in the high
            // nibble (or 0xF plus an extra byte), and the length in the low three bits.
            byte[] apdu = new byte[2];
            List<byte[]> data = new List<byte[]>();
            bool extended_value = false;

            apdu[0] = 0;
            if (context_specific)
                apdu[0] = 0x08;
            if (tag_number <= 14)
                apdu[0] |= (byte)(tag_number << 4);
            else
            {
                apdu[0] |= 0xF0;
                apdu[1] = tag_number;
                extended_value = true;
            }

            // Lengths 0–4 fit directly in the low bits, so the header is 1 byte, or 2 bytes with
            // an extended tag number.
            if (len_value_type <= 4)
            {
                apdu[0] |= (byte)len_value_type;

                if (extended_value)
                    return apdu;
                else
                    return bacutility.tobyteArray(apdu[0]);
            }
            // Low bits 5 mean the real length follows. It is 1 byte up to 253, otherwise 254 plus
            // 2 bytes, or 255 plus 4 bytes. Example: application tag 6 with length 300 gives 0x65,
            // 0xFE, then 300 as two bytes.
            apdu[0] |= 5;
            if (extended_value)
                data.Add(apdu);
            else
                data.Add(bacutility.tobyteArray(apdu[0]));
            if (len_value_type <= 253)
            {
                data.Add(bacutility.tobyteArray((byte)len_value_type));
            }
            else if (len_value_type <= 65535)
            {
                data.Add(bacutility.tobyteArray((byte)254));
                data.Add(bacint.encode_unsigned16((ushort)len_value_type));

            }
            else
            {
                data.Add(bacutility.tobyteArray((byte)255));
                data.Add(bacint.encode_unsigned32((uint)len_value_type));
            }
            return bacutility.tobyteArray(data);
        }

        public static byte[] encode_bacnet_date(DateTime dt)
        {
            byte[] apdu = new byte[4];

            // Years before 1900 are stored as offset 0.
            if (dt.Year < 1900)
                apdu[0] = 0;
            else
                apdu[0] = (byte)(dt.Year - 1900);
            apdu[1] = (byte)dt.Month;
            apdu[2] = (byte)dt.Day;
            apdu[3] = (byte)dt.DayOfWeek;
            // DayOfWeek numbers Sunday as 0; it is mapped to 7, so days run Monday = 1 through
            // Sunday = 7.
            if (apdu[3] == 0)
                apdu[3] = 7;

            return apdu;
        }
        public static byte[] encode_application_date()
        {
            return encode_application_date(DateTime.Now);
        }
        public static byte[] encode_application_date(DateTime dt)
        {
            return bacutility.tobyteArray(encode_tag((byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DATE, false, 4),
                encode_bacnet_date(dt));
        }

        public static byte[] encode_bacnet_time(DateTime dt)
        {
            byte[] apdu = new byte[4];

            apdu[0] = (byte)dt.Hour;
            apdu[1] = (byte)dt.Minute;
            apdu[2] = (byte)dt.Second;
            // Hundredths are always written as 0; the sub-second part of the DateTime is dropped.
            apdu[3] = 0;

            return apdu;
        }
        public static byte[] encode_application_time()
        {
            return encode_application_time(DateTime.Now);
        }
        public static byte[] encode_application_time(DateTime dt)
        {
            return bacutility.tobyteArray(encode_tag((byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_TIME, false, 4),
                encode_bacnet_time(dt));
        }

        public static byte[] encode_context_unsigned(byte tag_number, uint value)
        {
            // Same shortest-width value as the application form, but under the caller's context
            // tag number.
            byte[] data1 = encode_bacnet_unsigned(value);
            byte[] data2 = encode_tag(tag_number, true, (uint)data1.Length);
            return bacutility.tobyteArray(data2, data1);
        }
        public static bool IS_EXTENDED_TAG_NUMBER(byte[] apdu, int offset)
        {
            // A null buffer or an offset past the end is read as octet 0, so this and the other
            // IS_ checks below return false for it.
            byte octet = 0;
            if (apdu != null)
            {
                if (apdu.Length > offset)
                {

                    octet = apdu[offset];
                }
            }

            return ((octet & 0xF0) == 0xF0);
        }

        public static bool IS_EXTENDED_VALUE(byte[] apdu, int offset)
        {
            byte octet = 0;
            if (apdu != null)
            {
                if (apdu.Length > offset)
                {
                    octet = apdu[offset];
                }
            }
            // Low bits 5 mean the length is carried in following bytes. Opening tags (6) and
            // closing tags (7) use these same bits, so each check needs its exact value.
            return ((octet & 0x7) == 0x5);
        }
        public static bool IS_CONTEXT_SPECIFIC(byte[] apdu, int offset)
        {
            byte octet = 0;
            if (apdu != null)
            {
                if (apdu.Length > offset)
                {
                    octet = apdu[offset];
                }
            }
            return ((octet & 0x08) == 0x08);
        }

        public static bool IS_OPENING_TAG(byte[] apdu, int offset)
        {
            byte octet = 0;
            if (apdu != null)
            {
                if (apdu.Length > offset)
                {
                    octet = apdu[offset];
                }
            }

            return ((octet & 0x07) == 0x06);
        }

        public static bool IS_CLOSING_TAG(byte[] apdu, int offset)
        {
            byte octet = 0;
            if (apdu != null)
            {
                if (apdu.Length > offset)
                {
                    octet = apdu[offset];
                }
            }

            return ((octet & 0x07) == 0x07);
        }

        public static int decode_tag_number(byte[] apdu, ref byte tag_number, int pos)
        {
            // Returns the header's tag-number size: 1 byte, or 2 bytes when the nibble is 0xF. If
            // pos is past the end, it returns 1 and leaves tag_number unchanged.
            int len = 1;
            if (apdu.Length > pos)
            {
                if (IS_EXTENDED_TAG_NUMBER(apdu, pos))
                {
                    tag_number = apdu[pos + 1];
                    len++;
                }
                else
                    tag_number = (byte)(apdu[pos] >> 4);
            }

            return len;
        }

        public static int decode_context_boolean2(byte[] apdu, byte tag_number, ref bool boolean_value, int pos)
        {
            int len = 0;
            // For context booleans, the value is one content byte after the header: zero is false
            // and anything else is true.
            if (decode_is_context_tag_with_length(apdu, tag_number, ref len, pos))
            {
                if (apdu[pos + len] == 0)
                {
                    boolean_value = false;
                }
                else
                {
                    boolean_value = true;
                }
                // Counts that content byte, so a one-byte header gives a total of 2.
                len++;
            }
            else
            {
                len = BACNET_STATUS_ERROR;
            }
            return len;
        }
        public static bool decode_boolean(uint len_value)
        {
            bool value = false;
            // Used for application booleans, where the value is the header's length field and not
            // a content byte.
            if (len_value > 0)
                value = true;

            return value;
        }

        public static int decode_bacnet_time(byte[] apdu, ref BACnet_Time btime, int pos)
        {
            // Requires four bytes (hour, minute, second, hundredths); otherwise returns -1 and
            // leaves btime unchanged.
            if (apdu == null || apdu.Length < pos + 4)
                return BACNET_STATUS_ERROR;

            btime = new BACnet_Time();
            btime.hour = apdu[pos];
            btime.min = apdu[pos + 1];
            btime.sec = apdu[pos + 2];
            btime.hundredths = apdu[pos + 3];
            return 4;
        }

        public static int decode_context_bacnet_time(byte[] apdu, byte tag_number, ref BACnet_Time btime, int pos)
        {
            int len = 0;
            // Checks only the class bit and the tag number; the header's length bits are not read.
            if (decode_is_context_tag_with_length(apdu, tag_number, ref len, pos + len))
            {
                len += decode_bacnet_time(apdu, ref btime, pos + len);
            }
            else
            {
                len = BACNET_STATUS_ERROR;
            }

            return len;
        }

        public static bool decode_is_opening_tag_number(byte[] apdu, byte tag_number, int pos)
        {
            byte my_tag_number = 0;
            // A position past the end is reported as no match instead of reading.
            if (apdu.Length <= pos)
            {
                return false;

            }
            decode_tag_number(apdu, ref my_tag_number, pos);

            return ((IS_OPENING_TAG(apdu, pos)) && (my_tag_number == tag_number));
        }

        public static bool decode_is_closing_tag_number(byte[] apdu, byte tag_number, int pos)
        {
            byte my_tag_number = 0;
            if (apdu.Length <= pos)
            {
                return false;

            }
            decode_tag_number(apdu, ref my_tag_number, pos);

            return ((IS_CLOSING_TAG(apdu, pos)) && (my_tag_number == tag_number));
        }
        public static bool decode_is_context_tag(byte[] apdu, byte tag_number, int pos)
        {
            byte my_tag_number = 0;
            if (apdu.Length <= pos)
            {
                return false;

            }
            decode_tag_number(apdu, ref my_tag_number, pos);

            // Matches any context-class header with this tag number, including opening and closing
            // tags, because only the class bit is tested.
            return ((IS_CONTEXT_SPECIFIC(apdu, pos) && (my_tag_number == tag_number)));
        }
        public static int decode_tag_number_and_value(byte[] apdu, ref byte tag_number, ref uint value, int pos)
        {
            ushort value2 = 0;
            uint value4 = 0;
            int len = 0;
            // len starts as the tag-number size; any extended length bytes are added after it.
            len = decode_tag_number(apdu, ref tag_number, pos);
            // Checked before the opening and closing tests because all three look at the low three
            // bits. Example: 0x65 0x0A gives tag 6, value 10 and len 2.
            if (IS_EXTENDED_VALUE(apdu, pos))
            {
                // 0xFF marks a four-byte length and 0xFE marks a two-byte length. Any other byte
                // is itself the length, up to 253.
                if (apdu[pos + len] == 0xFF)
                {
                    len++;
                    len += bacint.decode_unsigned32(apdu, ref value4, pos + len);
                    value = value4;
                }
                else if (apdu[pos + len] == 0xFE)
                {
                    len++;
                    len += bacint.decode_unsigned16(apdu, ref value2, pos + len);
                    value = value2;
                }
                else
                {
                    value = apdu[pos + len];
                    len++;
                }
            }
            else if (IS_OPENING_TAG(apdu, pos))
            {
                // Opening and closing tags carry no length, so value is 0 and only the tag bytes
                // are consumed.
                value = 0;
            }
            else if (IS_CLOSING_TAG(apdu, pos))
            {
                value = 0;
            }
            else
            {
                if (apdu.Length > pos)
                    value = (uint)(apdu[pos] & 0x07);
            }

            return len;
        }

        public static int decode_object_id(byte[] apdu, ref ushort object_type, ref uint instance, int pos)
        {
            uint value = 0;
            // The inverse of encode_bacnet_object_id. For example, 0x02800005 splits into type 10
            // and instance 5.
            int len = bacint.decode_unsigned32(apdu, ref value, pos);

            object_type = (ushort)((value >> 22) & 0x3FF);
            instance = value & 0x3FFFFF;

            return len;
        }


        public static bool decode_is_context_tag_with_length(byte[] apdu, byte tag_number, ref int tag_length, int pos)
        {
            byte decoded_tag_number = 0;
            // tag_length receives the header size from decode_tag_number, not the content length.
            tag_length = decode_tag_number(apdu, ref decoded_tag_number, pos);

            return (IS_CONTEXT_SPECIFIC(apdu, pos) &&
                (decoded_tag_number == tag_number));
        }


        public static int decode_context_object_id(byte[] apdu, byte tag_number,
            ref ushort object_type, ref uint instance, int pos)
        {
            int len = 0;
            if (decode_is_context_tag_with_length(apdu, tag_number, ref len, pos))
            {
                // The result is the header bytes plus the bytes decode_object_id reports.
                len += decode_object_id(apdu, ref object_type, ref instance, pos + len);
            }
            else
            {
                return -1; /* error occurred! */
            }
            return len;
        }

        public static int decode_context_unsigned(byte[] apdu, byte tag_number, ref uint value, int pos)
        {
            int len = 0;
            byte typeCharacter_String = 0;
            uint len_value_type = 0;
            if (decode_is_context_tag(apdu, tag_number, pos))
            {
                // The tag number read back is discarded; only the length from the header is used
                // to size the value.
                len = decode_tag_number_and_value(apdu, ref typeCharacter_String, ref len_value_type, pos);
                len += decode_unsigned(apdu, len_value_type, ref value, pos + len);
                return len;
            }
            // Returned when the context tag at pos does not have the expected number.
            len = BACNET_STATUS_ERROR;
            return len;
        }
        public static int decode_context_enumerated(byte[] apdu, byte tag_value, ref uint value, int pos)
        {
            int len = 0;
            byte tag_number = 0;
            uint len_value = 0;

            if (decode_is_context_tag(apdu, tag_value, pos))
            {
                // Returns the header size plus the content length taken from that header.
                len = decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                len += decode_enumerated(apdu, len_value, ref value, pos + len);
            }
            else
            {
                len = BACNET_STATUS_ERROR;
            }
            return len;
        }
        public static int decode_unsigned(byte[] apdu, uint len_value, ref uint value, int pos)
        {
            ushort value2 = 0;
            // Widths 1–4 are decoded. Any other length sets value to 0 but is still returned, so
            // the caller skips exactly that many bytes.
            switch (len_value)
            {
                case 1:
                    // A one-byte value past the end of the buffer leaves value unchanged.
                    if (apdu.Length > pos)
                    {
                        value = apdu[pos];
                    }
                    break;
                case 2:
                    bacint.decode_unsigned16(apdu, ref value2, pos);
                    value = value2;
                    break;
                case 3:
                    bacint.decode_unsigned24(apdu, ref value, pos);
                    break;
                case 4:
                    bacint.decode_unsigned32(apdu, ref value, pos);
                    break;
                default:
                    value = 0;
                    break;
            }
            return (int)len_value;
        }
        public static int decode_signed(byte[] apdu, uint len_value, ref int value, int pos)
        {
            // The signed counterpart of decode_unsigned. Other widths also give 0 and still report
            // len_value.
            switch (len_value)
            {
                case 1:
                    bacint.decode_signed8(apdu, ref value, pos);
                    break;
                case 2:
                    bacint.decode_signed16(apdu, ref value, pos);
                    break;
                case 3:
                    bacint.decode_signed24(apdu, ref value, pos);
                    break;
                case 4:
                    bacint.decode_signed32(apdu, ref value, pos);
                    break;
                default:
                    value = 0;
                    break;
            }
            return (int)len_value;
        }

        public static int decode_octet_string(byte[] apdu, uint len_value, ref byte[] value, int pos)
        {
            int i = 0;
            // Always allocates len_value bytes. If the buffer ends early, the remaining entries
            // stay 0, but len_value is still returned.
            value = new byte[len_value];
            for (i = 0; i < len_value; i++)
            {
                if (pos >= apdu.Length)
                    return (int)len_value;
                value[i] = apdu[pos++];
            }
            return (int)len_value;
        }

        public static int decode_character_string(byte[] apdu, uint len_value,
            ref string typeCharacter_String, int pos)
        {
            if (apdu.Length > pos)
            {
                // The first content byte names the character set. Codes 0–5 are decoded by bacstr
                // from the remaining len_value-1 bytes.
                if (apdu[pos] < 6)
                {
                    typeCharacter_String = bacstr.Decode((BACnetEnums.BACNET_CHARACTER_STRING_ENCODING)apdu[pos], apdu, len_value - 1, pos + 1);
                }
                else
                {
                    // An unknown character-set code produces a readable error text in place of the
                    // string, and decoding does not fail.
                    typeCharacter_String = "Error ENCODING Type \"" + apdu[pos].ToString() + "\"";
                }
            }
            // Always reports len_value, whether or not anything was decoded.
            return (int)len_value;
        }
        public static int decode_context_character_string(byte[] apdu, byte tag_number, ref string char_string, int pos)
        {
            int len = 0;
            byte my_tag_number = 0;
            uint len_value = 0;

            if (decode_is_context_tag(apdu, tag_number, pos))
            {
                len += decode_tag_number_and_value(apdu, ref my_tag_number, ref len_value, pos);
                decode_character_string(apdu, len_value, ref char_string, pos + len);
                // Advances by the header size plus the tag's declared length, whatever
                // decode_character_string reads.
                len += (int)len_value;
            }
            else
            {
                len = BACNET_STATUS_ERROR;
            }

            return len;
        }


        public static int decode_bitstring(byte[] apdu, uint len_value,
            ref bool[] typeCharacter_String, int pos)
        {
            byte remaining_used_bits = 0;
            uint i = 0;
            uint len_bytes = 0;
            int decode_mask = 0x80;

            if (apdu.Length > pos)
            {
                List<bool> data = new List<bool>();
                if (len_value > 0)
                {
                    /* the first octet in the APDU has the number of remaining cues */
                    len_bytes = len_value - 1;
                    /* octet 1: remaining bits cues */
                    remaining_used_bits = (byte)(apdu[pos] & 0x07);
                    pos++;

                    // Decodes (len_value-1)*8 minus the unused bits, most significant bit first.
                    // For example, len_value 3 with a first byte of 0x07 yields 16-7 = 9 bits.
                    // Decoding stops early if the buffer ends.
                    for (i = 0; i < ((len_bytes * 8) - remaining_used_bits); i++)
                    {
                        if (pos >= apdu.Length)
                            break;
                        data.Add((apdu[pos] & decode_mask) > 0);
                        decode_mask >>= 1;
                        // After eight bits the mask is reset to 0x80 and decoding moves on to the
                        // next octet.
                        if (decode_mask == 0)
                        {
                            decode_mask = 0x80;
                            pos++;
                        }
                    }

                    typeCharacter_String = new bool[data.Count];
                    data.CopyTo(typeCharacter_String);
                }
                else
                {
                    // A zero length yields null, not an empty array. If pos is past the end, the
                    // output is left unchanged.
                    typeCharacter_String = null;

                }
            }

            return (int)len_value;
        }

        public static int decode_enumerated(byte[] apdu, uint len_value, ref uint value, int pos)
        {
            uint len = 0;
            if (apdu.Length > pos)
            {
                // Enumerations use the same 1–4 byte big-number layout as unsigned values and
                // report the same byte count.
                int bytesUsed = decode_unsigned(apdu, len_value, ref len, pos);
                value = len;
                return bytesUsed;
            }
            else
            {
                // When pos is past the end, returns 1 and leaves value unchanged.
                return 1;
            }
        }
        public static int decode_max_segs(byte octet)
        {
            int max_segs = 0;
            // Inverse of the high nibble from encode_max_segs_max_apdu. 0x70 gives 65, meaning
            // more than 64 segments, and nibbles above 0x70 give 0.
            switch (octet & 0xF0)
            {
                case 0:
                    max_segs = 0;
                    break;
                case 0x10:
                    max_segs = 2;
                    break;
                case 0x20:
                    max_segs = 4;
                    break;
                case 0x30:
                    max_segs = 8;
                    break;
                case 0x40:
                    max_segs = 16;
                    break;
                case 0x50:
                    max_segs = 32;
                    break;
                case 0x60:
                    max_segs = 64;
                    break;
                case 0x70:
                    max_segs = 65;
                    break;
            }

            return max_segs;
        }

        public static int decode_max_apdu(byte octet)
        {
            int max_apdu = 0;
            // Maps APDU size codes 0–5 back to byte limits. Codes above 5 give 0.
            switch (octet & 0x0F)
            {
                case 0:
                    max_apdu = 50;
                    break;
                case 1:
                    max_apdu = 128;
                    break;
                case 2:
                    max_apdu = 206;
                    break;
                case 3:
                    max_apdu = 480;
                    break;
                case 4:
                    max_apdu = 1024;
                    break;
                case 5:
                    max_apdu = 1476;
                    break;
            }

            return max_apdu;
        }



    }
}
