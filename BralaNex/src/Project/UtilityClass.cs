/*
 * Offers file-name helpers, plus the .ddc and .ddcp extensions with their file-dialog filters.
 */
using System;

using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BralaNex.Project
{
    static public class UtilityClass
    {
        public static string ValidFileName(string pName)
        {
            // Replaces every invalid file-name or path character with an underscore: a:b?.txt
            // becomes a_b_.txt.
            string regexSearch = new string(System.IO.Path.GetInvalidFileNameChars()) + new string(System.IO.Path.GetInvalidPathChars());
            Regex r = new Regex(string.Format("[{0}]", Regex.Escape(regexSearch)));
            return r.Replace(pName, "_");
        }
        public static bool isValidFileName(string pName)
        {
            // Empty names are rejected; any other name is valid only if sanitising leaves it
            // unchanged.
            if (pName.Equals(String.Empty)) { return false; }
            return pName.Equals(ValidFileName(pName));
        }
        public static string getPathParent(string pName)
        {
            // Any failure, such as a root with no parent, returns the input unchanged.
            try
            {
                DirectoryInfo dr = new DirectoryInfo(pName);
                return dr.Parent.FullName;
            }
            catch { return pName; }
        }
        public static string getFileName(string pName)
        {
            try
            {
                FileInfo f = new FileInfo(pName);
                // Strips the extension, so C:\p\x.ddc gives x; any failure gives an empty string.
                return f.Name.Substring(0, f.Name.Length - f.Extension.Length);
            }
            catch { }
            return "";
        }

        public readonly static string ddcFileExtension = ".ddc";
        public readonly static string ddcFileFilter = "DDC File(*" + ddcFileExtension + ")|*" + ddcFileExtension;

        public readonly static string ddcProjectExtension = ".ddcp";
        public readonly static string ddcProjectFilter = "DDC Project(*" + ddcProjectExtension + ")|*" + ddcProjectExtension;


    }
}
