/*
 * Key texts that the standard-protocol processors pass to SetDeviceData, each getter returning its
 * own name. The processors write P as the decimal text of a value that StandardDataHelper.Int32
 * combines from two raw words.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// 标准协议传感器的数据键名集合 (keys the standard-protocol processors set and the views read)
    /// </summary>
    public static class ZalneTecKey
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
        /// <summary>
        /// JY901SDataProcessor writes T from 51_3 only when 54_3 is empty and 51_3 parses as a
        /// short, dividing by 100 with two decimals: "2534" gives "25.34". The CAN and BLE
        /// processors write T from register 40 in the same way.
        /// </summary>
        public static string T { get; } = "T";
        public static string P { get; } = "P";
        public static string H { get; } = "H";
        public static string ChipTime { get; } = "ChipTime";
        public static string VersionNumber { get; } = "VersionNumber";
        public static string SerialNumber { get; } = "SerialNumber";
        public static string Q0 { get; } = "Q0";
        public static string Q1 { get; } = "Q1";
        public static string Q2 { get; } = "Q2";
        public static string Q3 { get; } = "Q3";
        /// <summary>
        /// D0–D3 occur only in this key class.
        /// </summary>
        public static string D0 { get; } = "D0";
        public static string D1 { get; } = "D1";
        public static string D2 { get; } = "D2";
        public static string D3 { get; } = "D3";
        /// <summary>
        /// Lat through VDOP are text-identical to the GPS keys of WT635_7DTSensorKey and
        /// WT645_SensorKey.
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
    }
}
