/*
 * 編輯器主視窗的控制器端: 以 MainForm 自己的命令 (選單處理常式) 對 127.0.0.2 上的控制器 stand-in
 * 下載/上傳程式、讀寫 IO 資料檔、監看物件，以及找不到控制器與密碼錯誤時的訊息。
 * 要在 xvfb 下以 MONO_IOMAP=all 執行; stand-in 要先建置 (stubs/ControllerStandIn)。
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BralaNex;
using BralaNex.IO;
using TalsaVia.RallaTra;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// xUnit builds one StandIn for the whole class and disposes it after the last test, so every
    /// test talks to the same running process, and anything written to it by one test is still
    /// there for the next.
    /// </summary>
    public class ControllerTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// The shared fixture; its Logged polls the process's captured output for up to five
        /// seconds.
        /// </summary>
        readonly StandIn standIn;

        public ControllerTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// 編輯器開啟 text，「尋找」找到 stand-in 後把 device 選為目標控制器。
        /// </summary>
        static MainForm Open(string text, string device = "1001")
        {
            // A fresh GUID name keeps runs from reading each other's program. The file is deleted
            // as soon as the form has been built and shown, so anything that reads it has to do so
            // by then.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ddc");
            File.WriteAllText(file, text);
            // Find is clicked inside BacnetLoop.Run, on the thread that opened the BACnet stack.
            // The device list fills later, which is why the next steps wait instead of reading it
            // at once.
            MainForm f = BacnetLoop.Run(() => { MainForm m = new MainForm(null, file); m.Show(); Click(m, "tsbFind_Click"); return m; });
            File.Delete(file);
            ToolStripComboBox devices = Field<ToolStripComboBox>(f, "tscbDevice");
            Assert.True(WaitFor(() => devices.Items.Contains(StandIn.Device.ToString())));
            // The target is set through the combo's text, so a device that never answered, such as
            // "1999", can still be chosen.
            Run(() => devices.Text = device);
            return f;
        }

        /// <summary>
        /// 下一個密碼視窗: 記下無密碼是否預設勾選，再填入 pw ("" 為無密碼) 按確定。
        /// </summary>
        static void Password(List<string> seen, string pw)
        {
            // Registered before the command that opens the window. The predicate restricts the
            // handler to the password window. The checkbox is recorded before it is changed, so
            // seen holds its state as opened, e.g. "InputPassword|False" for a program with
            // #password.
            OnDialog(d =>
            {
                seen.Add("InputPassword|" + Field<CheckBox>(d, "chkNoPassword").Checked);
                // An empty pw means no password; otherwise the eight-digit form used in these
                // tests goes into the masked box, e.g. "00001234" for "#password = 1234".
                Field<CheckBox>(d, "chkNoPassword").Checked = pw == "";
                Field<MaskedTextBox>(d, "mtbPassword").Text = pw;
                Field<Button>(d, "btnOk").PerformClick();
            }, d => d is InputPassword);
        }

        /// <summary>
        /// Switches tabControl1 to its second page before returning the tree, so any later step in
        /// the test sees that tab selected.
        /// </summary>
        static TreeView IoTree(MainForm f)
        {
            Field<TabControl>(f, "tabControl1").SelectedIndex = 1;
            return Field<TreeView>(Field<IoControl>(f, "ioControl1"), "trvIO");
        }

        [Fact]
        public void DownloadThenUploadGivesBackTheSource()
        {
            // Carries comments, non-ASCII text and a trailing newline. An exact match after upload
            // therefore needs the comments to travel to the controller and back as well as the
            // code.
            const string source = "// 送風機延時\nbo0 = ondelay(bi0, 5) // 5 秒\nav1 = avg(ai0, ai1)\n";
            List<string> seen = new List<string>();
            MainForm f = Open(source);
            try
            {
                Run(() =>
                {
                    // Both answers are armed before the click because the password window and the
                    // result message open during the download itself.
                    Password(seen, "00001234");
                    Reply(seen);
                    Click(f, "tsmiDownload_Click");
                    // New clears the editor, so the later equality can only come from the upload
                    // and not from leftover text.
                    Click(f, "tsmiNew_Click");
                    Reply(seen);
                    Click(f, "tsmiUpload_Click");
                    Assert.Equal(source, Field<ICSharpCode.TextEditor.TextEditorControl>(f, "textEditorControl1").Text);
                });
                // seen[0] is the password entry, so the download's own result is the second entry.
                Assert.Equal("Message|Ready", seen[1]);
                Assert.True(standIn.Logged("AtomicWriteFile FILE:676"));
            }
            finally
            {
                Run(f.Close);
            }
        }

        [Fact]
        public void IoDataIsReadChangedWrittenAndReadAgain()
        {
            // TickCount makes the name differ on every run, so the read-back cannot pass on a name
            // left in the controller by an earlier run.
            string name = "Supply " + Environment.TickCount;
            List<string> seen = new List<string>();
            // f writes and g reads. Checking g's tree shows the change reached the controller, not
            // just f's own copy.
            MainForm f = Open(""), g = Open("");
            try
            {
                Run(() =>
                {
                    Reply(seen);
                    Click(f, "tsmiReadIO_Click");
                    TreeView tree = IoTree(f);
                    // The name is edited on node 0 and the selection is then moved to node 1.
                    // After that Apply is enabled, which shows the edit has been taken as a
                    // change.
                    tree.SelectedNode = tree.Nodes[0];
                    Field<TextBox>(Field<ObjectConfig>(Field<IoControl>(f, "ioControl1"), "IOConfig"), "txtName").Text = name;
                    tree.SelectedNode = tree.Nodes[1];
                    Assert.True(Field<ToolStripButton>(f, "tsbApply").Enabled);
                    Reply(seen);
                    Click(f, "tsbApply_Click");
                    // A successful apply turns the button off again.
                    Assert.False(Field<ToolStripButton>(f, "tsbApply").Enabled);
                    // The value still shown after a write keeps taking the pane's edits.
                    Field<TabControl>(f, "tabControl1").SelectedTab = Field<TabPage>(f, "tabPage3");
                    AvBvControl av = Field<AvBvControl>(f, "avControl");
                    TreeView avTree = Field<TreeView>(av, "trvIO");
                    TextBox avName = Field<TextBox>(Field<ObjectConfig>(av, "IOConfig"), "txtName");
                    // Renames the second AV, applies it, then edits again without applying and
                    // moves the selection away. The check that follows shows the pane still writes
                    // into that node's object after the write.
                    avTree.SelectedNode = avTree.Nodes[0].Nodes[1];
                    avName.Text = "Return";
                    Reply(seen);
                    Click(f, "tsbApply_Click");
                    avName.Text = "Return 2";
                    avTree.SelectedNode = avTree.Nodes[0].Nodes[0];
                    Assert.Equal("Return 2", ((basicObject)avTree.Nodes[0].Nodes[1].Tag).ObjectName);
                    Reply(seen);
                    Click(g, "tsmiReadIO_Click");
                    // Node text is the object name plus a space plus its name, e.g. "ai0 Supply
                    // 12345".
                    Assert.Equal("ai0 " + name, IoTree(g).Nodes[0].Text);
                });
                Assert.True(standIn.Logged("AtomicWriteFile FILE:677"));
            }
            finally
            {
                Run(() => { f.Close(); g.Close(); });
            }
        }

        [Fact]
        public void WatchFromTheIoTreeShowsTheStandInsValue()
        {
            MainForm f = Open("");
            try
            {
                Run(() =>
                {
                    // Double-clicking an IO node is done by calling the handler directly with a
                    // null sender. It is expected to add exactly one line to the watch window.
                    IoTree(f).SelectedNode = IoTree(f).Nodes[0];
                    Call(Field<IoControl>(f, "ioControl1"), "trvIO_DoubleClick", null, EventArgs.Empty);
                });
                ListBox watched = Field<ListBox>(Field<FormWatch>(f, "fmWatch"), "lsbObjects");
                Assert.True(WaitFor(() => watched.Items.Count == 1 && (string)watched.Items[0] == "Present Value:18.5"));
            }
            finally
            {
                Run(f.Close);
            }
        }

        [Fact]
        public void ABinaryValueWrittenFromTheWatchShowsItsEventInTheMessages()
        {
            MainForm f = Open("");
            try
            {
                RichTextBox messages = Field<RichTextBox>(f, "rtbMessage");
                Run(() => Field<ToolStripMenuItem>(f, "tsmiCommMessage").Checked = true);
                Assert.True(WaitFor(() => TalsaVia.BACnetMessageCenter.RequireCommMessage));   // the window's timer passes it on
                Run(() =>
                {
                    // bv1 is watched before it is written, and the event text is expected only
                    // after that.
                    f.ioWatchObject("bv1");
                    Assert.True(TalsaVia.BACnetObjectCenter.WriteObjectProperty(StandIn.Device, BralaNex.DDC.DDC_Const.getAccessObject("bv1"), "0"));   // as FormRW writes
                });
                // Both the event kind and the state text must appear; the wait allows up to 8 s.
                Assert.True(WaitFor(() => messages.Text.Contains("NOTIFY_EVENT") && messages.Text.Contains("Occupied inactive")));
            }
            finally
            {
                Run(f.Close);
            }
        }

        [Fact]
        public void NoControllerAnsweringIsTheWindowsError()
        {
            List<string> seen = new List<string>();
            MainForm f = Open("bo0 = ondelay(bi0, 5)\n", "1999");
            try
            {
                Run(() =>
                {
                    Password(seen, "");
                    Reply(seen);
                    Click(f, "tsmiDownload_Click");
                });
                // An exact list shows that only the password window and the error appear. The
                // checkbox arrives ticked because this program has no #password.
                Assert.Equal(new[] { "InputPassword|True", "錯誤|Controller 1999 not found!" }, seen);
            }
            finally
            {
                Run(f.Close);
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndTheRightOneLetsTheDownloadThrough()
        {
            List<string> seen = new List<string>();
            MainForm f = Open("#password = 1234\nbo0 = ondelay(bi0, 5)\n");
            try
            {
                Run(() =>
                {
                    // The steps in order: right password, then wrong password, then a new program
                    // with no password and no login (denied while the controller holds a protected
                    // one), then the right password with that new program. Each download adds two
                    // entries to seen.
                    foreach (string pw in new[] { "00001234", "00005678", "", "00001234" })
                    {
                        if (pw == "")   // 沒有密碼的程式 (新檔)，不登入不能蓋掉有密碼的程式
                        {
                            Click(f, "tsmiNew_Click");
                            Field<ICSharpCode.TextEditor.TextEditorControl>(f, "textEditorControl1").Text = "bo0 = ondelay(bi0, 9)\n";
                        }
                        Password(seen, pw);
                        Reply(seen);
                        Click(f, "tsmiDownload_Click");
                    }
                });
                // The checkbox opens unticked while the program has #password and ticked after New
                // replaced it with one that has none.
                Assert.Equal(new[] { "InputPassword|False", "Message|Ready", "InputPassword|False", "Message|Password Fault",
                    "InputPassword|True", "Message|File Access Denied! (Password may be incorrect)", "InputPassword|True", "Message|Ready" }, seen);
                // The wrong password also shows up on the controller's side as an error reply.
                Assert.True(standIn.Logged("-> Error PASSWORD_FAILURE"));
            }
            finally
            {
                Run(f.Close);
            }
        }
    }
}
