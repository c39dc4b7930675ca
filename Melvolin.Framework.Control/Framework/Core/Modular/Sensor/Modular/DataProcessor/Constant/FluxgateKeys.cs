namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// FluxGate
    /// </summary>
    public class FluxgateKeys
    {
        /// <summary>
        /// 磁通门X轴的输出值;
        /// </summary>
        public static string MagX { get; } = "MagX";
        /// <summary>
        /// 磁通门y轴的输出值;
        /// </summary>
        public static string MagY { get; } = "MagY";
        /// <summary>
        /// 磁通门z轴的输出值;
        /// </summary>
        public static string MagZ { get; } = "MagZ";
        /// <summary>
        /// 磁通门xyz矩阵的输出值;
        /// </summary>
        public static string MagM { get; } = "MagM";
        /// <summary>
        /// 传感器与正北方向的夹角;
        /// </summary>
        public static string Yaw { get; } = "Yaw";
    }
}
