/*
 * Builds and parses the BACnet ReadPropertyMultiple confirmed service. Encode turns
 * BACnetReadAccessDatas into an outgoing request APDU. toDecode does the reverse for an incoming
 * request: it fills the same list one object at a time through rpm_decode_object_id and
 * rpm_decode_object_property, then hands the list to objutility.RPM_Read_Object.
 * rpm_ack_encode_apdu serialises that instance's list, now carrying values or per-property errors,
 * into a ComplexACK. toDecode clears the list first, so decoding, reading and ACK encoding belong
 * on one instance, in that order.
 */
using System;
using System.Collections.Generic;

namespace TalsaVia
{
    public class ReadPropertyMultipleRequest : BACnetConfirmedRequestPDU
    {
        /// <summary>
        /// Invoke ID written into the request header. Encode takes it from bacutility.InvokeId only
        /// while it is 0, so a value set beforehand is kept and the first generated one is reused
        /// by later Encode calls.
        /// </summary>
        public byte invoke_id;


        /// <summary>
        /// Holds one entry per object: its type, its instance and the property references to read.
        /// Encode, toDecode, rpm_ack_encode_apdu and Message all work on this list.
        /// </summary>
        public List<BACnet_Read_Access_Data> BACnetReadAccessDatas = new List<BACnet_Read_Access_Data>();

        #region 构造方法
        /// <summary>
        /// Registers the service as ReadPropertyMultiple with the base class. The list starts
        /// empty, so Encode returns null until entries are added.
        /// </summary>
        public ReadPropertyMultipleRequest()
            : base(BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROP_MULTIPLE)
        {

        }
        #endregion


