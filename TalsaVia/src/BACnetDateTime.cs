/*
 * Decodes BACnet date and time values from an APDU byte array and formats them for display.
 * decodeDate and decodeTime fill a fresh object from four raw octets. bacapp_decode_datetime
 * chains the application-tagged date and time decoders, and bacapp_decode_context_datetime wraps
 * that between an opening and a closing context tag. Each decoder returns the number of bytes it
 * consumed, and the two chained ones return -1 on failure. The Message properties render 255
 * fields as dashes.
 */
using System.Linq;

namespace TalsaVia
{
    public class BACnetDateTime
    {
        public BACnet_Date date;
        public BACnet_Time time;
        public string Message
        {
            get {
                string msg;
                // A missing date or time is shown as dashes so the text keeps its shape, e.g. no
                // date with hour 12, min 5, sec 9 gives "----/--/-- 12:05:09".
                if (date == null)
                    msg = "----/--/--";
                else
                    msg = date.Message;
                if(time==null)
                    msg+=" --:--:--";
                else
                    msg+=" "+time.Message;
                return msg;
            }
        }
        #region Decoders
        public static int decodeDate(byte[] apdu, uint len_value, ref BACnet_Date bdate, int pos)
        {
            // A new object is always assigned, so on a wrong length or a short buffer the caller
            // gets all-zero fields; the declared length is still returned so the caller steps past
            // the value either way.
            bdate = new BACnet_Date();
            if (len_value == 4 && apdu.Length >= pos + 4)
            {
                // The year octet is an offset from 1900, so an octet of 255 becomes 2155, the
                // value BACnet_Date.Message shows as dashes.
                bdate.year = (ushort)(apdu[pos] + 1900);
                bdate.month = apdu[pos+1];
                bdate.day = apdu[pos+2];
                bdate.wday = apdu[pos+3];
            }
            return (int)len_value;
        }

        public static int decodeTime(byte[] apdu, uint len_value, ref BACnet_Time btime, int pos)
        {
            btime = new BACnet_Time();
            if (len_value == 4 && apdu.Length >= pos + 4)
            {
                btime.hour = apdu[pos];
                btime.min = apdu[pos + 1];
                btime.sec = apdu[pos + 2];
                btime.hundredths = apdu[pos + 3];
            }
            return (int)len_value;
        }

        /* from clause 20.2.13 and 20.2.14 */
        public static int bacapp_decode_datetime(byte[] apdu, ref BACnetDateTime value, int pos)
        {
            int len = 0;
            // value must be non-null, since its date and time fields are passed by reference.
            int section_length = bacdcode.decode_application_date(apdu, ref value.date, pos + len);
            if (section_length < 0)
                return -1;
            // The time is read right after the date, so len adds up both sections and the result
            // is the total byte count.
            len += section_length;

            section_length = bacdcode.decode_application_time(apdu, ref value.time, pos + len);
            if (section_length < 0)
                return -1;
            len += section_length;
            return len;
        }

        public static int bacapp_decode_context_datetime(byte[] apdu, byte tag_number, ref BACnetDateTime value, int pos)
        {
            int len = 0;
            int section_length = 0;
            // The opening and closing context tags each count as one byte here; any other byte in
            // either spot fails the whole decode with -1.
            if (bacdcode.decode_is_opening_tag_number(apdu, tag_number, pos + len))
                len++;
            else
                return -1;
            section_length = bacapp_decode_datetime(apdu, ref value, pos + len);
            if (section_length < 0)
                return -1;
            len += section_length;
            if (bacdcode.decode_is_closing_tag_number(apdu, tag_number, pos + len))
                len++;
            else
                return -1;
            return len;
        }
        #endregion //decode
    }

    public class BACnet_Date
    {
        public ushort year;
        public byte month;
        public byte day;
        public byte wday;

        public string Message
        {
            get
            {
                string msg;
                // 2155 is what decodeDate makes from a year octet of 255; a month or day of 255 is
                // likewise shown as dashes.
                if (year == 2155)
                    msg = "----/";
                else
                    msg = year.ToString() + "/";
                if (month == 255)
                    msg += "--/";
                else
                    msg += month.ToString().PadLeft(2, '0') + "/";
                if (day == 255)
                    msg += "--";
                else
                    msg += day.ToString().PadLeft(2, '0');
                return msg;
            }
        }
    }

    public class BACnet_Time
    {
        public byte hour;
        public byte min;
        public byte sec;
        public byte hundredths;

        public string Message
        {
            get
            {
                // Only the hour is left unpadded and hundredths are not shown, e.g. hour 7, min 5,
                // sec 255 gives "7:05:--".
                string msg;
                if (hour == 255)
                    msg = "--:";
                else
                    msg = hour.ToString() + ":";
                if (min == 255)
                    msg += "--:";
                else
                    msg += min.ToString().PadLeft(2, '0') + ":";
                if (sec == 255)
                    msg += "--";
                else
                    msg += sec.ToString().PadLeft(2, '0');
                return msg;
            }
        }
    }
}
