/*
 * Hosts a scatter-plot view model built from ViewOption. ViewOption must be assigned before
 * GetTitle or LoadData is called, because both read it. LoadData creates the view model and binds
 * it as DataContext, and real-time updates and disposal are forwarded to it.
 */
using Newtonsoft.Json;
using ScottPlot;
using ScottPlot.Plottable;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Entity;
using Melvolin.Framework.Core.Modular.Data.ToData.Entity.Parse;
using Melvolin.Framework.Core.Modular.Language.Manager;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Utils;

namespace Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Controls
{
    /// <summary>
    /// ScatterPlotView.xaml 的交互逻辑
    /// </summary>
    public partial class ScatterPlotView : UserControl, IDataView
    {
        private ScatterPlotViewModel ViewModel;
        public ScatterPlotEChartViewOption ViewOption;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ScatterPlotView()
        {
            InitializeComponent();
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        public string GetTitle()
        {
            return ViewOption.Title;
        }

        /// <summary>
        /// Each call builds a new view model and replaces the DataContext, then initialises it with
        /// the device list.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            ViewModel = new ScatterPlotViewModel(this, this.ViewOption);
            this.DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
        }

        public void OnAutoUpdate()
        {

        }

        public void OnDispose()
        {
            // ViewModel is null until LoadData has run, so disposing or updating before that does
            // nothing.
            if (ViewModel != null) ViewModel.Dispose();
        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if(ViewModel != null) ViewModel.OnRealUpdate(deviceModel);
        }
    }
}
