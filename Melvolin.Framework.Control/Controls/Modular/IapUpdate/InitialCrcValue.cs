namespace Melvolin.Controls.Modular.IapUpdate
{
    /// <summary>
    /// 初始CRC这种是可变为
    /// </summary>
    public enum InitialCrcValue
    {
        /// <summary>
        /// 0.
        /// </summary>
        Zeros = 0x0000,

        /// <summary>
        /// 65535.
        /// </summary>
        NonZero1 = 0xFfff,

        /// <summary>
        /// 7439.
        /// </summary>
        NonZero2 = 0x1D0F
    }
}
