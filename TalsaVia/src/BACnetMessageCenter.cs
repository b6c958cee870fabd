/*
 * Buffers status text for a RichTextBox log and writes it out on demand. ShowMessage and ShowComm
 * only queue strings, each list capped at 100, and they drop input while no text box is set.
 * Update later drains the alert list and then the communication list through show, which appends
 * each line and trims the log to the last 200 lines. RequireConfirmService and
 * RequireUnconfirmService decide which services produce communication messages, and both return
 * false while RequireCommMessage is off.
 */
using System.Collections.Generic;
using System.Windows.Forms;
namespace TalsaVia
{
    public static class BACnetMessageCenter
    {
        /// <summary>
        /// Confirmed services whose errors are echoed to the log; membership is checked by a linear
        /// scan.
        /// </summary>
        static BACnetEnums.BACNET_CONFIRMED_SERVICE[] requreConfirmServices = new BACnetEnums.BACNET_CONFIRMED_SERVICE[] { BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY, BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROP_MULTIPLE, BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_WRITE_PROPERTY };
        static BACnetEnums.BACNET_UNCONFIRMED_SERVICE[] requreUnonfirmServices = new BACnetEnums.BACNET_UNCONFIRMED_SERVICE[] { BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_I_AM, BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_IS, BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_I_HAVE, BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_HAS, BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_EVENT_NOTIFICATION};

        public static bool RequireConfirmService(BACnetEnums.BACNET_CONFIRMED_SERVICE service)
        {
            if (BACnetMessageCenter.RequireCommMessage)
            {
                for(int i=0;i<requreConfirmServices.Length;i++)
                {
                    if(service==requreConfirmServices[i])
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public static bool RequireUnconfirmService(BACnetEnums.BACNET_UNCONFIRMED_SERVICE service)
        {
            if (BACnetMessageCenter.RequireCommMessage)
            {
                for (int i = 0; i < requreUnonfirmServices.Length; i++)
                {
                    if (service == requreUnonfirmServices[i])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Master switch for both service filters; it defaults to off, so no service is reported
        /// until it is set.
        /// </summary>
        static bool requireCommMessage = false;
        public static bool RequireCommMessage
        {
            get { return requireCommMessage; }
            set { requireCommMessage = value; }
        }
        static List<string> msgArray = new List<string>();

        static RichTextBox rtbMessage = null;
        public static RichTextBox RtbMessage
        {
            get { return rtbMessage; }
            set { rtbMessage = value; }
        }
        static List<string> commArray = new List<string>();
        const int maxLines = 200;
        public static void ShowComm(string Msg)
        {
            // Messages that arrive when 100 are already waiting, or before RtbMessage is assigned,
            // are discarded rather than queued.
            if(rtbMessage!=null && Msg!=null && commArray.Count<100)
            {
                commArray.Add(Msg);
            }
        }
        public static void ShowMessage(string Msg)
        {
            if (rtbMessage != null && Msg != null && msgArray.Count<100)
            {
                msgArray.Add(Msg);
            }
        }
        static void show(string Msg)
        {
            // Any exception from the control is swallowed by the empty catch, so a failed write
            // loses only that line.
            try
            {
                rtbMessage.SelectionStart = rtbMessage.Text.Length;
                Msg += "\n";
                rtbMessage.SelectedText = Msg;
                if (rtbMessage.Lines.Length > maxLines)
                {
                    int start = rtbMessage.GetFirstCharIndexFromLine(0);
                    int end = rtbMessage.GetFirstCharIndexFromLine(rtbMessage.Lines.Length - maxLines);
                    rtbMessage.Select(start, end);
                    rtbMessage.SelectedText = "";
                }
                rtbMessage.SelectionStart = rtbMessage.Text.Length;
                rtbMessage.ScrollToCaret();
                rtbMessage.SelectionStart = rtbMessage.Text.Length - 1;
            }
            catch
            {
            }
        }

        public static string AlertMessage
        {
            get 
            {
                // Reading this property dequeues: each get returns the oldest message and removes
                // it, or returns null when the list is empty.
                if(msgArray.Count>0)
                {
                   string msg= msgArray[0];
                   msgArray.RemoveAt(0);
                   return msg;
                } 
                return null;
            }
        }

        public static string CommMessage
        {
            get
            {
                if (commArray.Count > 0)
                {
                    string msg = commArray[0];
                    commArray.RemoveAt(0);
                    return msg;
                }
                return null;
            }
        }


        /// <summary>
        /// Alerts are written before communication messages, and each loop stops at the null that
        /// marks an empty list.
        /// </summary>
        public static void Update()
        {
            if(rtbMessage!=null)
            {
                string msg=AlertMessage;
                while(msg!=null)
                {
                    show(msg);

                    msg = AlertMessage;
                }

                msg = CommMessage;
                while (msg != null)
                {
                    show(msg);
                    msg = CommMessage;
                }
            }

        }
    }
}
