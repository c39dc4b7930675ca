/*
 * Holds the settings of the scatter-plot view: a title, a column count, a point limit and the
 * per-chart configurations.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity
{
    public class ScatterPlotEChartViewOption
    {
        /// <summary>
        /// 散点图标题
        /// </summary>
        public string Title { get; set; } = "散点图";
        /// <summary>
        /// 列数
        /// </summary>
        public int Columns { get; set; } = 2;
        /// <summary>
        /// 点数
        /// </summary>
        public int DotCount { get; set; } = 100000;
        /// <summary>
        /// 数据
        /// </summary>
        public List<DataScatterPlotEChartItemConfig> Items { get; set; } = new List<DataScatterPlotEChartItemConfig>();

    }
}
