/*
 * Holds the header fields of a BACnet confirmed-service request: segmentation flags, size limits,
 * invoke ID and segment numbers.
 */
namespace TalsaVia
{
    public class BACNET_CONFIRMED_SERVICE_DATA
    {
        public bool segmented_message;
        public bool more_follows;
        public bool segmented_response_accepted;
        public int max_segs;
        public int max_resp;
        public byte invoke_id;
        public byte sequence_number;
        public byte proposed_window_number;
    }
}
