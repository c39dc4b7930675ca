using System.ComponentModel;
using System.Threading;
using System.Windows;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.Control.Modular.IapUpdate
{
    /// <summary>
    /// SensorUpgradeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SensorUpgradeWindow : Window
    {
        private SensorUpgradeViewModel ViewModel = new SensorUpgradeViewModel();
        private Thread upgradeThread;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="deviceModel"></param>
        /// <param name="sensorUpgradeWindowOption"></param>
        public SensorUpgradeWindow(DeviceModel deviceModel, SensorUpgradeWindowOption sensorUpgradeWindowOption)
        {
            this.InitializeComponent();
            // The device is assigned before the DataContext so the first binding pass already sees
            // it.
            ViewModel.DeviceModel = deviceModel;
            this.DataContext = ViewModel;
            ViewModel.SensorUpgradeWindowOption = sensorUpgradeWindowOption;
            ViewModel.UpgradeFilePath = sensorUpgradeWindowOption.UpgradeFilePath;
        }

        public delegate void ChooseFileEvent(string upgradeFilePath);

        public event ChooseFileEvent OnChooseFile;

        /// <summary>
        /// 选择文件按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChooseFileBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ChooseFile();
            // Listeners get the chosen path, or an empty string if the dialog was cancelled.
            OnChooseFile?.Invoke(ViewModel.UpgradeFilePath);
        }
        /// <summary>
        /// 开始升级按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartUpgradeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Upgrading runs on a background thread so the UI stays responsive. A click while an
            // upgrade is still running is ignored.
            if (upgradeThread != null && upgradeThread.IsAlive)
            {
                return;
            }
            Thread t = new Thread(ViewModel.StartUpgrade);
            t.IsBackground = true;
            upgradeThread = t;
            t.Start();
        }
        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing the window stops a running upgrade; it does nothing if none has started.
            ViewModel.StopUpgrade();
        }
    }
}
