/*
 * Turns one tokenized line of a DDC script into the byte code of a function object, and writes
 * progress and errors as colored lines in a RichTextBox. The caller builds one Function_Coder per
 * line, passing the line's TextWords, its zero-based index and a shared table of definitions, then
 * reads Code, which does all the parsing. Afterwards ErrAt, EnumIf and DdcFunction give the error
 * position, the line's if/elif/else/endif role and the chosen function. A line may be blank, a
 * #define of a $name$ variable, a #password setting, a standalone function, or an output followed
 * by = and either a call name(args) or an infix expression. #define and #password write into the
 * shared table, and every FunctionParameter built here receives that table.
 */
namespace BralaNex.DDC
{
    using ICSharpCode.TextEditor.Document;
    using Language;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// One instance codes a single line. Every result, message and side effect comes from reading
    /// Code, so read Code once per instance. Each read appends more messages to the box and may add
    /// entries to the shared table.
    /// </summary>
    public class Function_Coder
    {
        /// <summary>
        /// Index of the token where parsing stopped or failed. It is -1 when nothing applies, such
        /// as a blank line or a finished definition. Trim and the error branches update it.
        /// </summary>
        private int errAt = -1;
        /// <summary>
        /// Stays NONE unless Code sets it to IF, ELIF, ELSE or ENDIF. Code never resets it, so it
        /// keeps any value set on an earlier read of the same instance.
        /// </summary>
        private EnumIF enumif = EnumIF.NONE;
        private int lineId;
        /// <summary>
        /// The function chosen while coding the line. Code clears it at the start of each read and
        /// leaves it null when the line only defines something or fails before a function is
        /// picked.
        /// </summary>
        private FunctionBaseClass ddcFunction;
        /// <summary>
        /// Caller-owned table that Code changes. Keys are variable names that begin and end with
        /// "$", plus the literal key "password". Because "password" has no "$", it can never clash
        /// with a variable name.
        /// </summary>
        private SortedList<string, FunctionParameter> defined;
        private List<TextWord> textWords;
        private RichTextBox rtbMessage;

        /// <summary>
        /// Only stores the references. No parsing happens until Code is read.
        /// </summary>
        public Function_Coder(List<TextWord> TextWords, RichTextBox rtbMsg, int LineId, SortedList<string, FunctionParameter> def)
        {
            this.textWords = TextWords;
            this.rtbMessage = rtbMsg;
            this.lineId = LineId;
            this.defined = def;
        }

        /// <summary>
        /// Valid only after Code has been read. It can hold a function even when Code returned
        /// null, because some errors are found after the function is chosen.
        /// </summary>
        public FunctionBaseClass DdcFunction
        {
            get
            {
                return this.ddcFunction;
            }
        }

// 显示错误信息
        private void showMessage(string message, string Warning)
        {
            // Assigning SelectedText inserts text at the box's current selection. Setting
            // SelectionColor first gives the inserted text that color.
            rtbMessage.SelectionColor = Color.DarkGreen;
            rtbMessage.SelectedText = LangTools.GetString("sLine") + " " + (lineId + 1).ToString() + " : " + message;
            if (!Warning.Equals(string.Empty))
            {
                rtbMessage.SelectionColor = Color.DarkMagenta;
                rtbMessage.SelectedText = " " + Warning;
            }
            rtbMessage.SelectedText = "\n";
        }
        /// <summary>
        /// Writes one whole message line, dark red for an error or dark green for a note, with the
        /// same line-number prefix as the other overload.
        /// </summary>
        private void showMessage(string message, bool isError)
        {
            if (isError)
                rtbMessage.SelectionColor = Color.DarkRed;
            else
                rtbMessage.SelectionColor = Color.DarkGreen;
            rtbMessage.SelectedText = LangTools.GetString("sLine") + " " + (lineId + 1).ToString() + " : " + message + "\n";
        }

        /// <summary>
        /// Shortcut for Trim that reports running out of tokens as an error (red) rather than a
        /// note.
        /// </summary>
        private int Trim(int offset, string ErrorMessage)
        {
            return this.Trim(offset, ErrorMessage, true);
        }

