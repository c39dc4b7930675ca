/*
 * Describes one chart: its name, its axis titles, a point count that defaults to 10000, a sort
 * value and its CalcOption lines. It derives from BaseViewModel, and every property carries
 * XmlIgnore.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity
{
    public class DataChartItemConfig : BaseViewModel
    {
        [XmlIgnore]
        public string ChartName { get; set; }
        [XmlIgnore]
        public string VerticalTitle { get; set; } = "数据";
        [XmlIgnore]
        public string HorizontalTitle { get; set; } = "时间";
        [XmlIgnore]
        public int DotCount { get; set; } = 10000; 
        [XmlIgnore]
        public int Sort { get; set; }
        [XmlIgnore]
        public List<CalcOption> Lines { get; set; } = new List<CalcOption>();
    }
}
