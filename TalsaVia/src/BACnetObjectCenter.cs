/*
 * Static hub for a BACnet/IP client. Init creates the local device, starts a WinForms timer,
 * broadcasts I-Am and resets the transaction, address and object caches. ReadObjectProperty and
 * WriteObjectProperty keep one BACnetObjectAccessData per device, object, property and array index
 * in ListObjects. Each timer tick either polls those entries or drives the active task, then runs
 * the transaction, network and time-sync timers. The gotValue overloads route replies and errors
 * back to entries by tag or invoke ID. All sends share one UDP_Server, which is recreated when it
 * is missing or faulted, and the tick work only runs while the license check passes.
 */
namespace TalsaVia
{
    using TalsaVia.RallaTra;
    using TalsaVia.License;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Windows.Forms;

    public static class BACnetObjectCenter
    {
        /// <summary>
        /// Largest 22-bit BACnet instance number; the range checks below use the same value as the
        /// literal 0x3fffff.
        /// </summary>
        public const uint BACNET_MAX_INSTANCE = 0x3FFFFF;
        public const ushort BACNET_BROADCAST_NETWORK = 0xFFFF;
        public static device myDevice;
        /// <summary>
        /// 0xBAC0 (47808), the standard BACnet/IP UDP port. It is used both for the local socket
        /// and as the remote port of unicast sends.
        /// </summary>
        private static int bacnetPort = 0xbac0;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread through the message loop. The tick
        /// switches its interval between 10 and 50 ms.
        /// </summary>
        private static System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
        private static UDP_Server udpServer = null;
        /// <summary>
        /// Minutes between time-sync broadcasts, where 0 disables them; MinCnt counts down the
        /// minutes left.
        /// </summary>
        private static uint timeSync = 0;
        private static List<BACnetObjectAccessData> ListObjects = new List<BACnetObjectAccessData>();
        private static uint MinCnt = 0;
        /// <summary>
        /// Default of 0x7530 (30000); isEditMode switches it to 0x5dc (1500).
        /// </summary>
        private static int obj_Live_TIME = 0x7530;

        /// <summary>
        /// Returns at once; the hardware key search runs on a new thread.
        /// </summary>
        public static void CheckLicense()
        {
            Thread thread = new Thread(new ThreadStart(BACnetObjectCenter.checkLicenseThread));
            thread.Start();
        }

        /// <summary>
        /// The WMI ID must be exactly 24 hex characters to become the 12-byte unique ID; otherwise
        /// getBytes yields null and that null is passed on.
        /// </summary>
        public static void CheckLicense(byte[] LicenseCode)
        {
            string winID = new WMI().GetWin32ID;
            byte[] uid = getBytes(winID, 12);
            licenseCode = new LicenseKey().getLicenseKey(LicenseCode, uid);
        }

        public static void CheckLicense(byte[] LicenseCode, byte[] UniqueID)
        {
            licenseCode = new LicenseKey().getLicenseKey(LicenseCode, UniqueID);
        }

        /// <summary>
        /// Returns false once LicenseTimeout holds; otherwise it adds the tick interval in ms to
        /// LicenseCTimer, so the timeout clock advances only on ticks that do work.
        /// </summary>
        private static bool checkLicense(int interval)
        {
            if (LicenseTimeout)
            {
                return false;
            }
            LicenseCTimer += interval;
            return true;
        }

        /// <summary>
        /// Reuses an existing KeyComm by testing it, or creates one and searches, and searches once
        /// more if nothing is found. Failure leaves licenseCode at 1 (no key) or 2 (no code);
        /// neither value passes LicenseReady.
        /// </summary>
        private static void checkLicenseThread()
        {
            if (LicenseKeyComm == null)
            {
                LicenseKeyComm = new KeyComm(null, 0);
                LicenseKeyComm.SearchKey();
            }
            else
            {
                LicenseKeyComm.TestKey();
            }
            if (!LicenseKeyComm.Found)
            {
                LicenseKeyComm.SearchKey();
            }
            if (!LicenseKeyComm.Found)
            {
                LicenseRecord("License not found!");
                LicenseKeyComm.ClosePort();
                licenseCode = 1;
            }
            else
            {
                LicenseKeyComm.makeLicenseCode();
                // A second makeLicenseCode call is made when the low bit of MakeRegTime is set.
                if ((LicenseKeyComm.MakeRegTime & 1) > 0L)
                {
                    LicenseKeyComm.makeLicenseCode();
                }
                if (LicenseKeyComm.LicenseCode == null)
                {
                    LicenseRecord("License failure!");
                    LicenseKeyComm.ClosePort();
                    licenseCode = 2;
                }
                else
                {
                    // Copies are passed, so the license check uses these arrays rather than
                    // KeyComm's own instances.
                    byte[] uid = (byte[]) LicenseKeyComm.RandUID.Clone();
                    byte[] ba = (byte[]) LicenseKeyComm.LicenseCode.Clone();
                    CheckLicense(ba, uid);
                    if (LicenseReady)
                    {
                        LicenseRecord("License Ok");
                    }
                    else
                    {
                        LicenseRecord("License not match!");
                    }
                    LicenseKeyComm.ClosePort();
                }
            }
        }

