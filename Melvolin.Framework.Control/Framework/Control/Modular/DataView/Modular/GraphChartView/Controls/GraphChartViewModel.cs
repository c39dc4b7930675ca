/*
 * Builds and feeds the chart area of the graph chart view. Init rebuilds the grid from the
 * option's chart list, giving every device one star-sized row per configured chart and recording
 * each chart's model in a dictionary keyed by device name; with no devices, a single set is
 * created under the empty name. OnUpdate looks up the charts of the reporting device. For each
 * chart it builds one value per configured line, either the raw device value or the result of a C#
 * script, and appends the values only when every line yields a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GraphChartView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GraphChartView.Controls
{
    public class GraphChartViewModel
    {
        private GraphChartView GraphChartView;
        /// <summary>
        /// Supplies the chart list read by Init, which reads Items without a null check on the
        /// option itself.
        /// </summary>
        private GraphChartViewOption GraphChartViewOption;

        public GraphChartViewModel(GraphChartView graphChartView, GraphChartViewOption graphChartViewOption)
        {
            this.GraphChartViewOption = graphChartViewOption;
            this.GraphChartView = graphChartView;
        }

        public void OnDispose()
        {
            
        }

        public void Init(List<DeviceModel> baseDeviceModels)
        {
            Grid UGraphChartViewItemGrid = this.GraphChartView.UGraphChartViewItemGrid;
            // Visual children, row definitions and deviceChartViewItemDic are all reset here.
            UGraphChartViewItemGrid.Children.Clear();
            UGraphChartViewItemGrid.RowDefinitions.Clear();
            deviceChartViewItemDic.Clear();
            RowDefinitionCollection URRowDefCollection = UGraphChartViewItemGrid.RowDefinitions;

            List<GraphChartViewItemOption> dataGraphChartItemConfigs = GraphChartViewOption.Items;
            // Rows accumulate across devices: with 2 devices and 3 chart configs, the first device
            // gets rows 0 to 2 and the second rows 3 to 5.
            for (int i = 0; baseDeviceModels != null && i < baseDeviceModels.Count; i++)
            {
                string deviceName = baseDeviceModels[i].DeviceName;
                AddDevice(deviceName,dataGraphChartItemConfigs,URRowDefCollection,UGraphChartViewItemGrid,i);
            }

            // Without devices, one set of charts is still shown, stored under the empty name;
            // updates reach it only from a device whose name is empty.
            if (baseDeviceModels == null || baseDeviceModels.Count == 0)
            {
                AddDevice("", dataGraphChartItemConfigs, URRowDefCollection, UGraphChartViewItemGrid, 0);
            }
        }

        /// <summary>
        /// Maps a device name to that device's chart models in config order; a repeated device name
        /// gets a second set of rows whose models join the same list, so both sets receive updates.
        /// </summary>
        Dictionary<string, List<GraphChartViewItemModel>> deviceChartViewItemDic = new Dictionary<string, List<GraphChartViewItemModel>>();

        private void AddDevice(string deviceName, List<GraphChartViewItemOption> dataGraphChartItemConfigs, RowDefinitionCollection URRowDefCollection, Grid UGraphChartViewItemGrid,int rowNum)
        {
            // A null or empty chart list adds no rows and no dictionary entry for the device.
            for (int j = 0; dataGraphChartItemConfigs != null && j < dataGraphChartItemConfigs.Count; j++)
            {
                RowDefinition r = new RowDefinition();
                // Equal star heights share the grid evenly, while the MinHeight set below keeps
                // each chart at least 400 units tall.
                r.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                URRowDefCollection.Add(r);

                GraphChartViewItemOption dataGraphChartItemConfig = dataGraphChartItemConfigs[j];
                GraphChartViewItem uGChartView = new GraphChartViewItem();
                GraphChartViewItemModel uGChartViewItemModel = new GraphChartViewItemModel();
                uGChartViewItemModel.chartName = dataGraphChartItemConfig.ChartName;
                uGChartViewItemModel.verticalTitle = dataGraphChartItemConfig.VerticalTitle;
                uGChartViewItemModel.horizontalTitle = dataGraphChartItemConfig.HorizontalTitle;
                uGChartViewItemModel.dotCount = dataGraphChartItemConfig.DotCount;
                uGChartViewItemModel.dataGraphChartItemConfig = dataGraphChartItemConfig;

                //新设备扩展的区域
                uGChartView.MinHeight = 400;
                uGChartView.InitChart(uGChartViewItemModel, dataGraphChartItemConfig);
                UGraphChartViewItemGrid.Children.Add(uGChartView);

        
                // The chart is placed in the row that was just added.
                Grid.SetRow(uGChartView, URRowDefCollection.Count - 1);

                if (!deviceChartViewItemDic.ContainsKey(deviceName))
                {
                    deviceChartViewItemDic.Add(deviceName, new List<GraphChartViewItemModel>());
                }
                deviceChartViewItemDic[deviceName].Add(uGChartViewItemModel);
            }
        }

        public void OnUpdate(DeviceModel baseDeviceModel)
        {
            try
            {
                // Reports with no device or no name are ignored, as are devices that Init did not
                // register.
                if (baseDeviceModel == null || baseDeviceModel.DeviceName == null)
                {
                    return;
                }
                if (!deviceChartViewItemDic.ContainsKey(baseDeviceModel.DeviceName))
                {
                    return;
                }
                List<GraphChartViewItemModel> graphChartViewItemModels = deviceChartViewItemDic[baseDeviceModel.DeviceName];

                // DeviceData is used without a null check; an exception here is caught by the
                // outer handler and the whole update is dropped.
                Dictionary<string,string> DeviceData = baseDeviceModel.DeviceData;

                for (var j = 0; graphChartViewItemModels != null && j < graphChartViewItemModels.Count; j++)
                {
                    GraphChartViewItemModel uGChartViewItemModel = graphChartViewItemModels[j];
                    List<CalcOption> configLines = uGChartViewItemModel.dataGraphChartItemConfig.Lines;

                    //验证数据通过，允许联通数据
                    List<double> appendData = new List<double>();

                    // One failing line vetoes the whole chart for this update; the device's other
                    // charts are still tried.
                    bool allow = true;
                    for (int i = 0; configLines != null && i < configLines.Count; i++)
                    {
                        CalcOption calcOption = configLines[i];
                        string key = calcOption.Key;
                        string val = "";
                        //验证传入数据
                        if (key == null || key == string.Empty)
                        {
                            allow = false;
                            break;
                        }
                        // The key must exist in DeviceData even when a script computes the value.
                        if (!DeviceData.ContainsKey(key))
                        {
                            allow = false;
                            break;
                        }
                        if (calcOption.CsScript != null && calcOption.CsScript != string.Empty)
                        {
                            // A null script result becomes an empty string, which then fails to
                            // parse and vetoes the chart.
                            val = CsScriptUtils.Eval(calcOption.CsScript, DeviceData) ?? "";
                        }
                        else
                        {
                            val = DeviceData[key];
                        }

                        try
                        {
                            // Parsed with the current culture; for example, lines A and B with
                            // data A = "1.5" and B = "x" give 1.5, then "x" throws, so nothing is
                            // appended.
                            appendData.Add(double.Parse(val));
                        }
                        catch (Exception e)
                        {
                            allow = false;
                            break;
                        }
                    }
                    // With no lines configured, the loop never runs and an empty array is
                    // appended.
                    if (allow)
                    {
                        uGChartViewItemModel.AppendDataInvoke(appendData.ToArray());
                    }
                }
            }
            catch (Exception e)
            {
            }
        }
    }
}
