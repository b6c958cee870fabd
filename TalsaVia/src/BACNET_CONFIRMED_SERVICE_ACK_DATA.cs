/*
 * Holds a confirmed-service acknowledgment's segmentation flags, invoke ID, sequence number and
 * proposed window number, all starting at false or zero.
 */
using System;

namespace TalsaVia
{
    public class BACNET_CONFIRMED_SERVICE_ACK_DATA
    {
        public Boolean segmented_message = false;
        public Boolean more_follows = false;
        public byte invoke_id = 0;
        public byte sequence_number = 0;
        public byte proposed_window_number = 0;
    }
}
