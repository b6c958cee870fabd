/*
 * Runs one file read or write against a device behind a progress bar, polling the transfer every
 * 200 ms. Each constructor builds an arf_Task or awf_Task and publishes it in the shared
 * BACnetObjectCenter.Task slot. When a password is given, a DccData request goes first, and the
 * task is created only once that request is ready. The tick handler drives the request, then hands
 * off to ReadFileTask or WriteFileTask, which report the outcome, set DialogResult and close.
 * Closing releases the task and clears the shared slot.
 */
using System;
using System.Windows.Forms;

namespace TalsaVia.RallaTra
{
    public partial class fmAWF : Form
    {
        /// <summary>
        /// At most one of these is set at a time; it decides which poll runs on each tick.
        /// </summary>
        arf_Task r_task = null;
        awf_Task w_task = null;
        uint devInst;
        uint fileInst;
        byte[] data;
        bool ctlProgram;
        /// <summary>
        /// Suppresses message boxes on the read path only. Write results and password failures
        /// always show a message.
        /// </summary>
        bool ShowMessage = true;

        /// <summary>
        /// Non-null while the password request is outstanding. The two wait flags record which task
        /// to start once the request succeeds.
        /// </summary>
        DccData dccdata;
        bool waitDccForRead;
        bool waitDccForWrite;
        /// <summary>
        /// Milliseconds spent waiting on the password request.
        /// </summary>
        int faultCnt;

        /// <summary>
        /// Holds the file bytes after a successful read, or the bytes passed in for a write.
        /// </summary>
        public byte[] Data
        {
            get
            {
                return data;
            }
        }

        public fmAWF(uint dev,uint file,int width)
        {
            InitializeComponent();
            devInst = dev;
            fileInst = file;
            r_task = new arf_Task(devInst, fileInst);
            BACnetObjectCenter.Task = r_task;
            this.Width = width;
            timer1.Enabled = true;
        }

        /// <summary>
        /// A null password skips the request and starts reading at once, as the first constructor
        /// does.
        /// </summary>
        public fmAWF(uint dev, uint file, int width,byte[] password)
        {
            InitializeComponent();
            devInst = dev;
            fileInst = file;
            if (password != null)
            {
                dccdata = new DccData();
                dccdata.Device_Id = devInst;
                dccdata.bPassword = password;
                dccdata.timeDuration = 0;
                dccdata.disable = false;
                waitDccForRead = true;
            }
            else
            {
                r_task = new arf_Task(devInst, fileInst);
                BACnetObjectCenter.Task = r_task;
            }
            this.Width = width;
            timer1.Enabled = true;
        }

        public fmAWF(uint dev, uint file, int width,bool showMessage)
        {
            InitializeComponent();
            devInst = dev;
            fileInst = file;
            r_task = new arf_Task(devInst, fileInst);
            BACnetObjectCenter.Task = r_task;
            this.Width = width;
            timer1.Enabled = true;
            ShowMessage = showMessage;
        }

