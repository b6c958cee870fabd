/*
 * Decodes and encodes BACnet application-layer PDUs. Decode reads the PDU type from the upper four
 * bits of the byte at pos, stores the NPDU data in a static field, and hands the buffer to the
 * matching subclass decoder. Unconfirmed requests are then dispatched by their service-choice
 * byte. For Who-Is and Who-Has, decoding also checks whether the local device
 * (BACnetObjectCenter.myDevice) should answer and, if so, puts the encoded reply in AckPdu. whohas
 * carries optional device-instance limits plus either an object identifier or an object name,
 * writes them as context-tagged values, and matches them against the local device and its objects.
 */
using system = System;
using m = System.Math;
using t = System.Threading;
using io = System.IO;
using te = System.Text;
using net = System.Net;
using netsock = System.Net.Sockets;
using f = System.IO.Ports;

using System.Windows.Forms;
using System.Collections.Generic;
using TalsaVia.service;

namespace TalsaVia
{
    public abstract class BacnetPDU
    {
        /// <summary>
        /// pduType is written as the first byte by Encode. ackpdu holds reply bytes prepared while
        /// decoding and stays null when no reply is due.
        /// </summary>
        private BACnetEnums.BACNET_PDU_TYPE pduType;
        private byte[] ackpdu;

        private BACnetEnums.BACNET_PDU_TYPE PduType { get { return pduType; } }
        /// <summary>
        /// This field is static, so each call to Decode overwrites it for every PDU instance.
        /// </summary>
        private static BACnet_NPDU_Data bacnetNPUdata;
        public static BACnet_NPDU_Data BACnetNPDUData { get { return bacnetNPUdata; } }



        public virtual byte[] AckPdu { get { return ackpdu; } set { ackpdu = value; } }
        public BacnetPDU(BACnetEnums.BACNET_PDU_TYPE pduType)
        {
            this.pduType = pduType;

        }

        /// <summary>
        /// The base encoding is one byte, the type value cast to byte. Subclass Encode overrides
        /// append their own fields after it.
        /// </summary>
        public virtual byte[] Encode { get { return bacutility.tobyteArray((byte)pduType); } }

        public virtual string Message { get { return "APDU"; } }


        public static BacnetPDU Decode(byte[] buffer,BACnet_NPDU_Data BACnet_NPDU_Data, int pos)
        {
            BacnetPDU pdu = null;
            // Only the upper four bits select the type, so bytes 0x12 and 0x10 map to the same
            // type and the lower bits are ignored here.
            BACnetEnums.BACNET_PDU_TYPE pduType = (BACnetEnums.BACNET_PDU_TYPE)(buffer[pos]&0xf0);
            bacnetNPUdata = BACnet_NPDU_Data;
            switch(pduType)
            {
                case BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_UNCONFIRMED_SERVICE_REQUEST:
                    // Only the unconfirmed-request decoder gets pos + 1, which skips the type
                    // byte. The other decoders receive pos pointing at the type byte itself.
                    return BACnetUnconfirmedRequestPDU.Decode(buffer, BACnet_NPDU_Data, pos + 1);
                case BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_CONFIRMED_SERVICE_REQUEST:
                    return BACnetConfirmedRequestPDU.Decode(buffer, BACnet_NPDU_Data, pos);
                case BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_COMPLEX_ACK:
                    return BACnetComplexACKPDU.Decode(buffer, BACnet_NPDU_Data, pos);
                case BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_ERROR:
                    return BACnetErrorPDU.Decode(buffer, BACnet_NPDU_Data, pos);
                case BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_SIMPLE_ACK:
                    return BACnetSimpleACKPDU.Decode(buffer, BACnet_NPDU_Data, pos);

                    
                case BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_ABORT:
                    return BACnetAbortPDU.Decode(buffer, BACnet_NPDU_Data, pos);
                case BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_REJECT:
                    return BACnetRejectPDU.Decode(buffer, BACnet_NPDU_Data, pos);
            }
            // A type not handled above falls through here and returns null.
            return pdu;
            
        }
    }


    public abstract class BACnetUnconfirmedRequestPDU : BacnetPDU
    {

        private BACnetEnums.BACNET_UNCONFIRMED_SERVICE serviceChoice;

