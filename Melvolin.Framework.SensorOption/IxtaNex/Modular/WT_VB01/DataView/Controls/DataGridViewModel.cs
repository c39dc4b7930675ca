/*
 * Builds and drives the data grid. Init creates one row panel per device, or a placeholder when
 * the list is empty; each panel holds one ListBox cell per configured item. Init then starts a
 * background thread that calls every panel's MonitorKeyValue about once a second until Dispose.
 * OnRealUpdate forwards a device's real-time update to the panels and stops at the one that owns
 * it. AutoUpdate copies computed values from each device's data dictionary into the cell view
 * models. The dictionary and the panel list are rebuilt by each Init and read by the monitor
 * thread.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Modular.WT_VB01.DataView.Entity;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.IxtaNex.Modular.WT_VB01.DataView.Controls
{
    public class DataGridViewModel
    {
        DataGridView DataGridView;
        DataGridViewOption DataGridViewOption { get; set; }
        /// <summary>
        /// Maps each device to its panel view model; AutoUpdate finds a device's cells through this
        /// map.
        /// </summary>
        Dictionary<DeviceModel, DataGridViewGroupItemModel> DataGridViewGroupItemModelDict = new Dictionary<DeviceModel, DataGridViewGroupItemModel>();
        /// <summary>
        /// Panels in row order, iterated by both OnRealUpdate and the monitor thread.
        /// </summary>
        List<DataGridViewGroupItem> MonitordataGridViewGroupItems = new List<DataGridViewGroupItem>();
        public DataGridViewModel(DataGridView dataGridView, DataGridViewOption dataGridViewOption)
        {
            this.DataGridView = dataGridView;
            this.DataGridViewOption = dataGridViewOption;
        }

        List<DeviceModel> DeviceModelList;
        /// <summary>
        /// Only stops the monitor loop; the thread ends at its next IsRunMonitor check, which can
        /// come up to about a second later.
        /// </summary>
        public void Dispose()
        {
            IsRunMonitor = false;
        }
        /// <summary>
        /// A named call returns true only from the panel whose device name matches, so the loop
        /// stops right after that panel refreshes its mode controls.
        /// </summary>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            foreach (DataGridViewGroupItem item in MonitordataGridViewGroupItems)
            {
                if(item.MonitorKeyValue(this.DataGridViewOption, deviceModel.DeviceName))
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Needs Init first, since DeviceModelList is set there. For each device, writes every
        /// cell's computed text from the key and CsScript into dataValue; offset-enabled keys also
        /// get their offset initialized and updated. It returns at the first device that has no
        /// panel.
        /// </summary>
        public void AutoUpdate()
        {
            for (int i = 0; i < this.DeviceModelList.Count; i++)
            {
                DeviceModel device = this.DeviceModelList[i];
                Dictionary<string, string> deviceDataSource = device.DeviceData;
                if (!DataGridViewGroupItemModelDict.ContainsKey(device))
                {
                    return;
                }
                List<DataGridViewItemModel> dataListViewItemModels = DataGridViewGroupItemModelDict[device].uListViewDataItemModels;
                for (int j = 0; j < dataListViewItemModels.Count; j++)
                {
                    DataGridViewItemModel dataItemModel = dataListViewItemModels[j];
                    CalcOption dataListViewItemConfig = dataItemModel.dataListViewItemConfig;
                    dataItemModel.dataValue = DeviceDataSourceUtils.GetDateSourceKeyValue(deviceDataSource, dataListViewItemConfig.Key, dataListViewItemConfig.CsScript);
                    if (dataListViewItemConfig.EnableOffset)
                    {
                        DeviceDataSourceUtils.InitKeyOffset(deviceDataSource, dataListViewItemConfig.Key);
                        DeviceDataSourceUtils.UpdateKeyOffsetValue(deviceDataSource, dataListViewItemConfig.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the map, the panel list and the grid's children, then adds one row per device
        /// with rowNum counting from 0.
        /// </summary>
        public void Init(List<DeviceModel> deviceModels)
        {
            this.DeviceModelList = deviceModels;
            this.DataGridViewGroupItemModelDict.Clear();
            MonitordataGridViewGroupItems.Clear();
            Grid UListViewItemGrid = this.DataGridView.UListViewItemGrid;
            UListViewItemGrid.Children.Clear();
            var URRowDefCollection = UListViewItemGrid.RowDefinitions;

            int rowNum = 0;
            for (int i = 0; i < deviceModels.Count; i++)
            {
                DeviceModel deviceModel = deviceModels[i];
                AddDevice(deviceModel, URRowDefCollection, UListViewItemGrid, rowNum);
                rowNum++;
            }
            // With no devices, a placeholder named from NoDeviceConnected is shown; its
            // MonitorKeyValue returns early and it is absent from DeviceModelList.
            if (deviceModels.Count == 0)
            {
                DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(AppStrings.NoDeviceConnected.ToString(), new DeviceOption());
                AddDevice(deviceModel, URRowDefCollection, UListViewItemGrid, rowNum);
            }
            IsRunMonitor = true;
            // IsBackground lets the process exit without waiting for this loop.
            new Thread(MonitorKeyValueThead) { IsBackground = true }.Start();
        }
        /// <summary>
        /// Each pass calls MonitorKeyValue once per panel with no device name, then sleeps 1000 ms.
        /// IsRunMonitor is checked before each panel, so Dispose takes effect partway through a
        /// pass.
        /// </summary>
        private void MonitorKeyValueThead()
        {
            while (IsRunMonitor)
            {
                foreach (DataGridViewGroupItem item in MonitordataGridViewGroupItems)
                {
                    if (!IsRunMonitor)
                    {
                        return;
                    }
                    item.MonitorKeyValue(this.DataGridViewOption);
                }
                Thread.Sleep(1000);
            }
        }
        bool IsRunMonitor = false;
        /// <summary>
        /// Adds an auto-height row and creates the panel and its view model. For each configured
        /// item it creates a ListBoxItem 120 high holding a DataGridViewItem bound to its own cell
        /// model, then places the panel at rowNum and registers it in both collections.
        /// </summary>
        private void AddDevice(DeviceModel baseDeviceModel, RowDefinitionCollection URRowDefCollection, Grid UListViewItemGrid, int rowNum)
        {
            string deviceName = baseDeviceModel.DeviceName;
            RowDefinition row = new RowDefinition();
            row.Height = GridLength.Auto;
            URRowDefCollection.Add(row);
            DataGridViewGroupItem dataGridViewGroupItem = new DataGridViewGroupItem(baseDeviceModel, this);
            DataGridViewGroupItemModel datagridviewgroupitemmodel = new DataGridViewGroupItemModel();
            dataGridViewGroupItem.SetDataContext(datagridviewgroupitemmodel, baseDeviceModel.DeviceData);
            datagridviewgroupitemmodel.deviceName = deviceName;
            datagridviewgroupitemmodel.titleVisible = this.DataGridViewOption.TitleVisible ? Visibility.Visible : Visibility.Collapsed;
            datagridviewgroupitemmodel.titleVisible = this.DeviceModelList.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
            datagridviewgroupitemmodel.titleVisible = Visibility.Visible;
            // A non-positive Cols falls back to 3: Cols 0 gives 3, while Cols 5 stays 5.
            datagridviewgroupitemmodel.colDefine = this.DataGridViewOption.Cols <= 0 ? 3 : this.DataGridViewOption.Cols;
            ListBox dataListBox = dataGridViewGroupItem.DataListBox;
            var dataItems = this.DataGridViewOption.Items;
            if (dataItems != null)
            {
                for (int j = 0; j < dataItems.Count; j++)
                {
                    ListBoxItem listboxitem = new ListBoxItem();
                    listboxitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    listboxitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    listboxitem.Height = 120;
                    Grid ListBoxItemContentGrid = new Grid();
                    CalcOption dataItem = dataItems[j];
                    var datagridviewitemmodel = new DataGridViewItemModel();
                    DataGridViewItem datagridviewitem = new DataGridViewItem();
                    datagridviewitem.SetDataContext(datagridviewitemmodel);
                    datagridviewitemmodel.fieldName = dataItem.Name;
                    datagridviewitemmodel.suffix = dataItem.Suffix;
                    datagridviewitemmodel.dataListViewItemConfig = CopyObjectUtils.CopyOjbect<CalcOption>(dataItem);
                    ListBoxItemContentGrid.Children.Add(datagridviewitem);
                    listboxitem.Content = ListBoxItemContentGrid;
                    dataListBox.Items.Add(listboxitem);
                    // This sets the offset button here because the earlier SetDataContext scan ran
                    // before any cells were added.
                    if (dataItem.EnableOffset)
                    {
                        datagridviewgroupitemmodel.offsetBtnVisible = Visibility.Visible;
                    }
                    datagridviewgroupitemmodel.uListViewDataItemModels.Add(datagridviewitemmodel);
                }
            }
            UListViewItemGrid.Children.Add(dataGridViewGroupItem);
            Grid.SetRow(dataGridViewGroupItem, rowNum);
            // Dictionary.Add throws ArgumentException if the same DeviceModel appears twice in the
            // device list.
            DataGridViewGroupItemModelDict.Add(baseDeviceModel, datagridviewgroupitemmodel);
            MonitordataGridViewGroupItems.Add(dataGridViewGroupItem);
        }
    }
}
