/*
 * Builds and parses the unconfirmed I-Am service. The parameterless constructor describes the
 * local device from BACnetObjectCenter.myDevice, and the three-argument one describes a given
 * device id, max APDU and vendor. Encode writes the base header, then the device object id, max
 * APDU length, segmentation and vendor id as application-tagged values. Decode reads those four
 * values in the same order from pos and returns BACNET_STATUS_ERROR for a wrong tag or an
 * out-of-range value. On success it records the sender in the address table and replaces iamDevice
 * with the decoded device, which Message then reports.
 */
using System;
using System.Collections.Generic;

namespace TalsaVia
{
    /// <summary>
    /// This is an I-Am service tx/rx.
    /// Unconfirmed service.
    /// </summary>
    public class IAmRequest:BACnetUnconfirmedRequestPDU
    {
        BACnet_NPDU_Data BACnetNPDUData;
        BACnet_IAM_Device iamDevice;

        /// <summary>
        /// I AM SERVICE SERVER DEVICE
        /// </summary>
        public IAmRequest():base (BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_I_AM)
        {
            this.iamDevice = new BACnet_IAM_Device(BACnetObjectCenter.myDevice);
        }

        /// <summary>
        /// Client service
        /// </summary>
        public IAmRequest(uint DeviceId,ushort MaxAPDULen, ushort vendorId)
            :base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_I_AM)
        {
            this.iamDevice=new BACnet_IAM_Device(DeviceId);
            this.iamDevice.AddressEntry.VendorID = vendorId;
            this.iamDevice.AddressEntry.max_apdu = MaxAPDULen;
        }

        /// <summary>
        /// The encodes.
        /// </summary>
        /// <value>The encode.</value>
        public override byte[] Encode
        {
            get
            {
                if (iamDevice != null)
                {
                    List<byte[]> buffers = new List<byte[]>();
                    buffers.Add(base.Encode);
                    // The order is fixed: object id, max APDU, segmentation, vendor id. Decode
                    // below expects exactly this order.
                    buffers.Add(this.iamDevice.IAmDeviceIdentifier.Encode(BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID));
                    buffers.Add(bacdcode.encode_application_unsigned(this.iamDevice.AddressEntry.max_apdu));
                    buffers.Add(bacdcode.encode_application_enumerated((uint)this.iamDevice.AddressEntry.SegmentationSupported));
                    buffers.Add(bacdcode.encode_application_unsigned(this.iamDevice.AddressEntry.VendorID));
                    return bacutility.tobyteArray(buffers);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Decodes the specified apdu.
        /// </summary>
        /// <param name="apdu">The apdu.</param>
        /// <param name="BACnet_NPDU_Data">The BACnet_NPD_ u_ data.</param>
        /// <param name="pos">The position.</param>
        /// <returns></returns>
        public BACnetEnums.BACNET_DECODE_STATUS Decode(byte[] apdu, BACnet_NPDU_Data BACnet_NPDU_Data, ref int pos)
        {
            byte tag_number = 0;
            uint len_value = 0;
            ushort object_type = 0;
            ushort max_apdu = 0;
            UInt32 DeviceId = 0;
            UInt32 vendor_id = 0;

            this.BACnetNPDUData = BACnet_NPDU_Data;

            // Reads only the application tag header; decode_object_id then reads the object id
            // content that follows.
            int pdu_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
            if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_OBJECT_ID)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            pos += pdu_len;

            pdu_len = bacdcode.decode_object_id(apdu, ref object_type, ref DeviceId, pos);
            // Only a device object may announce itself, so any other object type is rejected.
            if (object_type != (ushort)BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            pos += pdu_len;

            pdu_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
            if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;

            pos += pdu_len;
            // vendor_id serves as scratch for each unsigned or enumerated read. Here it carries
            // the max APDU, cut to 16 bits; for example, 1476 stays 1476.
            pdu_len = bacdcode.decode_unsigned(apdu, len_value, ref vendor_id, pos);
            max_apdu = (ushort)vendor_id;
            pos += pdu_len;

            pdu_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
            if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;

            pos += pdu_len;
            pdu_len = bacdcode.decode_enumerated(apdu, len_value, ref vendor_id, pos);
            // Segmentation values 0 to 3 are accepted. A value of 4 or more returns an error
            // before pos moves past it.
            if (vendor_id >= 0x04)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            else
                pos += pdu_len;

            BACnetEnums.BACNET_SEGMENTATION segmentation = (BACnetEnums.BACNET_SEGMENTATION)vendor_id;

            pdu_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
            pos += pdu_len;
            if (tag_number != (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            pdu_len = bacdcode.decode_unsigned(apdu, len_value, ref vendor_id, pos);
            pos += pdu_len;

            // Vendor ids above 65535 do not fit the 16-bit field; for example, 70000 is rejected
            // even though pos has already moved past it.
            if (vendor_id > 0xFFFF)
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
            else
            {
                ushort vendor_id16 = (ushort)vendor_id;
                this.iamDevice = new BACnet_IAM_Device(DeviceId);
                // address_add receives the device id, vendor, max APDU, NPDU source and sender
                // MAC. The entry it returns replaces the one created by the BACnet_IAM_Device
                // constructor, and segmentation is set on that entry afterwards.
                this.iamDevice.AddressEntry = Address.address_add(DeviceId, vendor_id16, max_apdu, BACnet_NPDU_Data.src, BACnet_NPDU_Data.FromMAC);
                this.iamDevice.AddressEntry.SegmentationSupported = segmentation;
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
            }
        }

        /// <summary>
        /// The message.
        /// </summary>
        /// <value>The message.</value>
        public override string Message
        {
            get
            {
                if (this.iamDevice != null)
                    return this.iamDevice.Message;
                else
                    return "\nI am Error";
            }
        }
    }
}
