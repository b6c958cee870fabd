// Stands in for the project's DDC controller (a device that can't be had here): it answers BACnet/IP
// on UDP 47808 of a loopback address from its own object table (Controller.cs), one line per request
// on stdout. Start: mono ControllerStandIn.exe 127.0.0.2 [device-instance, default 1001]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BACnetEnums;
using TalsaVia;

namespace ControllerStandIn
{
    public static class Program
    {
        const int Port = 47808;
        static Socket unicast;
        public static Controller State;
        /// <summary>Clients that gave the right password (DeviceCommunicationControl) since their last download</summary>
        static readonly HashSet<IPEndPoint> loggedIn = new HashSet<IPEndPoint>();
        /// <summary>The client whose download of the program (file 676, from position 0 on) a login admitted</summary>
        static IPEndPoint writer;

        public static int Main(string[] args)
        {
            IPAddress ip;
            if (args.Length < 1 || !IPAddress.TryParse(args[0], out ip) || !IPAddress.IsLoopback(ip))
            {
                Console.Error.WriteLine("usage: mono ControllerStandIn.exe <loopback-ip, e.g. 127.0.0.2> [device-instance]");
                return 2;
            }
            State = new Controller(args.Length > 1 ? uint.Parse(args[1]) : 1001);
            unicast = Bind(ip);
            Socket broadcast = Bind(IPAddress.Parse("127.255.255.255"));   // hears Who-Is / Who-Has
            new Thread(() => Listen(broadcast)) { IsBackground = true }.Start();
            Log("ControllerStandIn device " + State.DeviceInstance + " on " + ip + ":" + Port);
            new Finder(ip, State);   // the controller finder, UDP 47832
            Listen(unicast);
            return 0;
        }

        static Socket Bind(IPAddress ip)
        {
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            s.Bind(new IPEndPoint(ip, Port));
            return s;
        }

        public static void Log(string line)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }

