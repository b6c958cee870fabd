namespace BralaNex.IO
{
    /// <summary>
    /// IO_Coding 資料區段的 4 位元組標籤 (0xFFFFFFFF 為表尾, 不可使用)
    /// </summary>
    public enum DATA_HEAD_CODE
    {
        Dev = 0x20564544,           // "DEV "
        IO = 0x20204F49,            // "IO  "
        AV = 0x20205641,            // "AV  "
        BV = 0x20205642,            // "BV  "
        NTC = 0x2043544E,           // "NTC "
        ZigbeeGateway = 0x2057475A, // "ZGW "
    }
}
