/*
 * Fills the scatter-plot view's grid with one ScatterPlotViewGroupItem per device, and sends each
 * real-time update to the item for that device name. Init rebuilds the grid rows and a dictionary
 * of item models keyed by name. OnRealUpdate reads every configured key from the device and pairs
 * the values into one point per chart. It passes the set on only when every chart got a point. An
 * empty device list shows a placeholder device instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Controls
{
    /// <summary>
    /// ScatterPlotView.xaml 的视图模型类
    /// </summary>
    public class ScatterPlotViewModel
    {
        private ScatterPlotView scatterPlotView;

        private ScatterPlotEChartViewOption ViewOption;
        private List<DeviceModel> DeviceModelList;

        /// <summary>
        /// This is keyed by DeviceName. The first device with a given name is kept, so a later
        /// device with the same name gets a grid row but no updates.
        /// </summary>
        private Dictionary<string, ScatterPlotViewGroupItemModel> ScatterPlotViewGroupItemModelDict = new Dictionary<string, ScatterPlotViewGroupItemModel>();

        /// <summary>
        /// ScatterPlotViewModel的构造方法
        /// </summary>
        /// <param name="scatterPlotView"></param>
        /// <param name="ViewOption"></param>
        public ScatterPlotViewModel(ScatterPlotView scatterPlotView,ScatterPlotEChartViewOption ViewOption)
        {
            this.scatterPlotView = scatterPlotView;
            this.ViewOption = ViewOption;
            
        }


        /// <summary>
        /// Rebuilds from scratch: old children and RowDefinitions are cleared.
        /// </summary>
        public void Init(List<DeviceModel> deviceModels)
        {
            this.DeviceModelList = deviceModels;
            ScatterPlotViewGroupItemModelDict.Clear();
            System.Windows.Controls.Grid UListViewItemGrid = scatterPlotView.UListViewItemGrid;
            UListViewItemGrid.Children.Clear();
            RowDefinitionCollection RowDefinitionCollection = UListViewItemGrid.RowDefinitions;
            RowDefinitionCollection.Clear();
            int rows = 0;
            for (int i = 0; i < deviceModels.Count; i++)
            {
                DeviceModel deviceModel = deviceModels[i];
                AddDevice(deviceModel, RowDefinitionCollection, UListViewItemGrid, rows);
                rows++;
            }

            if (deviceModels.Count == 0)
            {
                // The placeholder takes the NoDeviceConnected text as its name and is added to the
                // grid and dictionary like a real device.
                DeviceModel deviceModel = Core.Modular.Sensor.Device.Utils.DeviceModelFactory.CreateDeviceModel(AppStrings.NoDeviceConnected.ToString(), new DeviceOption());
                AddDevice(deviceModel, RowDefinitionCollection, UListViewItemGrid, rows);
            }

        }

        private void AddDevice(DeviceModel baseDeviceModel, RowDefinitionCollection URRowDefCollection, System.Windows.Controls.Grid UListViewItemGrid, int rowNum)
        {

            string deviceName = baseDeviceModel.DeviceName;
            RowDefinition rowDef = new RowDefinition();
            // Every row gets an equal star share of the grid height.
            rowDef.Height = new GridLength(1d, GridUnitType.Star);
            URRowDefCollection.Add(rowDef);

            ScatterPlotViewGroupItem scatterPlotViewGroupItem = new ScatterPlotViewGroupItem();
            ScatterPlotViewGroupItemModel scatterPlotViewGroupItemModel = new ScatterPlotViewGroupItemModel(scatterPlotViewGroupItem);
            scatterPlotViewGroupItem.MinHeight = 600;
            // Init builds the browser page and its helper before the item is placed in the grid.
            scatterPlotViewGroupItem.Init(baseDeviceModel, ViewOption);
            UListViewItemGrid.Children.Add(scatterPlotViewGroupItem);
            System.Windows.Controls.Grid.SetRow(scatterPlotViewGroupItem, rowNum);

            if (!ScatterPlotViewGroupItemModelDict.ContainsKey(deviceName))
            {
                ScatterPlotViewGroupItemModelDict.Add(deviceName, scatterPlotViewGroupItemModel);
            }
        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {
            string deviceName = deviceModel.DeviceName;
            // Updates from names not in the dictionary are ignored.
            if (ScatterPlotViewGroupItemModelDict.ContainsKey(deviceName))
            {
                List<double> DataList = new List<double>();
                List<ScatterPlotEChartPointInfo> scatterPlotEChartPointInfos = new List<ScatterPlotEChartPointInfo>();

                for (int i=0;i< ViewOption.Items.Count;i++)
                {
                    DataList.Clear();
                    for(int j=0;j< ViewOption.Items[i].Lines.Count;j++)
                    {
                        string key= ViewOption.Items[i].Lines[j].Key;
                        double val = 0;
                        // Every key of every chart must read as a double. The first failure drops
                        // the whole sample, so no chart gets a point from it.
                        if (deviceModel.GetDeviceDataToDouble(key, out val))
                        {
                            DataList.Add(val);
                        }
                        else
                        {
                            return;
                        }
                    }
                    // Only the first two values are used, as x and y. For example, charts with
                    // values (1,2) and (3,4) give the points (1,2) and (3,4). A chart with fewer
                    // than two lines adds nothing, and then the count check below drops the
                    // sample.
                    if (DataList.Count > 1)
                    {
                        scatterPlotEChartPointInfos.Add(new ScatterPlotEChartPointInfo(DataList[0], DataList[1]));
                    }
                }

                // The list keeps the order of ViewOption.Items, which ScatterPlotHelper relies on
                // to send point j to chart j.
                if (scatterPlotEChartPointInfos.Count == ViewOption.Items.Count)
                {
                    //拆分创建各个数据点到对应的图表
                    ScatterPlotViewGroupItemModelDict[deviceName].AddPoint(scatterPlotEChartPointInfos);
                }
            }
        }

        public void Dispose()
        {
            // After this, OnRealUpdate finds no device and does nothing.
            ScatterPlotViewGroupItemModelDict.Clear();
        }
    }
}
