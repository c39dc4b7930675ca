namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// 静态配置编码器随电机旋转角度
    /// </summary>
    public class AngleEncoderKeys
    {
        /// <summary>
        /// 电机旋转角度;
        /// </summary>
        public static string Angle { get; } = "Angle";
        /// <summary>
        /// 电机旋转圈数;
        /// </summary>
        public static string RotatingLaps { get; } = "RotatingLaps";
        /// <summary>
        /// 圈数/秒;
        /// </summary>
        public static string RotationSpeed { get; } = "RotationSpeed";
        /// <summary>
        /// 版本号;
        /// </summary>
        public static string VersionNumber { get; } = "VersionNumber";
        /// <summary>
        /// 序列号;
        /// </summary>
        public static string SerialNumber { get; } = "SerialNumber";
    }
}
