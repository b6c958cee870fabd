/*
 * Edits a table that maps "av"/"bv" objects to a slave address, a register or coil number and an
 * access mode, and converts that table to and from a byte block. Format packs the serial settings
 * into a 16-byte header. Data writes a 4-byte length, then that header, then 8 bytes for each row
 * that passes rowIsError; its setter rebuilds the rows first and only then applies the header
 * through Format. Edits, pastes and settings changes call SetChange, which enables the button
 * passed in as btnchange unless HoldChange is set. The same button's Tag holds the copied rows, so
 * btnchange must be assigned before any row selection or copy happens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BralaNex.IO
{
	/// <summary>
	/// Description of ucTranslator.
	/// </summary>
	public partial class ucTranslator : UserControl
	{
		/// <summary>
		/// Written into byte 1 of the Format header.
		/// </summary>
		public int portID = 1;
		/// <summary>
		/// Enabled by SetChange; its Tag also stores the clipboard rows used by preSelRow.
		/// </summary>
		public ToolStripButton btnchange;
		/// <summary>
		/// While true, SetChange does nothing, so resets done from code in Clear and Load don't
		/// mark the control as changed.
		/// </summary>
		private bool HoldChange;

		public ucTranslator()
		{
			//
			// 此為 Windows Form 設計工具支援的必要項。
			// 請以設計工具重新命名、移動或移除  InitializeComponent 呼叫
			//
			InitializeComponent();
			// tsbEnabled starts unchecked, so this puts the control into the disabled layout (grid
			// hidden, import, export and numeric fields off). btnchange is still null here, so
			// SetChange has no effect.
			tsbEnabled_Click(null, null);
		}
		
		private void SetChange()
		{
			if (!HoldChange && btnchange != null)
				btnchange.Enabled = true;
		}


		#region 對外使用
		
		/// <summary>
		/// A fixed name that callers can use as a node key; nothing else in this class reads it.
		/// </summary>
		public string TranslatorNodeName
		{
			get { return "rtuTranslator"; }
		}
		
		/// <summary>
		/// Replaces the designer captions with localized text. In menu text, "&amp;&amp;" shows one
		/// literal ampersand.
		/// </summary>
		private void loadLang()
		{
			tslFormat.Text = Language.LangTools.GetString("sCommFormat");
			tslBuffer.Text = Language.LangTools.GetString("sMaxBuffer");
			tslInterval.Text = Language.LangTools.GetString("sInterval") + "(ms)";
			tsbImport.Text = Language.LangTools.GetString("sImport");
			tsbExprot.Text = Language.LangTools.GetString("sExport");
			deleteToolStripMenuItem.Text = Language.LangTools.GetString1("sDelete");
			tsbCopy.Text = Language.LangTools.GetString1("sCopy");
			tsbPaste.Text = Language.LangTools.GetString1("sPaste");
			tsbSet.Text = Language.LangTools.GetString("sSet");
			tsbPasteAdd.Text = Language.LangTools.GetString1("sPaste") + " && " + Language.LangTools.GetString("sSet");
		}
		
		/// <summary>
		/// Counts the rows that pass rowIsError, or returns 0 when the port is disabled; Format
		/// stores this count in bytes 12-13.
		/// </summary>
		int CommandNb
		{
			get
			{
				if (!EnablePort)
					return 0;
				int count = 0;
				for (int i = 0; i < dgvRegister.Rows.Count; i++)
				{
					if (!rowIsError(i))
						count++;
				}
				return count;
			}
		}
		
		public byte[] Format
		{
			get
			{
				// When the port is disabled or no baud rate is selected, all 16 bytes stay zero.
				byte[] format = new byte[16];
				int bps;
				if (EnablePort && int.TryParse((string)tscBPS.SelectedItem, out bps))
				{
					// Layout: 0 'R', 1 portID, 2-3 baud/100, 4 parity index, 5 stop-bit index, 6-7
					// left zero, 8-9 buffer size, 10-11 interval, 12-13 row count, 14-15 the value
					// 20. Multi-byte fields use BitConverter byte order.
					format[0] = (byte)'R';
					format[1] = (byte)portID;
					// Dividing by 100 keeps 115200 within a ushort: for example 9600 is stored as
					// 96.
					ushort v = (ushort)(bps / 100);
					BitConverter.GetBytes(v).CopyTo(format, 2);
					format[4] = (byte)tscParity.SelectedIndex;
					format[5] = (byte)tscStop.SelectedIndex;
					v = (ushort)tsnBuffer.Value;
					BitConverter.GetBytes(v).CopyTo(format, 8);
					v = (ushort)tsnInterval.Value;
					BitConverter.GetBytes(v).CopyTo(format, 10);
					v = (ushort)CommandNb;
					BitConverter.GetBytes(v).CopyTo(format, 12);
					// A fixed value that the setter never reads back.
					v = 20;
					BitConverter.GetBytes(v).CopyTo(format, 14);
				}
				return format;
			}
			set
			{
				// Any array that is not exactly 16 bytes is ignored, and the current settings are
				// left unchanged.
				if (value == null || value.Length != 16)
					return;
				
				ushort bps = BitConverter.ToUInt16(value, 2);
				// A zero rate disables the port, but the setter still goes on to apply the
				// remaining fields.
				EnablePort = bps != 0;
				int baud = bps * 100;
				tscBPS.SelectedItem = baud.ToString();
				// Catches a stored rate that matches none of the list entries. From here on, the
				// first invalid field disables the port and stops; fields applied earlier keep
				// their new values.
				if (tscBPS.SelectedItem == null)
				{
					EnablePort = false;
					return;
				}
				
				if (value[4] < tscParity.Items.Count)
					tscParity.SelectedIndex = value[4];
				else
				{
					EnablePort = false;
					return;
				}
				
				if (value[5] < tscStop.Items.Count)
					tscStop.SelectedIndex = value[5];
				else
				{
					EnablePort = false;
					return;
				}
				
				ushort buffer = BitConverter.ToUInt16(value, 8);
				// Limits come from the numeric control itself (8 to 200 as set up in the
				// designer).
				if (buffer >= tsnBuffer.Minimum && buffer <= tsnBuffer.Maximum)
					tsnBuffer.Value = buffer;
				else
				{
					EnablePort = false;
					return;
				}
				
				ushort interval = BitConverter.ToUInt16(value, 10);
				// This is the last field, so a failure only disables the port and needs no early
				// return.
				if (interval >= tsnInterval.Minimum && interval <= tsnInterval.Maximum)
					tsnInterval.Value = interval;
				else
					EnablePort = false;
			}
		}
		
		public byte[] Data
		{
			get
			{
				// Rows are filtered by rowIsError first, so RowCode never returns null here and
				// every code is 8 bytes long.
				List<byte[]> codes = new List<byte[]>();
				for (int i = 0; i < dgvRegister.Rows.Count; i++)
				{
					if (!rowIsError(i))
					{
						byte[] code = RowCode(i);
						if (code != null)
							codes.Add(code);
					}
				}
				if (codes.Count == 0)
					return null;
				
				byte[] format = Format;
				// For 3 valid rows this is 3*8 + 4 + 16 = 44 bytes, and bytes 0-3 hold 44 as an
				// Int32. When the port is disabled the rows are still encoded, but the header is
				// all zeros.
				byte[] data = new byte[codes.Count * codes[0].Length + 4 + format.Length];
				BitConverter.GetBytes(data.Length).CopyTo(data, 0);
				format.CopyTo(data, 4);
				for (int i = 0; i < codes.Count; i++)
				{
					codes[i].CopyTo(data, codes[0].Length * i + 4 + format.Length);
				}
				return data;
			}
			set
			{
				// Clearing comes first, so null or short input leaves an empty grid.
				dgvRegister.Rows.Clear();
				byte[] format = new byte[16];
				// The minimum is 28 bytes: 4 length bytes, the 16-byte header and at least one
				// 8-byte entry. The leading length field is never read back.
				if (value == null || value.Length < 12 + format.Length)
					return;
				
				int no = 0;
				int len = value.Length - 4 - format.Length;
				// If the entry area is not a multiple of 8 bytes, nothing is added and the header
				// is not applied.
				if (value != null && len % 8 == 0)
				{
					// Enabled before the rows are added; the Format assignment at the end may
					// disable it again.
					EnablePort = true;
					for (int x = 0; x < len / 8; x++)
					{
						int pos = x * 8 + 4 + format.Length;
						bool isBv = value[pos] > 0;
						// The instance is stored big-endian in bytes 1-2, the reverse of what
						// RowCode writes.
						int inst = value[pos + 1] << 8 | value[pos + 2];
						byte slave = value[pos + 4];
						byte rw = value[pos + 3];
						uint slaveReg = BitConverter.ToUInt16(value, pos + 6);
						// Byte 5 holds the ten-thousands digit, so byte 5 = 4 with 1 in bytes 6-7
						// decodes to 40001.
						slaveReg += value[pos + 5] * 10000u;
						
						// Entries whose instance is not below DDC.DDC_Const.BV_Nb, or whose
						// register is outside 1..50000, are skipped. no counts only the rows
						// actually added.
						if (inst < DDC.DDC_Const.BV_Nb && slaveReg >= 1 && slaveReg <= 50000)
						{
							dgvRegister.Rows.Add();
							if (isBv)
								dgvRegister.Rows[no].Cells[0].Value = "bv" + inst.ToString();
							else
								dgvRegister.Rows[no].Cells[0].Value = "av" + inst.ToString();
							dgvRegister.Rows[no].Cells[1].Value = slave.ToString();
							dgvRegister.Rows[no].Cells[2].Value = slaveReg.ToString();
							// 1 means RO, 2 means WO, and any other value means RW, matching
							// RowCode.
							if (rw == 1)
								dgvRegister.Rows[no].Cells[3].Value = "RO";
							else if (rw == 2)
								dgvRegister.Rows[no].Cells[3].Value = "WO";
							else
								dgvRegister.Rows[no].Cells[3].Value = "RW";
							no++;
						}
					}
					for (int i = 0; i < format.Length; i++)
						format[i] = value[4 + i];
					Format = format;
				}
			}
		}
		
		/// <summary>
		/// Encodes one row in the 8-byte entry layout that the Data setter decodes. For example
		/// "bv300", "5", "40001", "RO" gives 1, 0x01, 0x2C, 1, 5, 4, and then 1 as a ushort.
		/// </summary>
		byte[] RowCode(int rowid)
		{
			if (rowIsError(rowid))
				return null;
			
			byte[] code = new byte[8];
			byte slave;
			int inst;
			bool isBv;
			uint slaveReg;
			
			getMasterRegister((string)dgvRegister.Rows[rowid].Cells[0].Value, out inst, out isBv);
			if (isBv)
				code[0] = 1;
			// The high byte comes first, so instance 300 (0x012C) becomes 0x01, 0x2C.
			code[1] = (byte)((inst & 0xFFFF) >> 8);
			code[2] = (byte)(inst & 0xFF);
			
			// The R/W cell is not checked by rowIsError, so an empty or unknown value here encodes
			// as RW (0).
			string rw = objToString(dgvRegister.Rows[rowid].Cells[3].Value).ToUpper();
			if (rw == "RO")
				code[3] = 1;
			else if (rw == "WO")
				code[3] = 2;
			else
				code[3] = 0;
			
			byte.TryParse((string)dgvRegister.Rows[rowid].Cells[1].Value, out slave);
			code[4] = slave;
			uint.TryParse((string)dgvRegister.Rows[rowid].Cells[2].Value, out slaveReg);
			// The register is split into its ten-thousands digit and its remainder: 40001 becomes
			// 4 and 1.
			code[5] = (byte)(slaveReg / 10000);
			ushort reg = (ushort)(slaveReg % 10000);
			BitConverter.GetBytes(reg).CopyTo(code, 6);
			return code;
		}
		
		/// <summary>
		/// Resets the serial settings to 9600, None, 2 and empties the grid without marking a
		/// change. Buffer size and interval are left as they are.
		/// </summary>
		public void Clear()
		{
			HoldChange = true;
			tscBPS.SelectedItem = "9600";
			tscParity.SelectedItem = "None";
			tscStop.SelectedItem = "2";
			dgvRegister.Rows.Clear();
			HoldChange = false;
			// Runs after HoldChange is cleared, but the EnablePort setter never calls SetChange
			// itself.
			EnablePort = false;
		}
		
		/// <summary>
		/// The enabled state has no field of its own: it is read back from tsnInterval.Enabled, so
		/// anything that changes that control changes this value.
		/// </summary>
		public bool EnablePort
		{
			get { return tsnInterval.Enabled; }
			set
			{
				if (value)
				{
					tsbEnabled.Image = tsbEnableIcon.Image;
					tsbEnabled.Text = "Gateway Disabled";
				}
				else
				{
					tsbEnabled.Image = tsbDisable.Image;
					tsbEnabled.Text = "Gateway Enabled";
				}
				
				// Keeping Checked in sync means that setting this from Format, Data or Clear
				// matches what a click would do.
				tsbEnabled.Checked = value;
				dgvRegister.Visible = value;
				tsbImport.Enabled = value;
				tsbExprot.Enabled = value;
				tsnBuffer.Enabled = value;
				tsnInterval.Enabled = value;
			}
		}
		
		private void showError(string message)
		{
			// The "Error" prefix is what showMessage tests to keep an error visible.
			tsslMsg.Text = "Error : " + message;
			Utility.BeepUtility.Beep();
		}

		private void showMessage(string message)
		{
			// An error that is still uncolored is only recolored, and the new message is dropped.
			// So after showError, the next CellEnter hint turns the error dark red, and only the
			// hint after that replaces it.
			if (tsslMsg.Text.StartsWith("Error") && tsslMsg.ForeColor != Color.DarkRed)
			{
				tsslMsg.ForeColor = Color.DarkRed;
			}
			else
			{
				tsslMsg.ForeColor = Color.DarkBlue;
				tsslMsg.Text = message;
			}
		}
		
		/// <summary>
		/// Returns the lowercased, trimmed text when it names a bv or av object, or "?" for null or
		/// unrecognized text; callers test StartsWith("?"). inst holds the parsed instance.
		/// </summary>
		string getMasterRegister(string value, out int inst, out bool isBv)
		{
			inst = 0; isBv = false;
			if (value == null)
				return "?";
			string str = value.ToLower().Trim();

			isBv = DDC.DDC_Const.isBV(str, out inst);
			if (!isBv  && !DDC.DDC_Const.isAV(str, out inst) )
				return "?";
			return str;
		}
		
		bool isRoInput(uint addr)
		{
			// True for 10001..40000, the input and input-register ranges in sSlaveRegMessage:
			// 30001 gives true, 40001 gives false.
			return (addr >= 10001 && addr < 40001);
		} 
		
		/// <summary>
		/// 依照 ++ 前一列 參考 增列
		/// </summary>
		/// <param name="RowIndex"></param>
		/// <param name="cmd"></param>
		/// <returns></returns>
		bool autoAddRow(int RowIndex, string cmd)
		{
			// Fills RowIndex from the row above it for "+n" (next instance, same slave, register
			// +1 unless its last four digits are 9999) or "*n" (next instance, slave +1 while
			// below 254, same register). n is 1..400 and defaults to 1. Example: above is
			// "av5","3","40010","RW"; "+2" writes av6/40011 and av7/40012.
			int inst;
			bool isBacval;
			string MReg;
			
			byte slave;
			string MasAddr;
			uint slaveReg;
			string slaveAddr;
			
			string newReg;
			string str;
			
			bool isNetInc = cmd.StartsWith("*");
			
			// The first character is dropped without being checked; the caller only passes text
			// that starts with "+" or "*".
			cmd = cmd.Substring(1);
			int AddRow = 1;
			if (cmd != "" && !(int.TryParse(cmd, out AddRow) && AddRow >= 1 && AddRow <= 400))
				return false;
			
			while(AddRow-- > 0)
			{
				// The row above must have all four cells filled. Any failure returns false, but
				// rows already written stay in the grid.
				if (RowIndex > 0 && RowIndex < dgvRegister.Rows.Count &&
				    dgvRegister.Rows[RowIndex - 1].Cells[0].Value != null &&
				    dgvRegister.Rows[RowIndex - 1].Cells[1].Value != null &&
				    dgvRegister.Rows[RowIndex - 1].Cells[2].Value != null &&
				    dgvRegister.Rows[RowIndex - 1].Cells[3].Value != null
				   )
				{
					str = (string)dgvRegister.Rows[RowIndex - 1].Cells[0].Value;
					MReg = getMasterRegister(str, out inst, out isBacval);
					if (!MReg.StartsWith("?"))
					{
						inst++;
						newReg = "";
						if (isBacval)
						{
							if (inst < DDC.DDC_Const.BV_Nb)
								newReg = "bv" + inst.ToString();
						}
						else if (inst < DDC.DDC_Const.AV_Nb)
							newReg = "av" + inst.ToString();
						// The instance has gone past the last av or bv number, so generation
						// stops.
						if (newReg == "")
							return false;
						
						#region slave 1~254 auto InC
						str = (string)dgvRegister.Rows[RowIndex - 1].Cells[1].Value;
						if (!byte.TryParse(str, out slave))
							return false;
						if (slave < 254)
						{
							if (isNetInc)
								slave++;
						}
						MasAddr = slave.ToString();
						#endregion
						
						#region slot Reg. auto InC
						str = (string)dgvRegister.Rows[RowIndex - 1].Cells[2].Value;
						if (!uint.TryParse(str, out slaveReg) || slaveReg < 1 || slaveReg > 50000)
							return false;
						
						if (!isNetInc)
						{
							if (slaveReg % 10000 != 9999)
								slaveReg++;
						}
						slaveAddr = slaveReg.ToString();
						#endregion
						
						dgvRegister.Rows[RowIndex].Cells[0].Value = newReg;
						dgvRegister.Rows[RowIndex].Cells[1].Value = MasAddr;
						dgvRegister.Rows[RowIndex].Cells[2].Value = slaveAddr;
						dgvRegister.Rows[RowIndex].Cells[3].Value = dgvRegister.Rows[RowIndex - 1].Cells[3].Value;
						
						// Each generated row adds a fresh row, and RowIndex moves onto it for the
						// next pass.
						dgvRegister.Rows.Add();
						RowIndex++;
					}
				}
				else
					return false;
			}
			return true;
		}
		
		/// <summary>
		/// A row is invalid when it is out of range, any of its first three cells is null, its
		/// object is not recognized, its slave does not parse as a byte, or its register is outside
		/// 1..50000. The R/W cell is not checked.
		/// </summary>
		bool rowIsError(int rowid)
		{
			if (rowid < 0 || rowid >= dgvRegister.Rows.Count)
				return true;
			
			if (dgvRegister.Rows[rowid].Cells[0].Value == null || 
			    dgvRegister.Rows[rowid].Cells[1].Value == null ||
			    dgvRegister.Rows[rowid].Cells[2].Value == null)
				return true;
			
			byte sAddr;
			int inst;
			bool isBv;
			uint slaveReg;
			
			if (getMasterRegister((string)dgvRegister.Rows[rowid].Cells[0].Value, out inst, out isBv).StartsWith("?"))
				return true;
			
			if (!byte.TryParse((string)dgvRegister.Rows[rowid].Cells[1].Value, out sAddr))
				return true;
			
			if (!uint.TryParse((string)dgvRegister.Rows[rowid].Cells[2].Value, out slaveReg) || slaveReg < 1 || slaveReg > 50000)
				return true;
			return false;
		}
		
		void dgvRegister_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			byte sAddr;
			int inst;
			bool isBv;
			uint slaveReg;
			string str;
			
			// Cells are read as strings. An edit that leaves a new cell empty stores null, and
			// that returns here without validation.
			str = (string)dgvRegister.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			if (str == null) return;
			str = str.Trim();
			switch(e.ColumnIndex)
			{
				case 0:
					// Auto-fill commands apply only below the first row, and only when the edited
					// row's other three cells are empty.
					if (dgvRegister.Rows[e.RowIndex].Cells[1].Value == null && dgvRegister.Rows[e.RowIndex].Cells[2].Value == null && dgvRegister.Rows[e.RowIndex].Cells[3].Value == null && e.RowIndex > 0)
					{
						if ((str.StartsWith("+") || str.StartsWith("*")) && autoAddRow(e.RowIndex, str))
						{
							showMessage( Language.LangTools.GetString("sAutoIncrease") );
							SetChange();
							return;
						}
					}
					if (str == "-" || str == "--")
					{
						// Returns at once so that no later step touches the removed row.
						dgvRegister.Rows.RemoveAt(e.RowIndex);
						showMessage(Language.LangTools.GetString1("sDelete"));
						SetChange();
						return;
					}
					string msg = getMasterRegister(str, out inst, out isBv);
					// An invalid object is reported but left in the cell; a valid one is replaced
					// with its normalized lowercase form.
					if (msg.StartsWith("?"))
						showError(sMasterRegMessage);
					else
						dgvRegister.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = msg;
					break;
					
				case 1:
					if(!byte.TryParse(str, out sAddr))
						showError(sSlaveAddrMessage);
					break;
					
				case 2:
					// A register in an input range forces R/W to RO; an empty R/W cell is filled
					// with RW for other registers.
					if (!uint.TryParse(str, out slaveReg) || slaveReg < 1 || slaveReg > 50000)
						showError(sSlaveRegMessage);
					else if (dgvRegister.Rows[e.RowIndex].Cells[3].Value == null)
					{
						if (isRoInput(slaveReg))
							dgvRegister.Rows[e.RowIndex].Cells[3].Value = "RO";
						else
							dgvRegister.Rows[e.RowIndex].Cells[3].Value = "RW";
					}
					else if (isRoInput(slaveReg))
						dgvRegister.Rows[e.RowIndex].Cells[3].Value = "RO";
					break;
					
				case 3:
					str = str.ToUpper();
					// The typed mode is validated but not rewritten in uppercase. A mode other
					// than RO on an input range is reported as read-only.
					if (str != "RO" && str != "RW" && str != "WO")
						showError(sRWMessage);
					else if (str != "RO" && dgvRegister.Rows[e.RowIndex].Cells[2].Value != null && uint.TryParse(objToString(dgvRegister.Rows[e.RowIndex].Cells[2].Value), out slaveReg) && isRoInput(slaveReg))
						showError(slaveReg.ToString() + " " +  Language.LangTools.GetString("sReadonly") + "!");
					break;
			}
			// Runs even after an error, so invalid edits still mark the control as changed.
			SetChange();
		}
		#endregion
		
		/// <summary>
		/// These hints are shown on cell entry, used as error text, and written as comment lines on
		/// export.
		/// </summary>
		const string sMasterRegMessage = "\"av0~499\" or \"bv0~499\"";
		const string sSlaveAddrMessage = "\"1~254\" for Slave address";
		const string sSlaveRegMessage = "\"1~9999\" for Coil; \"10001~19999\" for Input; \"30001~39999\" for Input register; \"40001~49999\" for Holding register";
		const string sRWMessage = "\"RO\" for read only; \"WO\" for write only; \"RW\" for read & write; Input & Input register must be \"RO\"";

		void dgvRegister_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			switch(e.ColumnIndex)
			{
				case 0:
					showMessage(sMasterRegMessage);
					break;
				case 1:
					showMessage(sSlaveAddrMessage);
					break;
				case 2:
					showMessage(sSlaveRegMessage);
					break;
				case 3:
					showMessage(sRWMessage);
					break;
			}
		}


		#region contrxt menu
		/// <summary>
		/// The copied rows live in btnchange.Tag, so the getter requires btnchange to be assigned,
		/// and any other kind of Tag value reads as null.
		/// </summary>
		List<string []> preSelRow
		{
			set {btnchange.Tag = value;}
			get { return btnchange.Tag as List<string[]>;}
		}
		void dgvRegister_SelectionChanged(object sender, EventArgs e)
		{
			// The context menu appears only when whole rows are selected. The paste items also
			// need something already copied.
			if (dgvRegister.SelectedRows.Count > 0)
				dgvRegister.ContextMenuStrip = contextMenuStrip1;
			else
				dgvRegister.ContextMenuStrip = null;
			
			tsbCopy.Enabled = dgvRegister.SelectedRows.Count > 0;
			tsbPaste.Enabled = tsbCopy.Enabled && preSelRow != null;
			tsbInsert.Enabled = tsbPaste.Enabled;
			tsbPasteAdd.Enabled = tsbPaste.Enabled;
			tsbSet.Enabled = dgvRegister.SelectedRows.Count > 0;
		}

		void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow v in dgvRegister.SelectedRows)
			{
				try
				{
					// The placeholder new row cannot be removed and is skipped. An exception ends
					// the loop, and rows removed up to that point stay removed.
					if (!v.IsNewRow)
					{
						dgvRegister.Rows.Remove(v);
						SetChange();
					}
				}
				catch{break;}
			}
		}
		
		void tsbEnabled_Click(object sender, EventArgs e)
		{
			// CheckOnClick has already toggled Checked before this handler runs.
			EnablePort = tsbEnabled.Checked;
			SetChange();
		}
		
		string objToString(object obj)
		{if (obj == null) return ""; return obj.ToString();}

		void tsbCopy_Click(object sender, EventArgs e)
		{
			// When SelectedRows lists its first entry below its second, the list is walked
			// backwards so the rows are copied in top-down grid order.
			bool isReverse = (dgvRegister.SelectedRows.Count > 1 && dgvRegister.SelectedRows[0].Index > dgvRegister.SelectedRows[1].Index);
			preSelRow = new List<string[]>();
			for (int x = 0; x < dgvRegister.SelectedRows.Count; x++)
			{
				int rowc = x;
				if (isReverse)
					rowc = dgvRegister.SelectedRows.Count - 1 - x;
				string[] v = new string[dgvRegister.SelectedRows[rowc].Cells.Count];
				for (int c = 0; c < v.Length; c++)
				{
					// Null cells are copied as empty strings.
					v[c] = objToString( dgvRegister.SelectedRows[rowc].Cells[c].Value );
				}
				preSelRow.Add(v);
			}
		}

		void tsbPaste_Click(object sender, EventArgs e)
		{
			int no = 0;
			
			// Copied rows are repeated in a cycle over the selection: 2 copied rows pasted into 5
			// selected rows gives 0,1,0,1,0. Values are not validated.
			if (dgvRegister.SelectedRows.Count > 0 && preSelRow != null)
			{
				bool isReverse = (dgvRegister.SelectedRows.Count > 1 && dgvRegister.SelectedRows[0].Index > dgvRegister.SelectedRows[1].Index);
				
				for (int x = 0; x < dgvRegister.SelectedRows.Count; x++)
				{
					int rowc = x;
					if (isReverse)
						rowc = dgvRegister.SelectedRows.Count - 1 - x;
					
					DataGridViewRow r = dgvRegister.SelectedRows[rowc];
					// Pasting onto the placeholder row adds a real row and writes into that row
					// instead.
					if (r.Index == dgvRegister.Rows.Count - 1)
					{
						dgvRegister.Rows.Add();
						r = dgvRegister.Rows[dgvRegister.Rows.Count - 2];
					}
					for (int c = 0; c < dgvRegister.SelectedRows[x].Cells.Count; c++)
					{
						r.Cells[c].Value = preSelRow[no][c];
					}
					no++;
					if (no >= preSelRow.Count)
						no = 0;
				}
				SetChange();
			}
		}
		
		/// <summary>
		/// reference PasteMReg
		/// </summary>
		string refPasteMReg(string UID, object val, int inc)
		{
			// Adjusts an object reference by a rule: "++" adds inc, "+n" adds n, "-n" subtracts n,
			// "=n" sets n. The result is clamped to 0 and the last av or bv number. "av10" with
			// "+5" gives "av15". Unrecognized text, and rules shorter than 2 characters, return
			// the source unchanged.
			int inst;
			bool isBv;
			string str = "";
			if (val != null && !val.Equals(string.Empty))
				str = val.ToString();
			string MReg = getMasterRegister(str, out inst, out isBv);
			if (MReg.StartsWith("?"))
				return str;

			if (UID.Length < 2)
				return str;
			char ch; int rn = 0;
			string newStr = "";
			if (UID == "++")
			{
				inst += inc;
				if (isBv)
				{
					if (inst >= DDC.DDC_Const.BV_Nb)
						inst = DDC.DDC_Const.BV_Nb - 1;
				}
				else
				{
					if (inst >= DDC.DDC_Const.AV_Nb)
						inst = DDC.DDC_Const.AV_Nb - 1;
				}
			}
			else if (UID != "")
			{
				ch = UID[0];
				if (int.TryParse(UID.Substring(1), out rn) )
				{
					if (ch == '+')
					{
						inst += rn;
						if (isBv)
						{
							if (inst >= DDC.DDC_Const.BV_Nb)
								inst = DDC.DDC_Const.BV_Nb - 1;
						}
						else
						{
							if (inst >= DDC.DDC_Const.AV_Nb)
								inst = DDC.DDC_Const.AV_Nb - 1;
						}
					}
					else if (ch == '-')
					{
						inst -= rn;
						if (inst < 0)
							inst = 0;
					}
					else if (ch == '=')
					{
						inst = rn;
						int maxNb = isBv ? DDC.DDC_Const.BV_Nb : DDC.DDC_Const.AV_Nb;
						if (inst >= maxNb)
							inst = maxNb - 1;
					}
				}
			}
			if (isBv)
				newStr = "bv" + inst.ToString();
			else
				newStr = "av" + inst.ToString();
			return newStr;
		}
		
		string refPasteSlave(string slave, object val, int inc)
		{
			// A missing source counts as "0". "++" adds inc and "+n" adds n, both capped at 255.
			// "-n" is floored at 1, and "=n" is used only when 1..255. Any other rule, or a
			// non-numeric source, returns the source: "3" with "++" and inc 2 gives "5".
			string str = "0";
			if (val != null && !val.Equals(string.Empty))
				str = val.ToString();

			if (slave == "")
				return str;

			int org;
			if (int.TryParse(str, out org))
			{
				if (slave == "++")
				{
					if (org + inc > 255)
						org = 255;
					else
						org += inc;
					return org.ToString();
				}

				char ch;
				int rn;
				ch = slave[0];
				slave = slave.Substring(1);
				if (int.TryParse(slave, out rn))
				{
					if ('=' == ch && rn >= 1 && rn <= 255)
						return slave;
					if (ch == '+')
					{
						if (rn + org > 255)
							return "255";
						int r2n = rn + org;
						return r2n.ToString();
					}
					else if (ch == '-')
					{
						if (org - rn < 1)
							return "1";
						return (org - rn).ToString();
					}
				}
			}
			return str;
		}
		
		string refPasteReg(string reg, object val, int inc)
		{
			// Splits the register into a block (the ten-thousands digit) and an offset, and keeps
			// the result within that block: "40005" with "+10" gives 40015, and with "-10" gives
			// 40001. "=n" for 1..49999 replaces it, and sources outside 1..49999 are returned as
			// they are.
			string str = "0";
			if (val != null && !val.Equals(string.Empty))
				str = val.ToString();

			if (reg == "")
				return str;
			
			int org;
			int base1 = 0, base2 = 0;
			
			if (int.TryParse(str, out org))
			{
				if (org < 1 || org > 49999)
				return str;
				
				base1 = org / (10000);
				base2 = org % (10000);
				
				if (reg == "++")
				{
					if (base2 + inc > 9999)
						base2 = 9999;
					else
						base2 += inc;
						
					int n = base1 * 10000 + base2;
					
					return n.ToString();
				}
				
				char ch;
				int rn;
				ch = reg[0];
				reg = reg.Substring(1);
				if (int.TryParse(reg, out rn))
				{
					if ('=' == ch && rn >= 1 && rn <= 49999)
						return reg;
					if (ch == '+')
					{
						if (rn + base2 > 9999)
						{
							int n = base1 * 10000 + 9999;
							return n.ToString();
						}
						int r2n = base1 * 10000 + rn + base2;
						return r2n.ToString();
					}
					else if (ch == '-')
					{
						if (base2 - rn < 1)
						{
							int n = base1 * 10000 + 1;
							return n.ToString();
						}
						int r2n = base1 * 10000 - rn + base2;
						return r2n.ToString();
					}
				}
			}
			return str;
		}
		
		void tsbPasteAdd_Click(object sender, EventArgs e)
		{
			int no = 0;
			// LinkNb grows each time the copied list wraps around. Copying av1 and av2 and
			// applying "++" over 4 rows gives av2, av3, av3, av4.
			int LinkNb = 1;

			using (gwReferencePaste ref3 = new gwReferencePaste(tsbPasteAdd.Text))
			if (ref3.ShowDialog() == DialogResult.Yes)
			{
				if (dgvRegister.SelectedRows.Count > 0 && preSelRow != null)
				{
					bool isReverse = (dgvRegister.SelectedRows.Count > 1 && dgvRegister.SelectedRows[0].Index > dgvRegister.SelectedRows[1].Index);

					for (int x = 0; x < dgvRegister.SelectedRows.Count; x++)
					{
						int rowc = x;
						if (isReverse)
							rowc = dgvRegister.SelectedRows.Count - 1 - x;

						DataGridViewRow r = dgvRegister.SelectedRows[rowc];
						if (r.Index == dgvRegister.Rows.Count - 1)
						{
							dgvRegister.Rows.Add();
							r = dgvRegister.Rows[dgvRegister.Rows.Count - 2];
						}

						#region prePaste Master Reg

						r.Cells[0].Value = refPasteMReg(ref3.UID, preSelRow[no][0], LinkNb);

						r.Cells[1].Value = refPasteSlave(ref3.Slave, preSelRow[no][1], LinkNb);

						r.Cells[2].Value = refPasteReg(ref3.RegCoil, preSelRow[no][2], LinkNb);

						// The R/W value is copied without any rule applied.
						r.Cells[3].Value = preSelRow[no][3];
						#endregion
						no++;
						if (no >= preSelRow.Count)
						{
							no = 0;
							LinkNb++;
						}
					}
					SetChange();
				}
			}
		}
		
		void tsbInsert_Click(object sender, EventArgs e)
		{
			if (dgvRegister.SelectedRows.Count > 0 && preSelRow != null)
			{
				bool isReverse = (dgvRegister.SelectedRows.Count > 1 && dgvRegister.SelectedRows[0].Index > dgvRegister.SelectedRows[1].Index);
				// Inserts the copied rows as new rows, starting at the topmost selected row; each
				// string becomes one cell.
				int index = dgvRegister.SelectedRows[0].Index;
				if (isReverse)
					index = dgvRegister.SelectedRows[dgvRegister.SelectedRows.Count - 1].Index;
				
				for (int x = 0; x < preSelRow.Count; x++)
				{
					dgvRegister.Rows.Insert(index, preSelRow[x]);
					index++;
				}
				SetChange();
			}
		}
		
		/// <summary>
		/// Finds the first selected cell in a different row from the first one, and reports whether
		/// that row lies above it.
		/// </summary>
		private bool isReverseSelectedCell(DataGridViewSelectedCellCollection SelectedCells)
		{
			if (SelectedCells != null && SelectedCells.Count > 1)
			{
				int firstrow = SelectedCells[0].RowIndex;
				for (int i= 1;i < SelectedCells.Count; i++)
				{
					if (SelectedCells[i].RowIndex != firstrow)
						return SelectedCells[i].RowIndex < firstrow;
				}
			}
			return false;
		}
		
		void tsbSet_Click(object sender, EventArgs e)
		{
			int LinkNb = 1;
			if (dgvRegister.SelectedRows.Count > 0){
				bool isReverse = (dgvRegister.SelectedRows.Count > 1 && dgvRegister.SelectedRows[0].Index > dgvRegister.SelectedRows[1].Index);
				// The reference is the topmost selected row. Its values are captured before any
				// rows are overwritten, including the reference row itself, which receives LinkNb
				// 1.
				DataGridViewRow refRow = dgvRegister.SelectedRows[isReverse ? dgvRegister.SelectedRows.Count - 1 : 0];
				object refMReg = refRow.Cells[0].Value;
				object refSlave = refRow.Cells[1].Value;
				object refReg = refRow.Cells[2].Value;
				using (gwReferencePaste ref3 = new gwReferencePaste(tsbSet.Text))
				if (ref3.ShowDialog() == DialogResult.Yes)
				{
					for (int x = 0; x < dgvRegister.SelectedRows.Count; x++)
					{
						int rowc = x;
						if (isReverse)
							rowc = dgvRegister.SelectedRows.Count - 1 - x;
						
						DataGridViewRow r = dgvRegister.SelectedRows[rowc];
						if (r.Index == dgvRegister.Rows.Count - 1)
						{
							dgvRegister.Rows.Add();
							r = dgvRegister.Rows[dgvRegister.Rows.Count - 2];
						}

						// Each row gets the next step: with "++" on av0 over 3 rows the result is
						// av1, av2, av3. R/W is left untouched.
						r.Cells[0].Value = refPasteMReg(ref3.UID, refMReg, LinkNb);
						r.Cells[1].Value = refPasteSlave(ref3.Slave, refSlave, LinkNb);
						r.Cells[2].Value = refPasteReg(ref3.RegCoil, refReg, LinkNb);
						
						LinkNb++;
					}
					SetChange();
				}
			}
		}
		#endregion
		
		void ucTranslator_Load(object sender, EventArgs e)
		{
			loadLang();
			HoldChange = true;
			// Defaults are applied only to empty selections, so settings applied through Format
			// before Load are kept.
			if (tscBPS.SelectedItem == null)
				tscBPS.SelectedItem = "9600";
			if (tscParity.SelectedItem == null)
				tscParity.SelectedItem = "None";
			if (tscStop.SelectedItem == null)
				tscStop.SelectedItem = "2";
			HoldChange = false;
		}
		
		/// <summary>
		/// Shared by all serial, buffer and interval controls.
		/// </summary>
		void tscBPS_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetChange();
		}

		void tsbImport_Click(object sender, EventArgs e)
		{
			openCSV.Title = tsbImport.Text;

			if (openCSV.ShowDialog() == DialogResult.OK && System.IO.File.Exists(openCSV.FileName))
			{
				bool isErr;
				// The grid is replaced only when the file parses and is not empty. An empty result
				// shows a format error and keeps the current rows.
				List<string[]> CSVdata = Utility.CSV_Tool.fromCSV(openCSV.FileName, out isErr);
				if (!isErr)
				{
					if (CSVdata.Count > 0)
					{
						dgvRegister.Rows.Clear();
						int no = 0;
						byte slave;
						int inst;
						bool isBv;
						uint slaveRegCoil;
						string rw ;
						
						foreach (string[] AD in CSVdata)
						{
							// A record needs at least 3 fields, a known object, a byte slave and a
							// register in 1..50000; other records are skipped without notice. The
							// object text is stored as read, not normalized.
							if (AD.Length >= 3 && !getMasterRegister(AD[0], out inst, out isBv).StartsWith("?") && byte.TryParse(AD[1], out slave) && uint.TryParse(AD[2], out slaveRegCoil) && slaveRegCoil >= 1 && slaveRegCoil <= 50000)
							{
								#region RO/WO
								rw = "RW";
								if (AD.Length > 3)
									rw = AD[3].ToUpper();

								// A missing or unknown mode becomes RW. The RO rule for input
								// ranges is not applied here.
								if (rw != "RW" && rw != "RO" && rw != "WO")
									rw = "RW";
								#endregion

#region New style
								dgvRegister.Rows.Add();
								dgvRegister.Rows[no].Cells[0].Value = AD[0];
								dgvRegister.Rows[no].Cells[1].Value = AD[1];
								dgvRegister.Rows[no].Cells[2].Value = AD[2];
								dgvRegister.Rows[no].Cells[3].Value = rw;
								no++;
#endregion
							}
						
						}
						SetChange();
					}
					else
					{
						MessageBox.Show(Language.LangTools.GetString("sErrorFileFormat"), Language.LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		void tsbExprot_Click(object sender, EventArgs e)
		{
			saveCSV.Title = tsbExprot.Text;
			
			if (saveCSV.ShowDialog() == DialogResult.OK)
			{
				List<string[]> CSVdata = new List<string[]>();
				for (int i = 0; i < dgvRegister.Rows.Count ; i++)
				{
					// Only rows that pass rowIsError are written, as the four raw cell strings.
					if ( !rowIsError(i) )
					{
						string[] slth = new string[4];
						for (int c = 0; c < slth.Length; c++)
						{
							slth[c] = (string)dgvRegister.Rows[i].Cells[c].Value;
						}
						CSVdata.Add(slth);
					}
				}
				// Five "//" lines are passed to toCSV: one hint for each column, then the header
				// names joined by commas.
				string[] messages = new string[5];
				messages[0] = "//" + dgvRegister.Columns[0].HeaderText + " " + sMasterRegMessage;
				messages[1] = "//" + dgvRegister.Columns[1].HeaderText + " " + sSlaveAddrMessage;
				messages[2] = "//" + dgvRegister.Columns[2].HeaderText + " " + sSlaveRegMessage;
				messages[3] = "//" + dgvRegister.Columns[3].HeaderText + " " + sRWMessage;
				messages[4] = "//"
					+ dgvRegister.Columns[0].HeaderText + ","
					+ dgvRegister.Columns[1].HeaderText + ","
					+ dgvRegister.Columns[2].HeaderText + ","
					+ dgvRegister.Columns[3].HeaderText;
				Utility.CSV_Tool.toCSV(saveCSV.FileName, CSVdata, messages);
			}
		}

	}
}
