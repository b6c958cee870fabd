/*
 * Tracks outstanding confirmed BACnet requests in a fixed table of 255 slots, where invoke ID n
 * lives in slot n - 1 and 0 means no ID. The tsm_set_confirmed_unsegmented_transaction overloads
 * reserve an ID, bind the target device's address, fill the slot with destination, timer, caller
 * tag and request PDU, and send it through BACnetObjectCenter. Response decoders call the
 * tsm_invoke_id_free overloads, which act only on a busy slot whose bound address matches the
 * sender, pass the result on and return the slot to idle. tsm_timer_milliseconds resends expired
 * requests and gives up after the configured retry count. Init must run first, since the slots
 * start out null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalsaVia
{
    public static class TransactionStateMachine
    {
        /// <summary>
        /// Shared by every method; a slot's state is the only record of whether its invoke ID is in
        /// use.
        /// </summary>
        private static BACnet_TSM_Data[] TSM_List = new BACnet_TSM_Data[255];
        /// <summary>
        /// Index of the slot last handed out, so the next search starts after it and IDs rotate.
        /// </summary>
        private static byte nextInvoke = 0;

        public static void Init()
        {
            for (int i = 0; i < TSM_List.Length; i++)
                TSM_List[i] = new BACnet_TSM_Data();
        }

        public static byte tsm_next_free_invokeID()
        {
            // Round-robin over at most 255 slots; e.g. with nextInvoke at 254 it becomes 255,
            // wraps to slot 0 and, if that slot is idle, returns ID 1. The slot is not marked busy
            // here; the caller does that by setting its state.
            for (int i = 0; i < TSM_List.Length; i++)
            {
                nextInvoke++;
                if (nextInvoke >= TSM_List.Length || nextInvoke == 0)
                    nextInvoke = 0;

                if (TSM_List[nextInvoke].state == BACNET_TSM_STATE.TSM_STATE_IDLE)
                    return (byte)(nextInvoke + 1);
            }
            // Every slot is busy, and 0 tells callers that no ID is available.
            BACnetMessageCenter.ShowMessage("TSM Over");
            return 0;
        }

        public static void tsm_invoke_id_free(byte invoke_id, BACnetObject_Access_State status, BACnet_Property_Reference data, Object FromMAC)
        {
            // A response is applied only when the ID is nonzero, the slot is still waiting and the
            // sender matches the address the request went to; otherwise it is ignored and the slot
            // is left as it is.
            if ((invoke_id != 0) && (TSM_List[invoke_id - 1].state != BACNET_TSM_STATE.TSM_STATE_IDLE) && TSM_List[invoke_id - 1].dest.FromMAC.Equals(FromMAC))
            {
                // The stored Tag goes along so BACnetObjectCenter can tie the value to the
                // original request before the slot is freed.
                BACnetObjectCenter.gotValue(invoke_id, status, data, TSM_List[invoke_id - 1].Tag);
                TSM_List[invoke_id - 1].state = BACNET_TSM_STATE.TSM_STATE_IDLE;
            }
        }

        public static void tsm_invoke_id_free(byte invoke_id, BACnetObject_Access_State status, BACnet_Atomic_Acess_File_Data data, Object FromMAC)
        {
            // This overload also requires the slot's Tag to be file access data, which is what the
            // atomic file overload of tsm_set_confirmed_unsegmented_transaction stores.
            if ((invoke_id != 0) && (TSM_List[invoke_id - 1].state != BACNET_TSM_STATE.TSM_STATE_IDLE) && TSM_List[invoke_id - 1].dest.FromMAC.Equals(FromMAC) 
                && (TSM_List[invoke_id - 1].Tag is BACnet_Atomic_Acess_File_Data))
            {
                BACnet_Atomic_Acess_File_Data tag = (BACnet_Atomic_Acess_File_Data)TSM_List[invoke_id - 1].Tag;
                if (data.fileData != null)
                    tag.fileData.value = (byte[])data.fileData.value.Clone();
                tag.status = status; 

                BACnetObjectCenter.Update(tag);
                TSM_List[invoke_id - 1].state = BACNET_TSM_STATE.TSM_STATE_IDLE;
            }
        }

        public static void tsm_invoke_id_free(byte invoke_id, BACnetObject_Access_State status, Object FromMAC)
        {
            if ((invoke_id != 0) && (TSM_List[invoke_id - 1].state != BACNET_TSM_STATE.TSM_STATE_IDLE) && TSM_List[invoke_id - 1].dest.FromMAC.Equals(FromMAC))
            {
                // DCC requests only get the status written on their own tag; every other request
                // is reported through gotValue.
                if (TSM_List[invoke_id - 1].Tag is DccData)
                {
                    DccData d = (DccData)TSM_List[invoke_id - 1].Tag;
                    d.status = status;
                }
                else
                {
                    BACnetObjectCenter.gotValue(invoke_id, status, TSM_List[invoke_id - 1].Tag);
                }
                TSM_List[invoke_id - 1].state = BACNET_TSM_STATE.TSM_STATE_IDLE;
            }
        }
        
        public static void tsm_invoke_id_free(byte invoke_id, List<BACnet_Read_Access_Data> BACnetReadAccessDatas, Object FromMAC)
        {
            // The Tag is a list only for requests sent by the list overload of
            // tsm_set_confirmed_unsegmented_transaction, which sends ReadPropertyMultiple.
            if ((invoke_id != 0) && (TSM_List[invoke_id - 1].state != BACNET_TSM_STATE.TSM_STATE_IDLE)
                && TSM_List[invoke_id - 1].Tag is List<BACnetObjectAccessData> && TSM_List[invoke_id - 1].dest.FromMAC.Equals(FromMAC))
            {
                List<BACnetObjectAccessData> data = (List<BACnetObjectAccessData>)TSM_List[invoke_id - 1].Tag;

                // Results are matched to requests by position, which relies on makeReadAccessDatas
                // keeping list order; if the counts differ nothing is delivered, but the slot is
                // still freed.
                if (data.Count == BACnetReadAccessDatas.Count)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        if (BACnetReadAccessDatas[i].listOfProperties.Count > 0)
                        {
                            BACnetObject_Access_State state = BACnetObject_Access_State.Ready;
                            // Only the first property of each result decides the state and is
                            // delivered.
                            if (BACnetReadAccessDatas[i].listOfProperties[0].isError)
                                state = BACnetObject_Access_State.Error;
                            // A device object result is accepted with any instance as long as the
                            // type matches; other objects need both type and instance to match.
                            if ((BACnetReadAccessDatas[i].object_instance == data[i].Object_instance || BACnetReadAccessDatas[i].object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE)
                                && BACnetReadAccessDatas[i].object_type == data[i].Object_type)
                            {
                                BACnetObjectCenter.gotValue(invoke_id, state, BACnetReadAccessDatas[i].listOfProperties[0], data[i]);
                            }
                        }
                    }
                }

                TSM_List[invoke_id - 1].state = BACNET_TSM_STATE.TSM_STATE_IDLE;
            }
        }

        public static object getTag(byte invoke_id)
        {
            // ID 0 has no slot; for other IDs the Tag is returned even when the slot is idle,
            // since freeing does not clear it.
            if (invoke_id == 0)
                return null;
            return TSM_List[invoke_id - 1].Tag;
        }

        public static void tsm_invoke_id_free(byte invoke_id, BACnetEnums.BACNET_ERROR_CLASS error_class, BACnetEnums.BACNET_ERROR_CODE error_code, Object FromMAC)
        {
            if ((invoke_id != 0) && (TSM_List[invoke_id - 1].state != BACNET_TSM_STATE.TSM_STATE_IDLE) && TSM_List[invoke_id - 1].dest.FromMAC.Equals(FromMAC))
            {
                // DCC and file requests record Error on their own tags; anything else is reported
                // with the error class and code.
                if (TSM_List[invoke_id - 1].Tag is DccData)
                {
                    DccData d = (DccData)TSM_List[invoke_id - 1].Tag;
                    d.status = BACnetObject_Access_State.Error;
                }
                else if (TSM_List[invoke_id - 1].Tag is BACnet_Atomic_Acess_File_Data)
                {
                    BACnet_Atomic_Acess_File_Data d = (BACnet_Atomic_Acess_File_Data)TSM_List[invoke_id - 1].Tag;
                    d.status =BACnetObject_Access_State.Error;
                }                
                else
                {
                    BACnetObjectCenter.gotValue(invoke_id, error_class, error_code);
                }

                TSM_List[invoke_id - 1].state = BACNET_TSM_STATE.TSM_STATE_IDLE;
            }
        }

        public static void tsm_invoke_id_free(byte invoke_id, BACnetEnums.BACNET_REJECT_REASON reject_reason, Object FromMAC)
        {
            if ((invoke_id != 0) && (TSM_List[invoke_id - 1].state != BACNET_TSM_STATE.TSM_STATE_IDLE) && TSM_List[invoke_id - 1].dest.FromMAC.Equals(FromMAC))
            {
                // Only an unrecognized-service reject does more than free the slot.
                if (reject_reason == BACnetEnums.BACNET_REJECT_REASON.REJECT_REASON_UNRECOGNIZED_SERVICE)
                {
                    // A list tag means a ReadPropertyMultiple was rejected, so the device of the
                    // first item is marked through Address.setUnspportRPM.
                    if (TSM_List[invoke_id - 1].Tag is List<BACnetObjectAccessData>)
                    {
                        List<BACnetObjectAccessData> data = (List<BACnetObjectAccessData>)TSM_List[invoke_id - 1].Tag;
                        if (data.Count > 0)
                        {
                            Address.setUnspportRPM(data[0].Device_Id);
                        }
                    }
                    else if (TSM_List[invoke_id - 1].Tag is BACnetObjectAccessData)
                    {
                        BACnetObjectAccessData data = (BACnetObjectAccessData)TSM_List[invoke_id - 1].Tag;

                        // A single-object request instead gets every property set to a
                        // services-class, unrecognized-service error, and its state is set to
                        // Error once per property.
                        for (int i = 0; i < data.ObjData.listOfProperties.Count; i++)
                        {
                            data.ObjData.listOfProperties[i].error_class = BACnetEnums.BACNET_ERROR_CLASS.ERROR_CLASS_SERVICES;
                            data.ObjData.listOfProperties[i].error_code = BACnetEnums.BACNET_ERROR_CODE.ERROR_CODE_REJECT_UNRECOGNIZED_SERVICE;
                            data.setState(BACnetObject_Access_State.Error);
                        }
                    }
                }
                TSM_List[invoke_id - 1].state = BACNET_TSM_STATE.TSM_STATE_IDLE;
            }
        }

        public static void tsm_timer_milliseconds(int milliseconds)
        {
            // Called with the time elapsed since the previous call; only slots awaiting
            // confirmation are touched.
            foreach (BACnet_TSM_Data d in TSM_List)
            {
                // Each slot is handled inside its own try, so an exception from one slot does not
                // stop the loop over the rest.
                try
                {
                    // The timer drops by the elapsed time and is clamped at 0, e.g. 3000 after a
                    // 1000 tick leaves 2000, while 500 after a 1000 tick becomes 0.
                    if (d.state == BACNET_TSM_STATE.TSM_STATE_AWAIT_CONFIRMATION)
                    {
                        //still waiting for response
                        if (d.RequestTimer > milliseconds)
                            d.RequestTimer -= (ushort)milliseconds;
                        else
                            d.RequestTimer = 0;

                        if (d.RequestTimer == 0)
                        {
                            // RetryCount starts at 0, so with ApduRetry 3 the request is sent once
                            // and resent three times before the slot is freed and its destination
                            // is reported to Address.Timeout.
                            if (d.RetryCount < BACnetObjectCenter.myDevice.ApduRetry)
                            {
                                d.RequestTimer = BACnetObjectCenter.myDevice.ApduTimeout;
                                d.RetryCount++;
                                BACnetObjectCenter.Send(d);
                            }
                            else
                            {

                                d.state = BACNET_TSM_STATE.TSM_STATE_IDLE;
                                Address.Timeout(d.dest);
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
        /// Stamps each object with the shared invoke ID and collects their read data in list order,
        /// which the list free overload relies on to match results.
        /// </summary>
        private static List<BACnet_Read_Access_Data> makeReadAccessDatas(List<BACnetObjectAccessData> objs, byte invokeID)
        {
            List<BACnet_Read_Access_Data> accessDatas = new List<BACnet_Read_Access_Data>();
            for (int i = 0; i < objs.Count; i++)
            {
                accessDatas.Add(objs[i].ObjData);
                objs[i].Invoke_Id = invokeID;
            }
            return accessDatas;
        }

        public static void tsm_set_confirmed_unsegmented_transaction(List<BACnetObjectAccessData> objs)
        {
            // A one-item list goes through the single-object overload and is sent as a plain
            // ReadProperty or WriteProperty; an empty list sends nothing.
            if (objs.Count == 1)
            {
                tsm_set_confirmed_unsegmented_transaction(objs[0]);
                return;
            }
            if (objs.Count > 0)
            {
                byte invokeID = tsm_next_free_invokeID();
                // If no ID is free, or the device is not bound to an IP address, nothing is sent
                // and the slot stays idle.
                if (invokeID > 0)
                {
                    //Address Binding needed
                    BACnetObjectAccessData objData = objs[0];
                    // The request goes only to the device of the first object in the list.
                    Address_Cache_Entry dest = Address.address_bind_request(objData.Device_Id);
                    if (dest != null && dest.FromMAC is System.Net.IPAddress)
                    {
                        int i = invokeID - 1;
                        // State, retry count, timer and destination are set before Send, because
                        // the timer and the free overloads read them.
                        TSM_List[i].state = BACNET_TSM_STATE.TSM_STATE_AWAIT_CONFIRMATION;
                        TSM_List[i].RetryCount = 0;
                        TSM_List[i].RequestTimer = BACnetObjectCenter.myDevice.ApduTimeout;
                        TSM_List[i].dest = dest;
                        objData.Invoke_Id = invokeID;
                        // The whole list is stored as Tag so the reply can be matched item by
                        // item.
                        TSM_List[i].Tag = objs;
                        ReadPropertyMultipleRequest rpmData = new ReadPropertyMultipleRequest();
                        rpmData.invoke_id = invokeID;
                        rpmData.BACnetReadAccessDatas = makeReadAccessDatas(objs, invokeID);
                        TSM_List[i].apdu = rpmData;
                        BACnetObjectCenter.Send(TSM_List[i]);
                    }
                }
            }
        }

        public static void tsm_set_confirmed_unsegmented_transaction(DccData data)
        {

            byte invokeID = tsm_next_free_invokeID();
            if (invokeID > 0)
            {
                //Address Binding needed
                Address_Cache_Entry dest = Address.address_bind_request(data.Device_Id);
                if (dest != null && dest.FromMAC is System.Net.IPAddress)
                {
                    int i = invokeID - 1;
                    TSM_List[i].state = BACNET_TSM_STATE.TSM_STATE_AWAIT_CONFIRMATION;
                    TSM_List[i].RetryCount = 0;
                    TSM_List[i].RequestTimer = BACnetObjectCenter.myDevice.ApduTimeout;
                    TSM_List[i].dest = dest;
                    TSM_List[i].Tag = data;
                    DeviceCommunicationControlRequest dccData = new DeviceCommunicationControlRequest();
                    dccData.invoke_id = invokeID;
                    dccData.Tag = data;

                    TSM_List[i].apdu = dccData;
                    // Writing is replaced later by the status or Error set through a free overload
                    // on this same object.
                    data.status = BACnetObject_Access_State.Writing;
                    BACnetObjectCenter.Send(TSM_List[i]);
                }
            }
        }

        public static void tsm_set_confirmed_unsegmented_transaction(BACnet_Atomic_Acess_File_Data objData, bool forWrite)
        {            
            byte invokeID = tsm_next_free_invokeID();
            if (invokeID > 0)
            {
                //Address Binding needed
                Address_Cache_Entry dest = Address.address_bind_request(objData.Device_Id);
                if (dest != null && dest.FromMAC is System.Net.IPAddress)
                {
                    int i = invokeID - 1;
                    TSM_List[i].state = BACNET_TSM_STATE.TSM_STATE_AWAIT_CONFIRMATION;
                    TSM_List[i].RetryCount = 0;
                    TSM_List[i].RequestTimer = BACnetObjectCenter.myDevice.ApduTimeout;
                    TSM_List[i].dest = dest;

                    objData.Invoke_Id = invokeID;
                    TSM_List[i].Tag = objData;

                    // forWrite chooses between an AtomicWriteFile and an AtomicReadFile request;
                    // both carry the same file data object that is stored as Tag.
                    if (forWrite)
                    {
                        AtomicWriteFileRequest atomic_write_file = new AtomicWriteFileRequest();
                        atomic_write_file.invoke_id = invokeID;
                        atomic_write_file.BACnetReadFileData = objData;
                        TSM_List[i].apdu = atomic_write_file;
                    }
                    else
                    {
                        AtomicReadFileRequest atomic_read_file = new AtomicReadFileRequest();
                        atomic_read_file.invoke_id = invokeID;
                        atomic_read_file.BACnetReadFileData = objData;
                        TSM_List[i].apdu = atomic_read_file;
                    }

                    BACnetObjectCenter.Send(TSM_List[i]);

                }
            }
        }

        public static void tsm_set_confirmed_unsegmented_transaction(BACnetObjectAccessData objData)
        {
            byte invokeID = tsm_next_free_invokeID();
            if (invokeID > 0)
            {
                //Address Binding needed
                Address_Cache_Entry dest = Address.address_bind_request(objData.Device_Id);
                if (dest != null && dest.FromMAC is System.Net.IPAddress)
                {
                    int i = invokeID - 1;
                    TSM_List[i].state = BACNET_TSM_STATE.TSM_STATE_AWAIT_CONFIRMATION;
                    TSM_List[i].RetryCount = 0;
                    TSM_List[i].RequestTimer = BACnetObjectCenter.myDevice.ApduTimeout;
                    TSM_List[i].dest = dest;
                    objData.Invoke_Id = invokeID;
                    TSM_List[i].Tag = objData;

                    // Writes pass true to Property, ArrayIndex and Priority and carry the value
                    // bytes; reads pass false and carry no value or priority.
                    if (objData.isWrite)
                    {
                        WritePropertyRequest writeprop = new WritePropertyRequest();
                        writeprop.invoke_id = invokeID;
                        writeprop.BACnetReadAccessData = new BACnet_Read_Access_Data(objData.Object_type, objData.Object_instance, objData.Property(true), objData.ArrayIndex(true));
                        writeprop.writePriority = objData.Priority(true);
                        writeprop.BACnetReadAccessData.listOfProperties[0].application_data = objData.application_data;
                        TSM_List[i].apdu = writeprop;
                        BACnetObjectCenter.Send(TSM_List[i]);
                    }
                    else
                    {
                        ReadPropertyRequest readprop = new ReadPropertyRequest();
                        readprop.invoke_id = invokeID;

                        readprop.BACnetReadAccessData = new BACnet_Read_Access_Data(objData.Object_type, objData.Object_instance, objData.Property(false), objData.ArrayIndex(false));
                        TSM_List[i].apdu = readprop;
                        BACnetObjectCenter.Send(TSM_List[i]);
                    }
                }
            }
        }    
    }
}