        /// <summary>
        /// Skips whitespace tokens and tokens colored as comments, starting at offset. It returns
        /// the index of the first real token, or -1 when the line ends first. On -1 it shows
        /// ErrorMessage if that is non-empty, and sets errAt to the last token index. For example,
        /// with three tokens "x", " ", "//c" and offset 1, it skips two tokens, reaches 3, reports,
        /// and returns -1 with errAt 2.
        /// </summary>
        private int Trim(int offset, string ErrorMessage, bool err)
        {
            while (offset < this.textWords.Count)
            {
                if (this.textWords[offset].IsWhiteSpace)
                {
                    offset++;
                }
                else
                {
                    // Comments are recognized only by their editor highlight color, not by their
                    // text, so a token's color decides whether it is skipped.
                    if (!this.textWords[offset].Color.Equals(DDC_Const.ColorComment))
                    {
                        break;
                    }
                    offset++;
                }
            }
            if (offset >= this.textWords.Count)
            {
                if (!ErrorMessage.Equals(string.Empty))
                {
                    this.showMessage(ErrorMessage, err);
                }
                // For an empty token list this leaves errAt at -1.
                this.errAt = this.textWords.Count - 1;
                return -1;
            }
            this.errAt = offset;
            return offset;
        }

        /// <summary>
        /// Reads three tokens as one placeholder. If the tokens at offset_ and offset_+2 are both
        /// "$", it returns the three words joined (for example "$", "a", "$" becomes "$a$").
        /// Otherwise it returns an empty string. The bounds test makes sure offset_+2 exists.
        /// </summary>
        private string isUndefined(List<TextWord> txtWords, int offset_)
        {
            return ((offset_ < (txtWords.Count - 2)) && (txtWords[offset_].Word.Equals(
                "$") && txtWords[offset_ + 2].Word.Equals("$"))) ? ((txtWords[offset_].Word + txtWords[offset_ + 1].Word) + txtWords[offset_ + 2].Word) : "";
        }

        public int ErrAt
        {
            get
            {
                return this.errAt;
            }
        }

        public EnumIF EnumIf
        {
            get
            {
                return this.enumif;
            }
        }

