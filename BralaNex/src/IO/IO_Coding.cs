/*
 * Converts a device configuration to and from a single byte image and holds the decoded parts.
 * Those parts are the device name, description and tag, three basicObject lists (IO, AV, BV) and
 * raw NTC and gateway blocks. The Code getter first builds each section with DeviceObjCode or
 * makeObject. It then writes a header of 8-byte entries, each a section head code plus an absolute
 * offset, closed by 0xffffffff, and appends the sections in the same order. The Code setter clears
 * every field, walks that header and hands each entry to DecodeObject, DecodeNTC or DecodeGW,
 * which refill the fields. The constructors only store the references they receive.
 */
using System;
using System.Collections.Generic;
using TalsaVia;
using BralaNex.Utility;

namespace BralaNex.IO
{
    /// <summary>
    /// 編碼類別
    /// </summary>
    public class IO_Coding
    {
        /// <summary>
        /// basic Object
        /// </summary>
        private basicObject[] IoObjects;
        /// <summary>
        /// The AV and BV lists each become their own section in Code. Decoding fills them only with
        /// objects of type av or bv respectively.
        /// </summary>
        private basicObject[] AvObjects;
        private basicObject[] BvObjects;

        /// <summary>
        /// Kept and written back as raw bytes; nothing here reads their contents beyond the length
        /// fields used by DecodeNTC and DecodeGW.
        /// </summary>
        private byte[] ntcData;
        private byte[] gatewayData;
        /// <summary>
        /// DDC Device' Name
        /// </summary>
        private string DevName = ""; //環控箱名稱
        /// <summary>
        /// DDC Device' Description
        /// </summary>
        private string DevDecsription = ""; //環控箱描述
        private byte[] DevTag;
        /// <summary>
        /// Set only when a device record with a tag is decoded; DeviceObjCode writes
        /// defined.DeviceTagCode, not this value.
        /// </summary>
        private ushort DevTagCode;
        public string DeviceName
        {
            get
            {
                return DevName;
            }
        }

        public string DeviceDescription
        {
            get
            {
                return DevDecsription;
            }
        }

        public byte[] DeviceTag
        {
            get
            {
                return DevTag;
            }
        }

        public ushort DeviceTagCode
        {
            get
            {
                return DevTagCode;
            }
        }

        public basicObject[] IOs
        {
            get
            {
                return IoObjects;
            }
        }

        public basicObject[] AVs
        {
            get
            {
                return AvObjects;
            }
        }

        public basicObject[] BVs
        {
            get
            {
                return BvObjects;
            }
        }

        public byte[] NtcData
        {
            get
            {
                return ntcData;
            }
        }

        public byte[] GatewayData
        {
            get
            {
                return gatewayData;
            }
        }

        /// <summary>
        /// Leaves names empty and all arrays null, so DeviceObjCode returns null and no section is
        /// produced.
        /// </summary>
        public IO_Coding()
        { }

        /// <summary>
        /// Stores the arrays by reference. ntcData and gatewayData stay null, so Code emits no NTC
        /// or gateway section.
        /// </summary>
        public IO_Coding(string devName, string devDecsription, byte[] devtag, basicObject[] ioObjects, basicObject[] avObjects, basicObject[] bvObjects)
        {
            DevName = devName;
            DevDecsription = devDecsription;
            IoObjects = ioObjects;
            AvObjects = avObjects;
            BvObjects = bvObjects;
            DevTag = devtag;
        }

        /// <summary>
        /// Same as above, plus the NTC block; gatewayData stays null.
        /// </summary>
        public IO_Coding(string devName, string devDecsription, byte[] devtag, basicObject[] ioObjects, basicObject[] avObjects, basicObject[] bvObjects, byte[] ntc)
        {
            DevName = devName;
            DevDecsription = devDecsription;
            IoObjects = ioObjects;
            AvObjects = avObjects;
            BvObjects = bvObjects;
            DevTag = devtag;
            ntcData = ntc;
        }

