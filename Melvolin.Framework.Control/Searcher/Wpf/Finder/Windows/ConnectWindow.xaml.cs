/*
 * Routes a found device at window level: InvokeOnFindDevice registers the device with
 * DeviceManager, opens it, raises OnFindDevice and closes the window. ConnectControlOption,
 * declared alongside, carries the selected port, baud and serial settings.
 */
using System.Windows;
using System.Windows.Controls;
using Melvolin.Searcher.Wpf.Finder.Connect.Entity;
using System.ComponentModel;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Searcher.Finder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Searcher.Wpf.Finder.SPort.Connect.Controls;

namespace Melvolin.Searcher.Wpf.Finder.Windows
{
    /// <summary>
    /// ConnectWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ConnectWindow: HandyControl.Controls.Window
    {
        DeviceManager DeviceManager = DeviceManager.GetInstance();

        ConnectControlOption Option = new();
        public delegate void OnFindDeviceEvent(Melvolin.Searcher.Finder.Entity.DeviceModelInfo info);


        public OnFindDeviceEvent? OnFindDevice;

        public ConnectWindow()
        {
            InitializeComponent();
        }

        #region "外部调用"
        /// <summary>
        /// There is no exception handling here: if OpenDevice throws, OnFindDevice is not raised
        /// and the window stays open.
        /// </summary>
        public void InvokeOnFindDevice(DeviceModelInfo info)
        {
            DeviceManager.AppendDevice(info.DeviceModel);
            DeviceManager.OpenDevice(info.DeviceModel);
            OnFindDevice?.Invoke(info);
            this.Close();
        }
        #endregion

        #region "窗口关闭"
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        #endregion
    }
}

namespace Melvolin.Searcher.Wpf.Finder.Connect.Entity
{
    /// <summary>
    /// Input for ConnectControl.LoadData. The runtime type of SPortFino decides which connection
    /// form is shown, and the port and baud feed SerialPortConfig in each form.
    /// </summary>
    public class ConnectControlOption
    {
        /// <summary>
        /// 端口号
        /// </summary>
        public string SelectedPortName { get; set; }
        /// <summary>
        /// 波特率
        /// </summary>
        public int SelectedBaud { get; set; }

        public Melvolin.Searcher.Finder.Modular.SerialPort.Entity.SPortFino SPortFino { get; set; }
    }
}
