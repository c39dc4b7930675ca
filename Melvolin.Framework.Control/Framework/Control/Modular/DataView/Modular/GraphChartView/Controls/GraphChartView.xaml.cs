/*
 * A WPF control that shows a curve chart as an IDataView. GraphChartViewOption must be set before
 * LoadData. LoadData builds a GraphChartViewModel from the control and that option, binds the
 * model as DataContext and hands it the device list. Later real-time updates and disposal go to
 * that model, once it exists.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using System.Collections.Generic;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GraphChartView.Controls
{
    /// 曲线图
    public partial class GraphChartView : System.Windows.Controls.UserControl, IDataView
    {
        private GraphChartViewModel ViewModel { get; set; }
        public Entity.GraphChartViewOption GraphChartViewOption{ get; set; }
        public GraphChartView()
        {
            InitializeComponent();
        }
        /// 注销事件
        public void OnDispose()
        {
            // Before the first LoadData there is no model, so disposal does nothing here.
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
            // Always false for this view.
            return false;
        }

        ///  加载数据
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            // Each call replaces the previous model; the old one is not disposed here.
            this.ViewModel = new GraphChartViewModel(this, this.GraphChartViewOption);
            this.DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
        }

        /// 实时自动更新数据
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            // Updates that arrive before LoadData are dropped.
            if (ViewModel != null)
            {
                ViewModel.OnUpdate(deviceModel);
            }
        }
        /// 自动更新数据
        public void OnAutoUpdate()
        {

        }
    }
}
