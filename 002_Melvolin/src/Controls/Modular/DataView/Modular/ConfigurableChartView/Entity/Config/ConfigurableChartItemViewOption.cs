/*
 * Describes one chart: its display name, axis titles, point count, sort order and the lines it
 * draws. The axis titles start as the localised text of two static Lang values. Static
 * initialisers run before any instance exists, so these instance defaults can read them.
 */
using HandyControl.Expression.Shapes;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity.Config
{
    public class ConfigurableChartItemViewOption
    {
        /// <summary>
        /// 图表待展示的名称
        /// </summary>
        public string ChartName { get; set; }

        /// <summary>
        /// 垂直轴标题
        /// </summary>
        public string VerticalTitle { get; set; } = dataTips.ToString();

        /// <summary>
        /// 水平轴标题
        /// </summary>
        public string HorizontalTitle { get; set; } = timeTips.ToString();

        /// <summary>
        /// 数据点数 
        /// 定数、变数
        /// </summary>
        public int DotCount { get; set; } = 500;

        /// <summary>
        /// 图表排序
        /// </summary>
        public int Sort { get; set; } = 0;

        /// <summary>
        /// 数据线条
        /// </summary>
        public List<ConfigurableChartLine> Lines { get; set; } = new List<ConfigurableChartLine>();

        /// <summary>
        /// Default axis-title texts. ToString is taken once per new instance, when that instance's
        /// property initialisers run.
        /// </summary>
        private static Lang dataTips = new Lang() { ZHCN = "数据", EN = "data" };
        private static Lang timeTips = new Lang() { ZHCN = "时间", EN = "time" };
    }
}
