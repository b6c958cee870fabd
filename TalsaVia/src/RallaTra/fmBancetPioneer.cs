/*
 * Drives a WinForms browser for BACnet devices that shows one device's objects and properties as a
 * five-level tree: root device, object type, object instance, property, and array index. Who-Is or
 * Who-Has requests fill a device or object combo box, and picking an entry seeds the tree. From
 * then on, timer1 does the work: each tick either collects discovery replies or calls
 * UpdateObjectTask, which pulls results from the bacnetSacnClass scanner or the
 * BACnet_Read_Access_Data request stored in the selected node's Tag. Node images carry state: 1
 * means pending, 2 means finished and 3 marks a group node. In read-all mode the tree is disabled
 * and selNextNode keeps moving the selection to the next pending node until none is left.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
namespace TalsaVia.RallaTra
{
    public partial class fmBancetPioneer : System.Windows.Forms.Form
    {
        public uint loadCnt;
        /// <summary>
        /// Object count parsed from the device's object list read; it is set by UpdateObjectTask
        /// and sizes the root scanner.
        /// </summary>
        public uint objectNb;
        /// <summary>
        /// Returns the selected device entry as a number, or -1 when nothing is selected or the
        /// entry text does not parse as an int.
        /// </summary>
        public int SelDevice
        {
            get
            {
                int result;
                if (tscbDevices.SelectedItem != null && int.TryParse((string)tscbDevices.SelectedItem, out result))
                {
                    return result;
                }
                return -1;
            }
        }
        /// <summary>
        /// Request for index 0 of the device's object list; its result is read as a count. It is
        /// always sent with this.addr, so the instance it was built with is not the one queried.
        /// </summary>
        private BACnet_Read_Access_Data Dev_brad = new BACnet_Read_Access_Data(BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, 4194303, BACnetEnums.BACNET_PROPERTY_ID.PROP_OBJECT_LIST, 0);
        /// <summary>
        /// Instance of the device being browsed; every read and scanner on this form is built with
        /// it. Device or object selection overwrites it.
        /// </summary>
        private uint addr = 4194303;
        /// <summary>
        /// Local instance and UDP port passed to BACnetObjectCenter.Init; the Load handler and the
        /// setup dialog replace these defaults with the values stored in XmlData.
        /// </summary>
        private uint myInst = 4190000;
        private ushort myIpPort = 47808;
        /// <summary>
        /// A single watch window that lives as long as this form; every "Add to watch" appends to
        /// this same instance.
        /// </summary>
        private FormWatch fmWatch = new FormWatch();
        public fmBancetPioneer()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// AdvFunction shows or hides the time-sync and file buttons, their separator and the
        /// taskbar entry together.
        /// </summary>
        public fmBancetPioneer(bool AdvFunction)
        {
            this.InitializeComponent();
            this.tssAbout.Visible = AdvFunction;
            this.ttbTimeSync.Visible = AdvFunction;
            this.ttbReadFile.Visible = AdvFunction;
            this.ttbWriteFile.Visible = AdvFunction;
            base.ShowInTaskbar = AdvFunction;
        }
        /// <summary>
        /// Writes the given instance, port and interface into XmlData and saves them before the
        /// form is shown, then hides the advanced buttons and the taskbar entry.
        /// </summary>
        public fmBancetPioneer(uint inst, ushort port, string InterfaceName)
        {
            this.InitializeComponent();
            this.myIpPort = port;
            this.myInst = inst;
            XmlData.DeviceInsatnce = inst;
            XmlData.Port = port;
            XmlData.Interface = InterfaceName;
            XmlData.Save();
            BACnetObjectCenter.InterFaceName = XmlData.Interface;
            this.tssAbout.Visible = false;
            this.ttbTimeSync.Visible = false;
            this.ttbReadFile.Visible = false;
            this.ttbWriteFile.Visible = false;
            base.ShowInTaskbar = false;
        }
        /// <summary>
        /// Sets up the combo boxes and then either loads the saved settings and starts a Who-Is, or
        /// asks for settings first; if that dialog is cancelled the form closes.
        /// </summary>
        private void formBancetObject_Load(object sender, EventArgs e)
        {
            // Selecting index 0 raises tscbWho_SelectedIndexChanged, which shows the Who-Is strip,
            // hides the Who-Has strip and clears the tree.
            this.tscbWho.SelectedIndex = 0;
            string[] objType = BACnetObjectPropertyList.ObjType;
            this.tscbObjectType.Items.Clear();
            string[] array = objType;
            // The combo index is later cast straight to BACNET_OBJECT_TYPE in tsbWhoHas_Click, so
            // ObjType has to list names in enum order, starting at value 0.
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                _ = this.tscbObjectType.Items.Add(text);
            }
            this.tscbObjectType.SelectedIndex = 0;
            this.tscbAskBy.SelectedIndex = 0;
            // XmlData.Load returning false means no usable saved settings, so the setup dialog
            // must supply them.
            if (!XmlData.Load())
            {
                using (fmIBTSetup fmIBTSetup = new fmIBTSetup())
                {
                    fmIBTSetup.ShowInTaskbar = true;
                    fmIBTSetup.ShowIcon = true;
                    if (fmIBTSetup.ShowDialog() == DialogResult.OK)
                    {
                        this.myInst = XmlData.DeviceInsatnce;
                        this.myIpPort = XmlData.Port;
                        BACnetObjectCenter.InterFaceName = XmlData.Interface;
                    }
                    else
                    {
                        // A cancelled setup leaves no instance or port to open the network with,
                        // so the form closes instead of running without settings.
                        base.Close();
                        return;
                    }
                }
            }
            else
            {
                this.myInst = XmlData.DeviceInsatnce;
                this.myIpPort = XmlData.Port;
                BACnetObjectCenter.InterFaceName = XmlData.Interface;
                // When saved settings exist, a Who-Is goes out at once; after a first-time setup
                // the user starts it manually.
                this.tsbWhoIs_Click(null, null);
            }
            // Called directly because setting SelectedIndex to 0 on a fresh combo box may not
            // raise the event, and the visibility of the type, instance and name fields must match
            // the "By Object" mode.
            this.tscbAskBy_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Adds one object, given as "TYPE WORDS instance", under the root as a red (pending)
        /// instance node below a black type node, creating the type node when needed and skipping
        /// exact duplicates.
        /// </summary>
        private void AddObj(string sObj)
        {
            // Splits at the last space: for "ANALOG INPUT 3" num is 12, text is "ANALOG INPUT" and
            // text2 is "3", so the enum name tried is OBJECT_ANALOG_INPUT.
            int num = sObj.LastIndexOf(' ');
            // num > 1 rejects strings with no space or a type part shorter than two characters.
            if (num > 1)
            {
                string text = sObj.Substring(0, num);
                string text2 = sObj.Substring(num + 1);
                string name="OBJECT_" + text.Replace(' ', '_');
                // Enum.Parse throws when the type text names no BACNET_OBJECT_TYPE member; the
                // empty catch below then drops the object without a message.
                if (uint.TryParse(text2, out uint _))
                {
                    try
                    {
                        object value = Enum.Parse(typeof(BACnetEnums.BACNET_OBJECT_TYPE), name);
                        bool flag = false;
                        // Matches type nodes by their exact text; within a matching type, an
                        // existing instance with the same text sets flag and nothing is added.
                        for (int i = 0; i < this.trvObject.Nodes[0].Nodes.Count; i++)
                        {
                            if (text.Equals(this.trvObject.Nodes[0].Nodes[i].Text))
                            {
                                int j;
                                for (j = 0; j < this.trvObject.Nodes[0].Nodes[i].Nodes.Count; j++)
                                {
                                    if (this.trvObject.Nodes[0].Nodes[i].Nodes[j].Text.Equals(text2))
                                    {
                                        flag = true;
                                        break;
                                    }
                                }
                                // The type node was found; either the instance already existed
                                // (flag true) or it is added here, and in both cases the search
                                // ends.
                                if (flag)
                                {
                                    break;
                                }
                                TreeNode treeNode = new TreeNode(text2);
                                treeNode.SelectedImageIndex = 1;
                                treeNode.ImageIndex = 1;
                                this.trvObject.Nodes[0].Nodes[i].Nodes.Add(treeNode);
                                this.DisplayMessage(this.trvObject.Nodes[0].Nodes[i].Text + "-" + treeNode.Text);
                                flag = true;
                                break;
                            }
                        }
                        // No type node matched, so a new black type node is built with its first
                        // instance, and the whole root is expanded so the new node is visible.
                        if (!flag)
                        {
                            TreeNode treeNode2 = new TreeNode(text);
                            treeNode2.SelectedImageIndex = 3;
                            treeNode2.ImageIndex = 3;
                            TreeNode treeNode3 = new TreeNode(text2);
                            treeNode3.SelectedImageIndex = 1;
                            treeNode3.ImageIndex = 1;
                            treeNode2.Nodes.Add(treeNode3);
                            this.DisplayMessage(treeNode2.Text + "-" + treeNode3.Text);
                            this.trvObject.Nodes[0].Nodes.Add(treeNode2);
                            this.trvObject.Nodes[0].ExpandAll();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Shows msg in the status bar on one line: newlines become " &amp; " and anything past 80
        /// characters is cut and followed by "...", so the label never holds more than 83
        /// characters.
        /// </summary>
        private void DisplayMessage(string msg)
        {
            msg = msg.Replace("\n", " & ");
            if (msg.Length > 80)
            {
                msg = msg.Substring(0, 80) + "...";
            }
            // Assigns only when the text changes, so repeated messages from timer ticks do not
            // keep rewriting the label.
            if (this.tsslMessage.Text != msg)
            {
                this.tsslMessage.Text = msg;
            }
        }
        /// <summary>
        /// Reports an array-element node (level 4) as "TYPE-instance Property [i] : value", taking
        /// the property name from the parent's text before its last " :".
        /// </summary>
        private void DisplayIndexProperty(TreeNode SelectedNode)
        {
            // For a parent text such as "Priority Array : 16" this yields "Priority Array".
            string text = SelectedNode.Parent.Text;
            if (text.LastIndexOf(" :") > 0)
            {
                text = text.Substring(0, text.LastIndexOf(" :"));
            }
            this.DisplayMessage(SelectedNode.Parent.Parent.Parent.Text + "-" + SelectedNode.Parent.Parent.Text + " " + text + " " + SelectedNode.Text);
        }
        /// <summary>
        /// Puts one scanned property value under SelectedNode. An existing child whose text starts
        /// with the label is updated in place; otherwise a blue child is added carrying
        /// Current_Obj, so it can be read or written on its own later.
        /// </summary>
        private void AddObjProperty(TreeNode SelectedNode, BACnet_Read_Access_Data Current_Obj, string value, string Property)
        {
            bool flag = false;
            TreeNode treeNode = null;
            // Below a property node (level 3) the children are array elements, so the label
            // becomes the array index, for example "[3]", in place of the property name.
            if (SelectedNode.Level == 3)
            {
                Property = "[" + Current_Obj.listOfProperties[0].propertyArrayIndex.ToString() + "]";
            }
            for (int i = 0; i < SelectedNode.Nodes.Count; i++)
            {
                // Matching is by prefix of the child text, since a child reads "Label : value" and
                // only the label is known here.
                if (SelectedNode.Nodes[i].Text.StartsWith(Property))
                {
                    SelectedNode.Nodes[i].Text = Property + " : " + value;
                    treeNode = SelectedNode.Nodes[i];
                    flag = true;
                    if (Property.StartsWith("["))
                    {
                        this.DisplayIndexProperty(SelectedNode.Nodes[i]);
                    }
                    else
                    {
                        this.DisplayMessage(SelectedNode.Parent.Text + "-" + SelectedNode.Text + " " + SelectedNode.Nodes[i].Text);
                    }
                    break;
                }
            }
            // First result for this label: the new node keeps Current_Obj in Tag, which lets later
            // selection, double-click and watch treat it as a single readable property.
            if (!flag)
            {
                treeNode = new TreeNode(Property + " : " + value);
                treeNode.Tag = Current_Obj;
                treeNode.SelectedImageIndex = 0;
                treeNode.ImageIndex = 0;
                SelectedNode.Nodes.Add(treeNode);
                if (Property.StartsWith("["))
                {
                    this.DisplayIndexProperty(treeNode);
                }
                else
                {
                    this.DisplayMessage(SelectedNode.Parent.Text + "-" + SelectedNode.Text + " " + treeNode.Text);
                }
            }
            // Only direct properties of an instance (level 2) can seed an array scan; element
            // nodes never start further scans.
            if (SelectedNode.Level == 2)
            {
                BACnetPropertyTag.BacnetPropertyArrayType isArray = BACnetPropertyTag.BACNET_PROPERTY_isArray[(int)Current_Obj.listOfProperties[0].propertyIdentifier];
                // An array property other than the object list whose value parses as a positive
                // count becomes a scanner over its elements. The node turns red (pending) so that
                // selNextNode visits it during read-all.
                if (treeNode != null && isArray == BACnetPropertyTag.BacnetPropertyArrayType.Array && Current_Obj.listOfProperties[0].propertyIdentifier != BACnetEnums.BACNET_PROPERTY_ID.PROP_OBJECT_LIST && int.TryParse(value, out int num) && num > 0)
                {
                    // Caps the element scan at 1024: a reported length of 5000 scans 1024
                    // elements.
                    if (num > 1024)
                    {
                        num = 1024;
                    }
                    bacnetSacnClass sacnClass = new bacnetSacnClass(this.addr, Current_Obj.object_type, Current_Obj.object_instance, Current_Obj.listOfProperties[0].propertyIdentifier, num);
                    treeNode.Tag = sacnClass;
                    treeNode.SelectedImageIndex = 1;
                    treeNode.ImageIndex = 1;
                }
            }
        }
        /// <summary>
        /// Called on each timer tick once the tree is populated; it advances whichever read belongs
        /// to the selected node and stops the timer when that read is complete.
        /// </summary>
        private void UpdateObjectTask()
        {
            // No selection means nothing to read, so the timer stops here.
            this.timer1.Enabled = (this.trvObject.SelectedNode != null);
            if (!this.timer1.Enabled)
            {
                this.DisplayMessage("Stop!");
                return;
            }
            // A root without a Tag has not yet learned the object count. The object-list read is
            // repeated on each tick until it returns a number, and then the root gets a scanner
            // over that many entries plus a DEVICE type node for the device itself.
            if (this.trvObject.Nodes[0].Tag == null)
            {
                string text = BACnetObjectCenter.ReadObjectProperty(this.addr, this.Dev_brad);
                if (uint.TryParse(text, out this.objectNb))
                {
                    bacnetSacnClass bacnetSacnClass = new bacnetSacnClass(this.addr, this.objectNb);
                    this.trvObject.Nodes[0].Tag = bacnetSacnClass;
                    TreeNode treeNode = new TreeNode("DEVICE");
                    treeNode.SelectedImageIndex = 3;
                    treeNode.ImageIndex = 3;
                    TreeNode treeNode2 = new TreeNode(this.addr.ToString());
                    treeNode2.SelectedImageIndex = 1;
                    treeNode2.ImageIndex = 1;
                    treeNode.Nodes.Add(treeNode2);
                    this.trvObject.Nodes[0].Nodes.Add(treeNode);
                    this.trvObject.Nodes[0].ExpandAll();
                }
            }
            else if (this.trvObject.SelectedNode.Level == 0)
            {
                // With the root selected, up to 10 object-list entries are taken per tick; each
                // goes through AddObj. Once the scanner reports Ready the root turns green and the
                // timer stops.
                if (this.trvObject.Nodes[0].Tag is bacnetSacnClass)
                {
                    bacnetSacnClass bacnetSacnClass2 = (bacnetSacnClass)this.trvObject.Nodes[0].Tag;
                    for (int i = 0; i < 10; i++)
                    {
                        if (bacnetSacnClass2.Ready)
                        {
                            this.timer1.Enabled = false;
                            this.DisplayMessage("Stop!");
                            this.trvObject.Nodes[0].SelectedImageIndex = 2;
                            this.trvObject.Nodes[0].ImageIndex = 2;
                            break;
                        }
                        string value = bacnetSacnClass2.Value;
                        // Any "*"-prefixed value is a status text rather than an object, so the
                        // batch ends and the next tick tries again.
                        if (value.StartsWith("*"))
                        {
                            break;
                        }
                        this.AddObj(value);
                    }
                }
            }
            else if (this.trvObject.SelectedNode.Tag is bacnetSacnClass)
            {
                bacnetSacnClass bacnetSacnClass3 = (bacnetSacnClass)this.trvObject.SelectedNode.Tag;
                // Same ten-per-tick batching for instance nodes and array nodes that hold a
                // scanner; real values go through AddObjProperty.
                for (int j = 0; j < 10; j++)
                {
                    if (bacnetSacnClass3.Ready)
                    {
                        this.timer1.Enabled = false;
                        this.DisplayMessage("Stop!");
                        this.trvObject.SelectedNode.SelectedImageIndex = 2;
                        this.trvObject.SelectedNode.ImageIndex = 2;
                        break;
                    }
                    string value2 = bacnetSacnClass3.Value;
                    // Values starting with "*Err" are skipped and the batch continues with the
                    // next one, while "*Time" and "*Wait" values end the batch for this tick.
                    if (!value2.StartsWith("*Err") && !value2.StartsWith("*Time") && !value2.StartsWith("*Wait"))
                    {
                        this.AddObjProperty(this.trvObject.SelectedNode, bacnetSacnClass3.Current_Obj, value2, bacnetSacnClass3.Property);
                        this.trvObject.SelectedNode.ExpandAll();
                    }
                    else if (!value2.StartsWith("*Err"))
                    {
                        break;
                    }
                }
            }
            else if (this.trvObject.SelectedNode.Tag is BACnet_Read_Access_Data)
            {
                // A leaf node holds a single read request. Its text is refreshed once the reply is
                // neither "*Waiting" nor "*Timeout", and the timer keeps the value updating while
                // the node stays selected.
                BACnet_Read_Access_Data bACnet_Read_Access_Data = (BACnet_Read_Access_Data)this.trvObject.SelectedNode.Tag;
                string text2 = BACnetObjectCenter.ReadObjectProperty(this.addr, bACnet_Read_Access_Data);
                if (!text2.StartsWith("*Waiting") && !text2.StartsWith("*Timeout"))
                {
                    TreeNode selectedNode = this.trvObject.SelectedNode;
                    // Property nodes are relabelled "Name : value", with the name derived from the
                    // enum text after "PROP_".
                    if (selectedNode.Level == 3)
                    {
                        string propertyText = bACnet_Read_Access_Data.listOfProperties[0].propertyIdentifier.ToString();
                        propertyText = bacutility.EnumName(propertyText.Substring("PROP_".Length)) + " : " + text2;
                        if (selectedNode.Text != propertyText)
                        {
                            selectedNode.Text = propertyText;
                        }
                        this.DisplayMessage(selectedNode.Parent.Parent.Text + "-" + selectedNode.Parent.Text + " " + propertyText);
                    }
                    // Array element nodes are relabelled "[index] : value".
                    if (selectedNode.Level == 4)
                    {
                        string str = "[" + bACnet_Read_Access_Data.listOfProperties[0].propertyArrayIndex.ToString() + "] : " + text2;
                        if (selectedNode.Text != str)
                        {
                            selectedNode.Text = str;
                        }
                        this.DisplayIndexProperty(selectedNode);
                    }
                }
            }
            // A disabled tree marks read-all mode: once the current node has finished (timer
            // stopped), the next pending node is selected.
            if (!this.timer1.Enabled && !this.trvObject.Enabled)
            {
                this.selNextNode();
            }
        }
        /// <summary>
        /// Routes each tick. While the chosen mode (Who-Is or Who-Has) has no selection or no tree
        /// yet, it collects discovery replies into the matching combo box; otherwise it advances
        /// reads through UpdateObjectTask.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int num;
            // Who-Is mode with no device chosen or an empty tree: collect devices.
            if (this.tscbWho.SelectedIndex == 0 && (this.tscbDevices.SelectedItem == null || this.trvObject.Nodes.Count == 0))
            {
                num = this.tscbDevices.Items.Count;
                Address.updateDevices(this.tscbDevices);
                // Returns quietly when no new device arrived, so the list is opened and the count
                // announced only when the list grows.
                if (num == this.tscbDevices.Items.Count)
                {
                    return;
                }
                // Opens the list so the user sees new entries. Three devices produce "Found 3
                // devices !", one produces "Found 1 device !".
                this.tscbDevices.DroppedDown = true;
                this.DisplayMessage("Found " + this.tscbDevices.Items.Count.ToString() + " device");
                this.tsslMessage.IsLink = false;
                if (this.tscbDevices.Items.Count > 1)
                {
                    this.tsslMessage.Text += "s !";
                    return;
                }
                this.tsslMessage.Text += " !";
                return;
            }
            // Who-Has mode does the same with objects gathered by HaveObjects.
            if (this.tscbWho.SelectedIndex == 1 && (this.tscbObjects.SelectedItem == null || this.trvObject.Nodes.Count == 0))
            {
                num = this.tscbObjects.Items.Count;
                HaveObjects.updateObjects(this.tscbObjects);
                if (num != this.tscbObjects.Items.Count)
                {
                    this.tscbObjects.DroppedDown = true;
                    this.DisplayMessage("Found " + this.tscbObjects.Items.Count.ToString() + " object");
                    this.tsslMessage.IsLink = false;
                    if (this.tscbObjects.Items.Count > 1)
                    {
                        this.tsslMessage.Text += "s !";
                        return;
                    }
                    this.tsslMessage.Text += " !";
                    return;
                }
                return;
            }
            // A device or object has been chosen and the tree exists, so the tick reads
            // properties.
            this.UpdateObjectTask();
        }
        private void tsbExit_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        /// <summary>
        /// Prepares the newly selected node for reading and decides whether the timer runs.
        /// Untagged nodes get a Tag on their first selection, and later selections reuse it.
        /// </summary>
        private void trvObject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // File buttons are disabled first and only re-enabled further down for a file object
            // node.
            this.ttbWriteFile.Enabled = false;
            this.ttbReadFile.Enabled = false;
            if (this.trvObject.SelectedNode != null)
            {
                if (this.trvObject.SelectedNode.Tag == null)
                {
                    // A type node stores its parsed BACNET_OBJECT_TYPE, or "Error0" when its text
                    // names no type, so the parse is not repeated.
                    if (this.trvObject.SelectedNode.Level == 1)
                    {
                        try
                        {
                            string name="OBJECT_" + this.trvObject.SelectedNode.Text.Replace(' ', '_');
                            BACnetEnums.BACNET_OBJECT_TYPE bACNET_OBJECT_TYPE = (BACnetEnums.BACNET_OBJECT_TYPE)Enum.Parse(typeof(BACnetEnums.BACNET_OBJECT_TYPE), name);
                            this.trvObject.SelectedNode.Tag = bACNET_OBJECT_TYPE;
                        }
                        catch
                        {
                            this.trvObject.SelectedNode.Tag = "Error0";
                        }
                    }
                    else if (this.trvObject.SelectedNode.Level == 2)
                    {
                        // An instance node needs its parent's type. That parent may never have
                        // been selected itself, so the type is parsed here and stored, or "Error1"
                        // is stored.
                        if (this.trvObject.SelectedNode.Parent.Tag == null)
                        {
                            try
                            {
                                string name="OBJECT_" + this.trvObject.SelectedNode.Parent.Text.Replace(' ', '_');
                                BACnetEnums.BACNET_OBJECT_TYPE bACNET_OBJECT_TYPE2 = (BACnetEnums.BACNET_OBJECT_TYPE)Enum.Parse(typeof(BACnetEnums.BACNET_OBJECT_TYPE), name);
                                this.trvObject.SelectedNode.Parent.Tag = bACNET_OBJECT_TYPE2;
                            }
                            catch
                            {
                                this.trvObject.SelectedNode.Parent.Tag = "Error1";
                            }
                        }
                        // With a known type and an instance below 4194303, the node gets a scanner
                        // over all its properties, and the timer starts reading them.
                        if (this.trvObject.SelectedNode.Parent.Tag is BACnetEnums.BACNET_OBJECT_TYPE && uint.TryParse(this.trvObject.SelectedNode.Text, out uint num) && num < 4194303u)
                        {
                            bacnetSacnClass tag = new bacnetSacnClass(this.addr, (BACnetEnums.BACNET_OBJECT_TYPE)this.trvObject.SelectedNode.Parent.Tag, num);
                            this.trvObject.SelectedNode.Tag = tag;
                            this.timer1.Enabled = true;
                        }
                        // "Error2" keeps an instance node that could not be set up from being
                        // retried on every selection.
                        if (this.trvObject.SelectedNode.Tag == null)
                        {
                            this.trvObject.SelectedNode.Tag = "Error2";
                        }
                    }
                }
                else
                {
                    // A node that already holds a scanner resumes reading only if the scanner is
                    // not Ready.
                    if (this.trvObject.SelectedNode.Tag is bacnetSacnClass)
                    {
                        bacnetSacnClass bacnetSacnClass = (bacnetSacnClass)this.trvObject.SelectedNode.Tag;
                        this.timer1.Enabled = !bacnetSacnClass.Ready;
                    }
                    else if (this.trvObject.SelectedNode.Level == 3)
                    {
                        // A property node reads only when it holds a single request or a scanner.
                        this.timer1.Enabled = (this.trvObject.SelectedNode.Tag is BACnet_Read_Access_Data || this.trvObject.SelectedNode.Tag is bacnetSacnClass);
                    }
                    else
                    {
                        if (this.trvObject.SelectedNode.Level == 4)
                        {
                            this.timer1.Enabled = (this.trvObject.SelectedNode.Tag is BACnet_Read_Access_Data);
                        }
                        else if (this.trvObject.SelectedNode.Level == 1)
                        {
                            this.timer1.Enabled = false;
                        }
                    }
                    // File read and write are offered only when the node is a request on a file
                    // object; see isFile.
                    this.ttbWriteFile.Enabled = this.isFile;
                    this.ttbReadFile.Enabled = this.isFile;
                }
            }
            else
            {
                this.timer1.Enabled = false;
            }
            // Other tagged cases (for example the root or an "ErrorN" tag) leave the timer as it
            // was; this message shows whenever it ends up stopped.
            if (!this.timer1.Enabled)
            {
                this.DisplayMessage("Stop!");
            }
        }
        /// <summary>
        /// True only when the selected node holds a BACnet_Read_Access_Data for an object of type
        /// OBJECT_FILE.
        /// </summary>
        private bool isFile
        {
            get
            {
                return this.trvObject.SelectedNode != null && this.trvObject.SelectedNode.Tag is BACnet_Read_Access_Data && ((BACnet_Read_Access_Data)this.trvObject.SelectedNode.Tag).object_type == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_FILE;
            }
        }
        /// <summary>
        /// Picks the application tag used to encode a property's value, looked up by property ID in
        /// BACnetPropertyTag.PropertyTag.
        /// </summary>
        public static BACnetEnums.BACNET_APPLICATION_TAG BACnetAppTag(BACnetEnums.BACNET_OBJECT_TYPE ObjectType, BACnetEnums.BACNET_PROPERTY_ID Property)
        {
            BACnetEnums.BACNET_APPLICATION_TAG bACNET_APPLICATION_TAG = BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_NULL;
            // Property IDs beyond the table keep BACNET_APPLICATION_TAG_NULL.
            if ((int)Property < BACnetPropertyTag.PropertyTag.Length)
            {
                bACNET_APPLICATION_TAG = BACnetPropertyTag.PropertyTag[(int)Property];
            }
            // Option_Present_Value in the table means the tag depends on the object type: binary
            // objects give ENUMERATED, analog ones REAL and multi-state ones UNSIGNED_INT.
            if (bACNET_APPLICATION_TAG == BACnetEnums.BACNET_APPLICATION_TAG.Option_Present_Value)
            {
                if (BACnet_Application_Data_Value.IsBinaryPV(ObjectType, Property, bACNET_APPLICATION_TAG))
                {
                    return BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED;
                }
                if (BACnet_Application_Data_Value.IsAnalogPV(ObjectType, Property, bACNET_APPLICATION_TAG))
                {
                    return BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL;
                }
                if (BACnet_Application_Data_Value.IsMultiStatePV(ObjectType, Property, bACNET_APPLICATION_TAG))
                {
                    return BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT;
                }
            }
            // When no object-type test matches, the Option_Present_Value placeholder itself is
            // returned, and the double-click handler treats it as unsupported.
            return bACNET_APPLICATION_TAG;
        }
        /// <summary>
        /// Opens the FormRW dialog for a property or array element node that holds a single read
        /// request, passing the application tag from BACnetAppTag.
        /// </summary>
        private void trvObject_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.trvObject.SelectedNode != null && (this.trvObject.SelectedNode.Level == 3 || this.trvObject.SelectedNode.Level == 4))
            {
                if (this.trvObject.SelectedNode.Tag is BACnet_Read_Access_Data bACnet_Read_Access_Data)
                {
                    BACnetEnums.BACNET_APPLICATION_TAG bACnetAppTag = fmBancetPioneer.BACnetAppTag(bACnet_Read_Access_Data.object_type, bACnet_Read_Access_Data.listOfProperties[0].propertyIdentifier);
                    // Only these seven tags open the dialog; any other tag falls through to the
                    // "Unsupported data type" message.
                    switch (bACnetAppTag)
                    {
                        case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_BOOLEAN:
                        case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING:
                        case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_DOUBLE:
                        case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_ENUMERATED:
                        case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_REAL:
                        case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_SIGNED_INT:
                        case BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_UNSIGNED_INT:
                            {
                                using (FormRW formRW = new FormRW(bACnet_Read_Access_Data, this.addr, bACnetAppTag))
                                {
                                    formRW.ShowDialog();
                                }
                                return;
                            }
                    }
                    _ = MessageBox.Show("Unsupported data type", "Unsupported", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        /// <summary>
        /// Selects the next node still marked pending (image 1) during read-all. The root comes
        /// first; otherwise the first such instance node, or the first such property node below an
        /// instance, in tree order. With none left, read-all ends.
        /// </summary>
        private void selNextNode()
        {
            this.trvObject.SelectedNode = null;
            // A red root means the object list is not fully read yet, so listing objects comes
            // before their properties.
            if (this.trvObject.Nodes[0].ImageIndex == 1)
            {
                this.trvObject.SelectedNode = this.trvObject.Nodes[0];
            }
            else
            {
                // Type nodes (level 1) are never red, so only levels 2 and 3 are searched; each
                // break ends its loop, and the checks after them end the outer loops.
                for (int i = 0; i < this.trvObject.Nodes[0].Nodes.Count; i++)
                {
                    for (int j = 0; j < this.trvObject.Nodes[0].Nodes[i].Nodes.Count; j++)
                    {
                        if (this.trvObject.Nodes[0].Nodes[i].Nodes[j].ImageIndex == 1)
                        {
                            this.trvObject.SelectedNode = this.trvObject.Nodes[0].Nodes[i].Nodes[j];
                            break;
                        }
                        for (int k = 0; k < this.trvObject.Nodes[0].Nodes[i].Nodes[j].Nodes.Count; k++)
                        {
                            if (this.trvObject.Nodes[0].Nodes[i].Nodes[j].Nodes[k].ImageIndex == 1)
                            {
                                this.trvObject.SelectedNode = this.trvObject.Nodes[0].Nodes[i].Nodes[j].Nodes[k];
                                break;
                            }
                        }
                        if (this.trvObject.SelectedNode != null)
                        {
                            break;
                        }
                    }
                    if (this.trvObject.SelectedNode != null)
                    {
                        break;
                    }
                }
            }
            // Nothing pending: leave read-all mode, report completion and stop.
            if (this.trvObject.SelectedNode == null)
            {
                this.tsbStop_Click(null, null);
                _ = MessageBox.Show("Accomplish", "Accomplish", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.DisplayMessage("Stop!");
                return;
            }
            // Restarts reading for the node just selected.
            this.timer1.Enabled = true;
        }
        /// <summary>
        /// Starts read-all mode. The disabled tree is the flag UpdateObjectTask checks before
        /// calling selNextNode, and the buttons that would reset the tree are disabled until Stop.
        /// </summary>
        private void tsbAll_Click(object sender, EventArgs e)
        {
            this.trvObject.Enabled = false;
            this.selNextNode();
            this.tsbAll.Visible = false;
            this.tsbStop.Visible = true;
            this.tsbWhoIs.Enabled = false;
            this.tsbSetUp.Enabled = false;
        }
        /// <summary>
        /// Ends read-all mode: with the tree enabled again, UpdateObjectTask no longer moves on to
        /// other nodes.
        /// </summary>
        private void tsbStop_Click(object sender, EventArgs e)
        {
            this.trvObject.Enabled = true;
            this.tsbAll.Visible = true;
            this.tsbStop.Visible = false;
            this.tsbWhoIs.Enabled = true;
            this.tsbSetUp.Enabled = true;
        }
        /// <summary>
        /// Writes the tree as text: a "[root]" line, then a "TYPE instance:" line per object, its
        /// properties indented by one tab and array elements by two.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using (StreamWriter streamWriter = new StreamWriter(this.saveFileDialog1.FileName))
                {
                    streamWriter.WriteLine("[" + this.trvObject.Nodes[0].Text + "]");
                    for (int i = 0; i < this.trvObject.Nodes[0].Nodes.Count; i++)
                    {
                        for (int j = 0; j < this.trvObject.Nodes[0].Nodes[i].Nodes.Count; j++)
                        {
                            streamWriter.WriteLine(this.trvObject.Nodes[0].Nodes[i].Text + " " + this.trvObject.Nodes[0].Nodes[i].Nodes[j].Text + ":");
                            for (int k = 0; k < this.trvObject.Nodes[0].Nodes[i].Nodes[j].Nodes.Count; k++)
                            {
                                string text = this.trvObject.Nodes[0].Nodes[i].Nodes[j].Nodes[k].Text;
                                string text2 = text.Replace("\n", " & ");
                                // Multi-line values are flattened, and one trailing " & " is
                                // dropped: "Name : a\n" becomes "Name : a".
                                if (text != text2 && text2.EndsWith(" & "))
                                {
                                    text2 = text2.Substring(0, text2.Length - 3);
                                }
                                streamWriter.WriteLine(" \t" + text2);
                                for (int l = 0; l < this.trvObject.Nodes[0].Nodes[i].Nodes[j].Nodes[k].Nodes.Count; l++)
                                {
                                    streamWriter.WriteLine(" \t\t" + this.trvObject.Nodes[0].Nodes[i].Nodes[j].Nodes[k].Nodes[l].Text);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens the BACnet layer with the local instance and port only when it is not already
        /// open, and shows the fault text when UDP setup failed.
        /// </summary>
        private void openBACnet()
        {
            if (!BACnetObjectCenter.IsOpen)
            {
                BACnetObjectCenter.Init(this.myInst, this.myIpPort, 50, 200);
                if (BACnetObjectCenter.UDP_Fault)
                {
                    _ = MessageBox.Show(BACnetObjectCenter.FaultMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        /// <summary>
        /// Starts device discovery. The address cache, device list and tree are emptied first, so
        /// timer1_Tick's Who-Is branch applies and the list grows only from new replies.
        /// </summary>
        private void tsbWhoIs_Click(object sender, EventArgs e)
        {
            this.openBACnet();
            Address.Clear();
            this.tscbDevices.Items.Clear();
            this.trvObject.Nodes.Clear();
            Address.AskWhoIs((uint)this.tsnWhoIsMin.Value, (uint)this.tsnWhoIsMax.Value);
            // The timer collects I-Am replies over the following ticks. The message reads, for
            // example, "Who is 0~4194302".
            this.timer1.Enabled = true;
            this.DisplayMessage("Who is " + this.tsnWhoIsMin.Value.ToString() + "~" + this.tsnWhoIsMax.Value.ToString());
        }
        /// <summary>
        /// After the setup dialog is accepted, the new settings are loaded and the network is
        /// closed, so openBACnet reopens it with them. Discovery then restarts whether or not the
        /// dialog was accepted.
        /// </summary>
        private void tsbSetUp_Click(object sender, EventArgs e)
        {
            using (fmIBTSetup fmIBTSetup = new fmIBTSetup())
            {
                if (fmIBTSetup.ShowDialog() == DialogResult.OK)
                {
                    this.myInst = XmlData.DeviceInsatnce;
                    this.myIpPort = XmlData.Port;
                    BACnetObjectCenter.InterFaceName = XmlData.Interface;
                    if (BACnetObjectCenter.IsOpen)
                    {
                        BACnetObjectCenter.Close();
                    }
                }
                this.tsbWhoIs_Click(null, null);
            }
        }
        /// <summary>
        /// The form title is passed to the about box.
        /// </summary>
        private void tsbAbout_Click(object sender, EventArgs e)
        {
            using (AboutBox1 aboutBox = new AboutBox1(base.Text))
            {
                _ = aboutBox.ShowDialog();
            }
        }
        private void ttbTimeSync_Click(object sender, EventArgs e)
        {
            BACnetObjectCenter.TimeSync();
        }
        /// <summary>
        /// Enables "Add to watch" only for nodes holding a single read request; "Clear watch" stays
        /// enabled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.watchToolStripMenuItem.Enabled = (this.trvObject.SelectedNode != null && this.trvObject.SelectedNode.Tag is BACnet_Read_Access_Data);
        }

        /// <summary>
        /// Adds the selected property, with the current device, to the shared watch window and
        /// brings that window forward.
        /// </summary>
        private void watchToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.trvObject.SelectedNode != null)
            {
                if (this.trvObject.SelectedNode.Tag is BACnet_Read_Access_Data)
                {
                    this.fmWatch.AddObject(new watchObj(this.addr, (BACnet_Read_Access_Data)this.trvObject.SelectedNode.Tag));
                    this.fmWatch.Show();
                    this.fmWatch.Focus();
                }
            }
        }

        private void clearWatchToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.fmWatch.ClearObjects();
        }

        /// <summary>
        /// For a file object, runs the fmAWF dialog, then asks for a target file and writes the
        /// dialog's Data bytes into it; both dialogs must return OK.
        /// </summary>
        private void ttbReadFile_Click(object sender, System.EventArgs e)
        {
            if (this.isFile)
            {
                using (fmAWF fmAWF = new fmAWF(addr, ((BACnet_Read_Access_Data)this.trvObject.SelectedNode.Tag).object_instance, base.Width))
                {
                    if (fmAWF.ShowDialog() == DialogResult.OK && this.saveForReadFile.ShowDialog() == DialogResult.OK)
                    {
                        // FileMode.Create replaces any existing file at the chosen path.
                        using (FileStream fileStream = File.Open(this.saveForReadFile.FileName, FileMode.Create, FileAccess.ReadWrite))
                        {
                            using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
                            {
                                binaryWriter.Write(fmAWF.Data);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For a file object, reads all bytes of the chosen local file and hands them, with the
        /// file object's instance, to the fmAWF dialog.
        /// </summary>
        private void ttbWriteFile_Click(object sender, EventArgs e)
        {
            if (this.isFile && this.openForWriteFile.ShowDialog() == DialogResult.OK)
            {
                using (FileStream fileStream = File.Open(this.openForWriteFile.FileName, FileMode.OpenOrCreate, FileAccess.Read))
                {
                    using (BinaryReader binaryReader = new BinaryReader(fileStream))
                    {
                        // The whole file is read at once, its length cast to int.
                        byte[] data = binaryReader.ReadBytes((int)fileStream.Length);
                        using (fmAWF fmAWF = new fmAWF(this.addr, ((BACnet_Read_Access_Data)this.trvObject.SelectedNode.Tag).object_instance, data, false, base.Width))
                        {
                            _ = fmAWF.ShowDialog();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Echoes a numeric device entry into the status bar.
        /// </summary>
        private void tscbDevices_TextChanged(object sender, EventArgs e)
        {
            if (uint.TryParse(this.tscbDevices.Text, out uint num))
            {
                this.tsslMessage.Text = num.ToString();
            }
        }
        /// <summary>
        /// Makes this.addr the current device and resets the tree to one red root. The first read
        /// of the object-list count happens here and its result is dropped; UpdateObjectTask
        /// repeats that read on the following ticks.
        /// </summary>
        private void SelectDevice()
        {
            // An unknown device is asked for directly by Who-Is; the root label still uses
            // whatever text DeviceNetworkMessage returns.
            if (Address.DeviceNetworkMessage(this.addr) == "unknow")
            {
                Address.AskWhoIs(this.addr);
            }
            BACnetObjectCenter.CurrentDevice = this.addr;
            this.trvObject.Nodes.Clear();
            BACnetObjectCenter.isEditMode = true;
            this.trvObject.Nodes.Add("Device " + Address.DeviceNetworkMessage(this.addr));
            this.trvObject.Nodes[0].SelectedImageIndex = 1;
            this.trvObject.Nodes[0].ImageIndex = 1;
            // The result is discarded here; with the root Tag still null, UpdateObjectTask repeats
            // this read until it returns a number.
            _ = BACnetObjectCenter.ReadObjectProperty(this.addr, this.Dev_brad);
            this.trvObject.SelectedNode = this.trvObject.Nodes[0];
            this.timer1.Enabled = true;
            _ = this.trvObject.Focus();
            this.ttbTimeSync.Enabled = true;
            this.tsbAll.Enabled = true;
            this.tsslMessage.IsLink = false;
        }
        /// <summary>
        /// Selecting a numeric device entry stores it in addr and browses that device.
        /// </summary>
        private void tscbDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tscbDevices.SelectedIndex >= 0 && uint.TryParse((string)this.tscbDevices.Items[this.tscbDevices.SelectedIndex], out this.addr))
            {
                this.SelectDevice();
            }
        }
        /// <summary>
        /// Switching between Who-Is and Who-Has ends read-all and stops the timer. The tree is
        /// cleared so timer1_Tick falls back to discovery for the new mode.
        /// </summary>
        private void tscbWho_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.tsbStop_Click(null, null);
            this.toolStripWhoIs.Visible = (this.tscbWho.SelectedIndex == 0);
            this.toolStripWhoHas.Visible = (this.tscbWho.SelectedIndex == 1);
            this.timer1.Enabled = false;
            this.tsbAll.Enabled = false;
            this.trvObject.Nodes.Clear();
        }
        /// <summary>
        /// "By Object" (index 0) shows the type and instance fields; "By Name" (index 1) shows the
        /// name box instead.
        /// </summary>
        private void tscbAskBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.tscbObjectType.Visible = (this.tscbAskBy.SelectedIndex == 0);
            this.tsnObjInst.Visible = (this.tscbAskBy.SelectedIndex == 0);
            this.tstbObjectName.Visible = (this.tscbAskBy.SelectedIndex == 1);
        }
        /// <summary>
        /// Sends Who-Has over the device range, either for a type/instance pair or for a name; an
        /// empty name is refused before anything is sent.
        /// </summary>
        private void tsbWhoHas_Click(object sender, EventArgs e)
        {
            if (this.tscbAskBy.SelectedIndex == 1 && this.tstbObjectName.Text == "")
            {
                _ = MessageBox.Show("Enter the object name for searching!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tstbObjectName.Focus();
            }
            else
            {
                this.openBACnet();
                if (this.tscbAskBy.SelectedIndex == 0)
                {
                    // The combo index is used as the enum value, which relies on the order set up
                    // in the Load handler.
                    HaveObjects.AskWhoHas((uint)this.tsnWhoHasMin.Value, (uint)this.tsnWhoHasMax.Value, (BACnetEnums.BACNET_OBJECT_TYPE)this.tscbObjectType.SelectedIndex, (uint)this.tsnObjInst.Value);
                    DisplayMessage("Who has "+ tscbObjectType.SelectedItem + "-" + tsnObjInst.Value.ToString() + "@ Device "+ tsnWhoHasMin.Value.ToString() + "~" + tsnWhoHasMax.Value.ToString());
                }
                else
                {
                    HaveObjects.AskWhoHas((uint)this.tsnWhoHasMin.Value, (uint)this.tsnWhoHasMax.Value, this.tstbObjectName.Text);
                    DisplayMessage("Who has \""+ tstbObjectName.Text + "\" @ Device "  + tsnWhoHasMin.Value.ToString() + "~" + tsnWhoHasMax.Value.ToString());
                }
                // Emptying the object list and the tree puts timer1_Tick into its Who-Has
                // collection branch.
                this.timer1.Enabled = true;
                this.tscbObjects.Items.Clear();
                this.trvObject.Nodes.Clear();
            }
        }
        /// <summary>
        /// Browses one object found by Who-Has: the tree gets a root for its device and a single
        /// type/instance node, and that node is selected so AfterSelect builds its property
        /// scanner.
        /// </summary>
        private void SelectObject(haveObject theObject)
        {
            string text = "Device";
            this.addr = (uint)theObject.DeviceInstance;
            if (Address.DeviceNetworkMessage(this.addr) == "unknow")
            {
                Address.AskWhoIs(this.addr);
            }
            else
            {
                text = "Device " + Address.DeviceNetworkMessage(this.addr);
            }
            this.trvObject.Nodes.Clear();
            BACnetObjectCenter.isEditMode = true;

            this.trvObject.Nodes.Add(text);
            this.trvObject.Nodes[0].SelectedImageIndex = 1;
            this.trvObject.Nodes[0].ImageIndex = 1;
            // A non-null root Tag keeps UpdateObjectTask from reading the device's whole object
            // list; only the chosen object is read.
            this.trvObject.Nodes[0].Tag = "Empty";
            // Rebuilds the "TYPE WORDS instance" text that AddObj expects; AddObj turns the spaces
            // back into underscores and adds the OBJECT_ prefix to find the enum member.
            this.AddObj(bacutility.EnumName(theObject.Type.ToString().Substring("OBJECT_".Length)).ToUpper() + " " + theObject.ObjectInstance.ToString());
            // The tree was just cleared, so a successful AddObj leaves exactly one type and one
            // instance node, both at index 0.
            this.trvObject.SelectedNode = this.trvObject.Nodes[0].Nodes[0].Nodes[0];
            this.timer1.Enabled = true;
            _ = this.trvObject.Focus();
            // Time sync and read-all apply to a whole device, so both are off while a single
            // object is browsed.
            this.ttbTimeSync.Enabled = false;
            this.tsbAll.Enabled = false;
            this.tsslMessage.IsLink = false;
        }
        /// <summary>
        /// The tree is cleared on every selection change. tscbObjects.Tag holds a
        /// List&lt;haveObject&gt; whose order must match the combo items, and an index beyond the
        /// list is ignored.
        /// </summary>
        private void tscbObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.trvObject.Nodes.Clear();
            if (this.tscbObjects.SelectedIndex >= 0 && this.tscbObjects.Tag is List<haveObject>)
            {
                List<haveObject> list = (List<haveObject>)this.tscbObjects.Tag;
                if (list.Count > this.tscbObjects.SelectedIndex)
                {
                    this.SelectObject(list[this.tscbObjects.SelectedIndex]);
                }
            }
        }
        /// <summary>
        /// Launches the address held in StartInfo.FileName through the shell and shows any launch
        /// error in a message box.
        /// </summary>
        private void tsbPRIVOVO_Click(object sender, EventArgs e)
        {
            Process process = new Process();
            process.StartInfo.FileName = "http://www.vendor.example";
            try
            {
                process.Start();
            }
            catch (Exception ex)
            {
                _ = MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Leaves edit mode and sets CurrentDevice to uint.MaxValue when the form closes, so the
        /// BACnet layer no longer targets the browsed device.
        /// </summary>
        private void fmBancetPioneer_FormClosing(object sender, FormClosingEventArgs e)
        {
            BACnetObjectCenter.isEditMode = false;
            BACnetObjectCenter.CurrentDevice = uint.MaxValue;
        }
    }
}
