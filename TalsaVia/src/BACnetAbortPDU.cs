/*
 * Reads an abort PDU only to report it: Decode checks the length and the abort reason, shows the
 * reason by name when comm messages are on, and returns null in every path, so callers never get a
 * PDU object back.
 */
namespace TalsaVia
{
    public abstract class BACnetAbortPDU : BacnetPDU
    {
        public BACnetAbortPDU(BACnetEnums.BACNET_CONFIRMED_SERVICE serviceChoice)
            : base(BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_ABORT)
        {

        }

        /// <param name="pos">0부터 시작</param>
        public static BacnetPDU Decode(byte[] apdu, BACnet_NPDU_Data BACnet_NPDU_Data, int pos)
        {
            byte bytes = 0;
            // Three octets are needed from pos: the PDU type octet that is skipped, the invoke ID
            // and the abort reason.
            if (pos < 0 || apdu.Length < pos + 3)
                return null;
            pos++;
            byte invokeID = apdu[pos++];
            bytes = apdu[pos++];
            // Reasons at or above the enum's maximum are rejected before being turned into a name.
            if (bytes >= (int)BACnetEnums.BACNET_ABORT_REASON.MAX_BACNET_ABORT_REASON)
                return null;

            //even if it is an abort message, you lost communication 

            if (BACnetMessageCenter.RequireCommMessage)
                BACnetMessageCenter.ShowComm("Abort PDU : " + bacutility.EnumName(((BACnetEnums.BACNET_ABORT_REASON)(bytes)).ToString()));
            return null;
        }
    }
}
