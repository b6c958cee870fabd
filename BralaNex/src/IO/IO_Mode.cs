namespace BralaNex.IO
{
    /// <summary>
    /// 類比點的信號模式, 選單文字為名稱中 "_" 換成空白, "t" 換成 "~"
    /// </summary>
    public enum IO_Mode
    {
        NONE = 0,
        _0t10_V,
        _2t10_V,
        _0t20_mA,
        _4t20_mA,
        NTC,
    }
}
