/*
 * Hosts the scatter-plot data view as an IDataView user control and passes each interface call on
 * to a ScatterPlotViewModel. ViewOption must be assigned before GetTitle or LoadData, because both
 * read it. LoadData builds a new view model, makes it the DataContext and gives it the device
 * list. Real-time updates and disposal are passed on only once a view model exists.
 */
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Controls
{
    /// <summary>
    /// ScatterPlotView.xaml 的交互逻辑
    /// </summary>
    public partial class ScatterPlotView : UserControl, IDataView
    {
        private ScatterPlotViewModel ViewModel;
        public ScatterPlotEChartViewOption ViewOption;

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

        public void LoadData(List<DeviceModel> deviceModelList)
        {
            // A new view model is made on every call, and its Init clears the grid and rebuilds
            // it.
            ViewModel = new ScatterPlotViewModel(this, ViewOption);
            DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
        }

        public void OnAutoUpdate()
        {
          

        }

        public void OnDispose()
        {
            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }
        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if (ViewModel != null)
            {
                ViewModel.OnRealUpdate(deviceModel);
            }

        }
    }
}
