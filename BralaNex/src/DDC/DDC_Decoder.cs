/*
 * Turns a compiled DDC byte array back into editable source text and writes it into a
 * TextEditorControl, reporting progress and decoding errors in a RichTextBox. The constructor
 * stores the controls, clears both, and reports either the code length or a missing array; Decode
 * must then be called to fill the editor. Decode reads a password word, then one function record
 * after another. It resolves each code byte through DDC_Utility.getFunctionByCode and each
 * parameter through FunctionParameter. The listIF stack, shared by the Check methods and ifTAB,
 * tracks open if blocks so that each emitted line is tab-indented by its nesting depth.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using BralaNex.Project;
using Language;

namespace BralaNex.DDC
{
    public class DDC_Decoder
    {
        /// <summary>
        /// Stack of open if blocks, with the innermost at the end; each entry records whether that
        /// block's latest branch was an if, an elif or an else. Its Count is the nesting depth that
        /// ifTAB turns into tabs.
        /// </summary>
        private List<EnumIF> listIF = new List<EnumIF>();
        private RichTextBox rtbMessage;
        private TextEditorControl txtEditor;
        private byte[] DDC_Code;
        /// <summary>
        /// Offset of the 4-byte password; Decode does not read the bytes before it.
        /// </summary>
        private const int DDC_Start = (5 + 1 + 1);

        /// <summary>
        /// Appends one line to the message box, dark red for errors and dark green otherwise;
        /// assigning SelectedText inserts the text in the colour just set.
        /// </summary>
        private void showMessage(string message, bool isError)
        {
            if (isError)
            {
                this.rtbMessage.SelectionColor = Color.DarkRed;
            }
            else if (!isError)
            {
                this.rtbMessage.SelectionColor = Color.DarkGreen;
            }
            this.rtbMessage.SelectedText = message + "\n";
        }

        public DDC_Decoder(TextEditorControl TxtEditor, byte[] bCode, RichTextBox RtbMessage)
        {
            this.txtEditor = TxtEditor;
            this.rtbMessage = RtbMessage;
            this.DDC_Code = bCode;
            this.rtbMessage.Text = "";
            // The editor is set to a single space rather than to empty text, and Decode likewise
            // writes a space when nothing decodes.
            this.replaceEditor(" "); //clear text editer
            if (DDC_Code == null)
            {
                showMessage(LangTools.GetString("sBlankDDC"), true);
                return;
            }
            showMessage(LangTools.GetString("sCodeLength") + "[" + DDC_Code.Length.ToString() + "]", false);
        }

        /// <summary>
        /// Called for a line whose output parameter is an if condition. The text "if" opens a new
        /// block. Any other text is taken as an elif and is accepted only when the innermost block
        /// is still in its if or elif branch, which is then marked ELIF. Otherwise the byte at
        /// offset is reported, and the false result stops decoding.
        /// </summary>
        private bool CheckIf(string txt, int offset)
        {
            if (txt.Equals("if"))
            {
                this.listIF.Add(EnumIF.IF);
                return true;
            }
            if ((this.listIF.Count > 0) && ((this.listIF[this.listIF.Count - 1] == EnumIF.IF) || (this.listIF[this.listIF.Count - 1] == EnumIF.ELIF)))
            {
                this.listIF[this.listIF.Count - 1] = EnumIF.ELIF;
                return true;
            }
            showMessage(("Byte[" + offset.ToString() + "] = 0x" + DDC_Code[offset].ToString("X").PadLeft(2, '0') + " \"elif\" " + LangTools.GetString("sPositionError")), true);
            return false;
        }

        /// <summary>
        /// An else is allowed only after an if or elif branch of the innermost block. A second else
        /// in the same block is rejected because the top entry is then ELSE.
        /// </summary>
        private bool CheckElse(int offset)
        {
            if ((this.listIF.Count > 0) && ((this.listIF[this.listIF.Count - 1] == EnumIF.IF) || (this.listIF[this.listIF.Count - 1] == EnumIF.ELIF)))
            {
                this.listIF[this.listIF.Count - 1] = EnumIF.ELSE;
                return true;
            }
            showMessage(("Byte[" + offset.ToString() + "] = 0x" + DDC_Code[offset].ToString("X").PadLeft(2, '0') + " \"else\" " + LangTools.GetString("sPositionError")), true);
            return false;
        }

        /// <summary>
        /// Pops the innermost block whatever its state; an endif with no open block is an error.
        /// </summary>
        private bool CheckEndif(int offset)
        {
            if (this.listIF.Count > 0)
            {
                this.listIF.RemoveAt(this.listIF.Count - 1);
                return true;
            }
            showMessage(("Byte[" + offset.ToString() + "] = 0x" + DDC_Code[offset].ToString("X").PadLeft(2, '0') + " \"endif\" " + LangTools.GetString("sPositionError")), true);
            return false;
        }

        /// <summary>
        /// Returns one tab per open block, or one fewer when tabShift is false, so that if, elif
        /// and else lines sit at their enclosing depth. Example: inside one if (Count 1), a body
        /// line gets one tab and the else line gets none. A count of -1 yields an empty string,
        /// since the loop does not run.
        /// </summary>
        private string ifTAB(bool tabShift)
        {
            int cnt = this.listIF.Count;
            if (!tabShift)
            {
                cnt--;
            }
            if (cnt == 0)
            {
                return "";
            }
            string text = "";
            for (int i = 0; i < cnt; i++)
            {
                text = text + "\t";
            }
            return text;
        }

        private void replaceEditor(string Text)
        {
            this.txtEditor.Text = Text;
        }

        public void Decode()
        {
            string text = ""; //decoded text
            int offset = DDC_Start;

            //for bytes less than password(4bytes), return it.
            if (DDC_Code == null || DDC_Code.Length < (offset + 3 + 1))
                return;

            // The password is read big-endian from bytes 7 to 10 and XORed with
            // DDC_Const.passwordXor. A result of 0, or one above 99999999 (more than eight decimal
            // digits), emits no #password line.
            uint password = 0;
            password += ((uint)DDC_Code[offset]) << 24;
            password += ((uint)DDC_Code[offset + 1]) << 16;
            password += ((uint)DDC_Code[offset + 2]) << 8;
            password += (uint)DDC_Code[offset + 3];
            password = password ^ DDC_Const.passwordXor;

            if (!(password == 0) && (password <= 99999999))
                text += "#password = " + password.ToString() + "\n";

            offset += 4;
            bool isIndent;
            FunctionBaseClass functionBase;
            FunctionParameter functionParameter;
            List<FunctionParameter> functionInFpList;

            // Each pass decodes one function record, and a 0xFF byte or the end of the array ends
            // the program. A code byte that getFunctionByCode does not resolve is skipped and
            // produces no output.
            while ((offset < DDC_Code.Length) && (DDC_Code[offset] != 0xFF))
            {
                isIndent = true;
                functionBase = DDC_Utility.getFunctionByCode(DDC_Code[offset++]);
                if (functionBase != null)
                {
                    //Init with no parameter.
                    if (functionBase.MinFpNb == 0)
                    {
                        // A function with no parameters must be followed directly by a const_End
                        // byte; reaching the end of the array first is also an error.
                        if (offset >= DDC_Code.Length)
                        {
                            showMessage("Byte[" + offset.ToString() + "], " + LangTools.GetString("sExpectedA") + " const_End", true);
                            return;
                        }
                        if (DDC_Code[offset] != (byte)FunctionEnum.ParameterType.const_End)
                        {
                            showMessage("Byte[" + offset.ToString() + "] = 0x" + DDC_Code[offset].ToString("X").PadLeft(2, '0') +
                                ", " + LangTools.GetString("sExpectedA") + " const_End", true);
                            return;
                        }

                        // else and endif take no parameters, so the if-stack is updated here. The
                        // else line is drawn one level out. endif keeps isIndent, but it has
                        // already popped its block, so it lines up with its if.
                        if (functionBase is Func_else)
                        {
                            isIndent = false;
                            if (!CheckElse(offset)) return;
                        }
                        else if (functionBase is Func_endif)
                        {
                            if (!CheckEndif(offset)) return;
                        }

                        ++offset;
                    }
                    else
                    {//Decode the function output parameter.
                        // The first parameter is the function's output; its Offset is where the
                        // next parameter starts.
                        functionParameter = new FunctionParameter(DDC_Code, offset);
                        if (functionParameter.Error)
                        {
                            showMessage("Byte[" + offset.ToString() + "] = 0x" + DDC_Code[offset].ToString("X").PadLeft(2, '0') + LangTools.GetString("sDecodeFailure") +
                                " : " + LangTools.GetString("sFunctionOUT"), true);
                            return;
                        }
                        // An if or elif condition is carried in the output parameter, and the line
                        // is drawn one level out, at the depth of its own block.
                        if (functionParameter.IsIf)
                        {
                            isIndent = false;
                            if (!CheckIf(functionParameter.Text, offset)) return;
                        }
                        offset = functionParameter.Offset;

                        //Decode the function input parameter.
                        functionInFpList = new List<FunctionParameter>();
                        // Input parameters are read until one of type const_End. Only the first
                        // MaxFpNb are kept, including the const_End entry when there is room, but
                        // all are consumed so that offset stays aligned. Example: with MaxFpNb 2
                        // and three inputs before const_End, the list holds the first two, while
                        // the third input and the end marker are read and dropped.
                        while (offset < DDC_Code.Length)
                        {
                            FunctionParameter fp = new FunctionParameter(DDC_Code, offset);
                            if (fp.Error)
                            {
                                showMessage("Byte[" + offset.ToString() + "] = 0x" + DDC_Code[offset].ToString("X").PadLeft(2, '0') + LangTools.GetString("sDecodeFailure") + " : " + LangTools.GetString("sFunctionIN"), true);
                                return;
                            }

                            offset = fp.Offset; //next start point.
                            if (functionInFpList.Count < functionBase.MaxFpNb)
                            {
                                functionInFpList.Add(fp);
                            }
                            if (fp.Type == FunctionEnum.ParameterType.const_End) break;
                        }

                        // Init receives the output and the kept inputs, and Text is read right
                        // after it to form the line.
                        functionBase.Init(functionParameter, functionInFpList);
                    }

                    text += (ifTAB(isIndent) + functionBase.Text + "\n");
                }
            }
            // Whatever follows the last record, from the current offset, goes to
            // DDC_CommentDecoder together with the text minus its trailing newlines. When that
            // decoder finds comments, its Text replaces the plain decoded text.
            DDC_CommentDecoder com = new DDC_CommentDecoder(DDC_Code, offset, text.TrimEnd('\n'));

            if (!com.HadComment)
            {
                replaceEditor(text == "" ? " " : text);
            }
            else
            {
                replaceEditor(com.Text);
            }
            // Clearing the undo stack keeps undo from reverting the editor to its content from
            // before decoding.
            this.txtEditor.Document.UndoStack.ClearAll();
            this.txtEditor.Refresh();
        }
    }
}
