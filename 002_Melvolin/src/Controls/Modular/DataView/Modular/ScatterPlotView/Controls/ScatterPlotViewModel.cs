/*
 * Builds the scatter view's layout and routes device data into it. Init empties the grid and the
 * lookup table, then adds one star-sized row per device, each holding a ScatterPlotViewGroupItem
 * with a minimum height of 600. When the device list is empty, it adds a single placeholder device
 * instead. OnRealUpdate turns a device's current values into one x/y point per configured chart
 * and queues them as a single sample with that device's group item. Dispose empties the lookup
 * table, after which OnRealUpdate finds no device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Config;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Modular;
using Melvolin.Framework.Core.Modular.Sensor.Modular.View.Entity;
using Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Entity;
using Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Controls;
using Melvolin.Framework.Core.Modular.Config.Constant;


namespace Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Controls
{
    /// <summary>
    /// 散点图视图的ViewModel类。
    /// </summary>
    public class ScatterPlotViewModel
    {
        private ScatterPlotView scatterPlotView;

        private ScatterPlotEChartViewOption ViewOption;
        private List<DeviceModel> DeviceModelList;
        /// <summary>
        /// 记录ViewModel中所有的ScatterPlotViewGroupItemModel
        /// </summary>
        private Dictionary<string, ScatterPlotViewGroupItemModel> DataGridViewGroupItemModelDict = new Dictionary<string, ScatterPlotViewGroupItemModel>();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="scatterPlotView"></param>
        /// <param name="ViewOption"></param>
        public ScatterPlotViewModel(ScatterPlotView scatterPlotView, ScatterPlotEChartViewOption ViewOption)
        {
            this.scatterPlotView = scatterPlotView;
            this.ViewOption = ViewOption;
        }

        public void Init(List<DeviceModel> deviceModels)
        {
            DeviceModelList = deviceModels;
            // Clears earlier entries so devices from a previous Init no longer receive points.
            DataGridViewGroupItemModelDict.Clear();

            Grid UListViewItemGrid = scatterPlotView.UListViewItemGrid;
            UListViewItemGrid.Children.Clear();

            var URRowDefCollection = UListViewItemGrid.RowDefinitions;

            int rowNum = 0;

            for (int i = 0; i < deviceModels.Count; i++)
            {
                DeviceModel deviceModel = deviceModels[i];
                AddDevice(deviceModel, URRowDefCollection, UListViewItemGrid, rowNum);
                rowNum++;
            }
            // The placeholder uses the NoDeviceConnected text as both its id and its name. The
            // view therefore shows one empty chart block instead of nothing, and that id also gets
            // a lookup entry.
            if (deviceModels.Count==0)
            {
                DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(AppStrings.NoDeviceConnected.ToString(), AppStrings.NoDeviceConnected.ToString(), new DeviceOption());
                AddDevice(deviceModel, URRowDefCollection, UListViewItemGrid, rowNum);
            }
        }
        private void AddDevice(DeviceModel deviceModel, RowDefinitionCollection URRowDefCollection, Grid UListViewItemGrid, int rowNum)
        {
            // The device id is the lookup key that OnRealUpdate uses later.
            string deviceKey = deviceModel.DeviceId;
            RowDefinition rd = new RowDefinition();
            rd.Height = new GridLength(1, GridUnitType.Star);
            URRowDefCollection.Add(rd);

            ScatterPlotViewGroupItem scatterPlotViewGroupItem = new ScatterPlotViewGroupItem();
            ScatterPlotViewGroupItemModel viewModel = new ScatterPlotViewGroupItemModel(scatterPlotViewGroupItem);
            scatterPlotViewGroupItem.MinHeight = 600;
            // Init runs before the model is stored, so the group item's helper exists by the time
            // AddPoint can reach it.
            scatterPlotViewGroupItem.Init(deviceModel, ViewOption);           

            UListViewItemGrid.Children.Add(scatterPlotViewGroupItem);
            Grid.SetRow(scatterPlotViewGroupItem, rowNum);

            // With duplicate ids, the first device keeps the entry. A later duplicate still gets
            // its own row and charts, but no points are routed to them.
            if (!DataGridViewGroupItemModelDict.ContainsKey(deviceKey))
            {
                DataGridViewGroupItemModelDict.Add(deviceKey, viewModel);
            }
        }

        /// <summary>
        /// 当有数据更新时被调用的（一般是在设备数据接收线程里被调用）
        /// </summary>
        /// <param name="deviceModel">有数据被更新的设备</param>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            string deviceKey = deviceModel.DeviceId;
            // Devices that were not part of the last Init are ignored.
            if (DataGridViewGroupItemModelDict.ContainsKey(deviceKey))
            {
                List<double> values = new List<double>();
                List<ScatterPlotEChartPointInfo> scatterPlotEChartPointInfos = new List<ScatterPlotEChartPointInfo>();
                for (int k = 0; k < ViewOption.Items.Count; k++)
                {
                    values.Clear();
                    for (int i = 0; i < ViewOption.Items[k].Lines.Count; i++)
                    {
                        string key = ViewOption.Items[k].Lines[i].Key;
                        double tv;
                        // If any configured key can't be read as a double, the whole update is
                        // dropped, not just that chart, so all charts stay in step sample by
                        // sample.
                        if (deviceModel.GetDeviceDataToDouble(key, out tv))
                        {
                            values.Add(tv);
                        }
                        else
                        {
                            return;
                        }
                    }
                    // values[0] is x and values[1] is y; lines after the second are read but not
                    // plotted. Example: lines reading 21.5 and 40 give the point (21.5, 40).
                    if (values.Count > 1)
                    {
                        scatterPlotEChartPointInfos.Add(new ScatterPlotEChartPointInfo(values[0], values[1]));
                    }
                }
                // Only a complete sample is queued. With three items where one has a single line,
                // the list holds two points, which is not three, so nothing is added.
                if (scatterPlotEChartPointInfos.Count == ViewOption.Items.Count)
                {
                    DataGridViewGroupItemModelDict[deviceKey].AddPoint(scatterPlotEChartPointInfos);
                }
            }
        }
        public void Dispose()
        {
            // Only the lookup is emptied; the group items and their charts stay in the grid.
            this.DataGridViewGroupItemModelDict.Clear();
        }
    }
}