        /// <summary>
        /// With udpServer set to null, the next Send or BacnetPort assignment opens a fresh socket.
        /// </summary>
        public static void Close()
        {
            if (udpServer != null)
            {
                udpServer.Close();
            }
            clearObject();
            timer1.Enabled = false;
            udpServer = null;
        }

        public static void clearObject()
        {
            ListObjects.Clear();
        }

        /// <summary>
        /// Read completion matched by tag; entries marked as writes do not take the returned data.
        /// </summary>
        public static void gotValue(byte invoke_id, BACnetObject_Access_State status, BACnet_Property_Reference data, object Tag)
        {
            if ((Tag != null) && (Tag is BACnetObjectAccessData))
            {
                BACnetObjectAccessData data2 = (BACnetObjectAccessData) Tag;
                if (!data2.isWrite)
                {
                    data2.gotData(data);
                }
            }
        }

        public static void gotValue(byte invoke_id, BACnetObject_Access_State status, object Tag)
        {
            if (Tag != null)
            {
                if (Tag is BACnetObjectAccessData)
                {
                    BACnetObjectAccessData data = (BACnetObjectAccessData) Tag;
                    data.setState(status);
                }
                else if (Tag is BACnet_Atomic_Acess_File_Data)
                {
                    BACnet_Atomic_Acess_File_Data data2 = (BACnet_Atomic_Acess_File_Data) Tag;
                    data2.status = status;
                }
            }
        }

        /// <summary>
        /// The first ListObjects entry with this invoke ID gets the error. Only when none matches
        /// and a task is set is the transaction's tag looked up and marked Error.
        /// </summary>
        public static void gotValue(byte invoke_id, BACnetEnums.BACNET_ERROR_CLASS error_class, BACnetEnums.BACNET_ERROR_CODE error_code)
        {
            int num = ListObjects.Count;
            for (int i = 0; i < num; i++)
            {
                if (ListObjects[i].Invoke_Id == invoke_id)
                {
                    ListObjects[i].gotData(error_class, error_code);
                    return;
                }
            }
            if (task != null)
            {
                object obj2 = TransactionStateMachine.getTag(invoke_id);
                if (obj2 is BACnet_Atomic_Acess_File_Data)
                {
                    BACnet_Atomic_Acess_File_Data data = (BACnet_Atomic_Acess_File_Data) obj2;
                    data.status = BACnetObject_Access_State.Error;
                }
                else if (obj2 is BACnetObjectAccessData)
                {
                    BACnetObjectAccessData data2 = (BACnetObjectAccessData) obj2;
                    data2.setState(BACnetObject_Access_State.Error);
                    data2.gotData(error_class, error_code);
                }
            }
        }

