/*
 * Talks to a license key device over a serial port. SearchKey probes every port with a single '?'
 * byte, and the receive handler marks a port as found when the reply matches keyWord. Each command
 * is framed as 0xFE, a command byte, the 4-byte password and its arguments, then a CRC, and is
 * sent through SendData. Reply bytes build up in revData on the serial thread and are parsed on
 * the 50 ms WinForms timer by ModbusResp, which fills the license fields or the error message.
 * Callers poll GotResponse, Ready and GotErrMessage instead of getting return values.
 * readAllLicense starts a timer-driven sequence that reads the system message, then each used
 * chip's unique id and license code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using System.IO.Ports;
using System.Windows.Forms;

namespace TalsaVia.License
{
     
    public class KeyComm : IDisposable
    {

        /// <summary>
        /// One port object serves both probing and commands; SearchKey changes its PortName while
        /// it scans.
        /// </summary>
        SerialPort serialPort1 = new SerialPort();
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread; it is enabled when the port opens
        /// or a command is sent, and disabled by closePort.
        /// </summary>
        System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
        ToolStripStatusLabel tssLabel; //用于显示通信过程中错误信息

        /// <summary>
        /// 显示通信过程中错误信息
        /// </summary>
        public ToolStripStatusLabel TssLabel
        {
            set { tssLabel = value; }
        }

        /// <summary>
        /// Appended to on the serial thread by combinByte, and cleared before each send and after a
        /// frame is parsed; a partial frame stays here until more bytes complete it.
        /// </summary>
        byte[] revData;//用于存储从硬件发送过来的数据
        /// <summary>
        /// Kept after sending so ModbusResp can check that a reply's command byte matches the last
        /// command.
        /// </summary>
        byte[] WriteData;//用于存储上位机发出的命令
        byte[] ReadData;//用于存储从硬件发送过来的数据
        /// <summary>
        /// Set to true only by the receive handler when the keyword reply arrives; while false,
        /// SendData sends nothing.
        /// </summary>
        bool gotDevice;//判断通信成功

        /// <summary>
        /// Greeting expected from the key after the '?' probe; its length, 10, is also the exact
        /// buffered length at which the receive handler checks for it.
        /// </summary>
        private string keyWord
        {
            get { return "WEBHMI_Key"; }
        }
        public bool Found
        {
            get { return gotDevice; }
        }
        /// <summary>
        /// Copied into bytes 2 to 5 of every command frame.
        /// </summary>
        int password = 0;

        public void ClosePort()
        {
            closePort(); 
        }
        public CommandType Type
        {
            get { return type; }
        }
        /// <summary>
        /// Stays "NX" until a system message reply supplies the text after the license fields.
        /// </summary>
        string description = "NX";
        public string ErrorMessage
        {
            get { return errorMessage; }
        }
        public bool GotErrMessage
        {
            get { return gotErrMessage; }
        }
        ushort licenseQuantity;//授权数
        ushort licenseUsed;//已分配
        uint licenseKey;//本次授权钥匙
        uint licenseMask;//本次授权掩码
        byte[] licenseCode;//授权码
        byte[] uniqueId; //12个字节
        DateTime makeDateTime;//create time for licensecode
        /// <summary>
        /// Set by the receive handler and cleared by the timer once it has tried to parse revData.
        /// </summary>
        bool newData;

        public bool GotResponse
        {
            get { return gotResponse; }
        }

        bool gotResponse;
        bool gotErrMessage;      
        string errorMessage = "";
        /// <summary>
        /// Holds the low two bits of the last reply's command byte, or ReadAll while the read-all
        /// sequence waits for a reply.
        /// </summary>
        CommandType type=0;
        List<byte[]> allUniId;
        bool ready=false;

        uint makeRefTime = 0;
        public DateTime MakeDateTime
        {
            get { return makeDateTime; }
        }
        public string Description
        {
            get { return description; }
        }

        public byte[] UniqueId
        {
            get { return uniqueId; }
        }
        public byte[] LicenseCode
        {
            get { return licenseCode; }
        }
        public ushort LicenseQuantity
        {
            get { return licenseQuantity; }
        }
        public ushort LicenseUsed
        {
            get { return licenseUsed; }
        }
        public uint LicenseKey
        {
            get { return licenseKey; }
        }
        public uint LicenseMask
        {
            get { return licenseMask; }
        }
        public List<byte[]> AllUniId 
        {
            get { return allUniId; }
        }
        public bool Ready
        {
            get { return ready; }
        }
        public int Password
        {
            get { return password; }
            set { password = value; }
        }

        public bool DeviceReady
        {
            get { return gotDevice; }
        }

        /// <summary>
        /// Read-all state: 0xFFFFFF means idle or finished, 0 means waiting for the system message,
        /// odd means waiting for a unique id, and even nonzero means waiting for a license code;
        /// readAllCount / 2 is the index of the current chip.
        /// </summary>
        int readAllCount = 0XFFFFFF;//贴读所有信息

        /// <summary>
        /// Seeded from a fresh Guid so instances created at the same moment still produce different
        /// random ids.
        /// </summary>
        Random rnd = new Random(Guid.NewGuid().GetHashCode());

        /// <summary>
        /// SearchKey runs before tssLabel and password are assigned; the probe needs neither. It
        /// blocks about 100 ms for each port it tries.
        /// </summary>
        public KeyComm(ToolStripStatusLabel TssLabel, int Password)
        {
            serialPort1.DataReceived += new SerialDataReceivedEventHandler(serialPort1_DataReceived);
            serialPort1.ReadTimeout = 500;
            serialPort1.WriteTimeout = 500;
            timer1.Interval = 50;
            timer1.Tick += new EventHandler(timer1_Tick);  //定时监视证书硬件的通信线程
            SearchKey();            
            tssLabel = TssLabel;
            password = Password;            
        }

        /// <summary>
        /// If opening fails, the timer is switched off so Tick does not run against a closed port,
        /// and the error goes to the status label.
        /// </summary>
        private void openComm()
        {
            try
            {
                serialPort1.Open();
                timer1.Enabled = true;
            }
            catch (Exception ex)
            {
                timer1.Enabled = false;
                showTip("Open Comm Error : " + ex.Message);
            }
        }

        private void closePort()
        {
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
                timer1.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tries each port name in turn: it opens the port, sends '?', then sleeps 100 ms so the
        /// receive handler can set gotDevice. On a match it returns with that port left open but
        /// the timer off until the next SendData. If no port matches, the previous PortName is
        /// restored.
        /// </summary>
        public void SearchKey()
        {
            closePort();
            string cName = serialPort1.PortName;
            string[] str = SerialPort.GetPortNames();
            for (int n = 0; n < str.Length; n++)
            {
                serialPort1.PortName = str[n];
                gotDevice = false;
                try
                {
                    serialPort1.Open();
                    revData = null;
                    serialPort1.Write(qq, 0, qq.Length);//发问号测试，如有反应则确认此串口连接证书
                    Thread.Sleep(100);
                    if (gotDevice)//若所连接通信串口连接则退出for循环
                        return;
                }
                catch
                {
                }
                closePort();
            }            
            serialPort1.PortName = cName;
        }

        /// <summary>
        /// Probes only the currently named port, and closes it afterwards whether or not the key
        /// answered.
        /// </summary>
        public bool TestKey()
        {
            gotDevice = false;
            try
            {
                serialPort1.Open();
                revData = null;
                serialPort1.Write(qq, 0, qq.Length);//发问号测试，如有反应则确认此串口连接证书
                Thread.Sleep(100);
                closePort();
                return gotDevice;
            }
            catch
            {
            }
            closePort();
            return false;
        }

        /// <summary>
        /// A null on either side returns the other array as it is, without a copy; for example, 3
        /// bytes plus 2 bytes gives a new 5-byte array.
        /// </summary>
        private byte[] combinByte(byte[] data1, byte[] data2)
        {
            if (data1 == null)
                return data2;
            if (data2 == null)
                return data1;
            byte[] nData = new byte[data1.Length + data2.Length];
            data1.CopyTo(nData, 0);
            data2.CopyTo(nData, data1.Length);
            return nData;
        }

        /// <summary>
        /// Bit-by-bit reflected CRC-16 with polynomial 0xA001, started from the given seed, with
        /// the two result bytes swapped at the end. Running it over a frame that includes its own
        /// appended CRC gives 0, which is what ModbusResp checks.
        /// </summary>
        private ushort ModCrc(byte[] buf, int start, int dataCrcLen, ushort crcValue)
        {
            int i, j;
            ushort m;            
            for (i = start; i < dataCrcLen + start; i++)
            {
                crcValue = (ushort)(crcValue ^ buf[i]);
                for (j = 0; j < 8; j++)
                {
                    ushort k = (ushort)(crcValue & 1);
                    crcValue >>= 1;
                    if (k > 0)
                    {
                        crcValue = (ushort)(crcValue ^ 0xA001);
                    }
                }
            }
            m = (ushort)(crcValue >> 8);
            crcValue = (ushort)((crcValue << 8) | m);            
            return crcValue;
        }

        /// <summary>
        /// The CRC is seeded with 0xFFFF and written high byte first. Because ModCrc swapped the
        /// bytes, this puts the CRC's low byte first on the wire.
        /// </summary>
        private byte[] AddCRC(byte[] data)
        {
            byte[] nData = new byte[data.Length + 2];
            ushort crc = ModCrc(data, 0, data.Length, 0xFFFF);
            data.CopyTo(nData, 0);
            nData[nData.Length - 2] = (byte)(crc >> 8);
            nData[nData.Length - 1] = (byte)(crc & 0xff);
            return nData;
        }

        /// <summary>
        /// A single '?' byte, value 63.
        /// </summary>
        byte[] qq = new byte[] { 63 };     //问号探测是否有证书连接在这个串口上

        /// <summary>
        /// Clears every response flag first so that they describe only this command. It does
        /// nothing when no device has been found, and a write failure clears gotDevice, so later
        /// sends are dropped until a probe succeeds again.
        /// </summary>
        private void SendData(byte[] data)
        {
            revData = null;
            gotResponse = false;
            gotErrMessage = false;
            ready = false;
            if (gotDevice)
            {
                try
                {
                    data = AddCRC(data);
                    if (!serialPort1.IsOpen)
                        openComm();
                    serialPort1.Write(data, 0, data.Length);
                    timer1.Enabled = true;
                }
                catch (Exception ex)
                {
                    timer1.Enabled = false;                             
                    showTip("Tx Error : " + ex.Message);
                    gotDevice = false;
                }
            }
        }

        /// <summary>
        /// 读取软件信息的命令
        /// </summary>        
        public void readSystemMessage()
        {           
            // Six bytes: 0xFE, command 0xA2, then the int password in BitConverter byte order at
            // bytes 2 to 5.
            WriteData = new byte[6];
            WriteData[0] = 0XFE;
            WriteData[1] = 0XA2;            
            BitConverter.GetBytes(password).CopyTo(WriteData, 2);
            SendData(WriteData);
        }

        /// <summary>
        /// 读取加密芯片顺序值对应的UNIQUEID
        /// </summary>
        /// <param name="Index"></param>
        public void readUniqueIdByIndex(ushort Index)
        {
            WriteData = new byte[8];
            WriteData[0] = 0XFE;
            WriteData[1] = 0XA3;         
            BitConverter.GetBytes(password).CopyTo(WriteData, 2);
            // The chip index takes bytes 6 and 7. Clearing uniqueId afterwards lets readAllCheck
            // treat a non-null value as a fresh reply.
            BitConverter.GetBytes(Index).CopyTo(WriteData, 6);
            SendData(WriteData);
            uniqueId = null;            
        }

        /// <summary>
        /// 读取加密芯片UNIQUEID对应的授权码
        /// </summary>
        /// <param name="uniqID"></param>
        public void readLicenseCode(byte[] uniqID)
        {
            // Ids that are null or not exactly 12 bytes are ignored, and nothing is sent.
            if (uniqID != null && uniqID.Length == 12)
            {
                // 18 bytes are the 6-byte header plus the 12-byte id.
                WriteData = new byte[18];
                WriteData[0] = 0XFE;
                WriteData[1] = 0XA0;
                BitConverter.GetBytes(password).CopyTo(WriteData, 2);
                uniqID.CopyTo(WriteData, 6);
                SendData(WriteData);
                licenseCode = null;
            }
        }

        public uint MakeRegTime 
        {
            get { return makeRefTime; }        
        }

        byte[] randUID;

        /// <summary>
        /// 随机产生12个字节b
        /// </summary>
        /// <returns></returns>
        private byte[] makeRandUID() 
        {
            byte[] re = new byte[12];
            for (int i = 0; i < re.Length; i++) 
            {
                re[i] = (byte)rnd.Next(0, 256);            
            }
            return re;
        }
        public byte[] RandUID 
        {
            get { return randUID; }
        }

        /// <summary>
        /// Unlike the other commands, this one waits 100 ms and parses revData itself. The
        /// timestamp's lowest bit is flipped on each call so two calls in the same second still
        /// differ: if the previous value was odd, 1001 becomes 1000; if it was even, 1000 becomes
        /// 1001.
        /// </summary>
        public void makeLicenseCode()
        {
            randUID = makeRandUID();
            if (randUID != null && randUID.Length == 12)
            {
                // 22 bytes: the 6-byte header, the 12-byte random id at byte 6 and the 4-byte time
                // at byte 18.
                WriteData = new byte[22];
                WriteData[0] = 0XFE;
                WriteData[1] = 0XA1;
                BitConverter.GetBytes(password).CopyTo(WriteData, 2);
                randUID.CopyTo(WriteData, 6);
                //时间一定不一样，由于软件1秒内可以互 动多次，所以时间设为会变化
                bool isoddref = (makeRefTime & 0X001) != 0;
                makeRefTime = DDC_DateTime.DateTimeU32;
                if (isoddref) { makeRefTime = makeRefTime & (0XFFFFFFFE); } else { makeRefTime = makeRefTime | (0X00000001); }
                BitConverter.GetBytes(makeRefTime).CopyTo(WriteData, 18);
                licenseCode = null;
                SendData(WriteData);
                System.Threading.Thread.Sleep(100);

                // Parses whatever arrived within the 100 ms, then clears the buffer.
                ModbusResp(revData);
                revData = null;
            }
        }

        /// <summary>
        /// Sends the caller's id with the current time unchanged, and returns at once; the reply is
        /// handled by the timer.
        /// </summary>
        public void makeLicenseCode(byte[] uniqID)
        {
            if (uniqID != null && uniqID.Length == 12)
            {
                WriteData = new byte[22];               
                WriteData[0] = 0XFE;
                WriteData[1] = 0XA1;
                BitConverter.GetBytes(password).CopyTo(WriteData, 2);
                uniqID.CopyTo(WriteData, 6);
                BitConverter.GetBytes(DDC_DateTime.DateTimeU32).CopyTo(WriteData, 18);
                SendData(WriteData);
                licenseCode = null;
            }
        }

        /// <summary>
        /// Messages are dropped unless a label has been supplied and is visible.
        /// </summary>
        private void showTip(string msg)
        {
            if (tssLabel != null && tssLabel.Visible)
                tssLabel.Text = msg;
        }

        /// <summary>
        /// Byte 2 gives the text length and the ASCII text starts at byte 3; with data[2] = 5,
        /// bytes 3 to 7 are read.
        /// </summary>
        private void RevErrorMessage(byte[] data)
        {           
            errorMessage = Encoding.ASCII.GetString(data, 3, data[2]);
            showTip("Rx Error :" + errorMessage);
            gotErrMessage = true;
        }

        DateTime toDataTime(uint uintdt) 
        {
            return DDC_DateTime.toDateTime(uintdt);
        }

        /// <summary>
        /// The low two bits of the command byte pick the reply layout. Values 0 and 1 copy 256
        /// license-code bytes from offset 3. Value 2 reads the 2-byte quantity and used counts and
        /// the 4-byte key and mask at offsets 3, 5, 7 and 11. Value 3 reads the 12-byte unique id
        /// and a 4-byte time at offset 15.
        /// </summary>
        private void RevDataAndMessage(byte[] data)
        {    
             type = (CommandType)(data[1] & 0X03);
            int i;            
            switch (data[1] & 0X03)
            {
                case 0:
                    licenseCode = new byte[256];
                    for (i = 0; i < 256; i++)
                    {
                        licenseCode[i] = data[i + 3];
                    }
                    break;
                case 1:
                    licenseCode = new byte[256];
                    for (i = 0; i < 256; i++)
                    {
                        licenseCode[i] = data[i + 3];
                    }
                    break;
                case 2:

                    licenseQuantity = BitConverter.ToUInt16(data, 3);
                    licenseUsed = BitConverter.ToUInt16(data, 5);
                    licenseKey = BitConverter.ToUInt32(data, 7);
                    licenseMask = BitConverter.ToUInt32(data, 11);
                    // The 12 bytes of numeric fields are taken off the payload length; with
                    // data[2] = 20, the description is the 8 bytes at offsets 15 to 22.
                    description = System.Text.Encoding.ASCII.GetString(data, 15, data[2] - 12);
                    break;
                case 3:
                    uniqueId = new byte[12];
                    for (i = 0; i < 12; i++)
                    {
                        uniqueId[i] = data[3 + i];
                    }
                    // The stored value counts seconds from DDC_DateTime's epoch.
                    makeDateTime = toDataTime(BitConverter.ToUInt32(data, 15));
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Counts timer ticks spent waiting for the expected reply. The check timeoutCnt++ &gt; 20
        /// gives up on the 22nd tick, roughly a second at 50 ms.
        /// </summary>
        int timeoutCnt = 0;
        /// <summary>
        /// Sets type to ReadAll after sending, so readAllCheck waits until a system reply replaces
        /// it. If no device was found, nothing is sent, the wait times out, and Ready becomes true
        /// with an empty list.
        /// </summary>
        public void readAllLicense()
        {
            allUniId = new List<byte[]>();
            readAllCount = 0;
            readSystemMessage();
            type = CommandType.ReadAll;
            timeoutCnt = 0;
        }

        private static class DDC_DateTime
        {

            /// <summary>
            /// A local-time epoch that is rebuilt on every access.
            /// </summary>
            private static DateTime dt2012 //DateTime 计算的起点2012年1月1日 0时0分0秒            
            {
                get
                    {
                        return new DateTime(2012, 1, 1, 0, 0, 0, DateTimeKind.Local);
                    }
                
            }

            /// <summary>
            /// Whole seconds from the epoch to now, or 0 if the clock is earlier than the epoch.
            /// </summary>
            public static uint DateTimeU32 
            {
                get
                {
                    long ticks;
                    DateTime dt = DateTime.Now;
                    ticks = dt.Ticks - dt2012.Ticks;
                    if (ticks < 0)
                    {
                        return 0;
                    }
                    // 10,000,000 ticks make one second, so 900,000,000 ticks gives 90.
                    ticks = ticks / 10000000;
                    return (uint)ticks;
                }
            }
            /// <summary>
            /// 将UInt32改为日期时间格式
            /// </summary>
            /// <param name="Ticks"></param>
            /// <returns></returns>
            public static System.DateTime toDateTime(UInt32 Ticks)
            {
                // The inverse of DateTimeU32: seconds are turned back into ticks and added to the
                // epoch. The DateTime(long) result has Unspecified kind.
                long ticks = Ticks;
                ticks *= 10000000;
                ticks += dt2012.Ticks;
                return new DateTime(ticks);                
            }
        }


        /// <summary>
        /// Called on each timer tick while a read-all is running. In each state it either sees the
        /// reply it waits for and sends the next command, or counts a tick towards the timeout.
        /// Every path that ends the sequence sets readAllCount to 0xFFFFFF.
        /// </summary>
        private void readAllCheck() 
        {
            if (readAllCount == 0)//读完System信息
            {
                if (type == CommandType.ReadSystem)
                {
                    // With no chips in use, the sequence ends without reading any ids.
                    if (licenseUsed == 0)//没有已授权的芯片
                    {
                        readAllCount = 0XFFFFFF;//认为读取完成
                    }
                    else
                    {                        
                        // readAllCount becomes 1, the odd state that waits for chip 0's unique id.
                        readAllCount++;
                        timeoutCnt = 0;
                        readUniqueIdByIndex(0);//读取第1个唯一ID
                        type = CommandType.ReadAll;
                    }
                }
                else
                {
                    if (timeoutCnt++ > 20)
                    {
                        readAllCount = 0XFFFFFF;
                    }
                }
            }
            else if ((readAllCount & 0X01) != 0)//已经读取芯片的唯一ID
            {
                if (type == CommandType.ReadUniqueID && uniqueId != null)
                {
                    // A copy is stored because uniqueId is cleared and replaced by each later
                    // read.
                    allUniId.Add((byte[])uniqueId.Clone());
                    // Now even, so the next state waits for this chip's license code.
                    readAllCount++;
                    timeoutCnt = 0;
                    readLicenseCode(uniqueId);//读取加密芯片UNIQUEID对应的授权码
                    type = CommandType.ReadAll;
                }
                else
                {
                    if (timeoutCnt++ > 20)
                    {
                        readAllCount = 0XFFFFFF;
                    }
                }
            }

            else if ((int)type == 0 && licenseCode != null)
                {                    
                    // readAllCount / 2 is the number of chips finished. With licenseUsed = 3 and
                    // readAllCount = 2, 1 < 3, so the count becomes 3 and index 1 is read. At a
                    // count of 6, 3 is not less than 3, so the sequence ends after indexes 0, 1
                    // and 2.
                    if (readAllCount / 2 < licenseUsed)
                    {
                        readAllCount++;
                        timeoutCnt = 0;
                        readUniqueIdByIndex((ushort)(readAllCount / 2));
                        type = CommandType.ReadAll;
                    }
                    else
                    {
                        readAllCount = 0XFFFFFF;
                    }
                
            }
            else
            {
                // Any other reply, or no reply, only counts towards the timeout.
                if (timeoutCnt++ > 20)
                {
                    readAllCount = 0XFFFFFF;
                }
            }
            // Ready is set only when the sequence has reached its end marker, whether it completed
            // or timed out.
            if (readAllCount == 0XFFFFFF)
            {
                ready = true;                
            }            
        }

        /// <summary>
        /// Accepts a frame only if all of these hold: it has at least 5 bytes, the CRC over the
        /// whole frame including its two CRC bytes is 0, it starts with 0xFE, and its command byte
        /// equals the sent one under mask 0x8F. The mask ignores bits 4 to 6, where 0xB0 marks data
        /// and 0xC0 marks an error; for example, sent 0xA2 and replied 0xB2 both give 0x82. Any
        /// other frame returns false and stays buffered.
        /// </summary>
        private bool ModbusResp(byte[] data)
        {
            if (WriteData == null)
                return false;
            if (data != null)
            {
                if(data.Length >= 5)
                {
                    ushort revcrc =ModCrc(data, 0, data.Length, 0xFFFF);
                    if (revcrc == 0 && data[0] == 0XFE&&(data[1] & 0x8f) == (WriteData[1] & 0x8f))
                    {
                        // The frame length is the payload length plus 0xFE, the command, the
                        // length byte and 2 CRC bytes; a payload of 20 means 25 bytes, and a
                        // length byte of 0 means 256 + 5 = 261.
                        int len = data[2];//数据长度
                        if (len == 0)
                        {
                            len = 256;//0表示256个字节
                        }
                        len += 5;//数据长度+5个附加字节
                        if (data.Length == len)
                        {
                            ReadData = (byte[])data.Clone();
                           
                            if ((data[1] & 0xFC) == 0xB0)
                            {
                                RevDataAndMessage(ReadData);
                                return true;
                            }
                            else if ((data[1] & 0xFC) == 0xC0)//出错
                            {
                                RevErrorMessage(ReadData);
                                return true;
                            }                                                     
                        }
                    }
                }                                                                    
            }
            return false;
        }
          
     
        /// <summary>
        /// Parses only when new bytes have arrived since the last tick. The readAllCount check
        /// skips the read-all sequence while it is idle at 0xFFFFFF.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)//定时器检查串口收到的数据
        {
            if (newData)
            {
                if (ModbusResp(revData))
                {
                    revData = null;
                    gotResponse = true;
                }
                newData = false;
            }
            if (readAllCount < 0XFFFF)
            {
                readAllCheck();
            }
        }

        /// <summary>
        /// Runs on a SerialPort worker thread. It reads every byte available and appends them to
        /// revData. Until a device is found, it checks the buffer once it is exactly keyWord's
        /// length; the bytes are compared with keyWord's characters at the positions listed.
        /// Exceptions are swallowed.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int n = serialPort1.BytesToRead;
            if (n > 0)
            {
                byte[] buf = new byte[n];
                try
                {
                    serialPort1.Read(buf, 0, n);
                    if (buf != null)
                    {
                        newData = true;                        
                        revData = combinByte(revData, buf);
                        if (gotDevice == false)//未发现设备
                        {
                            if (revData != null && revData.Length == keyWord.Length)//对收到的数据实行过滤
                            {
                                if (revData[0] == keyWord[0] &&                                         //对收到数据进行核对，如果满足条件认为串口正与证书硬件通信
                                    revData[1] == keyWord[1] &&
                                    revData[2] == keyWord[2] &&
                                    revData[3] == keyWord[3] &&
                                    revData[4] == keyWord[4] &&
                                    revData[5] == keyWord[5] &&
                                    revData[6] == keyWord[6] &&
                                    revData[7] == keyWord[7] &&
                                    revData[9] == keyWord[9])
                                {
                                    gotDevice = true;
                                    revData = null;
                                }
                                
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Delegates to Dispose(true) and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            // 从终结器中取出对象，防止被二次清理
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the port and the timer without looking at the disposing flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (serialPort1 != null)
            {
                serialPort1.Dispose();
            }
            if (timer1 != null)
            {
                timer1.Dispose();
            }

        }
    }
}
