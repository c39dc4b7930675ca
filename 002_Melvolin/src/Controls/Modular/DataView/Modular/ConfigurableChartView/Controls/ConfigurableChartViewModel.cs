/*
 * Builds a grid of charts, one for each configured chart item of each device, and feeds device
 * readings into them. Init stores the device list and calls ReLoad. ReLoad clears the grid and the
 * name-to-model map, lets AddDevice create and register each chart, and then has SortLineChart
 * place the charts in one to three columns. SortLineChart uses GetChartRow and GetChartCol, which
 * share running counters. These counters give correct positions only when called in child order
 * from the first child, and they are reset after each layout. OnUpdate later finds a device's
 * chart models by device name and appends one parsed value per configured line.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Exceptions;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Utils;

#endregion

namespace Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Controls
{
    public class ConfigurableChartViewModel
    {
        /// <summary>
        /// The view that owns the target grid; ReLoad and SortLineChart both work on its
        /// UGraphChartViewItemGrid.
        /// </summary>
        private ConfigurableChartView ConfigurableChartView;

        /// <summary>
        /// Passed unchanged to every chart item that AddDevice creates.
        /// </summary>
        private  ConfigurableChartViewOption ConfigurableChartViewOption;

        /// <summary>
        /// Its Items list decides which charts each device gets, and it is also handed to every
        /// chart item.
        /// </summary>
        private  CustomConfigurableChartConfig CustomConfigurableChartConfig;


        /// <summary>
        /// Only stores its arguments; no chart exists until Init or ReLoad runs.
        /// </summary>
        public ConfigurableChartViewModel(ConfigurableChartView graphChartView, ConfigurableChartViewOption graphChartViewOption,CustomConfigurableChartConfig customConfigurableChartConfig)
        {
            ConfigurableChartViewOption = graphChartViewOption;
            CustomConfigurableChartConfig= customConfigurableChartConfig;
            ConfigurableChartView = graphChartView;
        }

        public  void Dispose()
        {
        }


        /// <summary>
        /// Stays null until Init; ReLoad treats null like an empty list.
        /// </summary>
        private List<DeviceModel> DeviceModels = null;

        /// <summary>
        /// Maps a device name to the models of its charts. ReLoad clears and refills it and
        /// OnUpdate reads it, so a device missing at the last ReLoad gets no updates.
        /// </summary>
        Dictionary<string, List<ConfigurableChartViewItemModel>> deviceChartViewItemDic = new Dictionary<string, List<ConfigurableChartViewItemModel>>();

        /// <summary>
        /// Every call replaces the device list and lays the charts out in two columns.
        /// </summary>
        public  void Init(List<DeviceModel> deviceModels)
        {
            this.DeviceModels = deviceModels;
           
            ReLoad(2);
        }

        /// <summary>
        /// Layout counters shared by GetChartRow and GetChartCol. Rownum is the current row for two
        /// columns. RowNum is the current row for three columns; it starts at -1 because the first
        /// child moves it to 0. Colnum is the next column for the non-first children of a
        /// three-column row.
        /// </summary>
        int Rownum = 0;
        int Colnum = 1;
        int RowNum = -1;

        /// <summary>
        /// Children are added device by device in list order and, within a device, in the order of
        /// the configured items, so that is also the order in which charts fill the grid.
        /// </summary>
        public void ReLoad(int colCount)
        {
            Grid contentGrid = ConfigurableChartView.UGraphChartViewItemGrid;
            // Clearing the children and the map together keeps OnUpdate from feeding charts that
            // are no longer shown.
            contentGrid.Children.Clear();

            deviceChartViewItemDic.Clear();
          
            List<ConfigurableChartItemViewOption>configurableList= CustomConfigurableChartConfig.Items;
            for (int i = 0; DeviceModels != null && i < DeviceModels.Count; i++)
            {
                string deviceName = DeviceModels[i].DeviceName;
                this.AddDevice(deviceName, configurableList,contentGrid,i);
            }
            // With no devices, one set of charts is still built under the empty name, so each
            // chart name starts with "-".
            if (DeviceModels == null || DeviceModels.Count == 0)
            {
                AddDevice("",configurableList, contentGrid, 0);
            }
            
            // colCount is checked only inside SortLineChart, after the charts have already been
            // added to the grid.
            SortLineChart(colCount);

        }

       

        /// <summary>
        /// Throws before changing the grid if colCount is outside 1 to 3.
        /// </summary>
        public  void SortLineChart(int colCount)
        {
            if (colCount < 1 || colCount > 3)
            {
                throw new ConfigurableChartException("列数应该在1-3以内");
            }

            Grid contentGrid = ConfigurableChartView.UGraphChartViewItemGrid;

            UIElementCollection uIElementCollection = contentGrid.Children;
            RowDefinitionCollection rowDefinitionCollection = contentGrid.RowDefinitions;
            ColumnDefinitionCollection columnDefinitionCollection = contentGrid.ColumnDefinitions;
            // The collections captured above are the grid's own, so clearing here empties them and
            // the loops below refill the same objects.
            contentGrid.RowDefinitions.Clear();
            contentGrid.ColumnDefinitions.Clear();


            int GridChildCount = uIElementCollection.Count;
            // Ceiling division: for example 5 charts in 2 columns give 5 / 2 + 1 = 3 rows, and 6
            // charts in 3 columns give 2 rows.
            int rownum = uIElementCollection.Count % colCount == 0 ? (uIElementCollection.Count / colCount) : (uIElementCollection.Count / colCount + 1);

            for (int i = 0; i < colCount; i++) { //为Grid添加一定数量的列
                // Equal star widths split the grid width evenly across the columns.
                ColumnDefinition columnDefinition = new ColumnDefinition();
                columnDefinition.Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                columnDefinitionCollection.Add(columnDefinition);
            }
            for (int i = 0; i < rownum; i++)
            {//为Grid添加一定数量的行
                RowDefinition rowDefinition = new RowDefinition();
                // A single column with only one row keeps the RowDefinition default height of one
                // star, so the lone chart fills the grid. With more rows, or with two or three
                // columns, every row is fixed at 400 pixels and the grid grows with the chart
                // count.
                if (colCount == 1 && rownum == 0)
                {
                    rowDefinition.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                }
                else if (colCount == 1 && rownum > 1) {
                    rowDefinition.Height = new System.Windows.GridLength(400, System.Windows.GridUnitType.Pixel);
                }
                else if (colCount == 2)
                {
                    rowDefinition.Height = new System.Windows.GridLength(400, System.Windows.GridUnitType.Pixel);
                }  
                else if (colCount == 3)
                {
                    rowDefinition.Height = new System.Windows.GridLength(400, System.Windows.GridUnitType.Pixel);
                }
                rowDefinitionCollection.Add(rowDefinition);
            }
            // Children are visited in ascending order, which both helpers rely on because each
            // call advances their counters.
            for (int i = 0; i < GridChildCount; i++)
            {//将chart放置到Grid里面对应的位置
                UIElement element = uIElementCollection[i] as UIElement;
                //计算出该图表在Grid中的行与列
                Grid.SetRow(element, GetChartRow(i, rownum, colCount));
                Grid.SetColumn(element, GetChartCol(i, rownum, colCount));
            }
            // Resetting the counters makes the next layout start again at row 0 and column 1.
            Rownum = 0;
            Colnum = 1;
            RowNum = -1;
        }


        /// <summary>
        /// One column: rowCount equals the child count, so row is simply i. Two columns: even
        /// children take the current row, and odd children take it and then advance, so i = 0,1,2,3
        /// gives rows 0,0,1,1. Three columns: each multiple of 3 advances RowNum from its start of
        /// -1, so i = 0..5 gives rows 0,0,0,1,1,1.
        /// </summary>
        private int GetChartRow(int i, int rowCount, int colCount)
        {
            //当前图表控件所在的行数
            int row = i % rowCount;
            if (colCount == 2)
            {
                if (i % 2 == 0)
                {
                    row = Rownum;
                }
                else
                {
                    row = Rownum;
                    Rownum = Rownum + 1;
                }
            }
            else if (colCount == 3)
            {
                if (i % 3 == 0)
                {
                    RowNum = RowNum + 1;
                    row = RowNum;
                }
                else
                {
                    row = RowNum;
                }

            }
            return row;
        }

        /// <summary>
        /// One column always gives 0, and two columns alternate 0 and 1 by parity. Three columns:
        /// multiples of 3 go to column 0 and the others take Colnum, which steps from 1 to 2 and
        /// wraps back to 1 on reaching 3, so i = 0..5 gives columns 0,1,2,0,1,2.
        /// </summary>
        private int GetChartCol(int i, int rowCount, int colCount)
        {
            // 当前图表控件所在的列数
            int col = (i % colCount == 0) ? (i / colCount) : (i / colCount + 1);

            if (colCount == 1)
            {//一行只显示一个图表控件的情况
                col = 0;
            }
            else if (colCount == 2)
            {
                //如果if条件成立则图表在0列否则在1列
                col = (i % colCount == 0) ? 0 : 1;
            }
            else if (colCount == 3)
            {
                //再添加三列的情况。这样依次往后继续添加。
                if (i % 3 == 0)
                {
                    col = 0;
                }
                else
                {
                    col = Colnum;
                    Colnum = Colnum + 1;
                }
                if (Colnum == colCount)
                {
                    Colnum = 1;
                }

            }
            return col;
        }


        /// <summary>
        /// Each configured item yields a chart view and a model carrying the item's titles, dot
        /// count and config. The view goes into the grid and the model is recorded under the device
        /// name; a repeated device name appends to the same list.
        /// </summary>
        private void AddDevice(string deviceName,List<ConfigurableChartItemViewOption> configurableList,Grid contentGrid,int deviceNum)
        {
            for (int listNum = 0; configurableList != null && listNum < configurableList.Count; listNum++)
            {
                ConfigurableChartItemViewOption chartItemConfig = configurableList[listNum];

                ConfigurableChartViewItem chartViewItem = new ConfigurableChartViewItem(ConfigurableChartViewOption, this, CustomConfigurableChartConfig,ConfigurableChartView);


                ConfigurableChartViewItemModel chartViewItemModel = new ConfigurableChartViewItemModel();
                // For example device "D1" and chart "Temp" give "D1-Temp".
                chartViewItemModel.chartName = deviceName + "-" + chartItemConfig.ChartName;
                chartViewItemModel.verticalTitle = chartItemConfig.VerticalTitle;
                chartViewItemModel.horizontalTitle = chartItemConfig.HorizontalTitle;
                chartViewItemModel.dotCount = chartItemConfig.DotCount;
                chartViewItemModel.dataGraphChartItemConfig = chartItemConfig;

                // Keeps each chart at least 300 units high, even in a star-sized row.
                chartViewItem.MinHeight = 300;
                chartViewItem.InitChart(chartViewItemModel, chartItemConfig);

                contentGrid.Children.Add(chartViewItem);

                // Lists are created only when an item is added, so a device with no configured
                // items gets no map entry and OnUpdate ignores it.
                if (!deviceChartViewItemDic.ContainsKey(deviceName))
                {
                    List<ConfigurableChartViewItemModel> chartViewItemModels = new List<ConfigurableChartViewItemModel>();
                    deviceChartViewItemDic.Add(deviceName, chartViewItemModels);
                }
                deviceChartViewItemDic[deviceName].Add(chartViewItemModel);
            }
        }

        /// <summary>
        /// For each chart of the device, every configured line must have a non-empty key present in
        /// the device data and a value that parses as a double. The first failing line skips that
        /// chart for this update, while the other charts still get theirs. Any exception ends the
        /// whole update and is only written to debug output.
        /// </summary>
        public void OnUpdate(DeviceModel deviceModel)
        {
            try
            {
                if (deviceModel == null || deviceModel.DeviceName == null)
                {
                    return;
                }
                if (!deviceChartViewItemDic.ContainsKey(deviceModel.DeviceName))
                {
                    return;
                }
                List<ConfigurableChartViewItemModel> chartViewItemModels = deviceChartViewItemDic[deviceModel.DeviceName];

                 Dictionary<string, string> chartDatas = deviceModel.DeviceData;

                for (int listNum = 0; chartViewItemModels != null && listNum < chartViewItemModels.Count; listNum++)
                {
                    ConfigurableChartViewItemModel itemModel = chartViewItemModels[listNum];
                    List<ConfigurableChartLine> lines = itemModel.dataGraphChartItemConfig.Lines;
                    // One slot per line, in line order, so the appended array lines up with the
                    // chart's lines; a chart with no lines appends an empty array.
                    double[] datalist = new double[lines.Count];
                    bool bol = true;
                    for (int i = 0; lines != null && i < lines.Count; i++)
                    {
                        ConfigurableChartLine line = lines[i];
                        string key = line.Key;
                        string val = "";
                        if (key == null || key == string.Empty)
                        {
                            bol = false;
                            break;
                        }
                        // The key must exist even when a script computes the value.
                        if (!chartDatas.ContainsKey(key))
                        {
                            bol= false;
                            break;
                        }
                        if (line.CsScript != null && line.CsScript != string.Empty)
                        {
                            // The script sees the whole data dictionary; a null result becomes an
                            // empty string, which then fails to parse and skips the chart.
                            val = CsScriptUtils.Eval(line.CsScript, chartDatas) ?? "";

                        }
                        else {
                            val = chartDatas[key];
                        }
                        // Current culture, the one the processors and scripts write the values in.
                        bol = Double.TryParse(val, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out datalist[i]);
                        if (!bol)
                        {
                            break;
                        }
                    }
                    // Values reach the chart only when every line parsed.
                    if (bol)
                        itemModel.AppendDataInvoke(datalist);
                }
            }catch(Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }


        }
       

       
    }
}
