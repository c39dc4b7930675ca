/*
 * Wraps one ScatterPlotViewGroupItem so that ScatterPlotViewModel can pass samples to it. AddPoint
 * forwards straight to the group item's ScatterPlotHelper. The group item's Init must run first,
 * because that is where the helper is created; ScatterPlotViewModel calls Init before it stores
 * this model. Unlike DataGridViewGroupItemModel, the device name, title, offset-button and column
 * properties only store their values and raise no change notification.
 */
using System.Collections.Generic;
using System.Windows;
using Melvolin.Framework.Core.Modular.Sensor.Modular.View.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Modular;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Modular.ToolTipInfoView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.DeviceService;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Entity;

namespace Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Controls
{
    /// <summary>
    /// 每个ListViewItem的ViewModel类。
    /// </summary>
    public class ScatterPlotViewGroupItemModel :BaseViewModel
    {

        ScatterPlotViewGroupItem scatterPlotViewGroupItem;

        /// <summary>
        /// 构造函数,每个ListViewItem生成时候都要初始化。
        /// </summary>
        public ScatterPlotViewGroupItemModel(ScatterPlotViewGroupItem scatterPlotViewGroupItem) 
        {
            // The group item is held for the life of this model. Every AddPoint call goes through
            // it.
            this.scatterPlotViewGroupItem = scatterPlotViewGroupItem;
        }

        public void AddPoint(List<ScatterPlotEChartPointInfo> scatterPlotEChartPointInfos)
        {
            // Runs on the thread that calls OnRealUpdate. The helper only enqueues the list, so no
            // UI element is touched here.
            scatterPlotViewGroupItem.scatterPlotHelper.AddPoint(scatterPlotEChartPointInfos);
        }

        private string _deviceName = "";
        public string deviceName
        {
            get
            {
                return _deviceName;
            }
            set
            {
                // Setting this or any other property here refreshes no binding, because no
                // notification is raised.
                _deviceName = value;

            }
        }
        private Visibility _titleVisible = Visibility.Visible;
        public Visibility titleVisible
        {
            get
            {
                return _titleVisible;
            }
            set
            {
                _titleVisible = value;
            }}

        private Visibility _offsetBtnVisible =Visibility.Collapsed;
        public Visibility offsetBtnVisible
        {
            get
            {
                return _offsetBtnVisible;
            }
            set
            {
                _offsetBtnVisible = value;
            }
        }

        /// <summary>
        /// Defaults to 4, as in the grid view's group model.
        /// </summary>
        private int _colDefine = 4;
        public int colDefine
        {
            get
            {
                return _colDefine;
            }
            set
            {
                _colDefine = value;
            }}

    }
}
