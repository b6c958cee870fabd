/*
 * Turns a BACnet network-layer frame into a reply frame and builds read-access request data.
 * Decode reads the network header at a given offset into the shared BACnetNPDUData and hands the
 * rest to BacnetPDU.Decode. If that call yields an acknowledgement, Decode rewrites the same
 * header fields for the answer and serializes them through EncodeNPDU ahead of the acknowledgement
 * bytes. BACnet_Read_Access_Data holds one object's property references and renders their values
 * or errors as text.
 */
using System;
using System.Collections.Generic;

namespace TalsaVia
{
    public class NPDU
    {
        /// <summary>
        /// Application-layer part, set by Decode or through Apdu; the Encode property reads it, so
        /// it must be assigned before Encode is read.
        /// </summary>
        private BacnetPDU npdu_data;
        public BacnetPDU Apdu
        {
            get { return npdu_data; }
            set { npdu_data = value; }
        }

        #region Private Variable

        /// <summary>
        /// Header fields shared by Decode, which overwrites them in place, and EncodeNPDU, which
        /// serializes them. After Decode builds a reply, this object describes the reply rather
        /// than the received frame.
        /// </summary>
        public BACnet_NPDU_Data BACnetNPDUData = new BACnet_NPDU_Data();

        #endregion

        public NPDU()
        {
        }

        public NPDU(BACnet_Device_Address Dest_Addr)
        {
            this.BACnetNPDUData.dest = Dest_Addr;

        }

        public NPDU(BACnet_Device_Address Dest_Addr, bool Data_expecting_reply)
        {
            this.BACnetNPDUData.dest = Dest_Addr;
            this.BACnetNPDUData.data_expecting_reply = Data_expecting_reply;

        }

        public NPDU(BACnet_Device_Address Dest_Addr, BACnet_Device_Address Source_Addr)
        {
            this.BACnetNPDUData.dest = Dest_Addr;
            this.BACnetNPDUData.src = Source_Addr;
        }

        public NPDU(bool Data_expecting_reply, BACnetEnums.BACNET_MESSAGE_PRIORITY Priority)
        {
            this.BACnetNPDUData.data_expecting_reply = Data_expecting_reply;
            this.BACnetNPDUData.priority = Priority;
        }

