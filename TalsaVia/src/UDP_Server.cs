/*
 * Runs a BACnet/IP UDP endpoint that binds a socket, receives datagrams asynchronously and answers
 * each one. A constructor may resolve a local IPv4 address from an adapter description, then
 * initUdpServer binds, starts the first receive and computes the subnet broadcast address.
 * OnReceive copies each datagram, re-arms the receive, and passes the copy under a lock to
 * BVLC.Decode through AddRevData. A reply is broadcast when the request was an original broadcast;
 * otherwise it goes to the sender's address on this server's port. Send or receive failures close
 * the socket and set hadError and closed, which IsOpen reflects.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace TalsaVia
{
    public class UDP_Server : IDisposable
    {

        public List<byte[]> RevArray = new List<byte[]>();

        bool closed = true;
        Socket serverSocket;

        /// <summary>
        /// Receive buffer; OnReceive assigns a fresh 4096-byte array before each new receive.
        /// </summary>
        byte[] byteData = new byte[4096];
        /// <summary>
        /// 0xBAC0 is 47808; both constructors overwrite it.
        /// </summary>
        int port = 0xBAC0;
        bool hadError = false;
        bool fault = false;
        public bool IsOpen { get { return serverSocket != null && !hadError && !closed; } }
        public bool Fault { get { return fault; } }
        public bool HadError { get { return hadError; } }
        string faultmessage = "";
        public string FaultMessage { get { return faultmessage; } }

        /// <summary>
        /// Constructor port in number of UPD socket
        /// </summary>
        /// <param name="PortId"></param>
        /// <param name="interfaceName"></param>
        public UDP_Server(int PortId, string interfaceName)
        {

            // An empty name, or one matching no adapter description, leaves myip null, so myIP
            // falls back to the first DNS address.
            if (interfaceName != "")
            {
                myip = getIpByInterface(interfaceName);
            }
            port = PortId;
            // When setup fails, Fault becomes true and FaultMessage holds the socket error text.
            fault = !(initUdpServer());
        }

        public UDP_Server(int PortId)
        {
            port = PortId;
            fault = !(initUdpServer());
        }

        IPAddress myip = null;
        IPAddress LocalBroadcast = null;

        /// <summary>
        /// Returns " : " plus the description of the adapter holding this IPv4 address. Any other
        /// address, including every IPv6 one, gets " : ??".
        /// </summary>
        private static string getInterfaceName(IPAddress address)
        {
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation ip in networkInterface.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        if (address.Equals(ip.Address))
                        {
                            return " : " + networkInterface.Description;
                        }
                    }
                }
            }
            return " : ??";
        }

        /// <summary>
        /// Returns the first IPv4 unicast address of the first adapter whose Description matches
        /// exactly, or null.
        /// </summary>
        private IPAddress getIpByInterface(string interfaceName)
        {
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.Description == interfaceName)
                {
                    foreach (UnicastIPAddressInformation ip in networkInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            return ip.Address;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Lists each host DNS address followed by its adapter suffix from getInterfaceName, or
        /// returns null when the host has none. The host entry is looked up again for every
        /// element.
        /// </summary>
        static public string[] getInterface
        {
            get
            {
                int num = Dns.GetHostEntry(Dns.GetHostName()).AddressList.Length;
                if (num == 0)
                {
                    return null;
                }
                else
                {
                    string[] ret = new string[num];
                    for (int i = 0; i < num; i++)
                    {
                        ret[i] = Dns.GetHostEntry(Dns.GetHostName()).AddressList[i].ToString() + UDP_Server.getInterfaceName(Dns.GetHostEntry(Dns.GetHostName()).AddressList[i]);
                    }
                    return ret;
                }
            }
        }

        /// <summary>
        /// Throws ArgumentException when no adapter owns the address; during initUdpServer this
        /// ends up as a fault.
        /// </summary>
        private IPAddress GetSubnetMask(IPAddress address)
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation unicastIPAddressInformation in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (unicastIPAddressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        if (address.Equals(unicastIPAddressInformation.Address))
                        {
                            return unicastIPAddressInformation.IPv4Mask;
                        }
                    }
                }
            }
            throw new ArgumentException(string.Format("Can't find subnetmask for IP address '{0}'", address));
        }

        /// <summary>
        /// The configured address if one was found, else the first address DNS resolves for the
        /// host name.
        /// </summary>
        public IPAddress myIP
        {
            get
            {
                if (myip != null)
                {
                    return myip;
                }
                else
                {
                    return Dns.Resolve(Dns.GetHostName()).AddressList[0];
                }
            }
        }

        public string myIP_Port
        {
            get
            {
                return myIP.ToString() + ":" + port.ToString();
            }
        }

        private IPAddress getLocalBroadcast()
        {
            byte[] ip = myIP.GetAddressBytes();
            byte[] mask = GetSubnetMask(myIP).GetAddressBytes();
            byte[] bResult = new byte[ip.Length];
            string ret = "";
            for (int i = 0; i < mask.Length; i++)
            {
                bResult[i] = (byte)(ip[i] | (~mask[i] & 0xff));
                ret += bResult[i].ToString() + ".";
            }
            return IPAddress.Parse(ret.Substring(0, ret.Length - 1));
        }

        /// <summary>
        /// The order is bind, start receiving, then compute the broadcast address. If any step
        /// throws, the socket is closed and false is returned. closed is cleared only after every
        /// step succeeds.
        /// </summary>
        private bool initUdpServer()
        {
            try
            {
                //Initialise the socket
                serverSocket = new Socket(AddressFamily.InterNetwork,
                                                       SocketType.Dgram,
                                                       ProtocolType.Udp);
                serverSocket.EnableBroadcast = true;

                //Initialise the IPEndPoint for the server
                IPEndPoint server = new IPEndPoint(myIP, port);

                //Associate the socket with this IP address and port
                serverSocket.Bind(server);

                //Initialise the IPEndPoint for the clients
                IPEndPoint epSender = new IPEndPoint(IPAddress.Any, 0);

                //Initialise the EndPoint for the clients
                EndPoint epSender2 = (EndPoint)epSender;

                //Receive data
                serverSocket.BeginReceiveFrom(byteData, 0, byteData.Length, SocketFlags.None, ref epSender2,
                                             new AsyncCallback(OnReceive), epSender2);
                LocalBroadcast = getLocalBroadcast();
                closed = false;

                return true;
            }
            catch (Exception ex)
            {
                BACnetMessageCenter.ShowMessage(ex.Message);
                faultmessage = "UDP Socket : " + ex.Message;
                if (serverSocket != null)
                    serverSocket.Close();
                return false;
            }
        }

        /// <summary>
        /// Send data with UDP_Server Port
        /// </summary>
        /// <param name="message"></param>
        public void Send(byte[] message)
        {
            // Broadcasts to the local subnet on this server's port; LocalBroadcast stays null when
            // initialisation failed.
            IPEndPoint ep = new IPEndPoint(LocalBroadcast, port);
            this.Send(message, ep);
        }

        public void Send(byte[] message, IPAddress ip)
        {
            IPEndPoint ep = new IPEndPoint(ip, port);
            this.Send(message, ep);
        }

        /// <summary>
        /// Sends asynchronously. A synchronous exception closes the socket and marks the server
        /// closed and in error; completion errors are handled in OnSend.
        /// </summary>
        public void Send(byte[] message, EndPoint epSender)
        {
            try
            {
                serverSocket.BeginSendTo(message, 0, message.Length, SocketFlags.None, epSender, new AsyncCallback(OnSend), epSender);
            }
            catch
            {
                hadError = true;
                serverSocket.Close();
                closed = true;
            }
        }

        /// <summary>
        /// Reading buffer[1] is within range here, because Decode returns non-null only for frames
        /// of at least four bytes. A reply to a broadcast goes to the subnet broadcast address; any
        /// other reply goes back to the sender's IP on this server's port, not on the sender's
        /// source port.
        /// </summary>
        void AddRevData(IPAddress ipAddr, byte[] buffer)
        {
            BVLC bvlc = new BVLC(ipAddr);
            byte[] T = bvlc.Decode(buffer);
            if (T != null)
            {
                if ((BACnetEnums.BACNET_BVLC_FUNCTION)buffer[1] == BACnetEnums.BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_BROADCAST_NPDU)
                {
                    Send(T);// Forward Message From Broadcast.
                    return;
                }

                IPEndPoint ep = new IPEndPoint(ipAddr, port);
                Send(T, ep);
            }
        }

        /// <summary>
        /// Copies the first length bytes of byteData into a new array sized to the datagram.
        /// </summary>
        private byte[] copyRecData(int length)
        {
            byte[] buffer = new byte[length];
            for (int i = 0; i < length; i++)
            {
                buffer[i] = byteData[i];
            }
            return buffer;
        }

        /// <summary>
        /// The datagram is copied before byteData is replaced and the next receive is started, so
        /// processing never reads a buffer being refilled. Re-arming before processing lets the
        /// next datagram arrive meanwhile, and the lock makes AddRevData calls run one at a time.
        /// Any exception, including EndReceiveFrom on a closed socket, marks the server in error
        /// and closed.
        /// </summary>
        void OnReceive(IAsyncResult ar)
        {
            try
            {
                IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);

                //Get the clients details

                EndPoint epSender = (EndPoint)ep;
                int bufSize = serverSocket.EndReceiveFrom(ar, ref epSender);

                byte[] rebuff = null;
                rebuff = copyRecData(bufSize);
                IPAddress ipAddr = ((IPEndPoint)epSender).Address;

                //将存放Buffer重新初始化
                byteData = new byte[4096];

                //Begin listening for broadcasts

                serverSocket.BeginReceiveFrom(byteData, 0, byteData.Length, SocketFlags.None, ref epSender,
                                                               new AsyncCallback(OnReceive), epSender);

                if (rebuff != null)
                {
                    lock (this)     // 下一包已在另一執行緒收到時，依序處理
                        AddRevData(ipAddr, rebuff);
                }
            }
            catch
            {
                hadError = true;
                closed = true;
                serverSocket.Close();
            }
        }

        /// <summary>
        /// Swallows exceptions from closing and sets closed without touching hadError.
        /// </summary>
        public void Close()
        {
            if (serverSocket != null)
                try
                {
                    serverSocket.Close();
                }
                catch { }
            closed = true;
        }

        /// <summary>
        /// A failed send completion closes the socket and marks the server closed and in error, the
        /// same as a synchronous send failure.
        /// </summary>
        void OnSend(IAsyncResult ar)
        {
            try
            {
                serverSocket.EndSendTo(ar);
            }
            catch (Exception exSend)
            {
                hadError = true;
                serverSocket.Close();
                closed = true;
            }
        }
        #region IDisposable Members

        /// <summary>
        /// Disposing is the same as calling Close.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        #endregion
    }

}
