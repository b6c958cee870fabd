/*
 * Wraps a UDP socket so that a blocking receive can be limited by a timeout. The constructor binds
 * locally to one below the target port, and Send addresses the target host and port. Receive runs
 * the blocking read on a background thread and waits at most the timeout for it. The worker thread
 * passes its result back through the shared fields RevData, gotData, exception and fromAddress.
 */
namespace BralaNex.UcpClient
{
    using BralaNex.Utility;
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    public class UdpClientWithTimeout : IDisposable
    {
        protected int _port;
        protected string _hostname;
        protected int _timeout_milliseconds;
        protected System.Net.Sockets.UdpClient connection;
        protected Exception exception;
        protected System.Net.IPAddress fromAddress;
        protected bool gotData;
        protected IPEndPoint RemoteIpEndPoint;
        protected byte[] RevData;

        public UdpClientWithTimeout(string hostname, int port, int timeout_milliseconds)
        {
            // Any failure while binding is swallowed and leaves connection null; after that, Send
            // does nothing and Receive returns null.
            try
            {
                this._hostname = hostname;
                this._port = port;
                this._timeout_milliseconds = timeout_milliseconds;
                if (myNetworkInterface.MyIp != null)
                {
                    // For port 9999 the socket binds to 9998, on myNetworkInterface.MyIp when it
                    // is set and on all interfaces otherwise.
                    IPEndPoint localEP = new IPEndPoint(myNetworkInterface.MyIp, port - 1);
                    this.connection = new System.Net.Sockets.UdpClient(localEP);
                }
                else
                {
                    this.connection = new System.Net.Sockets.UdpClient(port - 1);
                }
                this.connection.EnableBroadcast = true;
            }
            catch
            {
            }
        }

        public void Close()
        {
            if (this.connection != null)
            {
                this.connection.Close();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && (this.connection != null))
            {
                this.connection.Close();
            }
        }

        protected void BeginReceive()
        {
            try
            {
                IPEndPoint ep = new IPEndPoint(System.Net.IPAddress.Any, 0);
                this.RevData = this.connection.Receive(ref ep);
                this.gotData = true;
                this.fromAddress = ep.Address;
            }
            catch (Exception ex)
            {
                this.exception = ex;
            }
        }

        public byte[] Receive()
        {
            if (this.connection != null)
            {
                // The shared fields are reset before each start so that results from an earlier
                // call cannot be read as this call's.
                this.gotData = false;
                this.exception = null;
                this.fromAddress = null;
                this.RemoteIpEndPoint = new IPEndPoint(System.Net.IPAddress.Any, 0);
                Thread thread1 = new Thread(new ThreadStart(this.BeginReceive));
                thread1.IsBackground = true;
                thread1.Start();
                // Join returns once the thread ends or the timeout passes. The fields then decide
                // whether to return the data, rethrow the worker's exception or throw
                // TimeoutException.
                thread1.Join(this._timeout_milliseconds);
                if (this.gotData)
                {
                    thread1.Abort();
                    return this.RevData;
                }
                if (this.exception != null)
                {
                    thread1.Abort();
                    throw this.exception;
                }
                thread1.Abort();
                throw new TimeoutException("UcpClient timed out");
            }
            return null;
        }

        public void Send(byte[] data, int Length)
        {
            if (this.connection != null)
            {
                // IPAddress.Parse accepts only an address literal, so a host name here throws
                // FormatException.
                IPEndPoint sendTo = new IPEndPoint(System.Net.IPAddress.Parse(this._hostname), this._port);
                this.connection.Send(data, Length, sendTo);
            }
        }

        /// <summary>
        /// Null until a Receive call gets data, and reset to null when the next Receive starts.
        /// </summary>
        public System.Net.IPAddress FromAddress
        {
            get
            {
                return this.fromAddress;
            }
        }
    }
}
