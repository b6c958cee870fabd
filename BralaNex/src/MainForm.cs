/*
 * 編輯器主視窗: 左邊專案視窗 (ProjectControl)，右邊程式編輯器與編譯訊息框。
 * 編輯器的檔名 ddcName 有三種: "\專案\檔案" (專案裡的檔案，文字存回專案節點)、
 * 單獨 .ddc 檔的完整路徑、"" (新檔，尚未存檔)。
 * 專案節點的文字只在換檔、存檔、關閉時由 storeText 存回，且只在內容變過時。
 * 控制器端: 目標控制器 (SystemXml.SelectedDevice) 經 TalsaVia 的 BACnet 堆疊下載/上傳程式 (檔案 676)、
 * 讀寫 IO 設定 (資料檔 677，IO_Coding) 與韌體 (678)，並監看它的物件；堆疊的訊息由 timer1 送進訊息框。
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Dom;
using BralaNex.DDC;
using BralaNex.Editor;
using BralaNex.IO;
using BralaNex.Project;
using BralaNex.Utility;
using Language;
using TalsaVia;
using TalsaVia.RallaTra;

namespace BralaNex
{
    public partial class MainForm : Form
    {
        internal ParseInformation parseInformation = new ParseInformation();
        internal IProjectContent myProjectContent = new DefaultProjectContent();
        /// <summary>
        /// Holds the target device and the recent file and project lists; the code calls saveConfig
        /// after each change to them so the change persists.
        /// </summary>
        SystemXml systemXml = new SystemXml();
        /// <summary>
        /// The leading backslash is the test that storeText, askSaveFile and tsmiSave_Click use to
        /// tell project files from standalone files, so a project name must keep it.
        /// </summary>
        string ddcName = "";
        /// <summary>
        /// 編輯器載入或存回時的文字，用來判斷內容是否變過。
        /// </summary>
        string loadedText = "";
        /// <summary>
        /// 副程式集上次選的群組。
        /// </summary>
        int subSel = 0;
        /// <summary>
        /// 上次編譯出的程式密碼 (DDC_Coder.Password，"" 為沒有)。
        /// </summary>
        string password = "";
        /// <summary>
        /// 上次讀到的資料檔；寫回時保留它的名稱、描述與 NTC 表。
        /// </summary>
        IO_Coding ioCoding = new IO_Coding();
        /// <summary>
        /// Created once and reused: watch adds objects and shows it, and closing the main form
        /// clears its objects.
        /// </summary>
        FormWatch fmWatch = new FormWatch();

        /// <summary>
        /// project: 要開啟的 .ddcp；ddcFile: 要編輯的 .ddc；都可為 null，都沒有時啟動後詢問開啟哪個專案。
        /// </summary>
        public MainForm(string project, string ddcFile)
        {
            InitializeComponent();
            textEditorControl1.SetHighlighting(DDC_Const.DDCHighlighting.ToString());
            HostCallbackImplementation.Register(this);
            CodeCompletionKeyHandler.Attach(this, textEditorControl1);
            ToolTipProvider.Attach(this, textEditorControl1);
            // The project control shares this SystemXml and editor, so both sides see the same
            // recent lists and text.
            projectControl1.SystemXml = systemXml;
            projectControl1.TextEditorControl = textEditorControl1;
            // Stack messages collect in the message center and reach rtbMessage only when
            // timer1_Tick calls Update.
            BACnetMessageCenter.RtbMessage = rtbMessage;
            tscbDevice.Text = systemXml.SelectedDevice.ToString();
            // Exactly one set of port pages is visible, chosen by the isLANNOTRA flag; portTag,
            // putPortTag and loadIO branch on the same flag.
            lannotraInternalIO1.Visible = lannotraExtIo1.Visible = defined.isLANNOTRA;
            ioPortControl1.Visible = !defined.isLANNOTRA;
            lannotraInternalIO1.IOs = lannotraInternalIO1.IOs;   // 連接埠頁以預設值起始，之後使用者的變更才點亮 tsbApply
            // Defaults: two empty expansion modules with 9600 for both baud rates, and eight
            // default IO_Type ports each paired with 0x1ff.
            lannotraExtIo1.setIO(new lannotraModule.enmModule[2], 9600, 9600);
            ioPortControl1.setIO(new IO_Type[8], Enumerable.Repeat((ushort)0x1ff, 8).ToArray());
            avControl.LoadIO(true, DDC_Const.AV_Nb);
            bvControl.LoadIO(false, DDC_Const.BV_Nb);
            // Runs after the port pages get their defaults so the IO tree is laid out from them.
            loadIO();
            // The project opens before the file, so with both arguments the given .ddc ends up in
            // the editor; with only one argument no dialog is shown.
            if (project != null)
                projectControl1.Open(project);
            if (ddcFile != null)
                openFile(ddcFile);
            if (project == null && ddcFile == null)
                Shown += MainForm_Shown;
        }

        /// <summary>
        /// parseInfo is ignored; every call gets a new finder.
        /// </summary>
        public static IExpressionFinder GetExpressionFinder(ParseInformation parseInfo)
        {
            return new DDCExpressionFinder();
        }

        /// <summary>
        /// DDC 程式沒有類別與成員，解析不出 ResolveResult，所以沒有要轉成文字的項目。
        /// </summary>
        public static IAmbience GetAmbience()
        {
            return null;
        }

        /// <summary>
        /// 編輯器游標下的控制器物件 (ai0、bo1.p2 …)，勾選「監看游標下的物件」時加入監看。
        /// </summary>
        public void WatchObject(string expression)
        {
            // While the menu item is unchecked, hovering over an object does nothing.
            if (tsmiWatch.Checked)
                watch(expression);
        }

        /// <summary>
        /// 監看 IO 樹節點的物件 (節點文字以物件名稱開頭，如 "ai0 Room temp")。
        /// </summary>
        public void ioWatchObject(string nodeText)
        {
            // Text with no space is passed whole, so "bo2" watches bo2.
            watch(nodeText.Split(' ')[0]);
        }

        /// <summary>
        /// 目標控制器的物件加進堆疊的監看視窗 (同 fmBancetPioneer 的 Add to watch)。
        /// </summary>
        void watch(string expression)
        {
            // Expressions that are not controller objects give null; the method then returns
            // before the stack is opened.
            BACnet_Read_Access_Data obj = DDC_Const.getAccessObject(expression);
            if (obj == null)
                return;
            // Opens the stack and sets the current device before the watch entry for
            // SelectedDevice is created.
            openBACnet();
            fmWatch.AddObject(new watchObj(systemXml.SelectedDevice, obj));
            fmWatch.Show();
        }

        /// <summary>
        /// 堆疊未開時依 bpConfig.dat (沒有時先以 fmIBTSetup 設定) 開啟並詢問控制器 (Who-Is)；
        /// 找控制器的 UDP (FormConfig) 跟著用堆疊的網路介面；堆疊只對目標控制器 (不需授權鎖的單一設備模式)。
        /// </summary>
        void openBACnet()
        {
            // Only the first call opens the stack; later calls just refresh the interface and the
            // current device.
            if (!BACnetObjectCenter.IsOpen)
            {
                // When Load fails the setup dialog is shown, and the stack is opened after it
                // closes.
                if (!XmlData.Load())
                    using (fmIBTSetup f = new fmIBTSetup())
                        f.ShowDialog(this);
                BACnetObjectCenter.openBACnet();
                // The Who-Is makes controllers answer with I-Am, which fills the address table
                // that controllerFound checks.
                Address.AskWhoIs();
            }
            // These run on every call, so a device newly picked in tscbDevice takes effect the
            // next time any stack action starts.
            myNetworkInterface.SelectInterface = BACnetObjectCenter.InterFaceName;
            BACnetObjectCenter.CurrentDevice = systemXml.SelectedDevice;
        }

        /// <summary>
        /// 目標控制器要在堆疊的位址表裡 (回過 I-Am 或靜態綁定)；不在時等它回 I-Am (至多 3 秒，視窗照常運作)，
        /// 否則顯示錯誤 (堆疊同時向它問 Who-Is)。
        /// </summary>
        bool controllerFound()
        {
            openBACnet();
            // Polls every 100 ms for at most 30 rounds. A controller answering after 450 ms ends
            // the loop on the fifth check. DoEvents keeps the window and timer1 running while it
            // waits.
            for (int ms = 0; ms < 3000 && Address.address_bind_request(systemXml.SelectedDevice) == null; ms += 100)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            // Checked again because the loop also ends on timeout.
            if (Address.address_bind_request(systemXml.SelectedDevice) != null)
                return true;
            MessageBox.Show("Controller " + systemXml.SelectedDevice + " not found!", LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Gives the file's bytes, or null when the controller is missing or the transfer dialog
        /// does not end with OK.
        /// </summary>
        byte[] readFile(uint file)
        {
            if (!controllerFound())
                return null;
            using (fmAWF f = new fmAWF(systemXml.SelectedDevice, file, 400))
                return f.ShowDialog(this) == DialogResult.OK ? f.Data : null;
        }

        /// <summary>
        /// password 不為 null 時先以它送 DeviceCommunicationControl 登入控制器。
        /// </summary>
        bool writeFile(uint file, byte[] data, bool program, byte[] password)
        {
            if (!controllerFound())
                return false;
            // program is true only for the program download, so data and firmware writes pass
            // false.
            using (fmAWF f = new fmAWF(systemXml.SelectedDevice, file, data, program, 400, password))
                return f.ShowDialog(this) == DialogResult.OK;
        }

        void tsbFind_Click(object sender, EventArgs e)
        {
            openBACnet();
            // Sends Who-Is on every click, even when the stack is already open; timer1 then adds
            // the replies to tscbDevice.
            Address.AskWhoIs();
        }

        void tscbDevice_TextChanged(object sender, EventArgs e)
        {
            uint device;
            // Text that is not a number, or is the current device, changes nothing. Each valid
            // edit saves the config, so typing "123" saves 1, 12 and 123.
            if (uint.TryParse(tscbDevice.Text, out device) && device != systemXml.SelectedDevice)
            {
                systemXml.SelectedDevice = device;
                systemXml.saveConfig();
            }
        }

        /// <summary>
        /// 廣播到不了的控制器: 把它的 device instance 綁到 IP。
        /// </summary>
        void tsmiStaticAddress_Click(object sender, EventArgs e)
        {
            using (fmStaticAddressBinding f = new fmStaticAddressBinding())
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    openBACnet();
                    // The binding puts the device in the address table, so controllerFound
                    // succeeds without an I-Am. Setting the text then selects it through
                    // tscbDevice_TextChanged.
                    Address.address_add(f.Inst, f.IP);
                    tscbDevice.Text = f.Inst.ToString();
                }
        }

        /// <summary>
        /// 先問控制器裡的密碼 (程式沒有 #password 時預設無密碼)，受密碼保護的控制器要登入才收新程式；
        /// 登入用的密碼與程式 frame 裡的一樣是 4 個位元組: 密碼 XOR DDC_Const.passwordXor，高位元組在前。
        /// </summary>
        void tsmiDownload_Click(object sender, EventArgs e)
        {
            // A failed compile ends here, before any password is asked.
            byte[] frame = compile();
            if (frame == null)
                return;
            byte[] login = null;
            // The dialog starts from the last compiled #password, or 0 when there is none.
            using (InputPassword f = new InputPassword(password == "" ? 0 : int.Parse(password), true))
            {
                if (f.ShowDialog(this) != DialogResult.Yes)
                    return;
                // Example: the code 0x12345678 becomes the bytes 12 34 56 78. A password of 0
                // sends no login, so writeFile skips the login step.
                uint code = (uint)f.Password ^ DDC_Const.passwordXor;
                if (f.Password != 0)
                    login = new byte[] { (byte)(code >> 24), (byte)(code >> 16), (byte)(code >> 8), (byte)code };
            }
            writeFile(DDC_Const.DDC_File_instance, frame, true, login);
        }

        void tsmiUpload_Click(object sender, EventArgs e)
        {
            // If the read fails, the editor is left unchanged; otherwise the decoder writes the
            // uploaded program into it.
            byte[] frame = readFile(DDC_Const.DDC_File_instance);
            if (frame != null)
                new DDC_Decoder(textEditorControl1, frame, rtbMessage).Decode();
        }

        void tsmiFirmware_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog f = new OpenFileDialog())
                if (f.ShowDialog(this) == DialogResult.OK)
                    writeFile(DDC_Const.Firmware_File_instance, File.ReadAllBytes(f.FileName), false, null);
        }

        /// <summary>
        /// 資料檔讀進 IO_Coding 與各頁: 連接埠 (DevTag)、IO、AV、BV、閘道表。
        /// </summary>
        void tsmiReadIO_Click(object sender, EventArgs e)
        {
            // If the read fails, the previous IO_Coding and pages stay as they were.
            byte[] data = readFile(DDC_Const.Data_File_instance);
            if (data == null)
                return;
            ioCoding = new IO_Coding();
            ioCoding.Code = data;
            // The tag is used only when its code matches defined.DeviceTagCode; otherwise null is
            // passed and the port pages keep their settings.
            putPortTag(ioCoding.DeviceTagCode == defined.DeviceTagCode ? ioCoding.DeviceTag : null);
            // The IO tree is laid out from the new port settings before the object setups are put
            // into it.
            loadIO();
            ioControl1.putObjectSetup(ioCoding.IOs);
            avControl.putObjectSetup(ioCoding.AVs);
            bvControl.putObjectSetup(ioCoding.BVs);
            ucTranslator1.Data = ioCoding.GatewayData;
            // The pages now match the controller, so there is nothing to apply.
            tsbApply.Enabled = false;
        }

        /// <summary>
        /// 各頁的設定編成 IO_Coding.Code 寫回資料檔。
        /// </summary>
        void tsbApply_Click(object sender, EventArgs e)
        {
            // EndEdit commits any cell still being edited, so getObjectSetup reads it.
            ioControl1.EndEdit();
            avControl.EndEdit();
            bvControl.EndEdit();
            // The tree is laid out again so getObjectSetup follows the current port pages.
            loadIO();
            // Name, description and NTC data come from the last read; if nothing was read, they
            // come from a fresh IO_Coding.
            ioCoding = new IO_Coding(ioCoding.DeviceName, ioCoding.DeviceDescription, portTag(), ioControl1.getObjectSetup(),
                avControl.getObjectSetup(), bvControl.getObjectSetup(), ioCoding.NtcData, ucTranslator1.Data);
            // If the write fails, Apply stays enabled so it can be retried.
            if (writeFile(DDC_Const.Data_File_instance, ioCoding.Code, false, null))
                tsbApply.Enabled = false;
        }

        /// <summary>
        /// 連接埠設定存在資料檔的 DevTag: LANNOTRA 為 lannotraModule.OnBoardIO、內建 24 點的 IOV_Type
        /// (各 1 位元組)、兩個擴充模組、主從埠鮑率 (各 4 位元組)；其他為 8 個連接埠的 IO_Type (各 1 位元組)。
        /// </summary>
        byte[] portTag()
        {
            if (!defined.isLANNOTRA)
                return ioPortControl1.IO_Types.Select(t => (byte)t).ToArray();
            // Layout: 4 + 24 + 2×4 + 4 + 4 = 44 bytes with two modules, which is the length
            // putPortTag accepts. BitConverter uses the machine's byte order.
            List<byte> tag = new List<byte>(BitConverter.GetBytes(lannotraModule.OnBoardIO));
            tag.AddRange(lannotraInternalIO1.IOs.Select(t => (byte)t));
            foreach (lannotraModule.enmModule m in lannotraExtIo1.Module_Types)
                tag.AddRange(BitConverter.GetBytes((uint)m));
            tag.AddRange(BitConverter.GetBytes(lannotraExtIo1.MasterBPS));
            tag.AddRange(BitConverter.GetBytes(lannotraExtIo1.SlaveBPS));
            return tag.ToArray();
        }

        void putPortTag(byte[] tag)
        {
            // Without the isLANNOTRA flag, a tag of any length is taken byte by byte. With the
            // flag, it is used only if it has 44 bytes and starts with OnBoardIO; otherwise the
            // pages are left alone.
            if (tag != null && !defined.isLANNOTRA)
                ioPortControl1.setIO(tag.Select(b => (IO_Type)b).ToArray());
            else if (tag != null && tag.Length == 44 && BitConverter.ToUInt32(tag, 0) == lannotraModule.OnBoardIO)
            {
                // The offsets follow portTag: 24 types at 4–27, the modules at 28 and 32, and the
                // baud rates at 36 and 40.
                lannotraInternalIO1.IOs = tag.Skip(4).Take(24).Select(b => (IOV_Type)b).ToArray();
                lannotraExtIo1.setIO(new lannotraModule.enmModule[] { (lannotraModule.enmModule)BitConverter.ToUInt32(tag, 28),
                    (lannotraModule.enmModule)BitConverter.ToUInt32(tag, 32) }, BitConverter.ToInt32(tag, 36), BitConverter.ToInt32(tag, 40));
            }
        }

        /// <summary>
        /// IO 樹依連接埠頁的設定重排 (保留各物件的設定)。
        /// </summary>
        void loadIO()
        {
            if (defined.isLANNOTRA)
                ioControl1.LoadIO(lannotraInternalIO1.IOs, lannotraExtIo1.Module_Types);
            else
                ioControl1.LoadIO(ioPortControl1.IO_Types);
        }

        void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs lays the IO tree out again, so port page changes show up in it.
            loadIO();
        }

        void timer1_Tick(object sender, EventArgs e)
        {
            // The menu check is copied on every tick, so toggling it takes effect within one tick.
            BACnetMessageCenter.RequireCommMessage = tsmiCommMessage.Checked;
            BACnetMessageCenter.Update();
            // The device list is refreshed only while the stack is open.
            if (BACnetObjectCenter.IsOpen)
                Address.updateDevices(tscbDevice);
        }

        void tsmiNetworkSetup_Click(object sender, EventArgs e)
        {
            openBACnet();
            new FormConfig().Show(this);
        }

        /// <summary>
        /// 新的設定 (bpConfig.dat) 重新開啟堆疊。
        /// </summary>
        void tsmiBacnetSetup_Click(object sender, EventArgs e)
        {
            using (fmIBTSetup f = new fmIBTSetup())
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // Closing first makes IsOpen false, so openBACnet reloads the new config and
                    // sends Who-Is again.
                    BACnetObjectCenter.Close();
                    openBACnet();
                }
        }

        void tsmiBacnetTool_Click(object sender, EventArgs e)
        {
            openBACnet();
            new fmBancetPioneer(XmlData.DeviceInsatnce, XmlData.Port, BACnetObjectCenter.InterFaceName).Show();
        }

        void MainForm_Shown(object sender, EventArgs e)
        {
            // Filled first because the dialog lists these items and f.toOpen indexes them.
            fillRecent();
            OpenProjectForm f = new OpenProjectForm(tsmiRecentProjects.DropDownItems);
            if (f.ShowDialog(this) != DialogResult.OK)
                return;
            // -2 creates a new project, -1 browses for one, and any other value picks a recent
            // item, whose ToolTipText holds the full path.
            if (f.toOpen == -2)
                projectControl1.NewProject();
            else if (f.toOpen == -1)
                projectControl1.OpenProject();
            else
                projectControl1.Open(tsmiRecentProjects.DropDownItems[f.toOpen].ToolTipText);
        }

        void projectControl1_projectEvent(object sender, EventArgs e)
        {
            // The sender is the command object carrying command, name and text, not the control
            // itself.
            ProjectControlClass cmd = (ProjectControlClass)sender;
            if (cmd.command == ProjectCommand.loadText)
                loadText(cmd.name, cmd.text);
            else if (cmd.command == ProjectCommand.hideMe)
                splitContainer1.Panel1Collapsed = true;
            else if (cmd.command == ProjectCommand.storeText)
                storeText();
            else if (cmd.command == ProjectCommand.closeProject && ddcName.StartsWith("\\" + cmd.name + "\\"))
                loadText("", "");
        }

        void loadText(string name, string text)
        {
            // Both run before ddcName changes, so the outgoing text is saved its own way. Only one
            // of them can act for a given kind of name.
            storeText();
            askSaveFile();
            ddcName = name;
            textEditorControl1.Text = text;
            // Read back from the editor so that later comparisons with its Text start out equal.
            loadedText = textEditorControl1.Text;
            textEditorControl1.Refresh();
            Text = "BralaNex - " + name;
        }

        /// <summary>
        /// 專案檔案的文字變過時存回專案 (saveProjectDDC 的名稱不含開頭的 "\")。
        /// </summary>
        void storeText()
        {
            if (ddcName.StartsWith("\\") && textEditorControl1.Text != loadedText)
                projectControl1.saveProjectDDC(ddcName.Substring(1), loadedText = textEditorControl1.Text);
        }

        /// <summary>
        /// 單獨的 .ddc 檔內容變過時問要不要存，Yes 就存檔。
        /// </summary>
        void askSaveFile()
        {
            // Only changed standalone files are asked about; a new text named "" gets no prompt.
            if (ddcName != "" && !ddcName.StartsWith("\\") && textEditorControl1.Text != loadedText && MessageBox.Show(LangTools.GetString("sWantToSave"),
                LangTools.GetString("sMessage"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                saveFile(ddcName);
        }

        /// <summary>
        /// 找不到的檔案自近期清單移除。
        /// </summary>
        void openFile(string name)
        {
            // For a missing file, the recent list and config are updated and the editor is not
            // touched.
            if (!File.Exists(name))
            {
                systemXml.RecentFiles.Remove(name);
                systemXml.saveConfig();
                MessageBox.Show(LangTools.GetString("sFileNotFound") + " : " + name, LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            loadText(name, File.ReadAllText(name));
            systemXml.addRecentFile(name);
        }

        void saveFile(string name)
        {
            // Stores a project file's text back before ddcName switches to the disk path, as
            // happens with Save As.
            storeText();
            // loadedText now equals the saved text, so askSaveFile sees no change.
            File.WriteAllText(name, loadedText = textEditorControl1.Text);
            ddcName = name;
            Text = "BralaNex - " + name;
            systemXml.addRecentFile(name);
        }

        /// <summary>
        /// 最近的在最上面；完整路徑放在 ToolTipText。
        /// </summary>
        void fillRecent()
        {
            fillRecent(tsmiRecentFiles, systemXml.RecentFiles, (s, e) => openFile(((ToolStripItem)s).ToolTipText));
            fillRecent(tsmiRecentProjects, systemXml.RecentProjects, (s, e) => projectControl1.Open(((ToolStripItem)s).ToolTipText));
        }

        static void fillRecent(ToolStripMenuItem menu, List<string> names, EventHandler click)
        {
            menu.DropDownItems.Clear();
            // Walks the list backwards: [a, b, c] is shown as c, b, a.
            for (int i = names.Count - 1; i >= 0; i--)
                menu.DropDownItems.Add(UtilityClass.getFileName(names[i]), null, click).ToolTipText = names[i];
        }

        void tsmiFile_DropDownOpening(object sender, EventArgs e)
        {
            // Refilled on each opening, so files added by openFile or saveFile appear.
            fillRecent();
        }

        void tsmiNew_Click(object sender, EventArgs e)
        {
            // loadText stores or asks about the current file before emptying the editor.
            loadText("", "");
        }

        void tsmiOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                openFile(openFileDialog1.FileName);
        }

        void tsmiSave_Click(object sender, EventArgs e)
        {
            // A project file saves all projects, a new text goes to Save As, and a standalone file
            // is written to its path.
            if (ddcName.StartsWith("\\"))
                projectControl1.SaveAllProject();
            else if (ddcName == "")
                tsmiSaveAs_Click(sender, e);
            else
                saveFile(ddcName);
        }

        void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                saveFile(saveFileDialog1.FileName);
        }

        void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 錯誤列在訊息框並在編輯器畫底線；成功時再列出程式大小與密碼，傳回下載用的 frame。
        /// </summary>
        byte[] compile()
        {
            // Clears the earlier error underlines before the compiler marks new ones.
            textEditorControl1.Document.MarkerStrategy.RemoveAll(m => true);
            DDC_Coder coder = new DDC_Coder(textEditorControl1, rtbMessage);
            // Reading Code compiles, so ErrorCount is only meaningful after this line.
            byte[] code = coder.Code;
            if (coder.ErrorCount > 0)
                return null;
            // Kept only after a successful compile; the download dialog starts from it.
            password = coder.Password;
            // The reported length is the whole frame, code plus comment code.
            byte[] frame = DDC_Frame.Build(code, new DDC_Comment(textEditorControl1).Code);
            rtbMessage.AppendText(LangTools.GetString("sCodeLength") + " : " + frame.Length + "\n" +
                LangTools.GetString("sPassword") + " : " + (coder.Password == "" ? LangTools.GetString("sNoPassword") : coder.Password) + "\n");
            return frame;
        }

        void tsmiCompile_Click(object sender, EventArgs e)
        {
            // Only the messages and markers matter here; the frame is discarded.
            compile();
        }

        void tsmiIndent_Click(object sender, EventArgs e)
        {
            textEditorControl1.Text = new DDC_Indent(textEditorControl1).Text;
            textEditorControl1.Refresh();
        }

        /// <summary>
        /// Yes: 插入游標處；OK: 取代全部程式。
        /// </summary>
        void tsmiSubroutine_Click(object sender, EventArgs e)
        {
            using (SubroutineForm f = new SubroutineForm(subSel))
            {
                DialogResult r = f.ShowDialog(this);
                // The group is remembered even when the dialog is cancelled.
                subSel = f.SubRoutineSel;
                if (r == DialogResult.Yes)
                    textEditorControl1.ActiveTextAreaControl.TextArea.InsertString(f.InsertString);
                else if (r == DialogResult.OK)
                    textEditorControl1.Text = f.InsertString;
                textEditorControl1.Refresh();
            }
        }

        void tsmiProjectWindow_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = false;
        }

        void tsmiHelp_Click(object sender, EventArgs e)
        {
            new Help.HelpForm(LangTools.GetString("hlpProjectWindows")).Show();
        }

        void tsmiAbout_Click(object sender, EventArgs e)
        {
            defined.showAbout();
        }

        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The watch list is cleared and the current device is set to uint.MaxValue before the
            // text is saved.
            fmWatch.ClearObjects();
            BACnetObjectCenter.CurrentDevice = uint.MaxValue;
            // Storing first lets the editor's changes count toward AnyProjectUnsaved. Answering No
            // still closes.
            storeText();
            askSaveFile();
            if (projectControl1.AnyProjectUnsaved && MessageBox.Show(LangTools.GetString("sWantToSave"), LangTools.GetString("sMessage"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                projectControl1.SaveAllProject();
        }

        /// <summary>
        /// 找出指標下的 DDC 字: ai3、bo1.p2、!bi0 (前面可有 ! ~ @)。
        /// </summary>
        class DDCExpressionFinder : IExpressionFinder
        {
            public ExpressionResult FindFullExpression(string text, int offset)
            {
                // Example: in "x = bo1.p2 + 3", an offset on p gives "bo1.p2". The end index is
                // excluded, so an offset on a space or operator matches nothing.
                foreach (Match m in Regex.Matches(text, @"[!~@]?[\w.]+"))
                    if (m.Index <= offset && offset < m.Index + m.Length)
                        return new ExpressionResult(m.Value);
                // A null expression means the offset lies inside no word.
                return new ExpressionResult(null);
            }
        }
    }
}
