/*
 * Builds the grid of charts for a device list and routes each device reading to that device's
 * charts. For every device, Init adds one chart per configured item, each in its own star-height
 * row, and records the item models under the device name. OnUpdate looks up those models by
 * DeviceName, turns the device's data into one number per line and raises AppendData on each
 * model. With no devices, one set of charts is built under the empty name.
 */
using System;
using System.Collections.Generic;
using Melvolin.Controls.Modular.DataView.Modular.GraphChartView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Controls.Modular.DataView.Modular.GraphChartView.Controls
{
    public class GraphChartViewModel
    {
        GraphChartView GraphChartView;
        GraphChartViewOption GraphChartViewOption;

        /// <summary>
        /// Maps a device name to the models of its charts, in item order; Init appends to it and
        /// OnUpdate only reads it.
        /// </summary>
        Dictionary<string, List<GraphChartViewItemModel>> deviceChartViewItemDic = new Dictionary<string, List<GraphChartViewItemModel>>();

        public GraphChartViewModel(GraphChartView graphChartView, GraphChartViewOption graphChartViewOption)
        {
            GraphChartViewOption = graphChartViewOption;
            GraphChartView = graphChartView;
        }

        public void OnDispose()
        {
        }

        public void Init(List<DeviceModel> baseDeviceModels)
        {
            var URGrid = GraphChartView.UGraphChartViewItemGrid;
            URGrid.Children.Clear();
            var URRowDefCollection = URGrid.RowDefinitions;
            List<GraphChartViewItemOption> dataGraphChartItemConfigs = GraphChartViewOption.Items;

            // Devices are added in list order, so with 2 devices and 3 items the rows hold device
            // 1's three charts first, then device 2's.
            for (int i = 0; baseDeviceModels != null && i < baseDeviceModels.Count; i++)
            {
                var deviceName = baseDeviceModels[i].DeviceName;
                AddDevice(deviceName, dataGraphChartItemConfigs, URRowDefCollection, URGrid, i);
            }

            // A null or empty list still gets one set of charts so the layout shows, but those
            // charts receive data only from a device whose name is empty.
            if (baseDeviceModels == null || baseDeviceModels.Count == 0)
            {
                AddDevice("", dataGraphChartItemConfigs, URRowDefCollection, URGrid, 0);
            }
        }

        private void AddDevice(string deviceName, List<GraphChartViewItemOption> dataGraphChartItemConfigs, System.Windows.Controls.RowDefinitionCollection URRowDefCollection, System.Windows.Controls.Grid UGraphChartViewItemGrid, int rowNum)
        {
            for (int i = 0; dataGraphChartItemConfigs != null && i < dataGraphChartItemConfigs.Count; i++)
            {
                System.Windows.Controls.RowDefinition rowDef = new System.Windows.Controls.RowDefinition();
                // Equal star heights split the available height evenly, and MinHeight keeps each
                // chart at least 400 high.
                rowDef.Height = new System.Windows.GridLength(1.0, System.Windows.GridUnitType.Star);
                URRowDefCollection.Add(rowDef);


                GraphChartViewItemOption dataGraphChartItemConfig = dataGraphChartItemConfigs[i];
                GraphChartViewItem uGraphChartViewItem = new GraphChartViewItem();
                GraphChartViewItemModel graphChartViewItemModel = new GraphChartViewItemModel();

                graphChartViewItemModel.chartName = dataGraphChartItemConfig.ChartName;
                graphChartViewItemModel.verticalTitle = dataGraphChartItemConfig.VerticalTitle;
                graphChartViewItemModel.horizontalTitle = dataGraphChartItemConfig.HorizontalTitle;

                // DotCount is set before InitChart because InitChart reads and clamps it.
                graphChartViewItemModel.dotCount = dataGraphChartItemConfig.DotCount;
                graphChartViewItemModel.dataGraphChartItemConfig = dataGraphChartItemConfig;

                uGraphChartViewItem.MinHeight = 400;
                uGraphChartViewItem.InitChart(graphChartViewItemModel, dataGraphChartItemConfig);

                UGraphChartViewItemGrid.Children.Add(uGraphChartViewItem);
                // The chart goes into the row just added, which is the last one in the collection.
                System.Windows.Controls.Grid.SetRow(uGraphChartViewItem, URRowDefCollection.Count - 1);

                if (!deviceChartViewItemDic.ContainsKey(deviceName))
                {
                    deviceChartViewItemDic.Add(deviceName, new List<GraphChartViewItemModel>());
                }
                deviceChartViewItemDic[deviceName].Add(graphChartViewItemModel);
            }
        }

        public void OnUpdate(DeviceModel baseDeviceModel)
        {
            // Any exception from the lookup, a script or the data is swallowed, so a bad reading
            // never reaches the caller.
            try
            {
                // A null model or name cannot match any entry, so the method returns before the
                // lookup.
                if (baseDeviceModel == null || baseDeviceModel.DeviceName == null)
                {
                    return;
                }

                if (!deviceChartViewItemDic.ContainsKey(baseDeviceModel.DeviceName))
                {
                    return;
                }

                var graphChartViewItemModelList = deviceChartViewItemDic[baseDeviceModel.DeviceName];
                var deviceData = baseDeviceModel.DeviceData;
                for (int j = 0; graphChartViewItemModelList != null && j < graphChartViewItemModelList.Count; j++)
                {
                    GraphChartViewItemModel graphChartViewItemModel = graphChartViewItemModelList[j];
                    List<CalcOption> lineOptions = graphChartViewItemModel.dataGraphChartItemConfig.Lines;
                    List<double> lineDatas = new List<double>();
                    bool success = true;
                    // Every line must yield a number, or nothing is appended for this chart. For
                    // example, Keys T and H with data T=21.5 and H=40 give [21.5, 40], but if H is
                    // absent the chart gets no sample. The device's other charts are still tried.
                    for (int k = 0; lineOptions != null && k < lineOptions.Count; k++)
                    {
                        var lineOption = lineOptions[k];
                        var lineOptionKey = lineOption.Key;
                        String lineData = "";
                        if (lineOptionKey == null || lineOptionKey == string.Empty)
                        {
                            success = false;
                            break;
                        }
                        else
                        {
                            // The key must exist even when a script computes the value, so this
                            // also works as a presence check.
                            if (!deviceData.ContainsKey(lineOptionKey))
                            {
                                success = false;
                                break;
                            }
                            else
                            {
                                if (lineOption.CsScript != null && lineOption.CsScript != string.Empty)
                                {

                                    // A null script result becomes an empty string, which then
                                    // fails Double.Parse and skips the chart.
                                    lineData = CsScriptUtils.Eval(lineOption.CsScript, deviceData) ?? "";
                                }
                                else
                                {
                                    lineData = deviceData[lineOptionKey];
                                }
                            }
                        }

                        try
                        {

                            // Double.Parse uses the current culture, so the accepted decimal
                            // separator depends on the machine's settings.
                            lineDatas.Add(Double.Parse(lineData));
                        }
                        catch (Exception)
                        {
                            success = false;
                            break;
                        }
                    }

                    if (success)
                    {
                        graphChartViewItemModel.AppendDataInvoke(lineDatas.ToArray());
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
