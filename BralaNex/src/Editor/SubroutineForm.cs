/*
 * Keeps a library of code snippets in an XML document whose root ICDHSUB holds GROUP elements,
 * each holding SUB elements with NAME, DISP and CODE attributes. On load, the user file is read,
 * or the default file if the user file is absent, and the group names fill cmbGroup. Choosing a
 * group copies its SUB elements into the subs list and the list box, which stay index-aligned.
 * Edits change only subs and set changed. changeGroup writes subs back into the group's element
 * before another group is loaded, or before the document is saved on closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace BralaNex.Editor
{
	/// <summary>
	/// Summary description for SubRoutineForm.
	/// </summary>
	public class SubroutineForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// One snippet held in memory: a name, a description and code text, either typed by the
		/// user or read from a SUB element.
		/// </summary>
		class SubroutineClass{
			private bool err;
			private string name;
			private string descrip;
			private string code;
			public SubroutineClass(string nn,string dd,string cc){
				name = nn;
				descrip = dd;
				code = cc;
			}

			/// <summary>
			/// Any element not named SUB, or an exception while reading, sets Error, and loadGroup
			/// then skips the entry. GetAttribute returns an empty string for a missing attribute,
			/// so a SUB lacking all three attributes still loads without Error.
			/// </summary>
			public SubroutineClass(XmlElement xeSub){
				if(xeSub.Name == "SUB"){
					try{
						name= xeSub.GetAttribute("NAME");
						descrip = xeSub.GetAttribute("DISP");
						code = xeSub.GetAttribute("CODE");
						err = false;
					}catch{
						err = true;
					}
				}else{
					err = true;
				}
			}

			/// <summary>
			/// Appends this snippet as a new SUB element under the given group, using the same
			/// attribute names the XML constructor reads back.
			/// </summary>
			public void GreatNode(XmlElement xe1Main,XmlDocument xmlDoc){
				XmlElement xeSub = xmlDoc.CreateElement("SUB");
				xeSub.SetAttribute("NAME",name);
				xeSub.SetAttribute("DISP",descrip);
				xeSub.SetAttribute("CODE",code);
				xe1Main.AppendChild(xeSub);
			}

			public bool Error{
				get{return err;}
			}

			public string Name{
				get{return name;}
			}

			public string Discription{
				get {return descrip;}
			}

			public string Code{get{return code;}}
		}
        
		/// <summary>
		/// Group index requested by the caller; Load applies it only when it lies within the loaded
		/// groups.
		/// </summary>
		private int preSubRoutineSel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox lsbSubroutine;
		private System.Windows.Forms.SplitContainer spcSubList;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Panel pnlAdd;
		private System.Windows.Forms.TextBox txtDiscription;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.RichTextBox rtbCode;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.PictureBox picPaste;
		private System.Windows.Forms.Button btnCancelAdd;
		private System.Windows.Forms.Button btnAckAdd;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.PictureBox picCopy;
		private System.Windows.Forms.Button btnAbout;
		private System.Windows.Forms.ComboBox cmbGroup;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.ComboBox cmbGroup1;
		private System.Windows.Forms.Label lblGroup1;
		private System.Windows.Forms.Button btnReplace;
		private System.Windows.Forms.PictureBox picFile;
		private System.Windows.Forms.OpenFileDialog openDDCFileDialog;

		/// <summary>
		/// Edits are always saved to subFileName; subFileDefault is only read, and only while the
		/// user file does not exist.
		/// </summary>
		private string subFileName = Application.StartupPath + @"\subuser.xml";
		private string subFileDefault = Application.StartupPath + @"\sub.xml";
		private XmlDocument xmlDoc = new XmlDocument();
		/// <summary>
		/// Snippets of the current group, in the same order as lsbSubroutine.Items, so one list
		/// index addresses both.
		/// </summary>
		private List<SubroutineClass> subs = new List<SubroutineClass>();
		private bool changed = false;
		private bool docChanged = false;

		private string insertString = "";
		/// <summary>
		/// Group whose contents are in subs; changeGroup writes to this name, not to the combo's
		/// current selection.
		/// </summary>
		private string preGroupName; 
		/// <summary>
		/// Last tooltip text shown, so the tooltip is reset only when the hovered description
		/// differs.
		/// </summary>
		private string preTip = "";



		public SubroutineForm(int preSubSel)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			preSubRoutineSel = preSubSel;
		}

		public string InsertString{
			get{
				return insertString;
			}
		}

		/// <summary>
		/// Appends a SUB for every snippet, then appends the group under the root; AppendChild
		/// moves a group already in the document, so a rewritten group ends up as the root's last
		/// child.
		/// </summary>
		private void saveSubs(XmlElement xlGroup,XmlElement xe1Main){
			for(int i=0;i<subs.Count;i++){
				subs[i].GreatNode(xlGroup,xmlDoc);
			}
			xe1Main.AppendChild(xlGroup);
		}

		/// <summary>
		/// RemoveAll also strips attributes, which is why NAME is set again before the snippets are
		/// re-added. If no GROUP matches, a new one is created. Nothing happens while preGroupName
		/// is null or empty, as before the first group is loaded.
		/// </summary>
		private void changeGroup(){
			if(preGroupName != null && preGroupName != ""){
				docChanged = true;
				XmlNode xnMain= xmlDoc.SelectSingleNode("ICDHSUB");
				XmlElement xe1Main = (XmlElement)xnMain;
				XmlNodeList xeGroups = xe1Main.ChildNodes;
				foreach(XmlNode xn1 in xeGroups){
					XmlElement xe1 = (XmlElement)xn1;
					if(xe1.Name == "GROUP" && xe1.GetAttribute("NAME") == preGroupName){
						xn1.RemoveAll();
						xe1.SetAttribute("NAME",preGroupName);
						saveSubs(xe1,xe1Main);
						changed = false;
						return;
					}
				}
				XmlElement xlGroup = xmlDoc.CreateElement("GROUP");
				xlGroup.SetAttribute("NAME",preGroupName);
				saveSubs(xlGroup,xe1Main);
			}

		}

		/// <summary>
		/// If no group matches, subs, the list and preGroupName keep their previous contents.
		/// Exceptions, such as a missing root, are swallowed.
		/// </summary>
		private void loadGroup(string GroupName){
			try{
				XmlNodeList xeGroups = xmlDoc.SelectSingleNode("ICDHSUB").ChildNodes;
				foreach(XmlNode xn in xeGroups){
					XmlElement xe = (XmlElement)xn;
					if(xe.Name == "GROUP" && xe.GetAttribute("NAME") == GroupName){
						subs.Clear();
						lsbSubroutine.Items.Clear();
						foreach(XmlNode xn1 in xe){
							SubroutineClass c =new SubroutineClass((XmlElement)xn1);
							if(!c.Error){
								subs.Add(c);
								lsbSubroutine.Items.Add(c.Name);
							}
						}
						preGroupName = GroupName;
						break;
					}
				}
			}catch(Exception){
			}
		}
		/// <summary>
		/// Runs from Load after the designer texts are in place, so these captions replace them.
		/// </summary>
		private void loadLang(){
			this.Text = Language.

				LangTools.GetString("sSubroutine"); //"副程式集";
			this.lblGroup.Text = Language.LangTools.GetString("sGroup");
			this.lblGroup1.Text = this.lblGroup.Text;
			this.btnInsert.Text  = Language.LangTools.GetString("sInsertCode");
			this.btnReplace.Text = Language.LangTools.GetString("sReplaceCode");
			this.btnCancel.Text  = Language.LangTools.GetString("sClose"); //"關閉";
			this.btnAdd.Text     = Language.LangTools.GetString("sNew");    //"新增";
			this.btnAckAdd.Text  = Language.LangTools.GetString("sConfirm");//"確認";
			this.btnEdit.Text    = Language.LangTools.GetString1("sEdit"); // "編輯";
			this.btnDelete.Text  = Language.LangTools.GetString1("sDelete"); //"刪除";
			this.btnUp.Text      = Language.LangTools.GetString1("sMoveUp");  //"上移";
			this.btnDown.Text    = Language.LangTools.GetString1("sMoveDown"); //"下移";
			this.btnAbout.Text   = Language.LangTools.GetString1("sAboutSub");//"關於副程式";
			this.lblName.Text = Language.LangTools.GetString("sSubName");
			this.lblDescription.Text = Language.LangTools.GetString("sSubDescription");
			this.lblCode.Text = Language.LangTools.GetString("sCode");
			this.toolTip1.SetToolTip(this.picPaste,Language.LangTools.GetString("sPasteCode"));
			this.toolTip1.SetToolTip(this.picCopy, Language.LangTools.GetString("sCopyCode"));
			this.btnCancelAdd.Text = Language.LangTools.GetString("sCancel");
		}

		/// <summary>
		/// Setting SelectedIndex at the end raises cmbGroup_SelectedIndexChanged, which fills the
		/// list. The designer's placeholder combo entry survives if no file exists or if loading
		/// fails before the items are cleared.
		/// </summary>
		private void SubroutineForm_Load(object sender, System.EventArgs e)
		{
			lsbSubroutine.Items.Clear();
			FileInfo fi = new FileInfo(subFileName);
			if(!fi.Exists){
				fi = new FileInfo(subFileDefault);
			}
			if(fi.Exists){
				try{
					// With no resolver, external resources the file refers to, such as a DTD, are
					// not fetched.
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(fi.FullName);
					XmlNodeList xeGroups = xmlDoc.SelectSingleNode("ICDHSUB").ChildNodes;
					cmbGroup.Items.Clear();
					foreach(XmlNode xn in xeGroups){
						XmlElement xe = (XmlElement)xn;
						if(xe.Name == "GROUP"){
							cmbGroup.Items.Add(xe.GetAttribute("NAME"));
						}

					}
				}catch(Exception er){
					MessageBox.Show(er.ToString(),Language.LangTools.GetString("sError"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
			}
			Width  = 600;
			Height = 480;
			// pnlAdd was added to Controls first, so when shown it covers the list panel.
			this.spcSubList.Dock = DockStyle.Fill;
			this.pnlAdd.Dock     = DockStyle.Fill;
			loadLang();
			// With three groups, a preSubSel of 2 selects the third group, while 5 or -1 selects
			// the first.
			if(preSubRoutineSel >= 0 && preSubRoutineSel < this.cmbGroup.Items.Count ){
				this.cmbGroup.SelectedIndex = preSubRoutineSel;
			}else if(this.cmbGroup.Items.Count > 0){
				this.cmbGroup.SelectedIndex = 0;
			}

		}

		/// <summary>
		/// Lets the caller keep the chosen group and pass it back as preSubSel next time.
		/// </summary>
		public int SubRoutineSel{
			get{return this.cmbGroup.SelectedIndex;}
		}

		/// <summary>
		/// Pending edits are merged into the document before writing. A failed save is only
		/// reported, and the edits then exist only in memory.
		/// </summary>
		private void saveXml(){
			if(changed)
			{
			changeGroup();
			}
			try{
				xmlDoc.Save(subFileName);
			}catch(Exception er){
				MessageBox.Show(er.ToString(),Language.LangTools.GetString("sError"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		private void lsbSubroutine_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnInsert.Enabled = (lsbSubroutine.SelectedIndex >= 0);
			this.btnReplace.Enabled = btnInsert.Enabled;
			btnEdit.Enabled = btnInsert.Enabled;
			btnDelete.Enabled = btnInsert.Enabled;
			btnUp.Enabled = btnInsert.Enabled;
			btnDown.Enabled = btnInsert.Enabled;
		}

		/// <summary>
		/// The confirm caption marks add mode, and btnAckAdd_Click compares against it.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			pnlAdd.Visible = true;
			btnAckAdd.Text = Language.LangTools.GetString("sNew");//"新增";
			txtDiscription.Text = "";
			txtName.Text = "";
			rtbCode.Text = "";
			copyGroup();
		}

		/// <summary>
		/// Selecting the new combo entry runs cmbGroup_SelectedIndexChanged, which finds no GROUP
		/// of that name. The list is therefore cleared here and given sc alone, and changed makes a
		/// later changeGroup create the element.
		/// </summary>
		private void AddSubToNewGroup(string GroupName,SubroutineClass sc){
			if(changed){
				changeGroup();
			}
			cmbGroup.Items.Add(GroupName);
			cmbGroup.SelectedIndex = cmbGroup.Items.Count -1;
			subs.Clear();
			lsbSubroutine.Items.Clear();
			subs.Add(sc);
			lsbSubroutine.Items.Add(sc.Name);
			changed = true;
			preGroupName = GroupName;
		}
		
		/// <summary>
		/// Selecting index saves the current group and loads the target, so sc joins the target's
		/// list. If index is already selected, no event fires and sc joins the current list.
		/// </summary>
		private void AddSubToGroup(int index,SubroutineClass sc){
			this.cmbGroup.SelectedIndex = index;
			subs.Add(sc);
			lsbSubroutine.Items.Add(sc.Name);
			changed = true;
		}

		/// <summary>
		/// The removal must precede changeGroup, or the moved snippet would stay saved in its old
		/// group.
		/// </summary>
		private void MoveSubToGroup(int index,SubroutineClass sc){
			// remove sub from current group
			if(lsbSubroutine.SelectedIndex >= 0){
				subs.Remove(subs[lsbSubroutine.SelectedIndex]);
				lsbSubroutine.Items.Remove(lsbSubroutine.Items[lsbSubroutine.SelectedIndex]);
			}
			// save subs with group
			this.changeGroup();
			// add subs to Group
			AddSubToGroup(index,sc);
		}


		private void MoveSubToNewGroup(string GroupName,SubroutineClass sc){
			// remove sub from current group
			if(lsbSubroutine.SelectedIndex >= 0){
				subs.Remove(subs[lsbSubroutine.SelectedIndex]);
				lsbSubroutine.Items.Remove(lsbSubroutine.Items[lsbSubroutine.SelectedIndex]);
			}
			// save subs with group
			this.changeGroup();
			// add subs to Group
			AddSubToNewGroup(GroupName,sc);
		}

		/// <summary>
		/// The caption tells add from edit, and comparing the two combos tells whether the snippet
		/// stays in the shown group. A typed name not in the list gives SelectedIndex -1; after a
		/// Yes it becomes a new group, and a No reopens the panel with its fields kept.
		/// </summary>
		private void btnAckAdd_Click(object sender, System.EventArgs e)
		{
			// An empty group name is rejected before the panel hides, so editing can continue.
			if(this.cmbGroup1.Text == ""){
				MessageBox.Show(Language.LangTools.GetString("sSelOrNewGroup"),//"請選擇現有之群組或建立新群組!",
					Language.LangTools.GetString("sNoGroup"),//"未指定群組",
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			pnlAdd.Visible = false;
			changed = true;
			SubroutineClass sc = new SubroutineClass(txtName.Text,txtDiscription.Text,rtbCode.Text);
			
			// 新增
			if(btnAckAdd.Text == Language.LangTools.GetString("sNew")) {
				if(this.cmbGroup.SelectedIndex == this.cmbGroup1.SelectedIndex){
					subs.Add(sc);
					lsbSubroutine.Items.Add(sc.Name);
					lsbSubroutine.SelectedIndex = lsbSubroutine.Items.Count-1;
					changed = true;
				}else{
					if(this.cmbGroup1.SelectedIndex < 0){ // 新群組
						if(MessageBox.Show(Language.LangTools.GetString("sSureUNewGroup")+"『" + this.cmbGroup1.Text + "』?",//"確認建立新群組",
							Language.LangTools.GetString("sNewGroup"),//"新群組",
							MessageBoxButtons.YesNo,MessageBoxIcon.Question)!= DialogResult.Yes){
							pnlAdd.Visible = true;
							return;
						}
						this.AddSubToNewGroup(cmbGroup1.Text,sc);
					}else{
						AddSubToGroup(cmbGroup1.SelectedIndex,sc);
					}
				}
			}else{
				// 編輯sub 
				if(this.cmbGroup.SelectedIndex == this.cmbGroup1.SelectedIndex){
					// Replacing at the same index in both subs and the list keeps them aligned.
					if(this.lsbSubroutine.SelectedIndex >= 0 ){
						subs[this.lsbSubroutine.SelectedIndex]= sc;
						lsbSubroutine.Items[this.lsbSubroutine.SelectedIndex] = sc.Name;
						changed = true;
					}
				}else{
					if(this.cmbGroup1.SelectedIndex < 0){ // 新群組
						if(MessageBox.Show(Language.LangTools.GetString("sSureUNewGroup")+"『"+cmbGroup1.Text+"』"+Language.LangTools.GetString("sAndMovetoGroup") +"?",//"並移至此群組?",
							Language.LangTools.GetString("sNewGroup"),//"新群組",
							MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes){
							pnlAdd.Visible = true;
							return;
						}
						MoveSubToNewGroup(cmbGroup1.Text,sc);
					}else{
						MoveSubToGroup(cmbGroup1.SelectedIndex,sc);
					}
				}
			}
		}

		private void btnCancelAdd_Click(object sender, System.EventArgs e)
		{
			
				pnlAdd.Visible = false;
		}

		/// <summary>
		/// Shared by name, description and code: confirming needs all three non-empty.
		/// </summary>
		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			btnAckAdd.Enabled = (txtName.Text != "" && txtDiscription .Text!= "" && rtbCode.Text != "");
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if(lsbSubroutine.SelectedIndex >= 0 &&
				MessageBox.Show(Language.LangTools.GetString1("sSureUDelSub") + "『" + (string)lsbSubroutine.Items[lsbSubroutine.SelectedIndex] + "』?",Language.LangTools.GetString1("sDelete"),MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes){
				subs.Remove(subs[lsbSubroutine.SelectedIndex]);
				lsbSubroutine.Items.Remove(lsbSubroutine.Items[lsbSubroutine.SelectedIndex]);
				changed = true;
			}
		}

		private void picPaste_Click(object sender, System.EventArgs e)
		{
			rtbCode.Paste();
		}

		/// <summary>
		/// Closing by any path, including Insert, Replace and Close, writes unsaved edits.
		/// </summary>
		private void SubroutineForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(changed || docChanged){
				saveXml();
			}
		}

		/// <summary>
		/// Divides the pointer's Y by the first item's height and adds the top visible index. With
		/// 16-pixel items, Y = 40 gives the item 2 below the top one, whose description becomes the tooltip.
		/// </summary>
		private void lsbSubroutine_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.lsbSubroutine.Items.Count > 0){
				int c = this.lsbSubroutine.TopIndex + e.Y / (this.lsbSubroutine.GetItemHeight(0));
				if(c < lsbSubroutine.Items.Count ){
					if(preTip != subs[c].Discription ){
						toolTip1.SetToolTip(this.lsbSubroutine,subs[c].Discription);
						preTip = subs[c].Discription;
					}
				}
			}
		}

		/// <summary>
		/// Preselects the shown group as the default target. Confirm is disabled after the
		/// selection, because selecting changes the combo's text and cmbGroup1_TextChanged would
		/// enable it.
		/// </summary>
		private void copyGroup(){
			this.cmbGroup1.Items.Clear();
			for(int i=0;i<cmbGroup.Items.Count;i++){
				string s = (string)cmbGroup.Items[i];
				cmbGroup1.Items.Add(s);
			}
			if(this.cmbGroup.SelectedIndex >= 0){
				this.cmbGroup1.SelectedIndex = cmbGroup.SelectedIndex;
			}
			btnAckAdd.Enabled = false;
		}

		/// <summary>
		/// Loads the selected snippet into the editor and switches the confirm caption to edit
		/// mode.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if(this.lsbSubroutine.SelectedIndex >= 0){
				btnAckAdd.Text            = Language.LangTools.GetString("sModify");//編輯";
				txtDiscription.Text       = subs[lsbSubroutine.SelectedIndex].Discription;
				txtName.Text              = subs[lsbSubroutine.SelectedIndex].Name;
				rtbCode.Text              = subs[lsbSubroutine.SelectedIndex].Code;
				pnlAdd.Visible = true;
				copyGroup();
			}
		}

		/// <summary>
		/// Swaps the entry with the one above in both collections, and the selection follows it.
		/// </summary>
		private void btnUp_Click(object sender, System.EventArgs e)
		{
			if(lsbSubroutine.SelectedIndex > 0){
				string s = (string)lsbSubroutine.Items[lsbSubroutine.SelectedIndex];
				lsbSubroutine.Items[lsbSubroutine.SelectedIndex] = lsbSubroutine.Items[lsbSubroutine.SelectedIndex-1];
				lsbSubroutine.Items[lsbSubroutine.SelectedIndex-1] = s;
				SubroutineClass sc = subs[lsbSubroutine.SelectedIndex];
				subs[lsbSubroutine.SelectedIndex] = subs[lsbSubroutine.SelectedIndex -1 ];
				subs[lsbSubroutine.SelectedIndex - 1] = sc;
				changed = true;
				lsbSubroutine.SelectedIndex--;
			}
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			// The bound Count - 2 keeps the last entry in place; with four items, only indexes 0
			// to 2 pass.
			if(lsbSubroutine.SelectedIndex >=0  && lsbSubroutine.SelectedIndex <= lsbSubroutine.Items.Count - 2){
				string s = (string)lsbSubroutine.Items[lsbSubroutine.SelectedIndex + 1];
				lsbSubroutine.Items[lsbSubroutine.SelectedIndex + 1] = lsbSubroutine.Items[lsbSubroutine.SelectedIndex];
				lsbSubroutine.Items[lsbSubroutine.SelectedIndex] = s;
				SubroutineClass sc = subs[lsbSubroutine.SelectedIndex + 1];
				subs[lsbSubroutine.SelectedIndex + 1] = subs[lsbSubroutine.SelectedIndex];
				subs[lsbSubroutine.SelectedIndex] = sc;
				changed = true;
				lsbSubroutine.SelectedIndex++;
				}
		}

		/// <summary>
		/// Moving the caret to the end collapses the full selection made for copying.
		/// </summary>
		private void picCopy_Click(object sender, System.EventArgs e)
		{
			rtbCode.SelectAll();
			rtbCode.Copy();
			rtbCode.SelectionStart=rtbCode.Text.Length;
		}

		/// <summary>
		/// A negative index gets only the background and focus rectangle.
		/// </summary>
		private void lsbSubroutine_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawFocusRectangle();
			if(e.Index >= 0){
				using(System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(e.ForeColor)){
					e.Graphics.DrawString((lsbSubroutine.Items[e.Index]).ToString(),e.Font,
						br, e.Bounds);
				}
			}
		}

		/// <summary>
		/// The fixed height lets lsbSubroutine_MouseMove find items by reading only the first
		/// item's height.
		/// </summary>
		private void lsbSubroutine_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			e.ItemHeight = 16;
		}

		/// <summary>
		/// Refreshes the button states, then acts like Insert.
		/// </summary>
		private void lsbSubroutine_DoubleClick(object sender, System.EventArgs e)
		{
			if( this.lsbSubroutine.SelectedIndex >=0){
				lsbSubroutine_SelectedIndexChanged(null,null);
				if(this.btnInsert.Enabled){
					this.btnInsert_Click(null,null);
				}
			}
		}

		private void btnAbout_Click(object sender, System.EventArgs e)
		{
			Help.HelpForm hlp = new Help.HelpForm(Language.LangTools.GetString("hlpAboutSubroutine"));
			hlp.ShowDialog();
		}

		/// <summary>
		/// preGroupName still names the old group here, so its pending edits are written before the
		/// new group replaces subs.
		/// </summary>
		private void cmbGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.changed){
				this.changeGroup();
			}
			if(cmbGroup.SelectedIndex >= 0){
				loadGroup((string)cmbGroup.SelectedItem);
			}
		}

		/// <summary>
		/// Enables confirm on any group text, without checking the other fields.
		/// </summary>
		private void cmbGroup1_TextChanged(object sender, System.EventArgs e)
		{
			btnAckAdd.Enabled = true;
		}

		private void btnReplace_Click(object sender, System.EventArgs e)
		{
			if(this.lsbSubroutine.SelectedIndex >= 0){
				string s = "/* Sub : ";
				s += this.subs[lsbSubroutine.SelectedIndex].Name + " :: " +
					subs[this.lsbSubroutine.SelectedIndex].Discription + "*/\n";

				this.insertString = s + subs[this.lsbSubroutine.SelectedIndex].Code; 

				this.DialogResult = DialogResult.OK;
			}else{
				this.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Without a selection, the dialog closes with Cancel and insertString is left unchanged.
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			if(this.lsbSubroutine.SelectedIndex >= 0){
				string s = "/* Sub : ";
				s += subs[this.lsbSubroutine.SelectedIndex].Name + " :: " +
					subs[this.lsbSubroutine.SelectedIndex].Discription + "*/\n";

				this.insertString = s + subs[this.lsbSubroutine.SelectedIndex].Code; 

				this.DialogResult = DialogResult.Yes;
			}else{
				this.DialogResult = DialogResult.Cancel;
			}

		}

		/// <summary>
		/// Replaces the code box with the whole file's text; a missing file only shows an error.
		/// </summary>
		public void openFile(string fileName){
			FileInfo fi = new FileInfo(fileName);
			if(fi.Exists){
				StreamReader sr = new StreamReader(fileName);
				rtbCode.Text = sr.ReadToEnd();
				sr.Close();
			}else{
			MessageBox.Show(Language.LangTools.GetString("sFileNotFound"),
				Language.LangTools.GetString("sError"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Stop);
			}
		}

        /// <summary>
        /// CheckFileExists makes the dialog refuse names of files that do not exist.
        /// </summary>
        private void picFile_Click(object sender, System.EventArgs e)
        {
            openDDCFileDialog.Title = Language.LangTools.GetString1("sOpen") + " DDC";
            openDDCFileDialog.CheckFileExists = true;
            if (openDDCFileDialog.ShowDialog() == DialogResult.OK)
            {
                openFile(openDDCFileDialog.FileName);
            }
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubroutineForm));
            this.lsbSubroutine = new System.Windows.Forms.ListBox();
            this.spcSubList = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.pnlAdd = new System.Windows.Forms.Panel();
            this.picFile = new System.Windows.Forms.PictureBox();
            this.cmbGroup1 = new System.Windows.Forms.ComboBox();
            this.lblGroup1 = new System.Windows.Forms.Label();
            this.picCopy = new System.Windows.Forms.PictureBox();
            this.btnCancelAdd = new System.Windows.Forms.Button();
            this.btnAckAdd = new System.Windows.Forms.Button();
            this.picPaste = new System.Windows.Forms.PictureBox();
            this.rtbCode = new System.Windows.Forms.RichTextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtDiscription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openDDCFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.spcSubList.Panel1.SuspendLayout();
            this.spcSubList.Panel2.SuspendLayout();
            this.spcSubList.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPaste)).BeginInit();
            this.SuspendLayout();
            // 
            // lsbSubroutine
            // 
            this.lsbSubroutine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsbSubroutine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lsbSubroutine.FormattingEnabled = true;
            this.lsbSubroutine.ItemHeight = 24;
            this.lsbSubroutine.Location = new System.Drawing.Point(10, 35);
            this.lsbSubroutine.Margin = new System.Windows.Forms.Padding(10);
            this.lsbSubroutine.Name = "lsbSubroutine";
            this.lsbSubroutine.Size = new System.Drawing.Size(477, 435);
            this.lsbSubroutine.TabIndex = 0;
            this.lsbSubroutine.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lsbSubroutine_DrawItem);
            this.lsbSubroutine.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lsbSubroutine_MeasureItem);
            this.lsbSubroutine.SelectedIndexChanged += new System.EventHandler(this.lsbSubroutine_SelectedIndexChanged);
            this.lsbSubroutine.DoubleClick += new System.EventHandler(this.lsbSubroutine_DoubleClick);
            this.lsbSubroutine.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lsbSubroutine_MouseMove);
            // 
            // spcSubList
            // 
            this.spcSubList.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.spcSubList.Location = new System.Drawing.Point(0, 0);
            this.spcSubList.Name = "spcSubList";
            // 
            // spcSubList.Panel1
            // 
            this.spcSubList.Panel1.Controls.Add(this.lsbSubroutine);
            this.spcSubList.Panel1.Controls.Add(this.panel1);
            this.spcSubList.Panel1.Padding = new System.Windows.Forms.Padding(10);
            // 
            // spcSubList.Panel2
            // 
            this.spcSubList.Panel2.Controls.Add(this.btnReplace);
            this.spcSubList.Panel2.Controls.Add(this.btnAbout);
            this.spcSubList.Panel2.Controls.Add(this.btnDown);
            this.spcSubList.Panel2.Controls.Add(this.btnUp);
            this.spcSubList.Panel2.Controls.Add(this.btnEdit);
            this.spcSubList.Panel2.Controls.Add(this.btnDelete);
            this.spcSubList.Panel2.Controls.Add(this.btnCancel);
            this.spcSubList.Panel2.Controls.Add(this.btnAdd);
            this.spcSubList.Panel2.Controls.Add(this.btnInsert);
            this.spcSubList.Size = new System.Drawing.Size(640, 480);
            this.spcSubList.SplitterDistance = 497;
            this.spcSubList.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbGroup);
            this.panel1.Controls.Add(this.lblGroup);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 10);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(477, 25);
            this.panel1.TabIndex = 2;
            // 
            // cmbGroup
            // 
            this.cmbGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Items.AddRange(new object[] {
            "normal"});
            this.cmbGroup.Location = new System.Drawing.Point(51, 3);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(423, 20);
            this.cmbGroup.TabIndex = 1;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // lblGroup
            // 
            this.lblGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblGroup.Location = new System.Drawing.Point(3, 3);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(48, 19);
            this.lblGroup.TabIndex = 2;
            this.lblGroup.Text = "群組";
            this.lblGroup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReplace
            // 
            this.btnReplace.Enabled = false;
            this.btnReplace.Location = new System.Drawing.Point(33, 72);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(75, 23);
            this.btnReplace.TabIndex = 8;
            this.btnReplace.Text = "取代程式";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(33, 359);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(75, 23);
            this.btnAbout.TabIndex = 7;
            this.btnAbout.Text = "關於副程式";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnDown
            // 
            this.btnDown.Enabled = false;
            this.btnDown.Location = new System.Drawing.Point(33, 318);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 6;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Enabled = false;
            this.btnUp.Location = new System.Drawing.Point(33, 277);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 5;
            this.btnUp.Text = "上移";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(33, 195);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "編輯";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(33, 236);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "刪除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(33, 113);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "關閉";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(33, 154);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Enabled = false;
            this.btnInsert.Location = new System.Drawing.Point(33, 31);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(75, 23);
            this.btnInsert.TabIndex = 0;
            this.btnInsert.Text = "複製到程式";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // pnlAdd
            // 
            this.pnlAdd.Controls.Add(this.picFile);
            this.pnlAdd.Controls.Add(this.cmbGroup1);
            this.pnlAdd.Controls.Add(this.lblGroup1);
            this.pnlAdd.Controls.Add(this.picCopy);
            this.pnlAdd.Controls.Add(this.btnCancelAdd);
            this.pnlAdd.Controls.Add(this.btnAckAdd);
            this.pnlAdd.Controls.Add(this.picPaste);
            this.pnlAdd.Controls.Add(this.rtbCode);
            this.pnlAdd.Controls.Add(this.lblCode);
            this.pnlAdd.Controls.Add(this.txtDiscription);
            this.pnlAdd.Controls.Add(this.lblDescription);
            this.pnlAdd.Controls.Add(this.txtName);
            this.pnlAdd.Controls.Add(this.lblName);
            this.pnlAdd.Location = new System.Drawing.Point(658, 12);
            this.pnlAdd.Name = "pnlAdd";
            this.pnlAdd.Size = new System.Drawing.Size(640, 475);
            this.pnlAdd.TabIndex = 1;
            this.pnlAdd.Visible = false;
            // 
            // picFile
            // 
            this.picFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFile.Image = ((System.Drawing.Image)(resources.GetObject("picFile.Image")));
            this.picFile.Location = new System.Drawing.Point(39, 255);
            this.picFile.Name = "picFile";
            this.picFile.Size = new System.Drawing.Size(30, 33);
            this.picFile.TabIndex = 9;
            this.picFile.TabStop = false;
            this.toolTip1.SetToolTip(this.picFile, "自檔案讀取");
            this.picFile.Click += new System.EventHandler(this.picFile_Click);
            // 
            // cmbGroup1
            // 
            this.cmbGroup1.FormattingEnabled = true;
            this.cmbGroup1.Items.AddRange(new object[] {
            "normal"});
            this.cmbGroup1.Location = new System.Drawing.Point(99, 14);
            this.cmbGroup1.Name = "cmbGroup1";
            this.cmbGroup1.Size = new System.Drawing.Size(342, 20);
            this.cmbGroup1.TabIndex = 7;
            this.cmbGroup1.TextChanged += new System.EventHandler(this.cmbGroup1_TextChanged);
            // 
            // lblGroup1
            // 
            this.lblGroup1.Location = new System.Drawing.Point(3, 14);
            this.lblGroup1.Name = "lblGroup1";
            this.lblGroup1.Size = new System.Drawing.Size(90, 19);
            this.lblGroup1.TabIndex = 8;
            this.lblGroup1.Text = "群組";
            this.lblGroup1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // picCopy
            // 
            this.picCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picCopy.Image = ((System.Drawing.Image)(resources.GetObject("picCopy.Image")));
            this.picCopy.Location = new System.Drawing.Point(39, 206);
            this.picCopy.Name = "picCopy";
            this.picCopy.Size = new System.Drawing.Size(30, 33);
            this.picCopy.TabIndex = 6;
            this.picCopy.TabStop = false;
            this.toolTip1.SetToolTip(this.picCopy, "複製到剪貼簿");
            this.picCopy.Click += new System.EventHandler(this.picCopy_Click);
            // 
            // btnCancelAdd
            // 
            this.btnCancelAdd.Location = new System.Drawing.Point(467, 84);
            this.btnCancelAdd.Name = "btnCancelAdd";
            this.btnCancelAdd.Size = new System.Drawing.Size(72, 23);
            this.btnCancelAdd.TabIndex = 4;
            this.btnCancelAdd.Text = "取消";
            this.btnCancelAdd.UseVisualStyleBackColor = true;
            this.btnCancelAdd.Click += new System.EventHandler(this.btnCancelAdd_Click);
            // 
            // btnAckAdd
            // 
            this.btnAckAdd.Enabled = false;
            this.btnAckAdd.Location = new System.Drawing.Point(467, 40);
            this.btnAckAdd.Name = "btnAckAdd";
            this.btnAckAdd.Size = new System.Drawing.Size(72, 23);
            this.btnAckAdd.TabIndex = 4;
            this.btnAckAdd.Text = "確認";
            this.btnAckAdd.UseVisualStyleBackColor = true;
            this.btnAckAdd.Click += new System.EventHandler(this.btnAckAdd_Click);
            // 
            // picPaste
            // 
            this.picPaste.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPaste.Image = ((System.Drawing.Image)(resources.GetObject("picPaste.Image")));
            this.picPaste.Location = new System.Drawing.Point(39, 157);
            this.picPaste.Name = "picPaste";
            this.picPaste.Size = new System.Drawing.Size(30, 33);
            this.picPaste.TabIndex = 4;
            this.picPaste.TabStop = false;
            this.toolTip1.SetToolTip(this.picPaste, "自剪貼簿貼上程式碼");
            this.picPaste.Click += new System.EventHandler(this.picPaste_Click);
            // 
            // rtbCode
            // 
            this.rtbCode.Location = new System.Drawing.Point(99, 130);
            this.rtbCode.Name = "rtbCode";
            this.rtbCode.Size = new System.Drawing.Size(342, 317);
            this.rtbCode.TabIndex = 5;
            this.rtbCode.Text = "";
            this.rtbCode.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(20, 133);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(73, 21);
            this.lblCode.TabIndex = 4;
            this.lblCode.Text = "程式碼";
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDiscription
            // 
            this.txtDiscription.Location = new System.Drawing.Point(99, 68);
            this.txtDiscription.Multiline = true;
            this.txtDiscription.Name = "txtDiscription";
            this.txtDiscription.Size = new System.Drawing.Size(342, 56);
            this.txtDiscription.TabIndex = 3;
            this.txtDiscription.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(3, 84);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(90, 12);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "副程式描述";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(99, 40);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(342, 22);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(3, 45);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(90, 12);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "副程式名稱";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // openDDCFileDialog
            // 
            this.openDDCFileDialog.FileName = "DDC";
            this.openDDCFileDialog.Filter = "ddc|*.ddc";
            // 
            // SubroutineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1173, 525);
            this.Controls.Add(this.pnlAdd);
            this.Controls.Add(this.spcSubList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SubroutineForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "副程式集";
            this.Load += new System.EventHandler(this.SubroutineForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubroutineForm_FormClosing);
            this.spcSubList.Panel1.ResumeLayout(false);
            this.spcSubList.Panel2.ResumeLayout(false);
            this.spcSubList.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlAdd.ResumeLayout(false);
            this.pnlAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPaste)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
