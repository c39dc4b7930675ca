using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity
{
    /// <summary>
    /// Holds a titled list of DataChartItemConfig entries. It has neither the column setting nor
    /// the point count of ScatterPlotEChartViewOption.
    /// </summary>
    public class EChartViewOption
    {
        /// <summary>
        /// 散点图标题
        /// </summary>
        public string Title { get; set; } = "散点图";
        /// <summary>
        /// 数据
        /// </summary>
        public List<DataChartItemConfig> Items { get; set; } = new List<DataChartItemConfig>();

    }
}
