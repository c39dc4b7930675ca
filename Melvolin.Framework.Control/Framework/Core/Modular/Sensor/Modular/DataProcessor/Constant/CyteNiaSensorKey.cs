namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// 电机圈数计数器格式化的Json键名集合
    /// </summary>
    public static class CyteNiaSensorKey
    {
        #region Attributes

        /// <summary>
        /// 版本号；
        /// </summary>
        public static string VersionNumber { get; } = "VersionNumber";

        /// <summary>
        /// 序列号；
        /// </summary>
        public static string SerialNumber { get; } = "SerialNumber";

        /// <summary>
        /// 姿态角度
        /// </summary>
        public static string Angle { get; set; } = "Angle";
        /// <summary>
        /// 换算深度；
        /// </summary>
        public static string Depth { get; set; } = "Depth";
        /// <summary>
        /// 绳长
        /// </summary>
        public static string Length { get; set; } = "Length";
        #endregion
    }
}
