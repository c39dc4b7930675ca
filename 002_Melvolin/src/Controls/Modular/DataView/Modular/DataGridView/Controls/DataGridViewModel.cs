/*
 * Builds and refreshes the per-device data panels. Init clears the grid and, for each device, adds
 * an auto-height row holding a group item. That group item's list box gets one field view per
 * configured CalcOption, and Init records the device-to-group-model pair in a dictionary. With no
 * devices, Init adds a single placeholder device instead. AutoUpdate needs Init to have run first;
 * it walks the stored device list and writes each field's value, description and description
 * visibility from the device's data.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Controls.Modular.DataView.Modular.DataGridView.Entity;
using Melvolin.Language.Entity;
using Melvolin.Framework.Core.Device.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Controls.Modular.DataView.Modular.DataGridView.Controls
{
    public class DataGridViewModel
    {
        /// <summary>
        /// 设备数据展示器
        /// </summary>
        private DataGridView DataGridView;

        /// <summary>
        /// 设备数据展示器配置
        /// </summary>
        DataGridViewOption DataGridViewOption { get; set; }

        /// <summary>
        /// 设备列表
        /// </summary>
        private List<DeviceModel> DeviceModelList;

        /// <summary>
        /// 设备 - 模型 对应关系
        /// </summary>
        private Dictionary<DeviceModel, DataGridViewGroupItemModel> DataGridViewGroupItemModelDict = new Dictionary<DeviceModel, DataGridViewGroupItemModel>();

        /// <summary>
        /// Only stores the view and options; nothing is built until Init.
        /// </summary>
        public DataGridViewModel(DataGridView dataGridView, DataGridViewOption dataGridViewOption)
        {
            this.DataGridView = dataGridView;

            this.DataGridViewOption = dataGridViewOption;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            
        }

        /// <summary>
        /// 自动更新
        /// </summary>
        public void AutoUpdate()
        {
            // 更新所有数据接收器相关的UI元素内容
            for (int i = 0; i < this.DeviceModelList.Count; i++)
            {
                DeviceModel baseDeviceModel = this.DeviceModelList[i];
                Dictionary<string, string> deviceData = baseDeviceModel.DeviceData;

                // The whole pass ends at the first device without a model, so devices after it
                // keep their old values until the next pass.
                if (!this.DataGridViewGroupItemModelDict.ContainsKey(baseDeviceModel))
                    return;

                DataGridViewGroupItemModel dataListViewItemModel = this.DataGridViewGroupItemModelDict[baseDeviceModel];
                List<DataGridViewItemModel> DataListViewItemModels = dataListViewItemModel.uListViewDataItemModels;

                for (int j = 0; j < DataListViewItemModels.Count; j++)
                {
                    DataGridViewItemModel DataListViewItemModel = DataListViewItemModels[j];

                    CalcOption config = DataListViewItemModel.dataListViewItemConfig;

                    // 更新数据
                    DataListViewItemModel.dataValue = DeviceDataSourceUtils.GetDateSourceKeyValue(deviceData, config.Key, config.CsScript);

                    // 描述
                    DataListViewItemModel.describe = DeviceDataSourceUtils.GetDateSourceKeyValue(deviceData, config.DescribeKey, "");

                    // 描述的可见性
                    if (DataListViewItemModel.describe == null || DataListViewItemModel.describe == "0")
                    {
                        // A null or "0" description hides the text; any other value, such as "1",
                        // shows it.
                        DataListViewItemModel.describeVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        DataListViewItemModel.describeVisibility = Visibility.Visible;
                    }

                    if (config.EnableOffset)
                    {
                        // Offset handling runs after the value was read, so the displayed value
                        // reflects the data before this pass's offset update. InitKeyOffset comes
                        // before UpdateKeyOffsetValue for the same key.
                        DeviceDataSourceUtils.InitKeyOffset(deviceData, config.Key);

                        DeviceDataSourceUtils.UpdateKeyOffsetValue(deviceData, config.Key);
                    }
                }
            }
        }

        public void Init(List<DeviceModel> deviceModels)
        {
            // AutoUpdate iterates this same list, so the devices it refreshes are the ones passed
            // here.
            this.DeviceModelList = deviceModels;
            this.DataGridViewGroupItemModelDict.Clear();

            Grid URListViewItemGrid = this.DataGridView.UListViewItemGrid;
            URListViewItemGrid.Children.Clear();
            RowDefinitionCollection rowDefCollection = URListViewItemGrid.RowDefinitions;

            // RowNum matches the device's index, so device i goes in grid row i.
            int RowNum = 0;
            // 动态添加设备
            for (int i = 0; i < deviceModels.Count; i++)
            {
                DeviceModel baseDeviceModel;
                baseDeviceModel = deviceModels[i];
                AddDevice(baseDeviceModel, rowDefCollection, URListViewItemGrid, RowNum);
                RowNum++;
            }

            // 如果没有设备被创建，则创建个空设备
            if (deviceModels.Count == 0)
            {
                // 空设备以及数据
                DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(AppStrings.NoDeviceConnected.ToString(), AppStrings.NoDeviceConnected.ToString(), new DeviceOption());
                // The placeholder sits in row 0 and gets a dictionary entry. DeviceModelList is
                // empty, though, so AutoUpdate never visits it.
                AddDevice(deviceModel, rowDefCollection, URListViewItemGrid, RowNum);
            }
        }

        /// <summary>
        /// Adds one auto-height row and a group item for a device, with one field view per
        /// CalcOption in DataGridViewOption.Items, and registers the device's model. The column
        /// count falls back to 3 when Cols is 0 or below; for example, Cols = -2 gives 3 and Cols =
        /// 4 gives 4.
        /// </summary>
        private void AddDevice(
            DeviceModel baseDeviceModel,
            RowDefinitionCollection URRowDefCollection,
            Grid UListViewItemGrid,
            int rowNum
            )
        {
            string deviceName = baseDeviceModel.DeviceName;

            RowDefinition rowDefinition = new RowDefinition();
            rowDefinition.Height = GridLength.Auto;
            URRowDefCollection.Add(rowDefinition);

            DataGridViewGroupItem dataListViewGroupItem;
            dataListViewGroupItem = new DataGridViewGroupItem();

            DataGridViewGroupItemModel model = new DataGridViewGroupItemModel();

            // The group item receives its model here, along with the device's data dictionary.
            dataListViewGroupItem.SetDataContext(model, baseDeviceModel.DeviceData);

            model.deviceName = deviceName;

            model.titleVisible = DataGridViewOption.TitleVisible ? Visibility.Visible : Visibility.Collapsed;
            model.titleVisible = DeviceModelList.Count > 1 ? Visibility.Visible : Visibility.Collapsed;

            // 设置列数
            model.colDefine = DataGridViewOption.Cols <= 0 ? 3 : DataGridViewOption.Cols;

            //创建列表
            ListBox dataListBox = dataListViewGroupItem.DataListBox;

            // 添加字段列表
            List<CalcOption> Keys = DataGridViewOption.Items;
            // A null Items list leaves the group without fields.
            for (int i = 0; Keys != null && i < Keys.Count; i++)
            {
                ListBoxItem listBoxItem = new ListBoxItem();
                listBoxItem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                listBoxItem.VerticalContentAlignment = VerticalAlignment.Stretch;

                listBoxItem.Height = 120.0;

                Grid grid = new Grid();

                CalcOption CustomKey = Keys[i];

                // 初始化模型
                DataGridViewItemModel m = new DataGridViewItemModel();

                // 初始化view
                DataGridViewItem v = new DataGridViewItem();
                // The model is attached before its fields are set; each setter raises a change
                // notification as it runs.
                v.SetDataContext(m);

                m.fieldName = CustomKey.Name;
                m.suffix = CustomKey.Suffix;
                // AutoUpdate reads the key, script and offset settings from the object stored
                // here, not from Items.
                m.dataListViewItemConfig = CopyObjectUtils.CopyOjbect<CalcOption>(CustomKey);

                grid.Children.Add(v);

                // 添加到 Listbox 中
                listBoxItem.Content = grid;
                dataListBox.Items.Add(listBoxItem);

                if(CustomKey.EnableOffset)
                {
                    // A single field with an offset is enough to show the group's offset button.
                    model.offsetBtnVisible = Visibility.Visible;
                }

                // Field models are kept in Items order, which is the order AutoUpdate walks.
                model.uListViewDataItemModels.Add(m);
            }

            UListViewItemGrid.Children.Add(dataListViewGroupItem);

            Grid.SetRow(dataListViewGroupItem, rowNum);

            // Dictionary.Add throws on a repeated key, so each device may appear only once in the
            // list given to Init.
            this.DataGridViewGroupItemModelDict.Add(baseDeviceModel, model);
        }
    }
}
