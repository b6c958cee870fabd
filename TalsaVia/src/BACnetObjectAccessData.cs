/*
 * Tracks one BACnet property of one object on one remote device as a small state machine, holding
 * its last encoded value and the timers that decide when it is read or written again. Reading
 * Value marks the entry as wanted and returns decoded data or a "*"-prefixed status text;
 * assigning Value encodes the text and, if it differs, switches the entry to Writing. A periodic
 * caller passes elapsed milliseconds to NeedUpdate, which counts down the live and update timers
 * and adds due entries to a shared batch list, grouping entries of one device up to a size limit
 * for multi-property reads. Replies come back through gotData, which stores data or error codes
 * and moves the state to Ready or Error through setState, while reachability comes from the static
 * Address cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalsaVia
{
    public class BACnetObjectAccessData
    {
        private const int OBJ_Update_Timeout = 30000;  //disactive ntwork time ,remove it 
        /// <summary>
        /// This is the retry interval for anything not Ready. setState uses it for every state
        /// other than Ready, the Value setter uses it when encoding is refused, and NeedUpdate uses
        /// it after a write is queued.
        /// </summary>
        private const int OBJ_Update_Status = 5000; //refresh status
        /// <summary>
        /// A write gets 300 ms, which is already below the half-period threshold of 400 or 1000 in
        /// NeedUpdate. The write becomes eligible at once and opens a batch when the 300 ms run
        /// out.
        /// </summary>
        private const int OBJ_Update_Write = 300; // must active ,priority is high than need but not active device ,so it can loop write
        /// <summary>
        /// Every Value read or assignment restarts this live time. When it runs out, NeedUpdate
        /// drops the entry to Idle, so a value nobody asks for stops being polled.
        /// </summary>
        private int OBJ_Live_TIME { get { return BACnetObjectCenter.OBJ_Live_TIME; } }  //BACnet Object Read Or Write from Now Time
        /// <summary>
        /// The refresh period is 800 ms when a cached device entry exists but has a null address.
        /// Otherwise it is 2000 ms, including before ObjDev has been bound by isActiveDevice or
        /// NeedUpdate.
        /// </summary>
        private int OBJ_Update_TIME
        {
            get
            {
                if (ObjDev != null && ObjDev.address == null)
                    return 800;
                return 2000;
            }
        }
        private uint DeviceId;
        private BACnet_Read_Access_Data objData;
        public BACnet_Read_Access_Data ObjData { get { return objData; } }
        private Address_Cache_Entry ObjDev;
        private int TimeToLive;
        private BACnetObject_Access_State status = BACnetObject_Access_State.Idle;
        /// <summary>
        /// The starting 600 ms is below half of either refresh period. Once a first Value read
        /// moves the entry out of Idle, it becomes eligible at once and opens a batch after 600 ms.
        /// </summary>
        private int TimeToUpdate = 600;
        /// <summary>
        /// A nonzero value marks an outstanding request (inTSM). setState clears it, and while it
        /// is set NeedUpdate will not let this entry join a batch opened by another entry.
        /// </summary>
        private byte invoke_id;
        public byte Invoke_Id
        {
            get { return invoke_id; }
            set { invoke_id = value; }
        }
        public uint Device_Id { get { return DeviceId; } }
        /// <summary>
        /// Binding here queues an unknown device for Who-Is right away. For device objects the
        /// instance is forced to the device id, so the object identifier always names the device
        /// being addressed.
        /// </summary>
        public BACnetObjectAccessData(UInt32 device_id, BACnetEnums.BACNET_OBJECT_TYPE obj, UInt32 inst, BACnetEnums.BACNET_PROPERTY_ID property)
        {
            DeviceId = device_id;
            Address.address_bind_request(device_id);
            if (obj == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE)
                inst = DeviceId;
            objData = new BACnet_Read_Access_Data(obj, inst, property);
        }
        /// <summary>
        /// Same as the four-argument constructor, but it stores an explicit array index. Priority
        /// later uses that index as the write priority when it lies in 1..16.
        /// </summary>
        public BACnetObjectAccessData(UInt32 device_id, BACnetEnums.BACNET_OBJECT_TYPE obj, UInt32 inst, BACnetEnums.BACNET_PROPERTY_ID property, UInt32 array_id)
        {
            DeviceId = device_id;
            Address.address_bind_request(device_id);
            if (obj == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE)
                inst = DeviceId;
            objData = new BACnet_Read_Access_Data(obj, inst, property, array_id);
        }

        /// <summary>
        /// For a write, a Priority_Array entry is sent as Present_Value, and Priority supplies its
        /// stored index as the command priority.
        /// </summary>
        public BACnetEnums.BACNET_PROPERTY_ID Property(bool for_Write)
        {
            if (objData.listOfProperties.Count < 0)
                objData.listOfProperties.Add(new BACnet_Property_Reference());
            if (for_Write && objData.listOfProperties[0].propertyIdentifier == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY)
                return BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE;
            return objData.listOfProperties[0].propertyIdentifier;
        }
        /// <summary>
        /// Present_Value is always requested as the whole property (BACNET_ARRAY_ALL), whatever
        /// index was stored. Other properties use their stored index.
        /// </summary>
        public UInt32 ArrayIndex(bool for_Write)
        {
            if (objData.listOfProperties[0].propertyIdentifier == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE)
                return BACnetConst.BACNET_ARRAY_ALL;
            return objData.listOfProperties[0].propertyArrayIndex;
        }
        /// <summary>
        /// Only writes to Present_Value or Priority_Array carry a priority, taken from the stored
        /// index when it is in 1..16. For example, index 8 gives priority 8, while 0 or
        /// BACNET_ARRAY_ALL gives BACNET_NO_PRIORITY. Reads always get BACNET_NO_PRIORITY.
        /// </summary>
        public byte Priority(bool for_Write)
        {
            if (for_Write)
            {
                if (objData.listOfProperties[0].propertyIdentifier == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE
                    || objData.listOfProperties[0].propertyIdentifier == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRIORITY_ARRAY)
                {
                    if (objData.listOfProperties[0].propertyArrayIndex >= BACnetConst.BACNET_MIN_PRIORITY
                       && objData.listOfProperties[0].propertyArrayIndex <= BACnetConst.BACNET_MAX_PRIORITY)
                        return (byte)objData.listOfProperties[0].propertyArrayIndex;
                    return BACnetConst.BACNET_NO_PRIORITY;
                }
                return BACnetConst.BACNET_NO_PRIORITY;
            }
            return BACnetConst.BACNET_NO_PRIORITY;
        }
        public byte[] application_data { get { return objData.listOfProperties[0].application_data; } }
        public UInt32 Object_instance { get { return objData.object_instance; } }
        public BACnetEnums.BACNET_OBJECT_TYPE Object_type { get { return objData.object_type; } }
        /// <summary>
        /// Returns the entry to Idle with no live time, so NeedUpdate skips it until Value is used
        /// again. The update countdown restarts at a full period.
        /// </summary>
        public void Discard()
        {
            status = BACnetObject_Access_State.Idle;
            TimeToLive = 0;
            TimeToUpdate = OBJ_Update_TIME;
        }
        public bool Ready { get { return status == BACnetObject_Access_State.Ready; } }
        public bool isFault { get { return status == BACnetObject_Access_State.Unsupported; } }
        /// <summary>
        /// isError covers both a text the encoder refused (Unsupported) and an error reply, while
        /// isFault covers only the refused case.
        /// </summary>
        public bool isError { get { return status == BACnetObject_Access_State.Unsupported || status == BACnetObject_Access_State.Error; } }
        public bool isTimeout { get { return status == BACnetObject_Access_State.Timeout; } }
        public bool isWrite { get { return status == BACnetObject_Access_State.Writing; } }
        public BACnetObject_Access_State Status { get { return status; } }
        /// <summary>
        /// Clearing Invoke_Id ends the outstanding request so the entry can join batches again.
        /// Ready then waits a full refresh period; every other state waits the 5 s status interval.
        /// </summary>
        public void setState(BACnetObject_Access_State boaStatus)
        {
            status = boaStatus;
            Invoke_Id = 0;
            if (status == BACnetObject_Access_State.Ready)
                TimeToUpdate = OBJ_Update_TIME;
            else
                TimeToUpdate = OBJ_Update_Status;
        }
        private bool inTSM
        {
            get
            {
                return Invoke_Id != 0;
            }
        }
        public string Value
        {
            set
            {
                // Any assignment keeps the entry alive for another live period, even one that ends
                // up sending nothing.
                TimeToLive = OBJ_Live_TIME;
                bool need_write;
                byte[] temp = BACnet_Application_Data_Value.Encode(value, objData.object_type, objData.listOfProperties[0].propertyIdentifier, out need_write);
                // Missing stored data and missing encoded bytes both become a one-byte zero array,
                // so the comparison below always has two arrays.
                if (objData.listOfProperties[0].application_data == null)//为空，必然写入
                    objData.listOfProperties[0].application_data =bacutility.tobyteArray((byte)0);
                if (temp == null)
                    temp = bacutility.tobyteArray((byte)0);
                if (need_write)
                {
                    // A write starts only if the bytes changed or the entry is neither Ready nor
                    // Error. For example, assigning the current value to a Ready entry does
                    // nothing, while assigning it to a Waiting or Timeout entry sends it.
                    if (bacutility.byteArrayEquals(temp, objData.listOfProperties[0].application_data) == false || (status != BACnetObject_Access_State.Ready && status != BACnetObject_Access_State.Error))
                    {
                        objData.listOfProperties[0].application_data = temp;
                        status = BACnetObject_Access_State.Writing;
                        TimeToUpdate = OBJ_Update_Write;
                    }
                }
                else
                {
                    // need_write false means the encoder refused this text for the object type and
                    // property. The entry becomes Unsupported and is retried on the status
                    // interval.
                    status = BACnetObject_Access_State.Unsupported;
                    TimeToUpdate = OBJ_Update_Status;
                }
            }
            get
            {
                // Reading is what keeps an entry polled: it refreshes the live time and moves an
                // Idle entry to Waiting, so NeedUpdate starts scheduling it.
                TimeToLive = OBJ_Live_TIME;
                if (status == BACnetObject_Access_State.Idle)
                    status = BACnetObject_Access_State.Waiting;
                if (objData.listOfProperties.Count > 0)
                {
                    // In the Writing state the stored bytes still decode, so a pending write shows
                    // the value just assigned. Other states return text starting with "*", such as
                    // "*Err-" plus the error message, or "*Timeout".
                    if (status == BACnetObject_Access_State.Ready || status == BACnetObject_Access_State.Writing)
                    {
                        return BACnet_Application_Data_Value.Decode(objData.listOfProperties[0].application_data, objData.listOfProperties[0].propertyIdentifier);
                    }
                    else
                        if (status == BACnetObject_Access_State.Error)
                        {
                            return "*Err-" + objData.listOfProperties[0].ErrorMessage;
                        }
                        else
                            if (status == BACnetObject_Access_State.Idle)
                            {
                                return "*" + BACnetObject_Access_State.Waiting.ToString();
                            }
                            else
                                return "*" + status.ToString();
                }
                return "*Err??";
            }
        }
        /// <summary>
        /// A reply is accepted only for the same property identifier. For Present_Value, a
        /// whole-property reply is taken whatever index is stored, matching ArrayIndex. Otherwise
        /// the array index must match exactly, and non-matching replies are ignored.
        /// </summary>
        public void gotData(BACnet_Property_Reference data)
        {
            if (objData.listOfProperties.Count > 0 && objData.listOfProperties[0].propertyIdentifier == data.propertyIdentifier)
            {
                if (objData.listOfProperties[0].propertyIdentifier == BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE && data.propertyArrayIndex == BACnetConst.BACNET_ARRAY_ALL)
                {
                    objData.listOfProperties[0].application_data = data.application_data;
                    objData.listOfProperties[0].error_class = data.error_class;
                    objData.listOfProperties[0].error_code = data.error_code;
                    if (data.isError)
                        setState(BACnetObject_Access_State.Error);
                    else
                        setState(BACnetObject_Access_State.Ready);
                    return;
                }
                if (objData.listOfProperties[0].propertyArrayIndex == data.propertyArrayIndex)
                {
                    objData.listOfProperties[0].application_data = data.application_data;
                    objData.listOfProperties[0].error_class = data.error_class;
                    objData.listOfProperties[0].error_code = data.error_code;
                    if (data.isError)
                        setState(BACnetObject_Access_State.Error);
                    else
                        setState(BACnetObject_Access_State.Ready);
                }
            }
        }
        /// <summary>
        /// Handles an error that arrives without property data: it records the class and code on
        /// the tracked property and moves the entry to Error.
        /// </summary>
        public void gotData(BACnetEnums.BACNET_ERROR_CLASS error_class, BACnetEnums.BACNET_ERROR_CODE error_code)
        {
            if (objData.listOfProperties.Count > 0)
            {
                objData.listOfProperties[0].error_class = error_class;
                objData.listOfProperties[0].error_code = error_code;
                setState(BACnetObject_Access_State.Error);
            }
        }

        public bool isEquals(UInt32 device_id, BACnetEnums.BACNET_OBJECT_TYPE obj, UInt32 inst, BACnetEnums.BACNET_PROPERTY_ID property)
        {
            return isEquals(device_id, obj, inst, property, BACnetConst.BACNET_ARRAY_ALL);
        }
        /// <summary>
        /// Compares device, object type, property and array index. For device objects the instance
        /// is not compared, since both constructors already force it to the device id. The shorter
        /// overload compares against BACNET_ARRAY_ALL.
        /// </summary>
        public bool isEquals(UInt32 device_id, BACnetEnums.BACNET_OBJECT_TYPE obj, UInt32 inst, BACnetEnums.BACNET_PROPERTY_ID property, UInt32 array_id)
        {
            if (objData.listOfProperties.Count > 0)
            {
                if (device_id == DeviceId && obj == objData.object_type)
                {
                    if (inst == objData.object_instance || obj == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE)
                    {
                        if (property == objData.listOfProperties[0].propertyIdentifier)
                            return objData.listOfProperties[0].propertyArrayIndex == array_id;
                    }
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Binds lazily and keeps the cache entry. A device counts as active only when it is
        /// cached, its FromMAC is an IPAddress, and its Who-Is record has not reached the retry
        /// limit.
        /// </summary>
        private bool isActiveDevice
        {
            get
            {
                if (ObjDev == null)
                    ObjDev = Address.address_bind_request(Device_Id);
                return ObjDev != null && ObjDev.FromMAC is System.Net.IPAddress && Address.isTimeout(Device_Id) == false;
            }
        }
        /// <summary>
        /// Called once per entry per pass, with the elapsed ms, objs as the batch being built, and
        /// needBreak shared across the pass. Returns true only when this entry opens a new batch;
        /// entries that join an existing batch return false but still appear in objs.
        /// </summary>
        public bool NeedUpdate(int ms, ref List<BACnetObjectAccessData> objs, ref bool needBreak)  //need update fewer faster
        {
            if (status == BACnetObject_Access_State.Idle)
                return false;
            // Live time is spent first. When it runs out, the entry goes Idle and is not polled
            // until Value is used again.
            if (TimeToLive > ms)
                TimeToLive -= ms;
            else
            {
                TimeToLive = 0;
                status = BACnetObject_Access_State.Idle;
                return false;
            }
            if (isActiveDevice)//active
            {
                if (TimeToUpdate > ms)
                    TimeToUpdate -= ms;
                else
                    TimeToUpdate = 0;
                // An entry becomes eligible once its countdown drops below half the refresh
                // period. With 2000 ms that happens at 999 ms left, but only a countdown of 0 may
                // open a batch.
                if (TimeToUpdate < OBJ_Update_TIME / 2)
                {
                    ObjDev = Address.address_bind_request(Device_Id);
                    if (needBreak == false && objs != null && BACnetObjectNetwork.isValid(ObjDev))
                    {
                        // A write, a device without multi-property read support, or a property
                        // that is not a short tag sets needBreak at once. Such an entry is sent
                        // alone.
                        if (objs.Count == 0 && TimeToUpdate == 0)
                        {
                            if (isWrite || Address.isCanBeRPMDevice(DeviceId) == false || BACnetPropertyTag.isShortTag(objData.listOfProperties[0].propertyIdentifier, objData.listOfProperties[0].propertyArrayIndex)==false)
                                needBreak = true;

                            objs.Add(this);
                            // After being queued, a write waits the status interval for its
                            // confirmation, and a read waits a full period.
                            if (isWrite)
                                TimeToUpdate = OBJ_Update_Status;
                            else
                                TimeToUpdate = OBJ_Update_TIME;
                            return true;
                        }
                        else if (isWrite == false && Address.isCanBeRPMDevice(DeviceId) && objs.Count > 0 && Device_Id == objs[0].Device_Id && inTSM == false && BACnetPropertyTag.isShortTag(objData.listOfProperties[0].propertyIdentifier, objData.listOfProperties[0].propertyArrayIndex))
                        {
                            // Joining needs all of these: a read, the same device as the first
                            // entry, multi-property read support, no outstanding request and a
                            // short tag. An entry may join before its own countdown reaches zero.
                            int rpm_nb = Address.supportRPM_Nb(DeviceId);   //根据设备支持的最大长度计算需要读的数量上限                         
                            if (objs.Count < rpm_nb)
                            {
                                objs.Add(this);
                                TimeToUpdate = OBJ_Update_TIME;
                            }
                            // Once the batch reaches the device limit, further entries stop being
                            // added. For example, a limit of 6 sets needBreak when the sixth entry
                            // joins.
                            needBreak = objs.Count >= rpm_nb;
                        }
                    }
                }
            }
            else//unactive
            {
                // For an unreachable device the update timer does not run. The entry shows Timeout
                // once the Who-Is retries are used up, and Waiting before that.
                if (Address.isTimeout(Device_Id))
                {
                    status = BACnetObject_Access_State.Timeout;
                }
                else
                    status = BACnetObject_Access_State.Waiting;
            }
            return false;
        }
    }
}
