/*
 * Shows one device's scatter charts in an embedded Chromium browser. Init puts the device name and
 * point count into the UI and writes an HTML page from a template, with one div per configured
 * chart. It then loads that page and creates a ScatterPlotHelper, which later receives this
 * device's points. The buttons send the typed point count, or a clear request, to the page through
 * that helper.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using System.Windows.Media.Animation;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.WPF;
using UWebBrowser;
using System.Security.Permissions;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;
using System.Threading;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Controls
{
    /// <summary>
    /// ScatterPlotViewGroupItem.xaml 的交互逻辑
    /// </summary>
    public partial class ScatterPlotViewGroupItem : UserControl
    {
        private ChromiumBrowser WebBrowserEChart;
        public ScatterPlotHelper scatterPlotHelper;
        public ScatterPlotViewGroupItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the path of the written page, or an empty string when the template file does not
        /// exist. In that case initParms stays empty.
        /// </summary>
        private string Create2DScatterChart(DeviceModel deviceModel, ScatterPlotEChartViewOption EChartViewOption, out List<object> initParms)
        {
            initParms = new List<object>();
            string HtmlPath = "";
            string TemplatePath = AppDirectoryUtils.GetProginsDir() + "HTML\\ScatterPlotView\\2DScatterChart-Template.html";
            if (File.Exists(TemplatePath))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
               
                // This is ceiling division, and Columns must not be zero. For example, 5 items in
                // 2 columns give 5/2 = 2 rows, plus 1 for the remainder, so 3 rows.
                int rows = EChartViewOption.Items.Count / EChartViewOption.Columns;
                if (EChartViewOption.Items.Count % EChartViewOption.Columns!=0)
                {
                    rows += 1;
                }

                

                // Each div takes its share minus one percent. So 3 rows give 100/3-1 = 32.333%,
                // and 2 columns give 49.000%.
                string rowHr = (100.0 / rows - 1).ToString("f3") + "%";
                string colWr = (100.0 / EChartViewOption.Columns - 1).ToString("f3") + "%";
                for (int i = 0; i < EChartViewOption.Items.Count; i++)
                {
                    string id = "Div_" + i.ToString();
                    sb.Append("<div id='" + id + "' style='width:" + colWr + "; height: " + rowHr + " ; display: inline-block; '></div>");
                    sb.Append("\r\n");
                    // Each chart needs at least two Lines, because Lines[0] names the x axis and
                    // Lines[1] the y axis. The id matches the div written above, and the list is
                    // later serialized as the Init payload.
                    initParms.Add(new
                    {
                        id,
                        chartName = EChartViewOption.Items[i].ChartName,
                        xName = EChartViewOption.Items[i].Lines[0].Name,
                        yName = EChartViewOption.Items[i].Lines[1].Name,
                    });
                }

                // There is one page per device, named from DeviceName with commas removed, and it
                // is overwritten on each Init.
                HtmlPath = AppDirectoryUtils.GetProginsDir() + "HTML\\ScatterPlotView\\" + deviceModel.DeviceName.Replace(",", "") + "_2DScatterChart.html";
                string content = File.ReadAllText(TemplatePath).Replace("{EChartDiv}", sb.ToString());
                File.WriteAllText(HtmlPath, content, System.Text.Encoding.UTF8);

            }

            return HtmlPath;
        }

        /// <summary>
        /// This touches controls and creates a WPF element, so it must run on the UI thread.
        /// </summary>
        public void Init(DeviceModel deviceModel, ScatterPlotEChartViewOption EChartViewOption)
        {
            txtPointCount.Text = EChartViewOption.DotCount.ToString();
            deviceModel.SetDeviceData("LoadBrowser", "1");

            System.Threading.Thread.Sleep(50);

            string HtmlPath = Create2DScatterChart(deviceModel, EChartViewOption, out List<object> initParms);
            // With no template, neither the browser nor the helper is created, and
            // scatterPlotHelper stays null.
            if (HtmlPath != string.Empty)
            {
                string ProginsDir = AppDirectoryUtils.GetProginsDir() + "MelvolinChrome\\";
                string TempDir = AppDirectoryUtils.GetTempDir();
                this.DiveceNameLbl.Text = deviceModel.DeviceName;

                WebBrowserEChart = new ChromiumBrowser();

                // If the browser's Init returns false, the browser is neither added nor navigated,
                // but the helper below is still built with it.
                if (WebBrowserEChart.Init(ProginsDir, TempDir))
                {
                    gridScatterPlot.Children.Add(WebBrowserEChart);
                    Grid.SetRow(WebBrowserEChart, 2);
                    WebBrowserEChart.bolOpenURL(HtmlPath);
                }
                // The helper starts calling the page's Init right away, while the page may still
                // be loading. Its retry loop covers that wait.
                scatterPlotHelper = new ScatterPlotHelper(WebBrowserEChart, EChartViewOption, initParms);
            }
        }

        /// <summary>
        /// Sends the typed text as it is, unparsed, as the new point limit. An empty box sends
        /// nothing.
        /// </summary>
        private void SetPointCountBtn_Click(object sender, RoutedEventArgs e)
        {
            if (txtPointCount.Text != string.Empty)
            {
                scatterPlotHelper.InvokeScript("NumberOfSetPoints", new string[] { txtPointCount.Text });
            }
        }

        private void tb_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Any input containing a character other than a digit, a dot or a minus sign is marked
            // handled and so blocked.
            var regex = new System.Text.RegularExpressions.Regex("[^0-9.-]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        /// <summary>
        /// Marks the wheel event handled and raises a copy on the parent element, so the wheel
        /// scrolls the outer container. The sender must be a Control whose Parent is a UIElement.
        /// </summary>
        private void DataListBox_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                e.Handled = true;
                var eventArg = new System.Windows.Input.MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = MouseWheelEvent;
                eventArg.Source = sender;
                var parent = ((System.Windows.Controls.Control)sender).Parent as UIElement;
                parent.RaiseEvent(eventArg);
            }
        }

        private void ClearPointCountBtn_Click(object sender, RoutedEventArgs e)
        {
            // The page's clearPoints script is called with a null argument array.
            scatterPlotHelper.InvokeScript("clearPoints", null);
        }
    }
}
