/*
 * Handles an incoming BACnet reject PDU. Decode reads the invoke ID and reject reason from the two
 * bytes after pos, frees the matching transaction for that sender, and logs the reason when comm
 * messages are enabled.
 */
namespace TalsaVia
{
    public class BACnetRejectPDU : BacnetPDU
    {
        public BACnetRejectPDU(BACnetEnums.BACNET_CONFIRMED_SERVICE serviceChoice)
            : base(BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_REJECT)
        {
        }


        public static BacnetPDU Decode(byte[] apdu, BACnet_NPDU_Data BACnet_NPDU_Data, int pos) {
            byte invokeID = 0;
            byte reason = 0;
            if (apdu == null || pos < 0 || apdu.Length < pos + 3) {
                return null;
            }
            invokeID = apdu[pos + 1];
            reason = apdu[pos + 2];
            // Reason codes of 10 or more are dropped without freeing the transaction; every path
            // returns null.
            if (reason >= 10) {
                return null;
            }


            else{
                TransactionStateMachine.tsm_invoke_id_free(invokeID, (BACnetEnums.BACNET_REJECT_REASON)reason, BACnet_NPDU_Data.FromMAC);
                if (BACnetMessageCenter.RequireCommMessage) BACnetMessageCenter.ShowComm("Reject PDU : " + bacutility.EnumName(((BACnetEnums.BACNET_REJECT_REASON)reason).ToString()));
                return null;
            } 
        }
    }
}