        public IO_Coding(string devName, string devDecsription, byte[] devtag, basicObject[] ioObjects, basicObject[] avObjects, basicObject[] bvObjects, byte[] ntc, byte[] gw)
        {
            DevName = devName;
            DevDecsription = devDecsription;
            IoObjects = ioObjects;
            AvObjects = avObjects;
            BvObjects = bvObjects;
            DevTag = devtag;
            ntcData = ntc;
            gatewayData = gw;
        }

        /// <summary>
        /// make the object code by the in the input
        /// </summary>
        /// <param name="ioObjs">the input</param>
        /// <returns>array of the code</returns>
        public byte[] makeObject(basicObject[] ioObjs)
        {
            // A null input, or one whose entries are all isEmpty, yields null; Code treats that as
            // no section.
            if (ioObjs == null)
                return null;
            List<byte[]> code = new List<byte[]>();     //the code of the basic object
            List<OBJ_CODE_DESCR> codeDescr = new List<OBJ_CODE_DESCR>(); //the code description of the basic object
            int i;
            for (i = 0; i < ioObjs.Length; i++)
            {
                // Empty objects are skipped entirely, so descriptor positions no longer match
                // indexes in ioObjs.
                if(ioObjs[i].isEmpty)
                    continue;
                codeDescr.Add(new OBJ_CODE_DESCR(ioObjs[i]));
                code.Add(ioObjs[i].Code);
            }
            if (codeDescr.Count == 0)
                return null;

            // The table holds 8 bytes per descriptor plus 8 for the end entry. Offsets count from
            // the start of this block, so the first object's code begins right after the table.
            // Example: two objects with 20 and 16 code bytes give a 24-byte table, offsets 24 and
            // 44, and a 60-byte block.
            int offsetBase = codeDescr.Count * 8 + 8;
            byte[] data = new byte[offsetBase];

            for (int k = 0; k < codeDescr.Count; k++)
            {
                // The offset is assigned before the descriptor's Code is copied into the table,
                // and it advances by each object's code length in list order.
                codeDescr[k].offset = offsetBase;       //modify the offset
                offsetBase += code[k].Length;           //add to the offset
                codeDescr[k].Code.CopyTo(data, k * 8);  //copy to the total code
            }
            // The end marker fills bytes count*8 to count*8+3; the last four table bytes stay
            // zero.
            BitConverter.GetBytes(0xffffffff).CopyTo(data, codeDescr.Count * 8);       //the end

            //return the total code
            return bacutility.tobyteArray(data, bacutility.tobyteArray(code));
        }
       
        /// <summary>
        /// get the string length with '\0'
        /// </summary>
        /// <param name="data">the data which to find the length</param>
        /// <param name="offset">the start offset of the string</param>
        /// <returns>the length of the string</returns>
        public static int getStringLeng(byte[] data, int offset)
        {
            // Counts bytes from offset up to, but not including, the first 0x00 or the end of
            // data; an offset at or past the end gives 0.
            int len = 0;
            for (int i = offset; i < data.Length; i++)
            {
                if (data[i] == 0x00)
                    break;
                len++;
            }
            return len;
        }
        /// <summary>
        /// transpond string to byte[]
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] utf8ToByte(string data)
        {
            // An empty string gives null; otherwise the UTF-8 bytes are followed by one 0 byte, so
            // "AB" becomes 41 42 00.
            if (data == "")
                return null;
            byte[] str = System.Text.Encoding.UTF8.GetBytes(data);
            byte[] end = { 0 };
            return bacutility.tobyteArray(str, end);
        }

        /// <summary>
        /// 取得所指定的basic Object
        /// </summary>
        /// <param name="data">取得basic Object的資料來源</param>
        /// <param name="offset">起始</param>
        /// <returns>basic Object類別</returns>
        private basicObject getBasicObject(byte[] data, int offset, IOV_Type id, int inst)
        {
            // Needs at least six bytes from offset. A short buffer or a failed Decode returns
            // null, and DecodeObject drops those nulls afterwards.
            if (offset > data.Length - 6)
                return null;

            basicObject bsObj = new basicObject();
            if (!bsObj.Decode(data, offset, id, inst))
                return null;

            return bsObj;
        }

