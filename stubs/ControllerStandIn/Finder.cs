// Part of the controller stand-in (stubs/ControllerStandIn, see Program.cs), which stands in for the DDC controller.
// The controller's finder protocol on UDP 47832, as BralaNex's ezUdpClient and DDC32eFinder speak it:
// who-is 0x71 (broadcast or unicast, optionally with the device's name) answered with the 132-byte reply;
// write MAC 0x72 and write network config 0x73 (IP, mask, gateway, port, DHCP, name = device instance),
// stored and shown in later replies; restart 0x77 answered with a short text. Requests carry 0xBAD8 and
// the payload length; 0x72, 0x73 and 0x77 name the controller by its 12-byte unique id.
// Receives on the stand-in's address and on the loopback broadcast 127.255.255.255 and answers from its own
// address; a written IP shows in the replies, the sockets stay where they are (as a controller before restart).
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ControllerStandIn
{
    public class Finder
    {
        public const int Port = 47832;
        readonly UdpClient own;
        readonly byte[] uniqueId, mac, ip, mask = { 255, 0, 0, 0 }, gateway = { 127, 0, 0, 1 };
        ushort port = 47808;
        bool dhcp;
        string name;

        public Finder(IPAddress address, Controller controller)
        {
            ip = address.GetAddressBytes();
            uniqueId = Encoding.ASCII.GetBytes("DDC-SI").Concat(ip).Concat(new byte[2]).ToArray();
            mac = new byte[] { 2, 0, ip[0], ip[1], ip[2], ip[3] };
            name = controller.DeviceInstance.ToString();
            own = Bind(address);
            Listen(own);
            Listen(Bind(IPAddress.Parse("127.255.255.255")));
        }

        static UdpClient Bind(IPAddress address)
        {
            UdpClient udp = new UdpClient();
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.Client.Bind(new IPEndPoint(address, Port));
            return udp;
        }

        void Listen(UdpClient udp)
        {
            new Thread(() =>
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] request = udp.Receive(ref from);
                    byte[] answer;
                    lock (own)
                        answer = Answer(request);
                    if (answer != null)
                        own.Send(answer, answer.Length, from);
                }
            }) { IsBackground = true }.Start();
        }

        byte[] Answer(byte[] rq)
        {
            if (rq.Length < 5 || rq[0] != 0xba || rq[1] != 0xd8)
                return null;
            if (rq[4] == 0x71)
                return rq.Length == 5 || Encoding.ASCII.GetString(rq, 5, rq.Length - 5) == name ? Reply() : null;
            if (rq.Length < 17 || !rq.Skip(5).Take(12).SequenceEqual(uniqueId))
                return null;
            switch (rq[4])
            {
                case 0x72:
                    Array.Copy(rq, 17, mac, 0, 6);
                    Program.Log("Finder: MAC " + BitConverter.ToString(mac));
                    return Reply();
                case 0x73:
                    Array.Copy(rq, 17, ip, 0, 4);
                    Array.Copy(rq, 21, mask, 0, 4);
                    Array.Copy(rq, 25, gateway, 0, 4);
                    port = (ushort)(rq[29] << 8 | rq[30]);
                    dhcp = rq[31] != 0;
                    name = Encoding.ASCII.GetString(rq, 32, rq.Length - 32).TrimEnd('\0');
                    Program.Log("Finder: network " + new IPAddress(ip) + " " + new IPAddress(mask) + " " + new IPAddress(gateway) + " port " + port + " device " + name);
                    return Reply();
                case 0x77:
                    Program.Log("Finder: restart");
                    byte[] text = Encoding.ASCII.GetBytes("Restart OK");
                    return new byte[] { 0xba, 0xd8, 0, (byte)text.Length }.Concat(text).ToArray();
            }
            return null;
        }

        /// <summary>
        /// 0xBAD8, length 0x80, then version, revision, unique id, MAC, IP, mask, gateway, port, expansion
        /// functions (BACnet and gateway), DHCP, and at 0x44 the name (the device instance).
        /// </summary>
        byte[] Reply()
        {
            byte[] r = new byte[132];
            r[0] = 0xba;
            r[1] = 0xd8;
            r[3] = 0x80;
            r[4] = 1;
            uniqueId.CopyTo(r, 6);
            mac.CopyTo(r, 18);
            ip.CopyTo(r, 24);
            mask.CopyTo(r, 28);
            gateway.CopyTo(r, 32);
            r[36] = (byte)(port >> 8);
            r[37] = (byte)port;
            r[38] = 0x03;
            r[40] = (byte)(dhcp ? 1 : 0);
            Encoding.ASCII.GetBytes(name).CopyTo(r, 0x44);
            return r;
        }
    }
}
