/*
 * Keeps one serial-port search row per port name, held in a dictionary and shown in ContentPanel.
 * LoadData must run first: it stores the finder control and the serial search options, builds rows
 * for the ports present now, and starts a port watcher whose found and removed events add or drop
 * rows on the UI thread. Each new row gets a deep copy of the options narrowed to its own port.
 * Device add and remove notices go on the UI thread to the row whose port name equals the device's
 * serial connector port, and start and stop calls fan out to every row.
 */
using Melvolin.Searcher.Wpf.Manager;
using Melvolin.Searcher.Wpf.Manager.Controls;
using Melvolin.Searcher.Wpf.Manager.Entity;
using Melvolin.Searcher.Finder;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Searcher.Wpf.Finder.FinderManager.SP
{
    /// <summary>
    /// SPTreeItemGroup.xaml 的交互逻辑
    /// </summary>
    public partial class SPTreeItemGroup : UserControl, Search.Interfaces.LinkGroup
    {
        /// <summary>
        /// Set by LoadData and handed to every row created afterwards.
        /// </summary>
        public FinderControl FinderControl { get; private set; }
        /// <summary>
        /// Template options from LoadData; AddPort copies it for each row and never changes it
        /// directly.
        /// </summary>
        SPortFino SPFinderOption;
        /// <summary>
        /// Port name to row; the ContainsKey checks in AddPort and RemovePort keep at most one row
        /// per port name.
        /// </summary>
        Dictionary<string, SPTreeItem> Dict = new Dictionary<string, SPTreeItem>();
        /// <summary>
        /// Port watcher started in LoadSerialPort and stopped in Dispose; its events drive rows
        /// being added and removed.
        /// </summary>
        SPListen SPListen = new SPListen();
        /// <summary>
        /// Shared history-device instance, asked to find devices each time the watcher reports
        /// ports.
        /// </summary>
        HistoryDevice HistoryDevice = HistoryDevice.GetInstance();
        public SPTreeItemGroup()
        {
            InitializeComponent();
        }

        public void LoadData(FinderControl finderControl, FinderControlOption finderControlOption)
        {
            this.FinderControl = finderControl;
            this.SPFinderOption = finderControlOption.FinderContextOption.SPortFino;
            LoadSerialPort();
        }

        public void Dispose()
        {
            // The watcher is stopped before the rows are torn down.
            SPListen.Stop();
            // Keys are copied first because RemovePort deletes from Dict, and a dictionary cannot
            // be changed while its Keys are being enumerated.
            List<string> keys = new List<string>();
            foreach (string key in Dict.Keys)
            {
                keys.Add(key);
            }
            for (int i = 0; i < keys.Count; i++)
            {
                RemovePort(keys[i]);
            }
        }

        public bool FilterDevice(DeviceModel deviceModel)
        {
            // Selects devices whose connector is a serial-port connector.
            return deviceModel.Connector is SPConnector;
        }

        public void OnRemoveDevice(DeviceModel deviceModel)
        {
            SPConnector spcon = deviceModel.Connector as SPConnector;
            // Invoke runs synchronously on the UI thread, so the caller waits until the matching
            // row is updated; because Dict has one row per port name, at most one row receives the
            // call.
            this.Dispatcher.Invoke(() =>
            {
                foreach (SPTreeItem item in Dict.Values)
                {
                    if (item.PortName == spcon.SerialPortConfig.PortName)
                    {
                        item.OnRemoveDevice(deviceModel);
                    }
                }
            });
        }

        public void OnAppendDevice(DeviceModel deviceModel)
        {
            SPConnector spcon = deviceModel.Connector as SPConnector;
            // Same routing as removal: for a device on COM3, only the row keyed COM3 receives
            // OnFindDevice.
            this.Dispatcher.Invoke(() =>
            {
                foreach (SPTreeItem item in Dict.Values)
                {
                    if (item.PortName == spcon.SerialPortConfig.PortName)
                    {
                        item.OnFindDevice(deviceModel);
                    }
                }
            });
        }

        public void FinderStart()
        {
            foreach (SPTreeItem item in Dict.Values)
            {
                item.FinderStart();
            }
        }

        public void NoDeviceFinderStart()
        {
            // Each row decides for itself whether to start; this method only forwards the call.
            foreach (SPTreeItem item in Dict.Values)
            {
                item.NoDeviceFinderStart();
            }
        }

        public void FinderStop()
        {
            foreach (SPTreeItem item in Dict.Values)
            {
                item.FinderStop();
            }
        }

        private void LoadSerialPort()
        {
            // Snapshot of the ports present now; each one becomes a row before the watcher starts.
            string[] ports = Melvolin.Framework.Core.Modular.Sensor.Utils.SerialPortUtils.GetPortNames();
            foreach (string portName in ports)
            {
                this.AddPort(portName);
            }

            SPListen.Start();
            // Each handler is removed before being added, so calling LoadSerialPort again does not
            // subscribe it twice.
            SPListen.OnFoundPort -= SPListen_OnFoundPort;
            SPListen.OnFoundPort += SPListen_OnFoundPort;

            SPListen.OnRemovePort -= SPListen_OnRemovePort;
            SPListen.OnRemovePort += SPListen_OnRemovePort;

        }

        private void AddPort(string portName)
        {
            // A port that already has a row is ignored, so repeated reports of the same port are
            // harmless.
            if (Dict.ContainsKey(portName))
            {
                return;
            }

            SPTreeItem spTreeItem = new SPTreeItem(FinderControl, portName);
            Dict.Add(portName, spTreeItem);
            ContentPanel.Children.Add(spTreeItem);

            // The deep copy keeps the template untouched when PortNames is cleared and refilled.
            // For example, a template listing COM1 and COM2 gives the COM3 row options listing
            // only COM3.
            SPortFino spFinderOption = BinarySerializeUtils.DeepCopy(SPFinderOption);
            spFinderOption.PortNames.Clear();
            spFinderOption.PortNames.Add(portName);

            // The row is loaded only after it is in Dict and in the panel.
            spTreeItem.LoadData(spFinderOption);
        }

        private void RemovePort(string portName)
        {
            // Unknown port names are ignored; a known row is disposed before it leaves the
            // dictionary and the panel.
            if (!Dict.ContainsKey(portName))
            {
                return;
            }
            SPTreeItem spTreeItem = Dict[portName];
            spTreeItem.Dispose();
            Dict.Remove(portName);
            ContentPanel.Children.Remove(spTreeItem);
        }

        private void SPListen_OnRemovePort(string portname)
        {
            // The removal is run on the UI thread, which owns ContentPanel.
            this.Dispatcher.Invoke(() =>
            {
                this.RemovePort(portname);
            });
        }

        private void SPListen_OnFoundPort(List<string> portList)
        {
            // The list may repeat ports that already have rows, since AddPort skips them;
            // FindDevice is then called once per event, after all new rows exist.
            this.Dispatcher.Invoke(() =>
            {
                for (int i = 0; i < portList.Count; i++)
                {
                    this.AddPort(portList[i]);
                }
                HistoryDevice.FindDevice();

            });
        }


    }
}
