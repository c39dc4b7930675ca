/*
 * Hosts the graph chart panel as an IDataView. LoadData builds a GraphChartViewModel from
 * GraphChartViewOption, and that model fills the item grid. After that, OnRealUpdate passes each
 * device reading to the model. GraphChartViewOption must be assigned before LoadData or GetTitle
 * is called, and readings that arrive before LoadData are dropped.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Melvolin.Controls.Modular.DataView.Modular.GraphChartView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Protocol.MelvolinProtocol.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Modular.GraphChartView.Controls
{
    /// <summary>
    /// GraphChartView.xaml 的交互逻辑
    /// </summary>
    public partial class GraphChartView : UserControl, IDataView
    {
        private GraphChartViewModel ViewModel { get; set; }
        public GraphChartViewOption GraphChartViewOption { get; set; }
        public GraphChartView()
        {
            InitializeComponent();
        }

        public void OnDispose()
        {
            if (ViewModel != null)
            {
                ViewModel.OnDispose();
            }
        }

        public string GetTitle()
        {
            return GraphChartViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        public void LoadData(List<DeviceModel> deviceModelList)
        {
            // Each call replaces the previous view model, so the charts are rebuilt from scratch
            // for the new device list.
            ViewModel = new GraphChartViewModel(this, GraphChartViewOption);
            DataContext = ViewModel;

            ViewModel.Init(deviceModelList);
        }
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if (ViewModel != null)
            {
                ViewModel.OnUpdate(deviceModel);
            }

        }

        /// <summary>
        /// Does nothing, because the charts are driven only by OnRealUpdate.
        /// </summary>
        public void OnAutoUpdate()
        {
        }
    }
}
