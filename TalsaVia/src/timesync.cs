/*
 * Builds an unconfirmed TimeSynchronization request carrying the local date and time, appending
 * them as application-tagged date and time after the base class's encoding.
 */
using System;
using System.Collections.Generic;

namespace TalsaVia
{
    /// <summary>
    /// TimeSynchronization (unconfirmed): 本機的日期與時間
    /// </summary>
    public class timesync : BACnetUnconfirmedRequestPDU
    {
        private DateTime time;

        public timesync()
            : base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_TIME_SYNCHRONIZATION)
        {
            // The time is captured once, here, so Encode and Message both give the construction
            // time, not the time of sending.
            time = DateTime.Now;
        }

        public override byte[] Encode
        {
            get
            {
                List<byte[]> buff = new List<byte[]>();
                buff.Add(base.Encode);
                buff.Add(bacdcode.encode_application_date(time));
                buff.Add(bacdcode.encode_application_time(time));
                return bacutility.tobyteArray(buff);
            }
        }

        public override string Message { get { return "\nTime synchronization : " + time.ToString(); } }
    }
}
