namespace TalsaVia.service
{
    /// <summary>
    /// This is am unconfirmed service tx/rx for event notification.
    /// </summary>
    public class ucEvent : BACnetUnconfirmedRequestPDU
    {
        public Event_notify event_notify = new Event_notify();
        
        public ucEvent():base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_EVENT_NOTIFICATION)
        {
             

        }

        /// <summary>
        /// Decodes the specified apdu.
        /// </summary>
        /// <param name="apdu">The apdu.</param>
        /// <param name="pos">The position.</param>
        /// <returns></returns>
        public BACnetEnums.BACNET_DECODE_STATUS Decode(byte[] apdu,ref int pos)
        {
            if (apdu != null)
            {
                    if (apdu.Length > pos)
                        return this.event_notify.Decode(apdu, ref pos);
                    else if (apdu.Length == pos)
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
                    else
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                
            }
            else
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public override string Message
        {
            get
            {
                return this.event_notify.event_data.Message;
            }
        }

    }
}