        static void Listen(Socket s)
        {
            byte[] buffer = new byte[2048];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int n = s.ReceiveFrom(buffer, ref from);
                lock (State)
                {
                    try
                    {
                        Handle(buffer.Take(n).ToArray(), (IPEndPoint)from);
                    }
                    catch (Exception ex)
                    {
                        Log("bad frame from " + from + ": " + ex.Message);
                    }
                }
            }
        }

        /// <summary>BVLC original unicast/broadcast, then the NPDU header, then the APDU</summary>
        static void Handle(byte[] f, IPEndPoint from)
        {
            // Only Original-Unicast-NPDU and Original-Broadcast-NPDU frames carrying
            // application-layer NPDUs are handled, and everything else is dropped without an
            // answer. This includes a Forwarded-NPDU from a BBMD, which a BACnet/IP device would
            // process like a local broadcast, and network-layer messages (control bit 0x80).
            if (f.Length < 7 || f[0] != 0x81 || (f[1] != 0x0A && f[1] != 0x0B) || (f[5] & 0x80) != 0)
                return;
            byte control = f[5];
            int pos = 6;
            if ((control & 0x20) != 0)   // DNET, DLEN, DADR
                pos += 3 + f[pos + 2];
            if ((control & 0x08) != 0)   // SNET, SLEN, SADR
                pos += 3 + f[pos + 2];
            if ((control & 0x20) != 0)   // hop count
                pos++;
            if ((f[pos] & 0xF0) == 0x10)
                Unconfirmed(f, pos + 2, (BACNET_UNCONFIRMED_SERVICE)f[pos + 1], from);
            else if ((f[pos] & 0xF0) == 0x00)
                Confirmed(f, pos, from);
        }

        /// <summary>
        /// The reply's NPDU has no destination address. A request that Handle found carrying
        /// SNET/SADR from a router is answered without the DNET/DADR that BACnet uses to route the
        /// answer back, so only clients on the local link get a usable reply.
        /// </summary>
        static void Send(byte[] apdu, IPEndPoint to)
        {
            byte[] f = new byte[6 + apdu.Length];
            f[0] = 0x81;
            f[1] = (byte)BACNET_BVLC_FUNCTION.BVLC_ORIGINAL_UNICAST_NPDU;
            f[2] = (byte)(f.Length >> 8);
            f[3] = (byte)f.Length;
            f[4] = 1;   // NPDU version, no addresses
            apdu.CopyTo(f, 6);
            unicast.SendTo(f, to);
        }

        static byte[] Cat(params byte[][] parts)
        {
            return bacutility.tobyteArray(parts.ToList());
        }

        static int Need(int len)
        {
            if (len < 0)
                throw new FormatException("missing or wrong tag");
            return len;
        }

        static string Id(BACNET_OBJECT_TYPE type, uint inst)
        {
            return type.ToString().Replace("OBJECT_", "") + ":" + inst;
        }

        static string Show(byte[] v, BACNET_PROPERTY_ID p)
        {
            try
            {
                return BACnet_Application_Data_Value.Decode(v, p).Replace("\n", ", ");
            }
            catch
            {
                return BitConverter.ToString(v);
            }
        }

        static void Unconfirmed(byte[] f, int pos, BACNET_UNCONFIRMED_SERVICE service, IPEndPoint from)
        {
            uint low = 0, high = BACnetObjectCenter.BACNET_MAX_INSTANCE;
            switch (service)
            {
                case BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_IS:
                case BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_HAS:
                    if (bacdcode.decode_is_context_tag(f, 0, pos))
                    {
                        pos += Need(bacdcode.decode_context_unsigned(f, 0, ref low, pos));
                        pos += Need(bacdcode.decode_context_unsigned(f, 1, ref high, pos));
                    }
                    bool inRange = low <= State.DeviceInstance && State.DeviceInstance <= high;
                    if (service == BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_WHO_IS)
                    {
                        Log("Who-Is " + low + "-" + high + " from " + from + (inRange ? " -> I-Am " + State.DeviceInstance : ""));
                        if (inRange)
                            Send(Cat(new byte[] { 0x10, (byte)BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_I_AM },
                                bacdcode.encode_application_object_id(BACNET_OBJECT_TYPE.OBJECT_DEVICE, State.DeviceInstance),
                                bacdcode.encode_application_unsigned(Controller.MaxApdu),
                                bacdcode.encode_application_enumerated((uint)BACNET_SEGMENTATION.SEGMENTATION_NONE),
                                bacdcode.encode_application_unsigned(Controller.VendorId)), from);
                        return;
                    }
                    BacObject o;
                    string asked;
                    if (bacdcode.decode_is_context_tag(f, 2, pos))
                    {
                        ushort type = 0;
                        uint inst = 0;
                        Need(bacdcode.decode_context_object_id(f, 2, ref type, ref inst, pos));
                        o = State.Find((BACNET_OBJECT_TYPE)type, inst);
                        asked = Id((BACNET_OBJECT_TYPE)type, inst);
                    }
                    else
                    {
                        asked = "";
                        Need(bacdcode.decode_context_character_string(f, 3, ref asked, pos));
                        o = State.Find(asked);
                        asked = "\"" + asked + "\"";
                    }
                    inRange &= o != null;
                    Log("Who-Has " + asked + " " + low + "-" + high + " from " + from + (inRange ? " -> I-Have " + Id(o.Type, o.Instance) + " \"" + o.Name + "\"" : ""));
                    if (inRange)
                        Send(new ihave(State.DeviceInstance, o.Type, o.Instance, o.Name).Encode, from);
                    return;
                // The decoded date and time are only written to the log, and nothing here passes
                // them to State. A BACnet device that executes TimeSynchronization sets its local
                // date and time from them.
                case BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_TIME_SYNCHRONIZATION:
                    BACnet_Date date = null;
                    BACnet_Time time = null;
                    pos += Need(bacdcode.decode_application_date(f, ref date, pos));
                    Need(bacdcode.decode_application_time(f, ref time, pos));
                    Log(string.Format("TimeSynchronization {0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00} from {6}",
                        date.year, date.month, date.day, time.hour, time.min, time.sec, from));
                    return;
                // Every other unconfirmed service, I-Am and event notifications included, is
                // logged and otherwise ignored.
                default:
                    Log(service + " from " + from + " (not answered)");
                    return;
            }
        }

        static void Confirmed(byte[] f, int pos, IPEndPoint from)
        {
            int maxResponse = bacdcode.decode_max_apdu(f[pos + 1]);
            byte invoke = f[pos + 2];
            BACNET_CONFIRMED_SERVICE service = (BACNET_CONFIRMED_SERVICE)f[pos + 3];
            pos += 4;
            byte[] reply;
            try
            {
                switch (service)
                {
                    case BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY:
                        reply = ReadProperty(f, pos, invoke, from);
                        break;
                    case BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROP_MULTIPLE:
                        reply = ReadPropertyMultiple(f, pos, invoke, from);
                        break;
                    case BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_WRITE_PROPERTY:
                        reply = WriteProperty(f, pos, invoke, from);
                        break;
                    case BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_DEVICE_COMMUNICATION_CONTROL:
                        reply = DeviceCommunicationControl(f, pos, invoke, from);
                        break;
                    case BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_READ_FILE:
                    case BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_WRITE_FILE:
                        reply = AtomicFile(f, pos, invoke, service, from);
                        break;
                    default:
                        Log(service + " from " + from + " -> Reject (unrecognized service)");
                        reply = bacerror.reject_encode_apdu(invoke, BACNET_REJECT_REASON.REJECT_REASON_UNRECOGNIZED_SERVICE);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log(service + " from " + from + " -> Reject (" + ex.Message + ")");
                reply = bacerror.reject_encode_apdu(invoke, BACNET_REJECT_REASON.REJECT_REASON_MISSING_REQUIRED_PARAMETER);
            }
            if (reply.Length > maxResponse)
            {
                Log("  answer of " + reply.Length + " bytes > " + maxResponse + " -> Abort (segmentation not supported)");
                reply = bacerror.abort_encode_apdu(invoke, BACNET_ABORT_REASON.ABORT_REASON_SEGMENTATION_NOT_SUPPORTED, true);
            }
            Send(reply, from);
        }

        static byte[] ReadProperty(byte[] f, int pos, byte invoke, IPEndPoint from)
        {
            ushort type = 0;
            uint inst = 0, prop = 0, index = Controller.All;
            pos += Need(bacdcode.decode_context_object_id(f, 0, ref type, ref inst, pos));
            pos += Need(bacdcode.decode_context_enumerated(f, 1, ref prop, pos));
            if (pos < f.Length)
                Need(bacdcode.decode_context_unsigned(f, 2, ref index, pos));
            BACNET_PROPERTY_ID p = (BACNET_PROPERTY_ID)prop;
            BacObject o = State.Find((BACNET_OBJECT_TYPE)type, inst);
            BACNET_ERROR_CLASS errorClass;
            BACNET_ERROR_CODE errorCode;
            byte[] v = State.Read(o, p, index, out errorClass, out errorCode);
            Log("ReadProperty " + Id((BACNET_OBJECT_TYPE)type, inst) + " " + p + (index != Controller.All ? "[" + index + "]" : "")
                + " from " + from + (v == null ? " -> Error " + errorCode : " = " + Show(v, p)));
            if (v == null)
                return bacerror.bacerror_encode_apdu(invoke, BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY, errorClass, errorCode);
            return Cat(new byte[] { 0x30, invoke, (byte)BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROPERTY },
                bacdcode.encode_context_object_id(0, o.Type, o.Instance),
                bacdcode.encode_context_enumerated(1, prop),
                index != Controller.All ? bacdcode.encode_context_unsigned(2, index) : new byte[0],
                bacdcode.encode_opening_tag(3), v, bacdcode.encode_closing_tag(3));
        }

        static byte[] ReadPropertyMultiple(byte[] f, int pos, byte invoke, IPEndPoint from)
        {
            List<byte[]> ack = new List<byte[]> { new byte[] { 0x30, invoke, (byte)BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_READ_PROP_MULTIPLE } };
            string asked = "";
            while (pos < f.Length)
            {
                ushort type = 0;
                uint inst = 0;
                pos += Need(bacdcode.decode_context_object_id(f, 0, ref type, ref inst, pos));
                if (!bacdcode.decode_is_opening_tag_number(f, 1, pos++))
                    throw new FormatException("no property list");
                BacObject o = State.Find((BACNET_OBJECT_TYPE)type, inst);
                ack.Add(o == null ? bacdcode.encode_context_object_id(0, (BACNET_OBJECT_TYPE)type, inst) : bacdcode.encode_context_object_id(0, o.Type, o.Instance));
                ack.Add(bacdcode.encode_opening_tag(1));
                asked += " " + Id((BACNET_OBJECT_TYPE)type, inst);
                while (!bacdcode.decode_is_closing_tag_number(f, 1, pos))
                {
                    uint prop = 0, index = Controller.All;
                    pos += Need(bacdcode.decode_context_enumerated(f, 0, ref prop, pos));
                    if (bacdcode.decode_is_context_tag(f, 1, pos) && !bacdcode.IS_CLOSING_TAG(f, pos))
                        pos += Need(bacdcode.decode_context_unsigned(f, 1, ref index, pos));
                    asked += " " + (BACNET_PROPERTY_ID)prop + (index != Controller.All ? "[" + index + "]" : "");
                    foreach (BACNET_PROPERTY_ID p in State.Expand(o, (BACNET_PROPERTY_ID)prop))
                    {
                        BACNET_ERROR_CLASS errorClass;
                        BACNET_ERROR_CODE errorCode;
                        byte[] v = State.Read(o, p, index, out errorClass, out errorCode);
                        ack.Add(bacdcode.encode_context_enumerated(2, (uint)p));
                        if (index != Controller.All)
                            ack.Add(bacdcode.encode_context_unsigned(3, index));
                        if (v != null)
                            ack.Add(Cat(bacdcode.encode_opening_tag(4), v, bacdcode.encode_closing_tag(4)));
                        else
                            ack.Add(Cat(bacdcode.encode_opening_tag(5), bacdcode.encode_application_enumerated((uint)errorClass),
                                bacdcode.encode_application_enumerated((uint)errorCode), bacdcode.encode_closing_tag(5)));
                    }
                }
                pos++;
                ack.Add(bacdcode.encode_closing_tag(1));
            }
            Log("ReadPropertyMultiple" + asked + " from " + from);
            return bacutility.tobyteArray(ack);
        }

        /// <summary>Length of the application-tagged value at pos (a boolean holds its value in the tag)</summary>
        static int ValueLength(byte[] f, int pos)
        {
            byte tag = 0;
            uint len = 0;
            int n = bacdcode.decode_tag_number_and_value(f, ref tag, ref len, pos);
            if (bacdcode.IS_CONTEXT_SPECIFIC(f, pos) || tag != (byte)BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN)
                n += (int)len;
            return n;
        }

        static byte[] WriteProperty(byte[] f, int pos, byte invoke, IPEndPoint from)
        {
            ushort type = 0;
            uint inst = 0, prop = 0, index = Controller.All, priority = 16;
            pos += Need(bacdcode.decode_context_object_id(f, 0, ref type, ref inst, pos));
            pos += Need(bacdcode.decode_context_enumerated(f, 1, ref prop, pos));
            if (bacdcode.decode_is_context_tag(f, 2, pos))
                pos += Need(bacdcode.decode_context_unsigned(f, 2, ref index, pos));
            if (!bacdcode.decode_is_opening_tag_number(f, 3, pos++))
                throw new FormatException("no value");
            int start = pos;
            while (!bacdcode.decode_is_closing_tag_number(f, 3, pos))
                pos += ValueLength(f, pos);
            byte[] value = f.Skip(start).Take(pos - start).ToArray();
            pos++;
            if (pos < f.Length)
                Need(bacdcode.decode_context_unsigned(f, 4, ref priority, pos));
            BACNET_PROPERTY_ID p = (BACNET_PROPERTY_ID)prop;
            BACNET_ERROR_CLASS errorClass;
            BACNET_ERROR_CODE errorCode;
            BacObject o = State.Find((BACNET_OBJECT_TYPE)type, inst);
            byte[] before = o != null && o.Type == BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE ? State.Read(o, BACNET_PROPERTY_ID.PROP_PRESENT_VALUE, Controller.All, out errorClass, out errorCode) : null;
            bool ok = State.Write(o, p, index, value, priority, out errorClass, out errorCode);
            Log("WriteProperty " + Id((BACNET_OBJECT_TYPE)type, inst) + " " + p + (index != Controller.All ? "[" + index + "]" : "")
                + " = " + Show(value, p) + " @" + priority + " from " + from + (ok ? " -> ok" : " -> Error " + errorCode));
            if (!ok)
                return bacerror.bacerror_encode_apdu(invoke, BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_WRITE_PROPERTY, errorClass, errorCode);
            if (before != null && !before.SequenceEqual(State.Read(o, BACNET_PROPERTY_ID.PROP_PRESENT_VALUE, Controller.All, out errorClass, out errorCode)))
                ChangeOfState(o, before[1] == 0, from);
            return bacdcode.encode_simple_ack(invoke, BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_WRITE_PROPERTY);
        }

        /// <summary>
        /// UnconfirmedEventNotification (change of state, event) of a binary value that a write turned to
        /// active (offnormal) or inactive (normal), to the client that wrote it.
        /// </summary>
        static void ChangeOfState(BacObject o, bool active, IPEndPoint to)
        {
            // The notification goes only to the client whose write changed the value, not to the
            // recipients of a notification class as in BACnet. It uses fixed values: process
            // identifier 1, notification class 0, priority 100 and ackRequired false. The
            // transition is inferred from the old present value's encoding: before[1] == 0 means
            // it was inactive, so the event is normal to offnormal.
            uint from = (uint)(active ? BACNET_EVENT_STATE.EVENT_STATE_NORMAL : BACNET_EVENT_STATE.EVENT_STATE_OFFNORMAL);
            uint state = (uint)(active ? BACNET_EVENT_STATE.EVENT_STATE_OFFNORMAL : BACNET_EVENT_STATE.EVENT_STATE_NORMAL);
            string text = o.Name + (active ? " active" : " inactive");
            Log("UnconfirmedEventNotification " + Id(o.Type, o.Instance) + " \"" + text + "\" to " + to);
            Send(Cat(new byte[] { 0x10, (byte)BACNET_UNCONFIRMED_SERVICE.SERVICE_UNCONFIRMED_EVENT_NOTIFICATION },
                bacdcode.encode_context_unsigned(0, 1),
                bacdcode.encode_context_object_id(1, BACNET_OBJECT_TYPE.OBJECT_DEVICE, State.DeviceInstance),
                bacdcode.encode_context_object_id(2, o.Type, o.Instance),
                bacdcode.encode_opening_tag(3), bacdcode.encode_opening_tag(2), bacdcode.encode_application_date(DateTime.Now),
                bacdcode.encode_application_time(DateTime.Now), bacdcode.encode_closing_tag(2), bacdcode.encode_closing_tag(3),
                bacdcode.encode_context_unsigned(4, 0),
                bacdcode.encode_context_unsigned(5, 100),
                bacdcode.encode_context_enumerated(6, (uint)BACNET_EVENT_TYPE.EVENT_CHANGE_OF_STATE),
                bacdcode.encode_context_character_string(7, text),
                bacdcode.encode_context_enumerated(8, (uint)BACNET_NOTIFY_TYPE.NOTIFY_EVENT),
                bacdcode.encode_tag(9, true, 1), new byte[] { 0 },   // ackRequired false
                bacdcode.encode_context_enumerated(10, from),
                bacdcode.encode_context_enumerated(11, state)), to);
        }

        /// <summary>
        /// DeviceCommunicationControl: [0] time duration, [1] enable/disable, [2] password. A controller
        /// holding a program takes only that program's password (Controller.Password); a wrong one is
        /// refused with security / password-failure.
        /// </summary>
        static byte[] DeviceCommunicationControl(byte[] f, int pos, byte invoke, IPEndPoint from)
        {
            // The duration and the enable/disable choice are decoded only for the log. BACnet has
            // disable make a device stop answering other requests until the duration ends or it is
            // enabled again. Here communication never stops, and an accepted password does nothing
            // but add the client to loggedIn.
            uint duration = 0, enable = 0;
            byte tag = 0;
            uint len = 0;
            byte[] password = new byte[0];
            if (bacdcode.decode_is_context_tag(f, 0, pos))
                pos += Need(bacdcode.decode_context_unsigned(f, 0, ref duration, pos));
            pos += Need(bacdcode.decode_context_enumerated(f, 1, ref enable, pos));
            if (pos < f.Length && bacdcode.decode_is_context_tag(f, 2, pos))
            {
                pos += bacdcode.decode_tag_number_and_value(f, ref tag, ref len, pos);
                password = f.Skip(pos + 1).Take((int)len - 1).ToArray();   // after the character set
            }
            bool ok = State.Password == null || State.Password.SequenceEqual(password);
            if (ok)
                loggedIn.Add(from);
            Log("DeviceCommunicationControl " + (enable == 0 ? "enable" : "disable") + (duration != 0 ? " " + duration + " min" : "")
                + " password " + BitConverter.ToString(password) + " from " + from + (ok ? " -> ok" : " -> Error PASSWORD_FAILURE"));
            if (!ok)
                return bacerror.bacerror_encode_apdu(invoke, BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_DEVICE_COMMUNICATION_CONTROL,
                    BACNET_ERROR_CLASS.ERROR_CLASS_SECURITY, BACNET_ERROR_CODE.ERROR_CODE_PASSWORD_FAILURE);
            return bacdcode.encode_simple_ack(invoke, BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_DEVICE_COMMUNICATION_CONTROL);
        }

        /// <summary>
        /// AtomicReadFile / AtomicWriteFile, stream access. A write at position 0 replaces the file's
        /// content, one further on overwrites and extends it (-1 appends). While the program (file 676)
        /// has a password, it takes a download only from a client that logged in for it.
        /// </summary>
        static byte[] AtomicFile(byte[] f, int pos, byte invoke, BACNET_CONFIRMED_SERVICE service, IPEndPoint from)
        {
            bool write = service == BACNET_CONFIRMED_SERVICE.SERVICE_CONFIRMED_ATOMIC_WRITE_FILE;
            byte tag = 0;
            uint len = 0, count = 0;
            ushort type = 0;
            uint inst = 0;
            int start = 0;
            byte[] data = null;
            pos += bacdcode.decode_tag_number_and_value(f, ref tag, ref len, pos);
            pos += bacdcode.decode_object_id(f, ref type, ref inst, pos);
            BacObject o = State.Find((BACNET_OBJECT_TYPE)type, inst);
            // Only stream access is served. A request using record access, which BACnet also
            // defines for AtomicReadFile and AtomicWriteFile, gets invalid-file-access-method once
            // the file is found to exist.
            bool stream = bacdcode.decode_is_opening_tag_number(f, 0, pos++);
            if (stream)
            {
                pos += bacdcode.decode_tag_number_and_value(f, ref tag, ref len, pos);
                pos += bacdcode.decode_signed(f, len, ref start, pos);
                pos += bacdcode.decode_tag_number_and_value(f, ref tag, ref len, pos);
                if (write)
                    bacdcode.decode_octet_string(f, len, ref data, pos);
                else
                    bacdcode.decode_unsigned(f, len, ref count, pos);
            }
            string what = (write ? "AtomicWriteFile " : "AtomicReadFile ") + Id((BACNET_OBJECT_TYPE)type, inst) + " start " + start
                + (write ? " " + (data == null ? 0 : data.Length) + " bytes" : " count " + count) + " from " + from;
            BACNET_ERROR_CLASS errorClass = BACNET_ERROR_CLASS.ERROR_CLASS_SERVICES;
            BACNET_ERROR_CODE errorCode;
            bool program = o != null && o == State.Find(BACNET_OBJECT_TYPE.OBJECT_FILE, 676);
            if (write && program && start == 0)   // a login admits one download
                writer = loggedIn.Remove(from) ? from : null;
            if (o == null || o.Data == null)
            {
                errorClass = BACNET_ERROR_CLASS.ERROR_CLASS_OBJECT;
                errorCode = BACNET_ERROR_CODE.ERROR_CODE_UNKNOWN_OBJECT;
            }
            else if (!stream)
                errorCode = BACNET_ERROR_CODE.ERROR_CODE_INVALID_FILE_ACCESS_METHOD;
            else if (write && (o.Flag(BACNET_PROPERTY_ID.PROP_READ_ONLY) || program && State.Password != null && !from.Equals(writer)))
                errorCode = BACNET_ERROR_CODE.ERROR_CODE_FILE_ACCESS_DENIED;
            else if (start < (write ? -1 : 0) || start > o.Data.Length)
                errorCode = BACNET_ERROR_CODE.ERROR_CODE_INVALID_FILE_START_POSITION;
            else if (write)
            {
                if (start == -1)
                    start = o.Data.Length;
                byte[] content = new byte[start == 0 ? data.Length : Math.Max(o.Data.Length, start + data.Length)];
                if (start > 0)
                    o.Data.CopyTo(content, 0);
                data.CopyTo(content, start);
                o.Data = content;
                Log(what + " -> file size " + o.Data.Length);
                return Cat(new byte[] { 0x30, invoke, (byte)service },
                    bacdcode.encode_tag(0, true, (uint)bacdcode.encode_bacnet_signed(start).Length), bacdcode.encode_bacnet_signed(start));
            }
            else
            {
                int n = (int)Math.Min(count, (uint)(o.Data.Length - start));
                bool end = start + n >= o.Data.Length;
                Log(what + " -> " + n + " bytes" + (end ? ", end of file" : ""));
                return Cat(new byte[] { 0x30, invoke, (byte)service }, bacdcode.encode_application_boolean(end),
                    bacdcode.encode_opening_tag(0), bacdcode.encode_application_signed(start),
                    bacdcode.encode_application_octet_string(o.Data.Skip(start).Take(n).ToArray()), bacdcode.encode_closing_tag(0));
            }
            Log(what + " -> Error " + errorCode);
            return bacerror.bacerror_encode_apdu(invoke, service, errorClass, errorCode);
        }
    }
}
