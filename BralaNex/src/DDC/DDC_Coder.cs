/*
 * Compiles the whole editor document into one controller byte stream. Reading Code runs each line
 * through a Function_Coder, and every line shares the defined table. It underlines failing words
 * and bad if/else nesting in the editor and collects one compiled function per line. It then puts
 * a four-byte encoded password in front of the stream. ErrorCount, Password, TempRegNb and
 * Functions are filled as side effects of that read, so they mean something only after Code has
 * been read.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ICSharpCode.TextEditor;      //for TextEditorControl
using ICSharpCode.TextEditor.Document; //for TextWord,TextMarker

using System.Windows.Forms; //for RichTextBox
using System.Drawing;//for Color
using Language;

namespace BralaNex.DDC
{
    /// <summary>
    /// 此class負責控制整個DDC的轉換
    /// </summary>
    public class DDC_Coder
    {
        /// <summary>
        /// Clears the message box so each coder starts with an empty log.
        /// </summary>
        public DDC_Coder(TextEditorControl TxtEditor,RichTextBox RtbMessage)
        {
            txtEditor = TxtEditor;
            rtbMessage = RtbMessage;
            rtbMessage.Text = "";
        }
        private RichTextBox rtbMessage;
        private TextEditorControl txtEditor;
        /// <summary>
        /// 輸出的DDC code
        /// </summary>
        public byte[] Code
        {
            // Every read recompiles and re-marks the document; the result is not cached.
            get
            {
                List<byte[]> functionCode = new List<byte[]>();
                int functionNb = txtEditor.Document.TotalNumberOfLines;
                TextMarker strMarker;
                int compileChar = 0;//已經編譯過的字數
                errorCnt = 0;//錯誤計數
                functions.Clear();
                listIF.Clear();
                for (int aLine = 0; aLine < functionNb; aLine++)
                {
                    List<TextWord> listTextWord = txtEditor.Document.GetLineSegment(aLine).Words;
                    // defined is handed to every line's Function_Coder and is read afterwards for
                    // a 'password' entry, so its entries carry across lines.
                    Function_Coder fun = new Function_Coder(listTextWord, rtbMessage, aLine, defined);
                    byte[] code = fun.Code;
                    if (code == null)//錯誤
                    {
                        int err = fun.ErrAt;
                        // A negative ErrAt means no word can be pointed at: the line still gives a
                        // null function but is neither counted nor underlined.
                        if (err >= 0)
                        {
                            errorCnt++;
                            // ErrAt is clamped to the last word when it runs past the end of the
                            // line, and moved back one when it lands on an empty word, so the
                            // underline covers real text.
                            if (err >= listTextWord.Count)
                                err = listTextWord.Count - 1;
                            else if (err > 0 && listTextWord[err].Word.Length==0)
                                err--;
                            strMarker = new TextMarker(compileChar + listTextWord[err].Offset, listTextWord[err].Word.Length,
                                TextMarkerType.Underlined, Color.Blue, Color.Blue);
                            txtEditor.Document.MarkerStrategy.AddMarker(strMarker);
                        }
                        // Both branches append exactly one entry, so Functions gets one item per
                        // line in line order, with null for each line that did not compile.
                        functions.Add(null);
                    }
                    else
                    {
                        //檢查if
                        if (fun.EnumIf!=EnumIF.NONE)
                        {
                            // A nesting error is underlined on the line's first word but does not
                            // raise errorCnt, and the line's code is still kept.
                            if (!CheckIf(fun.EnumIf, aLine))//檢查if結構
                            {
                                strMarker = new TextMarker(compileChar + listTextWord[0].Offset, listTextWord[0].Word.Length,
                                    TextMarkerType.Underlined, Color.Blue, Color.Blue);
                                txtEditor.Document.MarkerStrategy.AddMarker(strMarker);
                            }
                        }
                        functionCode.Add(code);
                        functions.Add(fun.DdcFunction);
                    }
                    // TotalLength includes the line delimiter, so compileChar becomes the document
                    // offset where the next line starts. With a first line 'a=b' plus CRLF
                    // (TotalLength 5), a word at line offset 2 on the second line is marked at 7.
                    compileChar += txtEditor.Document.GetLineSegment(aLine).TotalLength;
                }
                //處理password
                uint pw=0;
                password = "";
                // With no password entry, pw stays 0 and Password is the empty string; a value of
                // 7 becomes '0007'.
                if (defined.ContainsKey("password"))
                {
                    FunctionParameter fp = defined.Values[defined.IndexOfKey("password")];
                    pw = (uint)fp.IntValue;
                    password = pw.ToString().PadLeft(4, '0');
                }
                // The value is XORed with DDC_Const.passwordXor and stored big-endian in the first
                // four bytes: an XOR result of 0x12345678 gives 12 34 56 78.
                pw ^= DDC_Const.passwordXor;
                byte[] pdcode = new byte[4];
                pdcode[0] = (byte)((pw >> 24) & 0xff);
                pdcode[1] = (byte)((pw >> 16) & 0xff);
                pdcode[2] = (byte)((pw >> 8) & 0xff);
                pdcode[3] = (byte)((pw ) & 0xff);
                functionCode.Insert(0, pdcode);
                // Refresh repaints the editor so the new markers appear.
                txtEditor.Refresh();
                return DDC_Utility.listToBytes(functionCode);
            }
        }
        /// <summary>
        /// Stays -1 until Code has been read at least once.
        /// </summary>
        private int errorCnt = -1;
        public int ErrorCount
        {
            get
            {
                return errorCnt;
            }
        }
        /// <summary>
        /// 總暫存器需求數
        /// </summary>
        public int TempRegNb
        {
            // Sums the temporary-register needs of every compiled function, skipping the null
            // entries left by failed lines.
            get {
                int ret = 0;
                for (int i = 0; i < functions.Count; i++)
                {
                    if(functions[i]!= null)
                        ret += functions[i].TempNb;
                }
                return ret; 
            }
        }
        /// <summary>
        /// 定義的元件暫存陣列
        /// </summary>
        private SortedList<string, FunctionParameter> defined = new SortedList<string, FunctionParameter>();
        private List<FunctionBaseClass> functions = new List<FunctionBaseClass>();
        public List<FunctionBaseClass> Functions
        {
            get { 
                return functions;
            }
        }
        /// <summary>
        /// The value 'unknow' is seen only before the first Code read.
        /// </summary>
        private string password="unknow";
        /// <summary>
        /// 密碼，4碼數字
        /// </summary>
        public string Password
        {
            get { return password; }
        }
        /// <summary>
        /// Stack of open if blocks; each entry records whether its block has moved on to elif or
        /// else.
        /// </summary>
        private List<EnumIF> listIF = new List<EnumIF>();
        //檢查if結構是否正確
        private bool CheckIf(EnumIF enumif, int lineId)
        {
            switch (enumif)
            {
                case EnumIF.IF:
                    listIF.Add(EnumIF.IF);
                    break;
                case EnumIF.ELIF:
                    if (listIF.Count > 0)
                    {
                        if(listIF[listIF.Count-1]==EnumIF.IF || listIF[listIF.Count-1]==EnumIF.ELIF)
                        {
                            listIF[listIF.Count - 1] = EnumIF.ELIF;
                            break;
                        }
                    }
                    // ELIF and ELSE failures share the same sElseNeedIf message.
                    showMessage(LangTools.GetString("sElseNeedIf"), true, lineId);
                    return false;
                case EnumIF.ELSE:
                    if (listIF.Count > 0)
                    {
                        if (listIF[listIF.Count - 1] == EnumIF.IF || listIF[listIF.Count - 1] == EnumIF.ELIF)
                        {
                            listIF[listIF.Count - 1] = EnumIF.ELSE;
                            break;
                        }
                    }
                    showMessage(LangTools.GetString("sElseNeedIf"), true, lineId);
                    return false;
                case EnumIF.ENDIF:
                    if (listIF.Count > 0)
                    {
                        listIF.RemoveAt(listIF.Count - 1);
                        break;
                    }
                    showMessage(LangTools.GetString("sEndifNeedIf"), true, lineId);
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Replaces the last line of the message box with a coloured 'line N : message' entry,
        /// where N is lineId plus one. The last line is the text after the newline that comes
        /// before the final character.
        /// </summary>
        private void showMessage(string message, bool isError, int lineId)
        {
            //update message
            int ii = rtbMessage.Text.Substring(0,rtbMessage.Text.Length-1).LastIndexOf("\n");
            rtbMessage.SelectionStart = ii+1;
            rtbMessage.SelectionLength = rtbMessage.Text.Length - ii;
            if (isError)
                rtbMessage.SelectionColor = System.Drawing.Color.DarkRed;
            else
                rtbMessage.SelectionColor = System.Drawing.Color.DarkGreen;
            rtbMessage.SelectedText = LangTools.GetString("sLine") + (lineId + 1).ToString() + " : " + message + "\n";
        }
    }
}
