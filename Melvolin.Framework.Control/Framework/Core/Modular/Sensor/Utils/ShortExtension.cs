namespace Melvolin.Framework.Core.Modular.Sensor.Utils
{
    /// <summary>
    /// 16 位寄存器值的字节判断
    /// </summary>
    public static class ShortExtension
    {
        /// <summary>
        /// True when the low or the high byte of the register value equals b
        /// </summary>
        public static bool ContainByte(this short value, byte b)
        {
            return (byte)value == b || (byte)(value >> 8) == b;
        }
    }
}
