using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TalsaVia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The BACnet stack opened on the UI thread, as the tool window opens it, on the loopback interface.
    /// </summary>
    public static class BacnetLoop
    {
        static BacnetLoop()
        {
            Ui.Run(() =>
            {
                BACnetObjectCenter.InterFaceName = "lo";
                BACnetObjectCenter.Init(4190001, 47808, 50, 200);
            });
        }

        public static T Run<T>(Func<T> f) { return Ui.Run(f); }
        public static void Run(Action a) { Ui.Run(a); }
        public static bool WaitFor(Func<bool> done, int ms = 8000) { return Ui.WaitFor(done, ms); }

        /// <summary>
        /// Polls a property the way the tool's tree does until it is no longer waiting.
        /// </summary>
        public static string Read(uint dev, BACnet_Read_Access_Data data, int ms = 8000)
        {
            string value = "";
            WaitFor(() => !(value = BACnetObjectCenter.ReadObjectProperty(dev, data)).StartsWith("*Wait"), ms);
            return value;
        }
    }

    /// <summary>
    /// The controller stand-in process on a loopback address.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public const uint Device = 1001;
        readonly Process process;
        public readonly List<string> Lines = new List<string>();

        public StandIn()
        {
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/ControllerStandIn/bin/Debug/ControllerStandIn.exe"));
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 127.0.0.2 " + Device) { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Lines) Lines.Add(e.Data); };
            process.BeginOutputReadLine();
            Thread.Sleep(1500);
        }

        public bool Logged(string text)
        {
            for (int t = 0; t < 5000; t += 100, Thread.Sleep(100))
                lock (Lines)
                    if (Lines.Exists(l => l.Contains(text)))
                        return true;
            return false;
        }

        public void Dispose()
        {
            try { process.Kill(); } catch { }
        }
    }
}
