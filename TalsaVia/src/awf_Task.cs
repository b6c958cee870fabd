/*
 * Uploads a byte array into a remote BACnet file object through stream-access AtomicWriteFile
 * requests, driven by repeated TimerCheck calls. The constructor starts an address bind. The first
 * tick that finds a binding cuts the data into chunks sized from that address. Each later tick
 * sends the next chunk while fewer than five are unanswered. Progress is the sum of acknowledged
 * chunk lengths, read by showProgressBar, and the task closes with Ready, Error or Timeout status.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BACnetEnums;

namespace TalsaVia
{
    /// <summary>
    /// AtomicWriteFile 工作 (arf_Task 的寫入版): 依設備 max APDU 切成 stream 區塊寫入, 全部區塊回覆後完成
    /// </summary>
    public class awf_Task : TaskBase
    {
        uint deviceInst, fileInst;
        byte[] data;
        bool ctlProgram;
        /// <summary>
        /// 0 while waiting for the address binding; afterwards step - 1 is the number of chunks
        /// already handed to the transaction state machine.
        /// </summary>
        int step;
        List<BACnet_Atomic_Acess_File_Data> filedatas = new List<BACnet_Atomic_Acess_File_Data>();
        string errorMessage = "";
        int currentPosition;

        public awf_Task(uint DeviceInstance, uint FileInstance, byte[] Data, bool CtlProgram)
        {
            BACnetObjectCenter.clearObject();
            deviceInst = DeviceInstance;
            fileInst = FileInstance;
            // A null input becomes an empty array; the do-while below still builds one zero-length
            // chunk at position 0 for it.
            data = Data ?? new byte[0];
            ctlProgram = CtlProgram;
            Address.address_bind_request(deviceInst);
        }

        public void showProgressBar(ProgressBar bar)
        {
            bar.Maximum = data.Length;
            bar.Value = currentPosition;
        }

        public override string Name { get { return ctlProgram ? "Write Program" : "Write File"; } }

        public string ErrorMessage { get { return this.errorMessage; } }

        public override void TimerCheck(int ms)
        {
            base.TimerCheck(ms);
            if (step == 0)
            {
                Address_Cache_Entry addr = Address.address_bind_request(deviceInst);
                if (addr == null)
                {
                    if (this.Timeout)
                        this.Close();
                    return;
                }
                int size = ChunkSize(addr);
                int fstart = 0;
                do
                {
                    BACnet_Atomic_Acess_File_Data filedata = new BACnet_Atomic_Acess_File_Data();
                    filedata.Device_Id = deviceInst;
                    filedata.access = BACNET_FILE_ACCESS_METHOD.FILE_STREAM_ACCESS;
                    filedata.object_instance = fileInst;
                    filedata.type_stream.fileStartPosition = fstart;
                    // The last chunk takes only the remainder: 1000 bytes with size 480 give
                    // chunks at 0, 480 and 960 of lengths 480, 480 and 40.
                    int len = Math.Min(size, data.Length - fstart);
                    filedata.fileData.value = new byte[len];
                    Array.Copy(data, fstart, filedata.fileData.value, 0, len);
                    filedatas.Add(filedata);
                    fstart += size;
                } while (fstart < data.Length);
                step++;
                return;
            }
            // Recomputed on every tick from the chunks already sent, so currentPosition counts
            // only acknowledged bytes and waitCount only unanswered requests.
            int waitCount = 0;
            currentPosition = 0;
            for (int i = 0; i < step - 1; i++)
            {
                if (filedatas[i].status == BACnetObject_Access_State.Error)
                {
                    status = BACnetObject_Access_State.Error;
                    errorMessage = "File Access Denied!";
                    this.Close();
                    return;
                }
                else if (filedatas[i].status == BACnetObject_Access_State.Ready)
                    currentPosition += filedatas[i].fileData.length;
                else if (this.Timeout || filedatas[i].status == BACnetObject_Access_State.Timeout)
                {
                    status = BACnetObject_Access_State.Timeout;
                    this.Close();
                    return;
                }
                else
                    waitCount++;
            }
            if (step <= filedatas.Count)
            {
                // Caps unanswered requests: a new chunk goes out only while fewer than five are
                // pending.
                if (waitCount < 5)
                {
                    TransactionStateMachine.tsm_set_confirmed_unsegmented_transaction(filedatas[step - 1], true);
                    step++;
                }
                updateTimer();
            }
            else if (waitCount == 0)
            {
                BACnetMessageCenter.ShowMessage("File Written!");
                status = BACnetObject_Access_State.Ready;
                this.Close();
            }
        }
    }
}
