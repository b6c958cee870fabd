/*
 * Gathers the comments of the document shown in a text editor and packs them into one byte frame.
 * Code walks every line. CommentText pulls out the comment-coloured text of a line and reports
 * whether other words stand before or after it. CommentCode turns that text into a record prefixed
 * with a 16-bit line id whose top two bits carry those two flags. The records follow a 0xFF 0xFF
 * header and are joined end to end.
 */
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace BralaNex.DDC
{
    public class DDC_Comment
    {
        /// <summary>
        /// Editor whose document and syntax colours are read on each Code call; the constructor
        /// sets it once.
        /// </summary>
        TextEditorControl txtEditor;
        
        public DDC_Comment(TextEditorControl ddcEditer)
        {
            txtEditor = ddcEditer;
           
        }

        /// <summary>
        /// Colour decides each word's role: before the first comment-coloured word, any other
        /// non-blank word sets hadCode, and after it such a word sets tailCode. A define-coloured
        /// word turns on copying of every later non-blank word, whatever its colour, so that line
        /// comes back with "//" prepended and both flags cleared. Whitespace becomes one space only
        /// once copying has begun, and Trim removes the outer spaces.
        /// </summary>
        string CommentText(List<TextWord> TextWords, out bool hadCode, out bool tailCode)
        {
            string retStr = "";
            bool getCommentSign = false;
            bool getDefine = false;
            hadCode = false;
            tailCode = false;

            for (int i = 0; i < TextWords.Count; i++)
            {
                if (!TextWords[i].IsWhiteSpace)
                {
                    getDefine |= (TextWords[i].Color == DDC_Const.ColorDefine);
                    if (!getCommentSign)
                    {
                        hadCode |= (TextWords[i].Color != DDC_Const.ColorComment);
                    }
                    else
                    {
                        tailCode |= (TextWords[i].Color != DDC_Const.ColorComment);
                    }
                    getCommentSign |= (TextWords[i].Color == DDC_Const.ColorComment);
                    if ((getCommentSign && (TextWords[i].Color == DDC_Const.ColorComment)) || getDefine)
                    {
                        retStr += TextWords[i].Word;
                    }
                }
                else if(getCommentSign || getDefine)
                {
                    retStr += " ";
                }
            }
            if (getDefine)
            {
                hadCode = false;
                tailCode = false;
                retStr = "//" + retStr;
            }
            retStr = retStr.Trim();
            return(retStr);
        }

        /// <summary>
        /// Record layout is two bytes of line id in BitConverter's machine byte order, then the
        /// UTF-8 text, then one byte that stays zero. For example, id 5 with code before the
        /// comment becomes 0x8005, stored as 05 80 on a little-endian machine.
        /// </summary>
        byte[] CommentCode(string comment, UInt16 LineId, bool hadCode, bool tailCode)
        {
            byte[] FrameContent = Encoding.UTF8.GetBytes(comment);
            if (hadCode)
            {
                LineId |= 0x8000;
            }
            if (tailCode)
            {
                LineId |= 0x4000;
            }
            byte[] buffer1 = new byte[FrameContent.Length + 3];
            BitConverter.GetBytes(LineId).CopyTo(buffer1, 0);
            FrameContent.CopyTo(buffer1, 2);
            
            return (buffer1);
        }

        public byte[] Code
        {
            get
            {
                
                int LineNb = txtEditor.Document.TotalNumberOfLines;
                List<byte[]> CodeList = new List<byte[]>();
                CodeList.Add(new byte[] { 0xff, 0xff });
                //获得所有注释        

                UInt16 LineIdAdd = 0;
                for (int i = 0; i < LineNb; i++)
                {
                    bool tailCode;
                    bool hadCode;

                    LineSegment ls = txtEditor.Document.GetLineSegment(i);
                    List<TextWord> TextWords = ls.Words;
                    if (TextWords != null)
                    {
                        string comment = CommentText(TextWords, out hadCode, out tailCode);
                        if (comment != "")
                        {
                            CodeList.Add(CommentCode(comment, LineIdAdd, hadCode, tailCode));
                        }
                        if(comment!="" || hadCode)
                        {
                            LineIdAdd++;
                        }
                    }
                }
                // A list holding only the header means no line had a comment, and the getter then
                // returns null instead of a bare header.
                if (CodeList.Count > 1)
                {
                    int frameLength = 0;
                    for (int i = 0; i < CodeList.Count; i++)
                    {
                        frameLength += CodeList[i].Length;
                    }
                    if (frameLength > 0)
                    {
                        byte[] retBuffer = new byte[frameLength];
                        int startIndex = 0;
                        for (int i = 0; i < CodeList.Count; i++)
                        {
                            CodeList[i].CopyTo(retBuffer, startIndex);
                            startIndex += CodeList[i].Length;
                        }
                        return (retBuffer);
                    }
                }
                return (null);
            }


        }
    }
}
