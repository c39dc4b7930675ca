/*
 * Hosts the UDP search rows in ContentPanel. LoadData stores the finder control and the UDP
 * options and creates one UdpTreeItem from them. Device add and remove notices are accepted only
 * for UDP connectors and are passed on the UI thread to every row, without matching by port or
 * address. Start and stop calls fan out to each row in list order. Dispose disposes each row,
 * removes it from the panel and empties the list.
 */
using Melvolin.Searcher.Wpf.Finder.FinderManager.Management.Controls;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;
using Melvolin.Searcher.Wpf.Manager;
using Melvolin.Searcher.Wpf.Manager.Controls;
using Melvolin.Searcher.Wpf.Manager.Entity;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Searcher.Wpf.Finder.FinderManager.Udp
{
    /// <summary>
    /// UdpTreeItemGroup.xaml 的交互逻辑
    /// </summary>
    public partial class UdpTreeItemGroup : UserControl, LinkGroup
    {
        /// <summary>
        /// Set by LoadData and passed to each row LoadTree creates.
        /// </summary>
        public FinderControl FinderControl { get; private set; }
        /// <summary>
        /// UDP options from LoadData, handed unchanged to the row built from them.
        /// </summary>
        UdpFino UdpFinderOption;
        /// <summary>
        /// Rows in creation order; each LoadTree call adds one, and every fan-out method walks this
        /// list.
        /// </summary>
        List<UdpTreeItem> UdpTreeItemList = new List<UdpTreeItem>();
        public UdpTreeItemGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the start and stop methods do anything, because until then the list is
        /// empty.
        /// </summary>
        public void LoadData(FinderControl finderControl, FinderControlOption finderControlOption)
        {
            this.FinderControl = finderControl;
            this.UdpFinderOption = finderControlOption.FinderContextOption.UdpFino;
            LoadTree();
        }

        private void LoadTree()
        {
            UdpTreeItem udpTreeItem = new UdpTreeItem(this.FinderControl);
            udpTreeItem.LoadData(this.UdpFinderOption);
            UdpTreeItemList.Add(udpTreeItem);
            ContentPanel.Children.Add(udpTreeItem);
        }


        public void Dispose()
        {
            // Each row is disposed and then taken out of the panel, and the list is cleared
            // afterwards. Later start or stop calls therefore reach no rows.
            for (int i = 0; i < UdpTreeItemList.Count; i++)
            {
                UdpTreeItem udpTreeItem = UdpTreeItemList[i];

                UdpTreeItemList[i].Dispose();
                ContentPanel.Children.Remove(udpTreeItem);
            }
            UdpTreeItemList.Clear();
        }

        public bool FilterDevice(DeviceModel deviceModel)
        {
            // Selects devices whose connector is a UDP connector.
            return deviceModel.Connector is UdpConnector;
        }

        public void OnRemoveDevice(DeviceModel deviceModel)
        {
            // Invoke blocks the caller until every row has handled the removal on the UI thread.
            this.Dispatcher.Invoke(() =>
            {
                for (int i = 0; i < UdpTreeItemList.Count; i++)
                {
                    UdpTreeItem udpTreeItem = UdpTreeItemList[i];
                    udpTreeItem.OnRemoveDevice(deviceModel);
                }
            });
        }

        public void OnAppendDevice(DeviceModel deviceModel)
        {
            // Every row receives the device, so with the single row LoadTree creates, each
            // appended device reaches one row.
            this.Dispatcher.Invoke(() =>
            {
                for (int i = 0; i < UdpTreeItemList.Count; i++)
                {
                    UdpTreeItem udpTreeItem = UdpTreeItemList[i];
                    udpTreeItem.OnFindDevice(deviceModel);
                }
            });
        }

        public void FinderStart()
        {
            for (int i = 0; i < UdpTreeItemList.Count; i++)
            {
                UdpTreeItem udpTreeItem = UdpTreeItemList[i];
                udpTreeItem.FinderStart();
            }
        }

        public void NoDeviceFinderStart()
        {
            // Each row decides for itself whether to start; this method only forwards the call.
            for (int i = 0; i < UdpTreeItemList.Count; i++)
            {
                UdpTreeItem udpTreeItem = UdpTreeItemList[i];
                udpTreeItem.NoDeviceFinderStart();
            }
        }

        public void FinderStop()
        {
            for (int i = 0; i < UdpTreeItemList.Count; i++)
            {
                UdpTreeItem udpTreeItem = UdpTreeItemList[i];
                udpTreeItem.FinderStop();
            }
        }
    }
}
