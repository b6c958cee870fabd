/*
 * Holds what is known about one remote BACnet device (instance number, vendor, max APDU, network
 * address and last sender) plus two countdown timers. The constructor and Update fill the fields
 * and reset both timers. Touch extends the entry's life, and NeedUpdate ages the entry by the
 * elapsed milliseconds it is given. Message and shortMessage render the fields as text.
 */
using System;
using System.Net;

namespace TalsaVia
{
    /// <summary>
    /// 远端bacnet设备缓存
    /// </summary>
    public class Address_Cache_Entry
    {

        /// <summary>
        /// True only when the last sender is an IPAddress; a null or non-IP sender gives false.
        /// </summary>
        public bool isFormBIP
        {
            get 
            { 
                return FromMAC is IPAddress; 
            }
        }

        /// <summary>
        /// The live window (300000 ms) is shorter than the update window (600000 ms), so NeedUpdate
        /// only reaches its update point if Touch keeps renewing the entry.
        /// </summary>
        private const uint ADDR_Live_TIME = 300000; //存活时间 ms
        private const uint ADDR_Update_TIME = 600000;  // 更新时间 ms
        public byte Flags;
        public uint DeviceInstance;
        public ushort max_apdu;
        public BACnet_Device_Address address;

        private UInt32 TimeToLive;   // 缓存存活时间 默认 ADDR_Live_TIME 定时器到 0后地址无效
        private UInt32 TimeToUpdate;  //缓存更新时间 默认 ADDR_Update_TIME
        public BACnetEnums.BACNET_SEGMENTATION SegmentationSupported;  //设备支持分片类型

        public bool supportRPM = true;
        public ushort VendorID;     // 供应商
        public object FromMAC;

        public void Touch()
        {
            this.TimeToLive = ADDR_Live_TIME;
        }


        /// <summary>
        /// Subtracts ms from both timers. With ms = 1000 and no Touch, the 300th call finds
        /// TimeToLive equal to 1000, zeroes it and returns false. Expired and still-fresh entries
        /// both return false, and once TimeToLive is 0 every later call returns false. True comes
        /// only when TimeToUpdate runs out, which also restarts it.
        /// </summary>
        public bool NeedUpdate(uint ms)//1.判断缓存是否过了
        {
            if (this.TimeToLive > ms)
                this.TimeToLive -= ms;
            else
            {
                this.TimeToLive = 0;
                return false;  // 对象失效 不匹配了
            }
            //存活时长在范围内,检查是否需要更新
            if (this.TimeToUpdate > ms)
                this.TimeToUpdate -= ms;
            else
            {
                this.TimeToUpdate = ADDR_Update_TIME;
                return true;   // 对象过旧被更新
            }
            return false;
        }

        /// <summary>
        /// Leaves both timers at 0, so NeedUpdate reports the entry expired until Touch or Update
        /// is called.
        /// </summary>
        public Address_Cache_Entry()
        {

        }
        /// <summary>
        /// 更新 、添加 节点
        /// </summary>
        /// <param name="src"></param>
        /// <param name="device_id"></param>
        /// <param name="fromMAC"></param>
        public Address_Cache_Entry(ushort venderid,ushort Max_apdu,BACnet_Device_Address src, uint device_id, object fromMAC)
        {
            this.VendorID = venderid;
            this.address = src;
            this.max_apdu = Max_apdu;
            this.FromMAC = fromMAC;
            this.TimeToLive = ADDR_Live_TIME;
            this.TimeToUpdate = ADDR_Update_TIME;
            this.DeviceInstance = device_id;
        }
        /// <summary>
        /// 更新节点
        /// </summary>
        /// <param name="src"></param>
        /// <param name="fromMAC"></param>
        public void Update(ushort venderid,ushort Max_apdu, BACnet_Device_Address src, object fromMAC)
        {

            // DeviceInstance is kept; only the network details change, and both timers restart.
            this.VendorID = venderid;
            this.address = src;
            this.max_apdu = Max_apdu;
            this.FromMAC = fromMAC;
            this.TimeToLive = ADDR_Live_TIME;
            this.TimeToUpdate = ADDR_Update_TIME;
        }

        /// <summary>
        /// 信息
        /// </summary>
        public string Message
        {
            get 
            {
                string msg = "\n Max Apud = "+this.max_apdu.ToString();
                msg += "\n Segmentation Supported = "+this.SegmentationSupported.ToString();
                msg += "\n Vendor ID = " + VendorID;
                if(address != null) msg += ("\n " + address.Message);
                if (FromMAC is IPAddress)
                {
                    msg += "\n From " + ((IPAddress)FromMAC).ToString();
                }
                return msg;
            }
        }

        public string shortMessage
        {
            get
            {
                // Builds text such as 5(addr@this) when the sender equals the local IP; with no
                // address and a non-IP sender it gives 5(@??).
                string msg = DeviceInstance.ToString()+"(";
                if (address != null) msg += address.ShortMessage+"@";

                if (FromMAC is IPAddress)
                {
                    if (((IPAddress)FromMAC).Equals(BACnetObjectCenter.myIPAddress)) {
                        msg += "this";
                    }else {
                        msg +=  ((IPAddress)FromMAC).ToString();
                    }
                }
                else
                {
                    msg += "@??";
                }

                return msg+")";
            }
        }
    }
}