        public fmAWF(uint dev, uint file, byte[] Data,bool CtlProgram, int width)
        {
            InitializeComponent();
            devInst = dev;
            fileInst = file;
            data = Data;
            ctlProgram=CtlProgram;
            w_task = new awf_Task(devInst, fileInst, data,CtlProgram);
            BACnetObjectCenter.Task = w_task;
            this.Width = width;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Write counterpart of the password constructor: the write task and its data wait until
        /// the request is ready.
        /// </summary>
        public fmAWF(uint dev, uint file, byte[] Data, bool CtlProgram, int width,byte[] password)
        {
            InitializeComponent();
            devInst = dev;
            fileInst = file;
            data = Data;
            ctlProgram = CtlProgram;
            if (password != null)
            {
                dccdata = new DccData();
                dccdata.Device_Id = devInst;
                dccdata.bPassword = password;
                dccdata.timeDuration = 0;
                dccdata.disable = false;
                waitDccForWrite = true;
            }
            else
            {
                w_task = new awf_Task(devInst, fileInst, data, CtlProgram);
                BACnetObjectCenter.Task = w_task;
            }
            this.Width = width;
            timer1.Enabled = true;
        }

        /// <summary>
        /// A ready task is accepted only when a file arrived and its length equals the length the
        /// task reports. Every other outcome shows a message when enabled, leaves DialogResult at
        /// None and closes.
        /// </summary>
        void ReadFileTask()
        {
            if (r_task.Ready)
            {
                timer1.Enabled = false;
                if (r_task.File != null)
                {
                    if (r_task.File.Length != (long)r_task.Length)
                    {
                        if (ShowMessage)
                        {
                            MessageBox.Show("File length Error : " + r_task.File.Length.ToString() + " != " + r_task.Length.ToString(), "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        this.DialogResult = DialogResult.None;
                    }
                    else
                    {
                        r_task.showProgressBar(progressBar1);
                        if (ShowMessage)
                        {
                            MessageBox.Show("Got File length : " + r_task.File.Length.ToString(), "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        data = r_task.File;
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    if (ShowMessage)
                    {
                        MessageBox.Show("No data", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    this.DialogResult = DialogResult.None;
                }

                this.Close();
            }
            else if (r_task.Error || r_task.Idle)
            {
                timer1.Enabled = false;
                if (r_task.Error)
                {
                    if (ShowMessage)
                    {
                        string msg = r_task.ErrorMessage;
                        // The hint is added when the lower-cased text contains "access denied"
                        // after its first character.
                        if (msg.ToLower().IndexOf("access denied") > 0)
                        {
                            msg += " (Password may be incorrect)";
                        }
                        MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.DialogResult = DialogResult.None;
                }
                else
                {
                    // Idle without an error ends the read and shows the task's status text.
                    if (ShowMessage)
                    {
                        MessageBox.Show(r_task.status.ToString(), "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.DialogResult = DialogResult.None;
                }
                this.Close();
            }
            else
            {
                // While the read is still running, only the progress bar advances.
                r_task.showProgressBar(progressBar1);
            }
        }

        /// <summary>
        /// Stops polling, shows msg regardless of ShowMessage, and closes with the given result.
        /// For an access-denied message, the text before the first colon is dropped: "X: access
        /// denied" becomes " access denied (Password may be incorrect)".
        /// </summary>
        void returnMessage(string msg, DialogResult result, MessageBoxIcon icon)
        {
            timer1.Enabled = false;
            if (msg.ToLower().IndexOf("access denied") > 0)
            {
                int n = msg.IndexOf(":");
                if (n > 0)
                {
                    msg = msg.Substring(n + 1);
                }
                msg += " (Password may be incorrect)";
            }
            MessageBox.Show(msg, "Message", MessageBoxButtons.OK, icon);
            this.DialogResult = result;
            this.Close();
        }

        /// <summary>
        /// Error, Idle and Ready all end the write. Error closes with None; the other two close
        /// with OK and show the task status.
        /// </summary>
        void WriteFileTask()
        {
            if (w_task.Error || w_task.Idle || w_task.Ready)
            {
                timer1.Enabled = false;
                if (w_task.Error)
                {
                    returnMessage(w_task.ErrorMessage, DialogResult.None, MessageBoxIcon.Error);
                }
                else
                {
                    returnMessage(w_task.status.ToString(), DialogResult.OK, MessageBoxIcon.Asterisk);
                }
                this.Close();
            }
            else
            {
                w_task.showProgressBar(progressBar1);
            }
        }

        /// <summary>
        /// The transaction call repeats on every tick while the request reports Waiting. Once it is
        /// ready, the matching task is created, dccdata is cleared, and the new task is polled
        /// later in this same tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (dccdata != null)
            {
                if (dccdata.status == BACnetObject_Access_State.Waiting)
                {
                    TransactionStateMachine.tsm_set_confirmed_unsegmented_transaction(dccdata);
                }
                else if (dccdata.Error)
                {
                    returnMessage("Password Fault", DialogResult.None, MessageBoxIcon.Error);
                }
                else if (dccdata.Ready)
                {
                    if (waitDccForRead)
                    {
                        r_task = new arf_Task(devInst, fileInst);
                        BACnetObjectCenter.Task = r_task;
                        dccdata =null;
                        waitDccForRead = false;
                    }
                    else if (waitDccForWrite)
                    {
                        w_task = new awf_Task(devInst, fileInst, data, ctlProgram);
                        BACnetObjectCenter.Task = w_task;
                        dccdata = null;
                        waitDccForWrite = false;
                    }
                    else
                    {
                        returnMessage("Unknow Fault", DialogResult.None, MessageBoxIcon.Error);
                    }
                }
                // Each tick adds 200 ms while the request exists. The 31st tick reaches 6200 and
                // times out, after about six seconds.
                faultCnt += timer1.Interval;
                if (faultCnt > 6000)
                {
                    returnMessage("Timeout!!", DialogResult.None, MessageBoxIcon.Error);
                }
            }

            if (r_task != null)
            {
                ReadFileTask();
            }
            else if (w_task != null)
            {
                WriteFileTask();
            }
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel, so the form is already set to close when this
        /// runs. Answering No replaces that with Abort, which fmAWF_FormClosing refuses, so the
        /// transfer continues. Answering Yes lets the form close as Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Abort?","Message",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
            {
                this.DialogResult = DialogResult.Abort;
            }

        }

        /// <summary>
        /// A pending Abort keeps the form open. Otherwise whichever task exists is released, and
        /// the shared slot is emptied so no task stays published after the dialog closes.
        /// </summary>
        private void fmAWF_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.Abort)
            {
                e.Cancel = true;
                return;
            }

            if (r_task != null)
            {
                r_task.Close();
                r_task = null;
            }

            if (w_task != null)
            {
                w_task.Close();
                w_task = null;
            }
            BACnetObjectCenter.Task = null;
        }
    }
}
