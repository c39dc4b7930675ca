/*
 * Baud-rate choices numbered implicitly: BAUD_NONE is 0, BAUD_2400 is 1, up to BAUD_1382400 at 11.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum
{
    public enum Baud
    {
        BAUD_NONE = 0,
        BAUD_2400,
        BAUD_4800,
        BAUD_9600,
        BAUD_19200,
        BAUD_38400,
        BAUD_57600,
        BAUD_115200,
        BAUD_230400,
        BAUD_460800,
        BAUD_921600,
        BAUD_1382400,
    };
}