        /// <summary>
        /// Updates only the first entry with the matching invoke ID; a null data updates the state
        /// alone.
        /// </summary>
        private static void gotValue(byte invoke_id, BACnetObject_Access_State status, BACnet_Property_Reference data)
        {
            int num = ListObjects.Count;
            for (int i = 0; i < num; i++)
            {
                if (ListObjects[i].Invoke_Id == invoke_id)
                {
                    ListObjects[i].setState(status);
                    if (data != null)
                    {
                        ListObjects[i].gotData(data);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Defaults: port 0xBAC0, local interval 100, external interval 200.
        /// </summary>
        public static void Init(uint deviceid)
        {
            Init(deviceid, 0xbac0, 100, 200);
        }

        public static void Init(uint deviceid, ushort UDP_Port, int LocalInterval, int ExternInterval)
        {
            bacnetPort = UDP_Port;
            myDevice = new device(deviceid);
            BACnetObjectNetwork.setIntervel(LocalInterval, ExternInterval);
            timer1.Enabled = true;
            timer1.Interval = 50;
            // Removing the handler before adding it keeps repeated Init calls from attaching
            // timer1_Tick more than once.
            timer1.Tick -= new EventHandler(BACnetObjectCenter.timer1_Tick);
            timer1.Tick += new EventHandler(BACnetObjectCenter.timer1_Tick);
            // Send creates the UDP server on demand, so the I-Am also opens the socket on
            // bacnetPort.
            sayIAm();
            TransactionStateMachine.Init();
            objutility.InitAV(0x40);
            objutility.InitBV(0x40);
            Address.Clear();
            clearObject();
        }

        private static void LicenseRecord(string msg)
        {
            BACnetMessageCenter.ShowMessage(msg);
        }

        public static void openBACnet()
        {
            // InterFaceName is set first so the socket that Init opens binds to the configured
            // interface; nothing is reinitialised while the socket is already open.
            InterFaceName = XmlData.Interface;
            if (!IsOpen)
            {
                Init(XmlData.DeviceInsatnce, XmlData.Port, 50, 200);
            }
        }

        /// <summary>
        /// Round-robin poll that makes Count+1 visits, starting after ObjectCheckCnt and wrapping
        /// to 0. For example, with Count 3 and ObjectCheckCnt -1 it visits indices 0, 1, 2 and 0.
        /// ObjectCheckCnt is set to the last entry whose NeedUpdate returned true, so the next tick
        /// resumes after it. With an empty list nothing is visited.
        /// </summary>
        private static void ObjectCheckSend(int ms)
        {
            int num = ListObjects.Count;
            int objectCheckCnt = ObjectCheckCnt;
            bool waittime = false;

            List<BACnetObjectAccessData> checkObjs = new List<BACnetObjectAccessData>();
            for (; num >= 0; num--)
            {
                objectCheckCnt++;
                if (objectCheckCnt >= ListObjects.Count)
                {
                    objectCheckCnt = 0;
                }
                if ((objectCheckCnt < ListObjects.Count) && ListObjects[objectCheckCnt].NeedUpdate(ms, ref checkObjs, ref waittime))
                {
                    ObjectCheckCnt = objectCheckCnt;
                }
            }
            if (checkObjs.Count > 0)
            {
                // All collected entries go into one transaction, and address binding uses the
                // first entry's device.
                TransactionStateMachine.tsm_set_confirmed_unsegmented_transaction(checkObjs);
                Address_Cache_Entry adr = Address.address_bind_request(checkObjs[0].Device_Id);
                BACnetObjectNetwork.SetTimer(adr);
            }
        }

        /// <summary>
        /// Discards only the first matching entry; instances above 0x3fffff are ignored.
        /// </summary>
        private static void ReleaseObjectProperty(uint DeviceInstance, BACnetEnums.BACNET_OBJECT_TYPE obj, uint inst, BACnetEnums.BACNET_PROPERTY_ID property, uint arrayindex)
        {
            if ((DeviceInstance <= 0x3fffff) && (inst <= 0x3fffff))
            {
                int num2 = ListObjects.Count;
                for (int i = 0; i < num2; i++)
                {
                    if (ListObjects[i].isEquals(DeviceInstance, obj, inst, property, arrayindex))
                    {
                        ListObjects[i].Discard();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Uses only the first entry of listOfProperties, so the list must not be empty; the same
        /// holds for the public read and write overloads.
        /// </summary>
        public static void ReleaseObjectProperty(uint DeviceInstance, BACnet_Read_Access_Data objData)
        {
            ReleaseObjectProperty(DeviceInstance, objData.object_type, objData.object_instance, objData.listOfProperties[0].propertyIdentifier, objData.listOfProperties[0].propertyArrayIndex);
        }

        /// <summary>
        /// Null or invalid transactions are skipped. A broadcast destination address selects the
        /// broadcast BVLC function, and the frame goes to the destination's MAC as an IP address on
        /// bacnetPort.
        /// </summary>
        public static void Send(BACnet_TSM_Data TSM)
        {
            if ((TSM != null) && TSM.isValid)
            {
                NPDU npdu = new NPDU(TSM.dest.address, true);
                npdu.Apdu = TSM.apdu;
                BVLC bvlc = new BVLC(npdu);
                BACnetEnums.BACNET_BVLC_FUNCTION bvlc_fn = ((TSM.dest.address != null) && TSM.dest.address.isBroadcast) ? BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU : BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_UNICAST_NPDU;
                byte[] frame = bvlc.Encode(bvlc_fn);
                Send(frame, ((IPAddress) TSM.dest.FromMAC));
            }
        }

        public static void Send(byte[] message)
        {
            // A null, faulted or errored server is replaced; if the new one is also faulted, the
            // message is dropped without notice.
            if (((udpServer == null) || udpServer.Fault) || udpServer.HadError)
            {
                udpServer = new UDP_Server(bacnetPort, InterFaceName);
            }
            if (!udpServer.Fault && !udpServer.HadError)
            {
                udpServer.Send(message);
            }
        }

        public static void Send(byte[] message, IPAddress ip)
        {
            if (((udpServer == null) || udpServer.Fault) || udpServer.HadError)
            {
                udpServer = new UDP_Server(bacnetPort, InterFaceName);
            }
            if (!udpServer.Fault && !udpServer.HadError)
            {
                IPEndPoint remoteEP = new IPEndPoint(ip, bacnetPort);
                udpServer.Send(message, remoteEP);
            }
        }

        /// <summary>
        /// The JSON must map onto vendorClass. Fields are applied only when myDevice exists,
        /// vendorId is non-zero and key equals the fixed constant.
        /// </summary>
        public static void SetAppCustomMsg(string code)
        {
            vendorClass class2 = JsonConvert.DeserializeObject<vendorClass>(code);
            if (((myDevice != null) && (class2.vendorId != 0)) && (class2.key == 0x33c3af7))
            {
                myDevice.SetSoftwareVersion(class2.AppRevision);
                myDevice.SetVendorID(class2.vendorId);
                myDevice.SetVendorName(class2.vendorName);
                myDevice.SetObjectName(class2.objName);
                myDevice.SetModelName(class2.modelName);
            }
        }

        public static void SetFirmwareRevision(string AppRevision)
        {
            if (myDevice != null)
            {
                myDevice.SetFirmwareVersion(AppRevision);
            }
        }

        private static void sayIAm()
        {
            // An empty device address is used together with the broadcast BVLC function.
            NPDU npdu = new NPDU(new BACnet_Device_Address());
            npdu.Apdu = new IAmRequest();
            BVLC bvlc = new BVLC(npdu);
            byte[] frame = bvlc.Encode(BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU);
            Send(frame);
        }

        public static void TimeSync()
        {
            BacnetPDU apdu = new timesync();
            BACnet_Device_Address address = new BACnet_Device_Address();
            NPDU npdu = new NPDU(address);
            npdu.Apdu = apdu;
            BVLC bvlc = new BVLC(npdu);
            byte[] frame = bvlc.Encode(BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU);
            Send(frame);
        }

        /// <summary>
        /// Runs every tick but acts only when the wall-clock minute changes. For example, with
        /// timeSync 5 the broadcast goes out on every fifth minute change after MinCnt is reloaded.
        /// </summary>
        private static void SyncTimeCheck()
        {
            if (timeSync != 0)
            {
                if (preMin != DateTime.Now.Minute)
                {
                    preMin = (byte) DateTime.Now.Minute;
                    if (MinCnt > 0)
                    {
                        MinCnt--;
                    }
                    if (MinCnt == 0)
                    {
                        TimeSync();
                        MinCnt = timeSync;
                    }
                }
            }
        }

        /// <summary>
        /// Nothing runs once the license has timed out. While a task is busy, the tick runs at 10
        /// ms and drives the task; otherwise it polls cached objects at 50 ms. The shared timers
        /// then receive the interval that is now in effect.
        /// </summary>
        private static void timer1_Tick(object sender, EventArgs e)
        {
            if (checkLicense(timer1.Interval))
            {
                Address.CheckToAskWhoIs(timer1.Interval);
                if ((task != null) && !task.Idle)
                {
                    if (timer1.Interval != 10)
                    {
                        timer1.Interval = 10;
                    }
                    task.TimerCheck(timer1.Interval);
                }
                else
                {
                    if (timer1.Interval != 50)
                    {
                        timer1.Interval = 50;
                    }
                    ObjectCheckSend(timer1.Interval);
                }
                TransactionStateMachine.tsm_timer_milliseconds(timer1.Interval);
                BACnetObjectNetwork.TimerCheck(timer1.Interval);
                SyncTimeCheck();
            }
        }

        public static void Update(object obj)
        {
            // Updates reach the task only while it exists and has not timed out.
            if ((task != null) && !task.Timeout)
            {
                task.Update(obj);
            }
        }

        public static int BacnetPort
        {
            get
            {
                return bacnetPort;
            }
            // Assigning the port closes any existing socket and opens a new one on the new port at
            // once.
            set
            {
                bacnetPort = value;
                if (udpServer == null)
                {
                    udpServer = new UDP_Server(bacnetPort, InterFaceName);
                }
                else
                {
                    udpServer.Close();
                    udpServer = new UDP_Server(bacnetPort, InterFaceName);
                }
            }
        }

        public static uint CurrentDevice
        {
            // Values below the limit enable single-device mode: reads of other devices then return
            // "*Unknow device" unless licensed, and writes to them fail. Larger values turn the
            // mode off and leave currentDevice unchanged.
            set
            {
                if (value < 0x4194303)
                {
                    SingleDevice = true;
                    currentDevice = value;
                }
                else
                {
                    SingleDevice = false;
                }
            }
        }

        public static bool IsOpen
        {
            get
            {
                if (udpServer == null)
                {
                    return false;
                }
                return udpServer.IsOpen;
            }
        }

        public static string FaultMessage
        {
            get
            {
                if (udpServer == null)
                {
                    return "Null";
                }
                return udpServer.FaultMessage;
            }
        }

        public static uint SyncTime
        {
            // Aligns the first sync to a multiple of the period. For example, value 15 at minute
            // 07 gives MinCnt = 15 - 7 = 8, so the eighth minute change, at minute 15, triggers
            // it. A running countdown larger than the new period is shortened to it.
            set
            {
                timeSync = value;
                if (value != 0)
                {
                    if (MinCnt == 0)
                    {
                        preMin = (byte) DateTime.Now.Minute;
                        MinCnt = value - (preMin % value);
                    }
                    else if (MinCnt > value)
                    {
                        MinCnt = value;
                    }
                }
            }
        }

        public static int OBJ_Live_TIME
        {
            get
            {
                return obj_Live_TIME;
            }
        }

        public static bool isEditMode
        {
            set
            {
                if (value)
                {
                    obj_Live_TIME = 0x5dc;
                }
                else
                {
                    obj_Live_TIME = 0x7530;
                }
            }
        }

        public static int ObjectNb
        {
            get
            {
                return ListObjects.Count;
            }
        }

        public static IPAddress myIPAddress
        {
            get
            {
                // Requires udpServer to exist; before the first Send or Init it is null.
                return udpServer.myIP;
            }
        }

        private static bool LicenseReady
        {
            get
            {
                // Only the upper 16 bits are compared with a fixed tag; the low 16 bits are
                // ignored.
                return ((licenseCode & 0xffff0000) == 0x52470000);
            }
        }

        /// <summary>
        /// Never true in single-device mode or with a valid license. Otherwise it becomes true once
        /// LicenseCTimer reaches 0x6ddd00 (7,200,000) ms of counted ticks.
        /// </summary>
        public static bool LicenseTimeout
        {
            get
            {
                if (SingleDevice)
                {
                    return false;
                }
                if (LicenseReady)
                {
                    return false;
                }
                return (LicenseCTimer >= 0x6ddd00);
            }
        }

        public static string TaskName
        {
            get
            {
                if (task == null)
                {
                    return "None";
                }
                return task.Name;
            }
        }

        public static bool UDP_Fault
        {
            get
            {
                if (udpServer == null)
                {
                    return false;
                }
                return udpServer.Fault;
            }
        }

        public static TaskBase Task
        {
            set
            {
                // The previous task is closed before it is replaced; assigning null just closes
                // the current one.
                if (task != null)
                {
                    task.Close();
                }
                task = value;
            }
        }

        /// <summary>
        /// Results starting with '*' are status text rather than property values. The license
        /// timeout is checked first, then the single-device limit, then the instance range. An
        /// unknown key creates a cache entry for the timer to poll and returns "*Waiting".
        /// </summary>
        private static string ReadObjectProperty(uint DeviceInstance, BACnetEnums.BACNET_OBJECT_TYPE obj, uint inst, BACnetEnums.BACNET_PROPERTY_ID property, uint arrayindex)
        {
            if (LicenseTimeout)
            {
                return "*License timeout";
            }
            if (SingleDevice && (DeviceInstance != currentDevice) && !LicenseReady)
            {
                return "*Unknow device";
            }
            if ((DeviceInstance <= 0x3fffff) && (inst <= 0x3fffff))
            {
                int count = ListObjects.Count;
                for (int i = 0; i < count; i++)
                {
                    if (ListObjects[i].isEquals(DeviceInstance, obj, inst, property, arrayindex))
                    {
                        return ListObjects[i].Value;
                    }
                }
                BACnetObjectAccessData item = new BACnetObjectAccessData(DeviceInstance, obj, inst, property, arrayindex);
                ListObjects.Add(item);
                return ("*" + BACnetObject_Access_State.Waiting.ToString());
            }
            return "*Fault";
        }

        private static string ReadObjectProperty(uint DeviceInstance, BACnetEnums.BACNET_OBJECT_TYPE obj, uint inst, BACnetEnums.BACNET_PROPERTY_ID property)
        {
            // uint.MaxValue marks "no array index", the same value that WriteObjectProperty tests.
            return ReadObjectProperty(DeviceInstance, obj, inst, property, uint.MaxValue);
        }

        public static string ReadObjectProperty(uint DeviceInstance, BACnet_Read_Access_Data objData)
        {
            return ReadObjectProperty(DeviceInstance, objData.object_type, objData.object_instance, objData.listOfProperties[0].propertyIdentifier, objData.listOfProperties[0].propertyArrayIndex);
        }

        public static bool WriteObjectProperty(uint DeviceInstance, BACnet_Read_Access_Data objData, string value)
        {
            return WriteObjectProperty(DeviceInstance, objData.object_type, objData.object_instance, objData.listOfProperties[0].propertyIdentifier, objData.listOfProperties[0].propertyArrayIndex, value);
        }

        private static bool WriteObjectProperty(uint DeviceInstance, BACnetEnums.BACNET_OBJECT_TYPE obj, uint inst, BACnetEnums.BACNET_PROPERTY_ID property, uint arrayindex, string value)
        {
            // Present-value writes that carry an array index are redirected to the priority array
            // before the cache lookup.
            if ((property == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE) && (arrayindex != uint.MaxValue))
            {
                property = BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY;
            }
            // Unlike the read path, a valid license does not lift the single-device restriction
            // here.
            if (SingleDevice && (DeviceInstance != currentDevice))
            {
                return false;
            }
            if ((DeviceInstance <= 0x3fffff) && (inst <= 0x3fffff))
            {
                int count = ListObjects.Count;
                for (int i = 0; i < count; i++)
                {
                    if (ListObjects[i].isEquals(DeviceInstance, obj, inst, property, arrayindex))
                    {
                        ListObjects[i].Value = value;
                        return true;
                    }
                }
                BACnetObjectAccessData item = new BACnetObjectAccessData(DeviceInstance, obj, inst, property, arrayindex);
                ListObjects.Add(item);
                item.Value = value;
                // A new entry is cached even when it reports a fault; only the return value
                // reflects that.
                return !item.isFault;
            }
            return false;
        }

        /// <summary>
        /// Parses pairs of hex digits. For example, "0A1B" with length 2 gives {0x0A, 0x1B}. A
        /// wrong length or any non-hex pair returns null.
        /// </summary>
        private static byte[] getBytes(string code, int length)
        {
            code = code.Trim();
            if (code.Length != (length * 2))
            {
                return null;
            }
            byte[] buffer = new byte[length];
            for (int i = 0; i < length; i++)
            {
                string s = code.Substring(i * 2, 2);
                try
                {
                    buffer[i] = Convert.ToByte(s, 0x10);
                }
                catch
                {
                    return null;
                }
            }
            return buffer;
        }

        /// <summary>
        /// Target type for the JSON in SetAppCustomMsg; field names are the JSON keys.
        /// </summary>
        private class vendorClass
        {
            public string AppRevision = "";
            public uint key;
            public string objName = "";
            public ushort vendorId;
            public string vendorName = "";
            public string modelName = "";
        }

        /// <summary>
        /// Milliseconds of ticks counted toward LicenseTimeout.
        /// </summary>
        private static int LicenseCTimer = 0;
        /// <summary>
        /// 0 until checked; 1 means no key found and 2 means no license code.
        /// </summary>
        private static uint licenseCode = 0;
        public static KeyComm LicenseKeyComm;
        public static string InterFaceName = "";
        private static bool SingleDevice = false;
        private static uint currentDevice = 0;

        private static byte preMin = 0;
        /// <summary>
        /// Starts at -1 so the first poll begins at index 0.
        /// </summary>
        private static int ObjectCheckCnt = -1;
        /// <summary>
        /// While it is non-idle, the timer drives it instead of object polling.
        /// </summary>
        private static TaskBase task = null;
    }
}
