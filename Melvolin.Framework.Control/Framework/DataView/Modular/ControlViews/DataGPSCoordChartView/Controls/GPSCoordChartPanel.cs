/*
 * Plots a live GPS track as offsets on a WinForms chart. AppendData projects each
 * latitude/longitude pair through GISLibraryUtil, scales by 100, flips both signs and subtracts
 * the first projected point, which becomes the origin. It then uses Invoke to run on the UI
 * thread, widen the shared symmetric axes and add the point to the green or red series, while a
 * separate blue series marks the newest point. The constructor forces a window handle so Invoke
 * can work before display. Wheel, double-click and click handlers give zoom, zoom reset and a
 * two-point distance readout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Melvolin.Framework.DataView.Modular.ControlViews.DataGPSCoordChartView.Utils;

namespace Melvolin.Framework.DataView.Modular.ControlViews.DataGPSCoordChartView.Controls
{

    public class GPSCoordChartPanel : UserControl
    {
        public GPSCoordChartPanel()
        {
            InitializeComponent();
            // Drops the designer's sample series so only the series created below appear.
            chart1.Series.Clear();
            chartArea = chart1.ChartAreas["ChartArea1"];
            chartArea.CursorY.IsUserEnabled = true;
            chartArea.CursorY.IsUserSelectionEnabled = true;
            chartArea.CursorX.IsUserEnabled = true;
            chartArea.CursorX.IsUserSelectionEnabled = true;
            chartArea.CursorX.Interval = 0;
            chartArea.CursorX.IntervalOffset = 0;
            chartArea.CursorX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea.AxisX.ScrollBar.IsPositionedInside = true;
            chartArea.AxisY.ScrollBar.IsPositionedInside = true;
            chartArea.AxisY.ScaleView.Zoomable = true;
            chartArea.AxisX.ScaleView.Zoomable = true;
            chartArea.AxisX.LabelStyle.Format = "F2";
            chartArea.AxisY.LabelStyle.Format = "F2";
            greenSeries = new Series();
            // Random GUID names keep each series name unique, since the chart's series collection
            // rejects duplicate names.
            greenSeries.Name = Guid.NewGuid().ToString();
            greenSeries.ChartType = SeriesChartType.FastPoint;
            greenSeries.Color = Color.Green;
            chart1.Series.Add(greenSeries);

            redSeries = new Series();
            redSeries.Name = Guid.NewGuid().ToString();
            redSeries.Color = Color.Red;
            redSeries.ChartType = SeriesChartType.FastPoint;
            chart1.Series.Add(redSeries);

            chart1.Legends.Clear();
            // Forcing the handle lets AppendData and ClearData pass their IsHandleCreated checks
            // and call Invoke before the panel is first shown.
            CreateHandle();
        }
        /// <summary>
        /// Replaces the blue marker series with a fresh one holding only (x, y), so at most one
        /// current-position point is drawn; it is called inside AppendData's Invoke, where the
        /// nested Invoke runs directly.
        /// </summary>
        private void SetCurPoint(double x, double y)
        {
            Invoke(new Action(() =>
            {
                if (curPointseries != null)
                {
                    chart1.Series.Remove(curPointseries);
                    curPointseries = null;
                }
                curPointseries = new Series();
                curPointseries.ChartType = SeriesChartType.FastPoint;
                curPointseries.Color = Color.Blue;
                curPointseries.Name = Guid.NewGuid().ToString();
                chart1.Series.Add(curPointseries);
                curPointseries.Points.AddXY(x, y);
            }));
        }

        /// <summary>
        /// Empties the green and red tracks only; origin, axis range and blue marker stay, so later
        /// points still measure from the first point ever appended.
        /// </summary>
        public void ClearData()
        {
            if (!this.IsHandleCreated)
            {
                return;
            }

            this.Invoke(new Action(() =>
            {
                greenSeries.Points.Clear();
                redSeries.Points.Clear();
            }));

        }

        /// <summary>
        /// originX/originY stay NaN until the first appended point sets them; maxSize is 1.1 times
        /// the largest |X| or |Y| that triggered a rescale and gates further rescaling.
        /// </summary>
        GISLibraryUtil gis = new GISLibraryUtil();
        double maxSize = 0;
        double originX = double.NaN;
        double originY = double.NaN;
        Series redSeries;
        Series greenSeries;
        Series curPointseries;
        ChartArea chartArea;

        public void AppendData(double Latitude, double Longitude, System.Drawing.Color color)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            double X = 0;
            double Y = 0;
            gis.GaussKrugerProject(Longitude, Latitude, ref X, ref Y, 6);
            X *= 100;
            Y *= 100;
            // Both projected values are negated, with zero left as zero, before the origin is
            // taken.
            ReverseCoord(ref X);
            ReverseCoord(ref Y);
            // 原点
            if (double.IsNaN(originX))
            {
                // The first point becomes the origin and so lands at (0,0); e.g. origin (500, 300)
                // followed by (510, 295) plots at (10, -5).
                originX = X;
                originY = Y;
            }

            X -= originX;
            Y -= originY;

            // Points exactly at the origin, including the first one, are never plotted.
            if (X == 0 && Y == 0)
            {
                return;
            }

            try
            {
                Invoke(new Action(() =>
                {
                    if (redSeries != null && greenSeries != null)
                    {
                        // A coordinate beyond maxSize resets both axes to ±1.3 times it and
                        // maxSize to 1.1 times it; e.g. X = 10 gives axes ±13 and maxSize 11. X
                        // and Y always share one range.
                        if (Math.Abs(X) > maxSize)
                        {
                            maxSize = Math.Abs(X) * 1.1;
                            var tempMaxsize = Math.Abs(X) * 1.3;
                            chartArea.AxisX.Maximum = tempMaxsize;
                            chartArea.AxisX.Minimum = 0 - tempMaxsize;

                            chartArea.AxisY.Maximum = tempMaxsize;
                            chartArea.AxisY.Minimum = 0 - tempMaxsize;
                        }
                        if (Math.Abs(Y) > maxSize)
                        {
                            maxSize = Math.Abs(Y) * 1.1;
                            var tempMaxsize = Math.Abs(Y) * 1.3;
                            chartArea.AxisX.Maximum = tempMaxsize;
                            chartArea.AxisX.Minimum = 0 - tempMaxsize;

                            chartArea.AxisY.Maximum = tempMaxsize;
                            chartArea.AxisY.Minimum = 0 - tempMaxsize;
                        }

                        // Only exactly Color.Green goes to the green series; any other colour is
                        // drawn red.
                        if (color == System.Drawing.Color.Green)
                        {
                            greenSeries.Points.AddXY(X, Y);
                        }
                        else
                        {
                            redSeries.Points.AddXY(X, Y);
                        }
                        SetCurPoint(X, Y);
                    }
                }));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Negates the value: positive becomes negative, negative becomes positive, zero is
        /// unchanged.
        /// </summary>
        private void ReverseCoord(ref double input)
        {
            if (input > 0)
            {
                input = 0 - input;
            }
            else if (input < 0)
            {
                input = Math.Abs(input);
            }
        }

        /// <summary>
        /// Removing before adding keeps a single wheel subscription on the panel however often the
        /// pointer enters the chart.
        /// </summary>
        private void chart1_MouseEnter(object sender, EventArgs e)
        {
            this.MouseWheel -= new System.Windows.Forms.MouseEventHandler(InnerChart_MouseZoom);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(InnerChart_MouseZoom);
        }

        /// <summary>
        /// Wheel up widens each axis view by 5 while the result stays below 100; wheel down narrows
        /// it by 5 while it stays above 1. Chart errors are swallowed.
        /// </summary>
        private void InnerChart_MouseZoom(object sender, MouseEventArgs e)
        {
            ChartArea ca = chart1.ChartAreas["ChartArea1"];
            try
            {
                if (e.Delta > 0)
                {
                    if ((ca.AxisX.ScaleView.Size) + 5 < 100)
                    {
                        ca.AxisX.ScaleView.Size += 5;
                    }
                    if ((ca.AxisY.ScaleView.Size) + 5 < 100)
                    {
                        ca.AxisY.ScaleView.Size += 5;
                    }
                }
                else
                {
                    if (ca.AxisX.ScaleView.Size - 5 > 1)
                    {
                        ca.AxisX.ScaleView.Size -= 5;
                    }
                    if (ca.AxisY.ScaleView.Size - 5 > 1)
                    {
                        ca.AxisY.ScaleView.Size -= 5;
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        private void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint)
            {
                var _indexValue = e.HitTestResult.PointIndex;//取当前数据点的Index
                var dp = e.HitTestResult.Series.Points[_indexValue];//得到数据点
                // Shows the hovered point's plotted X and Y to two decimals.
                e.Text = string.Format("X:{0:F2}m , Y:{1:F2}m", dp.XValue, dp.YValues[0]);
            }
        }

        private void chart1_DoubleClick(object sender, EventArgs e)
        {
            if (chartArea != null)
            {
                // ZoomReset(0) undoes every stored zoom step, returning to the full axis range.
                chartArea.AxisX.ScaleView.ZoomReset(0);
                chartArea.AxisY.ScaleView.ZoomReset(0);
            }
        }
        bool bolOpenRange = false;
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;

        /// <summary>
        /// Both branches discard any half-picked start point, so toggling always restarts
        /// measurement at the first click.
        /// </summary>
        internal void OpenRange(bool open)
        {
            if (open)
            {
                bolOpenRange = true;
                rangDataPoint.Clear();
            }
            else
            {
                bolOpenRange = false;
                rangDataPoint.Clear();
            }
        }

        List<DataPoint> rangDataPoint = new List<DataPoint>();

        /// <summary>
        /// Expects two picked points; shows their straight-line distance in chart units, e.g. (0,0)
        /// and (3,4) give 5.00, then clears the picks for the next pair.
        /// </summary>
        internal void CalcPoint()
        {
            var s1 = rangDataPoint[0];
            var s2 = rangDataPoint[1];
            var x1 = s1.XValue;
            var x2 = s2.XValue;
            var y1 = s1.YValues.First();
            var y2 = s2.YValues.First();
            var dis = Math.Sqrt(Math.Pow((x1 - x2), 2) + Math.Pow((y1 - y2), 2));
            MessageBox.Show("两点距离 " + dis.ToString("f2") + " cm");
            rangDataPoint.Clear();
        }

        /// <summary>
        /// In measurement mode each click on a data point stores its coordinates: the first
        /// confirms the start, the second triggers CalcPoint. Clicks hitting no series are ignored.
        /// </summary>
        private void chart1_MouseClick(object sender, MouseEventArgs e)
        {
            if (!bolOpenRange)
                return;
            var res = this.chart1.HitTest(e.X, e.Y);
            if (res.Series == null)
                return;
            var x = res.Series.Points[res.PointIndex].XValue;
            var y = res.Series.Points[res.PointIndex].YValues.First();
            if (rangDataPoint.Count < 2)
            {
                rangDataPoint.Add(new DataPoint(x, y));
                if (rangDataPoint.Count == 1)
                {
                    MessageBox.Show($"已选择起始点 X:{x.ToString("f2")}  Y:{y.ToString("f2")}");
                }
            }
            if (rangDataPoint.Count >= 2)
            {
                CalcPoint();
            }
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Designer layout; the area is named ChartArea1, which the constructor and wheel handler
        /// look up by name, and the sample series and legend added here are removed by the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(-10D, "10,10,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, "0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(3D, "4,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(-100D, "-10,0,0");
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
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
            chartArea1.BorderColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.Name = "ChartArea1";
            chartArea1.ShadowColor = System.Drawing.Color.Transparent;
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.Points.Add(dataPoint3);
            series1.Points.Add(dataPoint4);
            series1.ShadowColor = System.Drawing.Color.Transparent;
            series1.YValuesPerPoint = 3;
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(837, 628);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.chart1_GetToolTipText);
            this.chart1.DoubleClick += new System.EventHandler(chart1_DoubleClick);
            this.chart1.MouseClick += new System.Windows.Forms.MouseEventHandler(chart1_MouseClick);
            this.chart1.MouseEnter += new System.EventHandler(this.chart1_MouseEnter);
            // 
            // GPSCoordChartPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.chart1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "GPSCoordChartPanel";
            this.Size = new System.Drawing.Size(837, 628);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
