/*
 * Key texts, each getter returning its own name. The motion keys lack the HX–HM field set, and
 * temperature is the single key T. The GPS, DiffYaw, status and component keys are text-identical
 * to those in WT635_7DTSensorKey.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// WT645-485 数据键名集合
    /// </summary>
    public static class WT645_SensorKey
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
        /// <summary>
        /// T matches ZalneTecKey.T and WT635_7DTSensorKey.T; there is no P or H here.
        /// </summary>
        public static string T { get; } = "T";
        public static string ChipTime { get; } = "ChipTime";
        public static string VersionNumber { get; } = "VersionNumber";
        public static string SerialNumber { get; } = "SerialNumber";
        /// <summary>
        /// Lat through VDOP equal ZalneTecKey's GPS texts, so a key from either class reads the
        /// same stored value.
        /// </summary>
        public static string Lat { get; } = "Lat";
        public static string Lon { get; } = "Lon";
        public static string LatDeg { get; } = "LatDeg";
        public static string LonDeg { get; } = "LonDeg";
        public static string GPSHeight { get; } = "GPSHeight";
        public static string GPSYaw { get; } = "GPSYaw";
        public static string GPSV { get; } = "GPSV";
        public static string SN { get; } = "SN";
        public static string PDOP { get; } = "PDOP";
        public static string HDOP { get; } = "HDOP";
        public static string VDOP { get; } = "VDOP";
        public static string DiffYaw { get; } = "DiffYaw";
        /// <summary>
        /// EncoderA and EncoderB are only in this class; WT635_7DTSensorKey has a single Encoder.
        /// </summary>
        public static string EncoderA { get; } = "EncoderA";
        public static string EncoderB { get; } = "EncoderB";
        public static string Net4gStatus { get; } = "Net4gStatus";
        public static string RtkMStatus { get; } = "RtkMStatus";
        public static string RtkRStatus { get; } = "RtkRStatus";
        public static string XComponent { get; } = "XComponent";
        public static string YComponent { get; } = "YComponent";
        public static string ZComponent { get; } = "ZComponent";
    }
}
