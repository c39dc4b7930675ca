/*
 * Settings for a whole curve-chart view: the title that GraphChartView.GetTitle returns, and one
 * option per chart panel.
 */
using System.Collections.Generic;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GraphChartView.Entity
{
    /// 曲线图配置
    public class GraphChartViewOption
    {
        public string Title { get; set; } = "曲线图";
        public List<GraphChartViewItemOption> Items { get; set; } = new List<GraphChartViewItemOption>();
    }
}
