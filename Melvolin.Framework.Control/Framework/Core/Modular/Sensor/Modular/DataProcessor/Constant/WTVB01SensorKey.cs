/*
 * Key texts, each getter returning its own name. Apart from ChipTime, VersionNumber and
 * SerialNumber, which every key class shares, none of its names occurs in the other key classes.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// WTVB01 振动传感器数据键名集合
    /// </summary>
    public static class WTVB01SensorKey
    {
        public static string ChipTime { get; } = "ChipTime";
        public static string VersionNumber { get; } = "VersionNumber";
        public static string SerialNumber { get; } = "SerialNumber";
        public static string VX { get; } = "VX";
        public static string VY { get; } = "VY";
        public static string VZ { get; } = "VZ";
        public static string ADX { get; } = "ADX";
        public static string ADY { get; } = "ADY";
        public static string ADZ { get; } = "ADZ";
        public static string DX { get; } = "DX";
        public static string DY { get; } = "DY";
        public static string DZ { get; } = "DZ";
        public static string HZX { get; } = "HZX";
        public static string HZY { get; } = "HZY";
        public static string HZZ { get; } = "HZZ";
        /// <summary>
        /// TEMP is its own text, distinct from the T and Temperature keys used elsewhere.
        /// </summary>
        public static string TEMP { get; } = "TEMP";
        public static string HighMode { get; } = "HighMode";
    }
}
