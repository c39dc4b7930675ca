/*
 * Lays out one CyteNiaTitMainViewItem per device in a stacked grid and forwards live updates to
 * the item for the matching device. LoadData rebuilds the grid and the DeviceId-to-item map
 * TitMainKeyConn from scratch on every call. OnRealUpdate only reaches items registered in that
 * map, so LoadData has to run before updates have any effect. With no devices, a single
 * placeholder item shows a localized notice instead.
 */
using HandyControl.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Melvolin.Controls.Modular.AccCal.Entity;
using Melvolin.Controls.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;

namespace Melvolin.Controls.Modular.DataView.Modular.TitMainView.Controls
{
    /// <summary>
    /// CyteNiaTitMainView.xaml 的交互逻辑
    /// </summary>
    public partial class CyteNiaTitMainView : UserControl, IDataView
    {
        public TitMainViewOption TitMainViewOption { get; set; } = new TitMainViewOption();
        /// <summary>
        /// 设备列表
        /// </summary>
        public List<DeviceModel> deviceModelList = new List<DeviceModel>();

        /// <summary>
        /// Filled by LoadData and keyed by DeviceId. The placeholder item for an empty device list
        /// is never added, so updates find nothing in that case.
        /// </summary>
        Dictionary<string, CyteNiaTitMainViewItem> TitMainKeyConn = new Dictionary<string, CyteNiaTitMainViewItem>();
        private Lang NoSensorsTips = new Lang() { ZHCN = "暂无传感器连接", EN = "No sensors connected" };
        public CyteNiaTitMainView()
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
                    // Each item gets its device and a calibration option that pairs the device
                    // with the protocol from TitMainViewOption. Init then receives the whole
                    // device list, not just this device.
                    CyteNiaTitMainViewItem titMainViewItem = new CyteNiaTitMainViewItem(deviceModel, new AccCalOption() { DeviceModel = deviceModel, Protocol = TitMainViewOption.Protocol });
                    titMainViewItem.Init(deviceModelList);
                    titMainViewItem.txtTitle.Text = deviceModelList[row].DeviceName;
                    // Both branches add a 520-pixel row, so every device row has the same fixed
                    // height whether one or many devices are shown; three devices give a
                    // 1560-pixel grid.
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
                    // Dictionary.Add throws ArgumentException if two devices share a DeviceId,
                    // which leaves the grid partly built.
                    TitMainKeyConn.Add(deviceModelList[row].DeviceId, titMainViewItem);
                    ContentGrid.Children.Add(titMainViewItem);
                }
            }
            else
            {
                // The placeholder has no device and no option. Its calibration and configuration
                // buttons are hidden so they cannot be used without a device behind them.
                CyteNiaTitMainViewItem titMainViewItemNoDevice = new CyteNiaTitMainViewItem(null, null);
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
            // Updates for devices not shown by the last LoadData are ignored. The item refreshes
            // through its own RefreshData and is not handed deviceModel.
            if (TitMainKeyConn.ContainsKey(deviceModel.DeviceId))
            {
                TitMainKeyConn[deviceModel.DeviceId].RefreshData();
            }
        }
        /// <summary>
        /// 释放
        /// </summary>
        public void OnDispose()
        {
        }

        /// <summary>
        ///  更新数据
        /// </summary>
        public void OnAutoUpdate()
        {
        }
    }
}
