/*
 * Builds and feeds a grid of configurable charts. ReLoad creates one chart control and model for
 * each configured chart item per device, SortLineChart arranges the grid's children into one to
 * three columns, and OnUpdate pushes a device's values to that device's chart models. Init stores
 * the device list and performs the first load in one column. The name-keyed dictionary links
 * ReLoad to OnUpdate, and three cursor fields carry layout state across calls to GetChartRow and
 * GetChartCol within one layout pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Exceptions;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls
{
    /// <summary>
    /// 图表工具类
    /// </summary>
    public class ConfigurableChartViewModel
    {
        #region 内部参数

        /// <summary>
        /// Maps a device name to the models of its charts, in creation order. AddDevice fills it,
        /// ReLoad clears it, and OnUpdate looks up incoming samples here.
        /// </summary>
        private readonly Dictionary<string, List<ConfigurableChartViewItemModel>> deviceChartViewItemDic =
             new Dictionary<string, List<ConfigurableChartViewItemModel>>();

        private ConfigurableChartView ConfigurableChartView;

        private Entity.ConfigurableChartViewOption ConfigurableChartViewOption;

        private CustomConfigurableChartConfig CustomConfigurableChartConfig;
        #endregion

        #region 启动

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="graphChartView"></param>
        /// <param name="graphChartViewOption"></param>
        /// <param name="customConfigurableChartConfig">自定义条目</param>
        public ConfigurableChartViewModel(ConfigurableChartView graphChartView, Entity.ConfigurableChartViewOption graphChartViewOption,
            CustomConfigurableChartConfig customConfigurableChartConfig)
        {
            this.ConfigurableChartViewOption = graphChartViewOption;
            this.CustomConfigurableChartConfig = customConfigurableChartConfig;
            this.ConfigurableChartView = graphChartView;

        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Set by Init; when null or empty, ReLoad builds one set of charts under an empty device
        /// name.
        /// </summary>
        List<DeviceModel> DeviceModels;

        public void Init(List<DeviceModel> deviceModels)
        {
            DeviceModels = deviceModels;
            ReLoad(1);


        }

        #endregion


        /// <summary>
        /// 重新加载
        /// </summary>
        public void ReLoad(int colCount)
        {
            Grid contentGrid = this.ConfigurableChartView.UGraphChartViewItemGrid;
            // Grid children and the dictionary are cleared together, so models of removed charts
            // stop receiving data after a reload.
            contentGrid.Children.Clear();
            deviceChartViewItemDic.Clear();
            List<ConfigurableChartItemViewOption> configurableList = CustomConfigurableChartConfig.Items;
            for (int i = 0; DeviceModels != null && i < DeviceModels.Count; i++)
            {
                string deviceName = DeviceModels[i].DeviceName;
                // Devices sharing a name end up in one dictionary list, so an update for that name
                // feeds all of their charts.
                AddDevice(deviceName, configurableList, contentGrid, i);
            }
            if (DeviceModels == null || DeviceModels.Count == 0)
            {
                // Keeps the configured charts visible with no devices; only a device whose name is
                // the empty string reaches them.
                AddDevice("", configurableList, contentGrid, 0);
            }
            // The column count is validated here, after the charts have already been added to the
            // grid.
            SortLineChart(colCount);
        }

        public void SortLineChart(int colCount)
        {
            // Only 1 to 3 columns are supported; any other value throws
            // ConfigurableChartException.
            if (colCount < 1 || colCount > 3)
            {
                throw new ConfigurableChartException("列数应该在1-3以内");
            }
            Grid contentGrid = this.ConfigurableChartView.UGraphChartViewItemGrid;
            UIElementCollection contentCollection = contentGrid.Children;

            // These are the grid's own collections, so clearing and then adding through them
            // rebuilds the grid's layout in place.
            RowDefinitionCollection rowDefinitionCollection = contentGrid.RowDefinitions;
            ColumnDefinitionCollection columnDefinitionCollection = contentGrid.ColumnDefinitions;
            contentGrid.RowDefinitions.Clear();
            contentGrid.ColumnDefinitions.Clear();
            int graphChartViewItemCount = contentCollection.Count;
            // Ceiling division: 7 charts in 3 columns give 7 / 3 = 2 plus 1 for the remainder, so
            // 3 rows; no charts give 0 rows and no row definitions.
            int rowCount = contentCollection.Count % colCount == 0 ? contentCollection.Count / colCount : contentCollection.Count / colCount + 1;
            for (int i = 0; i < colCount; i++)
            {
                ColumnDefinition columnDefinition = new ColumnDefinition();
                columnDefinition.Width = new GridLength(1, GridUnitType.Star);
                columnDefinitionCollection.Add(columnDefinition);
            }

            for (int j = 0; j < rowCount; j++)
            {
                var rowDefinition = new RowDefinition();

                // One column with a single row matches no branch and keeps the default star
                // height, filling the grid; all other cases get fixed 400-pixel rows.
                if (colCount == 1 && rowCount == 0)
                {
                    rowDefinition.Height = new GridLength(1, GridUnitType.Star);
                }
                else if (colCount == 1 && rowCount > 1)
                {
                    rowDefinition.Height = new GridLength(400, GridUnitType.Pixel);
                }
                else if (colCount == 2)
                {
                    rowDefinition.Height = new GridLength(400, GridUnitType.Pixel);
                }
                else if (colCount == 3)
                {
                    rowDefinition.Height = new GridLength(400, GridUnitType.Pixel);
                }

                rowDefinitionCollection.Add(rowDefinition);
            }

            // Items must be placed in index order starting at 0, because the row and column
            // helpers advance shared cursors once per call.
            for (int i = 0; i < graphChartViewItemCount; i++)
            {
                UIElement uIElement = contentCollection[i];
                Grid.SetRow(uIElement, GetChartRow(i, rowCount, colCount));
                Grid.SetColumn(uIElement, GetChartCol(i, rowCount, colCount));
            }
            // Resetting the cursors lets the next layout pass start again from the first row and
            // column.
            twoColumnRow = 0;
            threeColumnCol = 1;
            threeColumnRow = -1;
        }
        /// <summary>
        /// Layout cursors for the two- and three-column cases, meaningful only during one
        /// SortLineChart pass.
        /// </summary>
        int twoColumnRow = 0;
        int threeColumnCol = 1;
        int threeColumnRow = -1;
        private int GetChartRow(int i, int rowCount, int colCount)
        {
            // With one column rowCount equals the chart count, so this yields i itself; rowCount
            // is at least 1 whenever this runs.
            int curRow = i % rowCount;
            if (colCount == 2)
            {
                // Two columns: an even and the following odd index share twoColumnRow, and the odd
                // one advances it, so indices 0, 1, 2, 3 go to rows 0, 0, 1, 1.
                if (i % 2 == 0)
                {
                    curRow = twoColumnRow;
                }
                else
                {
                    curRow = twoColumnRow;
                    twoColumnRow++;
                }
            }
            else if (colCount == 3)
            {
                // Three columns: every index divisible by 3 opens a new row from the -1 start, so
                // indices 0 to 5 go to rows 0, 0, 0, 1, 1, 1.
                if (i % 3 == 0)
                {
                    threeColumnRow++;
                    curRow = threeColumnRow;
                }
                else
                    curRow = threeColumnRow;

            }
            return curRow;
        }
        /// <summary>
        /// Yields i % colCount. For 3 columns, threeColumnCol cycles 1, 2 and wraps back to
        /// 1. Example: chart 5 in 3 columns sits in column 2.
        /// </summary>
        private int GetChartCol(int i, int rowCount, int colCount)
        {
            // Each column count that passes SortLineChart's check replaces this value in the
            // branches below.
            int curCol = i % colCount == 0 ? i / colCount : i / colCount + 1;

            if (colCount == 1)
            {
                curCol = 0;
            }
            else if (colCount == 2)
            {
                curCol = i % colCount == 0 ? 0 : 1;
            }
            else if (colCount == 3)
            {
                if (i % 3 == 0)
                    curCol = 0;
                else
                {
                    curCol = threeColumnCol;
                    threeColumnCol++;
                }
                // Checked after each increment, so the cursor stays at 1 or 2 for the second and
                // third chart of a row.
                if (threeColumnCol == 3)
                {
                    threeColumnCol = 1;
                }
            }
            return curCol;
        }

        private void AddDevice(string deviceName, List<ConfigurableChartItemViewOption> configurableList, Grid contentGrid, int deviceNum)
        {
            // A null or empty item list adds no charts for this device.
            for (int j = 0; configurableList != null && j < configurableList.Count; j++)
            {
                ConfigurableChartItemViewOption itemOption = configurableList[j];
                ConfigurableChartViewItem uGraphChartViewItem =
                    new ConfigurableChartViewItem(ConfigurableChartViewOption, this, CustomConfigurableChartConfig, this.ConfigurableChartView);
                ConfigurableChartViewItemModel graphChartViewItemModel = new ConfigurableChartViewItemModel()
                {
                    chartName = itemOption.ChartName,
                    verticalTitle = itemOption.VerticalTitle,
                    horizontalTitle = itemOption.HorizontalTitle,
                    dotCount = itemOption.DotCount,
                    dataGraphChartItemConfig = itemOption
                };
                // Keeps each chart at least 300 pixels tall, below the 400-pixel rows used for
                // multi-row layouts.
                uGraphChartViewItem.MinHeight = 300;
                // The same model passed to InitChart is stored in the dictionary below, and
                // OnUpdate appends data through it.
                uGraphChartViewItem.InitChart(graphChartViewItemModel, itemOption);
                contentGrid.Children.Add(uGraphChartViewItem);
                if (!deviceChartViewItemDic.ContainsKey(deviceName))
                {
                    List<ConfigurableChartViewItemModel> list = new List<ConfigurableChartViewItemModel>();
                    deviceChartViewItemDic.Add(deviceName, list);
                }
                deviceChartViewItemDic[deviceName].Add(graphChartViewItemModel);
            }
        }

        #region 公开方法
        /// <summary>
        /// 外部调用,刷新数据
        /// </summary>
        public void OnUpdate(DeviceModel deviceModel)
        {
            // Any exception ends this update without being reported, and charts after the failing
            // one get nothing for this sample.
            try
            {

                if (deviceModel == null || deviceModel.DeviceName == null)
                {
                    return;
                }

                // Samples from devices without charts in the current layout are ignored.
                if (!deviceChartViewItemDic.ContainsKey(deviceModel.DeviceName))
                {
                    return;
                }
                List<ConfigurableChartViewItemModel> deviceChartViewItemList = deviceChartViewItemDic[deviceModel.DeviceName];


                Dictionary<string, string> data = deviceModel.DeviceData;
                for (int i = 0; deviceChartViewItemList != null && i < deviceChartViewItemList.Count; i++)
                {
                    ConfigurableChartViewItemModel graphChartViewItemModel = deviceChartViewItemList[i];
                    List<ConfigurableChartLine> lineOptionList = graphChartViewItemModel.dataGraphChartItemConfig.Lines;

                    // One slot per configured line, filled in line order and appended as one point
                    // set.
                    double[] yelement = new double[lineOptionList.Count];
                    bool isSuccess = true;
                    for (int j = 0; lineOptionList != null && j < lineOptionList.Count; j++)
                    {
                        ConfigurableChartLine configLine = lineOptionList[j];
                        string key = configLine.Key;
                        string value = "";
                        // An empty key, or a key not in the data even when a script supplies the
                        // value, abandons this chart's sample; the loop then moves on to the next
                        // chart.
                        if (key == null || key == string.Empty)
                        {
                            isSuccess = false;
                            break;
                        }
                        if (!data.ContainsKey(key))
                        {
                            isSuccess = false;
                            break;
                        }
                        // A script is evaluated with the whole data dictionary and its result
                        // replaces the raw value; a null result becomes an empty string, which
                        // fails the parse.
                        if (configLine.CsScript != null && configLine.CsScript != string.Empty)
                        {
                            value = CsScriptUtils.Eval(configLine.CsScript, data) ?? "";
                        }
                        else
                        {
                            value = data[key];
                        }
                        // Current culture, the one the processors and scripts write the values
                        // in, so "1,5" parses under a comma-decimal locale.
                        isSuccess = double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out yelement[j]);
                        if (!isSuccess)
                        {
                            break;
                        }
                    }
                    // Only a fully parsed set is appended, so every line of a chart gets a value
                    // for the same sample.
                    if (isSuccess)
                    {
                        graphChartViewItemModel.AppendDataInvoke(yelement);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