        /// <summary>
        /// get the device object
        /// </summary>
        /// <param name="data">the data has decoded</param>
        /// <param name="offset">the offset of the data</param>
        private void getDeviceObj(byte[] data, int offset)
        {
            // Reads the record DeviceObjCode writes, with all positions relative to offset. It
            // holds three UInt16 values (name offset, description offset, tag length) and, when
            // the tag length is non-zero, a 2-byte tag code at +6 and the tag bytes from +8.
            if (offset > data.Length - 6)
                return;
            // Cleared first, so any part that is absent or fails the checks below ends up empty
            // instead of keeping an earlier value.
            DevName = "";
            DevDecsription = "";
            DevTag = null;
            UInt16 nameOffset = BitConverter.ToUInt16(data, offset);
            UInt16 descrOffset = BitConverter.ToUInt16(data, offset + 2);
            UInt16 devTagLen = BitConverter.ToUInt16(data, offset + 4);
            if (devTagLen > 0)
                DevTagCode = BitConverter.ToUInt16(data, offset + 6);
            else
                DevTagCode = 0;
            // An offset below 6 would point into the header, so the 0 written for a missing name
            // means absent. The string must also start before the last 6 plus tag-length bytes of
            // data.
            if (nameOffset >= 6 && offset + nameOffset < data.Length - 6 - devTagLen)
                DevName = System.Text.Encoding.UTF8.GetString(data, offset + nameOffset, getStringLeng(data, offset + nameOffset));
            if (descrOffset >= 6 && offset + descrOffset < data.Length - 6 - devTagLen)
                DevDecsription = System.Text.Encoding.UTF8.GetString(data, offset + descrOffset, getStringLeng(data, offset + descrOffset));
            // Tag bytes start at +8, after the header and the 2-byte tag code.
            if (devTagLen > 0 && offset + devTagLen < data.Length - 6 - 2)
            {
                DevTag = new byte[devTagLen];
                for (int i = 0; i < devTagLen; i++)
                    DevTag[i] = data[offset + 8 + i];
            }
        }

        /// <summary>
        /// Device Object的code
        /// </summary>
        private byte[] DeviceObjCode
        {
            get
            {
                // With nothing to describe the result is null, and Code writes no device section.
                if (DevName.Equals(string.Empty) && DevDecsription.Equals(string.Empty) && DevTag == null)
                    return null;
                byte[] NameObj = null;
                byte[] DescrObj = null;
                // The 12-byte type block holds IOV_Type.device in bits 22 and up, with all lower
                // 22 bits set, in bytes 0-3. Byte 4 holds the block's own length 12, and bytes
                // 8-11 hold 0xffffffff. DecodeObject reads the device record right after it.
                byte[] typeObj = new byte[12];
                int _typeCode = 0x3fffff;
                _typeCode |= (int)IOV_Type.device << 22;
                BitConverter.GetBytes(_typeCode).CopyTo(typeObj, 0);
                typeObj[4] = (byte)typeObj.Length;
                BitConverter.GetBytes(0xffffffff).CopyTo(typeObj, 8);

                // Name and description offsets count from the start of this header, and an absent
                // part keeps 0. Example: a 4-byte tag, name "AB" and description "C" give name
                // offset 12 (6 header + 2 tag code + 4 tag) and description offset 15. The record
                // is 17 bytes, 29 with the type block, padded to 32.
                byte[] namedescrObj = new byte[6];
                int nowOffset = namedescrObj.Length;
                // The tag code and tag bytes sit directly after the header, so the strings start
                // behind them.
                if (DevTag != null)
                    nowOffset += DevTag.Length + 2;

                if (!DevName.Equals(string.Empty))
                {
                    NameObj = utf8ToByte(DevName);
                    BitConverter.GetBytes((UInt16)nowOffset).CopyTo(namedescrObj, 0);
                    nowOffset += NameObj.Length;
                }

                if (!DevDecsription.Equals(string.Empty))
                {
                    DescrObj = utf8ToByte(DevDecsription);
                    BitConverter.GetBytes((UInt16)nowOffset).CopyTo(namedescrObj, 2);
                    nowOffset += DescrObj.Length;
                }
                if (DevTag != null)
                {
                    BitConverter.GetBytes((UInt16)DevTag.Length).CopyTo(namedescrObj, 4);
                }

                // Append order must match the offsets computed above: type block, header, tag
                // code, tag, name, description.
                List<byte[]> code = new List<byte[]>();
                code.Add(typeObj);
                code.Add(namedescrObj);
                if (DevTag != null)
                    code.Add(BitConverter.GetBytes(defined.DeviceTagCode));
                code.Add(DevTag);
                code.Add(NameObj);
                code.Add(DescrObj);
                byte[] devObj = bacutility.tobyteArray(code);
                // Zero-padded to a multiple of 4. Because the header is also 12 plus 8n bytes, the
                // following section starts on a 4-byte boundary.
                if (devObj.Length % 4 != 0)
                    return bacutility.tobyteArray(devObj, new byte[4 - devObj.Length % 4]);
                else
                    return devObj;
            }
        }

