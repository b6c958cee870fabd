/*
 * 「說明/關於」的版本視窗，每個產品公司一個 (defined 依 CompanyName 選用)。
 * defined 第一次被用到時就在靜態欄位建立三個，所以建構只放文字，不讀資源。
 */
using TalsaVia.RallaTra;

namespace BralaNex.Utility
{
    /// <summary>
    /// Each class only passes its fixed title string to the AboutBox1 base constructor, so the
    /// three windows differ in that text alone.
    /// </summary>
    public class AboutBoxLannotra : AboutBox1
    {
        public AboutBoxLannotra() : base("LANNOTRA DDC") { }
    }

    public class AboutBoxGARBETRO : AboutBox1
    {
        public AboutBoxGARBETRO() : base("GARBETRO DDC") { }
    }

    public class AboutBoxPRIVOVO : AboutBox1
    {
        public AboutBoxPRIVOVO() : base("PRIVOVO DDC") { }
    }
}
