/*
 * Reads a whole file object from a device in stream-access chunks, driven by repeated TimerCheck
 * calls. The constructor starts a confirmed read of the file size. Step 0 waits for that size and
 * splits the file into ChunkSize pieces. Later steps send chunk requests while keeping at most
 * five waiting, and Update swaps in each chunk as it arrives. Once every chunk is Ready, File
 * joins them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using BACnetEnums;



namespace TalsaVia
{
    public class arf_Task : TaskBase
    {
        uint deviceInst, fileInst;
        uint length;
        /// <summary>
        /// 0 while waiting for the file size. From 1 on, step - 1 is the index of the next chunk to
        /// send.
        /// </summary>
        int step;
        BACnetObjectAccessData objdata;

        List<BACnet_Atomic_Acess_File_Data> filedatas;
        string errorMessage = "";
        int resendTimer;

        /// <summary>
        /// Start position of the last chunk received, or length once complete. Used only for
        /// progress display.
        /// </summary>
        int currentPosition;

        public arf_Task(uint DeviceInstance, uint FileInstance)
        {
            BACnetObjectCenter.clearObject();

            deviceInst = DeviceInstance;
            fileInst = FileInstance;

            objdata = new BACnetObjectAccessData(deviceInst, BACNET_OBJECT_TYPE.OBJECT_FILE, fileInst, BACNET_PROPERTY_ID.PROP_FILE_SIZE);
            // Sends the size read at once; TimerCheck resends it every 1000 ms until it is
            // answered.
            TransactionStateMachine.tsm_set_confirmed_unsegmented_transaction(objdata);

            Address_Cache_Entry addr = Address.address_bind_request(objdata.Device_Id);
            BACnetObjectNetwork.SetTimer(addr);


            filedatas = new List<BACnet_Atomic_Acess_File_Data>();
        }
        public uint Length { get { return length; } }
        /// <summary>
        /// Joins chunk values in list order, which is ascending start position because step 0
        /// creates them that way. Returns null unless status is Ready and at least one chunk
        /// exists, so a file whose size failed to parse yields null.
        /// </summary>
        public byte[] File
        {
            get
            {
                if (status == BACnetObject_Access_State.Ready)
                {
                    List<byte[]> ss = new List<byte[]>();
                    for (int i = 0; i < filedatas.Count; i++)
                    {
                        ss.Add(filedatas[i].fileData.value);
                    }
                    if (ss.Count > 0)
                        return bacutility.tobyteArray(ss);
                }
                return null;
            }
        }

        public void showProgressBar(ProgressBar bar)
        {
            bar.Maximum = (int)Length;
            bar.Value = currentPosition;
        }

        public string progress
        {
            get
            {
                return (currentPosition.ToString() + "/" + Length.ToString());
            }
        }

        public bool isFile(uint DeviceInstance, uint FileInstance)
        {
            return (this.deviceInst == DeviceInstance) && (FileInstance == this.fileInst);
        }


        public override void Update(object obj)
        {
            if (obj is BACnet_Atomic_Acess_File_Data)
            {
                BACnet_Atomic_Acess_File_Data temp = (BACnet_Atomic_Acess_File_Data)obj;
                // A reply is matched to its request by device, file instance and start position,
                // and the matching chunk is replaced by the received object with its status and
                // data. Replies that match no chunk are ignored.
                for (int i = 0; i < filedatas.Count; i++)
                {
                    if ((temp.object_instance == filedatas[i].object_instance) && (temp.Device_Id == filedatas[i].Device_Id)
                        &&(temp.type_stream.fileStartPosition == filedatas[i].type_stream.fileStartPosition))
                    {
                        filedatas[i] = temp;
                        currentPosition = filedatas[i].type_stream.fileStartPosition;
                    }
                }
            }
        }

        public override string Name { get { return "Read File"; } }

        public string ErrorMessage { get { return this.errorMessage; } }
        public override void TimerCheck(int ms)
        {
            base.TimerCheck(ms);
            switch (step)
            {
                case 0:
                    currentPosition = 0;
                    if (objdata.Ready)
                    {
                        // A size that does not parse as uint ends the task as Ready with no
                        // chunks.
                        if (uint.TryParse(objdata.Value, out this.length))
                        {
                            step++;
                            Address_Cache_Entry addr = Address.address_bind_request(objdata.Device_Id);
                            if (addr != null)
                            {
                                // Chunks are laid end to end, and the last one is cut to what
                                // remains. Example: length 1000 and size 256 give starts 0, 256,
                                // 512 and 768, with counts 256, 256, 256 and 232.
                                int size = ChunkSize(addr);
                                int fstart = 0;
                                while (fstart < length)
                                {
                                    BACnet_Atomic_Acess_File_Data data = new BACnet_Atomic_Acess_File_Data();
                                    data.Device_Id = deviceInst;
                                    data.access = BACNET_FILE_ACCESS_METHOD.FILE_STREAM_ACCESS;
                                    data.object_instance = fileInst;
                                    data.type_stream.fileStartPosition = fstart;
                                    data.type_stream.requestedOctetCount = (uint)size;
                                    if (fstart + size > length)
                                        data.type_stream.requestedOctetCount = (uint)(length - fstart);
                                    filedatas.Add(data);
                                    fstart += size;
                                }
                            }
                        }
                        else
                        {
                            status = BACnetObject_Access_State.Ready;
                            this.Close();
                            return;
                        }
                    }
                    else
                    {
                        // An error reply ends the task with the read's status and message. A fault
                        // or timeout of the read also ends it, after the resend check.
                        if (objdata.isError)
                        {
                            status = objdata.Status;
                            errorMessage = objdata.Value;
                            this.Close();
                            return;
                        }
                        this.resendTimer += ms;
                        if (resendTimer >= 1000)
                        {
                            TransactionStateMachine.tsm_set_confirmed_unsegmented_transaction(objdata);
                            resendTimer = 0;
                        }

                        if (objdata.isFault || objdata.isTimeout)
                        {
                            status = objdata.Status;
                            this.Close();
                        }
                    }
                    break;
                default:
                    if (step <= filedatas.Count)
                    {
                        // Steps 1 to 5 send the first five chunks, one per tick, without waiting
                        // for replies.
                        if (step <= 5)
                        {
                            TransactionStateMachine.tsm_set_confirmed_unsegmented_transaction(filedatas[step - 1], false);
                            step++;
                        }
                        else
                        {
                            // After that, the chunks up to index step - 1 are scanned. Any Error
                            // aborts with "File Access Denied!", and chunks still Waiting are
                            // counted. The next chunk is sent only when fewer than five are
                            // waiting, which caps outstanding requests at five.
                            int waitCount = 0;
                            for (int i = 0; i < step; i++)
                            {
                                if (filedatas[i].status == BACnetObject_Access_State.Error)
                                {
                                    status = BACnetObject_Access_State.Error;
                                    errorMessage = "File Access Denied!";
                                    this.Close();
                                    return;
                                }
                                else if (filedatas[i].status != BACnetObject_Access_State.Ready)
                                {
                                    if (this.Timeout)
                                    {
                                        status = BACnetObject_Access_State.Timeout;
                                        this.Close();
                                    }
                                    else if (filedatas[i].status == BACnetObject_Access_State.Waiting)
                                        waitCount++;
                                }
                            }
                            if (waitCount < 5)
                            {
                                TransactionStateMachine.tsm_set_confirmed_unsegmented_transaction(filedatas[step - 1], false);
                                step++;
                            }
                        }
                        // The live timer restarts on every tick of the sending phase. It can
                        // therefore run out only after all chunks are sent and replies stall.
                        updateTimer();
                    }
                    else
                    {
                        // All chunks have been sent, so this waits until every one is Ready. An
                        // Error aborts the task. A chunk not yet Ready makes it return and check
                        // again on the next tick, or end as Timeout once the live timer has run
                        // out.
                        for (int i = 0; i < filedatas.Count; i++)
                        {
                            if (filedatas[i].status == BACnetObject_Access_State.Error)
                            {
                                status = BACnetObject_Access_State.Error;
                                errorMessage = "File Access Denied!";
                                this.Close();
                                return;
                            }
                            else if (filedatas[i].status != BACnetObject_Access_State.Ready)
                            {
                                if (this.Timeout)
                                {
                                    status = BACnetObject_Access_State.Timeout;
                                    this.Close();
                                }

                                return;
                            }
                        }
                        // Progress is set to the full length only here, because Update records
                        // only chunk start positions.
                        currentPosition = (int)length;
                        BACnetMessageCenter.ShowMessage("Got File!");
                        status = BACnetObject_Access_State.Ready;
                        this.Close();
                    }
                    break;
            }

        }
    }
}
