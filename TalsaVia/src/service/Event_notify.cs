/*
 * Decodes the parameters of a BACnet event notification from an APDU into event_data, reading
 * context tags 0 through 11 in order. Each step advances pos by the length returned by the
 * bacdcode helper. A negative length, an out-of-range priority or a failed enum cast stops
 * decoding with BACNET_STATUS_ERROR, leaving pos and event_data partly updated.
 */
using System;

namespace TalsaVia.service
{
    public class Event_notify
    {
        public TalsaVia.BacnetBase.BACnet_Event_Notification_Data event_data = new TalsaVia.BacnetBase.BACnet_Event_Notification_Data();

        /// <summary>
        /// pos must point at the first service parameter. On success it ends just past tag 11, so a
        /// caller can continue decoding after the notification.
        /// </summary>
        public BACnetEnums.BACNET_DECODE_STATUS Decode(byte[] apdu, ref int pos)
        {
            int len = 0;
            UInt32 ufield = 0;

            // A null buffer, or a start position at or past its end, is rejected before any tag is
            // read.
            if ((apdu == null) || (apdu.Length <= pos))
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;

            // first tag will always be context tag 0
            len = bacdcode.decode_context_unsigned(apdu, 0, ref event_data.processIdentifier, pos);
            if (len < 0)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            pos += len;

            len = bacdcode.decode_context_object_id(apdu, 1, ref event_data.initiatingObjectIdentifier.type, ref event_data.initiatingObjectIdentifier.instance, pos);
            if (len < 0)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            pos += len;

            len = bacdcode.decode_context_object_id(apdu, 2, ref event_data.eventObjectIdentifier.type, ref event_data.eventObjectIdentifier.instance, pos);
            if (len < 0)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            pos += len;

            len = TalsaVia.BacnetBase.timestamp.bacapp_decode_context_timestamp(apdu, 3, ref event_data.timeStamp, pos);
            if (len < 0)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            pos += len;

            len = bacdcode.decode_context_unsigned(apdu, 4, ref event_data.notificationClass, pos);
            if (len < 0)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            pos += len;

            // The priority is decoded as an unsigned value and must fit in a byte. For example,
            // 300 is rejected rather than truncated to 44.
            len = bacdcode.decode_context_unsigned(apdu, 5, ref ufield, pos);
            if (len < 0)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            if (ufield > Byte.MaxValue)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            event_data.priority = (byte)ufield;
            pos += len;

            len = bacdcode.decode_context_enumerated(apdu, 6, ref ufield, pos);
            if (len < 0)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            try
            {
                event_data.eventType = (BACnetEnums.BACNET_EVENT_TYPE)ufield;
            }
            catch
            {
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            }
            pos += len;

            // Tag 7, the message text, is optional. When it is absent, pos does not move and
            // messageText is set to an empty string.
            if (bacdcode.decode_is_context_tag(apdu, 7, pos))
            {
                len = bacdcode.decode_context_character_string(apdu, 7, ref event_data.messageText, pos);
                if (len < 0)
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                pos += len;
            }
            else
            {
                event_data.messageText = "";
            }

            len = bacdcode.decode_context_enumerated(apdu, 8, ref ufield, pos);
            if (len < 0)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            try
            {
                event_data.notifyType = (BACnetEnums.BACNET_NOTIFY_TYPE)ufield;
            }
            catch
            {
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            }
            pos += len;

            // Tags 9 (ack required) and 10 (from state) are decoded only for alarm and event
            // notifications. For an ack notification or any other type, decoding goes straight to
            // tag 11.
            switch (event_data.notifyType)
            {
                case BACnetEnums.BACNET_NOTIFY_TYPE.NOTIFY_ALARM:
                case BACnetEnums.BACNET_NOTIFY_TYPE.NOTIFY_EVENT:
                    len = bacdcode.decode_context_boolean2(apdu, 9, ref event_data.ackRequired, pos);
                    if (len < 0)
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                    pos += len;

                    len = len = bacdcode.decode_context_enumerated(apdu, 10, ref ufield, pos);
                    if (len < 0)
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                    try
                    {
                        event_data.fromState = (BACnetEnums.BACNET_EVENT_STATE)ufield;
                    }
                    catch
                    {
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                    }
                    pos += len;
                    break;
                case BACnetEnums.BACNET_NOTIFY_TYPE.NOTIFY_ACK_NOTIFICATION:
                default:
                    break;
            }

            // The to-state, tag 11, is read for every notify type and is the last field decoded.
            len = bacdcode.decode_context_enumerated(apdu, 11, ref ufield, pos);
            if (len < 0)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            try
            {
                event_data.toState = (BACnetEnums.BACNET_EVENT_STATE)ufield;
            }
            catch
            {
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            }
            pos += len;

            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }
    }
}
