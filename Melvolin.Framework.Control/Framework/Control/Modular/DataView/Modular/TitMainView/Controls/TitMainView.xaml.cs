/*
 * Lays out one TitMainViewItem per device and turns each item's attitude display from live device
 * data. LoadData rebuilds ContentGrid and the name-to-item map, first stopping the refresh threads
 * of the items it is about to discard. OnRealUpdate accepts at most one update per device per 33
 * ms, collects the three configured angles and hands them to the item's TurnAngle. With no
 * devices, a single placeholder item is shown; it has no entry in the map and so never receives
 * updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls
{
    /// <summary>
    /// TitMainView.xaml 的交互逻辑
    /// </summary>
    public partial class TitMainView : UserControl, IDataView
    {
        /// <summary>
        /// Title feeds GetTitle, Protocol goes into each item's AccCalOption, and Items lists the
        /// data keys that are read as the X, Y and Z angles.
        /// </summary>
        public TitMainViewOption TitMainViewOption { get; set; } = new TitMainViewOption();
        public List<DeviceModel> deviceModelList = new List<DeviceModel>();
        /// <summary>
        /// Maps DeviceName to item. LoadData fills it, and OnRealUpdate and OnDispose read it.
        /// </summary>
        Dictionary<string, TitMainViewItem> TitMainKeyConn = new Dictionary<string, TitMainViewItem>();
        /// <summary>
        /// Time of each device's last accepted update, for the per-device throttle.
        /// </summary>
        System.Collections.Concurrent.ConcurrentDictionary<string, DateTime> LastUpdateTimes = new System.Collections.Concurrent.ConcurrentDictionary<string, DateTime>();

        Core.Modular.Language.Entity.Lang NoSensorsTips = new Core.Modular.Language.Entity.Lang() { ZHCN = "暂无传感器连接", EN = "No sensors connected" };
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

        public void LoadData(List<DeviceModel> deviceModelList)
        {
            this.deviceModelList = deviceModelList;
            // Must come before the clears below, because OnDispose reaches the old items through
            // TitMainKeyConn, and each of them started two background threads in its constructor.
            OnDispose();
            RowDefinitionCollection rowDefinitions = ContentGrid.RowDefinitions;
            ContentGrid.Children.Clear();
            TitMainKeyConn.Clear();
            rowDefinitions.Clear();
            if (deviceModelList.Count > 0)
            {
                for (int i = 0; i < deviceModelList.Count; i++)
                {
                    DeviceModel deviceModel = deviceModelList[i];
                    // Constructing the item already starts its two refresh threads.
                    TitMainViewItem TitMainViewItem = new TitMainViewItem(new Control.Modular.AccCal.Entity.AccCalOption() { DeviceModel = deviceModel, Protocol = TitMainViewOption.Protocol });

                    TitMainViewItem.Init(deviceModelList);
                    TitMainViewItem.txtTitle.Text = deviceModelList[i].DeviceName;
                    // Every row is fixed at 520 pixels, so n devices take n × 520 pixels, e.g.
                    // 1560 for three.
                    if(deviceModelList.Count > 1)
                    {
                        RowDefinition rowDefinition = new RowDefinition();
                        rowDefinition.Height = new GridLength(520, GridUnitType.Pixel);
                        rowDefinitions.Add(rowDefinition);
                    }
                    else
                    {
                        RowDefinition rowDefinition = new RowDefinition();
                        rowDefinition.Height = new GridLength(520, GridUnitType.Pixel);
                        rowDefinitions.Add(rowDefinition);
                    }
                    Grid.SetRow(TitMainViewItem, i);
                    // Device names must be distinct, because Dictionary.Add throws on a repeated
                    // name.
                    TitMainKeyConn.Add(deviceModelList[i].DeviceName, TitMainViewItem);
                    ContentGrid.Children.Add(TitMainViewItem);
                }
            }
            else
            {
                // The option is null, so both buttons are collapsed: their click handlers read the
                // option's device.
                TitMainViewItem TitMainViewItem = new TitMainViewItem(null);
                TitMainViewItem.txtTitle.Text = NoSensorsTips.ToString();
                TitMainViewItem.ACCOffsetBtn.Visibility = Visibility.Collapsed;
                TitMainViewItem.ConfigSetBtn.Visibility = Visibility.Collapsed;
                ContentGrid.Children.Add(TitMainViewItem);
                RowDefinition rowDefinition = new RowDefinition();
                rowDefinition.Height = new GridLength(520, GridUnitType.Pixel);
                rowDefinitions.Add(rowDefinition);
                Grid.SetRow(TitMainViewItem, 0);
            }
        }


        /// <summary>
        /// Updates from a device arriving within 33 ms of that device's previous accepted one are
        /// dropped.
        /// </summary>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if (TitMainKeyConn.ContainsKey(deviceModel.DeviceName))
            {
                DateTime now = DateTime.Now;
                DateTime last;
                // For one device sending updates at 0, 20 and 40 ms, the 0 ms update is stored and
                // the 20 ms one is dropped (20 < 33). The 40 ms update is accepted because it is
                // measured against 0, not against the dropped 20.
                if (LastUpdateTimes.TryGetValue(deviceModel.DeviceName, out last) && (now - last).TotalMilliseconds < 33) // 每33ms发送一次讯号 (30fps)
                    return;
                // The timestamp is recorded before the keys are checked, so an update that turns
                // out to lack a key still starts a new 33 ms window.
                LastUpdateTimes[deviceModel.DeviceName] = now;


                Dictionary<string, string> DeviceData = deviceModel.DeviceData;
                // missingKeys counts down once per key found; the panel is turned only when every
                // configured key is present.
                int missingKeys = TitMainViewOption.Items.Count;
                // When every key is present, Items must hold at least three keys. Only angles[0],
                // [1] and [2] are passed on, and a shorter array would overrun at the TurnAngle
                // call.
                double[] angles = new double[missingKeys];
                for (int i = 0; i < angles.Length; i++)
                {
                    if (DeviceData.ContainsKey(TitMainViewOption.Items[i].Key))
                    {
                        // double.Parse uses the current culture and throws on non-numeric text.
                        angles[i] = double.Parse(DeviceData[TitMainViewOption.Items[i].Key]);
                        missingKeys -= 1;
                    }
                }
                if (missingKeys == 0)
                {
                    TitMainKeyConn[deviceModel.DeviceName].TurnAngle(angles[0], angles[1], angles[2]);
                }
            }
        }

        public void OnDispose()
        {
            if (TitMainKeyConn.Count > 0)
            {
                // ToArray takes a snapshot of the items, and each item's two refresh loops are
                // then aborted.
                foreach (var item in TitMainKeyConn.Values.ToArray())
                {
                    item.AbortRefreshThread(); 
                }
            }
        }

        public void OnAutoUpdate()
        {
        }
    }
}
