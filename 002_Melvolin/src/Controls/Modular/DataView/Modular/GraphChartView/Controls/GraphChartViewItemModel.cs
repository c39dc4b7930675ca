/*
 * Holds the bindable state of one chart. The titles, the requested point count and the run flag
 * each raise a property change when set. The AppendData event carries a row of line values from
 * the chart group to the chart control subscribed to it.
 */
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Controls.Modular.DataView.Modular.GraphChartView.Entity;

namespace Melvolin.Controls.Modular.DataView.Modular.GraphChartView.Controls
{
    public class GraphChartViewItemModel : BaseViewModel
    {
        public delegate void AppendDataHandler(double[] datas);
        public event AppendDataHandler AppendData;
        /// <summary>
        /// Raised by GraphChartViewModel.OnUpdate with one value per configured line, and does
        /// nothing when no chart has subscribed.
        /// </summary>
        public void AppendDataInvoke(double[] datas)
        {
            AppendData?.Invoke(datas);
        }



        private string _chartName = "";
        public string chartName
        {
            get
            {
                return _chartName;
            }
            set
            {
                _chartName = value;
                NotifyPropertyChange("chartName");
            }
        }
        private string _verticalTitle = "";
        public string verticalTitle
        {
            get
            {
                return _verticalTitle;
            }
            set
            {
                _verticalTitle = value;
                NotifyPropertyChange("verticalTitle");
            }
        }
        private string _horizontalTitle = "";
        public string horizontalTitle
        {
            get
            {
                return _horizontalTitle;
            }
            set
            {
                _horizontalTitle = value;
                NotifyPropertyChange("horizontalTitle");
            }
        }

        /// <summary>
        /// AddDevice overwrites this default with the option's DotCount before the chart reads it,
        /// and the chart clamps whatever it reads to the range 0 to 500.
        /// </summary>
        private int _dotCount = 10000;
        public int dotCount
        {
            get
            {
                return _dotCount;
            }
            set
            {
                _dotCount = value;
                NotifyPropertyChange("dotCount");
            }
        }

        /// <summary>
        /// 是否执行绘图操作
        /// </summary>
        bool _run;
        /// <summary>
        /// Starts false, so samples are dropped until the chart's plot reports itself visible.
        /// </summary>
        public bool run
        {
            get
            {
                return _run;
            }
            set
            {
                _run = value;
                NotifyPropertyChange("run");
            }
        }

        /// <summary>
        /// Replaced with the item's option in GraphChartViewModel.AddDevice; OnUpdate reads its
        /// Lines to know which keys to plot.
        /// </summary>
        internal GraphChartViewItemOption dataGraphChartItemConfig = new GraphChartViewItemOption();
    }

}