        public BACnetUnconfirmedRequestPDU(BACnetEnums.BACNET_UNCONFIRMED_SERVICE serviceChoice)
                : base(BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_UNCONFIRMED_SERVICE_REQUEST)
        {
            this.serviceChoice = serviceChoice;
        }


        public override string Message { get { return serviceChoice.ToString(); } }

        public override byte[] Encode
        {
            get
            {
                List<byte[]> buff = new List<byte[]>();
                buff.Add(base.Encode);
                // The result is two bytes: the PDU type byte and the service-choice byte.
                buff.Add(bacutility.tobyteArray((byte)serviceChoice));

                return bacutility.tobyteArray(buff);
            }
        }

        public static BacnetPDU Decode(byte[] buffer,BACnet_NPDU_Data BACnetNPDUData, int pos)
        {
            BacnetPDU bacnetPdu = null;
            IAmRequest iam;
            // The service choice is the byte right after the type byte. The post-increment moves
            // pos past it, so each service decoder starts at the parameters.
            BACnetEnums.BACNET_UNCONFIRMED_SERVICE serviceChoice = (BACnetEnums.BACNET_UNCONFIRMED_SERVICE)buffer[pos++];
            switch (serviceChoice)
            {
                case BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_I_AM:
                    IAmRequest newiam = new IAmRequest();
                    // Any nonzero decode status counts as failure, and the whole PDU is discarded
                    // by returning null.
                    if (newiam.Decode(buffer, BACnetNPDUData, ref pos) != 0)
                        return null;
                    bacnetPdu = newiam;
                    break;
                case BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_I_HAVE:
                    ihave newihave = new ihave();
                    if (newihave.Decode(buffer, ref pos) != 0)
                        return null;
                    bacnetPdu = newihave;
                    break;
                case BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_IS:
                    whois newwhois = new whois();
                    if (newwhois.Decode(buffer, ref pos) != 0)
                        return null;
                    bacnetPdu = newwhois;
                    // A reply is prepared when both limits are above 0x3fffff, or when the local
                    // device instance lies within the limits, both ends included. With limits
                    // 100..200, a local instance of 150 answers and 250 does not.
                    if ((newwhois.Hight_Limit > 0x3fffff && newwhois.Low_Limit > 0x3fffff) || (newwhois.Low_Limit <= BACnetObjectCenter.myDevice.DeviceInstance && newwhois.Hight_Limit >= BACnetObjectCenter.myDevice.DeviceInstance))
                    {
                        iam = new IAmRequest();
                        // The reply is the encoding of a freshly constructed IAmRequest.
                        bacnetPdu.AckPdu = iam.Encode;
                    }
                    break;

                case BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_HAS:
                    whohas whohas = new whohas();

                    if (whohas.Decode(buffer, ref pos) != 0)
                        return null;
                    bacnetPdu = whohas;

                    // check_I_HAVE returns null when nothing matches, and in that case AckPdu
                    // stays unset.
                    ihave ihave = whohas.check_I_HAVE();//check if we have the queried object
                    if (ihave != null)
                    {
                        bacnetPdu.AckPdu = ihave.Encode;
                    }
                    break;
                case BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_EVENT_NOTIFICATION:
                    ucEvent ucEvent = new ucEvent();
                    if (ucEvent.Decode(buffer, ref pos) != 0)
                        return null;
                    bacnetPdu = ucEvent;
                    break;
            }
            // A service choice not listed above leaves bacnetPdu null and returns null. A decoded
            // PDU is only displayed when RequireUnconfirmService accepts its service choice.
            if (bacnetPdu != null)
                if(BACnetMessageCenter.RequireUnconfirmService(serviceChoice))
                    BACnetMessageCenter.ShowComm(bacnetPdu.Message);
            return bacnetPdu;

            
        }
    }

    public class whohas : BACnetUnconfirmedRequestPDU
    {
        // who-has optional limits
        private uint low_limit;
        /// <summary>
        /// uint.MaxValue acts as the "no limits" marker that unlimited tests, so limits are sent
        /// and checked only when high_limit differs from it.
        /// </summary>
        private uint high_limit = uint.MaxValue;
        /// <summary>
        /// MAX_ASHRAE_OBJECT_TYPE marks a search by name rather than by object identifier.
        /// is_object_name tests for this marker, so constructors that only take a name leave it in
        /// place.
        /// </summary>
        private BACnetEnums.BACNET_OBJECT_TYPE object_Type = BACnetEnums.BACNET_OBJECT_TYPE.MAX_ASHRAE_OBJECT_TYPE;