        /// <summary>
        /// Parses the line and returns the byte code of the chosen function, or null. Null means
        /// the line was blank, only defined a variable or the password, or had an error. Messages
        /// are written to the box and errAt is set along the way. Each read starts with a new
        /// parameter list and a cleared ddcFunction, but changes to the shared table stay.
        /// </summary>
        public byte[] Code
        {
            get
            {
                // A null token list returns null without any message.
                if (this.textWords != null)
                {
                    List<FunctionParameter> parameterList = new List<FunctionParameter>();
                    this.ddcFunction = null;
                    int offset = 0;
                    this.errAt = 0;
                    // A line holding only whitespace and comments is reported as a note, not an
                    // error, and resets errAt to -1.
                    offset = this.Trim(offset, LangTools.GetString("sBlankComment"), false);
                    if (offset < 0)
                    {
                        this.errAt = -1;
                        return null;
                    }
                    //定义变量
                    if (this.textWords[offset].Word.Equals("#") && ((offset < (this.textWords.Count - 1)) && this.textWords[offset + 1].Word.Equals("define")))
                    {
                        offset += 2;
                        offset = this.Trim(offset, LangTools.GetString("sInvalidDef"), true);
                        if (offset < 0)
                        {
                            return null;
                        }
                        string item = this.textWords[offset].Word;
                        // The name must be a single token that begins and ends with "$", such as
                        // "$speed$". A token of just "$" also passes this test.
                        if (!item.StartsWith("$") || !item.EndsWith("$"))
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sDeclareVarErr") + " : " + item, true);
                            return null;
                        }
                        offset++;
                        offset = this.Trim(offset, LangTools.GetString("sNoValidVariable"), true);
                        if (offset < 0)
                        {
                            return null;
                        }
                        if (!this.textWords[offset].Word.Equals("="))
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sSyntaxError") + ", " + LangTools.GetString("sExpectedA") + " '='", true);
                            return null;
                        }
                        offset++;
                        offset = this.Trim(offset, LangTools.GetString("sNoValidVariable"), true);
                        if (offset < 0)
                        {
                            return null;
                        }
                        // The value is parsed as a FunctionParameter against the current table, so
                        // it may refer to variables defined on earlier lines.
                        FunctionParameter parameter = new FunctionParameter(this.textWords, offset, this.defined);
                        if (parameter.Error)
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sInvalidVariable") + " : " + this.textWords[offset].Word, true);
                            return null;
                        }
                        // A name can be defined only once in the shared table. A second #define of
                        // the same name is rejected and the first value is kept.
                        if (this.defined.ContainsKey(item))
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sVariableHasDef",item), true);
                            return null;
                        }
                        this.defined.Add(item, parameter);
                        this.showMessage(LangTools.GetString("sDeclaringVariable") + " : " + item + " = " + parameter.Text, false);
                        // A successful definition produces no bytes. It returns null with errAt
                        // -1, which is also how a blank line ends, so callers must use errAt to
                        // tell success apart from an error.
                        this.errAt = -1;
                        return null;
                    }
                    //定义万能密码
                    if (this.textWords[offset].Word.Equals("#") && ((offset < (this.textWords.Count - 1)) && this.textWords[offset + 1].Word.Equals("password")))
                    {
                        offset += 2;
                        // The first Trim only steps past whitespace after "password". The second
                        // returns the same index and serves to report a missing "=".
                        offset = this.Trim(offset, LangTools.GetString("sInvalidPassword"), true);
                        if (offset < 0)
                        {
                            return null;
                        }
                        string key = "password";
                        offset = this.Trim(offset, LangTools.GetString("sNoValidPassword") + "," + LangTools.GetString("sExpectedA") + " '='", true);
                        if (offset < 0)
                        {
                            return null;
                        }
                        if (!this.textWords[offset].Word.Equals("="))
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sSyntaxError") + ", " + LangTools.GetString("sExpectedA") + " '='", true);
                            return null;
                        }
                        offset++;
                        offset = this.Trim(offset, LangTools.GetString("sNoValidPassword"), true);
                        if (offset < 0)
                        {
                            return null;
                        }
                        FunctionParameter parameter2 = new FunctionParameter(this.textWords, offset, this.defined);
                        // The password must parse without error and be either const_True or a
                        // const_UInt between 1 and 0x5f5e0ff (99,999,999) inclusive. So "= 0" and
                        // "= 100000000" are both rejected, and any other parameter type is
                        // rejected too.
                        if (parameter2.Error || (((parameter2.Type != FunctionEnum.ParameterType.const_UInt) && (parameter2.Type != FunctionEnum.ParameterType.const_True)) || ((parameter2.Type == FunctionEnum.ParameterType.const_UInt) && ((parameter2.IntValue > 0x5f5e0ffL) || (parameter2.IntValue < 1L)))))
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sPasswordRange") + this.textWords[offset].Word, true);
                            return null;
                        }
                        // The password, like a variable, can be set once per shared table.
                        if (this.defined.ContainsKey(key))
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sPasswordHasDef"), true);
                            return null;
                        }
                        this.defined.Add(key, parameter2);
                        this.showMessage(LangTools.GetString("sPassword") + " = " + parameter2.Text, false);
                        this.errAt = -1;
                        return null;
                    }
                    // A function-colored word at the start of the line is a standalone function
                    // with no output. "if" and "elif" are excluded here because they are handled
                    // below as output-like tokens with a condition.
                    if ((this.textWords[offset].Color.Equals(DDC_Const.ColorFunction) && !this.textWords[offset].Word.Equals("if")) && !this.textWords[offset].Word.Equals("elif"))
                    {
                        this.ddcFunction = DDC_Utility.getFunctionByString(this.textWords[offset].Word);
                        if (this.ddcFunction != null)
                        {
                            // A standalone function must need no parameters (MinFpNb 0). Functions
                            // that take parameters must be written after an output and "=".
                            if (this.ddcFunction.MinFpNb != 0)
                            {
                                this.errAt = offset;
                                this.showMessage(LangTools.GetString("SFunNeedOut", this.ddcFunction.Title), true);
                                return null;
                            }
                            // "else" and "endif" set the block role, and nothing but whitespace or
                            // comments may follow them on the line.
                            if ((this.ddcFunction is Func_else) || (this.ddcFunction is Func_endif))
                            {
                                if (this.ddcFunction is Func_else)
                                {
                                    this.enumif = EnumIF.ELSE;
                                }
                                else
                                {
                                    this.enumif = EnumIF.ENDIF;
                                }
                                if (this.textWords.Count > (offset + 1))
                                {
                                    for (int j = offset + 1; j < this.textWords.Count; j++)
                                    {
                                        if (!this.textWords[j].IsWhiteSpace && !this.textWords[j].Color.Equals(DDC_Const.ColorComment))
                                        {
                                            this.errAt = offset;
                                            this.showMessage(LangTools.GetString("sNoVarAfterEndif"), true);
                                            return null;
                                        }
                                    }
                                }
                            }
                            this.showMessage(this.ddcFunction.Title, false);
                            // Only standalone functions return bytes without calling Init, and
                            // they do not set the function's Line.
                            return this.ddcFunction.Bytes;
                        }
                        this.errAt = offset;
                        this.showMessage(LangTools.GetString("sUnrecognizedFunction") + " : " + this.textWords[offset].Word, true);
                        return null;
                    }
                    // Anything else is parsed as the output (the assignment target), or as an
                    // if/elif token whose IsIf is set. The parameter's Offset points past what it
                    // consumed.
                    FunctionParameter out_put = new FunctionParameter(this.textWords, offset, this.defined);
                    if (out_put.Error)
                    {
                        // Errors are reported in this order of preference: an undefined variable
                        // name, then the parameter's own message, then a generic unknown-parameter
                        // message.
                        this.errAt = out_put.Offset;
                        if (out_put.ErrDef != null)
                        {
                            this.showMessage(LangTools.GetString("sUndefinedVariable") + " : " + out_put.ErrDef, true);
                        }
                        else if (out_put.ErrMessage != null)
                        {
                            this.showMessage(out_put.ErrMessage, true);
                        }
                        else
                        {
                            this.showMessage(LangTools.GetString("sUnknowParameter") + " : " + this.textWords[offset].Word, true);
                        }
                        return null;
                    }
                    offset = out_put.Offset;
                    // The output must be writable. A readonly parameter on the left of "=" is
                    // rejected.
                    if (out_put.IsReadonly)
                    {
                        this.errAt = offset;
                        this.showMessage(LangTools.GetString("sOutputCantReadonly") + " : " + out_put.Text, true);
                        return null;
                    }
                    offset = this.Trim(offset, LangTools.GetString("sNoValidFunction"));
                    if (offset < 0)
                    {
                        return null;
                    }
                    // Plain outputs must be followed by "=". For if/elif the condition follows
                    // directly, with no "=".
                    if (!out_put.IsIf)
                    {
                        if (!this.textWords[offset].Word.Equals("="))
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sSyntaxError") + ", " + LangTools.GetString("sExpectedA") + " '='", true);
                            return null;
                        }
                        offset++;
                    }
                    else if (out_put.Text == "if")
                    {
                        this.enumif = EnumIF.IF;
                    }
                    else
                    {
                        this.enumif = EnumIF.ELIF;
                    }
                    offset = this.Trim(offset, LangTools.GetString("sNoValidFunction"));
                    if (offset < 0)
                    {
                        return null;
                    }
                    // A function-colored word after "=" starts the call form name(args). A
                    // function-colored "-" is left to the infix branch so that it can act as
                    // subtraction.
                    if (this.textWords[offset].Color.Equals(DDC_Const.ColorFunction) && !this.textWords[offset].Word.Equals("-"))
                    {
                        this.ddcFunction = DDC_Utility.getFunctionByString(this.textWords[offset].Word);
                        if (this.ddcFunction != null)
                        {
                            // In call form the function must take at least one parameter (MinFpNb
                            // not 0).
                            if (this.ddcFunction.MinFpNb == 0)
                            {
                                this.errAt = offset;
                                this.showMessage(LangTools.GetString("sFunctionNoOutput", this.ddcFunction.Title), true);
                                return null;
                            }
                            // A function whose Title differs from its Name is rejected in call
                            // form. The message asks for a parameter before the operation, so such
                            // functions have to appear between operands instead.
                            if (!this.ddcFunction.Title.Equals(this.ddcFunction.Name))
                            {
                                this.errAt = offset;
                                this.showMessage(LangTools.GetString("sNeedParameterBeforeOperation", this.ddcFunction.Title), true);
                                return null;
                            }
                        }
                        else
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sUnrecognizedFunction") + " : " + this.textWords[offset].Word, true);
                            return null;
                        }
                        offset++;
                        offset = this.Trim(offset, LangTools.GetString("sSyntaxError") + ", " + LangTools.GetString("sExpectedA") + " '('");
                        if (offset < 0)
                        {
                            return null;
                        }
                        if (this.textWords[offset].Word != "(")
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sSyntaxError") + ", " + LangTools.GetString("sExpectedA") + " '('", true);
                            return null;
                        }
                        offset++;
                        // A line that ends right after "(" is reported as a missing ")" before any
                        // arguments are read.
                        if (offset >= this.textWords.Count)
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sSyntaxError") + ", " + LangTools.GetString("sExpectedA") + " ')'", true);
                            return null;
                        }
                        // flag is true while no argument has been read since "(" or the last ",".
                        // Each empty slot becomes a const_Null parameter. For example, f(a,,b)
                        // gives [a, Null, b], f() gives [Null], and f(,a) gives [Null, a].
                        bool flag = true;
                        while ((offset >= 0) && (offset < this.textWords.Count))
                        {
                            // If the line ends inside the brackets, Trim reports the missing
                            // bracket and returns -1. The break then leaves the loop and Code
                            // returns null.
                            offset = this.Trim(offset, LangTools.GetString("sSyntaxErrNeedBrackets"));
                            if (offset < 0)
                            {
                                break;
                            }
                            FunctionParameter item = new FunctionParameter(this.textWords, offset, this.defined);
                            // A token that parses as a parameter is taken as the next argument.
                            // Only tokens that fail to parse are checked for "," or ")".
                            if ((item != null) && !item.Error)
                            {
                                flag = false;
                                parameterList.Add(item);
                                offset = item.Offset;
                            }
                            else
                            {
                                if (this.textWords[offset].Word == ",")
                                {
                                    if (flag)
                                    {
                                        parameterList.Add(new FunctionParameter(FunctionEnum.ParameterType.const_Null));
                                    }
                                    offset++;
                                    flag = true;
                                    continue;
                                }
                                if (this.textWords[offset].Word == ")")
                                {
                                    if (flag)
                                    {
                                        parameterList.Add(new FunctionParameter(FunctionEnum.ParameterType.const_Null));
                                    }
                                    offset++;
                                    // After ")" only whitespace or comments may remain. Trim with
                                    // an empty message returns -1 quietly in that case, and any
                                    // index it returns means extra tokens follow.
                                    offset = this.Trim(offset, "");
                                    if (offset > 0)
                                    {
                                        this.errAt = offset;
                                        this.showMessage(LangTools.GetString("sSyntaxErrForBrackets") + " : " + this.textWords[offset].Word, true);
                                        return null;
                                    }
                                    // Init receives the output and all arguments, including Null
                                    // placeholders, before the argument count is checked.
                                    this.ddcFunction.Init(out_put, parameterList);
                                    string instructions = "";
                                    // A count outside MinFpNb..MaxFpNb is shown only as a magenta
                                    // warning after the function text. The bytes are still
                                    // returned. When the count fits, the function's own
                                    // ParameterSuggestion is shown in the warning slot instead.
                                    if (parameterList.Count < this.ddcFunction.MinFpNb)
                                    {
                                        instructions = "(" + LangTools.GetString("sTooFewParameters") + " : " + this.ddcFunction.MinFpNb + ")";
                                    }
                                    else if (parameterList.Count > this.ddcFunction.MaxFpNb)
                                    {
                                        instructions = "(" + LangTools.GetString("sTooManyParameters") + " : " + this.ddcFunction.MaxFpNb + ")";
                                    }
                                    else
                                    {
                                        instructions = this.ddcFunction.ParameterSuggestion();
                                    }
                                    this.showMessage(this.ddcFunction.Text, instructions);
                                    // Line records the zero-based line index on the function
                                    // before its bytes are read.
                                    this.ddcFunction.Line = this.lineId;
                                    return this.ddcFunction.Bytes;
                                }
                                // A failing token that is neither "," nor ")" ends coding, and the
                                // error is reported in the same order as for the output.
                                this.errAt = item.Offset;
                                if (item.ErrDef != null)
                                {
                                    this.showMessage(LangTools.GetString("sUndefinedVariable") + " : " + item.ErrDef, true);
                                }
                                else if (item.ErrMessage != null)
                                {
                                    this.showMessage(item.ErrMessage, true);
                                }
                                else
                                {
                                    this.showMessage(LangTools.GetString("sUnknowParameter") + " : " + this.textWords[offset].Word, true);
                                }
                                return null;
                            }
                        }
                        // Reached when the loop ends without a closing bracket. If Trim already
                        // reported the end of the line, offset is -1, this test fails, and no
                        // second message is shown.
                        if (offset >= this.textWords.Count)
                        {
                            this.errAt = offset;
                            this.showMessage(LangTools.GetString("sSyntaxErrNeedBrackets"), true);
                        }
                        return null;
                    }
                    else
                    {
                        // Infix form. The loop reads an operand, then an operator, and repeats
                        // until only whitespace or comments remain. The first operator picks the
                        // function, and the operands are collected in order.
                        while (offset < this.textWords.Count)
                        {
                            FunctionParameter item = new FunctionParameter(this.textWords, offset, this.defined);
                            // errAt follows the end of each operand, so on failure it points at
                            // the token where parsing stopped.
                            this.errAt = item.Offset;
                            if ((item == null) || item.Error)
                            {
                                if (item.ErrDef != null)
                                {
                                    this.showMessage(LangTools.GetString("sUndefinedVariable") + " : " + item.ErrDef, true);
                                }
                                else if (item.ErrMessage != null)
                                {
                                    this.showMessage(item.ErrMessage, true);
                                }
                                else if (this.textWords[offset].Word != ";")
                                {
                                    this.showMessage(LangTools.GetString("sUnknowParameter") + " : " + this.textWords[offset].Word, true);
                                }
                                // A ";" token where an operand was expected is not reported.
                                // Parsing continues from item.Offset without adding a parameter.
                                if (this.textWords[offset].Word != ";")
                                {
                                    return null;
                                }
                            }
                            else
                            {
                                parameterList.Add(item);
                            }
                            offset = item.Offset;
                            offset = this.Trim(offset, "");
                            if (offset < 0)
                            {
                                // If the line ends and no operator was seen, the line is a plain
                                // copy. For example, "x = y" becomes Func_put with the single
                                // parameter y.
                                if (this.ddcFunction == null)
                                {
                                    this.ddcFunction = new Func_put();
                                }
                                break;
                            }
                            // Tokens that match no case leave offset unchanged, so the next pass
                            // tries to read them as an operand.
                            switch (this.textWords[offset].Word)
                            {
                                // These operators allow one operation per line. A second operator
                                // of any kind after them is rejected, so "a - b - c" fails.
                                case "-":
                                case "*":
                                case "/":
                                case "%":
                                case "^":
                                    if (this.ddcFunction != null)
                                    {
                                        this.showMessage(LangTools.GetString("sOnlySupportTheSameOperation"), true);
                                        return null;
                                    }
                                    if (this.textWords[offset].Word == "-")
                                    {
                                        this.ddcFunction = new Func_sub();
                                    }
                                    else if (this.textWords[offset].Word == "*")
                                    {
                                        this.ddcFunction = new Func_multi();
                                    }
                                    else if (this.textWords[offset].Word == "^")
                                    {
                                        this.ddcFunction = new Func_xor();
                                    }
                                    else if (this.textWords[offset].Word == "%")
                                    {
                                        this.ddcFunction = new Func_mod();
                                    }
                                    else
                                    {
                                        this.ddcFunction = new Func_div();
                                    }
                                    offset++;
                                    break;

                                // Comparisons and shifts are read from one or two tokens. ">"
                                // followed by ">" is a right shift, ">" followed by "=" is >=, and
                                // a lone ">" is greater-than; "<" works the same way. "=" must be
                                // followed by "=" to mean equality. Each takes the place of a
                                // single operation, like the operators above.
                                case ">":
                                case "<":
                                case "=":
                                    if (this.ddcFunction != null)
                                    {
                                        this.showMessage(LangTools.GetString("sOnlySupportTheSameOperation"), true);
                                        return null;
                                    }
                                    if (this.textWords[offset].Word == ">")
                                    {
                                        if ((offset < (this.textWords.Count - 1)) && (this.textWords[offset + 1].Word == ">"))
                                        {
                                            this.ddcFunction = new Func_shiftr();
                                            offset += 2;
                                        }
                                        else if ((offset < (this.textWords.Count - 1)) && (this.textWords[offset + 1].Word == "="))
                                        {
                                            this.ddcFunction = new Func_ge();
                                            offset += 2;
                                        }
                                        else
                                        {
                                            this.ddcFunction = new Func_gn();
                                            offset++;
                                        }
                                    }
                                    else if (this.textWords[offset].Word == "<")
                                    {
                                        if ((offset < (this.textWords.Count - 1)) && (this.textWords[offset + 1].Word == "<"))
                                        {
                                            this.ddcFunction = new Func_shiftl();
                                            offset += 2;
                                        }
                                        else if ((offset < (this.textWords.Count - 1)) && (this.textWords[offset + 1].Word == "="))
                                        {
                                            this.ddcFunction = new Func_le();
                                            offset += 2;
                                        }
                                        else
                                        {
                                            this.ddcFunction = new Func_ln();
                                            offset++;
                                        }
                                    }
                                    else if ((offset < (this.textWords.Count - 1)) && (this.textWords[offset + 1].Word == "="))
                                    {
                                        this.ddcFunction = new Func_equ();
                                        offset += 2;
                                    }
                                    else
                                    {
                                        this.showMessage(LangTools.GetString("sSyntaxError") + ", " + LangTools.GetString("sExpectedA") + " '='", true);
                                        return null;
                                    }
                                    break;
                                // "+", "|" and "&" may repeat. A further operator is accepted only
                                // when the function already chosen has a Title equal to that
                                // operator's word. In that case no new function is made and its
                                // operands are just added to the same list.
                                case "&":
                                case "|":
                                case "+":
                                    if ((this.ddcFunction != null) && !this.ddcFunction.Title.Equals(this.textWords[offset].Word))
                                    {
                                        this.showMessage(LangTools.GetString("sOnlySupportTheSameOperation"), true);
                                        return null;
                                    }
                                    if (this.ddcFunction == null)
                                    {
                                        if (this.textWords[offset].Word == "+")
                                        {
                                            this.ddcFunction = new Func_add();
                                        }
                                        else if (this.textWords[offset].Word == "|")
                                        {
                                            this.ddcFunction = new Func_or();
                                        }
                                        else if (this.textWords[offset].Word == "&")
                                        {
                                            this.ddcFunction = new Func_and();
                                        }
                                    }
                                    offset++;
                                    break;
                            }
                        }
                    }
                    // The chosen function gets the output and every operand. Then the count check
                    // and the warning-or-suggestion message work as in the call form, and the
                    // bytes are returned.
                    if (this.ddcFunction != null)
                    {
                        this.ddcFunction.Init(out_put, parameterList);
                        string instructions = "";
                        if (parameterList.Count < this.ddcFunction.MinFpNb)
                        {
                            instructions = "(" + LangTools.GetString("sTooFewParameters") + " : " + this.ddcFunction.MinFpNb + ")";
                        }
                        else if (parameterList.Count > this.ddcFunction.MaxFpNb)
                        {
                            instructions = "(" + LangTools.GetString("sTooManyParameters") + " : " + this.ddcFunction.MaxFpNb + ")";
                        }
                        else
                        {
                            instructions = this.ddcFunction.ParameterSuggestion();
                        }
                        this.showMessage(this.ddcFunction.Text, instructions);
                        this.ddcFunction.Line = this.lineId;
                        return this.ddcFunction.Bytes;
                    }
                    // Reached when the infix loop ends with no function chosen. The message is the
                    // fixed text "Null", shown as an error, and Code returns null.
                    this.showMessage("Null", true);
                }
                return null;
            }
        }
    }
}
