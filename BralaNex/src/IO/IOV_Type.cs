namespace BralaNex.IO
{
    /// <summary>
    /// 物件類別, 寫入時為 BACnet object id 的類別 (type &lt;&lt; 22 | instance)
    /// BACnet 的類別保持標準號碼, 其他用 10 位元內的私有號碼
    /// </summary>
    public enum IOV_Type
    {
        ai = 0,
        ao = 1,
        av = 2,
        bi = 3,
        bo = 4,
        bv = 5,
        device = 8,
        reg = 128,
        pi = 129,
        ii = 130,
    }
}
