using System;

namespace Melvolin.Framework.Control.Modular.DataView.Enum
{
    /// <summary>
    /// Regular views count up from 0 (BaiduMapView is 7). The dedicated views are pinned at 998 to
    /// 1001, so regular members can be added without moving them. Obsolete with false only raises
    /// warnings.
    /// </summary>
    public enum ItemViewType
    {
        /// <summary>
        /// 数据列表
        /// </summary>
        DataListView,

        /// <summary>
        /// 数据曲线图
        /// </summary>
        DataGraphChartView,

        /// <summary>
        /// 数据列表图
        /// </summary>
        DataTableView,

        /// <summary>
        /// GPS经纬度图
        /// </summary>
        GPSCoordChart,

        /// <summary>
        /// RTK定位经纬度图
        /// </summary>
        RTKPositionMap,

        /// <summary>
        /// 湿温度视图（WiFi通讯）
        /// </summary>
        HumitureWIFI,

        GPSMapView,

        BaiduMapView,

        #region 几个专用View

        /// <summary>
        /// 首页
        /// </summary>
        [Obsolete("这类专用视图，不需要做统一UI封装，直接用原始配置数据显示就可以。也保留数字化搭建能力。",false)]
        UJY61NHomeView = 998,

        /// <summary>
        /// UFOG视图位置散点视图
        /// </summary>
        [Obsolete("功能想法暂时搁置。",false)]
        UFOGScatterPlot = 999,

        /// <summary>
        /// 室内定位定姿
        /// </summary>
        [Obsolete("交付平台开发",false)]
        UShiNeiDingWeiDingZhi = 1000,

        /// <summary>
        /// 原始数据查看页面
        /// </summary>
        [Obsolete("开发模式开始之后，应用交付平台的自动适配UI，判断源数据包含哪些通道的源数据",false)]
        OriginalDataView=1001


        #endregion

    }
}
