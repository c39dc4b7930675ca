/*
 * Holds one x and y pair, set together through the constructor, with the same shape as
 * ScatterPlotEChartPointInfo.
 */
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity
{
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
