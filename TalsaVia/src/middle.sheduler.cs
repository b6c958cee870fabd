/*
 * Records a device learned through I-Am: its instance number plus an Address_Cache_Entry holding
 * max APDU, segmentation support, vendor id, source MAC and address. It can be built from a bare
 * instance or from a local device object. Update refreshes the cached data from a newer record for
 * the same instance.
 */
using TalsaVia.service;
using Newtonsoft.Json;
using system = System;
using m = System.Math;
using t = System.Threading;
using io = System.IO;
using te = System.Text;
using xml = System.Xml;
using driver=System.Net;

using camTool = System.Collections.Generic;



namespace TalsaVia
{
    public class BACnet_IAM_Device
    {
        private uint device_id;
        public uint DeviceInstance
        {
            get
            {
                return device_id;
            }
        }
        public BACnetObjectIdentifier IAmDeviceIdentifier
        {
            get
            {
                // A new identifier is built on each read, always with the device object type.
                return new BACnetObjectIdentifier(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, device_id);
            }
        }
        public Address_Cache_Entry AddressEntry = new Address_Cache_Entry();

        public BACnet_IAM_Device(uint inst)
        {
            this.device_id = inst;
        }

        public BACnet_IAM_Device()
        {
        }

        /// <summary>
        /// Only instance, max APDU, segmentation and vendor id are copied; the address fields keep
        /// their defaults.
        /// </summary>
        public BACnet_IAM_Device(device device)
        {
            this.device_id = device.DeviceInstance;
            AddressEntry.max_apdu = (ushort)device.MAX_APDU;
            AddressEntry.SegmentationSupported = device.segmentationSupported;
            AddressEntry.VendorID = device.VendorID;
        }

        public bool Update(BACnet_IAM_Device iamdevice)
        {
            // If the instance numbers differ, nothing is copied and the method returns false, so
            // the caller can tell whether this record was refreshed.
            if (iamdevice.DeviceInstance == this.device_id)
            {
                this.AddressEntry.max_apdu = iamdevice.AddressEntry.max_apdu;
                this.AddressEntry.SegmentationSupported = iamdevice.AddressEntry.SegmentationSupported;
                this.AddressEntry.VendorID = iamdevice.AddressEntry.VendorID;
                this.AddressEntry.FromMAC = iamdevice.AddressEntry.FromMAC;
                this.AddressEntry.address = iamdevice.AddressEntry.address;
                return true;
            }
            return false;
        }

        public string Message
        {
            get
            {
                // The text begins and ends with a newline, with the address entry's own message in
                // between.
                string message = "\nI am device : " + this.IAmDeviceIdentifier.ObjectId.ToString();
                message += AddressEntry.Message;
                return message +"\n";
            }
        }
    }
}
