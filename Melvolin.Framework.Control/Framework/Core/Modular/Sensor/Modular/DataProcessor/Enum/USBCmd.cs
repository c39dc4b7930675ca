/*
 * USB command codes: NONE is 0, BTKEY 1, UART1 to UART8 take 2 to 9, and BIND is 10.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum
{
    public enum USBCmd
    {
        NONE = 0,
        BTKEY = 1,
        UART1 = 2,
        UART2 = 3,
        UART3 = 4,
        UART4 = 5,
        UART5 = 6,
        UART6 = 7,
        UART7 = 8,
        UART8 = 9,
        BIND = 10,
    }
}
