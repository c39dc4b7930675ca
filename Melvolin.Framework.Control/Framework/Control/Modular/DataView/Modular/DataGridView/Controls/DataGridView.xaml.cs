/*
 * A grid data view that binds to a DataGridViewModel. LoadData builds that model from
 * DataGridViewOption and the device list. OnAutoUpdate and OnDispose are forwarded to the model.
 * Before the first LoadData there is no model, so those two calls do nothing.
 */
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls
{
    /// <summary>
    /// DataGridView.xaml 的交互逻辑
    /// </summary>
    public partial class DataGridView : UserControl, IDataView
    {
        private DataGridViewModel ViewModel;
        /// <summary>
        /// This public field is set by the caller. GetTitle and LoadData read it, and GetTitle
        /// throws while it is still null.
        /// </summary>
        public DataGridViewOption DataGridViewOption;

        public DataGridView()
        {
            InitializeComponent();
         
        }

        public string GetTitle()
        {
            return DataGridViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        /// <summary>
        /// DataGridViewOption must be set before this call. Each call replaces the view model.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModels)
        {
            ViewModel = new DataGridViewModel(this, DataGridViewOption);
            // The new model is bound before Init runs. The model it replaces is dropped here
            // without a call to its Dispose.
            DataContext = ViewModel;
            ViewModel.Init(deviceModels);
        }



        /// <summary>
        /// Does nothing: this view refreshes only through OnAutoUpdate, not on each live reading.
        /// </summary>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
           
        }

        public void OnAutoUpdate()
        {
            // ViewModel is null until LoadData first runs, so earlier calls are ignored.
            if (ViewModel != null)
            {
                ViewModel.AutoUpdate();
            }

        }

        public void OnDispose()
        {
            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }
        }
    }
}