        /// <summary>
        /// Parses the header starting at pos and moves pos past it. Any length check that fails
        /// returns null with pos unchanged, and null also comes back when the decoded APDU has no
        /// acknowledgement to send.
        /// </summary>
        public byte[] Decode(byte[] npdu, object frommac, ref int pos)
        {
            int Remaining_Nb_Of_Bytes = 0;
            ushort source_net = 0;
            ushort dest_net = 0;
            byte len = 0;
            // The protocol version byte and the control byte must both be present before any field
            // is read.
            if (npdu == null || npdu.Length <= pos + 1)
            {
                return null;
            }
            BACnetNPDUData.protocol_version = npdu[pos];
            BACnetNPDUData.FromMAC = frommac;
            // Control byte bits: 0x80 marks a network-layer message, 0x20 a destination block,
            // 0x08 a source block, 0x04 an expected reply, and the low two bits carry the
            // priority.
            BACnetNPDUData.network_layer_message = (npdu[pos + 1] & 0x80) != 0;
            BACnetNPDUData.data_expecting_reply = (npdu[pos + 1] & 0x04) != 0;
            BACnetNPDUData.priority = (BACnetEnums.BACNET_MESSAGE_PRIORITY)(npdu[pos + 1] & 0x03);
            Remaining_Nb_Of_Bytes = 2;
            // Cleared first so that a frame without a destination block never keeps an address
            // from an earlier call.
            BACnetNPDUData.dest = null;
            // The destination block holds a 16-bit network number, a length byte, then that many
            // MAC bytes. With control 0x20 and length 0, only four header bytes have been used
            // after this block.
            if ((npdu[pos + 1] & 0x20) > 0)
            {
                if (npdu.Length < pos + Remaining_Nb_Of_Bytes + 2)
                    return null;
                Remaining_Nb_Of_Bytes += bacint.decode_unsigned16(npdu, ref dest_net, Remaining_Nb_Of_Bytes + pos);
                if (npdu.Length <= pos + Remaining_Nb_Of_Bytes)
                    return null;
                len = npdu[pos + Remaining_Nb_Of_Bytes++];
                if (len > 0)
                {
                    // MAC addresses longer than 12 bytes make the whole frame rejected.
                    if (len > 12)
                        return null;
                    if (npdu.Length < pos + Remaining_Nb_Of_Bytes + len)
                        return null;
                    byte[] mac = new byte[len];
                    for (int i = 0; i < len; i++)
                    {
                        mac[i] = npdu[pos + Remaining_Nb_Of_Bytes++];
                    }
                    this.BACnetNPDUData.dest = new BACnet_Device_Address(dest_net, mac);
                }
                else
                {
                    // A zero length leaves an address with a network number and no MAC.
                    this.BACnetNPDUData.dest = new BACnet_Device_Address(dest_net, (byte[])null);
                }
            }
            BACnetNPDUData.src = null;
            if ((npdu[pos + 1] & 0x08) > 0)
            {
                if (npdu.Length < pos + Remaining_Nb_Of_Bytes + 2)
                    return null;
                Remaining_Nb_Of_Bytes += bacint.decode_unsigned16(npdu, ref source_net, Remaining_Nb_Of_Bytes + pos);
                if (npdu.Length <= pos + Remaining_Nb_Of_Bytes)
                    return null;
                len = npdu[pos + Remaining_Nb_Of_Bytes++];
                if (len > 0)
                {
                    if (len > 12)
                        return null;
                    if (npdu.Length < pos + Remaining_Nb_Of_Bytes + len)
                        return null;
                    byte[] mac = new byte[len];
                    for (int i = 0; i < len; i++)
                    {
                        mac[i] = npdu[pos + Remaining_Nb_Of_Bytes++];
                    }
                    this.BACnetNPDUData.src = new BACnet_Device_Address(source_net, mac);
                }
                else
                {
                    this.BACnetNPDUData.src = new BACnet_Device_Address(source_net, (byte[])null);
                }
            }
            // A hop count byte follows the addresses only when a destination block was present;
            // otherwise the hop count is reported as 0.
            if (BACnetNPDUData.dest != null)
            {
                if (npdu.Length <= pos + Remaining_Nb_Of_Bytes)
                    return null;
                BACnetNPDUData.hop_count = npdu[pos + Remaining_Nb_Of_Bytes++];
            }
            else
            {
                BACnetNPDUData.hop_count = 0;
            }
            if (BACnetNPDUData.network_layer_message == true)
            {
                if (npdu.Length <= pos + Remaining_Nb_Of_Bytes)
                    return null;
                BACnetNPDUData.network_message_type = (BACnetEnums.BACNET_NETWORK_MESSAGE_TYPE)npdu[pos + Remaining_Nb_Of_Bytes++];
                // Message types of 128 and above carry a 16-bit vendor id after the type byte.
                if ((int)BACnetNPDUData.network_message_type >= 128)
                {
                    if (npdu.Length < pos + Remaining_Nb_Of_Bytes + 2)
                        return null;
                    Remaining_Nb_Of_Bytes += bacint.decode_unsigned16(npdu, ref BACnetNPDUData.vendor_id, pos + Remaining_Nb_Of_Bytes);

                }
            }
            else
            {
                BACnetNPDUData.network_message_type = BACnetEnums.BACNET_NETWORK_MESSAGE_TYPE.NETWORK_MESSAGE_INVALID;
            }
            pos = pos + Remaining_Nb_Of_Bytes;

            // The APDU is decoded from the first byte after the header and receives the header
            // fields.
            npdu_data = BacnetPDU.Decode(npdu, BACnetNPDUData, pos);
            if ((npdu_data != null) && (npdu_data.AckPdu != null))
            {
                // For a unicast or destination-less request, the addresses are swapped so the
                // answer goes back to the sender, with a fresh hop count of 255.
                if ((BACnetNPDUData.dest == null) || (!BACnetNPDUData.dest.isBroadcast))
                {
                    BACnet_Device_Address t = BACnetNPDUData.dest;
                    BACnetNPDUData.dest = BACnetNPDUData.src;
                    BACnetNPDUData.src = t;
                    BACnetNPDUData.hop_count = 255;
                }
                else
                {
                    if (BACnetNPDUData.dest.isBroadcast)
                    {
                        // For a broadcast request, the broadcast destination is kept, the source
                        // is dropped, and the hop count keeps its decoded value.
                        BACnetNPDUData.src = null;
                    }
                }
                // An acknowledgement never asks for a further reply.
                BACnetNPDUData.data_expecting_reply = false;
                return bacutility.tobyteArray(EncodeNPDU(), npdu_data.AckPdu);
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the header from BACnetNPDUData in the same field order that Decode reads it.
        /// For example, a destination, an expected reply and priority 2 give control byte
        /// 0x20|0x04|0x02 = 0x26.
        /// </summary>
        private byte[] EncodeNPDU()
        {
            List<byte[]> lin = new List<byte[]>();
            byte dctlbits = 0;

            if (this.BACnetNPDUData.network_layer_message)
                dctlbits |= 0x80;
            if (this.BACnetNPDUData.dest != null)
                dctlbits |= 0x20;
            if (this.BACnetNPDUData.src != null)
                dctlbits |= 0x08;
            if (this.BACnetNPDUData.data_expecting_reply)
                dctlbits |= 0x04;

            dctlbits |= (byte)((byte)this.BACnetNPDUData.priority & 0x03);
            lin.Add(bacutility.tobyteArray(this.BACnetNPDUData.protocol_version, dctlbits));
            if (this.BACnetNPDUData.dest != null)
            {
                lin.Add(this.BACnetNPDUData.dest.Encode);
            }
            if (this.BACnetNPDUData.src != null)
            {
                lin.Add(this.BACnetNPDUData.src.Encode);
            }
            // The hop count goes after both address blocks, matching the position Decode expects.
            if (this.BACnetNPDUData.dest != null)
            {
                lin.Add(bacutility.tobyteArray(this.BACnetNPDUData.hop_count));
            }
            if (this.BACnetNPDUData.network_layer_message)
            {
                lin.Add(bacutility.tobyteArray((byte)this.BACnetNPDUData.network_message_type));
                if ((int)this.BACnetNPDUData.network_message_type >= 128)
                {
                    lin.Add(bacint.encode_unsigned16(this.BACnetNPDUData.vendor_id));
                }


            }
            return bacutility.tobyteArray(lin);
        }


        /// <summary>
        /// Full frame: the header from the current fields followed by the encoding of Apdu.
        /// </summary>
        public byte[] Encode
        {
            get
            {
                return bacutility.tobyteArray(EncodeNPDU(), npdu_data.Encode);
            }

        }
    }
    /// <summary>
    /// One object plus the properties requested from it, with any returned values or error codes
    /// per property.
    /// </summary>
    public class BACnet_Read_Access_Data
    {
        public BACnetEnums.BACNET_OBJECT_TYPE object_type;
        public UInt32 object_instance;
        public List<BACnet_Property_Reference> listOfProperties = new List<BACnet_Property_Reference>();

        public BACnet_Read_Access_Data() 
        { 
        }
        /// <summary>
        /// Creates placeholder references only for counts from 1 to 19; any other count leaves the
        /// list empty.
        /// </summary>
        public BACnet_Read_Access_Data(int BACnet_Property_ReferenceNb) 
        {
            if (BACnet_Property_ReferenceNb > 0 && BACnet_Property_ReferenceNb < 20)
            {
                for (int i = 0; i < BACnet_Property_ReferenceNb; i++)
                {
                    listOfProperties.Add(new BACnet_Property_Reference());
                }
            }
        }

        public BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE obj, UInt32 inst, BACnetEnums.BACNET_PROPERTY_ID property)
        {
            this.object_type = obj;
            this.object_instance = inst;
            listOfProperties.Add(new BACnet_Property_Reference(property));
        }

        public BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE obj, UInt32 inst, BACnetEnums.BACNET_PROPERTY_ID property, UInt32 arrayindex)
        {
            this.object_type = obj;
            this.object_instance = inst;
            listOfProperties.Add(new BACnet_Property_Reference(property, arrayindex));
        }

