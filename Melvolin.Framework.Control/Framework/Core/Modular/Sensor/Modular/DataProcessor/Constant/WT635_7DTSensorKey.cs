/*
 * The widest key set, each getter returning its own name. It carries the ZalneTecKey texts for the
 * motion, field, T/P/H, quaternion and GPS values, all of them except D0–D3. It adds scale,
 * difference, encoder and network-status keys, some of them shared with WT645_SensorKey.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// WT635-7DT 数据键名集合 (485 and CAN processors)
    /// </summary>
    public static class WT635_7DTSensorKey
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
        /// T, P and H are single letters here, unlike the Temperature and Humidity keys of the IOT
        /// classes; WT645_SensorKey keeps only T.
        /// </summary>
        public static string T { get; } = "T";
        public static string P { get; } = "P";
        public static string H { get; } = "H";
        public static string ChipTime { get; } = "ChipTime";
        public static string VersionNumber { get; } = "VersionNumber";
        public static string SerialNumber { get; } = "SerialNumber";
        /// <summary>
        /// Q0–Q3 match ZalneTecKey's texts, so code reading ZalneTecKey.Q0 finds values stored
        /// under this key.
        /// </summary>
        public static string Q0 { get; } = "Q0";
        public static string Q1 { get; } = "Q1";
        public static string Q2 { get; } = "Q2";
        public static string Q3 { get; } = "Q3";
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
        /// <summary>
        /// The seven SCALEH keys exist only in this class among the key classes.
        /// </summary>
        public static string AccXSCALEH { get; } = "AccXSCALEH";
        public static string AccYSCALEH { get; } = "AccYSCALEH";
        public static string AccZSCALEH { get; } = "AccZSCALEH";
        public static string AsXSCALEH { get; } = "AsXSCALEH";
        public static string AsYSCALEH { get; } = "AsYSCALEH";
        public static string AsZSCALEH { get; } = "AsZSCALEH";
        public static string TemperatureSCALEH { get; } = "TemperatureSCALEH";
        /// <summary>
        /// DiffX, DiffY and DiffZ are only here; DiffYaw is also in WT645_SensorKey.
        /// </summary>
        public static string DiffX { get; } = "DiffX";
        public static string DiffY { get; } = "DiffY";
        public static string DiffZ { get; } = "DiffZ";
        public static string DiffYaw { get; } = "DiffYaw";
        /// <summary>
        /// A single Encoder key, where WT645_SensorKey has EncoderA and EncoderB.
        /// </summary>
        public static string Encoder { get; } = "Encoder";
        /// <summary>
        /// Net4gStatus through ZComponent match WT645_SensorKey text for text.
        /// </summary>
        public static string Net4gStatus { get; } = "Net4gStatus";
        public static string RtkMStatus { get; } = "RtkMStatus";
        public static string RtkRStatus { get; } = "RtkRStatus";
        public static string XComponent { get; } = "XComponent";
        public static string YComponent { get; } = "YComponent";
        public static string ZComponent { get; } = "ZComponent";
    }
}