        bool is_object_name 
        { 
            get 
            { return object_Type== BACnetEnums.BACNET_OBJECT_TYPE.MAX_ASHRAE_OBJECT_TYPE; 
            } 
        }


        bool unlimited 
        { 
            get{ 
                return high_limit==uint.MaxValue; 
            } 
        }
        private string object_name = string.Empty;
        private uint object_Inst = uint.MaxValue;

        public whohas(): base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_HAS)
        { }

        public whohas(BACnetEnums.BACNET_OBJECT_TYPE objType, uint objInst)
            : base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_HAS)
        {
            this.object_Type = objType;
            this.object_Inst = objInst;
        }

        public whohas(uint fromInst, uint toInst, BACnetEnums.BACNET_OBJECT_TYPE objType, uint objInst)
            : base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_HAS)
        {
            DeviceRange(fromInst, toInst);
            this.object_Type = objType;
            this.object_Inst = objInst;
        }

        public whohas(uint fromInst, uint toInst, string ObjectName) : base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_HAS)
        {
            DeviceRange(fromInst, toInst);
            this.object_name = ObjectName;
        }
        public whohas(string ObjectName): base(BACnetEnums.BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_HAS)
        {
            this.object_name = ObjectName;
        }

        /// <summary>
        /// Stores the limits so that low is never above high, so (300, 100) becomes low 100, high
        /// 300. If the larger value is uint.MaxValue, the request still counts as unlimited.
        /// </summary>
        private void DeviceRange(uint fromInst, uint toInst)
        {
            // determine if this is a Device Object instance
            // ANSI/ASHRAE 135-2008 16.9.1.3 Limits
            // It is an error for one limit to be present without the other.
            if (fromInst > toInst)
            { //swap
                this.low_limit = toInst;
                this.high_limit = fromInst;
            }
            else
            {
                this.low_limit = fromInst;
                this.high_limit = toInst;
            }
        }

        public override byte[] Encode
        {
            get
            {
                List<byte[]> buff = new List<byte[]>();
                buff.Add(base.Encode);
                // The limits are written only when set, with context tags 0 and 1, so both are
                // present or both are absent.
                if (!unlimited)
                {
                    buff.Add(bacdcode.encode_context_unsigned(0, this.low_limit));
                    buff.Add(bacdcode.encode_context_unsigned(1, this.high_limit));
                }
                // Exactly one of the two is written: the object name under tag 3 or the object
                // identifier under tag 2.
                if (is_object_name)
                {
                    buff.Add(bacdcode.encode_context_character_string((byte)object_context.WHO_HAS_TAG_OBJECT_NAME,this.object_name));
                }
                else
                {
                    buff.Add(bacdcode.encode_context_object_id((byte)object_context.WHO_HAS_OBJECT_ID, this.object_Type, this.object_Inst));
                }
                return bacutility.tobyteArray(buff);
            }
        }

        /// <summary>
        /// WHO_HAS_LIMITS and WHO_HAS_LIMIT_LOW share the value 0; the decoder checks the low limit
        /// against a literal 0 and the high limit against a literal 1.
        /// </summary>
        enum object_context
        {
            WHO_HAS_LIMITS = 0,

            WHO_HAS_LIMIT_LOW = 0,

            WHO_HAS_LIMIT_HIGH = 1,

            WHO_HAS_OBJECT_ID = 2,
            WHO_HAS_TAG_OBJECT_NAME = 3
        };

        public ihave check_I_HAVE()
        {
            // The limit check includes both ends. If the local instance falls outside the range,
            // no I-Have is built, whatever object was asked for.
            if (!unlimited)
            {
                if (!(low_limit <= BACnetObjectCenter.myDevice.DeviceInstance && high_limit >= BACnetObjectCenter.myDevice.DeviceInstance))
                    return null;
            }

            if (is_object_name)
            {
                // A name matching the local device's own name is answered with the device
                // identifier. Any other name is looked up through objutility.HaveObject.
                if (object_name == BACnetObjectCenter.myDevice.ObjectName)
                    return new ihave(BACnetObjectCenter.myDevice.DeviceInstance, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, BACnetObjectCenter.myDevice.DeviceInstance, BACnetObjectCenter.myDevice.ObjectName);
                return objutility.HaveObject(object_name);
            }
            else
            {
                if (object_Type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE)
                {
                    // A device query matches either the local instance or BACNET_MAX_INSTANCE,
                    // which here acts as a match for any local device.
                    if (object_Inst == BACnetObjectCenter.myDevice.DeviceInstance || object_Inst == BACnetObjectCenter.BACNET_MAX_INSTANCE)
                        return new ihave(BACnetObjectCenter.myDevice.DeviceInstance,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, BACnetObjectCenter.myDevice.DeviceInstance, BACnetObjectCenter.myDevice.ObjectName);
                }
                return objutility.HaveObject(object_Type, object_Inst);
            }

        }

        public BACnetEnums.BACNET_DECODE_STATUS Decode(byte[] apdu, ref int pos)
        {

            int len=0;
            byte tag_number=0xff;
            uint len_value=0;
            uint unsigned=0;
            uint wh_object_id=0;
            ushort objectType=0;
            // At least one byte must remain at pos. A request with no parameters, or a null
            // buffer, returns an error.
            if ((apdu != null) && (apdu.Length > pos))
            {
                // (optional) Limits - context tag 0 and 1
                // The limits are both present or absent
                if (bacdcode.decode_is_context_tag(apdu, 0, pos))
                {
                    // The low limit is read only when context tag 0 is present, and the tag after
                    // it must be number 1. A limit above BACNET_MAX_INSTANCE returns an error.
                    len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                    pos += len;
                    len = bacdcode.decode_unsigned(apdu, len_value, ref unsigned, pos);
                    if (unsigned <= BACnetObjectCenter.BACNET_MAX_INSTANCE)
                        this.low_limit = unsigned;
                    else
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                    pos += len;
                    len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                    if (tag_number != 1)
                    {
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                    }
                    pos += len;
                    len = bacdcode.decode_unsigned(apdu, len_value, ref unsigned, pos);
                    if (unsigned <= BACnetObjectCenter.BACNET_MAX_INSTANCE)
                        this.high_limit = unsigned;
                    else
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
                    pos += len;
                }

                // object id
                if (bacdcode.decode_is_context_tag(apdu, (byte)whohas.object_context.WHO_HAS_OBJECT_ID, pos))
                {
                    len = bacdcode.decode_tag_number_and_value(apdu,
                        ref tag_number, ref len_value, pos);
                    pos += len;
                    len = bacdcode.decode_object_id(apdu, ref objectType, ref wh_object_id, pos);
                    //object_type is 10 bit enum
                    if (objectType < 1024)
                    {
                        object_Type = (BACnetEnums.BACNET_OBJECT_TYPE)objectType;
                    }
                    pos += len;
                    this.object_Inst = wh_object_id;
                }
                // object name
                else if (bacdcode.decode_is_context_tag(apdu, (byte)whohas.object_context.WHO_HAS_TAG_OBJECT_NAME, pos))
                {
                    len = bacdcode.decode_tag_number_and_value(apdu,ref tag_number, ref len_value, pos);
                    pos += len;
                    len=bacdcode.decode_character_string(apdu, len_value, ref object_name, pos);
                }
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
            }
            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_ERROR;
        }

        public override string Message
        {
            get
            {
                // The message starts with a newline. Limits 100..300 with name "AHU" give "\nWho
                // has [100~300]  \"AHU\"", with two spaces before the quote.
                string message = "\nWho has ";
                if (!unlimited)
                    message += "[" + this.low_limit.ToString() + "~" + this.high_limit.ToString() + "] ";
                if(is_object_name)
                {
                    message += " \"" + this.object_name + "\"";
                }
                else
                {
                    // The "OBJECT_" prefix is stripped before formatting, so OBJECT_DEVICE with
                    // instance 7 passes "DEVICE-7" to bacutility.EnumName.
                    message += bacutility.EnumName(object_Type.ToString().Replace("OBJECT_", "") + "-" + object_Inst.ToString());
                }
                return message;
            }
        }


    }
}