        /// <summary>
        /// Builds lines of text such as the object type with "{instance}", then
        /// "&lt;property[index]&gt;" for each reference, followed by any error class, error code
        /// and decoded value.
        /// </summary>
        public string Message
        {
            get
            {
                string str = "\n" + object_type.ToString() + "{" + object_instance.ToString() + "}";
                for (int i = 0; i < listOfProperties.Count; i++)
                {
                    str += "\n<" + listOfProperties[i].propertyIdentifier.ToString();

                    // The index is shown only when a single array element was requested, not
                    // BACNET_ARRAY_ALL.
                    if (listOfProperties[i].propertyArrayIndex != BACnetConst.BACNET_ARRAY_ALL)
                    {
                        str += "[" + listOfProperties[i].propertyArrayIndex.ToString() + "]";
                    }
                    str += ">";
                    // Error lines appear only when the class or code differs from the
                    // LAST_PROPRIETARY_* value.
                    if (listOfProperties[i].error_class != BACnetEnums.BACNET_ERROR_CLASS.LAST_PROPRIETARY_ERROR_CLASS)
                    {
                        str += "\nERROR CLASS = " + listOfProperties[i].error_class.ToString();
                    }
                    if (listOfProperties[i].error_code != BACnetEnums.BACNET_ERROR_CODE.LAST_PROPRIETARY_ERROR_CODE)
                    {
                        str += "\nERROR CODE = " + listOfProperties[i].error_code.ToString();
                    }
                    if (listOfProperties[i].application_data != null)
                    {
                        str += "\nValue = " + BACnet_Application_Data_Value.Decode(listOfProperties[i].application_data,
                            listOfProperties[i].propertyIdentifier);
                    }
                }
                return str;
            }
        }
    }
}
