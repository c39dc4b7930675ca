/*
 * Hosts the TCP-server search rows in ContentPanel. LoadData stores the finder control and the
 * TCP-server options and creates one TcpServeLinkItem from them. Device add and remove notices are
 * accepted only for TCP-server connectors and are passed on the UI thread to every row, with no
 * per-row matching. Start and stop calls fan out to each row in list order. Dispose disposes each
 * row, removes it from the panel and empties the list.
 */
using Melvolin.Searcher.Wpf.Finder.FinderManager.Management.Controls;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;
using Melvolin.Searcher.Wpf.Manager;
using Melvolin.Searcher.Wpf.Manager.Controls;
using Melvolin.Searcher.Wpf.Manager.Entity;
using Melvolin.Searcher.Finder.Finder.Base.TcpServe.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Searcher.Wpf.Finder.FinderManager.TcpServe
{
    /// <summary>
    /// TcpServeLinkGroup.xaml 的交互逻辑
    /// </summary>
    public partial class TcpServeLinkGroup : UserControl,LinkGroup
    {

        /// <summary>
        /// Set by LoadData and passed to each row LoadTree creates.
        /// </summary>
        public FinderControl FinderControl { get; private set; }
        /// <summary>
        /// TCP-server options from LoadData, shared unchanged by the rows built from them.
        /// </summary>
        TcpServeFino tcpServeOption;

        /// <summary>
        /// Rows in creation order; each LoadTree call adds one, and every fan-out method walks this
        /// list.
        /// </summary>
        List<TcpServeLinkItem> LinkItemList = new List<TcpServeLinkItem>();
        public TcpServeLinkGroup()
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
            this.tcpServeOption = finderControlOption.FinderContextOption.TcpServeFino;
            LoadTree();
        }

        private void LoadTree()
        {
            TcpServeLinkItem linkItem = new TcpServeLinkItem(this.FinderControl);
            linkItem.LoadData(this.tcpServeOption);
            LinkItemList.Add(linkItem);
            ContentPanel.Children.Add(linkItem);
        }


        public void Dispose()
        {
            // Each row is disposed and then taken out of the panel, and the list is cleared
            // afterwards. Later start or stop calls therefore reach no rows.
            for (int i = 0; i < LinkItemList.Count; i++)
            {
                TcpServeLinkItem linkItem = LinkItemList[i];

                LinkItemList[i].Dispose();
                ContentPanel.Children.Remove(linkItem);
            }
            LinkItemList.Clear();
        }

        public bool FilterDevice(DeviceModel deviceModel)
        {
            // Selects devices whose connector is a TCP-server connector.
            return deviceModel.Connector is TcpServerConnector;
        }

        public void OnRemoveDevice(DeviceModel deviceModel)
        {
            // Invoke blocks the caller until every row has handled the removal on the UI thread.
            this.Dispatcher.Invoke(() =>
            {
                for (int i = 0; i < LinkItemList.Count; i++)
                {
                    TcpServeLinkItem linkItem = LinkItemList[i];
                    linkItem.OnRemoveDevice(deviceModel);
                }
            });
        }

        public void OnAppendDevice(DeviceModel deviceModel)
        {
            // Every row receives the device, so with the single row LoadTree creates, each
            // appended device yields one DeviceItem.
            this.Dispatcher.Invoke(() =>
            {
                for (int i = 0; i < LinkItemList.Count; i++)
                {
                    TcpServeLinkItem linkItem = LinkItemList[i];
                    linkItem.OnFindDevice(deviceModel);
                }
            });
        }

        public void FinderStart()
        {
            for (int i = 0; i < LinkItemList.Count; i++)
            {
                TcpServeLinkItem linkItem = LinkItemList[i];
                // Forwards to each row, which clears its device list before starting its engine.
                linkItem.FinderStart();
            }
        }

        public void NoDeviceFinderStart()
        {
            for (int i = 0; i < LinkItemList.Count; i++)
            {
                TcpServeLinkItem linkItem = LinkItemList[i];
                // Forwards to each row, which starts only if its list is empty.
                linkItem.NoDeviceFinderStart();
            }
        }

        public void FinderStop()
        {
            for (int i = 0; i < LinkItemList.Count; i++)
            {
                TcpServeLinkItem linkItem = LinkItemList[i];
                linkItem.FinderStop();
            }
        }
    }
}
