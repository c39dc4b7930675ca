/*
 * A WinForms chart that plots one point series per device. Callers clear it, add a named series
 * per device, then append X/Y points by series name from any thread. The mouse wheel steps the
 * visible range, a double click restores the full view, and hovering a point shows its
 * coordinates.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Controls
{
    public partial class RTKPositionMapPanel : UserControl
    {
        IContainer components = null;

        public RTKPositionMapPanel()
        {
            InitializeComponent();

            // ChartArea1 is created in InitializeComponent, so this lookup must come after that
            // call.
            ChartArea chartArea = chart1.ChartAreas["ChartArea1"];

            // Dragging the cursor selects a range to zoom into. Labels show one decimal place, so
            // 12.345 shows as 12.3.
            chartArea.CursorY.IsUserEnabled = true;
            chartArea.CursorY.IsUserSelectionEnabled = true;
            chartArea.AxisY.ScaleView.Zoomable = true;
            chartArea.AxisY.ScrollBar.IsPositionedInside = true;
            chartArea.AxisY.LabelStyle.Format = "F1";



            chartArea.CursorX.IsUserEnabled = true;
            chartArea.CursorX.IsUserSelectionEnabled = true;
            // Interval 0 lets the X cursor stop at any value instead of snapping to whole units.
            chartArea.CursorX.Interval = 0;
            chartArea.CursorX.IntervalOffset = 0;
            chartArea.CursorX.IntervalType = DateTimeIntervalType.Number;
            chartArea.AxisX.ScaleView.Zoomable = true;
            chartArea.AxisX.ScrollBar.IsPositionedInside = true;
            chartArea.AxisX.LabelStyle.Format = "F1";
        }

        /// <summary>
        /// Removes every series, including the Series1 set up by InitializeComponent, so AddLine
        /// must run again before AppendData has anything to match.
        /// </summary>
        public void Clear()
        {
            chart1.Series.Clear();
        }

        public void AddLine(string name)
        {
            var newLine = new Series();
            newLine.Name = name;
            newLine.ChartType = SeriesChartType.Point;
            chart1.Series.Add(newLine);
        }

        /// <summary>
        /// Adds the point to each series whose name equals deviceId, and drops it when none match.
        /// Off the UI thread, Invoke runs the same loop on the UI thread and waits for it to
        /// finish.
        /// </summary>
        public void AppendData(string deviceId, double x, double y)
        {

            if (this.InvokeRequired)
            {
                Action action = () =>
                {
                    for (int i = 0; i < chart1.Series.Count; i++)
                    {
                        Series leftSeries = chart1.Series[i];
                        if (leftSeries.Name.Equals(deviceId))
                            leftSeries.Points.AddXY(x, y);
                    }
                };
                this.Invoke(action);
            }
            else
            {
                for (int i = 0; i < chart1.Series.Count; i++)
                {
                    Series leftSeries = chart1.Series[i];
                    if (leftSeries.Name.Equals(deviceId))
                        leftSeries.Points.AddXY(x, y);
                }
            }
        }

        private void chart1_MouseEnter(object sender, EventArgs e)
        {
            // Removing the handler before adding it keeps exactly one wheel handler attached,
            // however often the mouse enters the chart.
            this.MouseWheel -= new MouseEventHandler(InnerChart_MouseZoom);//卸载再装载，防止多次装2次数短了
            this.MouseWheel += new MouseEventHandler(InnerChart_MouseZoom);
        }

        /// <summary>
        /// Wheel up widens both axes' visible range by 5 while the result stays under 100, and
        /// wheel down narrows it by 5 while it stays above 1. For example, a size of 97 stays 97 on
        /// wheel up, because 102 is not below 100. Errors are only written to debug output.
        /// </summary>
        private void InnerChart_MouseZoom(object sender, MouseEventArgs e)
        {

            ChartArea chartArea = chart1.ChartAreas["ChartArea1"];
            try
            {
                if (e.Delta > 0)
                {
                    if (chartArea.AxisX.ScaleView.Size + 5 < 100)
                        chartArea.AxisX.ScaleView.Size += 5;
                    if (chartArea.AxisY.ScaleView.Size + 5 < 100)
                        chartArea.AxisY.ScaleView.Size += 5;
                }
                else
                {
                    if (chartArea.AxisX.ScaleView.Size - 5 > 1)
                        chartArea.AxisX.ScaleView.Size -= 5;
                    if (chartArea.AxisY.ScaleView.Size - 5 > 1)
                        chartArea.AxisY.ScaleView.Size -= 5;
                }
            }
            catch (Exception exc)
            {
                Debug.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Only data points get a tooltip; it shows Y with one decimal and X as stored.
        /// </summary>
        private void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint)
            {
                int i = e.HitTestResult.PointIndex;
                DataPoint dp = e.HitTestResult.Series.Points[i];
                e.Text = string.Format("X:{0},Y:{1:F1} ", dp.XValue, dp.YValues[0]);
            }
        }

        /// <summary>
        /// ZoomReset(0) drops every stored zoom level on both axes and returns to the full view.
        /// </summary>
        private void chart1_DoubleClick(object sender, EventArgs e)
        {
            ChartArea chartArea = chart1.ChartAreas["ChartArea1"];
            chartArea.AxisX.ScaleView.ZoomReset(0);
            chartArea.AxisY.ScaleView.ZoomReset(0);
        }
    }
}
