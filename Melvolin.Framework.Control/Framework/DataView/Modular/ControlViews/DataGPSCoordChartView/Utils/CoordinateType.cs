namespace Melvolin.Framework.DataView.Modular.ControlViews.DataGPSCoordChartView.Utils
{
    /// <summary>
    /// 坐标系统
    /// </summary>
    public enum CoordinateType
    {
        /// <summary>
        /// 北京独立坐标系  北京54
        /// </summary>
        BeiJing54,

        /// <summary>
        /// 西安独立坐标系  西安80
        /// </summary>
        XiAn80,

        /// <summary>
        /// 世界标准坐标系  WGS-84坐标系
        /// </summary>
        WGS84,

        /// <summary>
        /// 原始GPS值，不进行转换
        /// </summary>
        None
    }
}
