/*
 * Shows a device's I/O objects as a flat tree, one node per object, with its basicObject in the
 * node's Tag, and an ObjectConfig panel that edits the selected object. Each LoadIO overload
 * rebuilds the nodes from a layout. The two overloads taking a layout first snapshot the current
 * tags, then copy settings back onto any new node whose object matches, so a layout change keeps
 * existing configuration. Edits reach a node only when the selection moves away or EndEdit runs.
 * SameIOTypes lets callers skip a reload when the layout is unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BralaNex.IO
{
	public class IoControl : UserControl
	{
		/// <summary>
		/// Enabled whenever an edit is committed to a node.
		/// </summary>
		public System.Windows.Forms.ToolStripButton btnChange;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private BralaNex.IO.ObjectConfig IOConfig;
		private System.Windows.Forms.TreeView trvIO;
		/// <summary>
		/// The node whose object the editor panel is currently showing.
		/// </summary>
		private System.Windows.Forms.TreeNode PreselNode;
		private MainForm mForm;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Snapshot of node tags taken before a rebuild, used to restore settings afterwards.
		/// </summary>
		private List<basicObject> ioTags;
		/// <summary>
		/// The last layout loaded; SameIOTypes compares new layouts against these.
		/// </summary>
		private lannotraModule.enmModule[] lannotra_eMDs;
		private IOV_Type[] lannotra_IOs;
		private IO_Type[] PRIVOVO_IOs;
		
		public MainForm MForm{ set { mForm = value; } }
		private void setChange(){ if(btnChange != null) btnChange.Enabled = true; }
		public void EndEdit(){
			// Runs the before-select handler directly to commit any pending editor changes to the
			// current node.
			trvIO_BeforeSelect(null, null);
		}
		
		public void SelNull(){
      // Dropping the preselected node means the next before-select commits nothing.
      PreselNode = null;
      IOConfig.Visible = false;
      trvIO.SelectedNode = null;
    }
    
		public void Clear(){
			// Clearing the stored layouts makes SameIOTypes report a change for any non-null
			// layout on the next call.
			ioTags = null;
			lannotra_eMDs = null;
			lannotra_IOs = null;
			PRIVOVO_IOs = null;
			trvIO.Nodes.Clear();
		}
		
		public IoControl(){
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
    private void addNode(IOV_Type type, int id){
      TreeNode tnode = new TreeNode();
      basicObject iot = new basicObject(type, id);
      tnode.Text = iot.Text;
      tnode.ForeColor = iot.TextColor;
      tnode.BackColor = iot.BackColor;
      tnode.Tag = iot;
      tnode.SelectedImageIndex = 1;
      tnode.ImageIndex = 0;
      trvIO.Nodes.Add(tnode);
    }
		/// <summary>
		/// 獲取IO標簽屬性值
		/// </summary>
		/// <param name="">無</param>
		/// <returns>basicObject</returns>
		public basicObject[] getObjectSetup(){
			int i;
			// There is one slot per node. A slot stays null where the node's tag is not a
			// basicObject.
			basicObject[] tags = new basicObject[trvIO.Nodes.Count];
			for(i = 0; i < trvIO.Nodes.Count; i++){
				if(trvIO.Nodes[i].Tag is basicObject)
					tags[i] = new basicObject((basicObject)trvIO.Nodes[i].Tag);
			}
			return tags;
		}
		/// <summary>
		/// 設置IO標簽屬性
		/// </summary>
		/// <param name="data">basicObject array</param>
		public void putObjectSetup(basicObject[] data){
			int i, j;
			for(i = 0; i < trvIO.Nodes.Count; i++){
				// Every node is reset to white and its object cleared, then only the first entry
				// for which SameObject is true is copied in. A null data array clears every node.
				trvIO.Nodes[i].BackColor = System.Drawing.Color.White;
				if(trvIO.Nodes[i].Tag is basicObject){
					basicObject obj = (basicObject)trvIO.Nodes[i].Tag;
					obj.Clear();
					if(data != null)
						for(j = 0; j < data.Length; j++){
							if(data[j] != null && data[j].SameObject(obj)){
								obj.Copy(data[j]);
								trvIO.Nodes[i].BackColor = obj.BackColor;
								trvIO.Nodes[i].ForeColor = obj.TextColor;
								trvIO.Nodes[i].Text = obj.Text;
								break;
							}
						}
				}
			}
		}

		private void saveIoTag(){
			ioTags = new List<basicObject>();
			for(int i = 0; i < trvIO.Nodes.Count; i++){
				if(trvIO.Nodes[i].Tag is basicObject)
					ioTags.Add((basicObject)trvIO.Nodes[i].Tag);
			}
		}

		private void loadIoTag(){
			int i, j;
			if(ioTags != null && ioTags.Count > 0){
				for(i = 0; i < trvIO.Nodes.Count; i++){
					if(trvIO.Nodes[i].Tag is basicObject){
						basicObject obj = (basicObject)trvIO.Nodes[i].Tag;
						for(j = 0; j < ioTags.Count; j++){
							if(ioTags[j].SameObject(obj)){
								obj.Copy(ioTags[j]);
								trvIO.Nodes[i].Text = obj.Text;
								trvIO.Nodes[i].ForeColor = obj.TextColor;
								trvIO.Nodes[i].BackColor = obj.BackColor;
								break;
							}
						}
					}
				}
			}
		}

		public void LoadIO(IOV_Type[] iovTypes, lannotraModule.enmModule[] eMD_Types){
			int i, j, k, m;
			lannotra_eMDs = eMD_Types;
			lannotra_IOs = iovTypes;
			
			// The tags must be saved before the nodes are cleared, since the nodes own them.
			saveIoTag();
			
      trvIO.Nodes.Clear();
			
      if(lannotra_IOs != null)
    		for(i = 0; i < lannotra_IOs.Length; i++)
    			addNode(lannotra_IOs[i], i);
    		
    	if(eMD_Types == null)
    		return;
    	// Module objects are numbered from 32. Each module advances the base by 16 when it has at
    	// most 16 objects, and by 32 otherwise. For example, with modules of 5 and 20 objects, the
    	// first uses ids 32 to 36 and the second starts at 48 and uses 48 to 67; the next module
    	// would start at 80.
    	j = 32;
			for(i = 0; i < eMD_Types.Length; i++){
				iovTypes = lannotraModule.getIOs(eMD_Types[i]);
				k = 0;
				if(iovTypes != null)
					k = iovTypes.Length;
				m = 16 - k;
				for(int l = 0; l < k; l++)
					addNode(iovTypes[l], j++);
				if(m < 0){
					j += 32 - k;
				}
				else
					j += m;
			}
			
			// Copies saved settings onto new nodes whose objects match, so unchanged points keep
			// their configuration.
			loadIoTag();
		}
		
		public bool SameIOTypes(IOV_Type[] iovTypes, lannotraModule.enmModule[] eMD_Types){
			int i;
			// Null matches only null. Otherwise lengths and every element must be equal, in order,
			// for both arrays.
			if((iovTypes != null && lannotra_IOs == null) || (iovTypes == null && lannotra_IOs != null))
				return false;
			if(iovTypes != null && lannotra_IOs != null){
				if(iovTypes.Length != lannotra_IOs.Length)
					return false;
				for(i = 0; i < iovTypes.Length; i++){
					if(iovTypes[i] != lannotra_IOs[i])
						return false;
				}
			}
			if(lannotra_eMDs == null && eMD_Types == null)
				return true;
			if(lannotra_eMDs != null && eMD_Types != null){
				if(lannotra_eMDs.Length != eMD_Types.Length)
					return false;
				for(i = 0; i < lannotra_eMDs.Length; i++){
					if(lannotra_eMDs[i] != eMD_Types[i])
						return false;
				}
				return true;
			}
			return false;
		}

		public bool SameIOTypes(IO_Type[] IO_Types){
			if(PRIVOVO_IOs == null && IO_Types == null)
				return true;
			if(PRIVOVO_IOs != null && IO_Types != null){
				if(PRIVOVO_IOs.Length != IO_Types.Length)
					return false;
				for(int i = 0; i < PRIVOVO_IOs.Length; i++)
					if(PRIVOVO_IOs[i] != IO_Types[i])
						return false;
				return true;
			}
			return false;
		}
		
		public void LoadIO(IO_Type[] IO_Types){
			PRIVOVO_IOs = IO_Types;
			
			saveIoTag();

			trvIO.Nodes.Clear();
			
			if(IO_Types == null)
				return;
			// Each port takes four consecutive ids. A port type with no case here adds no nodes
			// but still uses its four ids. For example, [4AI, None, 4DO] gives ai 0 to 3 and bo 8
			// to 11.
			int j = 0;
			for(int i = 0; i < IO_Types.Length; i++){
				switch(IO_Types[i]){
					case IO_Type.gpio_port_4AI:
						addNode(IOV_Type.ai, j++);
						addNode(IOV_Type.ai, j++);
						addNode(IOV_Type.ai, j++);
						addNode(IOV_Type.ai, j++);
						break;
					case IO_Type.gpio_port_4AO:
						addNode(IOV_Type.ao, j++);
						addNode(IOV_Type.ao, j++);
						addNode(IOV_Type.ao, j++);
						addNode(IOV_Type.ao, j++);
						break;
					case IO_Type.gpio_port_4DI:
						addNode(IOV_Type.bi, j++);
						addNode(IOV_Type.bi, j++);
						addNode(IOV_Type.bi, j++);
						addNode(IOV_Type.bi, j++);
						break;
					case IO_Type.gpio_port_4DO:
						addNode(IOV_Type.bo, j++);
						addNode(IOV_Type.bo, j++);
						addNode(IOV_Type.bo, j++);
						addNode(IOV_Type.bo, j++);
						break;
					case IO_Type.gpio_port_2AI2AO:
						addNode(IOV_Type.ai, j++);
						addNode(IOV_Type.ai, j++);
						addNode(IOV_Type.ao, j++);
						addNode(IOV_Type.ao, j++);
						break;
					case IO_Type.gpio_port_2DI2DO:
					// A 2DOR port lists the same two inputs and two outputs as 2DI2DO.
					case IO_Type.gpio_port_2DOR:
						addNode(IOV_Type.bi, j++);
						addNode(IOV_Type.bi, j++);
						addNode(IOV_Type.bo, j++);
						addNode(IOV_Type.bo, j++);
						break;
					default:
						j += 4;
						break;
				}
			}
			
			loadIoTag();
		}

		/// <summary>
		/// Builds 64 nodes that cycle through ai, ao, av, bi, bo, bv by i % 6, with ids numbered 0
		/// to 63 in order. It does not save or restore tags, and it leaves the stored layouts
		/// untouched.
		/// </summary>
		public void LoadIO(){
			int j = 0;
			trvIO.Nodes.Clear();
			for(int i = 0; i < 64; i++){
				switch(i % 6){
					case 0:
						addNode(IOV_Type.ai, j++);
						break;
					case 1:
						addNode(IOV_Type.ao, j++);
						break;
					case 2:
						addNode(IOV_Type.av, j++);
						break;
					case 3:
						addNode(IOV_Type.bi, j++);
						break;
					case 4:
						addNode(IOV_Type.bo, j++);
						break;
					case 5:
						addNode(IOV_Type.bv, j++);
						break;
					default:
						addNode(IOV_Type.bv, j++);
						break;
				}
			}
		}
		
		private void trvIO_AfterSelect(object sender, TreeViewEventArgs e){
			// The editor is shown only when the newly selected node carries a basicObject.
			if(trvIO.SelectedNode != null){
				PreselNode = trvIO.SelectedNode;
				if(PreselNode.Tag is basicObject){
					IOConfig.IOV = (basicObject)trvIO.SelectedNode.Tag;
					IOConfig.Visible = true;
				}
				else
					IOConfig.Visible = false;
			}
			else
				IOConfig.Visible = false;
		}

    void trvIO_BeforeSelect(object sender, TreeViewCancelEventArgs e){
      // The edit is committed only if the editor reports a change. A new object built from the
      // editor replaces the node's tag. Clearing PreselNode then stops the same edit from being
      // committed twice.
      if(PreselNode != null && !(IOConfig.IOV == null) && PreselNode.Tag is basicObject && IOConfig.isChanged){
        basicObject iot = new basicObject(IOConfig.IOV);
        PreselNode.Tag = iot;
        PreselNode.Text = iot.Text;
        PreselNode.ForeColor = iot.TextColor;
        PreselNode.BackColor = iot.BackColor;
        setChange();
        PreselNode = null;
      }
    }

    private void trvIO_DoubleClick(object sender, EventArgs e){
      // The node's display text identifies the object that the main form should watch.
      if(trvIO.SelectedNode != null && mForm != null)
      	mForm.ioWatchObject(trvIO.SelectedNode.Text);
    }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; base.Dispose handles the child
			// controls.
			if( disposing )
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Waiting");
      System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Waiting");
      System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Waiting");
      System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Waiting");
      System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Waiting");
      System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Waiting");
      System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Waiting");
      System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Waiting");
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IoControl));
      BralaNex.IO.basicObject basicObject1 = new BralaNex.IO.basicObject();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.trvIO = new System.Windows.Forms.TreeView();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.IOConfig = new BralaNex.IO.ObjectConfig();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.trvIO);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.IOConfig);
      this.splitContainer1.Size = new System.Drawing.Size(657, 376);
      this.splitContainer1.SplitterDistance = 353;
      this.splitContainer1.TabIndex = 3;
      // 
      // trvIO
      // 
      this.trvIO.Dock = System.Windows.Forms.DockStyle.Fill;
      this.trvIO.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.trvIO.ImageIndex = 0;
      this.trvIO.ImageList = this.imageList1;
      this.trvIO.Location = new System.Drawing.Point(0, 0);
      this.trvIO.Name = "trvIO";
      treeNode1.ForeColor = System.Drawing.Color.Navy;
      treeNode1.Name = "Node0";
      treeNode1.Text = "Waiting";
      treeNode2.ForeColor = System.Drawing.Color.Green;
      treeNode2.Name = "Node1";
      treeNode2.Text = "Waiting";
      treeNode3.ForeColor = System.Drawing.Color.Navy;
      treeNode3.Name = "Node2";
      treeNode3.Text = "Waiting";
      treeNode4.ForeColor = System.Drawing.Color.Green;
      treeNode4.Name = "Node3";
      treeNode4.Text = "Waiting";
      treeNode5.ForeColor = System.Drawing.Color.Navy;
      treeNode5.Name = "Node4";
      treeNode5.Text = "Waiting";
      treeNode6.ForeColor = System.Drawing.Color.Green;
      treeNode6.Name = "Node1";
      treeNode6.Text = "Waiting";
      treeNode7.Name = "Navy";
      treeNode7.Text = "Waiting";
      treeNode8.ForeColor = System.Drawing.Color.Green;
      treeNode8.Name = "Node3";
      treeNode8.Text = "Waiting";
      this.trvIO.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8});
      this.trvIO.SelectedImageIndex = 0;
      this.trvIO.Size = new System.Drawing.Size(353, 376);
      this.trvIO.TabIndex = 3;
      this.trvIO.DoubleClick += new System.EventHandler(this.trvIO_DoubleClick);
      this.trvIO.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvIO_AfterSelect);
      this.trvIO.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvIO_BeforeSelect);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "tag-blue.png");
      this.imageList1.Images.SetKeyName(1, "edit-tag-blue.png");
      // 
      // IOConfig
      // 
      this.IOConfig.Dock = System.Windows.Forms.DockStyle.Fill;
      this.IOConfig.IOV = basicObject1;
      this.IOConfig.isChanged = false;
      this.IOConfig.Location = new System.Drawing.Point(0, 0);
      this.IOConfig.Name = "IOConfig";
      this.IOConfig.Size = new System.Drawing.Size(300, 376);
      this.IOConfig.TabIndex = 0;
      this.IOConfig.Visible = false;
      // 
      // IoControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainer1);
      this.Name = "IoControl";
      this.Size = new System.Drawing.Size(657, 376);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion
	}
}
