namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// 激光测距仪
    /// </summary>
    public class LaserRangingKeys
    {
        #region Attributes

        /// <summary>
        /// 测量距离;单位:毫米mm;
        /// </summary>
        public static string Distance { get; } = "Distance";
        /// <summary>
        /// 状态码;见通讯协议;
        /// </summary>
        public static string Status { get; } = "Status";
        /// <summary>
        /// 状态码对应的提示文本;
        /// </summary>
        public static string StatusText { get; } = "StatusText";
        /// <summary>
        /// 噪点幅值; 
        /// </summary>
        public static string Noise { get; } = "Noise";
        /// <summary>
        /// 报警状态,可用"|"运算; 
        /// 报警值:距离太近报警（1）距离太远报警(2），仅在开启相应的报警模式后有效，报警值存放于celueState变量的高16位； 
        /// </summary>
        public static string Alarm { get; } = "Alarm";
        /// <summary>
        /// 可靠性; 
        /// 可靠性:-1（未启动测量）0（不确认的数值）1（低可靠性数值）2（数值可接受）3（高可靠性数值） 
        /// </summary>
        public static string Reliability { get; } = "Reliability";
        /// <summary>
        /// 版本号;
        /// </summary>
        public static string VersionNumber { get; } = "VersionNumber";
        /// <summary>
        /// 序列号;
        /// </summary>
        public static string SerialNumber { get; } = "SerialNumber";
        #endregion
    }
}
