/*
 * Acknowledges an atomic file write without reading any payload: decoding only frees the pending
 * transaction for this invoke ID and sender MAC, marking it ready, then reports success.
 */
using TalsaVia.BacnetBase;

namespace TalsaVia
{
    public class AtomicWriteFileAck : BACnetComplexACKPDU
    {
        public AtomicWriteFileAck() : base(BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_WRITE_FILE)
        {

        }

        public BACnetEnums.BACNET_DECODE_STATUS toDecode(byte[] apdu, ref int pos, byte invoke_id,BACnet_NPDU_Data BACnet_NPDU_Data)
        {
            TransactionStateMachine.tsm_invoke_id_free(invoke_id, BACnetObject_Access_State.Ready, BACnet_NPDU_Data.FromMAC);
            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }
    }
}
