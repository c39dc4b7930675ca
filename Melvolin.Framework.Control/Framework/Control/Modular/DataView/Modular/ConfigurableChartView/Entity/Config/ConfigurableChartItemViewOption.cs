/*
 * Defines the data saved to the XML config. A chart option holds its name, axis titles, point
 * count, sort number and list of lines, and each line holds its name, key, script text, suffix,
 * sort number and color. New options start with localized axis titles, 500 points and an empty
 * line list.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.WPF;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config
{
    /// <summary>
    /// 可编程曲线图-自定义配置-启用配置
    /// </summary>
    public class ConfigurableChartItemViewOption
    {
        # region  配置属性
        /// <summary>
        /// UGraphChart-图表名称
        /// </summary>
        public String ChartName { get; set; }
        /// <summary>
        /// UGraphChart-图表纵坐标名
        /// </summary>
        public String VerticalTitle { get; set; } = dataTips.ToString();
        /// <summary>
        /// UGraphChart-图表横坐标名
        /// </summary>
        public String HorizontalTitle { get; set; } = timeTips.ToString();
        /// <summary>
        /// 显示点数
        /// </summary>
        public int DotCount { get; set; } = 500;
        /// <summary>
        /// 曲线列表
        /// </summary>
        public List<ConfigurableChartLine> Lines { get; set; } = new List<ConfigurableChartLine>();
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// Static, so these exist before any instance initializer reads them for the default axis
        /// titles; the text is taken when each option is created.
        /// </summary>
        private static Lang dataTips = new Lang
        {
            ZHCN = "数据",
            EN = "data"
        };
        private static Lang timeTips = new Lang
        {
            ZHCN = "时间",
            EN = "time"
        };
        /// <summary>
        /// 构造方法
        /// </summary>
        public ConfigurableChartItemViewOption() { }
        #endregion

    }
    public class ConfigurableChartLine : BaseViewModel
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 协议关键字
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 执行js方法
        /// </summary>
        public string CsScript { get; set; }
        /// <summary>
        /// 后缀
        /// </summary>
        public string Suffix { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// Left at its default value, the color prints as #00000000, and the chart item then picks
        /// a palette color for the line.
        /// </summary>
        public Color Color { get; set; }
    }
}