        private void DecodeNTC(byte[] data, int offset)
        {
            // The NTC block carries its total length as a UInt16 at bytes 1-2. At least 7 bytes
            // must remain and that length must fit, or ntcData stays null. The whole block, length
            // field included, is copied so Code writes it back unchanged.
            if (data.Length < offset + 7)
                return;
            UInt16 len = BitConverter.ToUInt16(data, offset + 1);
            if (data.Length < offset + len)
                return;
            ntcData = new byte[len];
            for (int i = 0; i < len; i++)
                ntcData[i] = data[offset + i];
        }
        private void DecodeGW(byte[] data, int offset)
        {
            // The gateway block starts with its total length as an Int32; a negative or overlong
            // length leaves gatewayData null.
            if (data.Length < offset + 7)
                return;
            int len = BitConverter.ToInt32(data, offset);
            if (len < 0 || len > data.Length - offset)
                return;
            gatewayData = new byte[len];
            for (int i = 0; i < len; i++)
                gatewayData[i] = data[offset + i];

        }

        /// <summary>
        /// decode the code      
        /// </summary>
        /// <param name="data">the buffer of code</param>
        /// <param name="offset">the offset of the code</param>
        private void DecodeObject(DATA_HEAD_CODE code, byte[] data, int offset)
        {
            int instance = 0;
            int typeCode = 0;
            int leng = 0;
            int count = 0;
            if (data.Length < offset + 12)
                return;
            // A device section holds one type block; the length getObjCodeDescr returns locates
            // the device record right after it.
            if (code == DATA_HEAD_CODE.Dev)
            {
                leng = OBJ_CODE_DESCR.getObjCodeDescr(data, offset, ref typeCode, ref instance);
                if (leng >= 12 && typeCode == (int)IOV_Type.device)
                    getDeviceObj(data, offset + leng);
            }
            else
            {
                // The list being decoded is cleared first, so a section with no acceptable objects
                // leaves it null and a repeated section replaces the earlier one.
                if (code == DATA_HEAD_CODE.IO)
                    IoObjects = null;
                else if (code == DATA_HEAD_CODE.AV)
                    AvObjects = null;
                else if (code == DATA_HEAD_CODE.BV)
                    BvObjects = null;

                List<basicObject> ddc_objs = new List<basicObject>();
                // Descriptor offsets are relative to the section start, as makeObject writes them,
                // so offsetBase stays fixed while offset steps through the 8-byte descriptors.
                int offsetBase = offset;
                while (offset + 12 < data.Length)          //定義
                {
                    leng = OBJ_CODE_DESCR.getObjCodeDescr(data, offset, ref typeCode, ref instance);
                    // Scanning ends at the first descriptor with an unrecognised type, or once 12
                    // or fewer bytes remain after offset.
                    if (!OBJ_CODE_DESCR.isValidType(typeCode) && typeCode != (int)IOV_Type.av && typeCode != (int)IOV_Type.bv)
                        break;
                    // A returned offset below 12 adds no object for that descriptor.
                    if (leng >= 12)
                        ddc_objs.Add(getBasicObject(data, offsetBase + leng, (IOV_Type)typeCode, instance));
                    else
                        count++;
                    offset += 8;
                }

                //除移不對的物件
                for (int i = ddc_objs.Count - 1; i >= 0; i--)
                {
                    // Walks backwards so RemoveAt does not shift entries not yet checked. It drops
                    // failed decodes and objects whose type does not belong to this section; IO
                    // accepts only ai, ao, bi and bo.
                    if (ddc_objs[i] == null)                //申請失敗
                        ddc_objs.RemoveAt(i);
                    else if (code == DATA_HEAD_CODE.AV && ddc_objs[i].Type != IOV_Type.av)
                        ddc_objs.RemoveAt(i);
                    else if (code == DATA_HEAD_CODE.BV && ddc_objs[i].Type != IOV_Type.bv)
                        ddc_objs.RemoveAt(i);
                    else if (code == DATA_HEAD_CODE.IO && ddc_objs[i].Type != IOV_Type.ai && ddc_objs[i].Type != IOV_Type.ao && ddc_objs[i].Type != IOV_Type.bi && ddc_objs[i].Type != IOV_Type.bo)
                        ddc_objs.RemoveAt(i);
                }

                //轉化
                if (ddc_objs.Count != 0)
                {
                    // When nothing survives, the array stays null as set above.
                    if (code == DATA_HEAD_CODE.IO)
                    {
                        IoObjects = new basicObject[ddc_objs.Count];
                        ddc_objs.CopyTo(IoObjects, 0);
                    }
                    else if (code == DATA_HEAD_CODE.AV)
                    {
                        AvObjects = new basicObject[ddc_objs.Count];
                        ddc_objs.CopyTo(AvObjects, 0);
                    }
                    else if (code == DATA_HEAD_CODE.BV)
                    {
                        BvObjects = new basicObject[ddc_objs.Count];
                        ddc_objs.CopyTo(BvObjects, 0);
                    }
                }
            }
        }

