/*
 * Rebuilds the text of a DDC editor with normalized spacing and with tab indentation for if
 * blocks. The Text getter walks every line of the editor document. For each line, lineText
 * rebuilds the text from the highlighter's TextWords, recognizing if, elif, else and endif only in
 * words coloured DDC_Const.ColorFunction. It then updates the listIF stack through CheckIf and
 * prefixes tabs from ifTAB. The stack is cleared at the start of each Text read, so every read
 * starts at depth zero.
 */
using BralaNex.Project;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using System;
using System.Collections.Generic;

namespace BralaNex.DDC
{
    public class DDC_Indent
    {
        /// <summary>
        /// Open if blocks, innermost last; its Count is the indent depth.
        /// </summary>
        private List<EnumIF> listIF = new List<EnumIF>();
        private TextEditorControl txtEditor;

        public DDC_Indent(TextEditorControl ddcEditer)
        {
            this.txtEditor = ddcEditer;
        }

        /// <summary>
        /// Updates the block stack for one line's keyword: elif and else need an innermost block in
        /// if or elif state, and endif needs any open block. When a rule is broken it returns false
        /// and leaves the stack unchanged; NONE changes nothing.
        /// </summary>
        private bool CheckIf(EnumIF enumif)
        {
            switch (enumif)
            {
                case EnumIF.IF:
                    this.listIF.Add(EnumIF.IF);
                    break;

                case EnumIF.ELIF:
                    if ((this.listIF.Count > 0) && ((this.listIF[this.listIF.Count - 1] == EnumIF.IF) || (this.listIF[this.listIF.Count - 1] == EnumIF.ELIF)))
                    {
                        this.listIF[this.listIF.Count - 1] = EnumIF.ELIF;
                    }
                    else
                    {
                        return false;
                    }
                    break;

                case EnumIF.ELSE:
                    if ((this.listIF.Count > 0) && ((this.listIF[this.listIF.Count - 1] == EnumIF.IF) || (this.listIF[this.listIF.Count - 1] == EnumIF.ELIF)))
                    {
                        this.listIF[this.listIF.Count - 1] = EnumIF.ELSE;
                    }
                    else
                    {
                        return false;
                    }
                    break;

                case EnumIF.ENDIF:
                    if (this.listIF.Count <= 0)
                    {
                        return false;
                    }
                    this.listIF.RemoveAt(this.listIF.Count - 1);
                    break;

                default:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// One tab per open block, or one fewer for lines that open or switch a branch; a count of
        /// zero or less gives no tabs.
        /// </summary>
        private string ifTAB(bool tabShift)
        {
            int num = this.listIF.Count;
            if (!tabShift)
            {
                num--;
            }
            if (num == 0)
            {
                return "";
            }
            string str = "";
            for (int i = 0; i < num; i++)
            {
                str = str + "\t";
            }
            return str;
        }

        /// <summary>
        /// Whitespace words outside comments are dropped and spaces are re-inserted by rule, so the
        /// original spacing of code is discarded. Each whitespace word after a comment-coloured
        /// word becomes one space, which keeps comment text spaced.
        /// </summary>
        private string lineText(List<TextWord> TextWords)
        {
            EnumIF none = EnumIF.NONE;
            string str2 = "";
            bool flag = false;
            for (int i = 0; i < TextWords.Count; i++)
            {
                if (!TextWords[i].IsWhiteSpace)
                {
                    if (TextWords[i].Color == DDC_Const.ColorFunction)
                    {
                        if (TextWords[i].Word.Equals("if"))
                        {
                            none = EnumIF.IF;
                        }
                        else if (TextWords[i].Word.Equals("elif"))
                        {
                            none = EnumIF.ELIF;
                        }
                        else if (TextWords[i].Word.Equals("endif"))
                        {
                            none = EnumIF.ENDIF;
                        }
                        else if (TextWords[i].Word.Equals("else"))
                        {
                            none = EnumIF.ELSE;
                        }
                    }
                    str2 = str2 + TextWords[i].Word;
                    flag = TextWords[i].Color == DDC_Const.ColorComment;
                    // A space follows a non-comment word unless any of these hold: it is the last
                    // word, the next word is "(", ",", "." or "$", or the word is !, ~, @, #, . or
                    // $. The same holds for a unary minus, meaning a "-" directly followed by a
                    // non-space word and standing at the start, after a space, or after a word not
                    // starting with a letter or digit.
                    if (!(flag || ((i >= (TextWords.Count - 1)) || TextWords[i + 1].Word.Equals("(") || TextWords[i + 1].Word.Equals(",") || (TextWords[i].Word.Equals("-") && !TextWords[i + 1].IsWhiteSpace && (i == 0 || TextWords[i - 1].IsWhiteSpace || !char.IsLetterOrDigit(TextWords[i - 1].Word[0]))) || (TextWords[i].Word.Equals("!") || (TextWords[i].Word.Equals("~") || (TextWords[i].Word.Equals("@") || (TextWords[i].Word.Equals("#") || (TextWords[i + 1].Word.Equals(".") || (TextWords[i].Word.Equals(".") || (TextWords[i + 1].Word.Equals("$") || TextWords[i].Word.Equals("$")))))))))))
                    {
                        string str = TextWords[i].Word + TextWords[i + 1].Word;
                        // Two-character operators that the highlighter splits into separate words
                        // stay joined. Example: the words x, =, =, 1 give "x ", then "x =" with no
                        // space before the second "=", and finally "x == 1".
                        if (!((str.Equals("==") || str.Equals(">=")) || (str.Equals("<=") || (str.Equals(">>") || str.Equals("<<")))))
                        {
                            str2 = str2 + " ";
                        }
                    }
                }
                else if (flag)
                {
                    str2 = str2 + " ";
                }
            }
            // The stack is updated before the indent is computed, so an endif line is already one
            // level out, and tabShift false pulls if, elif and else lines one level out too.
            // Example: an if at depth 0 pushes the count to 1 and gets 0 tabs, while its body
            // lines get 1.
            this.CheckIf(none);
            bool tabShift = (none == EnumIF.NONE) || (none == EnumIF.ENDIF);
            return (this.ifTAB(tabShift) + str2 + "\n");
        }

        public string Text
        {
            get
            {
                this.listIF.Clear();
                int totalNumberOfLines = this.txtEditor.Document.TotalNumberOfLines;
                string str = "";
                for (int i = 0; i < totalNumberOfLines; i++)
                {
                    LineSegment lineSegment = this.txtEditor.Document.GetLineSegment(i);
                    List<TextWord> words = lineSegment.Words;
                    // A line with null words is skipped, as is an empty last line, so the result
                    // gains no extra trailing newline.
                    if (words != null && (words.Count > 0 || i < totalNumberOfLines - 1))
                    {
                        str = str + this.lineText(words);
                    }
                }
                return str;
            }
        }
    }
}
