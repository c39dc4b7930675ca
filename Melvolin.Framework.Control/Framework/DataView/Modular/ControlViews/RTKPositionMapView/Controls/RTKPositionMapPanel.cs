/*
 * WinForms chart control that plots named point series on an X/Y plane in centimetres and adds
 * mouse zoom, tooltips and zoom reset. InitializeComponent builds one chart area named
 * "ChartArea1", which the constructor and the zoom and reset handlers look up by that name.
 * Callers first call Clear, then AddLine once per device, then AppendData for each new position.
 * AppendData finds the target series by name, so the name passed to AddLine and to AppendData must
 * match exactly. AppendData may be called from any thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;

using System.Windows.Forms;



namespace Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Controls
{
    public class RTKPositionMapPanel : UserControl
    {
        private IContainer components = null;
        private Chart chart1;

        public RTKPositionMapPanel()
        {
            InitializeComponent();
            // Enables cursor selection and a scroll bar on both axes, so the user can drag out a
            // zoom range; labels on both axes keep one decimal place.
            ChartArea area = this.chart1.ChartAreas["ChartArea1"];

            //允许滚动，启动滚动条
            area.CursorY.IsUserEnabled = true;
            //允许缩放
            area.CursorY.IsUserSelectionEnabled = true;
            //Y轴
            area.AxisY.ScaleView.Zoomable = true;
            //启动滚动条
            area.AxisY.ScrollBar.IsPositionedInside = true;
            //保留一位小数
            area.AxisY.LabelStyle.Format = "F1";

            //滚动条模式
            area.CursorX.IsUserEnabled = true;
            //缩放模式
            area.CursorX.IsUserSelectionEnabled = true;
            //滚动条及缩放大小
            area.CursorX.Interval = 0;       //滚动条大小
            // An interval of 0 with the Number type lets the selection follow the mouse freely
            // instead of snapping to whole steps.
            area.CursorX.IntervalOffset = 0; //数据往左偏移量
            area.CursorX.IntervalType = DateTimeIntervalType.Number;//滚动类型变为数据类型

            //X轴
            area.AxisX.ScaleView.Zoomable = true;
            //启动滚动条
            area.AxisX.ScrollBar.IsPositionedInside = true;
            //保留一位小数
            area.AxisX.LabelStyle.Format = "F1";
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Removes every series, including the designer's default "Series1", so only series
            // added later through AddLine remain.
            this.chart1.Series.Clear();
        }

        /// <summary>
        /// Creates a point series named after the device; AppendData later finds it by this name.
        /// </summary>
        public void AddLine(string name)
        {
            Series series = new Series();
            series.Name = name;
            series.ChartType = SeriesChartType.Point;
            this.chart1.Series.Add(series);
        }

        /// <summary>
        /// Adds (x, y) to every series whose name equals deviceId. If no series matches, the point
        /// is dropped without notice.
        /// </summary>
        public void AppendData(string deviceId, double x, double y)
        {
            // Chart collections may only be changed on the UI thread, so a call from another
            // thread runs the same loop through a synchronous Invoke.
            if (this.InvokeRequired)
            {
                Action action = () =>
                {
                    for (int i = 0; i < chart1.Series.Count; i++)
                    {
                        var series = chart1.Series[i];
                        if (series.Name.Equals(deviceId))
                        {
                            series.Points.AddXY(x, y);
                        }
                    }
                };
                this.Invoke(action);
            }
            else
            {
                for (int i = 0; i < chart1.Series.Count; i++)
                {
                    var series = chart1.Series[i];
                    if (series.Name.Equals(deviceId))
                    {
                        series.Points.AddXY(x, y);
                    }
                }
            }

        }

        /// <summary>
        /// Removing before adding keeps exactly one wheel handler attached, however often the mouse
        /// enters the chart. The handler is on this panel's MouseWheel event.
        /// </summary>
        private void chart1_MouseEnter(object sender, EventArgs e)
        {
            //鼠标滑轮实现放大缩小
            this.MouseWheel -= new MouseEventHandler(InnerChart_MouseZoom);
            this.MouseWheel += new MouseEventHandler(InnerChart_MouseZoom);

        }

        /// <summary>
        /// Wheel up widens the visible range by 5 units per notch, up to just under 100. Wheel down
        /// narrows it by 5, but only while the result stays above 1. For example, a size of 10
        /// becomes 5, and a size of 6 stays 6. If Size is NaN, both comparisons are false and
        /// nothing changes. Exceptions are swallowed so a failed zoom never reaches the UI.
        /// </summary>
        private void InnerChart_MouseZoom(object sender, MouseEventArgs e)
        {
            ChartArea area = this.chart1.ChartAreas["ChartArea1"];
            try
            {
                if (e.Delta > 0)
                {
                    if (area.AxisX.ScaleView.Size + 5 < 100)
                    {
                        area.AxisX.ScaleView.Size += 5;
                    }
                    if (area.AxisY.ScaleView.Size + 5 < 100)
                    {
                        area.AxisY.ScaleView.Size += 5;
                    }
                }
                else
                {
                    if (area.AxisX.ScaleView.Size - 5 > 1)
                    {
                        area.AxisX.ScaleView.Size -= 5;
                    }
                    if (area.AxisY.ScaleView.Size - 5 > 1)
                    {
                        area.AxisY.ScaleView.Size -= 5;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tooltip for a data point shows X as stored and Y to one decimal.
        /// </summary>
        private void chart1_GetToolTipText(object sender, System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs e)
        {
            // Check selected chart element and set tooltip text for it
            if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint)
            {
                var dataPointIndex = e.HitTestResult.PointIndex;
                var dp = e.HitTestResult.Series.Points[dataPointIndex];
                e.Text = string.Format("X:{0},Y:{1:F1} ", dp.XValue, dp.YValues[0]);
            }
        }

        /// <summary>
        /// ZoomReset(0) undoes all stored zoom steps on both axes and returns to the full view.
        /// </summary>
        private void chart1_DoubleClick(object sender, EventArgs e)
        {
            ChartArea area = this.chart1.ChartAreas["ChartArea1"];
            area.AxisX.ScaleView.ZoomReset(0);
            area.AxisY.ScaleView.ZoomReset(0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: transparent background, white axis text, both axes titled in
        /// centimetres, a legend, and one placeholder series.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            this.chart1 = new Chart();
            ((ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.Transparent;
            this.chart1.BorderlineWidth = 0;
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisX.LineWidth = 5;
            chartArea1.AxisX.Title = "距离(cm)";
            chartArea1.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LineWidth = 5;
            chartArea1.AxisY.LogarithmBase = 100D;
            chartArea1.AxisY.Title = "距离(cm)";
            chartArea1.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.Name = "ChartArea1";
            chartArea1.ShadowColor = System.Drawing.Color.Transparent;
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Margin = new Padding(3, 2, 3, 2);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Point;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.YValuesPerPoint = 2;
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(837, 628);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.GetToolTipText += new EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.chart1_GetToolTipText);
            this.chart1.DoubleClick += new EventHandler(this.chart1_DoubleClick);
            this.chart1.MouseEnter += new EventHandler(this.chart1_MouseEnter);
            // 
            // RTKPositionMapPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.chart1);
            this.DoubleBuffered = true;
            this.Margin = new Padding(3, 2, 3, 2);
            this.Name = "RTKPositionMapPanel";
            this.Size = new System.Drawing.Size(837, 628);
            ((ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
