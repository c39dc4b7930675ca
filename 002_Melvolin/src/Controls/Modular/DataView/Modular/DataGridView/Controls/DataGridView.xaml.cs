/*
 * Hosts a data view whose contents come from a DataGridViewModel. LoadData builds that model from
 * this control and the assigned DataGridViewOption, makes it the DataContext and hands it the
 * device list. OnAutoUpdate and OnDispose then forward to the same model, and do nothing before
 * the first LoadData.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Melvolin.Controls.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Controls.Modular.DataView.Modular.DataGridView.Entity;

using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.View.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Event;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Modular;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Modular.ToolTipInfoView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.DeviceService;
using Melvolin.Framework.Core.UI.Modular.Extend.Controls;
using HandyControl.Controls;


namespace Melvolin.Controls.Modular.DataView.Modular.DataGridView.Controls
{
    /// <summary>
    /// DataGridView.xaml 的交互逻辑
    /// </summary>
    public partial class DataGridView : System.Windows.Controls.UserControl,IDataView
    {

        /// <summary>
        /// Null until LoadData runs. Each LoadData call replaces it with a new model, so the
        /// control works only with the latest one.
        /// </summary>
        private DataGridViewModel ViewModel;

        /// <summary>
        /// Public field read by GetTitle and LoadData. GetTitle dereferences it directly, so it has
        /// to be assigned before that call.
        /// </summary>
        public DataGridViewOption DataGridViewOption;

        /// <summary>
        /// 构造函数-DataGridView
        /// </summary>
        public DataGridView()
        {
            InitializeComponent();
        }

        public string GetTitle()
        {
            return this.DataGridViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            // Always false for this view.
            return false;
        }

        /// <summary>
        /// 数据通知服务-加入设备
        /// </summary>
        /// <param name="deviceModels"></param>
        public void LoadData(List<DeviceModel> deviceModels)
        {
            // The model receives the option as it stands at the time of this call, so assign
            // DataGridViewOption before calling LoadData.
            ViewModel = new DataGridViewModel(this, DataGridViewOption);
            DataContext = ViewModel;
            ViewModel.Init(deviceModels);
        }
        /// <summary>
        /// 当有数据更新时被调用的（一般是在设备数据接收线程里被调用）
        /// </summary>
        /// <param name="deviceModel">有数据被更新的设备</param>
        public void OnRealUpdate(DeviceModel deviceModel)
        {

        }

        /// <summary>
        /// 自动更新数据时被调用的
        /// </summary>
        public void OnAutoUpdate()
        {
            // Guards calls that arrive before LoadData, when no model exists yet. OnDispose uses
            // the same guard.
            if (ViewModel != null)
            {
                ViewModel.AutoUpdate();
            }
        }

        public void OnDispose()
        {
            if (ViewModel != null)
                ViewModel.Dispose();
        }
    }
}
