/*
 * Shows one device's data items as a panel and watches them for change, switching the device
 * between its normal serial rate and a high-speed mode. The owning DataGridViewModel calls
 * MonitorKeyValue in two ways: about once a second from a background thread with no device name,
 * and on each real-time update with the updating device's name. Unnamed calls cache the last value
 * seen for each key in tempKeyValues and stamp monitorTime whenever a value first appears or
 * changes. The advanced-mode button sends two write commands, raises the port rate to 230400 and
 * records "HighMode" and the earlier rate in the device data. If no value changes for more than 5
 * seconds while "HighMode" is "1", the monitor restores that saved rate and clears the flag. The
 * offset buttons write into the same data dictionary that SetDataContext receives.
 */
using HandyControl.Tools;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Modular.WT_VB01.DataView.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Melvolin.IxtaNex.Modular.WT_VB01.DataView.Controls
{
    /// <summary>
    /// DataGridViewGroupItem.xaml 的交互逻辑
    /// </summary>
    public partial class DataGridViewGroupItem : UserControl
    {
        /// <summary>
        /// Device whose data dictionary this panel reads and writes, and whose serial port rate it
        /// switches.
        /// </summary>
        private DeviceModel deviceModel;
        private DataGridViewModel dataGridViewModel;
        /// <summary>
        /// Port rate in use before entering high mode; it is also stored in device data as
        /// "NormalModeBaud" so that MonitorKeyValue can read it back and restore it.
        /// </summary>
        private int NormalModeBaud;
        /// <summary>
        /// Last value seen for each option key, compared on every unnamed monitor pass to detect
        /// change; entries are added or overwritten here but never removed.
        /// </summary>
        private Dictionary<string, string> tempKeyValues = new Dictionary<string, string>();
        /// <summary>
        /// Time of the last detected activity; the 5-second idle check in MonitorKeyValue measures
        /// from this stamp.
        /// </summary>
        private DateTime monitorTime = System.DateTime.Now;
        DataGridViewGroupItemModel ViewModel;
        Dictionary<string, string> dataSource;
        private bool IsFirst = true;
        /// <summary>
        /// Both mode controls start hidden, and MonitorKeyValue reveals one of them once data
        /// arrives.
        /// </summary>
        public DataGridViewGroupItem(DeviceModel deviceModel, DataGridViewModel dataGridViewModel)
        {
            InitializeComponent();
            this.deviceModel = deviceModel;
            this.dataGridViewModel = dataGridViewModel;
            this.AdvancedModeBtn.Visibility = Visibility.Hidden;
            this.labelDec.Visibility = Visibility.Hidden;
            IsFirst = true;
            bool isOpen = deviceModel.IsOpen;
            monitorTime = System.DateTime.Now;
        }
        /// <summary>
        /// 监控key的值
        /// </summary>
        public bool MonitorKeyValue(DataGridViewOption dataGridViewOption, string DeviceName = "")
        {
            // The return value tells OnRealUpdate whether to stop looping over other panels. With
            // a device name it is true only when the name matches this panel's device; with no
            // name it is true after any scan.
            bool needRunEnd = false;
            // The placeholder panel created when no devices exist returns false at once and is
            // never scanned.
            if (deviceModel.DeviceName.Contains(AppStrings.NoDeviceConnected.ToString()))
                return needRunEnd;
            bool isNeedFlash = false;
            bool NoData = true;
            // A "LoadBrowser" flag of "1" counts as activity: it resets the idle timer, clears the
            // flag and ends this pass with false.
            if (deviceModel.GetDeviceData("LoadBrowser") == "1")
            {
                isNeedFlash = true;
                monitorTime = System.DateTime.Now;
                deviceModel.SetDeviceData("LoadBrowser", "0");
                return needRunEnd;
            }
            // Named path, taken on real-time updates: it only resets the idle timer and refreshes
            // the mode controls, with no value scan.
            if (DeviceName != string.Empty)
            {
                if (deviceModel.DeviceName == DeviceName)
                {
                    isNeedFlash = true;
                    monitorTime = System.DateTime.Now;
                    {
                        {
                            if (IsFirst)
                            {
                                IsFirst = true;
                                // Dispatcher.Invoke runs the visibility change on the UI thread,
                                // because this method is also called from the background monitor
                                // thread; the string argument is not read.
                                this.AdvancedModeBtn.Dispatcher.Invoke(new Action<string>((x) =>
                                {
                                    try
                                    {
                                        // In high mode the button hides and labelDec shows;
                                        // otherwise the button is offered so the user can enter
                                        // high mode.
                                        if (deviceModel.GetDeviceData("HighMode") == "1")
                                        {
                                            this.AdvancedModeBtn.Visibility = Visibility.Hidden;
                                            this.labelDec.Visibility = Visibility.Visible;
                                        }
                                        else
                                        {
                                            this.AdvancedModeBtn.Visibility = Visibility.Visible;
                                            this.labelDec.Visibility = Visibility.Hidden;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }), "");
                            }
                        }
                    }
                    needRunEnd = true;
                }
                return needRunEnd;
            }
            // Unnamed path, taken by the monitor thread: compare every configured key with its
            // cached value.
            needRunEnd = true;
            for (int i = 0; i < dataGridViewOption.Items.Count; i++)
            {
                string valueString = deviceModel.GetDeviceData(dataGridViewOption.Items[i].Key);
                // Keys absent from device data (null) are skipped and do not count as data, so a
                // device with none of the keys never triggers the idle branch.
                if (valueString != null)
                {
                    NoData = false;
                    // The first sighting of a key counts as a change, so the idle timer restarts
                    // when data first appears.
                    if (!tempKeyValues.ContainsKey(dataGridViewOption.Items[i].Key))
                    {
                        tempKeyValues.Add(dataGridViewOption.Items[i].Key, valueString);
                        isNeedFlash = true;
                        monitorTime = System.DateTime.Now;
                    }
                    else if (tempKeyValues[dataGridViewOption.Items[i].Key] != valueString)
                    {
                        tempKeyValues[dataGridViewOption.Items[i].Key] = valueString;
                        isNeedFlash = true;
                        monitorTime = System.DateTime.Now;
                    }
                }
            }
            // Idle rule: at least one key has data, nothing changed on this pass, and the last
            // change is more than 5000 ms old. For example, a last change at t=0 s checked at
            // t=5.2 s satisfies it, while a check at t=4.9 s does not.
            if (!NoData && !isNeedFlash && monitorTime.AddMilliseconds(5000) < System.DateTime.Now)
            {
                this.AdvancedModeBtn.Dispatcher.Invoke(new Action<string>((x) =>
                {
                    try
                    {
                        // Leaving high mode restores the saved rate, clears "HighMode" and
                        // broadcasts the device name. If "NormalModeBaud" is missing or not a
                        // number, int.Parse throws and the catch skips the remaining steps, so
                        // "HighMode" stays "1".
                        if (deviceModel.GetDeviceData("HighMode") == "1")
                        {
                            this.AdvancedModeBtn.Visibility = Visibility.Visible;
                            this.labelDec.Visibility = Visibility.Hidden;
                            NormalModeBaud = int.Parse(deviceModel.GetDeviceData("NormalModeBaud"));
                            deviceModel.SetSerialPortBaud(NormalModeBaud);
                            deviceModel.SetDeviceData("HighMode", "0");
                            IxtaNexBroadcastHelper.SendAutomaticNamingDeviceBroadcast(deviceModel.DeviceName);
                        }
                        else
                        {
                            // Not in high mode and idle: both controls hide.
                            this.AdvancedModeBtn.Visibility = Visibility.Hidden;
                            this.labelDec.Visibility = Visibility.Hidden;
                            IsFirst = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }), "");
            }
            return needRunEnd;
        }
        /// <summary>
        /// Binds the view model and keeps the device's data dictionary for the offset buttons. It
        /// shows the offset button if any item enables offset; AddDevice calls this before adding
        /// items, so that scan sees an empty list.
        /// </summary>
        public void SetDataContext(DataGridViewGroupItemModel listViewItemModel, Dictionary<string, string> dataSource)
        {
            this.DataContext = listViewItemModel;
            this.ViewModel = listViewItemModel;
            this.dataSource = dataSource;
            if (ViewModel.uListViewDataItemModels != null)
            {
                for (int i = 0; i < ViewModel.uListViewDataItemModels.Count; i++)
                {
                    DataGridViewItemModel info = ViewModel.uListViewDataItemModels[i];
                    if (info.dataListViewItemConfig != null)
                    {
                        if (info.dataListViewItemConfig.EnableOffset)
                        {
                            ViewModel.offsetBtnVisible = Visibility.Visible;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For every offset-enabled item whose key exists in the data source, passes "0" to
        /// SetKeyOffset as its offset.
        /// </summary>
        private void ClearOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel == null)
                return;
            if (this.dataSource == null)
                return;
            if (ViewModel.uListViewDataItemModels != null)
            {
                for (int i = 0; i < ViewModel.uListViewDataItemModels.Count; i++)
                {
                    DataGridViewItemModel info = ViewModel.uListViewDataItemModels[i];
                    if (info.dataListViewItemConfig != null)
                    {
                        if (info.dataListViewItemConfig.EnableOffset && info.dataListViewItemConfig.Key != null)
                        {
                            if (this.dataSource.ContainsKey(info.dataListViewItemConfig.Key))
                                DeviceDataSourceUtils.SetKeyOffset(this.dataSource, info.dataListViewItemConfig.Key, "0");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For every offset-enabled item whose key exists in the data source, passes that key's
        /// current value to SetKeyOffset as its offset.
        /// </summary>
        private void SetOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel == null)
                return;
            if (this.dataSource == null)
                return;
            if (ViewModel.uListViewDataItemModels != null)
            {
                for (int i = 0; i < ViewModel.uListViewDataItemModels.Count; i++)
                {
                    DataGridViewItemModel info = ViewModel.uListViewDataItemModels[i];
                    if (info.dataListViewItemConfig != null)
                    {
                        if (info.dataListViewItemConfig.EnableOffset && info.dataListViewItemConfig.Key != null)
                        {
                            if (this.dataSource.ContainsKey(info.dataListViewItemConfig.Key))
                                DeviceDataSourceUtils.SetKeyOffset(this.dataSource, info.dataListViewItemConfig.Key, this.dataSource[info.dataListViewItemConfig.Key]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hands wheel scrolling from the inner ListBox to its parent so the outer view scrolls.
        /// Marking the original event handled keeps the ListBox from consuming it, and the copy is
        /// raised as MouseWheelEvent on the parent element.
        /// </summary>
        private void DataListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                e.Handled = true;
                MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = MouseWheelEvent;
                eventArg.Source = sender;
                var parent = ((Control)sender).Parent as UIElement;
                parent.RaiseEvent(eventArg);
            }
        }

        /// <summary>
        /// Enters high mode: automatic reads are paused while the write commands go out, then the
        /// port rate is raised and the state is recorded.
        /// </summary>
        private void AdvancedModeBtn_Click(object sender, RoutedEventArgs e)
        {
            List<byte[]> commands = new List<byte[]>();
            DataProcessorContext.AutoReadPause = true;
            byte Addr;
            // Commands are built only when the device yields an "ADDR" byte; without one nothing
            // is sent, but the rate still switches below.
            if (this.deviceModel.GetDeviceDataToByte("ADDR", out Addr))
            {
                commands.Add(Modbus16Utils.GetWrite(Addr, 0x69, 46472));
                commands.Add(Modbus16Utils.GetWrite(Addr, 0x62, 0x0001));
            }
            // The current rate is captured before switching so the idle path in MonitorKeyValue
            // can restore it.
            this.NormalModeBaud = this.deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate;
            for (int i = 0; i < commands.Count; i++)
            {
                deviceModel.SendProtocolData(commands[i], -1);
                // A 50 ms wait between writes spaces the frames on the port.
                System.Threading.Thread.Sleep(50);
            }
            this.AdvancedModeBtn.Visibility = Visibility.Hidden;
            this.labelDec.Visibility = Visibility.Hidden;
            DataProcessorContext.AutoReadPause = false;
            // The rate changes only after the commands were sent at the old rate; "HighMode" and
            // the saved rate then tell MonitorKeyValue how to restore the port.
            deviceModel.SetSerialPortBaud(230400);
            deviceModel.SetDeviceData("HighMode", "1");
            deviceModel.SetDeviceData("NormalModeBaud", this.NormalModeBaud.ToString());
            IxtaNexBroadcastHelper.SendAutomaticNamingDeviceBroadcast(deviceModel.DeviceName);
        }

    }
}
