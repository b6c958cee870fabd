/*
 * Holds the settings of one IO, AV or BV point and converts them to and from a byte block. Clear
 * sets defaults that depend on the type, and isEmpty compares the current settings against a
 * freshly cleared object of the same type and id. Code and Decode share one layout: byte 0 holds
 * flag bits, byte 1 the mode, bytes 4–7 the unit and bytes 8–19 three floats, followed by the
 * UTF-8 name and description, each ending in a zero byte. Type and id are set only by the
 * constructors, Copy and Decode.
 */
using System;
using System.Drawing;
using System.Text;
using TalsaVia;

namespace BralaNex.IO
{
    /// <summary>
    /// 一個 IO / AV / BV 物件的設定 (名稱, 描述, 單位, 模式, 範圍, 預設值)
    /// 編碼: 20 位元組表頭 + 名稱\0 + 描述\0, 補齊到 4 位元組
    /// </summary>
    public class basicObject
    {
        private const int HeadLen = 20;
        private IOV_Type type;
        private int id;

        public basicObject()
        {
            Clear();
        }

        public basicObject(IOV_Type type, int id)
        {
            this.type = type;
            this.id = id;
            // Clear reads type to choose Unit and Mode, so type must be assigned before it runs.
            Clear();
        }

        public basicObject(basicObject obj)
        {
            Copy(obj);
        }

        public IOV_Type Type { get { return type; } }
        public int ID { get { return id; } }
        public string ObjectName { get; set; }
        public string Description { get; set; }
        public BACnetEnums.BACNET_ENGINEERING_UNITS Unit { get; set; }
        public IO_Mode Mode { get; set; }
        public float HiValue { get; set; }
        public float LoValue { get; set; }
        public float DefaultAnalog { get; set; }
        public bool DefaultBinary { get; set; }
        public bool Overriden { get; set; }
        public bool Reverse { get; set; }

        public bool isAnalog
        {
            // pi counts as analog, which affects TextColor and whether isEmpty compares Unit.
            get { return type == IOV_Type.ai || type == IOV_Type.ao || type == IOV_Type.av || type == IOV_Type.pi; }
        }

        /// <summary>
        /// 物件代號 (如 ai3), 有名稱時接在後面
        /// </summary>
        public string Text
        {
            // For example, ai with id 3 and name "Fan" gives "ai3 Fan", and an empty name gives
            // just "ai3".
            get { return type.ToString() + id + (ObjectName == "" ? "" : " " + ObjectName); }
        }

        public Color TextColor { get { return isAnalog ? Color.Navy : Color.Green; } }
        public Color BackColor { get { return isEmpty ? Color.White : Color.LightYellow; } }

        /// <summary>
        /// 未設定 (與新物件相同), 編碼時略過
        /// </summary>
        public bool isEmpty
        {
            get
            {
                // The reference is a cleared object of the same type and id. For non-analog types
                // the unit is ignored.
                basicObject e = new basicObject(type, id);
                return ObjectName == e.ObjectName && Description == e.Description && (Unit == e.Unit || !isAnalog) && Mode == e.Mode
                    && HiValue == e.HiValue && LoValue == e.LoValue && DefaultAnalog == e.DefaultAnalog
                    && DefaultBinary == e.DefaultBinary && Overriden == e.Overriden && Reverse == e.Reverse;
            }
        }

        public void Clear()
        {
            ObjectName = "";
            Description = "";
            // ao defaults to percent and every other type to no units. Only ai and ao get a 0–10 V
            // mode.
            Unit = type == IOV_Type.ao ? BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_PERCENT : BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;
            Mode = (type == IOV_Type.ai || type == IOV_Type.ao) ? IO_Mode._0t10_V : IO_Mode.NONE;
            HiValue = 100;
            LoValue = 0;
            DefaultAnalog = 0;
            DefaultBinary = false;
            Overriden = false;
            Reverse = false;
        }

        public bool SameObject(basicObject obj)
        {
            // Identity is type plus id only. Names and values are not compared.
            return obj != null && obj.type == type && obj.id == id;
        }

        public void Copy(basicObject obj)
        {
            type = obj.type;
            id = obj.id;
            ObjectName = obj.ObjectName;
            Description = obj.Description;
            Unit = obj.Unit;
            Mode = obj.Mode;
            HiValue = obj.HiValue;
            LoValue = obj.LoValue;
            DefaultAnalog = obj.DefaultAnalog;
            DefaultBinary = obj.DefaultBinary;
            Overriden = obj.Overriden;
            Reverse = obj.Reverse;
        }

        public byte[] Code
        {
            get
            {
                byte[] head = new byte[HeadLen];
                // Flag bits: 1 is DefaultBinary, 2 is Overriden, 4 is Reverse. Decode reads the
                // same masks.
                head[0] = (byte)((DefaultBinary ? 1 : 0) | (Overriden ? 2 : 0) | (Reverse ? 4 : 0));
                head[1] = (byte)Mode;
                // Bytes 2 and 3 stay zero. BitConverter writes in the machine's byte order, and
                // Decode reads it back the same way.
                BitConverter.GetBytes((int)Unit).CopyTo(head, 4);
                BitConverter.GetBytes(HiValue).CopyTo(head, 8);
                BitConverter.GetBytes(LoValue).CopyTo(head, 12);
                BitConverter.GetBytes(DefaultAnalog).CopyTo(head, 16);
                byte[] code = bacutility.tobyteArray(head, Encoding.UTF8.GetBytes(ObjectName + "\0" + Description + "\0"));
                // Rounds the length up to a multiple of 4 and pads with zero bytes. For example,
                // 20 + "ab\0" + "\0" is 24 bytes and stays 24, while 25 bytes become 28.
                Array.Resize(ref code, (code.Length + 3) & ~3);
                return code;
            }
        }

        /// <summary>
        /// Type and id are not in the bytes, so the caller supplies them.
        /// </summary>
        public bool Decode(byte[] data, int offset, IOV_Type type, int inst)
        {
            // If the 20-byte header does not fit, the method returns false before any field
            // changes.
            if (offset < 0 || offset + HeadLen > data.Length)
                return false;
            this.type = type;
            id = inst;
            DefaultBinary = (data[offset] & 1) != 0;
            Overriden = (data[offset] & 2) != 0;
            Reverse = (data[offset] & 4) != 0;
            Mode = (IO_Mode)data[offset + 1];
            Unit = (BACnetEnums.BACNET_ENGINEERING_UNITS)BitConverter.ToInt32(data, offset + 4);
            HiValue = BitConverter.ToSingle(data, offset + 8);
            LoValue = BitConverter.ToSingle(data, offset + 12);
            DefaultAnalog = BitConverter.ToSingle(data, offset + 16);
            int pos = offset + HeadLen;
            int len = IO_Coding.getStringLeng(data, pos);
            ObjectName = Encoding.UTF8.GetString(data, pos, len);
            // Skips the name and its zero terminator. Math.Min keeps pos from passing the array's
            // end when the name runs to the last byte.
            pos = Math.Min(pos + len + 1, data.Length);
            Description = Encoding.UTF8.GetString(data, pos, IO_Coding.getStringLeng(data, pos));
            return true;
        }
    }
}
