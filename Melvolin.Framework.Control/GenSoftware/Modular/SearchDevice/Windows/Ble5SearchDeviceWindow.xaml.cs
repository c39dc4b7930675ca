/*
 * Dialog that runs a BLE5 device search and lets the user pick one result. The constructor creates
 * the view model and binds it. Once the window loads, a one-shot timer starts the search on a
 * thread-pool thread, so the UI thread stays free while the view model sleeps and polls. The view
 * model calls AddDevice from that thread to add one radio button per device line. Checking a
 * button turns its text back into a DeviceModel, stores it in ChooseDevice and closes the window.
 * Closing the window stops the searcher first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using System.Timers;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.GenSoftware.Modular.SearchDevice.Windows
{
    /// <summary>
    /// Ble5SearchDevice.xaml 的交互逻辑
    /// </summary>
    public partial class Ble5SearchDeviceWindow : Window
    {
        public Ble5SearchDeviceWindowViewModel ViewModel;
        /// <summary>
        /// Stays null unless a radio button is checked before the window closes.
        /// </summary>
        public DeviceModel ChooseDevice = null;
        public Ble5SearchDeviceWindow(SearcherOption searcherOption, bool bolDeveloper)
        {
            InitializeComponent();
            this.ViewModel = new Ble5SearchDeviceWindowViewModel(this, searcherOption, bolDeveloper);
            DataContext = this.ViewModel;

        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.ViewModel.Stop();
            this.ViewModel.Msg = StoppingSearch.ToString();
        }

        private Melvolin.Framework.Core.Modular.Language.Entity.Lang StoppingSearch = new Framework.Core.Modular.Language.Entity.Lang
        {
            ZHCN = "正在停止搜索",
            EN = "Stopping search"
        };

        /// <summary>
        /// 窗口启动完成
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The 5 ms interval with AutoReset off gives a single tick, and Elapsed runs on a
            // thread-pool thread rather than the UI thread.
            System.Timers.Timer timer = new System.Timers.Timer(5);
            timer.Elapsed += SearchTimer;
            timer.AutoReset = false;
            timer.Enabled = true;
        }

        private void SearchTimer(object sender, ElapsedEventArgs e)
        {
            this.ViewModel.StartSearch();
        }

        public void AddDevice(string deviceName)
        {
            Action action = () =>
            {
                RadioButton radioButton = new RadioButton();
                radioButton.Content = deviceName;

                radioButton.Margin = new Thickness(5, 5, 5, 5);
                radioButton.HorizontalAlignment = HorizontalAlignment.Left;
                DevicePanelList.Children.Add(radioButton);
                radioButton.Checked += CheckBox_Checked;
            };
            // Invoke runs the action on the UI thread and blocks the calling search thread until
            // the button has been added.
            this.Dispatcher.Invoke(action);
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            // The button text is the exact log line passed to AddDevice, and the view model
            // matches on that name.
            string deviceName = radioButton.Content.ToString();
            ChooseDevice = this.ViewModel.ChooseDevice(deviceName);
            this.Close();
        }
    }
}
