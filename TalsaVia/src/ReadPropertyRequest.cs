/*
 * Builds outgoing ReadProperty requests and parses incoming ones. Encode serialises
 * BACnetReadAccessData into a confirmed-request APDU. toDecode fills that same field from received
 * bytes, records any reject reason on its first property entry, and hands a valid request to AckRP
 * for the object lookup. The rp_ack_encode pair produces the complex-ACK reply, wrapping
 * already-encoded property data in context tag 3.
 */
using TalsaVia.BacnetBase;
using System.Collections.Generic;

namespace TalsaVia
{
    public class ReadPropertyRequest : BACnetConfirmedRequestPDU
    {
        /// <summary>
        /// Holds the target object and a property list, of which only entry 0 is encoded, decoded
        /// or answered.
        /// </summary>
        public BACnet_Read_Access_Data BACnetReadAccessData;
        public byte invoke_id;
        public ReadPropertyRequest() : base(BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY) { }
        /// <summary>
        /// A zero invoke_id is replaced from bacutility.InvokeId on the first encode and then kept,
        /// so encoding again reuses the same ID.
        /// </summary>
        public override byte[] Encode
        {
            get
            {
                if (BACnetReadAccessData != null && BACnetReadAccessData.listOfProperties.Count > 0)
                {
                    if (this.invoke_id == 0)
                    {
                        this.invoke_id = bacutility.InvokeId;
                    }
                    List<byte[]> lstAPDU = new List<byte[]>();
                    // Fixed header: 0 is the confirmed-request PDU type, followed by segmentation
                    // and max-APDU, the invoke ID, and 12 as the ReadProperty service choice.
                    byte[] apdu_init = new byte[4];
                    apdu_init[0] = (byte)0;
                    apdu_init[1] = bacdcode.encode_max_segs_max_apdu(0, BACnetObjectCenter.myDevice.MAX_APDU);
                    apdu_init[2] = invoke_id;
                    apdu_init[3] = (byte)12;
                    lstAPDU.Add(apdu_init);
                    // An out-of-range object type or property ID is left out, which yields a
                    // request without that field rather than one with an invalid value.
                    if (BACnetReadAccessData.object_type <= BACnetEnums.BACNET_OBJECT_TYPE.MAX_BACNET_OBJECT_TYPE)
                    {
                        lstAPDU.Add(bacdcode.encode_context_object_id(0, BACnetReadAccessData.object_type, BACnetReadAccessData.object_instance));
                    }
                    if (BACnetReadAccessData.listOfProperties[0].propertyIdentifier <= BACnetEnums.BACNET_PROPERTY_ID.MAX_BACNET_PROPERTY_ID)
                    {
                        lstAPDU.Add(bacdcode.encode_context_enumerated(1, (uint)BACnetReadAccessData.listOfProperties[0].propertyIdentifier));
                    }
                    // The array index goes in context tag 2 only for a specific index, and never
                    // for present value, which is always requested whole.
                    if (BACnetReadAccessData.listOfProperties[0].propertyArrayIndex != BACnetConst.BACNET_ARRAY_ALL && BACnetReadAccessData.listOfProperties[0].propertyIdentifier != BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE)
                    {
                        lstAPDU.Add(bacdcode.encode_context_unsigned(2, BACnetReadAccessData.listOfProperties[0].propertyArrayIndex));
                    }
                    return bacutility.tobyteArray(lstAPDU);
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the requested property through objutility.RP_Read_Object and returns its status;
        /// an empty property list yields UNRECOGNIZED_SERVICE.
        /// </summary>
        BACnetEnums.BACNET_DECODE_STATUS AckRP()
        {
            if (BACnetReadAccessData.listOfProperties.Count > 0)
            {
                return objutility.RP_Read_Object(BACnetReadAccessData);
                
            }
            return BACnetEnums.BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;
        }

        public BACnetEnums.BACNET_DECODE_STATUS toDecode(byte[] apdu, ref int pos)
        {
            int len = 0;
            byte tag_number = 0;
            uint len_value = 0;
            ushort object_type = 0;
            uint enumValue = 0;
            uint decoded_value = 0;

            // Decoding starts at pos, the first service-parameter byte, and an empty remainder is
            // rejected with a missing-parameter code.
            if (apdu != null && apdu.Length>(pos))
            {
                BACnetReadAccessData = new BACnet_Read_Access_Data(1);
                // Seven bytes is the shortest legal request: context tag 0 plus four object-ID
                // bytes, then context tag 1 plus a one-byte property ID.
                if ((apdu.Length - pos) < 7)
                {
                    BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_MISSING_REQUIRED_PARAMETER;
                    return  BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                }
                if(!bacdcode.decode_is_context_tag(apdu, 0, pos))
                {
                    BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                }
                // Skips the one-byte tag header; len is still 0 here, so the following add changes
                // nothing.
                pos++;
                pos +=len;
                len = bacdcode.decode_object_id(apdu, ref object_type, ref BACnetReadAccessData.object_instance, (pos));
                BACnetReadAccessData.object_type = (BACnetEnums.BACNET_OBJECT_TYPE)object_type;
                pos += len;
                len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                if(tag_number != 1)
                {
                    BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                }
                pos += len;
                len = bacdcode.decode_enumerated(apdu, len_value, ref enumValue, pos);
                BACnetReadAccessData.listOfProperties[0].propertyIdentifier = (BACnetEnums.BACNET_PROPERTY_ID)enumValue;
                pos += len;
                if (pos < apdu.Length)
                {
                    len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value, pos);
                    pos += len;
                    // The unsigned-integer application tag number is 2, which matches context tag
                    // 2 used for the array index, so this comparison accepts that tag.
                    if (tag_number == (byte)BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT)
                    {
                        // A tag with no content byte after it is rejected as invalid.
                        if(pos < apdu.Length)
                        {
                            len = bacdcode.decode_unsigned(apdu, len_value, ref decoded_value, pos);
                            BACnetReadAccessData.listOfProperties[0].propertyArrayIndex = decoded_value;
                            pos += len;
                        }
                        else
                        {
                            BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                        }
                    }
                    else
                    {
                        BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                    }
                }
                else
                {
                    // When no index is given, the whole property is read, marked with
                    // BACNET_ARRAY_ALL.
                    BACnetReadAccessData.listOfProperties[0].propertyArrayIndex = BACnetConst.BACNET_ARRAY_ALL;
                }
            }
            else
            {
                BACnetReadAccessData = new BACnet_Read_Access_Data(1);
                BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_MISSING_REQUIRED_PARAMETER;
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
            }
            //check for errors 
            if (pos < apdu.Length)
            {
                BACnetReadAccessData.listOfProperties[0].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_TOO_MANY_ARGUMENTS;
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
            }
            // Only a fully parsed request reaches the object lookup, and the lookup's status
            // becomes the decode result.
            return AckRP();
        }

        /// <summary>
        /// Encodes the reply up to and including opening tag 3, so the caller must append the
        /// property value and closing tag 3 to finish it.
        /// </summary>
        private byte[] rp_ack_encode_apdu_init(byte invoke_id, BACnet_Read_Access_Data rpdata)
        {

            if (rpdata.listOfProperties.Count > 0)
            {
                List<byte[]> lstData = new List<byte[]>();
                byte[] apdu_init = new byte[3];
                apdu_init[0] = ((byte)BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_COMPLEX_ACK); /* complex ACK service */
                apdu_init[1] = invoke_id; /* original invoke id from request */
                apdu_init[2] = ((byte)BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY); /* ReadPropertyAck service */

                /* service ack follows */

                lstData.Add(apdu_init);
                /* context 0 object id */
                lstData.Add(bacdcode.encode_context_object_id(0, rpdata.object_type, rpdata.object_instance));
                /* context 1 property id */
                lstData.Add(bacdcode.encode_context_enumerated(1, (uint)rpdata.listOfProperties[0].propertyIdentifier));
                /* context 2 array index optional */
                if (rpdata.listOfProperties[0].propertyArrayIndex != BACnetConst.BACNET_ARRAY_ALL)
                {
                    // The index is echoed only when the request named one, mirroring the request's
                    // optional field.
                    lstData.Add(bacdcode.encode_context_unsigned(2, rpdata.listOfProperties[0].propertyArrayIndex));
                }
                /* tag 3 opening */
                lstData.Add(bacdcode.encode_opening_tag(3));
                return bacutility.tobyteArray(lstData);
            }
            return null;
        }

        /// <summary>
        /// Completes the ReadProperty ACK: the header and tags from rp_ack_encode_apdu_init, then
        /// application_data, which must already hold the encoded value, then closing tag 3. The
        /// order matters because the value belongs between the tag 3 pair.
        /// </summary>
        public byte[] rp_ack_encode_apdu(byte invoke_id, BACnet_Read_Access_Data rpdata)
        {
            if (rpdata.listOfProperties.Count>0)
            {
                List<byte[]> lstData = new List<byte[]>();
                lstData.Add(rp_ack_encode_apdu_init(invoke_id, rpdata));
                lstData.Add(rpdata.listOfProperties[0].application_data);
                /* tag 3 closing */
                lstData.Add(bacdcode.encode_closing_tag(3));
                return bacutility.tobyteArray(lstData);
            }
            return null;
        }

        public override string Message
        {
            get
            {
                if (this.BACnetReadAccessData == null)
                {
                    return "\nRead Property : null";
                }
                else
                {
                    return "\nRead Property : " + BACnetReadAccessData.Message;
                }
            }
        }
    }
}
