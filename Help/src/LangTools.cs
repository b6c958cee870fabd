/*
 * 介面文字：001 與 002 的所有文字都以鍵值從字串表 LangTools.resx 讀出。
 * 未知的鍵傳回 "?" 加上鍵名，HelpForm.MenuName 以此判斷查無文字。
 */
using System.Resources;

namespace Language
{
    public static class LangTools
    {
        static ResourceManager table = new ResourceManager(typeof(LangTools));
        /// <summary>
        /// "en-US"、"zh-CN"，其他值皆為繁體中文；是字串表 (與 ddchelp.xlhp) 的語言，只有繁體中文。
        /// </summary>
        public static string LanguageType = "zh-TW";

        public static string GetString(string key)
        {
            return table.GetString(key) ?? "?" + key;
        }
        /// <summary>
        /// 文字中的 {0} 換成 arg，例如 sReplaceNb 的取代次數。
        /// </summary>
        public static string GetString(string key, string arg)
        {
            return string.Format(GetString(key), arg);
        }
        /// <summary>
        /// 標題、提示等短文字，與 GetString 讀同一個表。
        /// </summary>
        public static string GetString1(string key)
        {
            return GetString(key);
        }
    }
}
