/*
 * Bindable state for one chart panel. The chart and axis titles, the requested point count and the
 * run flag each raise a property-change notification when set. AppendDataInvoke passes a sample
 * array to the handlers subscribed to AppendData, such as the one GraphChartViewItem.InitChart
 * adds.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GraphChartView.Controls
{
    /// 曲线图模型
    public class GraphChartViewItemModel : BaseViewModel
    {
        /// <summary>
        /// Starts as a fresh option object, so it is never null unless replaced.
        /// </summary>
        internal Modular.GraphChartView.Entity.GraphChartViewItemOption dataGraphChartItemConfig = new Modular.GraphChartView.Entity.GraphChartViewItemOption();
        private string _chartName = "";

        ///	图表名
        public string chartName
        {
            get { return _chartName; }
            set { _chartName = value; NotifyPropertyChange("chartName"); }
        }
        private string _verticalTitle = "";

        ///竖直线标题
        public string verticalTitle
        {
            get { return _verticalTitle; }
            set { _verticalTitle = value; NotifyPropertyChange("verticalTitle"); }
        }
        private string _horizontalTitle = "";
        ///水平线标题
        public string horizontalTitle
        {
            get { return _horizontalTitle; }
            set { _horizontalTitle = value; NotifyPropertyChange("horizontalTitle"); }
        }
        /// <summary>
        /// The chart panel clamps this default of 10000 to 500 and writes the clamped value back.
        /// </summary>
        private int _dotCount = 10000;

        public int dotCount
        {
            get { return _dotCount; }
            set { _dotCount = value; NotifyPropertyChange("dotCount"); }
        }
        /// <summary>
        /// Starts false, so samples are dropped until the plotter reports it is visible.
        /// </summary>
        private bool _run = false;

        public bool run
        {
            get { return _run; }
            set { _run = value; NotifyPropertyChange("run"); }
        }
        public delegate void AppendDataHandler(double[] datas);/// 追加数据
        public event AppendDataHandler AppendData;
        /// <summary>
        /// With no subscriber, the call does nothing.
        /// </summary>
        public void AppendDataInvoke(double[] datas)
        {
            if (AppendData != null)
            {
                AppendData(datas);
            }
        }
    }
}
