/*
 * Shows one TitMainViewItem per device in a stacked grid and turns each device's live readings
 * into an orientation for the matching item. LoadData first stops the refresh threads of the
 * previous items through OnDispose, then rebuilds the grid and the DeviceId-to-item map.
 * OnRealUpdate throttles incoming data and reads the keys listed in TitMainViewOption.Items from
 * the device's string data. Once all those keys are present, it calls TurnAngle on that device's
 * item. An empty device list shows a single placeholder carrying a localized notice.
 */
using HandyControl.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Melvolin.Controls.Modular.AccCal.Entity;
using Melvolin.Controls.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Core.Modular.LocalFile.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Thread;
using Melvolin.Framework.Core.Utils;
using MessageBox = HandyControl.Controls.MessageBox;
using System.Net.Sockets;
using Melvolin.Controls.Modular.UnityPanel;

namespace Melvolin.Controls.Modular.DataView.Modular.TitMainView.Controls
{
    /// <summary>
    /// TitMainView.xaml 的交互逻辑
    /// </summary>
    public partial class TitMainView : UserControl, IDataView
    {
        public TitMainViewOption TitMainViewOption { get; set; } = new TitMainViewOption();
        /// <summary>
        /// 设备列表
        /// </summary>
        public List<DeviceModel> deviceModelList = new List<DeviceModel>();

        /// <summary>
        /// Keyed by DeviceId and rebuilt in LoadData. OnDispose walks it to stop item threads, so
        /// it must still hold the old items when OnDispose runs.
        /// </summary>
        Dictionary<string, TitMainViewItem> TitMainKeyConn = new Dictionary<string, TitMainViewItem>();
        /// <summary>
        /// One timestamp serves the whole view, so the 33 ms limit applies across all devices
        /// together, not per device.
        /// </summary>
        private DateTime LastUpdateTime = DateTime.Now;
        private Lang NoSensorsTips = new Lang() { ZHCN = "暂无传感器连接", EN = "No sensors connected" };
        public TitMainView()
        {
            InitializeComponent();
        }

        string IDataView.GetTitle()
        {
            return TitMainViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            this.deviceModelList = deviceModelList;
            // Runs before the map is cleared, so the previous items' refresh threads are aborted
            // while those items are still reachable.
            OnDispose();
            RowDefinitionCollection rows = ContentGrid.RowDefinitions;
            ContentGrid.Children.Clear();
            TitMainKeyConn.Clear();
            rows.Clear();
            if (deviceModelList.Count > 0)
            {
                for (int row = 0; row < deviceModelList.Count; row++)
                {
                    DeviceModel deviceModel = deviceModelList[row];
                    // Each item gets a calibration option pairing its device with the protocol
                    // from TitMainViewOption. Init then receives the whole device list, not only
                    // this device.
                    TitMainViewItem titMainViewItem = new TitMainViewItem(new AccCalOption() { DeviceModel = deviceModel , Protocol = TitMainViewOption.Protocol});
                    titMainViewItem.Init(deviceModelList);
                    titMainViewItem.txtTitle.Text = deviceModelList[row].DeviceName;
                    // Both branches add the same 520-pixel row, so row height does not depend on
                    // how many devices are shown; two devices give a 1040-pixel grid.
                    if (deviceModelList.Count > 1)
                    {
                        RowDefinition rowDefinition = new RowDefinition();
                        rowDefinition.Height = new GridLength(520, GridUnitType.Pixel);
                        rows.Add(rowDefinition);
                    }
                    else
                    {
                        RowDefinition rowDefinition = new RowDefinition();
                        rowDefinition.Height = new GridLength(520, GridUnitType.Pixel);
                        rows.Add(rowDefinition);
                    }
                    Grid.SetRow(titMainViewItem, row);
                    // Dictionary.Add throws ArgumentException on a duplicate DeviceId, leaving the
                    // grid partly built.
                    TitMainKeyConn.Add(deviceModelList[row].DeviceId, titMainViewItem);
                    ContentGrid.Children.Add(titMainViewItem);
                }
            }
            else
            {
                // The placeholder is never added to TitMainKeyConn, so both OnRealUpdate and
                // OnDispose pass over it. Its buttons are hidden because it has no device to act
                // on.
                TitMainViewItem titMainViewItemNoDevice = new TitMainViewItem(null);
                titMainViewItemNoDevice.txtTitle.Text = NoSensorsTips.ToString();
                titMainViewItemNoDevice.ACCOffsetBtn.Visibility = Visibility.Hidden;
                titMainViewItemNoDevice.ConfigSetBtn.Visibility = Visibility.Hidden;
                ContentGrid.Children.Add(titMainViewItemNoDevice);
                RowDefinition rowDefinition = new RowDefinition();
                rowDefinition.Height = new GridLength(520, GridUnitType.Pixel);
                rows.Add(rowDefinition);
                Grid.SetRow(titMainViewItemNoDevice, 0);
            }
        }

        /// <summary>
        /// 处理实时数据
        /// </summary>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if (!TitMainKeyConn.ContainsKey(deviceModel.DeviceId))
                return;
            DateTime current =DateTime.Now;
            // Frames arriving within 33 ms of the last accepted one are dropped, which caps
            // updates near 30 per second; readings at 0, 20 and 40 ms pass only at 0 and 40. The
            // timestamp is taken before the keys are checked, so a frame missing keys still uses
            // up the slot.
            if ((current - LastUpdateTime).TotalMilliseconds < 33)
                return;
            LastUpdateTime = current;
            Dictionary<string, string> deviceData = deviceModel.DeviceData;
            
            // length starts at the item count and drops by one for each key found, so it reaches
            // zero only when every configured key is in DeviceData. double.Parse throws on text
            // that is not a number in the current culture.
            int length = TitMainViewOption.Items.Count;
            double[] result = new double[length];
            for (int i = 0; i < result.Length; i++)
            {
                if (deviceData.ContainsKey(TitMainViewOption.Items[i].Key))
                {
                    result[i] = double.Parse(deviceData[TitMainViewOption.Items[i].Key]);
                    length--;
                }
            }
            if(length == 0)
            {
                // The first three parsed values, in Items order, become TurnAngle's three
                // arguments; any further items are parsed but not used.
                TitMainKeyConn[deviceModel.DeviceId].TurnAngle(result[0], result[1], result[2]);
            }
        }


       

        /// <summary>
        /// 释放
        /// </summary>
        public void OnDispose()
        {
            // Only items from the last LoadData are stopped; the placeholder is not in the map.
            if (TitMainKeyConn.Count > 0)
            {
                foreach (var titMainViewItem in TitMainKeyConn.Values.ToArray())
                {
                    titMainViewItem.AbortRefreshThread();
                }
            }
        }

        /// <summary>
        ///  更新数据
        /// </summary>
        public void OnAutoUpdate()
        {
        }
    }
}
