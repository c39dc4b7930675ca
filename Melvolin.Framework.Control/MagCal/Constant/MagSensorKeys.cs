/*
 * Fixed key names under which the realtime magnetic calibration reads sensor values: the
 * AccX–AccZ, AsX–AsZ and HX–HZ axis keys, the Q0–Q3 keys and ChipTime, each exposed as a read-only
 * string.
 */
namespace Melvolin.MagCal.Constant
{
    /// <summary>
    /// 实时磁场校准读取的数据键名 (the values the standard-protocol processors set)
    /// </summary>
    public static class MagSensorKeys
    {
        /// <summary>
        /// Each value equals its property name, so the processors must set exactly these strings.
        /// </summary>
        public static string AccX { get; } = "AccX";
        public static string AccY { get; } = "AccY";
        public static string AccZ { get; } = "AccZ";
        public static string AsX { get; } = "AsX";
        public static string AsY { get; } = "AsY";
        public static string AsZ { get; } = "AsZ";
        public static string HX { get; } = "HX";
        public static string HY { get; } = "HY";
        public static string HZ { get; } = "HZ";
        public static string Q0 { get; } = "Q0";
        public static string Q1 { get; } = "Q1";
        public static string Q2 { get; } = "Q2";
        public static string Q3 { get; } = "Q3";
        public static string ChipTime { get; } = "ChipTime";
    }
}
