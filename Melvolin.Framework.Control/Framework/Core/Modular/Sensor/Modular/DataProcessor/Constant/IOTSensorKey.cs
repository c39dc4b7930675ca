/*
 * Key texts matching IOTPDSensorKey for every shared name, but without Lat, Lon, LatDeg, LonDeg
 * and VibrateData. Each getter returns its own name as a string fixed at type initialization.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// WT901IOT 物联网传感器数据键名集合
    /// </summary>
    public static class IOTSensorKey
    {
        public static string AccX { get; } = "AccX";
        public static string AccY { get; } = "AccY";
        public static string AccZ { get; } = "AccZ";
        public static string AsX { get; } = "AsX";
        public static string AsY { get; } = "AsY";
        public static string AsZ { get; } = "AsZ";
        public static string AngleX { get; } = "AngleX";
        public static string AngleY { get; } = "AngleY";
        public static string AngleZ { get; } = "AngleZ";
        public static string HX { get; } = "HX";
        public static string HY { get; } = "HY";
        public static string HZ { get; } = "HZ";
        public static string HM { get; } = "HM";
        public static string ChipTime { get; } = "ChipTime";
        public static string VersionNumber { get; } = "VersionNumber";
        public static string SerialNumber { get; } = "SerialNumber";
        public static string Temperature { get; } = "Temperature";
        public static string Humidity { get; } = "Humidity";
        public static string Voltage { get; } = "Voltage";
        public static string AlarmStatus { get; } = "AlarmStatus";
        /// <summary>
        /// CSQ is the one key here that IOTPDSensorKey lacks; it appears in no other key class.
        /// </summary>
        public static string CSQ { get; } = "CSQ";
        /// <summary>
        /// CardCCID is shared only with IOTPDSensorKey.
        /// </summary>
        public static string CardCCID { get; } = "CardCCID";
    }
}
