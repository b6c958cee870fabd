namespace BralaNex.IO
{
    /// <summary>
    /// GPIO 連接埠類別, 0 為無; 類別 j 由連接埠遮罩的第 j-1 位元允許
    /// 顯示文字為最後一個 "_" 之後的部分
    /// </summary>
    public enum IO_Type
    {
        gpio_port_None = 0,
        gpio_port_4AI,
        gpio_port_4AO,
        gpio_port_2AI2AO,
        gpio_port_4DI,
        gpio_port_4DO,
        gpio_port_2DI2DO,
        gpio_port_2DOR,
        gpio_port_2PWM,
        gpio_port_SPI,
        gpio_port_Error,
    }
}