        #region rpm 解析 创建
        /// <summary>
        /// Produces a 4-byte header followed, for each object, by a context [0] object identifier
        /// and a [1]...[1] bracket of property references. Each reference is a context [0] property
        /// identifier with an optional context [1] array index. Returns null when the list is null
        /// or empty.
        /// </summary>
        public override byte[] Encode
        {
            get
            {
                if (this.BACnetReadAccessDatas != null && this.BACnetReadAccessDatas.Count > 0)
                {
                    if (this.invoke_id == 0) this.invoke_id = bacutility.InvokeId;
                    List<byte[]> encode = new List<byte[]>();

                    // The header octets are PDU type 0 (confirmed request, no segmentation flags),
                    // the max-segments/max-APDU octet built from this device's MAX_APDU with max
                    // segments 0, the invoke ID, and then the service choice.
                    byte[] t = new byte[4];
                    t[0] = 0;
                    t[1] = bacdcode.encode_max_segs_max_apdu(0, BACnetObjectCenter.myDevice.MAX_APDU);
                    t[2] = this.invoke_id;
                    t[3] = (byte)BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROP_MULTIPLE;
                    encode.Add(t);

                    for (int i = 0; i < this.BACnetReadAccessDatas.Count; i++)
                    {
                        encode.Add(bacdcode.encode_context_object_id(0, this.BACnetReadAccessDatas[i].object_type, this.BACnetReadAccessDatas[i].object_instance));
                        encode.Add(bacdcode.encode_opening_tag(1));
                        for (int ii = 0; ii < this.BACnetReadAccessDatas[i].listOfProperties.Count; ii++)
                        {
                            encode.Add(bacdcode.encode_context_enumerated(0, (UInt32)this.BACnetReadAccessDatas[i].listOfProperties[ii].propertyIdentifier));//[0]
                            // An array index is written only when it is not BACNET_ARRAY_ALL and
                            // the property is not present value; otherwise the reference carries
                            // the identifier alone.
                            if (this.BACnetReadAccessDatas[i].listOfProperties[ii].propertyArrayIndex != BACnetConst.BACNET_ARRAY_ALL &&
                                this.BACnetReadAccessDatas[i].listOfProperties[ii].propertyIdentifier != BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE)
                            {
                                encode.Add(bacdcode.encode_context_unsigned(1, this.BACnetReadAccessDatas[i].listOfProperties[ii].propertyArrayIndex));//[{1}]
                            }
                        }
                        encode.Add(bacdcode.encode_closing_tag(1));
                    }


                    return bacutility.tobyteArray(encode);
                }
                else
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// 处理请求的rpm
        /// </summary>
        /// <returns></returns>
        private BACnetEnums.BACNET_DECODE_STATUS AckRPM()
        {
            // Passes the decoded reads to objutility.RPM_Read_Object and returns its status. When
            // nothing was decoded, for example a request that held no objects, the result is
            // UNRECOGNIZED_SERVICE.
            if (this.BACnetReadAccessDatas != null && this.BACnetReadAccessDatas.Count > 0)
            {
                return objutility.RPM_Read_Object(this.BACnetReadAccessDatas);
            }
            return BACnetEnums.BACNET_DECODE_STATUS.UNRECOGNIZED_SERVICE;
        }

        /// <summary>
        /// rpm解析 [0]对象标示符
        /// </summary>
        /// <param name="apdu"></param>
        /// <param name="pos"></param>
        /// <param name="BACnetReadAccessData"></param>
        /// <param name="error_code"></param>
        /// <returns></returns>
        private BACnetEnums.BACNET_DECODE_STATUS rpm_decode_object_id(byte[] apdu, ref int pos, BACnet_Read_Access_Data BACnetReadAccessData, ref BACnetEnums.BACNET_ERROR_CODE error_code)
        {
            // Reads the opening part of one object: context tag [0] with a 4-byte object
            // identifier, then opening tag [1], leaving pos on the first property reference. When
            // pos is already at the end of apdu it returns BREAK rather than an error; that is how
            // toDecode's loop learns every object has been read.
            int len = 0;
            ushort objecttype = 0;

            if (apdu != null && apdu.Length > pos && BACnetReadAccessData != null)
            {
                // Six octets are the minimum: one tag octet, four identifier octets and the
                // one-octet opening tag. With pos at 10, apdu.Length must be at least 16.
                if (apdu.Length < pos + 6)
                {
                    error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                }

                if (!bacdcode.decode_is_context_tag(apdu, 0, pos)) 
                {
                    error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT; 
                }
                // The tag is skipped as a single octet, because a context tag [0] with a 4-byte
                // value fits in one. decode_object_id returns the number of octets it consumed.
                pos += 1;
                len = bacdcode.decode_object_id(apdu, ref objecttype, ref BACnetReadAccessData.object_instance, pos);
                BACnetReadAccessData.object_type = (BACnetEnums.BACNET_OBJECT_TYPE)objecttype;
                pos += len;
                if (!bacdcode.decode_is_opening_tag_number(apdu, 1, pos))
                {
                    error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                    return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                }
                pos += 1;
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
            }

            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_BREAK;
        }

        /// <summary>
        /// 解析[1]rpm
        /// </summary>
        /// <param name="apdu"></param>
        /// <param name="pos"></param>
        /// <param name="BACnetReadAccessData"></param>
        /// <param name="error_code"></param>
        /// <returns></returns>
        private BACnetEnums.BACNET_DECODE_STATUS rpm_decode_object_property(byte[] apdu, ref int pos, BACnet_Read_Access_Data BACnetReadAccessData, ref BACnetEnums.BACNET_ERROR_CODE error_code)
        {

            // Reads property references until closing tag [1]. Each pass takes a context [0]
            // enumerated property identifier. If the next tag is context-specific, not a closing
            // tag, and numbered 1, it also reads an unsigned array index; otherwise the index
            // stays BACNET_ARRAY_ALL. Any tag other than context [0] at the start of a pass
            // rejects the request. On success, pos ends just past the closing tag.
            int len = 0;
            int tag_len = 0;
            byte tag_number = 0;
            uint len_value_type = 0, proprety = 0, arrayindex = 0;
            if (apdu != null && apdu.Length > pos && BACnetReadAccessData != null)
            {

                do
                {
                    if (!bacdcode.IS_CONTEXT_SPECIFIC(apdu, pos)) 
                    {
                        error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT; 
                    }
                    len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value_type, pos);
                    if (tag_number != 0)//propery               
                    {
                        error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                    }
                    pos += len;
                    // The enumerated value, whose length len_value_type comes from the tag header,
                    // must lie wholly inside apdu.
                    if (pos >= apdu.Length || pos + len_value_type > apdu.Length)
                    {
                        error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_MISSING_REQUIRED_PARAMETER;
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                    }

                    len = bacdcode.decode_enumerated(apdu, len_value_type, ref proprety, pos);
                    pos += len;
                    // At least the closing tag must follow the identifier, so reaching the end
                    // here counts as a missing parameter.
                    if (pos >= apdu.Length)
                    {
                        error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_MISSING_REQUIRED_PARAMETER;
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                    }
                    arrayindex = BACnetConst.BACNET_ARRAY_ALL;

                    if (bacdcode.IS_CONTEXT_SPECIFIC(apdu, pos) && !bacdcode.IS_CLOSING_TAG(apdu, pos))
                    {
                        tag_len = bacdcode.decode_tag_number_and_value(apdu, ref tag_number, ref len_value_type, pos);
                        if (tag_number == 1)
                        {
                            pos += tag_len;
                            // The test uses >= so the index cannot reach the very end of apdu; the
                            // closing tag must still remain after it.
                            if (pos + len_value_type >= apdu.Length)
                            {
                                error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_MISSING_REQUIRED_PARAMETER;
                                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                            }

                            len = bacdcode.decode_unsigned(apdu, len_value_type, ref arrayindex, pos);
                            pos += len;
                        }
                    }

                    // Identifiers at or above 387 are stored as MAX_PROP_VALUE without the decoded
                    // index. Lower identifiers keep both their identifier and their index.
                    if (proprety < 387u)
                    {
                        BACnetReadAccessData.listOfProperties.Add(new BACnet_Property_Reference((BACnetEnums.BACNET_PROPERTY_ID)proprety, arrayindex));
                    }
                    else
                    {
                        BACnetReadAccessData.listOfProperties.Add(new BACnet_Property_Reference(BACnetEnums.BACNET_PROPERTY_ID.MAX_PROP_VALUE));
                    }

                } while (!bacdcode.decode_is_closing_tag_number(apdu, 1, pos));


                pos += 1;
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK;
            }
            // Unlike rpm_decode_object_id, running out of data here is a reject, because a
            // property list must follow the opening tag.
            error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_INVALID_TAG;
            return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
        }

        /// <summary>
        /// 解析rpm
        /// </summary>
        /// <param name="apdu"></param>
        /// <param name="pos"></param>
        /// <param name="error_code"></param>
        /// <returns></returns>
        public BACnetEnums.BACNET_DECODE_STATUS toDecode(byte[] apdu, ref int pos,
            ref BACnetEnums.BACNET_ERROR_CODE error_code)
        {
            // Clears earlier results so the list describes only this request. The loop decodes
            // objects until a status other than OK appears. BREAK means pos stopped exactly on an
            // object boundary and is the normal finish; any other status returns REJECT, with
            // error_code already set by the helper. Example: with two objects, pos equals
            // apdu.Length after the second closing tag [1], so the next object-id step returns
            // BREAK and the list holds two entries.
            this.BACnetReadAccessDatas.Clear();
            BACnetEnums.BACNET_DECODE_STATUS dcode_status;
            if (apdu != null && apdu.Length > pos)//Context object Id is mandatory.
            {
                do
                {
                    BACnet_Read_Access_Data rpdata = new BACnet_Read_Access_Data();
                    dcode_status = rpm_decode_object_id(apdu, ref pos, rpdata, ref error_code);

                    if (dcode_status == BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK)
                    {
                        //propert list is mandatory for confirm
                        dcode_status = rpm_decode_object_property(apdu, ref pos, rpdata, ref error_code);
                    }
                    if (dcode_status == BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK)
                    {
                        this.BACnetReadAccessDatas.Add(rpdata);
                    }

                } while (dcode_status == BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK);

                switch (dcode_status)
                {
                    case BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_OK:
                    case BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_BREAK:
                        break;
                    default:
                        return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
                }
            }
            // Leftover bytes after the last complete object reject the request as too many
            // arguments.
            if (pos < apdu.Length)
            {
                error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_TOO_MANY_ARGUMENTS;
                return BACnetEnums.BACNET_DECODE_STATUS.BACNET_STATUS_REJECT;
            }
            return AckRPM();
        }

        /// <summary>
        /// apdu 外部函数
        /// </summary>
        /// <param name="invoke_id"></param>
        /// <returns></returns>
        private byte[] rpm_ack_encode_apdu_init(byte invoke_id)
        {
            // The ComplexACK header is the PDU type, the invoke ID echoed from the request, and
            // the service choice. There is no max-APDU octet, so the header is three bytes rather
            // than four.
            byte[] apdu = new byte[3];
            apdu[0] = (byte)BACnetEnums.BACNET_PDU_TYPE.PDU_TYPE_COMPLEX_ACK;
            apdu[1] = invoke_id;
            apdu[2] = (byte)BACnetEnums.BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROP_MULTIPLE;
            return apdu;
        }

        /// <summary>
        /// Builds the ACK from BACnetReadAccessDatas as filled by toDecode and the object read. For
        /// each object it writes a [0] identifier and an opening [1]. For each property it writes a
        /// [2] identifier, a [3] index unless the index is BACNET_ARRAY_ALL, then either an error
        /// or a value. A closing [1] ends each object.
        /// </summary>
        public byte[] rpm_ack_encode_apdu(byte invoke_id, List<BACnet_Read_Access_Data> rpdatas)
        {
            List<byte[]> encode = new List<byte[]>();

            encode.Add(rpm_ack_encode_apdu_init(invoke_id));
            for (int i = 0; i < this.BACnetReadAccessDatas.Count; i++)
            {
                encode.Add(bacdcode.encode_context_object_id(0, this.BACnetReadAccessDatas[i].object_type, this.BACnetReadAccessDatas[i].object_instance));
                encode.Add(bacdcode.encode_opening_tag(1));
                for (int ii = 0; ii < this.BACnetReadAccessDatas[i].listOfProperties.Count; ii++)
                {
                    encode.Add(bacdcode.encode_context_enumerated(2, (UInt32)this.BACnetReadAccessDatas[i].listOfProperties[ii].propertyIdentifier));
                    if (this.BACnetReadAccessDatas[i].listOfProperties[ii].propertyArrayIndex != BACnetConst.BACNET_ARRAY_ALL)
                        encode.Add(bacdcode.encode_context_unsigned(3, this.BACnetReadAccessDatas[i].listOfProperties[ii].propertyArrayIndex));

                    // An error_class of LAST_PROPRIETARY_ERROR_CLASS marks a property read without
                    // error. Any other class is sent inside a [5] bracket as
                    // application-enumerated class and code.
                    if (this.BACnetReadAccessDatas[i].listOfProperties[ii].error_class != BACnetEnums.BACNET_ERROR_CLASS.LAST_PROPRIETARY_ERROR_CLASS)
                    {
                        encode.Add(bacdcode.encode_opening_tag(5));//opening [5]
                        encode.Add(bacdcode.encode_application_enumerated(((UInt32)this.BACnetReadAccessDatas[i].listOfProperties[ii].error_class)));

                        encode.Add(bacdcode.encode_application_enumerated(((UInt32)this.BACnetReadAccessDatas[i].listOfProperties[ii].error_code)));
                        encode.Add(bacdcode.encode_closing_tag(5));
                    }
                    else
                    {
                        encode.Add(bacdcode.encode_opening_tag(4));          /* opening context tag [4] */
                        // application_data is appended unchanged between the [4] tags, so it must
                        // already be BACnet application-encoded.
                        encode.Add(this.BACnetReadAccessDatas[i].listOfProperties[ii].application_data);
                        encode.Add(bacdcode.encode_closing_tag(4));          /* closing context tag [4] */
                    }
                }
                //closing [1]
                encode.Add(bacdcode.encode_closing_tag(1));

            }

            return bacutility.tobyteArray(encode);
        }

        /// <summary>
        /// Debug text made of a fixed prefix followed by each entry's own Message, or "null" when
        /// the list is empty.
        /// </summary>
        public override string Message
        {
            get {
                if (this.BACnetReadAccessDatas == null || this.BACnetReadAccessDatas.Count == 0) return "\nRead Property MULTIPLE: null";

                string msg = "\nRead Property MULTIPLE: ";
                for (int i = 0; i < this.BACnetReadAccessDatas.Count; i++) 
                {
                    msg += this.BACnetReadAccessDatas[i].Message;
                }
                return msg; 
            }
        }

        #endregion
    }
}
