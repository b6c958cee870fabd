/*
 * Keeps a static cache of known BACnet devices keyed by device instance, plus a list of devices
 * whose address is still unknown and must be asked for with Who-Is. address_bind_request refreshes
 * a cached entry or queues the id for Who-Is; address_add inserts or updates entries when device
 * data arrives and takes the id off the Who-Is list. A periodic caller runs CheckToAskWhoIs with
 * the elapsed milliseconds, which sends at most one directed Who-Is per call and re-queues cached
 * devices whose entries say they need refreshing. Writes lock Address_Cache for both dictionaries,
 * while many reads run unlocked inside try/catch, so a read that collides with a change returns a
 * default and is retried on a later pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TalsaVia;

namespace TalsaVia
{
    public static class Address
    {
        /// <summary>
        /// Keyed by device instance. The lock on this dictionary also guards writes to
        /// NeedAskWhoIsAddr.
        /// </summary>
        private static Dictionary<uint, Address_Cache_Entry> Address_Cache = new Dictionary<uint, Address_Cache_Entry>();
        /// <summary>
        /// Holds devices waiting for a Who-Is answer. An id stays here until address_add registers
        /// it, and its retry count decides isTimeout.
        /// </summary>
        public static Dictionary<uint, whoisDev> NeedAskWhoIsAddr = new Dictionary<uint, whoisDev>();

        /// <summary>
        /// A new record has timer 0, so it is asked at the next CheckToAskWhoIs. Each ask re-arms
        /// 5000 ms and counts one retry; after two asks isTimeout is true, and the count stops at
        /// 100 so the byte never wraps.
        /// </summary>
        public class whoisDev
        {
            private int timer;
            private uint devid;
            private byte RetryCnt;
            public UInt32 Device_Id
            {
                get
                {
                    return devid;
                }
            }
            public bool isTimeout
            {
                get
                {
                    return RetryCnt >= 2;
                }
            }
            public whoisDev(UInt32 id)
            {
                devid = id;
            }
            public void TimeSub(int ms)
            {
                if (timer > ms)
                    timer -= ms;
                else
                    timer = 0;
            }
            public void SetReAsk()
            {
                timer = 5000;
                if (RetryCnt < 100) RetryCnt++;
            }
            public bool needAsk
            {
                get
                {
                    return (timer == 0);
                }
            }
        };
        /// <summary>
        /// Forgets every device and every pending Who-Is, so all devices must be discovered again.
        /// </summary>
        public static void Clear()
        {
            lock (Address_Cache) Address_Cache.Clear();
            lock (Address_Cache) NeedAskWhoIsAddr.Clear();
        }
        /// <summary>
        /// True only after two unanswered Who-Is requests. An id that is not pending reports false,
        /// whether or not it is cached.
        /// </summary>
        public static bool isTimeout(uint device_id)
        {
            try
            {
                if (NeedAskWhoIsAddr.ContainsKey(device_id))
                    return NeedAskWhoIsAddr[device_id].isTimeout;
            }
            catch
            {
            }
            return false;
        }
        public static void address_remove_device(uint device_id)
        {
            try
            {
                if (Address_Cache.ContainsKey(device_id))
                {
                    lock (Address_Cache) Address_Cache.Remove(device_id);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Puts a cached device back on the Who-Is list so its address is asked again. Ids not in
        /// the cache, or already pending, are left alone.
        /// </summary>
        public static void Timeout(Address_Cache_Entry addr)
        {
            if (Address_Cache.ContainsKey(addr.DeviceInstance))
            {
                try
                {
                    if (NeedAskWhoIsAddr.ContainsKey(addr.DeviceInstance) == false)
                        lock (Address_Cache) NeedAskWhoIsAddr.Add(addr.DeviceInstance, new whoisDev(addr.DeviceInstance));
                }
                catch
                {
                    //变更时被读取崩溃 什么都不做，等下次
                }
            }
        }
        /// <summary>
        /// The keys are copied first, so the loop does not walk the live dictionary. If the copy
        /// collides with a change, this pass returns an empty list.
        /// </summary>
        public static List<UInt32> AllDevices
        {
            get
            {
                List<uint> ret = new List<uint>();
                uint[] keys;
                try
                {
                    keys = Address_Cache.Keys.ToArray();
                }
                catch
                {
                    return ret;     // 收到 I-Am 時正在變更, 下次再檢查
                }
                foreach (uint all in keys)
                {
                    try
                    {
                        if (Address_Cache[all] != null)
                        {
                            ret.Add(all);
                        }
                    }
                    catch
                    {
                        //变更时被读取崩溃 什么都不做，等下次
                    }
                }
                return ret;
            }
        }
        /// <summary>
        /// The list box is rebuilt only when the device count differs from the item count, so a
        /// changed entry with the same count is not redrawn.
        /// </summary>
        public static void showDevices(ListBox lsb)
        {
            List<UInt32> allDevs = AllDevices;
            if (allDevs.Count != lsb.Items.Count)
            {
                lsb.Items.Clear();
                foreach (uint key in allDevs)
                {
                    try
                    {
                        lsb.Items.Add(Address_Cache[key].shortMessage);
                    }
                    catch
                    {
                        //变更时被读取崩溃 什么都不做，等下次
                    }
                }
            }
        }
        public static string DeviceNetworkMessage(UInt32 key)
        {
            try
            {
                if (Address_Cache.ContainsKey(key) == false)
                    return "unknow";
                return Address_Cache[key].shortMessage;
            }
            catch
            {
                //变更时被读取崩溃 什么都不做，等下次
            }
            return "unknow";
        }
        /// <summary>
        /// Ids are added as strings and never removed, so devices dropped from the cache remain in
        /// the combo box.
        /// </summary>
        public static void updateDevices(ToolStripComboBox tscb)
        {
            List<UInt32> allDevs = AllDevices;
            foreach (uint key in allDevs)
            {
                try
                {
                    if (tscb.Items.Contains(key.ToString()) == false)
                    {
                        tscb.Items.Add(key.ToString());
                    }
                }
                catch
                {
                    //变更时被读取崩溃 什么都不做，等下次
                }
            }

        }
        public static Address_Cache_Entry address_get_by_device(UInt32 device_id)
        {
            try
            {
                if (Address_Cache.ContainsKey(device_id))
                {
                    return Address_Cache[device_id];
                }
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Ids 0 through 4194302 pass; 4194303 and above are rejected by address_bind_request and
        /// the general address_add.
        /// </summary>
        public static bool isValidDeviceId(uint device_id)
        {
            return device_id < 4194303;
        }
        public static bool isRegisteredDevice(uint device_id)
        {
            return Address_Cache.ContainsKey(device_id);
        }
        /// <summary>
        /// This also queues an uncached id for Who-Is through address_bind_request, and it returns
        /// false until the device is known.
        /// </summary>
        public static bool isCanBeRPMDevice(uint device_id)
        {
            Address_Cache_Entry addr = address_bind_request(device_id);
            if (addr != null)
            {
                return addr.supportRPM;
            }
            return false;
        }
        /// <summary>
        /// Sets how many properties NeedUpdate may put in one multi-property read, stepping with
        /// the device's maximum APDU length. For example, 480 gives 10, and the 1400 used by
        /// address_add(devInst, ipAddr) gives 20; an unknown device gives 0.
        /// </summary>
        public static int supportRPM_Nb(uint device_id)
        {
            Address_Cache_Entry addr = address_bind_request(device_id);
            if (addr == null)
                return 0;
            if (addr.max_apdu < 150)
                return 3;
            if (addr.max_apdu < 300)
                return 6;
            if (addr.max_apdu < 502)
                return 10;
            if (addr.max_apdu < 1002)
                return 16;
            return 20;
        }
        private static void WhoIsRemoveDev(UInt32 device_id)
        {
            try
            {
                if (NeedAskWhoIsAddr.ContainsKey(device_id))
                {
                    lock (Address_Cache) NeedAskWhoIsAddr.Remove(device_id);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// After this, isCanBeRPMDevice is false for the device, so NeedUpdate sends each of its
        /// properties alone.
        /// </summary>
        public static void setUnspportRPM(uint device_id)
        {
            Address_Cache_Entry device = address_bind_request(device_id);
            if (device != null)
            {
                device.supportRPM = false;
            }
        }

        /// <summary>
        /// Registers a device by IP with vendor 0, max APDU 1400 and no BACnet address.
        /// </summary>
        public static Address_Cache_Entry address_add(UInt32 devInst, IPAddress ipAddr)
        {
            return address_add(devInst, 0, 1400, null, ipAddr);
        }
        /// <summary>
        /// Takes vendor and max APDU from the device record but always uses the local IP from
        /// BACnetObjectCenter as the source. This overload neither checks the id range nor removes
        /// the id from the Who-Is list.
        /// </summary>
        public static Address_Cache_Entry address_add(device theDevice)
        {
            Address_Cache_Entry addr = address_get_by_device(theDevice.DeviceInstance);
            try
            {

                if (addr != null)
                {
                    addr.Update(theDevice.VendorID, (ushort)theDevice.MAX_APDU, null, BACnetObjectCenter.myIPAddress);
                }
                else
                {
                    addr = new Address_Cache_Entry(theDevice.VendorID, (ushort)theDevice.MAX_APDU, null, theDevice.DeviceInstance, BACnetObjectCenter.myIPAddress);
                    lock (Address_Cache) Address_Cache.Add(theDevice.DeviceInstance, addr);
                }
            }
            catch
            {
            }
            return addr;
        }
        /// <summary>
        /// When the device is new, the given object itself becomes the cached entry. Otherwise the
        /// existing entry is updated from it and returned.
        /// </summary>
        public static Address_Cache_Entry address_add(Address_Cache_Entry ace)
        {
            if (ace != null)
            {
                Address_Cache_Entry addr = address_get_by_device(ace.DeviceInstance);
                if (addr != null)
                {
                    addr.Update(ace.VendorID, ace.max_apdu, ace.address, ace.FromMAC);
                    return addr;
                }
                else
                {
                    lock (Address_Cache) Address_Cache.Add(ace.DeviceInstance, ace);
                    return ace;
                }
            }
            return null;
        }

        /// <summary>
        /// Out-of-range ids and any exception return null. After an insert or update, the id leaves
        /// the Who-Is list, which ends its retries and clears its timeout.
        /// </summary>
        public static Address_Cache_Entry address_add(
            UInt32 device_id, /* and insert when it's new */
            ushort venderid,
            ushort max_apdu,
            BACnet_Device_Address src,
            object fromMAC)
        {
            try
            {
                if (isValidDeviceId(device_id))
                {
                    Address_Cache_Entry addr = address_get_by_device(device_id);

                    if (addr != null)
                    {
                        addr.Update(venderid, max_apdu, src, fromMAC);
                    }
                    else
                    {
                        addr = new Address_Cache_Entry(venderid, max_apdu, src, device_id, fromMAC);
                        lock (Address_Cache) Address_Cache.Add(device_id, addr);
                    }
                    WhoIsRemoveDev(device_id);
                    return addr;
                }
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Every lookup of a cached device calls Touch. An unknown but valid id is queued for
        /// Who-Is and null is returned, so callers try again on a later pass.
        /// </summary>
        public static Address_Cache_Entry address_bind_request(UInt32 device_id)
        {
            if (isValidDeviceId(device_id) == false)
                return null;
            Address_Cache_Entry addr = address_get_by_device(device_id);
            if (addr != null)
            {
                addr.Touch();  /* Update last time used */
                return addr;
            }
            try
            {
                if (NeedAskWhoIsAddr.ContainsKey(device_id) == false)
                    lock (Address_Cache) NeedAskWhoIsAddr.Add(device_id, new whoisDev(device_id));
            }
            catch
            {
                //变更时被读取崩溃 什么都不做，等下次
            }
            return null;
        }

        private static void Send(byte[] message)
        {
            BACnetObjectCenter.Send(message);
        }
        /// <summary>
        /// Sends a Who-Is with no range as an original broadcast, so any device may answer.
        /// </summary>
        public static void AskWhoIs()
        {
            NPDU npdu = new NPDU(new BACnet_Device_Address());
            whois who = new whois();
            npdu.Apdu = who;
            BVLC bvlc = new BVLC(npdu);
            byte[] message = bvlc.Encode(BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU);
            Send(message);
        }
        /// <summary>
        /// Low and high limits are the same instance, so the request addresses only that device.
        /// </summary>
        public static void AskWhoIs(UInt32 DeviceInstance)
        {
            NPDU npdu = new NPDU(new BACnet_Device_Address());
            whois who = new whois(DeviceInstance, DeviceInstance);
            npdu.Apdu = who;
            BVLC bvlc = new BVLC(npdu);
            byte[] message = bvlc.Encode(BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU);
            Send(message);
        }
        public static void AskWhoIs(UInt32 DeviceInstance1, UInt32 DeviceInstance2)
        {
            NPDU npdu = new NPDU(new BACnet_Device_Address());
            whois who = new whois(DeviceInstance1, DeviceInstance2);
            npdu.Apdu = who;
            BVLC bvlc = new BVLC(npdu);
            byte[] message = bvlc.Encode(BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU);
            Send(message);
        }
        /// <summary>
        /// need starts at uint.MaxValue, which means no device has been chosen yet. Timers of all
        /// pending records are decreased each call.
        /// </summary>
        public static void CheckToAskWhoIs(int ms)
        {
            uint need = uint.MaxValue;
            uint[] cache;
            try
            {
                cache = NeedAskWhoIsAddr.Keys.ToArray();
            }
            catch
            {
                return;     // 收到 I-Am 時正在變更, 下次再檢查
            }
            foreach (uint key in cache)
            {
                if (NeedAskWhoIsAddr.ContainsKey(key))
                {
                    try
                    {
                        NeedAskWhoIsAddr[key].TimeSub(ms);
                        // Only the first due record is picked and re-armed to 5000 ms, so at most
                        // one Who-Is goes out per call. Other due records keep timer 0 and are
                        // picked on later calls.
                        if (need > 4194303u && NeedAskWhoIsAddr[key].needAsk)
                        {
                            need = NeedAskWhoIsAddr[key].Device_Id;
                            NeedAskWhoIsAddr[key].SetReAsk();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            if (need < 4194303u)
            {
                AskWhoIs(need);
            }

            // Second pass: cached devices whose entry reports NeedUpdate for the elapsed time are
            // put on the Who-Is list and asked on later calls.
            foreach (uint key in AllDevices)
            {
                if (Address_Cache.ContainsKey(key))
                {
                    try
                    {
                        if (Address_Cache[key].NeedUpdate((uint)ms))
                        {
                            if (NeedAskWhoIsAddr.ContainsKey(key) == false)
                                lock (Address_Cache) NeedAskWhoIsAddr.Add(key, new whoisDev(key));
                        }
                    }
                    catch
                    {
                        //变更时被读取崩溃 什么都不做，等下次
                    }
                }
            }
        }
    }
}
