namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils
{
    /// <summary>
    /// 磁场原始值 → µT. The chip type comes from register 0x72; the tree gives one scale, 13/1000
    /// per count (the standard-protocol processors use it), and no per-chip table, so every type
    /// converts with it.
    /// </summary>
    public static class DipSensorMagHelper
    {
        /// <summary>
        /// 磁场换算系数
        /// </summary>
        public const double MagScale = 13 / 1000.0;

        public static double GetMagToUt(short magType, double raw)
        {
            return raw * MagScale;
        }
    }
}
