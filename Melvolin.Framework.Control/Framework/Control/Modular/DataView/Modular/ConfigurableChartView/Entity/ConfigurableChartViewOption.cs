/*
 * Holds one chart configuration. It has a title that defaults to a fixed caption, a list of item
 * options and a list of defined line keys, and both lists start empty rather than null.
 */
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
namespace Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity
{
    /// <summary>
    /// 数据表配置类
    /// </summary>
    public class ConfigurableChartViewOption
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title = "曲线图";

        /// <summary>
        /// Starts as an empty list, so callers can add items without a null check.
        /// </summary>
        public List<ConfigurableChartItemViewOption> Items { get; set; } = new List<ConfigurableChartItemViewOption>();

        /// <summary>
        /// 定义使用的keys(键值列表)
        /// </summary>
        public List<ConfigurableChartLine> DefinKeys = new List<ConfigurableChartLine>();
    }
}
