/*
 * BralaNex 的 IO 設定: IO_Coding 的編碼來回, 閘道表 (ucTranslator) 與 CSV,
 * 連接埠類別選單, 以及尋找控制器 (UDP 47832) 對本機 stand-in 的各個命令與 FormConfig。
 * 要在 xvfb 下以 MONO_IOMAP=all 執行; stand-in 要先建置 (stubs/ControllerStandIn)。
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BralaNex.IO;
using BralaNex.UcpClient;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// The Finder and FormConfig tests each start their own StandIn inside Ui.Run and kill it on
    /// dispose. Each start waits 1.5 s for the process.
    /// </summary>
    public class IoTests
    {
        const string StandInIp = "127.0.0.2";

        /// <summary>
        /// Builds a named object; objects built without a name are compared against these in the
        /// round trip.
        /// </summary>
        static basicObject Obj(IOV_Type type, int id, string name)
        {
            basicObject o = new basicObject(type, id);
            o.ObjectName = name;
            return o;
        }

        // 閘道表: av3 <- 從站 5 的 40002 (RW), bv7 <- 從站 6 的 10001 (RO); 9600 Even 2, 緩衝 64, 間隔 200
        static readonly byte[] Gateway =
        {
            36, 0, 0, 0,
            (byte)'R', 1, 96, 0, 2, 1, 0, 0, 64, 0, 200, 0, 2, 0, 20, 0,
            0, 0, 3, 0, 5, 4, 2, 0,
            1, 0, 7, 1, 6, 1, 1, 0,
        };

        [Fact]
        public void IoCodingRoundTripGivesBackIoAvBvNtcAndGateway()
        {
            Ui.Run(() =>
            {
                basicObject ai = Obj(IOV_Type.ai, 0, "Room temp");
                ai.Mode = IO_Mode._4t20_mA;
                ai.Unit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_DEGREES_CELSIUS;
                ai.HiValue = 50;
                basicObject bo = Obj(IOV_Type.bo, 3, "Pump");
                bo.Reverse = true;
                basicObject[] ios = { ai, Obj(IOV_Type.ao, 1, "Valve"), new basicObject(IOV_Type.bi, 2), bo };
                basicObject[] avs = { Obj(IOV_Type.av, 0, "Setpoint"), new basicObject(IOV_Type.av, 1), Obj(IOV_Type.av, 2, "Offset") };
                basicObject[] bvs = { Obj(IOV_Type.bv, 5, "Mode") };
                byte[] ntc = { 1, 8, 0, 0, 10, 20, 30, 40 };
                // Encodes device name, location, IO, AV, BV, NTC and gateway data into one byte
                // array.
                byte[] code = new IO_Coding("AHU-1", "Roof", null, ios, avs, bvs, ntc, Gateway).Code;

                IO_Coding back = new IO_Coding();
                back.Code = code;

                Assert.Equal("AHU-1", back.DeviceName);
                // Unnamed objects (bi2 here, and av1 below) do not come back after decoding. Named
                // ones return as "type id name".
                Assert.Equal(new[] { "ai0 Room temp", "ao1 Valve", "bo3 Pump" }, back.IOs.Select(o => o.Text));
                Assert.Equal(IO_Mode._4t20_mA, back.IOs[0].Mode);
                Assert.Equal(50f, back.IOs[0].HiValue);
                Assert.True(back.IOs[2].Reverse);
                Assert.Equal(new[] { "av0 Setpoint", "av2 Offset" }, back.AVs.Select(o => o.Text));
                Assert.Equal(new[] { "bv5 Mode" }, back.BVs.Select(o => o.Text));
                Assert.Equal(ntc, back.NtcData);
                Assert.Equal(Gateway, back.GatewayData);
                // Re-encoding the decoded form gives identical bytes, so dropping unnamed objects
                // loses nothing in the code.
                Assert.Equal(code, back.Code);
            });
        }

        [Fact]
        public void TranslatorCsvExportThenImport()
        {
            Ui.Run(() =>
            {
                string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
                ucTranslator t = new ucTranslator();
                t.Data = Gateway;
                PickFile(csv);
                // Export writes the gateway table to the queued CSV path.
                Click(t, "tsbExprot_Click");

                ucTranslator other = new ucTranslator();
                // The importing control gets the same Format first, so the CSV is read in the
                // layout it was written in.
                other.Format = t.Format;
                PickFile(csv);
                Click(other, "tsbImport_Click");
                File.Delete(csv);

                Assert.Equal(Gateway, other.Data);
                // The enable button turns a loaded, enabled gateway off.
                Assert.True(other.EnablePort);
                // The data brings the port in enabled; one press turns it off.
                Field<ToolStripButton>(other, "tsbEnabled").PerformClick();
                Assert.False(other.EnablePort);
            });
        }

        [Fact]
        public void PortListsOfferTheTypesEachPortAllows()
        {
            Ui.Run(() =>
            {
                ioPortControl p = new ioPortControl();
                // Eight ports: the first four set, the rest zero. With only mask 1, port 1 offers
                // just None and 4AI; with every bit set, port 3 offers ten entries.
                IO_Type[] types = { IO_Type.gpio_port_4AI, IO_Type.gpio_port_4DO, IO_Type.gpio_port_None, IO_Type.gpio_port_2DI2DO, 0, 0, 0, 0 };
                ushort[] masks = { 1, 1 << 4, 0xffff, 1 << 5, 0, 0, 0, 0 };

                p.setIO(types, masks);

                Assert.Equal(types, p.IO_Types);
                Assert.Equal(new[] { "None", "4AI" }, Field<ComboBox>(p, "CmbPort1").Items.Cast<string>());
                Assert.Equal(10, Field<ComboBox>(p, "CmbPort3").Items.Count);
            });
        }

        [Fact]
        public void FinderWhoIsByBroadcastAndByIp()
        {
            Ui.Run(() =>
            {
                using (new StandIn())
                {
                    ezUdpClient udp = new ezUdpClient();
                    udp.askWhoIs();
                    DDC32eFinder found = udp.IAM_List.Single(d => d.Hostname == StandInIp);
                    // Asking by IP marks the result as unicast and must find the same controller,
                    // identified by UniqueID.
                    DDC32eFinder byIp = udp.askWhoIsIP(StandInIp);

                    Assert.Equal(StandIn.Device, found.DeviceInsatnce);
                    Assert.Equal(StandIn.Device + "@" + StandInIp, found.Descriprion);
                    Assert.True(byIp.UnicastMode);
                    Assert.Equal(found.UniqueID, byIp.UniqueID);
                }
            });
        }

        [Fact]
        public void FinderWithNoControllerAnsweringFindsNothing()
        {
            Ui.Run(() =>
            {
                ezUdpClient udp = new ezUdpClient();
                Assert.Null(udp.askWhoIsIP("127.0.0.3"));
            });
        }

        [Fact]
        public void FormConfigFindsTheStandInAndWritesItsSettings()
        {
            Ui.Run(() =>
            {
                using (new StandIn())
                using (FormConfig f = new FormConfig())
                {
                    f.Show();
                    ToolStripComboBox list = Field<ToolStripComboBox>(f, "tscbDDC32e");
                    // The form searches on its own after Show. The loop pumps messages for up to
                    // 10 s because the test itself holds the UI thread.
                    for (int t = 0; t < 10000 && list.Items.Count == 0; t += 50, Thread.Sleep(50))
                        Application.DoEvents();
                    Assert.Equal(StandIn.Device + "@" + StandInIp, list.SelectedItem);
                    Assert.Equal(StandInIp, Field<TextBox>(f, "txtIP").Text);
                    List<string> seen = new List<string>();
                    Reply(seen);
                    f.FindDDC32e(StandInIp);   // 手動輸入 IP
                    Assert.Contains(StandIn.Device + "@" + StandInIp + " Found!", seen[0]);

                    // 一台 IP 為 0.0.0.0 的控制器排在前面: 寫入仍要寫到選取的那台
                    byte[] zero = new byte[132];
                    zero[0] = 0xba; zero[1] = 0xd8; zero[3] = 0x80;
                    ((List<DDC32eFinder>)list.Tag).Insert(0, new DDC32eFinder(zero, 0xbad8, false, null));
                    // Rebuilds the visible list from the list kept in Tag, so the inserted entry
                    // is shown first.
                    Call(f, "UpdateDDC32eList");
                    // 名稱 (device instance)、IP、遮罩、閘道不對時各自被擋下，最後一組寫入
                    string[][] values = { new[] { "1", StandInIp, "255.0.0.0", "127.0.0.1" }, new[] { "1234", "127.0.0", "255.0.0.0", "127.0.0.1" },
                        new[] { "1234", StandInIp, "255.0.255.0", "127.0.0.1" }, new[] { "1234", StandInIp, "255.255.255.0", "10.0.0.1" },
                        new[] { "1234", StandInIp, "255.0.0.0", "127.0.0.1" } };
                    // The first four sets each fail on one field, in the order name, IP, mask,
                    // gateway. The fifth is written and changes the instance to 1234.
                    foreach (string[] v in values)
                    {
                        Field<NumericUpDown>(f, "numDeviceInsatnce").Value = int.Parse(v[0]);
                        Field<TextBox>(f, "txtIP").Text = v[1];
                        Field<TextBox>(f, "txtMask").Text = v[2];
                        Field<TextBox>(f, "txtgateway").Text = v[3];
                        Reply(seen);
                        Click(f, "btnWrite_Click");
                    }
                    Assert.Equal(new[] { "錯誤|Name Error", "錯誤|IP Address Error", "錯誤|Subnet Mask Error", "錯誤|Gateway Error" }, seen.Skip(1).Take(4));
                    // Asking again confirms the controller now answers as instance 1234.
                    Assert.Equal(1234u, new ezUdpClient().askWhoIsIP(StandInIp).DeviceInsatnce);

                    Field<TextBox>(f, "txtIP").Text = "editmode";
                    Field<TextBox>(f, "txtMAC").Text = "02.00.00.00.00.09";
                    Reply(seen);
                    Click(f, "btnWrite_Click");
                    // The MAC typed as "02.00.00.00.00.09" is read back as "0x020000000009".
                    Assert.Equal("0x020000000009", new ezUdpClient().askWhoIsIP(StandInIp).MacAddr);

                    Reply(seen);
                    Click(f, "btnRestart_Click");
                    // One find message, five writes, one MAC write and one restart make eight
                    // messages; the last must not be an error.
                    Assert.Equal(8, seen.Count);
                    Assert.DoesNotContain("|Error", seen[7]);
                }
            });
        }
    }
}
