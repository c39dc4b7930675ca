/*
 * A view model for one device's scatter-chart page. It keeps the page control it was built with
 * and passes batches of points to that page's helper. ScatterPlotViewModel creates one per device,
 * runs the page's Init and then calls AddPoint for each complete live reading. The four properties
 * only store values: their setters call nothing else.
 */
using System.Collections.Generic;
using System.Windows;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Controls
{
    /// <summary>
    /// ScatterPlotViewGroupItem.xaml 的视图模型类
    /// </summary>
    public class ScatterPlotViewGroupItemModel : BaseViewModel
    {
        private ScatterPlotViewGroupItem scatterPlotViewGroupItem;
        /// <summary>
        /// ScatterPlotViewGroupItemModel的构造方法
        /// </summary>
        /// <param name="scatterPlotViewGroupItem"></param>
        public ScatterPlotViewGroupItemModel(ScatterPlotViewGroupItem scatterPlotViewGroupItem)
        {
            this.scatterPlotViewGroupItem = scatterPlotViewGroupItem;
        }

        /// <summary>
        /// 添加点
        /// </summary>
        /// <param name="scatterPlotEChartPointInfos"></param>
        public void AddPoint(List<ScatterPlotEChartPointInfo> scatterPlotEChartPointInfos)
        {
            // The helper exists only if the page's Init found its HTML template; otherwise this
            // throws. The list holds one point per chart, in the order of the option's Items.
            scatterPlotViewGroupItem.scatterPlotHelper.AddPoint(scatterPlotEChartPointInfos);

        }

        /// <summary>
        /// This starts as an empty string, not null. The page's label takes the device name
        /// directly instead of from here.
        /// </summary>
        private string _deviceName = "";
        public string deviceName
        {
            get
            {
                return _deviceName;
            }
            set
            {
                _deviceName = value;
            }
        }

        /// <summary>
        /// This is left at the enum default, which is Visible.
        /// </summary>
        private Visibility _titleVisible;
        public Visibility titleVisible
        {
            get
            {
                return _titleVisible;
            }
            set
            {
                this._titleVisible = value;
            }
        }
        private Visibility _offsetBtnVisible = Visibility.Collapsed;
        public Visibility offsetBtnVisible
        {
            get
            {
                return _offsetBtnVisible;
            }
            set
            {
                this._offsetBtnVisible = value;
            }
        }

        /// <summary>
        /// This starts at 4. The setter accepts any int, including zero or negative values.
        /// </summary>
        private int _colDefine = 4;
        public int colDefine
        {
            get
            {
                return this._colDefine;
            }
            set
            {
                this._colDefine = value;
            }
        }
    }
}
