/*
 * Reads and writes comma-separated tables as lists of string arrays, one array for each non-empty
 * line. fromCSV decodes the whole file into text, using an encoding chosen from
 * LangTools.LanguageType. It then strips // comments and trailing commas and splits each line.
 * toCSV joins the rows back with commas and writes them in GetCodeType's encoding (BIG5 also under
 * en-US, which fromCSV reads as ASCII). A comma inside a field travels as the escape %2C in both
 * directions, and both methods report failures with a MessageBox instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using System.Windows.Forms;
using Language;

namespace BralaNex.Utility
{
    public static class CSV_Tool
    {
        /// <summary>
        /// Chooses the legacy encoding name for non-English languages: GB2312 only when
        /// LanguageType is exactly zh-CN, and BIG5 for every other value.
        /// </summary>
        private static string GetCodeType()
        {
            if (LangTools.LanguageType == "zh-CN")
                return "GB2312";
            else
                return "BIG5";
        }
        /// <summary>
        /// 讀取CSV檔案
        /// </summary>
        /// <param name="filename">檔名</param>
        /// <returns></returns>
        public static List<string[]> fromCSV(string filename, out bool isError)
        {
            // Stays null when the file is missing, so callers must check isError or null before
            // using the result.
            List<string[]> returnData = null;
            if (File.Exists(filename))
            {
                try
                {
                    byte[] b = null;
                    using (FileStream fsIn = new FileStream(filename, System.IO.FileMode.Open))
                    {

                        b = new byte[fsIn.Length];
                        fsIn.Read(b, 0, (int)fsIn.Length);//把檔案讀到物件b裡
                    }
                    byte[] s;
                    // Under en-US the bytes are decoded as ASCII, so any byte above 0x7F becomes
                    // '?'.
                    if (LangTools.LanguageType == "en-US")
                        s = System.Text.Encoding.Convert(System.Text.Encoding.ASCII, System.Text.Encoding.UTF8, b);
                    else
                        s = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(GetCodeType()), System.Text.Encoding.UTF8, b);
                    UTF8Encoding enc = new UTF8Encoding();

                    string str = enc.GetString(s);
                    returnData = new List<string[]>();
                    // Splitting on '\n' alone leaves a '\r' at the end of Windows lines; the Trim
                    // below removes it.
                    string[] lines = str.Split('\n');
                    string aLine;
                    int i;

                    foreach (string ln in lines)
                    {
                        aLine = ln;
                        aLine = aLine.Trim();
                        //去除註解
                        i = aLine.IndexOf("//");
                        // Everything from the first // onward is dropped, even when it falls
                        // inside a field.
                        if (i >= 0) aLine = aLine.Substring(0, i).Trim();
                        //去除最後一個逗點及以後內容
                        while (aLine.EndsWith(","))
                            aLine = aLine.Substring(0, aLine.Length - 1);
                        char[] split_char = new char[1] { ',' };

                        // Blank lines and comment-only lines add no row.
                        if (!aLine.Equals(string.Empty))
                        {
                            // Example: '  a, b%2Cc ,, // note' becomes 'a, b%2Cc ' after the
                            // comment and trailing commas are removed. It splits into 'a' and '
                            // b%2Cc ', which trim and unescape to 'a' and 'b,c'. Inner empty
                            // fields, as in 'a,,b', are kept.
                            string[] data = aLine.Split(split_char);
                            for (i = 0; i < data.Length; i++)
                            {
                                data[i] = data[i].Trim();
                                data[i] = data[i].Replace("%2C", ",");
                            }
                            returnData.Add(data);
                        }
                    }
                    isError = false;
                }
                catch
                {
                    MessageBox.Show(LangTools.GetString("sOpenCSVFault"), LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    isError = true;
                }
            }
            else
                isError = true;
            return returnData;
        }
        /// <summary>
        /// 查存CSV檔案
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="data">要記錄的資料</param>
        /// <returns></returns>
        public static bool toCSV(string filename, List<string[]> data, string[] Description)
        {
            // For a null or empty table nothing is written and false is returned, so any existing
            // file is left as it was.
            if (data == null || data.Count == 0) return false;
            string returnData = "";
            if (Description != null)
            {
                // Description lines are written first, unescaped, one per line.
                foreach (string des in Description)
                    returnData += des + "\n";
            }
            foreach (string[] line in data)
            {
                string aLine = "";
                foreach (string str in line)
                {
                    // Trailing empty fields do not survive a round trip: ["a",""] is written as
                    // 'a,', fromCSV strips that comma, and the row comes back as ["a"].
                    aLine += str.Trim().Replace(",", "%2C") + ",";
                }
                // A row with no fields leaves aLine empty and is skipped.
                if (aLine.EndsWith(","))
                {
                    aLine = aLine.Substring(0, aLine.Length - 1);//去除最後一個逗點
                    returnData += aLine + "\n";
                }
            }
            if (returnData != "")
            {
                try
                {
                    byte[] b = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.GetEncoding(GetCodeType()), System.Text.Encoding.Unicode.GetBytes(returnData));
                    // FileMode.Create replaces any existing file.
                    using (FileStream fsIn = new FileStream(filename, System.IO.FileMode.Create))
                    {
                        fsIn.Write(b, 0, b.Length);
                    }
                    return true;
                }
                catch
                {
                    MessageBox.Show(LangTools.GetString("sOpenCSVFault"), LangTools.GetString("sError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return false;
        }
    } // end CSV_Tool
}
