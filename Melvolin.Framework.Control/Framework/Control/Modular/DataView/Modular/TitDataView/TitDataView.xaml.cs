/*
 * Shows one titled panel per device in a WPF grid and refreshes each panel with its device's data.
 * LoadData clears and rebuilds the grid rows, the child controls and the DeviceId-to-panel
 * dictionary together, and keeps the device list it was given. OnAutoUpdate then walks that list
 * and passes each device model to its panel through the dictionary. The title comes from
 * TitDataViewOption, and OnRealUpdate and OnDispose do nothing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView
{
    /// <summary>
    /// TitDataView.xaml 的交互逻辑
    /// </summary>
    public partial class TitDataView : UserControl, IDataView
    {
        /// <summary>
        /// 配置项
        /// </summary>
        public TitDataViewOption TitDataViewOption { get; set; } = new TitDataViewOption();

        public TitDataView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设备控件映射关系
        /// </summary>
        Dictionary<string, TitDataViewItem> TitMainKeyConn = new Dictionary<string, TitDataViewItem>();

        public string GetTitle()
        {
            return TitDataViewOption.Title;
        }

        /// <summary>
        /// Always reports false, whatever the options or loaded devices.
        /// </summary>
        public bool GetBackgrounder()
        {
            return false;
        }

        /// <summary>
        /// Holds the same list object passed to LoadData, not a copy, so OnAutoUpdate sees later
        /// changes the caller makes to that list.
        /// </summary>
        private List<DeviceModel> DeviceModelList;

        /// <summary>
        /// Rebuilds the grid with one 580 px row per device, mapped by DeviceId. A duplicate
        /// DeviceId makes Dictionary.Add throw.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            OnDispose();

            DeviceModelList = deviceModelList;

            RowDefinitionCollection rdLst = ContentGrid.RowDefinitions;

            // Children, dictionary and row definitions are cleared together, so a repeated
            // LoadData replaces the previous panels rather than adding rows after them.
            ContentGrid.Children.Clear();
            TitMainKeyConn.Clear();
            rdLst.Clear();

            // With an empty list, the else branch shows one untitled panel that is never added to
            // the dictionary, so OnAutoUpdate updates nothing.
            if (deviceModelList.Count > 0)
            {
                for (int i = 0; i < deviceModelList.Count; i++)
                {
                    // 数据项
                    var deviceModel = deviceModelList[i];

                    TitDataViewItem titDataViewItem = new TitDataViewItem();

                    titDataViewItem.txtTitle.Text = deviceModelList[i].DeviceName;

                    // 开启最大化
                    if (deviceModelList.Count > 1)
                    {
                        RowDefinition rd = new RowDefinition();
                        rd.Height = new GridLength(580, GridUnitType.Pixel);
                        rdLst.Add(rd);
                    }

                    else
                    {
                        RowDefinition rd = new RowDefinition();
                        rd.Height = new GridLength(580, GridUnitType.Pixel);
                        rdLst.Add(rd);
                    }

                    // Index i matches the row added in this iteration.
                    Grid.SetRow(titDataViewItem, i);

                    TitMainKeyConn.Add(deviceModelList[i].DeviceId, titDataViewItem);

                    ContentGrid.Children.Add(titDataViewItem);
                }
            }

            else
            {
                // The placeholder keeps the grid from being empty.
                TitDataViewItem titDataViewItem = new TitDataViewItem();

                ContentGrid.Children.Add(titDataViewItem);
                
                RowDefinition rd = new RowDefinition();
                rd.Height = new GridLength(580, GridUnitType.Pixel);
                rdLst.Add(rd);

                Grid.SetRow(titDataViewItem, 0);
            }
        }

        /// <summary>
        /// 自动更新
        /// </summary>
        public void OnAutoUpdate()
        {
            // LoadData must run first because it sets DeviceModelList.
            for (int i = 0; i < DeviceModelList.Count; i++)
            {
                var deviceModel = DeviceModelList[i];

                // Devices without a matching item are skipped.
                if (TitMainKeyConn.ContainsKey(deviceModel.DeviceId))
                {
                    TitDataViewItem titDataViewItem = TitMainKeyConn[deviceModel.DeviceId];


                    // Only panels found by DeviceId are refreshed, each with its whole device
                    // model.
                    titDataViewItem.SettingDate(deviceModel);
                }
            }
        }

        /// <summary>
        /// 页面关闭
        /// </summary>
        public void OnDispose()
        {

        }

        /// <summary>
        /// Real-time pushes are ignored; panels change only through OnAutoUpdate.
        /// </summary>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
        }
    }
}