        public byte[] Code
        {
            get
            {
                // The sections are built first because the header size depends on which of them
                // exist.
                byte[] DevObj = DeviceObjCode;             //設備
                byte[] IoObj = makeObject(IoObjects);      //IO
                byte[] AvObj = makeObject(AvObjects);      //AV
                byte[] BvObj = makeObject(BvObjects);      //BV

                List<byte[]> temp = new List<byte[]>();

                // The base 12 bytes cover one 8-byte entry, used by the device section when
                // present, and the 4-byte end marker. Each other non-null section adds 8. Example:
                // a 32-byte device section and a 60-byte IO section give a 20-byte header, offsets
                // 20 and 52, and 112 bytes in total.
                int nowOff = 12;                         //新的Offset
                if (IoObj != null)                       //有IO物件
                    nowOff += 8;
                if (AvObj != null)                       //有AV物件
                    nowOff += 8;
                if (BvObj != null)                       //有BV物件
                    nowOff += 8;
                if (ntcData != null)                     //有NTC曲線表
                    nowOff += 8;
                if (gatewayData != null)                 //有Zigbee Gateway設定
                    nowOff += 8;
                byte[] offsetObj = new byte[nowOff];     //設定Code
                int _offset = 0;

                // Offsets are absolute positions in the whole image; nowOff grows by each
                // section's length in the same order the sections are appended below.
                if (DevObj != null)
                {
                    BitConverter.GetBytes((int)DATA_HEAD_CODE.Dev).CopyTo(offsetObj, _offset);
                    BitConverter.GetBytes(nowOff).CopyTo(offsetObj, _offset + 4);
                    nowOff += DevObj.Length;
                    _offset += 8;
                }
                
                if (IoObj != null)
                {
                    BitConverter.GetBytes((int)DATA_HEAD_CODE.IO).CopyTo(offsetObj, _offset);
                    BitConverter.GetBytes(nowOff).CopyTo(offsetObj, _offset + 4);
                    nowOff += IoObj.Length;
                    _offset += 8;
                }
                if (AvObj != null)
                {
                    BitConverter.GetBytes((int)DATA_HEAD_CODE.AV).CopyTo(offsetObj, _offset);
                    BitConverter.GetBytes(nowOff).CopyTo(offsetObj, _offset + 4);
                    nowOff += AvObj.Length;
                    _offset += 8;
                }
                if (BvObj != null)
                {
                    BitConverter.GetBytes((int)DATA_HEAD_CODE.BV).CopyTo(offsetObj, _offset);
                    BitConverter.GetBytes(nowOff).CopyTo(offsetObj, _offset + 4);
                    nowOff += BvObj.Length;
                    _offset += 8;
                }
                if (ntcData != null)
                {
                    BitConverter.GetBytes((int)DATA_HEAD_CODE.NTC).CopyTo(offsetObj, _offset);
                    BitConverter.GetBytes(nowOff).CopyTo(offsetObj, _offset + 4);
                    nowOff += ntcData.Length;
                    _offset += 8;
                }
                if (gatewayData != null)
                {
                    BitConverter.GetBytes((int)DATA_HEAD_CODE.ZigbeeGateway).CopyTo(offsetObj, _offset);
                    BitConverter.GetBytes(nowOff).CopyTo(offsetObj, _offset + 4);
                    nowOff += gatewayData.Length;
                    _offset += 8;
                }
                // The end marker always takes the last four bytes; without a device section the
                // spare entry before it stays zero.
                BitConverter.GetBytes(0xffffffff).CopyTo(offsetObj, offsetObj.Length - 4);
                temp.Add(offsetObj);
                // Null sections are added as well; this order must match the offsets written into
                // the header.
                temp.Add(DevObj);
                temp.Add(IoObj);
                temp.Add(AvObj);
                temp.Add(BvObj);
                temp.Add(ntcData);
                temp.Add(gatewayData);

                return bacutility.tobyteArray(temp);
            }
            set
            {
                // Every field is cleared before parsing, so a null, short or partly invalid image
                // leaves only what decodes successfully.
                DevName = "";
                DevDecsription = "";
                DevTag = null;
                IoObjects = null;
                AvObjects = null;
                BvObjects = null;
                ntcData = null;
                gatewayData = null;
                if (value == null || value.Length < 12)
                    return;
                // Reads at most six 8-byte entries, as many as the getter can write, and stops at
                // the 0xffffffff end marker.
                for (int i = 0; i < 6 * 8 && i < value.Length - 8; i += 8)
                {
                    UInt32 objhead = BitConverter.ToUInt32(value, i);
                    if (objhead == 0xffffffff)          //最後
                        break;
                    Int32 offsetOfObj = BitConverter.ToInt32(value, i + 4);
                    // An entry is skipped, not fatal, when its offset is not above i-8 or leaves
                    // fewer than 4 bytes; unknown head codes are ignored too.
                    if (offsetOfObj <= (i - 8) || offsetOfObj > value.Length - 4)         //不合法的offset
                        continue;
                    if(objhead == (uint)DATA_HEAD_CODE.Dev ||
                        objhead == (uint)DATA_HEAD_CODE.IO || 
                        objhead == (uint)DATA_HEAD_CODE.AV ||
                        objhead == (uint)DATA_HEAD_CODE.BV)
                          DecodeObject((DATA_HEAD_CODE)objhead, value, offsetOfObj);
                    else if (objhead == (uint)DATA_HEAD_CODE.NTC)
                        DecodeNTC(value, offsetOfObj);
                    else if (objhead == (uint)DATA_HEAD_CODE.ZigbeeGateway)
                        DecodeGW(value, offsetOfObj);
                }
            }
        }
    }
}
