/*
 * Keeps this device's binary-value and analog-value objects in two static dictionaries keyed by
 * instance number. It routes ReadProperty, ReadPropertyMultiple and WriteProperty requests to the
 * device or to the addressed object. It also answers I-Have lookups by name or by type and
 * instance. InitBV and InitAV must run before requests arrive; ReadPropertyMultiple further needs
 * instance 0 of each kind to exist.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;

using System.Xml.Serialization;

namespace TalsaVia
{
    public static class objutility
    {

        /// <summary>
        /// Records the error on the property reference and returns BACNET_STATUS_ERROR, so a caller
        /// can set both with a single return statement.
        /// </summary>
        public static BACnetEnums.BACNET_DECODE_STATUS setError(BACnet_Property_Reference propertyReference,
            BACnetEnums.BACNET_ERROR_CLASS errclass, BACnetEnums.BACNET_ERROR_CODE errcode)
        {
            propertyReference.error_class = errclass;
            propertyReference.error_code = errcode;

            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
        }


        /// <summary>
        /// Searches binary values first and then analog values, and returns the first object whose
        /// name matches. If both kinds share a name, the binary value wins. No match, or any
        /// exception during the search, gives null.
        /// </summary>
        public static ihave HaveObject(string object_name)
        {

            try
            {
                foreach (KeyValuePair<uint, BinaryValue> item in BVs)
                {
                    if (item.Value.ObjectName == object_name)
                        return new ihave(BACnetObjectCenter.myDevice.DeviceInstance, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE, item.Key, item.Value.ObjectName);
                }

                foreach (KeyValuePair<uint, AnalogValue> item in AVs)
                {
                    if (item.Value.ObjectName == object_name)
                        return new ihave(BACnetObjectCenter.myDevice.DeviceInstance, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, item.Key, item.Value.ObjectName);
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Only binary- and analog-value types are looked up. Any other type, or a missing
        /// instance, gives null.
        /// </summary>
        public static ihave HaveObject(BACnetEnums.BACNET_OBJECT_TYPE object_Type, uint object_Inst)
        {

            try
            {
                if (object_Type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE)
                {
                    if (BVs.ContainsKey(object_Inst))
                        return new ihave(BACnetObjectCenter.myDevice.DeviceInstance, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE, object_Inst, BVs[object_Inst].ObjectName);
                }
                else if (object_Type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE)
                {
                    if (AVs.ContainsKey(object_Inst))
                        return new ihave(BACnetObjectCenter.myDevice.DeviceInstance, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, object_Inst, AVs[object_Inst].ObjectName);
                }
            }
            catch { }

            return null;
        }

        public static Dictionary<uint, BinaryValue> BVs = new Dictionary<uint, BinaryValue>();

        /// <summary>
        /// Clears and refills the dictionary with instances 0 to nb-1; for example, nb=3 gives keys
        /// 0, 1 and 2. If nb is zero or less, the dictionary is left empty.
        /// </summary>
        public static void InitBV(int nb)
        {
            BVs.Clear();
            for (UInt32 i = 0; i < nb; i++)
            {
                BVs.Add(i, new BinaryValue(i));
            }
        }


        public static Dictionary<uint, AnalogValue> AVs = new Dictionary<uint, AnalogValue>();
        public static void InitAV(int nb)
        {
            AVs.Clear();

            for (UInt32 i = 0; i < nb; i++)
            {
                AVs.Add(i, new AnalogValue(i));
            }
        }


        /// <summary>
        /// Sends each entry to the device or to its object. An unknown AV or BV instance is handed
        /// to instance 0 of that kind, and any other object type goes to BVs[0]. So AVs and BVs
        /// must both hold key 0, or the indexer throws KeyNotFoundException. The method returns OK
        /// in every case where it does not throw.
        /// </summary>
        public static BACnetEnums.BACNET_DECODE_STATUS RPM_Read_Object(List<BACnet_Read_Access_Data> rpdatas)
        {
            for (int i = 0; i < rpdatas.Count; i++)
            {
                if (rpdatas[i].object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE)
                {

                    BACnetObjectCenter.myDevice.RPM_Device_Read_Object(rpdatas[i]);

                }
                else if (rpdatas[i].object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE)
                {
                    if (AVs.ContainsKey(rpdatas[i].object_instance))
                        AVs[rpdatas[i].object_instance].RPM_Av_Read_Object(rpdatas[i]);
                    else
                        AVs[0].RPM_Av_Read_Object(rpdatas[i]);
                }
                else if (rpdatas[i].object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE)
                {
                    if (BVs.ContainsKey(rpdatas[i].object_instance))
                        BVs[rpdatas[i].object_instance].RPM_Bv_Read_Object(rpdatas[i]);
                    else
                        BVs[0].RPM_Bv_Read_Object(rpdatas[i]);
                }
                else
                {
                    BVs[0].RPM_Bv_Read_Object(rpdatas[i]);
                }

            }

            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
        }

        /// <summary>
        /// An empty property list gives UNRECOGNIZED_SERVICE. A type other than device, AV or BV,
        /// or an instance that isn't in the dictionary, puts UNKNOWN_OBJECT on the first property
        /// and returns the error status.
        /// </summary>
        public static BACnetEnums.BACNET_DECODE_STATUS RP_Read_Object(BACnet_Read_Access_Data rpdata)
        {
            if (rpdata.listOfProperties.Count > 0)
            {
                if (rpdata.object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE)
                {
                    return BACnetObjectCenter.myDevice.RP_Device_Read_Object(rpdata);
                }
                else if (rpdata.object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE)
                {
                    if (AVs.ContainsKey(rpdata.object_instance))
                        return AVs[rpdata.object_instance].RP_Av_Read_Object(rpdata);
                }
                else if (rpdata.object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE)
                {
                    if (BVs.ContainsKey(rpdata.object_instance))
                        return BVs[rpdata.object_instance].RP_Bv_Read_Object(rpdata);
                }

                return setError(rpdata.listOfProperties[0], BACnetEnums.BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);
            }

            return BACnetEnums.BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;
        }

        /// <summary>
        /// Uses the same routing and error rules as RP_Read_Object, but calls the write handlers.
        /// </summary>
        public static BACnetEnums.BACNET_DECODE_STATUS WP_Write_Object(BACnet_Read_Access_Data rpdata)
        {

            if (rpdata.listOfProperties.Count > 0)
            {
                if (rpdata.object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE)
                {
                    return BACnetObjectCenter.myDevice.WP_Device_Write_Object(rpdata);
                }
                else if (rpdata.object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE)
                {
                    if (AVs.ContainsKey(rpdata.object_instance))
                        return AVs[rpdata.object_instance].WP_Av_Write_Object(rpdata);
                }
                else if (rpdata.object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE)
                {
                    if (BVs.ContainsKey(rpdata.object_instance))
                        return BVs[rpdata.object_instance].WP_Bv_Write_Object(rpdata);
                }


                return setError(rpdata.listOfProperties[0], BACnetEnums.BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT, BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT);
            }

            return BACnetEnums.BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;
        }

    }
}
