namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// JY901差分GPS格式化的Json键名集合。
    /// </summary>
    public static class RTKSensorKey
    {
        #region Attribute

        /// <summary>
        /// 硬件执行时间戳，单位:毫秒(ms)
        /// </summary>
        public static string ChipTime { get; } = "ChipTime";
        /// <summary>
        /// PC系统时间，采样时间戳，单位:毫秒(ms)
        /// </summary>
        public static string PCTime { get; } = "PCTime";

        /// <summary>
        /// 加速度，单位:米每平方秒(m/s2）
        /// </summary>
        public static string AccX { get; } = "AccX";
        /// <summary>
        /// 加速度，单位:米每平方秒(m/s2）
        /// </summary>
        public static string AccY { get; } = "AccY";
        /// <summary>
        /// 加速度，单位:米每平方秒(m/s2）
        /// </summary>
        public static string AccZ { get; } = "AccZ";

        /// <summary>
        /// 角速度，单位:度每秒(°/s)]
        /// </summary>
        public static string AsX { get; } = "AsX";
        /// <summary>
        /// 角速度，单位:度每秒(°/s)]
        /// </summary>
        public static string AsY { get; } = "AsY";
        /// <summary>
        /// 角速度，单位:度每秒(°/s)]
        /// </summary>
        public static string AsZ { get; } = "AsZ";

        /// <summary>
        /// 角度，单位:度(°)[-180,180]
        /// </summary>
        public static string AngleX { get; } = "AngleX";
        /// <summary>
        /// 角度，单位:度(°)[-180,180]
        /// </summary>
        public static string AngleY { get; } = "AngleY";
        /// <summary>
        /// 角度，单位:度(°)[-180,180]
        /// </summary>
        public static string AngleZ { get; } = "AngleZ";

        /// <summary>
        /// 温度，单位:摄氏度(℃)
        /// </summary>
        public static string T { get; } = "T";

        /// <summary>
        /// GPS定位的的经度，单位为度（度分格式）
        /// </summary>
        public static string Lon { get; } = "Lon";
        /// <summary>
        /// GPS定位的的经度，单位为度（度格式）
        /// </summary>
        public static string LongitudeDeg { get; } = "LonDeg";
        /// <summary>
        /// GPS定位的纬度，单位为度（度分格式）
        /// </summary>
        public static string Lat { get; } = "Lat";
        /// <summary>
        /// GPS定位的的纬度，单位为度（度格式）
        /// </summary>
        public static string LatitudeDeg { get; } = "LatDeg";
        /// <summary>
        /// GPS定位的海拔高度， 单位为米（m）
        /// </summary>
        public static string GPSHeight { get; } = "GPSHeight";
        /// <summary>
        /// PDOP定位精度因子
        /// </summary>
        public static string PDOP { get; } = "PDOP";

        /// <summary>
        /// 卫星授时的时间，含年月日时分秒
        /// </summary>
        public static string GPSTime { get; } = "GPSTime";
        /// <summary>
        /// GPS时间（时）
        /// </summary>
        public static string GPS_Hour { get; } = "GPS_Hour";
        /// <summary>
        /// GPS时间（分）
        /// </summary>
        public static string GPS_Minute { get; } = "GPS_Minute";
        /// <summary>
        /// GPS时间（秒）
        /// </summary>
        public static string GPS_Second { get; } = "GPS_Second";
        /// <summary>
        /// GPS时间（毫秒）
        /// </summary>

        public static string GPS_Millisecond { get; } = "GPS_Millisecond";
        /// <summary>
        /// GPS航向角
        /// </summary>
        public static string GPSYaw { get; } = "GPSYaw";
        /// <summary>
        /// 地面速度，单位为cm/s，1cm/s=0.036km/h
        /// </summary>
        public static string GPSV { get; } = "GPSV";
        /// <summary>
        /// 对接收到GPS输出内容的编号
        /// </summary>
        public static string SN { get; } = "SN";
        /// <summary>
        /// 模块工作状态
        /// </summary>
        public static string STATUS { get; } = "STATUS";
        /// <summary>
        /// STATUS.TEXT 模块工作状态
        /// 
        /// </summary>
        public static string STATUS_TEXT { get; } = "STATUS.TEXT";
        /// <summary>
        /// 差分模式模块X方向的坐标偏移值
        /// </summary>
        public static string DiffX { get; } = "DiffX";
        /// <summary>
        /// 差分模式模块Y方向的坐标偏移值
        /// </summary>
        public static string DiffY { get; } = "DiffY";
        /// <summary>
        /// 差分模式模块Z方向的坐标偏移值
        /// </summary>
        public static string DiffZ { get; } = "DiffZ";
        /// <summary>
        /// 差分模式下移动端模块与基站模块的距离值
        /// </summary>
        public static string Distance { get; } = "Distance";
        /// <summary>
        /// 差分模式下数据的工作状态
        /// </summary>
        public static string FGState { get; } = "FGState";
        /// <summary>
        /// FGState.TEXT 差分模式下数据的工作状态
        /// </summary>
        public static string FGState_TEXT { get; } = "FGState_TEXT";
        /// <summary>
        /// 初始化状态
        /// </summary>
        public static string RTKState { get; } = "RTKState";
        /// <summary>
        /// 初始化状态
        /// </summary>
        public static string RTKState_TEXT { get; } = "RTKState_TEXT";
        /// <summary>
        /// 当前基站模块的工作模式
        /// </summary>
        public static string BaseStation { get; } = "BaseStation";
        /// <summary>
        /// BaseStation.TEXT 当前基站模块的工作模式
        /// </summary>
        public static string BaseStation_TEXT { get; } = "BaseStation_TEXT";
        /// <summary>
        /// 固件版本号
        /// </summary>
        public static string VersionNumber { get; } = "VersionNumber";

        /// <summary>
        /// 产品序列号
        /// </summary>
        public static string SerialNumber { get; } = "SerialNumber";
        /// <summary>
        /// 差分模式模块与基站模块的航向角
        /// </summary>
        public static string DiffYaw { get; } = "DiffYaw";
        /// <summary>
        /// 差分模式模块与基站模块的海拔高度差
        /// </summary>
        public static string DiffHeight { get; } = "DiffHeight";
        /// <summary>
        /// 差分模式模块与基站模块的距离
        /// </summary>
        public static string DiffDistance { get; } = "DiffDistance";
        /// <summary>
        /// 表征网络质量的值，取值0-31之间，值越大网络质量越好
        /// </summary>
        public static string NET_CSQ { get; set; } = "NET_CSQ";
        /// <summary>
        /// 4G连接状态，0b000：未知，未开启，0b001：注册上 0b010：注册上  0b011：注册上  0b100：注册网络被拒绝  0b101：拥塞等待
        /// </summary>
        public static string FG_DataVolume { get; set; } = "FG_DataVolume";
        /// <summary>
        /// 初始化信息
        /// </summary>
        public static string RTK_InitInfo { get; set; } = "RTK_InitInfo";
        /// <summary>
        /// 初始化信息对应的文本
        /// </summary>
        public static string RTK_InitInfo_Text { get; set; } = "RTK_InitInfo_Text";
        #endregion
    }
}
