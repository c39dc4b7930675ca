/*
 * Builds and refreshes the live value panel. Init clears the panel grid and, through AddDevice,
 * adds one group tile per device in its own auto-height row, with one value tile per configured
 * item, and records each device's group model in a dictionary. AutoUpdate runs afterwards over the
 * same device list, writes each item's computed value into its model and runs the offset utilities
 * for offset-enabled items. Init must run before AutoUpdate, because the device list is only
 * assigned there. With no devices, a placeholder device is shown, but AutoUpdate then has nothing
 * to refresh.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;
using System.Collections.Generic;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView
{
    /// <summary>
    /// 实时数值模块
    /// </summary>
    public class DataGridViewModel
    {
        private Controls.DataGridView DataGridView { get; set; }

        private DataGridViewOption DataGridViewOption { get; set; }

        /// <summary>
        /// 实时数值显示
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="dataGridViewOption"></param>
        public DataGridViewModel(Controls.DataGridView dataGridView, DataGridViewOption dataGridViewOption)
        {
            DataGridView = dataGridView;
            DataGridViewOption = dataGridViewOption;
        }

        /// <summary>
        ///  释放
        /// </summary>
        public void Dispose()
        {

        }

        private List<DeviceModel> DeviceModelList;
        /// <summary>
        /// Maps each device to its group model. Init refills it, and AutoUpdate reads it to find
        /// the item models to update.
        /// </summary>
        private Dictionary<DeviceModel, DataGridViewGroupItemModel> DataGridViewGroupItemModelDict = new Dictionary<DeviceModel, DataGridViewGroupItemModel>();

        public void AutoUpdate()
        {
            // Each pass reads every item of every device. The cast to DeviceDataSource throws
            // InvalidCastException for a device model of any other type.
            for (int v = 0; v < DeviceModelList.Count; v++)
            {
                DeviceModel deviceModel = DeviceModelList[v];
                Dictionary<string, string> deviceData = ((DeviceDataSource)deviceModel).DeviceData;
                // A device missing from the dictionary ends the whole update, so devices after it
                // in the list are not refreshed in this call.
                if (!DataGridViewGroupItemModelDict.ContainsKey(deviceModel))
                {
                    return;
                }
                List<DataGridViewItemModel> DataListViewItemModels = DataGridViewGroupItemModelDict[deviceModel].uListViewDataItemModels;
                for (int i = 0; i < DataListViewItemModels.Count; i++)
                {
                    DataGridViewItemModel dataListViewItemModel = DataListViewItemModels[i];
                    var config = dataListViewItemModel.dataListViewItemConfig;
                    // Computes the value from the device data using the tile's own copy of the
                    // config's key and script, then hands it to the notifying dataValue setter so
                    // the tile redraws.
                    dataListViewItemModel.dataValue = Core.Modular.Sensor.Device.Utils.DeviceDataSourceUtils.GetDateSourceKeyValue(deviceData, config.Key, config.CsScript);
                    // For offset-enabled items, the offset is initialised and then updated after
                    // the value has been read, on every update pass.
                    if (config.EnableOffset)
                    {
                        // 初始值偏移值
                        Core.Modular.Sensor.Device.Utils.DeviceDataSourceUtils.InitKeyOffset(deviceData, config.Key);
                        // 更新键值偏移值
                        Core.Modular.Sensor.Device.Utils.DeviceDataSourceUtils.UpdateKeyOffsetValue(deviceData, config.Key);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="deviceModels"></param>
        public void Init(List<DeviceModel> deviceModels)
        {
            // Clears the old tiles, rows and group models before rebuilding them, so calling this
            // again does not leave stale rows.
            this.DeviceModelList = deviceModels;
            DataGridViewGroupItemModelDict.Clear();
            var UListViewItemGrid = DataGridView.UListViewItemGrid;
            UListViewItemGrid.Children.Clear();
            var URRowDefCollection = UListViewItemGrid.RowDefinitions;
            URRowDefCollection.Clear();
            // Row index for the next group tile: device 0 goes in row 0 and device 1 in row 1, and
            // the placeholder takes row 0 when the list is empty.
            int rowNum = 0;
            for (int v = 0; v < deviceModels.Count; v++)
            {
                DeviceModel deviceModel = deviceModels[v];
                AddDevice(deviceModel, URRowDefCollection, UListViewItemGrid, rowNum);
                rowNum += 1;
            }
            if (deviceModels.Count == 0)
            {
                // DeviceModelList is still the empty list here, so AddDevice collapses the title
                // and AutoUpdate never reaches this placeholder.
                DeviceModel deviceModel = Core.Modular.Sensor.Device.Utils.DeviceModelFactory.CreateDeviceModel(AppStrings.NoDeviceConnected.ToString(), new Core.Modular.Sensor.Device.Entity.DeviceOption());
                AddDevice(deviceModel, URRowDefCollection, UListViewItemGrid, rowNum);
            }
        }

        /// <summary>
        /// Adds one auto-height row and a group tile for the device. It then fills the tile's list
        /// box with one value tile per configured item and registers the group model under the
        /// device.
        /// </summary>
        private void AddDevice(DeviceModel baseDeviceModel, System.Windows.Controls.RowDefinitionCollection URRowDefCollection, System.Windows.Controls.Grid UListViewItemGrid, int rowNum)
        {
            string name = baseDeviceModel.DeviceName;
            System.Windows.Controls.RowDefinition rowDefinition = new System.Windows.Controls.RowDefinition();
            rowDefinition.Height = System.Windows.GridLength.Auto;
            URRowDefCollection.Add(rowDefinition);
            Dictionary<string, string> deviceData = ((DeviceDataSource)baseDeviceModel).DeviceData;
            DataGridViewGroupItem dataGridViewGroupItem = new DataGridViewGroupItem();
            DataGridViewGroupItemModel dataGridViewGroupItemModel = new DataGridViewGroupItemModel();
            // The group model has no items yet when it is bound, so the offset check inside
            // SetDataContext finds none; the loop below sets the button visibility instead.
            dataGridViewGroupItem.SetDataContext(dataGridViewGroupItemModel, deviceData);
            dataGridViewGroupItemModel.deviceName = name;
            dataGridViewGroupItemModel.titleVisible = DataGridViewOption.TitleVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // This second assignment replaces the one above, so the title shows only when the
            // device list has more than one entry. For example, a single device hides it even if
            // TitleVisible is true.
            dataGridViewGroupItemModel.titleVisible = DeviceModelList.Count > 1 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // Falls back to 3 columns when Cols is zero or negative; for example, Cols 0 gives 3
            // and Cols 5 gives 5.
            dataGridViewGroupItemModel.colDefine = DataGridViewOption.Cols <= 0 ? 3 : DataGridViewOption.Cols;
            var dataListBox = dataGridViewGroupItem.DataListBox;
            List<Core.Modular.Sensor.Device.Entity.CalcOption> items = this.DataGridViewOption.Items;
            // A null or empty item list yields a group tile with no value tiles.
            for (int i = 0; items != null && i < items.Count; i++)
            {
                System.Windows.Controls.ListBoxItem listBoxItem = new System.Windows.Controls.ListBoxItem();
                listBoxItem.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                listBoxItem.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
                // Every value tile gets the same fixed height of 120.
                listBoxItem.Height = 120;
                System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();
                Core.Modular.Sensor.Device.Entity.CalcOption dataListViewItemConfig = items[i];
                DataGridViewItemModel dataListViewItemModel = new DataGridViewItemModel();
                DataGridViewItem dataListViewItem = new DataGridViewItem();
                dataListViewItem.SetDataContext(dataListViewItemModel);
                dataListViewItemModel.fieldName = dataListViewItemConfig.Name;
                dataListViewItemModel.suffix = dataListViewItemConfig.Suffix;

                // 重新复制config，防止多次执行计算结果不一致
                dataListViewItemModel.dataListViewItemConfig = Core.Utils.CopyObjectUtils.CopyOjbect<Core.Modular.Sensor.Device.Entity.CalcOption>(dataListViewItemConfig);

                grid.Children.Add(dataListViewItem);
                listBoxItem.Content = grid;
                dataListBox.Items.Add(listBoxItem);

                // 如果显示设置偏移按钮
                if (dataListViewItemConfig.EnableOffset)
                {
                    dataGridViewGroupItemModel.offsetBtnVisible = System.Windows.Visibility.Visible;
                }

                // Item models are added in the same order as their tiles, so list index i matches
                // list box item i.
                dataGridViewGroupItemModel.uListViewDataItemModels.Add(dataListViewItemModel);
            }
            UListViewItemGrid.Children.Add(dataGridViewGroupItem);
            // Places the group tile in the row that was added for it above.
            System.Windows.Controls.Grid.SetRow(dataGridViewGroupItem, rowNum);
            // Dictionary.Add throws ArgumentException if the same device model appears twice in
            // the list passed to Init.
            DataGridViewGroupItemModelDict.Add(baseDeviceModel, dataGridViewGroupItemModel);
        }
    }

}
