/*
 * Shows one device as a checkbox row whose check state follows whether the device is open, and
 * lets the user toggle, configure or remove the device. The constructor subscribes to the device's
 * open and close events. Their handlers queue the checkbox update onto the UI thread. A click
 * first stops the owning link item's search, then opens or closes the device on a background
 * thread after a short pause. The configure button sends an app-wide broadcast carrying the device
 * id, while removal and Dispose both hand the device to the shared device manager.
 */
using Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;
using Melvolin.Framework.Core.Modular.Broadcast.Context;
using Melvolin.Framework.Core.Modular.Broadcast.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Searcher.Wpf.Finder.FinderManager.Management.Controls
{
    /// <summary>
    /// DeviceItem.xaml 的交互逻辑
    /// </summary>
    public partial class DeviceItem : UserControl
    {
        /// <summary>
        /// The device this row stands for; link items compare it by reference to find the row
        /// belonging to a removed device.
        /// </summary>
        public DeviceModel deviceModel { get; }
        /// <summary>
        /// Shared manager from GetInstance; every removal request from this row goes through it.
        /// </summary>
        public DeviceManager DeviceManager = DeviceManager.GetInstance();
        /// <summary>
        /// Owning link item, whose search is stopped before the device is toggled.
        /// </summary>
        private LinkItem linkItem;

        public DeviceItem(LinkItem linkItem,DeviceModel deviceModel)
        {
            InitializeComponent();
            this.linkItem = linkItem;
            this.deviceModel = deviceModel;
            this.TitleCheckBox.Content = deviceModel.DeviceName;
            this.TitleCheckBox.IsChecked = deviceModel.IsOpen;

            // These subscriptions keep the checkbox in step when the device is opened or closed by
            // any caller, not only by this row.
            deviceModel.OnClosed += DeviceModel_OnClosed;
            deviceModel.OnOpened += DeviceModel_OnOpened;
        }

        private void DeviceModel_OnOpened(DeviceModel deviceModel)
        {
            // BeginInvoke queues the update on the UI thread without blocking the event source;
            // IsOpen is read when the queued action runs, not when the event fires.
            this.Dispatcher.BeginInvoke(new Action(() => 
            {
                this.TitleCheckBox.IsChecked = deviceModel.IsOpen;
            }));
        }

        private void DeviceModel_OnClosed(DeviceModel deviceModel)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.TitleCheckBox.IsChecked = deviceModel.IsOpen;
            }));
        }

        private void ConfigBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if(deviceModel != null)
            {
                var parameter = new BroadcastParameter();
                // The device id travels under the key "DeviceId" with the "OpenConfigurator"
                // broadcast; nothing is sent when no device is set.
                parameter.SetString("DeviceId", deviceModel.DeviceId);
                AppBroadcastContext.SendBroadcast("OpenConfigurator", parameter);
            }
        }

        private void TitleCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // The link item's search is stopped before the device call is started.
            this.linkItem.FinderStop();
            Thread thread = new Thread(new ThreadStart(() => 
            {
                // The pause and the device call run on the worker thread, so the UI thread is not
                // held while the device opens or closes.
                Thread.Sleep(500);
                try
                {
                    // The branch follows the device's own IsOpen at this moment, not the checkbox
                    // value the click just set; an open device is closed either way, and the
                    // open/close events then correct the checkbox.
                    if (deviceModel.IsOpen)
                    {
                        deviceModel.CloseDevice();
                    }
                    else
                    {
                        deviceModel.OpenDevice();
                    }                    
                }
                catch(Exception ex)
                {
                    // Any failure from opening or closing is reported only as a message box
                    // showing the exception message.
                    MessageBox.Show(ex.Message);
                }
            }));
            // As a background thread it does not keep the process running at exit.
            thread.IsBackground = true;
            thread.Start();
        }

        private void RemoveBtn_Click(object sender, RoutedEventArgs e)
        {
            DeviceManager.RemoveDevice(deviceModel);
        }

        /// <summary>
        /// Does the same as the remove button; link items call it for every row when clearing their
        /// device lists.
        /// </summary>
        internal void Dispose()
        {
            DeviceManager.RemoveDevice(deviceModel);
        }
    }
}
