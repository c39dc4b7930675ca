/*
 * Holds one chart point. Json.NET writes it as an object with xValue and yValue inside each batch
 * sent to the page.
 */
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity
{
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
}
