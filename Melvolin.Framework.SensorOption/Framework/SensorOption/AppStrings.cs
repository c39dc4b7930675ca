/*
 * Supplies a fixed catalogue of bilingual label texts, each a Lang object whose ZHCN field holds
 * the Chinese text and whose EN field holds the English text. Every entry is a static, get-only
 * auto-property, created once by the type's static initialization and returned as the same
 * instance on each later read. The entries cover sensor channel names, computed values such as
 * vector sums and per-axis vibration figures, device status fields, and a few screen and tab
 * captions. Choosing between the two texts is left to whoever reads a property; nothing here
 * selects a language.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Framework.SensorOption;

/// <summary>
/// The class is not declared static, yet it has only static members, so an instance of it would
/// carry no state of its own and all access goes through the type name.
/// </summary>
public class AppStrings
{
    /// <summary>
    /// Property initializers like this one run in textual order when the type is first initialized,
    /// and the Lang built here is the one returned on every read. With no setter, the reference
    /// cannot be reassigned afterwards; the object initializer only requires ZHCN and EN to be
    /// assignable when the object is built.
    /// </summary>
    public static Lang ChipTime { get; } = new Lang { ZHCN = "片上时间", EN = "Chip Time" };
    public static Lang AccX { get; } = new Lang { ZHCN = "加速度X", EN = "Acceleration X" };
    public static Lang AccY { get; } = new Lang { ZHCN = "加速度Y", EN = "Acceleration Y" };
    public static Lang AccZ { get; } = new Lang { ZHCN = "加速度Z", EN = "Acceleration Z" };
    /// <summary>
    /// AccM, AsM, HM and MagM each give the vector-sum label that follows the X, Y and Z labels of
    /// their group, with 矢量和 in the Chinese text and "vector" in the English one.
    /// </summary>
    public static Lang AccM { get; } = new Lang { ZHCN = "加速度矢量和", EN = "Acceleration vector" };
    public static Lang AsX { get; } = new Lang { ZHCN = "角速度X", EN = "Angular velocity X" };
    public static Lang AsY { get; } = new Lang { ZHCN = "角速度Y", EN = "Angular velocity Y" };
    public static Lang AsZ { get; } = new Lang { ZHCN = "角速度Z", EN = "Angular velocity Z" };
    public static Lang AsM { get; } = new Lang { ZHCN = "角速度矢量和", EN = "Angular velocity vector" };
    public static Lang AngleX { get; } = new Lang { ZHCN = "角度X", EN = "Angle X" };
    public static Lang AngleY { get; } = new Lang { ZHCN = "角度Y", EN = "Angle Y" };
    public static Lang AngleZ { get; } = new Lang { ZHCN = "角度Z", EN = "Angle Z" };
    /// <summary>
    /// HX, HY, HZ and HM carry the same texts as MagX, MagY, MagZ and MagM further down, yet each
    /// property builds its own Lang. The two sets are therefore separate objects, and editing the
    /// text of one set leaves the other unchanged.
    /// </summary>
    public static Lang HX { get; } = new Lang { ZHCN = "磁场X", EN = "Magnetic field X" };
    public static Lang HY { get; } = new Lang { ZHCN = "磁场Y", EN = "Magnetic field Y" };
    public static Lang HZ { get; } = new Lang { ZHCN = "磁场Z", EN = "Magnetic field Z" };
    public static Lang HM { get; } = new Lang { ZHCN = "磁场矢量和", EN = "Magnetic field vector" };
    /// <summary>
    /// T shares its texts with Temperature and TEMP. The three stay distinct instances, so
    /// comparing any two of them by reference gives false even though their strings match.
    /// </summary>
    public static Lang T { get; } = new Lang { ZHCN = "温度", EN = "Temperature" };
    /// <summary>
    /// D0 to D3 differ only in the trailing port digit, which appears in both the Chinese and the
    /// English text.
    /// </summary>
    public static Lang D0 { get; } = new Lang { ZHCN = "扩展端口0", EN = "Extend port 0" };
    public static Lang D1 { get; } = new Lang { ZHCN = "扩展端口1", EN = "Extend port 1" };
    public static Lang D2 { get; } = new Lang { ZHCN = "扩展端口2", EN = "Extend port 2" };
    public static Lang D3 { get; } = new Lang { ZHCN = "扩展端口3", EN = "Extend port 3" };
    public static Lang P { get; } = new Lang { ZHCN = "气压", EN = "Pressure" };
    public static Lang H { get; } = new Lang { ZHCN = "高度", EN = "Height" };
    /// <summary>
    /// Lon and LonDeg hold identical texts, as do Lat, LatDeg and LatitudeDeg, and LongitudeDeg
    /// matches Lon. A displayed label therefore cannot show which of these properties supplied it.
    /// </summary>
    public static Lang Lon { get; } = new Lang { ZHCN = "经度", EN = "Longitude" };
    public static Lang LonDeg { get; } = new Lang { ZHCN = "经度", EN = "Longitude" };
    public static Lang Lat { get; } = new Lang { ZHCN = "纬度", EN = "Latitude" };
    public static Lang LatDeg { get; } = new Lang { ZHCN = "纬度", EN = "Latitude" };
    public static Lang GPSHeight { get; } = new Lang { ZHCN = "GPS高度", EN = "GPS height" };
    public static Lang GPSYaw { get; } = new Lang { ZHCN = "GPS航向", EN = "GPS course" };
    public static Lang GPSV { get; } = new Lang { ZHCN = "GPS地速", EN = "GPS ground speed" };
    /// <summary>
    /// Q0 to Q3 number their components from 0 in both texts. Encoder further down is different:
    /// its texts carry the digit 1 while its name has none.
    /// </summary>
    public static Lang Q0 { get; } = new Lang { ZHCN = "四元数0", EN = "Quaternions 0" };
    public static Lang Q1 { get; } = new Lang { ZHCN = "四元数1", EN = "Quaternions 1" };
    public static Lang Q2 { get; } = new Lang { ZHCN = "四元数2", EN = "Quaternions 2" };
    public static Lang Q3 { get; } = new Lang { ZHCN = "四元数3", EN = "Quaternions 3" };
    /// <summary>
    /// SN, PDOP, HDOP and VDOP keep their names as they stand. The two texts of each entry are set
    /// independently and nothing derives one from the other, so a wording change meant for both
    /// languages needs both fields edited.
    /// </summary>
    public static Lang SN { get; } = new Lang { ZHCN = "卫星数量", EN = "Number of satellites" };
    public static Lang PDOP { get; } = new Lang { ZHCN = "位置定位精度", EN = "Position location" };
    public static Lang HDOP { get; } = new Lang { ZHCN = "水平定位精度", EN = "Horizontal position" };
    public static Lang VDOP { get; } = new Lang { ZHCN = "垂直定位精度", EN = "Vertical position" };
    public static Lang VersionNumber { get; } = new Lang { ZHCN = "版本号", EN = "Version number" };
    public static Lang SerialNumber { get; } = new Lang { ZHCN = "序列号", EN = "Serial number" };
    public static Lang Angle { get; } = new Lang { ZHCN = "角度", EN = "Angle" };
    public static Lang RotatingLaps { get; } = new Lang { ZHCN = "旋转圈数", EN = "Rotating laps" };
    public static Lang RotationSpeed { get; } = new Lang { ZHCN = "旋转速度", EN = "Rotation speed" };
    /// <summary>
    /// MagX to MagM repeat the HX to HM texts word for word, including the Chinese 磁场 prefix.
    /// </summary>
    public static Lang MagX { get; } = new Lang { ZHCN = "磁场X", EN = "Magnetic field X" };
    public static Lang MagY { get; } = new Lang { ZHCN = "磁场Y", EN = "Magnetic field Y" };
    public static Lang MagZ { get; } = new Lang { ZHCN = "磁场Z", EN = "Magnetic field Z" };
    public static Lang MagM { get; } = new Lang { ZHCN = "磁场矢量和", EN = "Magnetic field vector" };
    public static Lang Yaw { get; } = new Lang { ZHCN = "航向角", EN = "Course Angle" };
    public static Lang Voltage { get; } = new Lang { ZHCN = "电压", EN = "Voltage" };
    public static Lang Humidity { get; } = new Lang { ZHCN = "湿度", EN = "Humidity" };
    public static Lang AlarmStatus { get; } = new Lang { ZHCN = "报警状态", EN = "Alarm status" };
    public static Lang Temperature { get; } = new Lang { ZHCN = "温度", EN = "Temperature" };
    public static Lang CardCCID { get; } = new Lang { ZHCN = "卡CCID", EN = "Card" };
    public static Lang VibrateData { get; } = new Lang { ZHCN = "震动数据", EN = "Vibration data" };
    public static Lang CSQ { get; } = new Lang { ZHCN = "信号", EN = "signal" };
    public static Lang Distance { get; } = new Lang { ZHCN = "距离", EN = "Distance" };
    public static Lang Status { get; } = new Lang { ZHCN = "状态", EN = "Status" };
    /// <summary>
    /// Status and StatusText give the same texts to a plain name and a Text-suffixed name, so both
    /// display identically. The later STATUS/STATUS_TEXT, FGState/FGState_TEXT,
    /// RTKState/RTKState_TEXT and BaseStation/BaseStation_TEXT pairs follow the same pattern with a
    /// _TEXT suffix.
    /// </summary>
    public static Lang StatusText { get; } = new Lang { ZHCN = "状态", EN = "Status" };
    public static Lang Noise { get; } = new Lang { ZHCN = "噪声", EN = "Noise" };
    public static Lang Reliability { get; } = new Lang { ZHCN = "置信度", EN = "Degree of confidence" };
    public static Lang PCTime { get; } = new Lang { ZHCN = "系统时间", EN = "System time" };
    public static Lang LongitudeDeg { get; } = new Lang { ZHCN = "经度", EN = "Longitude" };
    public static Lang LatitudeDeg { get; } = new Lang { ZHCN = "纬度", EN = "Latitude" };
    public static Lang GPSTime { get; } = new Lang { ZHCN = "GPS时间", EN = "GPS time" };
    public static Lang GPS_Hour { get; } = new Lang { ZHCN = "GPS时", EN = "GPS hours" };
    public static Lang GPS_Minute { get; } = new Lang { ZHCN = "GPS分", EN = "GPS minutes" };
    public static Lang GPS_Second { get; } = new Lang { ZHCN = "GPS秒", EN = "GPS seconds" };
    public static Lang GPS_Millisecond { get; } = new Lang { ZHCN = "GPS毫秒", EN = "GPS milliseconds" };
    /// <summary>
    /// STATUS and STATUS_TEXT set ZHCN to the same Latin string as EN, so these two labels read the
    /// same whichever language is picked.
    /// </summary>
    public static Lang STATUS { get; } = new Lang { ZHCN = "STATUS", EN = "STATUS" };
    public static Lang STATUS_TEXT { get; } = new Lang { ZHCN = "STATUS", EN = "STATUS" };
    public static Lang DiffX { get; } = new Lang { ZHCN = "差分X", EN = "Difference X" };
    public static Lang DiffY { get; } = new Lang { ZHCN = "差分Y", EN = "Difference Y" };
    public static Lang DiffZ { get; } = new Lang { ZHCN = "差分Z", EN = "Difference Z" };
    public static Lang FGState { get; } = new Lang { ZHCN = "4G状态", EN = "4G state" };
    public static Lang FGState_TEXT { get; } = new Lang { ZHCN = "4G状态", EN = "4G state" };
    public static Lang RTKState { get; } = new Lang { ZHCN = "RTK1状态", EN = "RTK1 state" };
    public static Lang RTKState_TEXT { get; } = new Lang { ZHCN = "RTK1状态", EN = "RTK1 state" };
    public static Lang BaseStation { get; } = new Lang { ZHCN = "连接固定基站", EN = "Fixed base station" };
    public static Lang BaseStation_TEXT { get; } = new Lang { ZHCN = "连接固定基站", EN = "Fixed base station" };
    public static Lang DiffYaw { get; } = new Lang { ZHCN = "差分航向角", EN = "Differential heading angle" };
    public static Lang DiffHeight { get; } = new Lang { ZHCN = "差分高度", EN = "Height difference" };
    public static Lang DiffDistance { get; } = new Lang { ZHCN = "差分距离", EN = "Difference from" };
    public static Lang Depth { get; } = new Lang { ZHCN = "深度", EN = "Depth" };
    public static Lang Length { get; } = new Lang { ZHCN = "臂长", EN = "Arm length" };
    /// <summary>
    /// TemperatureSCALEH's EN text repeats the property name, while its ZHCN text is a descriptive
    /// phrase. The neighbouring SCALEH entries give full phrases in both languages.
    /// </summary>
    public static Lang TemperatureSCALEH { get; } = new Lang { ZHCN = "光纤陀螺仪温补系数", EN = "TemperatureSCALEH" };
    public static Lang AccXSCALEH { get; } = new Lang { ZHCN = "加速度X系数", EN = "Acceleration X coefficient" };
    public static Lang AccYSCALEH { get; } = new Lang { ZHCN = "加速度Y系数", EN = "Acceleration Y coefficient" };
    public static Lang AccZSCALEH { get; } = new Lang { ZHCN = "加速度Z系数", EN = "Acceleration Z coefficient" };
    public static Lang AsXSCALEH { get; } = new Lang { ZHCN = "角速度X系数", EN = "X coefficient of angular velocity" };
    public static Lang AsYSCALEH { get; } = new Lang { ZHCN = "角速度Y系数", EN = "Y coefficient of angular velocity" };
    public static Lang AsZSCALEH { get; } = new Lang { ZHCN = "角速度Z系数", EN = "Z coefficient of angular velocity" };
    public static Lang Encoder { get; } = new Lang { ZHCN = "编码器1", EN = "Encoder 1" };
    /// <summary>
    /// XComponent, YComponent and ZComponent also use their own property names as the EN text, with
    /// descriptive Chinese text in ZHCN.
    /// </summary>
    public static Lang XComponent { get; } = new Lang { ZHCN = "X方向分量", EN = "XComponent" };
    public static Lang YComponent { get; } = new Lang { ZHCN = "Y方向分量", EN = "YComponent" };
    public static Lang ZComponent { get; } = new Lang { ZHCN = "Z方向分量", EN = "ZComponent" };
    public static Lang RtkRStatus { get; } = new Lang { ZHCN = "移动站状态", EN = "Mobile station status" };
    public static Lang RtkMStatus { get; } = new Lang { ZHCN = "固定基站状态", EN = "Fixed base station status" };
    public static Lang Net4gStatus { get; } = new Lang { ZHCN = "网络4G状态", EN = "Network 4G status" };
    /// <summary>
    /// EncoderA and EncoderB are entries separate from Encoder above. Their texts use the letters A
    /// and B where Encoder's texts use a digit.
    /// </summary>
    public static Lang EncoderA { get; } = new Lang { ZHCN = "编码器A", EN = "Encoder A" };
    public static Lang EncoderB { get; } = new Lang { ZHCN = "编码器B", EN = "Encoder B" };
    /// <summary>
    /// VX, VY and VZ are per-axis versions of the VibrationSpeed label. The same per-axis pattern
    /// repeats for angle (ADX to ADZ), displacement (DX to DZ) and frequency (HZX to HZZ).
    /// </summary>
    public static Lang VX { get; } = new Lang { ZHCN = "X轴振动速度", EN = "X-axis vibration speed" };
    public static Lang VY { get; } = new Lang { ZHCN = "Y轴振动速度", EN = "Y-axis vibration speed" };
    public static Lang VZ { get; } = new Lang { ZHCN = "Z轴振动速度", EN = "Z-axis vibration speed" };
    public static Lang VibrationSpeed { get; } = new Lang { ZHCN = "振动速度", EN = "Vibration speed" };
    public static Lang VibrationAngle { get; } = new Lang { ZHCN = "振动角度", EN = "Vibration angle" };
    public static Lang VibrationDisplacement { get; } = new Lang { ZHCN = "振动位移", EN = "Vibration displacement" };
    public static Lang VibrationFrequency { get; } = new Lang { ZHCN = "振动频率", EN = "Frequency vibration frequency" };
    public static Lang XY_VibrationDisplacement { get; } = new Lang { ZHCN = "XY振动位移", EN = "X-axis and Y-axis Vibration displacement" };
    public static Lang XZ_VibrationDisplacement { get; } = new Lang { ZHCN = "XZ振动位移", EN = "X-axis and Z-axis Vibration displacement" };
    public static Lang YZ_VibrationDisplacement { get; } = new Lang { ZHCN = "YZ振动位移", EN = "Y-axis and Z-axis Vibration displacement" };
    public static Lang ADX { get; } = new Lang { ZHCN = "X轴振动角度", EN = "X-axis angular vibration amplitude" };
    public static Lang ADY { get; } = new Lang { ZHCN = "Y轴振动角度", EN = "Y-axis angular vibration amplitude" };
    public static Lang ADZ { get; } = new Lang { ZHCN = "Z轴振动角度", EN = "Z-axis angular vibration amplitude" };
    /// <summary>
    /// HADX to HADZ, like HDX to HDZ further down, add a high-frequency prefix to the per-axis
    /// angle and displacement texts. Each axis thus has two labels for each of those quantities,
    /// for example ADX and HADX for the X-axis angle.
    /// </summary>
    public static Lang HADX { get; } = new Lang { ZHCN = "高频X轴角度振动幅度", EN = "High frequency X-axis angular vibration amplitude" };
    public static Lang HADY { get; } = new Lang { ZHCN = "高频Y轴角度振动幅度", EN = "High frequency Y-axis angular vibration amplitude" };
    public static Lang HADZ { get; } = new Lang { ZHCN = "高频Z轴角度振动幅度", EN = "High frequency Z-axis angular vibration amplitude" };
    public static Lang DX { get; } = new Lang { ZHCN = "X轴振动位移", EN = "X-axis vibration displacement" };
    public static Lang DY { get; } = new Lang { ZHCN = "Y轴振动位移", EN = "Y-axis vibration displacement" };
    public static Lang DZ { get; } = new Lang { ZHCN = "Z轴振动位移", EN = "Z-axis vibration displacement" };
    /// <summary>
    /// AxisX, AxisY and AxisZ hold bare axis names with no quantity attached.
    /// </summary>
    public static Lang AxisX { get; } = new Lang { ZHCN = "X轴", EN = "X-axis" };
    public static Lang AxisY { get; } = new Lang { ZHCN = "Y轴", EN = "Y-axis" };
    public static Lang AxisZ { get; } = new Lang { ZHCN = "Z轴", EN = "Z-axis" };
    public static Lang HDX { get; } = new Lang { ZHCN = "高频X轴振动位移", EN = "High frequency X-axis vibration displacement" };
    public static Lang HDY { get; } = new Lang { ZHCN = "高频Y轴振动位移", EN = "High frequency Y-axis vibration displacement" };
    public static Lang HDZ { get; } = new Lang { ZHCN = "高频Z轴振动位移", EN = "High frequency Z-axis vibration displacement" };
    public static Lang HZX { get; } = new Lang { ZHCN = "X轴振动频率", EN = "X-axis frequency vibration frequency" };
    public static Lang HZY { get; } = new Lang { ZHCN = "Y轴振动频率", EN = "Y-axis frequency vibration frequency" };
    public static Lang HZZ { get; } = new Lang { ZHCN = "Z轴振动频率", EN = "Z-axis frequency vibration frequency" };
    /// <summary>
    /// TEMP is the third entry with the 温度/Temperature texts, after T and Temperature, and is a
    /// separate object from both.
    /// </summary>
    public static Lang TEMP { get; } = new Lang { ZHCN = "温度", EN = "Temperature" };
    /// <summary>
    /// From Scatterplot onward the entries name views and captions rather than measured channels.
    /// Several carry a Tips suffix in their names that appears in neither of their texts.
    /// </summary>
    public static Lang Scatterplot { get; } = new Lang { ZHCN = "散点图", EN = "Scatterplot" };
    /// <summary>
    /// NoDeviceConnected is a status message rather than a field name, but it is stored in the same
    /// two-field form as every other entry.
    /// </summary>
    public static Lang NoDeviceConnected { get; } = new Lang { ZHCN = "无设备连接", EN = "No device connected" };
    public static Lang MainTips { get; } = new Lang { ZHCN = "主界面", EN = "Main interface" };
    public static Lang DataTips { get; } = new Lang { ZHCN = "数据", EN = "Data" };
    public static Lang DataListTips { get; } = new Lang { ZHCN = "数据列表", EN = "Data list" };
    public static Lang GraphTips { get; } = new Lang { ZHCN = "曲线图", EN = "Graph" };
    public static Lang AccelerationTips { get; } = new Lang { ZHCN = "加速度", EN = "Acceleration" };
    public static Lang TimeTips { get; } = new Lang { ZHCN = "时间", EN = "Time" };
    public static Lang AngularVelocityTips { get; } = new Lang { ZHCN = "角速度", EN = "Angular velocity" };
    public static Lang MagneticFieldTips { get; } = new Lang { ZHCN = "磁场", EN = "Magnetic field" };
    public static Lang MapTips { get; } = new Lang { ZHCN = "地图", EN = "Map" };
    public static Lang DPoseTips { get; } = new Lang { ZHCN = "3D姿态", EN = "3D pose" };
    public static Lang SpeedTips { get; } = new Lang { ZHCN = "速度", EN = "speed" };
    public static Lang RotationsTips { get; } = new Lang { ZHCN = "转数", EN = "Number rotations" };
    public static Lang PositioningTips { get; } = new Lang { ZHCN = "定位坐标图", EN = "Positioning coordinate map" };
    public static Lang ToolNoTips { get; } = new Lang { ZHCN = "机具号", EN = "Tool No" };
    /// <summary>
    /// UploadIntervalTips is the last entry. A new label added in the same one-line form gets only
    /// the fields its initializer assigns, so leaving out ZHCN or EN leaves that field at whatever
    /// default Lang gives it.
    /// </summary>
    public static Lang UploadIntervalTips { get; } = new Lang { ZHCN = "上传间隔", EN = "Upload interval" };
}
