/*
 * Base for periodic tasks. Callers pass elapsed milliseconds to TimerCheck, which counts a 20000
 * ms live timer down and sets status to Timeout when it runs out. updateTimer restarts the timer,
 * and Close empties it, which makes Idle true.
 */
using system=System;
using m = System.Math;
using t = System.Threading;
using io = System.IO;
using te = System.Text;
using net = System.Net;
using netsock = System.Net.Sockets;

using System.Windows.Forms;
using TalsaVia.service;

namespace TalsaVia
{
    public class TaskBase
    {
        // base
         private const int liveTimeCst = 20000;
        private int liveTimer = liveTimeCst;
        public BACnetObject_Access_State status = BACnetObject_Access_State.Waiting;


        public virtual string Name
        {
            get
            {
                return "Base task";
            }
        }

        public void updateTimer()
        {
            liveTimer = liveTimeCst;
        }
        public virtual void TimerCheck(int ms) {
            // Once the elapsed time reaches the time left, the timer is pinned at 0 rather than
            // going negative.
            if (liveTimer <= ms)
            {
                liveTimer = 0;
                this.status = BACnetObject_Access_State.Timeout;
            }
            else
            {
                liveTimer -= ms;
            }
        }

        public bool Error
        {
            get
            {
                return this.status == BACnetObject_Access_State.Unsupported || status == BACnetObject_Access_State.Error;
            }
        }
        public bool Ready
        {
            get
            {
                return this.status == BACnetObject_Access_State.Ready;
            }
        }
        public bool Idle
        {
            get
            {
                return this.liveTimer == 0;
            }
        }
        public bool Timeout
        {
            get
            {
                return this.status == BACnetObject_Access_State.Timeout;
            }
        }
        /// <summary>
        /// 檔案讀寫每一區塊的大小, 依設備的 max APDU
        /// </summary>
        protected static int ChunkSize(Address_Cache_Entry addr)
        {
            // The block size is derived from max_apdu: half of it when max_apdu is between 64 and
            // 2048, 1024 above that, and max_apdu - 10 below. The result is then rounded up to a
            // multiple of 64. For example, 1476 gives 738, which rounds to 768; 50 gives 40, which
            // rounds to 64.
            int size = addr.max_apdu - 10;
            if (addr.max_apdu >= 64 && addr.max_apdu <= 2048)
                size = (int)(addr.max_apdu / 2);
            else if (addr.max_apdu > 2048)
                size = 1024;
            return ((size + 63) / 64) * 64;
        }
        public virtual void Update(object obj) { }
        public virtual void Close() {
            liveTimer = 0;
        }

    }

}
