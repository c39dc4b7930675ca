/*
 * Settings for one chart panel: name, sort order, the lines to draw, axis titles and point count.
 * Every property carries XmlIgnore, so XML serialization of this type writes none of them.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GraphChartView.Entity
{
    /// 曲线图配置选项
    public class GraphChartViewItemOption : BaseViewModel
    {
        /// <summary>
        /// Shared Lang texts, turned into strings with + "" when each new instance sets its default
        /// axis titles.
        /// </summary>
        private static Lang dataTips = new Lang() { ZHCN = "数据", EN = "data" };
        private static Lang timeTips = new Lang() { ZHCN = "时间", EN = "time" };

        ///	图表名

        [XmlIgnore]
        public string ChartName { get; set; }
        [XmlIgnore]
        public int Sort { get; set; }
        [XmlIgnore]
        public List<CalcOption> Lines { get; set; } = new List<CalcOption> { };
        [XmlIgnore]
        public string VerticalTitle { get; set; } = dataTips + "";
        [XmlIgnore]
        public string HorizontalTitle { get; set; } = timeTips + "";
        [XmlIgnore]
        public int DotCount { get; set; } = 10000;
    }
}
