/*
 * Rebuilds editor source text with comments by merging a comment table from compiled program data
 * into comment-free code lines. The constructor splits the source into lines and parses the table
 * into four parallel lists, one entry per record. Text then replays those records against the
 * lines, and HadComment reports whether any record was read. Construction does all the parsing, so
 * Text only reads the stored lists.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace BralaNex.DDC
{
    /// <summary>
    /// 解析TBL的註釋
    /// </summary>
    public class DDC_CommentDecoder
    {
        private string[] codes = null;

        /// <summary>
        /// Scans from Offset up to a zero byte, or up to four bytes before the end, and decodes the
        /// bytes passed as UTF-8. It returns the index where the scan stopped, which the caller
        /// steps past. Example: bytes 41 42 00 at Offset 10 give "AB" and return 12.
        /// </summary>
        private int getString(byte[] data, int Offset, out string text)
        {
            int length = 0;
            int startIndex = Offset;

            while (Offset < data.Length-4 && data[Offset] != 0)
            {
                length++;
                Offset++;
            }

            if (length == 0)
            {
                text = "";
            }
            else
            {
                text = Encoding.UTF8.GetString(data, startIndex, length);
            }

            return Offset;
        }

        public bool HadComment
        {
            get
            {
                return LineId.Count > 0;
            }
        }

        /// <summary>
        /// Parallel lists indexed by record: two flags from the top id bits, the line number from
        /// the low 14 bits, and the decoded text.
        /// </summary>
        private List<bool> hadCode = new List<bool>();
        private List<bool> tailCode = new List<bool>();
        private List<UInt16> LineId = new List<UInt16>();
        private List<string> comment = new List<string>();

        public DDC_CommentDecoder(byte[] data, int Offset, string EditorText)
        {
            codes = EditorText.Split('\n');

            // The table may begin with one or two 0xFF bytes, and each one is skipped separately.
            if (data[Offset] == 0xff)       // skip  ffff   Order_id 
            {
                Offset++;
            }

            if (data[Offset] == 0xff)
            {
                Offset++;
            }

            while (Offset < data.Length - 4)
            {
                UInt16 id = BitConverter.ToUInt16(data, Offset);

                hadCode.Add((id & 0x8000) > 0);
                tailCode.Add((id & 0x4000) > 0);
                LineId.Add((UInt16)(id & 0x3fff));

                string str;
                Offset = getString(data, Offset + 2, out str);      // ffff  --    line order  ------ comment ---- 00   先拿到comment -》str  ，之後處理LineId

                comment.Add(str);

                // Steps past the terminator. A 0xFF in the next byte ends the table; otherwise the
                // next record starts there.
                Offset++;

                if (data[Offset] == 0xff)
                {
                    break;
                }
            }
        }

        public string Text
        {
            get
            {
                List<string> ret = new List<string>();
                if (codes.Length == 0 && LineId.Count == 0)
                {
                    return "";
                }

                int codeIndex = 0;


                string password = "";
                // A leading "#password" line is held back from the copy and is re-emitted at the
                // record whose comment contains "//#password".
                if (codes[0].StartsWith("#password"))
                {
                    password = codes[0];
                    codeIndex++;
                }

                // For each record in table order, source lines are copied until ret holds LineId
                // lines, so line numbers count output lines, including inserted comment-only
                // lines. A record whose line has already been passed, or which lies beyond the
                // remaining source, stops the merge.
                for (int i = 0; i < LineId.Count; i++)
                {
                    while (LineId[i] > ret.Count && codeIndex < codes.Length)
                    {
                        ret.Add(codes[codeIndex++]);
                    }

                    if (LineId[i] < ret.Count || (LineId[i] > ret.Count && codeIndex >= codes.Length))
                    {
                        break;
                    }

                    if (LineId[i] == ret.Count)
                    {
                        if (hadCode[i] == true)
                        {
                            if (codeIndex >= codes.Length)
                            {
                                break;
                            }
                            // The 0x8000 flag puts the comment after the code on the same line;
                            // the 0x4000 flag below puts it before.
                            ret.Add(codes[codeIndex++] + " " + comment[i]);
                        }
                        else if (tailCode[i] == true)
                        {
                            if (codeIndex >= codes.Length)
                            {
                                break;
                            }
                            ret.Add(comment[i] + " " + codes[codeIndex++]);
                        }
                        else if (password != "" && comment[i].IndexOf("//#password") >= 0)
                        {
                            string ps = comment[i];
                            if (ps.LastIndexOf("//") > 0)
                            {
                                ps = ps.Substring(ps.LastIndexOf("//"));
                            }
                            else if (ps.LastIndexOf("/*") > 0)
                            {
                                ps = ps.Substring(ps.LastIndexOf("/*"));
                            }
                            else
                            {
                                ps = "";
                            }

                            ps = password + " " + ps;
                            
                            ret.Add(ps);
                        }
                        else
                        {
                            ret.Add(comment[i]);
                        }
                    }
                }

                // Any source lines left after the records are appended unchanged.
                while (codeIndex < codes.Length)        // 只要求 CodeIndex 到Codes len 即可
                {
                    ret.Add(codes[codeIndex]);
                    codeIndex++;
                }
                string comment_get = "";

                // Each line is followed by '\n', so the result always ends in a newline.
                for (int i = 0; i < ret.Count; i++) 
                {
                    comment_get = comment_get + ret[i] + '\n';
                }

                return comment_get; // 合併所有 Code------纪录下code的顺序和位置 ， 并合併所有 Code
            }   
        }
    }
}
