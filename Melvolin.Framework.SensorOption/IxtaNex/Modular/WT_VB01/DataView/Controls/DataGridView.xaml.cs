/*
 * Hosts a grid-style data view that forwards everything to a DataGridViewModel. The host assigns
 * DataGridViewOption first. LoadData then builds a fresh model, binds it as DataContext and
 * initialises it with the device list. Later real-time, auto-update and dispose calls go to that
 * model.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.IxtaNex.Modular.WT_VB01.DataView.Entity;

namespace Melvolin.IxtaNex.Modular.WT_VB01.DataView.Controls
{
    public partial class DataGridView : UserControl, IDataView
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        private DataGridViewModel ViewModel;

        /// <summary>
        /// Must be assigned before GetTitle or LoadData is called: GetTitle dereferences it
        /// directly and LoadData hands it to the new view model.
        /// </summary>
        public DataGridViewOption DataGridViewOption;

        public DataGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取标题
        /// </summary>
        /// <returns></returns>
        public string GetTitle()
        {
            return DataGridViewOption.Title;
        }

        /// <summary>
        /// 后台运行
        /// </summary>
        /// <returns></returns>
        public bool GetBackgrounder()
        {
            return false;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="deviceModels">设备模型列表</param>
        public void LoadData(List<DeviceModel> deviceModels)
        {
            // Each call builds a new model, and DataContext is set before Init so the bindings
            // attach to the same instance that Init then fills.
            ViewModel = new DataGridViewModel(this, DataGridViewOption);
            DataContext = ViewModel;
            ViewModel.Init(deviceModels);
        }

        /// <summary>
        /// 实时更新
        /// </summary>
        /// <param name="deviceModel">设备模型</param>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            // Null-conditional, so update and dispose calls that arrive before the first LoadData
            // do nothing.
            ViewModel?.OnRealUpdate(deviceModel);
        }

        /// <summary>
        /// 自动更新
        /// </summary>
        public void OnAutoUpdate()
        {
            ViewModel?.AutoUpdate();
        }

        /// <summary>
        /// 释放监听
        /// </summary>
        public void OnDispose()
        {
            ViewModel?.Dispose();
        }
    }
}
