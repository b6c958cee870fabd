/*
 * Drives the TalsaVia BACnet code against the StandIn fixture's device and the tool's own device.
 * It covers Who-Is and Who-Has discovery, object and property scans, a prioritized write and its
 * release, time sync, atomic file write and read, a timeout, raw frames to the tool's port,
 * backup, and fmBancetPioneer's setup and tree save. Stack calls go through BacnetLoop.Run, and
 * results are polled with BacnetLoop.WaitFor. One StandIn is shared by the class. The constructor
 * runs before each test, sends Who-Is for the StandIn's device and waits until it is registered,
 * so later requests can be addressed to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using BACnetEnums;
using TalsaVia;
using TalsaVia.RallaTra;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// The BACnet tool's jobs, through the stack as fmBancetPioneer joins it, against the controller stand-in on 127.0.0.2.
    /// </summary>
    public class TalsaViaJobTests : IClassFixture<StandIn>
    {
        const uint Dev = StandIn.Device;
        readonly StandIn standIn;

        public TalsaViaJobTests(StandIn standIn)
        {
            this.standIn = standIn;
            BacnetLoop.Run(() => Address.AskWhoIs(Dev));
            BacnetLoop.WaitFor(() => Address.isRegisteredDevice(Dev));
        }

        /// <summary>
        /// Polls the scan's Value until Ready is set, for up to 20 seconds. It keeps every text
        /// except the *Wait and *Ready status texts, so the result holds only the names or property
        /// values the scan produced, which callers then count or search.
        /// </summary>
        static List<string> Walk(bacnetSacnClass scan)
        {
            List<string> values = new List<string>();
            BacnetLoop.WaitFor(() =>
            {
                string v = scan.Value;
                if (!v.StartsWith("*Wait") && !v.StartsWith("*Ready"))
                    values.Add(v);
                return scan.Ready;
            }, 20000);
            return values;
        }

        [Fact]
        public void WhoIsListsTheStandIn()
        {
            ToolStripComboBox devices = new ToolStripComboBox();
            // Address.Clear runs first, so the check below depends on answers to this Who-Is over
            // instances 0 to 4194302 and not on the constructor's registration.
            BacnetLoop.Run(() => { Address.Clear(); Address.AskWhoIs(0, 4194302); });
            // updateDevices refills the combo box on each poll, and the wait ends once the device
            // instance appears in it as text.
            Assert.True(BacnetLoop.WaitFor(() => { Address.updateDevices(devices); return devices.Items.Contains(Dev.ToString()); }));
        }

        [Fact]
        public void ObjectListIsWalkedIntoObjects()
        {
            // In BACnet, element 0 of an array property is its length, so this first read gives
            // the count nb that the scan then walks one entry at a time.
            BACnet_Read_Access_Data count = new BACnet_Read_Access_Data(BACNET_OBJECT_TYPE.OBJECT_DEVICE, 4194303, BACNET_PROPERTY_ID.PROP_OBJECT_LIST, 0);
            uint nb = uint.Parse(BacnetLoop.Read(Dev, count));
            List<string> objects = Walk(BacnetLoop.Run(() => new bacnetSacnClass(Dev, nb)));
            // Each entry yields one collected value, so the count must equal nb. Names are
            // compared in upper case so the check does not depend on their casing.
            Assert.Equal((int)nb, objects.Count);
            Assert.Contains("ANALOG INPUT 1", objects.Select(o => o.ToUpper()));
            Assert.Contains("FILE 676", objects.Select(o => o.ToUpper()));
        }

        [Fact]
        public void ObjectPropertiesAreListedWithValuesAndErrors()
        {
            // A scan of analog input 1 lists each property's value. A property the StandIn rejects
            // shows up as a *Err entry with its reason.
            List<string> values = Walk(BacnetLoop.Run(() => new bacnetSacnClass(Dev, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 1)));
            Assert.Contains("Room temperature", values);
            Assert.Contains("21.5", values);
            Assert.Contains(values, v => v.StartsWith("*Err") && v.Contains("Unknown Property"));
            // This separately checks bitstring naming: value 3 of the node-type property reads as
            // Node Type Device.
            Assert.Equal("Node Type Device", BACnetEnumBitstring.GetEnumName(BACNET_PROPERTY_ID.PROP_NODE_TYPE, 3));
        }

        [Fact]
        public void WriteAtPriorityThenNullRelinquishes()
        {
            BACnet_Read_Access_Data pv8 = new BACnet_Read_Access_Data(BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 1, BACNET_PROPERTY_ID.PROP_PRESENT_VALUE, 8);
            BACnet_Read_Access_Data pv = new BACnet_Read_Access_Data(BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 1, BACNET_PROPERTY_ID.PROP_PRESENT_VALUE);
            // After 30 is written through pv8, the plain present value reads 30. After Null is
            // written through the same pv8, the value falls back to 22.
            Assert.True(BacnetLoop.Run(() => BACnetObjectCenter.WriteObjectProperty(Dev, pv8, "30")));
            Assert.True(BacnetLoop.WaitFor(() => BACnetObjectCenter.ReadObjectProperty(Dev, pv) == "30"));
            Assert.True(BacnetLoop.Run(() => BACnetObjectCenter.WriteObjectProperty(Dev, pv8, "Null")));
            Assert.True(BacnetLoop.WaitFor(() => BACnetObjectCenter.ReadObjectProperty(Dev, pv) == "22"));
        }

        [Fact]
        public void WhoHasFindsObjectByIdAndByName()
        {
            // Who-Has is asked both ways over the same instance range. Asking by object id must
            // return the name Fan command, and asking by name must return analog value 1. Answers
            // collect in HaveObjects.Objects, which is polled.
            BacnetLoop.Run(() => HaveObjects.AskWhoHas(0, 4194302, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, 1));
            Assert.True(BacnetLoop.WaitFor(() => HaveObjects.Objects.Any(o => o.DeviceInstance == Dev && o.ObjectName == "Fan command")));
            BacnetLoop.Run(() => HaveObjects.AskWhoHas(0, 4194302, "Room setpoint"));
            Assert.True(BacnetLoop.WaitFor(() => HaveObjects.Objects.Any(o => o.Type == BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE && o.ObjectInstance == 1)));
        }

        [Fact]
        public void TimeSyncReachesTheController()
        {
            BacnetLoop.Run(() => BACnetObjectCenter.TimeSync());
            // The StandIn's log line carries the date, so today's date in yyyy-MM-dd form is
            // enough to find the request.
            Assert.True(standIn.Logged("TimeSynchronization " + DateTime.Now.ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void WrittenFileReadsBackTheSameBytes()
        {
            // The data is 2000 bytes, each being i * 7 truncated to a byte; for example, i = 40
            // gives 280, which is stored as 24.
            byte[] data = Enumerable.Range(0, 2000).Select(i => (byte)(i * 7)).ToArray();
            awf_Task write = BacnetLoop.Run(() => new awf_Task(Dev, 677, data, false));
            // The task is handed to BACnetObjectCenter.Task and then polled. The wait also ends on
            // Error or Idle, so a failed transfer stops early and its ErrorMessage becomes the
            // assertion text.
            BacnetLoop.Run(() => BACnetObjectCenter.Task = write);
            Assert.True(BacnetLoop.WaitFor(() => write.Ready || write.Error || write.Idle, 20000));
            Assert.True(write.Ready, write.ErrorMessage);

            arf_Task read = BacnetLoop.Run(() => new arf_Task(Dev, 677));
            BacnetLoop.Run(() => BACnetObjectCenter.Task = read);
            Assert.True(BacnetLoop.WaitFor(() => read.Ready || read.Error || read.Idle, 20000));
            Assert.Equal(data, read.File);

            // A read-file answer cut short after its opening tag ends the read in an error at once.
            using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.4"), 47808)))
            {
                // With a five-second receive timeout, Receive throws instead of blocking forever
                // if no request arrives.
                device.Client.ReceiveTimeout = 5000;
                BACnet_Atomic_Acess_File_Data part = new BACnet_Atomic_Acess_File_Data { Device_Id = 1004, object_instance = 677 };
                part.type_stream.requestedOctetCount = 100;
                // Device 1004 is mapped to this socket's address, so the confirmed request for 100
                // octets of file 677 arrives here, where the test reads it and answers by hand.
                BacnetLoop.Run(() => { Address.address_add(1004, IPAddress.Parse("127.0.0.4")); TransactionStateMachine.tsm_set_confirmed_unsegmented_transaction(part, false); });
                IPEndPoint from = null;
                byte[] request = device.Receive(ref from);
                // The hand-built reply copies the request's byte at offset 8 and is sent back to
                // the endpoint the request came from.
                byte[] ack = { 0x81, 0x0A, 0, 11, 0x01, 0x00, 0x30, request[8], 0x06, 0x10, 0x0E };
                device.Send(ack, ack.Length, from);
                Assert.True(BacnetLoop.WaitFor(() => part.status == BACnetObject_Access_State.Error, 2000));
            }
        }

        [Fact]
        public void DeviceThatDoesNotAnswerTimesOut()
        {
            BACnet_Read_Access_Data name = new BACnet_Read_Access_Data(BACNET_OBJECT_TYPE.OBJECT_DEVICE, 4194303, BACNET_PROPERTY_ID.PROP_OBJECT_NAME);
            // The third argument gives Read 30 seconds for device 1002, and the result must be a
            // *Timeout text.
            Assert.StartsWith("*Timeout", BacnetLoop.Read(1002, name, 30000));
        }

        /// <summary>
        /// Wraps apdu behind a fixed six-byte header, sends it to port 47808 on loopback, and drops
        /// the first six bytes of the reply, so callers index from the reply's APDU. Only frame[3]
        /// receives the length; for example, a two-byte apdu gives 8.
        /// </summary>
        static byte[] Ask(UdpClient client, byte[] apdu, bool confirmed)
        {
            byte[] frame = new byte[] { 0x81, 0x0A, 0, 0, 0x01, (byte)(confirmed ? 0x04 : 0x00) }.Concat(apdu).ToArray();
            frame[3] = (byte)frame.Length;
            client.Send(frame, frame.Length, new IPEndPoint(IPAddress.Loopback, 47808));
            IPEndPoint from = null;
            byte[] reply = client.Receive(ref from);
            return reply.Skip(6).ToArray();
        }

        [Fact]
        public void OwnDeviceAnswersAnotherAddress()
        {
            uint me = BacnetLoop.Run(() => BACnetObjectCenter.myDevice.DeviceInstance);
            // The client binds another loopback address on the same port, so the tool gets the
            // requests from an address other than its own.
            using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.3"), 47808)))
            {
                client.Client.ReceiveTimeout = 5000;
                Assert.Equal(new byte[] { 0x10, 0x00 }, Ask(client, new byte[] { 0x10, 0x08 }, false).Take(2).ToArray());

                ReadPropertyRequest rp = new ReadPropertyRequest();
                rp.BACnetReadAccessData = new BACnet_Read_Access_Data(BACNET_OBJECT_TYPE.OBJECT_DEVICE, 4194303, BACNET_PROPERTY_ID.PROP_OBJECT_LIST);
                byte[] ack = Ask(client, rp.Encode, true);
                Assert.Equal(0x30, ack[0]);
                // Bytes 3 to 7 of the answer must be the context-tagged id of the tool's own
                // device, read earlier as me. Analog value 1's encoded id must also appear
                // somewhere in the answer, which is compared as hex text.
                Assert.Equal(bacdcode.encode_context_object_id(0, BACNET_OBJECT_TYPE.OBJECT_DEVICE, me), ack.Skip(3).Take(5).ToArray());
                Assert.Contains(BitConverter.ToString(bacdcode.encode_application_object_id(BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 1)), BitConverter.ToString(ack));

                ReadPropertyMultipleRequest rpm = new ReadPropertyMultipleRequest();
                rpm.BACnetReadAccessDatas.Add(new BACnet_Read_Access_Data(BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 1, BACNET_PROPERTY_ID.PROP_PRESENT_VALUE));
                Assert.Equal(0x30, Ask(client, rpm.Encode, true)[0]);

                WritePropertyRequest wp = new WritePropertyRequest();
                wp.BACnetReadAccessData = new BACnet_Read_Access_Data(BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 1, BACNET_PROPERTY_ID.PROP_PRESENT_VALUE);
                // The value is sent as an encoded real, and after the reply the tool's own AVs[1]
                // must hold exactly 12.5.
                wp.BACnetReadAccessData.listOfProperties[0].application_data = bacdcode.encode_application_real(12.5f);
                Assert.Equal(0x20, Ask(client, wp.Encode, true)[0]);
                Assert.Equal(12.5f, objutility.AVs[1].presnet_value);
            }
        }

        [Fact]
        public void BackupRestoresOwnObjects()
        {
            string file = Path.GetTempFileName();
            BacnetLoop.Run(() =>
            {
                objutility.AVs[1].Description = "kept";
                new object_backup_restore().Save(file);
                objutility.AVs[1].Description = "";
                new object_backup_restore().Load(file);
            });
            Assert.Equal("kept", objutility.AVs[1].Description);
        }

        [Fact]
        public void SetupIsSavedAndTheToolStartsWithIt()
        {
            string iface = BACnetObjectCenter.InterFaceName, picked = null;
            // bpConfig.dat is deleted first, and the armed OnDialog fills in and confirms the
            // fmIBTSetup that the first fmBancetPioneer then shows; Restoring puts the file back
            // afterwards.
            Restoring(() => BacnetLoop.Run(() =>
            {
                File.Delete(Path.Combine(Application.StartupPath, "bpConfig.dat"));
                OnDialog(d =>
                {
                    Field<ComboBox>(d, "cmbInterface").SelectedIndex = 0;
                    picked = (string)Field<ComboBox>(d, "cmbInterface").SelectedItem;
                    Field<NumericUpDown>(d, "numDeviceInst").Value = 4190002;
                    Field<NumericUpDown>(d, "numPort").Value = 47809;
                    Field<Button>(d, "btnOK").PerformClick();
                }, d => d is fmIBTSetup);
                try
                {
                    using (fmBancetPioneer first = new fmBancetPioneer())
                        first.Show();
                    Assert.True(File.Exists(Path.Combine(Application.StartupPath, "bpConfig.dat")));
                    // A second form must pick up the instance and port typed into the setup
                    // dialog.
                    using (fmBancetPioneer f = new fmBancetPioneer())
                    {
                        f.Show();
                        Assert.Equal(4190002u, Field<uint>(f, "myInst"));
                        Assert.Equal((ushort)47809, Field<ushort>(f, "myIpPort"));
                        // The picked combo entry must end with " : " and the interface name that
                        // BACnetObjectCenter now holds.
                        Assert.EndsWith(" : " + BACnetObjectCenter.InterFaceName, picked);
                    }
                }
                finally
                {
                    BACnetObjectCenter.InterFaceName = iface;   // the stack stays on lo
                }
            }), "bpConfig.dat");
        }

        [Fact]
        public void SavedTreeListsTheDeviceAndItsObjects()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            fmBancetPioneer f = null;
            // bpConfig.dat is restored as soon as the form is built, but the form stays open for
            // the rest of the test.
            Restoring(() => f = BacnetLoop.Run(() => { fmBancetPioneer m = new fmBancetPioneer(4190001, 47808, "lo"); m.Show(); return m; }), "bpConfig.dat");
            ToolStripComboBox devices = Field<ToolStripComboBox>(f, "tscbDevices");
            TreeView tree = Field<TreeView>(f, "trvObject");
            Assert.True(BacnetLoop.WaitFor(() => devices.Items.Contains(Dev.ToString())));
            BacnetLoop.Run(() => devices.SelectedItem = Dev.ToString());
            Assert.True(BacnetLoop.WaitFor(() => tree.Nodes[0].ImageIndex == 2, 20000));
            // PickFile is armed before the save click because the save dialog is modal.
            BacnetLoop.Run(() => { PickFile(file); Click(f, "tsbSave_Click"); f.Close(); });
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.StartsWith("[Device ", lines[0]);
            // The file has one device heading line plus one line per object, so an objectNb of 5
            // would give 6 lines.
            Assert.Equal(f.objectNb + 1, (uint)lines.Length);
            Assert.Contains("DEVICE 1001:", lines);
            Assert.Contains("ANALOG INPUT 1:", lines);
            Assert.Contains("FILE 676:", lines);
        }
    }
}
