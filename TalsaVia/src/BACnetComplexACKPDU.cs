/*
 * Decodes incoming BACnet Complex-ACK APDUs into typed acknowledgement objects, and encodes the
 * header of outgoing ones. The static Decode reads the header flags, the invoke ID, the optional
 * segmentation bytes and the service choice. It then hands the buffer and a shared cursor to the
 * matching ack class's toDecode. Successful decodes of services that BACnetMessageCenter marks as
 * needing confirmation are echoed to its communication display.
 */
namespace TalsaVia
{
    using System.Collections.Generic;

    public abstract class BACnetComplexACKPDU : BacnetPDU
    {
        private BACnetEnums.BACNET_CONFIRMED_SERVICE serviceChoice;
        /// <summary>
        /// Shared by every Decode call and replaced on each one, so it only ever holds the header
        /// of the most recently decoded frame.
        /// </summary>
        private static BACNET_CONFIRMED_SERVICE_ACK_DATA service_ack_data;

        public BACnetComplexACKPDU(BACnetEnums.BACNET_CONFIRMED_SERVICE serviceChoice) : base(BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_COMPLEX_ACK)
        {
            this.serviceChoice = serviceChoice;
        }

        /// <summary>
        /// Returns null for a null buffer, a negative pos, a truncated header, a choice of 30 or
        /// more, or any service other than the four handled below.
        /// </summary>
        public static BacnetPDU Decode(byte[] buffer, BACnet_NPDU_Data BACnet_NPDU_Data, int pos)
        {
            if ((buffer == null) || (pos < 0) || ((buffer.Length - pos) < 2))
            {
                return null;
            }
            service_ack_data = new BACNET_CONFIRMED_SERVICE_ACK_DATA();
            // Header byte per the BACnet APDU layout: bit 0x08 is SEG and bit 0x04 is MOR. For
            // example 0x3C sets both, so two segmentation bytes are consumed before the service
            // choice.
            service_ack_data.segmented_message = (buffer[pos] & 8) != 0;
            service_ack_data.more_follows = (buffer[pos] & 4) != 0;
            service_ack_data.invoke_id = buffer[pos + 1];
            pos += 2;
            if (service_ack_data.segmented_message)
            {
                if ((buffer.Length - pos) < 2)
                {
                    return null;
                }
                service_ack_data.sequence_number = buffer[pos++];
                service_ack_data.proposed_window_number = buffer[pos++];
            }
            // At least the service choice and one byte of service data must remain.
            if ((buffer.Length - pos) < 2)
            {
                return null;
            }
            byte choice = buffer[pos++];
            // pos was post-incremented past the choice, so it now indexes the first service-data
            // byte; it is passed by ref so toDecode advances it.
            byte pduService = buffer[pos];
            // Bounds the raw byte before it is cast to the enum.
            if (choice >= 30)
            {
                return null;
            }
            BACnetEnums.BACNET_CONFIRMED_SERVICE service =(BACnetEnums.BACNET_CONFIRMED_SERVICE) choice;
            BacnetPDU pDU = null;
            switch (service)
            {
                case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY:
                {
                    ReadPropertyAck a = new ReadPropertyAck();
                    a.toDecode(buffer, ref pos, service_ack_data.invoke_id, BACnet_NPDU_Data);
                    pDU = a;
                    break;
                }
                case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROP_MULTIPLE:
                {
                    ReadPropertyMultipleAck _a = new ReadPropertyMultipleAck();
                    _a.toDecode(buffer, ref pos, service_ack_data.invoke_id, BACnet_NPDU_Data);
                    pDU = _a;
                    break;
                }
                case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_READ_FILE:
                {
                    AtomicReadFileAck a2 = new AtomicReadFileAck();
                    a2.toDecode(buffer, ref pos, service_ack_data.invoke_id, BACnet_NPDU_Data);
                    pDU = a2;
                    break;
                }
                case BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_WRITE_FILE:
                {
                    AtomicWriteFileAck _a2 = new AtomicWriteFileAck();
                    _a2.toDecode(buffer, ref pos, service_ack_data.invoke_id, BACnet_NPDU_Data);
                    pDU = _a2;
                    break;
                }
            }
            if ((pDU != null) && BACnetMessageCenter.RequireConfirmService(service))
            {
                BACnetMessageCenter.ShowComm(pDU.Message);
            }
            return pDU;
        }

        public override string Message
        {
            get
            {
                return this.serviceChoice.ToString();
            }
        }

        /// <summary>
        /// The base PDU encoding followed by a single byte holding the service choice.
        /// </summary>
        public override byte[] Encode
        {
            get
            {
                List<byte[]> list = new List<byte[]>();
                list.Add(base.Encode);
                list.Add(bacutility.tobyteArray((byte) this.serviceChoice));
                return bacutility.tobyteArray(list);
            }
        }
    }
}
