/*
 * Decodes an incoming SimpleACK reply by reading the original invoke ID and service choice that
 * follow the PDU type byte. It may log the reply, and for WriteProperty or
 * DeviceCommunicationControl acknowledgements it releases that transaction through
 * TransactionStateMachine. Decode returns null on every path.
 */
using BACnetEnums;

namespace TalsaVia
{
    /// <summary>
    /// SimpleACK - Client에게 보내는 Response
    /// </summary>
    public abstract class BACnetSimpleACKPDU : BacnetPDU
    {
        /// <summary>
        /// BacnetPDU Constructor
        /// </summary>
        /// <param name="serviceChoice">Confirmed Service 종류</param>
        public BACnetSimpleACKPDU(BACnetEnums.BACNET_CONFIRMED_SERVICE serviceChoice) : base(BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_SIMPLE_ACK)
        {
        }

        public static BacnetPDU Decode(byte[] apdu, BACnet_NPDU_Data BACnet_NPDU_Data, int pos)
        {
            byte OriginalInvokeId = 0;
            byte service = 0;
            // Needs the type byte at pos plus the invoke ID and service choice, so three bytes
            // from pos; shorter or null input returns null without side effects.
            if (apdu == null || pos < 0 || apdu.Length < pos + 3)
                return null;
            OriginalInvokeId = apdu[pos + 1];
            service = apdu[pos + 2];

            // Service choices of 30 and above are dropped before the enum cast.
            if (service >= 30)
                return null;

            BACnetEnums.BACNET_CONFIRMED_SERVICE Service = (BACnetEnums.BACNET_CONFIRMED_SERVICE)service;
            if (BACnetMessageCenter.RequireConfirmService(Service))
                BACnetMessageCenter.ShowComm("Simple ACK PDU [" + OriginalInvokeId.ToString() + "] : " + Service.ToString());

            // Invoke ID 0 is never freed here.
            if (OriginalInvokeId > 0)
            {
                if (Service == BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_WRITE_PROPERTY || Service == BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_DEVICE_COMMUNICATION_CONTROL)
                {
                    TransactionStateMachine.tsm_invoke_id_free(OriginalInvokeId, BACnetObject_Access_State.Ready, BACnet_NPDU_Data.FromMAC);
                }
            }

            return null;
        }

    }
}
