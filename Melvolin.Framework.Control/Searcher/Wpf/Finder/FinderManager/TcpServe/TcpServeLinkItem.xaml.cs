/*
 * One TCP-server search row. It owns a FinderEngine, configures it from the options, registers it
 * with the finder control and lists found devices as DeviceItem rows in RootContent. The engine's
 * start and stop events switch which of the Start and Stop buttons is visible, on the UI thread.
 * FinderStart disposes the current device rows before starting, and NoDeviceFinderStart starts
 * only when the list is empty. Dispose unregisters the engine, detaches its events and disposes
 * the device rows. LoadData must run first, since that is where the engine gets its options and
 * events.
 */
using Melvolin.Searcher.Wpf.Finder.FinderManager.Management.Controls;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;
using Melvolin.Searcher.Wpf.Manager;
using Melvolin.Searcher.Wpf.Manager.Controls;
using Melvolin.Searcher.Finder;
using Melvolin.Searcher.Finder.Finder.Base.TcpServe.Entity;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Searcher.Wpf.Finder.FinderManager.TcpServe
{
    /// <summary>
    /// TcpServeLinkItem.xaml 的交互逻辑
    /// </summary>
    public partial class TcpServeLinkItem : UserControl, LinkItem
    {

        FinderControl finderControl { get; }
        public TcpServeFino option { get; private set; }
        /// <summary>
        /// Created with the row and never replaced; LoadData configures and registers it, and
        /// Dispose unregisters it.
        /// </summary>
        public FinderEngine FinderEngine { get; } = new FinderEngine();

        public TcpServeLinkItem(FinderControl finderControl)
        {
            InitializeComponent();
            this.finderControl = finderControl;
        }

        public void LoadData(TcpServeFino option)
        {
            this.option = option;

            // The engine is loaded with the options before the finder control is given it.
            FinderEngine.LoadData(option);
            finderControl.AddFinderEngine(FinderEngine);

            FinderEngine.OnStart += FinderEngine_OnStart;
            FinderEngine.OnStop += FinderEngine_OnStop;

        }

        private void FinderEngine_OnStop()
        {
            // Invoke holds the engine's event until the buttons have been switched on the UI
            // thread.
            this.Dispatcher.Invoke(() => 
            {
                StartBtn.Visibility = Visibility.Visible;
                StopBtn.Visibility = Visibility.Collapsed;
            });
        }

        private void FinderEngine_OnStart()
        {
            this.Dispatcher.Invoke(() => 
            {
                StartBtn.Visibility = Visibility.Collapsed;
                StopBtn.Visibility = Visibility.Visible;
            });
        }

        private void StartBtn_Click(object sender, RoutedEventArgs e)
        {
            this.FinderStart();
        }

        private void StopBtn_Click(object sender, RoutedEventArgs e)
        {
            this.FinderStop();
        }

        public void FinderStart()
        {
            // Existing rows are disposed before the engine starts. ClearDevices does not remove
            // them from RootContent; each DeviceItem asks the device manager to remove its device.
            this.ClearDevices();
            FinderEngine.Start();
        }

        public void NoDeviceFinderStart()
        {
            // Count includes every item in RootContent, not only DeviceItems.
            if (this.RootContent.Items.Count == 0)
            {
                FinderEngine.Start();
            }
        }

        public void FinderStop()
        {
            FinderEngine.Stop();
        }

        public void OnFindDevice(DeviceModel deviceModel)
        {
            // A new row is added on every call, with no check for a device already listed.
            DeviceItem deviceItem = new DeviceItem(this, deviceModel);
            this.RootContent.Items.Add(deviceItem);
        }

        public void OnRemoveDevice(DeviceModel deviceModel)
        {
            for (int i = 0; i < RootContent.Items.Count; i++)
            {
                object obj = RootContent.Items[i];
                if (obj is DeviceItem)
                {
                    DeviceItem deviceItem = obj as DeviceItem;

                    // Rows are matched by reference to the same DeviceModel instance.
                    if (deviceItem.deviceModel == deviceModel)
                    {
                        this.RootContent.Items.Remove(obj);
                    }
                }
            }
        }

        public void Dispose()
        {
            // The engine is unregistered and its handlers detached before the device rows are
            // disposed.
            finderControl.RemoveFinderEngine(FinderEngine);
            FinderEngine.OnStart -= FinderEngine_OnStart;
            FinderEngine.OnStop -= FinderEngine_OnStop;
            this.ClearDevices();
        }

        public void ClearDevices()
        {
            // Walks from the last index down, so indexes not yet visited stay valid if disposing a
            // row leads to items being removed during the loop.
            for (int i = RootContent.Items.Count - 1; i >= 0; i--)
            {
                object obj = RootContent.Items[i];
                if (obj is DeviceItem)
                {
                    DeviceItem deviceItem = obj as DeviceItem;
                    deviceItem.Dispose();
                }
            }
        }
    }
}
