/*
 * One UI thread for every test that creates controls or runs the BACnet stack (its timer is a Forms timer),
 * and the answers to modal dialogs, shared by the tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Ui
    {
        public const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        static Control control;

        static Ui()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Control loop = null;
            Thread thread = new Thread(() =>
            {
                loop = new Control();
                IntPtr handle = loop.Handle;
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            control = loop;
        }

        /// <summary>Runs f on the UI thread; an assertion failing there fails the test.</summary>
        public static T Run<T>(Func<T> f)
        {
            T result = default(T);
            Run(() => { result = f(); });
            return result;
        }

        public static void Run(Action a)
        {
            Exception error = null;
            control.Invoke((Action)(() => { try { a(); } catch (Exception ex) { error = ex; } }));
            if (error != null)
                throw error is TargetInvocationException && error.InnerException != null ? error.InnerException : error;
        }

        public static bool WaitFor(Func<bool> done, int ms = 8000)
        {
            for (int t = 0; t < ms; t += 50)
            {
                if (Run(done))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        public static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

        public static object Call(object o, string method, params object[] args) { return o.GetType().GetMethod(method, Any).Invoke(o, args); }

        /// <summary>Calls a control's event handler as a click does.</summary>
        public static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }

        /// <summary>The next modal window (message box, input or file dialog) that accepts takes is answered by answer.</summary>
        public static void OnDialog(Action<Form> answer, Func<Form, bool> takes = null)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += delegate
            {
                Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && (takes == null || takes(x)));
                if (d != null)
                {
                    t.Stop();
                    answer(d);
                }
            };
            t.Start();
        }

        /// <summary>Runs a, then puts the named files beside the program (Application.StartupPath) back as they were.</summary>
        public static void Restoring(Action a, params string[] names)
        {
            string[] paths = names.Select(n => Path.Combine(Application.StartupPath, n)).ToArray();
            byte[][] kept = paths.Select(p => File.Exists(p) ? File.ReadAllBytes(p) : null).ToArray();
            try { a(); }
            finally
            {
                for (int i = 0; i < paths.Length; i++)
                    if (kept[i] == null) File.Delete(paths[i]); else File.WriteAllBytes(paths[i], kept[i]);
            }
        }

        public static void TypeIn(string text) { OnDialog(d => { d.Controls.OfType<TextBox>().First().Text = text; d.DialogResult = DialogResult.OK; }); }

        /// <summary>Types path into a file dialog's name box and presses Save or Open.</summary>
        public static void PickFile(string path)
        {
            OnDialog(d =>
            {
                d.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                d.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        /// <summary>Answers the next message box and notes its title and text.</summary>
        public static void Reply(List<string> seen, DialogResult result = DialogResult.OK)
        {
            OnDialog(d => { seen.Add(d.Text + "|" + d.GetType().GetField("msgbox_text", Any).GetValue(d)); d.DialogResult = result; },
                d => d.GetType().GetField("msgbox_text", Any) != null);
        }
    }
}
