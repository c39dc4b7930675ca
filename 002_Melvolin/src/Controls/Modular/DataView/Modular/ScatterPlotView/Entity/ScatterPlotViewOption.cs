/*
 * Configuration and point types for chart views. Each item config names a chart, its axis titles,
 * a point count, a sort order and the calculation options drawn as lines. The view options hold a
 * title and a list of such items, and the point classes pair an x value with a y value.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Entity
{
    /// <summary>
    /// Each property is marked XmlIgnore, so XmlSerializer skips all of them. Defaults give axis
    /// titles for data against time, 10000 points and sort order 0.
    /// </summary>
    public class DataChartItemConfig : BaseViewModel
    {
        /// <summary>
        /// 图名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ChartName { get; set; }
        /// <summary>
        /// 垂直标题
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string VerticalTitle { get; set; } = "数据";
        /// <summary>
        /// 水平标题
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string HorizontalTitle { get; set; } = "时间";

        /// <summary>
        /// 数据点数
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int DotCount { get; set; } = 10000;

        /// <summary>
        /// 顺序
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Sort { get; set; } = 0;

        /// <summary>
        /// 线
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<CalcOption> Lines { get; set; } = new List<CalcOption>();
    }

    /// <summary>
    /// Has the same members and defaults as DataChartItemConfig, but is a separate type; it is the
    /// item type used by ScatterPlotEChartViewOption.
    /// </summary>
    public class DataScatterPlotEChartItemConfig:BaseViewModel
    {
        /// <summary>
        /// 图名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ChartName { get; set; }
        /// <summary>
        /// 垂直标题
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string VerticalTitle { get; set; } = "数据";
        /// <summary>
        /// 水平标题
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string HorizontalTitle { get; set; } = "时间";

        /// <summary>
        /// 数据点数
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int DotCount { get; set; } = 10000;

        /// <summary>
        /// 顺序
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Sort { get; set; } = 0;

        /// <summary>
        /// 线
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<CalcOption> Lines { get; set; } = new List<CalcOption>();
    }

    /// <summary>
    /// Unlike the item configs, its properties carry no XmlIgnore. The defaults are two columns and
    /// a 100000-point maximum, ten times the per-item DotCount default.
    /// </summary>
    public class ScatterPlotEChartViewOption
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; } = "散点图";
        /// <summary>
        /// 列数
        /// </summary>
        public int Columns { get; set; } = 2;

        /// <summary>
        /// 最大数据点数
        /// </summary>
        public int DotCount { get; set; } = 100000;

        /// <summary>
        /// 图表数据源
        /// </summary>
        public List<DataScatterPlotEChartItemConfig> Items { get; set; } = new List<DataScatterPlotEChartItemConfig>();
    }

    /// <summary>
    /// Holds a title and a list of DataChartItemConfig. It has no column or point-count settings.
    /// </summary>
    public class EChartViewOption
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; } = "散点图";


        /// <summary>
        /// 图表数据源
        /// </summary>
        public List<DataChartItemConfig> Items { get; set; } = new List<DataChartItemConfig>();
    }


    /// <summary>
    /// An immutable-by-construction pair of coordinates, though both setters remain public.
    /// </summary>
    public class ScatterPlotEChartPointInfo
    {

        public double xValue { get; set; }
        public double yValue { get; set; }

        public ScatterPlotEChartPointInfo(double xValue, double yValue)
        {
            this.xValue = xValue;
            this.yValue = yValue;
        }
    }

    /// <summary>
    /// Has the same shape as ScatterPlotEChartPointInfo, with x and y supplied through the
    /// constructor.
    /// </summary>
    public class EChartPointInfo
    {

        public double xValue { get; set; }
        public double yValue { get; set; }

        public EChartPointInfo(double xValue, double yValue)
        {
            this.xValue = xValue;
            this.yValue = yValue;
        }
    }
}
