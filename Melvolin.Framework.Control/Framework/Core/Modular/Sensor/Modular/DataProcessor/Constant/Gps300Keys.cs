namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// JY270导航数据格式化的Json键名集合。
    /// </summary>
    public class Gps300Keys
    {
        #region Attribute

        /// <summary>
        /// 判断车辆是否在运动时间，其值不为0表示车辆在运动时间
        /// </summary>
        public static string STATUS_CN { get; } = "STATUS_CN";
        /// <summary>
        /// PC的系统时间
        /// </summary>
        public static string PCTime { get; } = "PCTime";
        /// <summary>
        /// 纬度
        /// </summary>
        public static string Lat { get; } = "Lat";
        /// <summary>
        /// 纬度（度）
        /// </summary>
        public static string LatDeg { get; } = "LatDeg";
        /// <summary>
        /// 经度
        /// </summary>
        public static string Lon { get; } = "Lon";
        /// <summary>
        /// 经度（度）
        /// </summary>
        public static string LonDeg { get; } = "LonDeg";
        /// <summary>
        /// 对接收到GPS输出内容的编号
        /// </summary>
        public static string SN { get; } = "SN";
        /// <summary>
        /// 定位精度因子
        /// </summary>
        public static string PDOP { get; } = "PDOP";
        /// <summary>
        /// GPS定位的海拔高度，单位为米（m）
        /// </summary>
        public static string GPSHeight { get; } = "GPSHeight";
        /// <summary>
        /// GPS授时的时间输出
        /// </summary>
        public static string GPSTime { get; } = "GPSTime";
        /// <summary>
        /// 单片机解算的速度，单位为厘米每秒（cm/s）
        /// </summary>
        public static string GroundVelocity { get; } = "GroundVelocity";
        /// <summary>
        /// 单片机解算的速度，单位为千米每小时（km/h）
        /// </summary>
        public static string GroundVelocitykm { get; } = "GroundVelocitykm";
        /// <summary>
        /// GPS航向角
        /// </summary>
        public static string GPSYaw { get; } = "GPSYaw";
        /// <summary>
        /// 车辆本次静止后启用动态校正之前，解算姿态通道的原始值
        /// </summary>
        public static string AccXYZ_1 { get; } = "AccXYZ_1";
        /// <summary>
        /// 车辆本次静止后启用动态校正之后，解算姿态通道的原始值
        /// </summary>
        public static string AccXYZ_2 { get; } = "AccXYZ_2";
        /// <summary>
        /// 动态校正的投影误差最佳校正值
        /// </summary>
        public static string GccXYZ_0 { get; } = "GccXYZ_0";
        /// <summary>
        /// 参与校正的合力值z轴（车体前进方向）投影值的最小值；
        /// </summary>
        public static string GccXYZ_1 { get; } = "GccXYZ_1";
        /// <summary>
        /// 参与校正的合力值z轴（车体前进方向）投影值的最大值；
        /// </summary>
        public static string GccXYZ_2 { get; } = "GccXYZ_2";
        /// <summary>
        /// 车载单位的工作状态
        /// </summary>
        public static string STATUS { get; } = "STATUS";
        /// <summary>
        /// X轴静止状态检测到的静态零偏值
        /// </summary>
        public static string AccXYZ_0 { get; } = "AccXYZ_0";
        /// <summary>
        /// 读取安装角的校正标志
        /// </summary>
        public static string AND_DGet_Flag { get; } = "AND_DGet_Flag";
        /// <summary>
        /// 校正的类型
        /// </summary>
        public static string Fix_Kind_Flag { get; } = "Fix_Kind_Flag";
        /// <summary>
        /// GPS信号丢失时，算法依赖惯性测量系统进行推算的标志
        /// </summary>
        public static string Ins_Run_Flag { get; } = "Ins_Run_Flag";
        /// <summary>
        /// 车辆自校正的过程值
        /// </summary>
        public static string Fix_Roll_Flag { get; } = "Fix_Roll_Flag";
        /// <summary>
        /// 车辆自校正的过程值
        /// </summary>
        public static string Fix_Pitch_Flag { get; } = "Fix_Pitch_Flag";
        /// <summary>
        /// ubi设置使能打开的标志
        /// </summary>
        public static string UBI_On_Flag { get; } = "UBI_On_Flag";
        /// <summary>
        /// ubi的工作类型
        /// </summary>
        public static string UBI_Kind_Flag { get; } = "UBI_Kind_Flag";
        /// <summary>
        /// ubi的第一个设置值
        /// </summary>
        public static string UBI_A_Set { get; } = "UBI_A_Set";
        /// <summary>
        /// ubi的第二个设置值
        /// </summary>
        public static string UBI_B_Set { get; } = "UBI_B_Set";
        /// <summary>
        /// x的模拟数据输出值
        /// </summary>
        public static string Acc_X_Data { get; } = "Acc_X_Data";
        /// <summary>
        /// y的模拟数据输出值
        /// </summary>
        public static string Acc_Y_Data { get; } = "Acc_Y_Data";
        /// <summary>
        /// z的模拟数据输出值
        /// </summary>
        public static string Gyr_Z_Data { get; } = "Gyr_Z_Data";
        /// <summary>
        /// 俯仰角解算的输出值
        /// </summary>
        public static string Pitch_Angle { get; } = "Pitch_Angle";
        /// <summary>
        /// 翻滚角解算的输出值
        /// </summary>
        public static string Roll_Angle { get; } = "Roll_Angle";
        /// <summary>
        /// 车体方向角解算的输出值
        /// </summary>
        public static string Yaw_Angle { get; } = "Yaw_Angle";
        /// <summary>
        /// 当前车速
        /// </summary>
        public static string Car_Speed { get; } = "Car_Speed";
        /// <summary>
        /// 算法是否启用惯性解算的标志
        /// </summary>
        public static string INS_Flag { get; } = "INS_Flag";
        /// <summary>
        /// ubi在线计数值
        /// </summary>
        public static string UBI_Num { get; } = "UBI_Num";
        /// <summary>
        /// ubi是否输出捷联数据的标志
        /// </summary>
        public static string UBI_Valid { get; } = "UBI_Valid";
        /// <summary>
        /// 数据的新鲜度
        /// </summary>
        public static string Coll_T_Data { get; } = "Coll_T_Data";
        /// <summary>
        /// 数据的新鲜度
        /// </summary>
        public static string Coll_T_Heading { get; } = "Coll_T_Heading";
        /// <summary>
        /// 数组融合的工作状态
        /// </summary>
        public static string AND_DGet_Flag_Text { get; } = "AND_DGet_Flag_Text";
        /// <summary>
        /// 车辆静止后超时，设置校正标志
        /// </summary>
        public static string UBI_On_Flag_Text { get; } = "UBI_On_Flag_Text";
        /// <summary>
        /// 启用动态校正的类型
        /// </summary>
        public static string UBI_Kind_Flag_Text { get; } = "UBI_Kind_Flag_Text";
        /// <summary>
        /// 车辆启动后超时，设置自标定标志
        /// </summary>
        public static string UBI_Valid_Text { get; } = "UBI_Valid_Text";
        /// <summary>
        /// 行车模式
        /// </summary>
        public static string Ins_Run_Flag_Text { get; } = "Ins_Run_Flag_Text";
        /// <summary>
        /// 限速档 
        /// </summary>
        public static string SpeedNum { get; } = "SpeedNum";
        /// <summary>
        /// 行车状态
        /// </summary>
        public static string SpeedEnable_Text { get; } = "SpeedEnable_Text";
        /// <summary>
        /// 行车状态
        /// </summary>
        public static string SpeedEnable { get; } = "SpeedEnable";
        /// <summary>
        /// VRU零漂阈值
        /// </summary>
        public static string Run_Inetial_Flag_Text { get; } = "Run_Inetial_Flag_Text";
        /// <summary>
        /// VRU零漂阈值
        /// </summary>
        public static string Run_Inetial_Flag { get; } = "Run_Inetial_Flag";
        /// <summary>
        /// 当前工作状态
        /// </summary>
        public static string UBI_Kind_Text { get; } = "UBI_Kind_Text";
        /// <summary>
        /// 当前工作状态
        /// </summary>
        public static string UBI_Kind { get; } = "UBI_Kind";
        /// <summary>
        /// 直线标志
        /// </summary>
        public static string LineFlag_Text { get; } = "LineFlag_Text";
        /// <summary>
        /// 直线标志
        /// </summary>
        public static string LineFlag { get; } = "LineFlag";
        /// <summary>
        /// 静止标志
        /// </summary>
        public static string StaticFlag_Text { get; } = "StaticFlag_Text";
        /// <summary>
        /// 静止标志
        /// </summary>
        public static string StaticFlag { get; } = "StaticFlag";
        /// <summary>
        /// 行车的状态判断
        /// </summary>
        public static string Run_State_Flag_Text { get; } = "Run_State_Flag_Text";
        /// <summary>
        /// 行车的状态判断
        /// </summary>
        public static string Run_State_Flag { get; } = "Run_State_Flag";
        /// <summary>
        /// 数据配置，自动切换惯性标志
        /// </summary>
        public static string INS_Text { get; } = "INS_Text";
        /// <summary>
        /// 数据配置，自动切换惯性标志
        /// </summary>
        public static string INS { get; } = "INS";
        #endregion
    }
}
