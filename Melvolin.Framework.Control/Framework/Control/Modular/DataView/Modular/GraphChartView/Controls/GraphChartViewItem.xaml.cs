/*
 * One line-chart panel. InitChart binds a GraphChartViewItemModel, subscribes to its AppendData
 * event and builds one LineGraph per configured line. Each AppendData call then adds one point per
 * line at the next x index and trims every series to the last dotCount points. It redraws only
 * when at least 200 ms have passed since the last redraw. The model's run flag follows the
 * plotter's visibility and gates incoming data, so a hidden chart records nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using InteractiveDataDisplay.WPF;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GraphChartView.Controls
{
    public partial class GraphChartViewItem : UserControl
    {
        /// <summary>
        /// Kept so ClearChart can rebuild the panel with the same lines.
        /// </summary>
        Melvolin.Framework.Control.Modular.DataView.Modular.GraphChartView.Entity.GraphChartViewItemOption dataGraphChartItemConfig;
        /// 折线图模型
        public GraphChartViewItemModel ViewModel;

        /// <summary>
        /// Index i in LineGraphs matches index i in xDot, yDot and the incoming data array.
        /// </summary>
        private List<LineGraph> LineGraphs = new List<LineGraph> { };
        private List<Color> LineColors = new List<Color> { Colors.Pink, Colors.YellowGreen, Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green, Colors.Cyan, Colors.Blue, Colors.Violet };
        /// 显示点数
        private int dotCount = 100;
        /// <summary>
        /// Running x value shared by all lines; InitChart resets it to 0.
        /// </summary>
        private int dot;
        /// 刷新时间
        DateTime UpdateTime = DateTime.Now;
        /// <summary>
        /// One x list per line, parallel to yDot; the trimming step may replace an entry with a
        /// shorter list.
        /// </summary>
        List<List<double>> xDot = new List<List<double>>();
        List<List<double>> yDot = new List<List<double>>();
        public GraphChartViewItem()
        {
            InitializeComponent();
        }

        /// 追加数据
        public void AppendData(double[] datas)
        {
            // While run is false the sample is dropped and dot does not advance.
            if (!ViewModel.run) return;
            bool refresh = true;

            // The refresh decision is made on the calling thread, before the work is queued to the
            // UI thread.
            if ((DateTime.Now - UpdateTime).TotalMilliseconds < 200)//设置频次200ms
            {
                refresh = false;
            }
            // Takes the current value, then advances: the first call after InitChart plots at x =
            // 0 and leaves dot at 1.
            double _dot = dot++;
            Action appendAction = () =>
            {
                // Only indexes that have both a value and a graph get a point; with 3 values and 2
                // lines, the third value is ignored.
                for (int i = 0; datas != null && LineGraphs != null && i < datas.Length && i < LineGraphs.Count; i++)
                {
                    List<double> x = xDot[i], y = yDot[i];
                    LineGraph lineGraph = LineGraphs[i];
                    x.Add(_dot);
                    y.Add(datas[i]);
                    // With dotCount 100, the 101st point makes each list a new copy of its last
                    // 100 entries, which is stored back so later calls see the trimmed list.
                    if (x.Count > dotCount && y.Count > dotCount)
                    {
                        x = x.GetRange(x.Count - dotCount, dotCount);
                        y = y.GetRange(y.Count - dotCount, dotCount);
                        xDot[i] = x;
                        yDot[i] = y;
                    }

                    // On a skipped refresh the point is still stored, and it is drawn when a later
                    // refreshing call plots the whole series.
                    if (refresh)
                    {
                        lineGraph.Plot(x, y);
                         
                        // Set only after a redraw, so the 200 ms window counts from the last
                        // redraw.
                        UpdateTime = DateTime.Now;
                    }
                }
            };
            // Queues the work to the plotter's dispatcher, so the lists and graphs are touched
            // only on the UI thread.
            this.plotter.Dispatcher.BeginInvoke(appendAction);
        }

        /// 清空图表
        private void ClearChart(object sender, RoutedEventArgs e)
        {
            // Clears all points and resets x to 0 by rebuilding with the current model and
            // configuration.
            InitChart(ViewModel, dataGraphChartItemConfig);
        }

        /// 初始化折线图
        public void InitChart(GraphChartViewItemModel uGraphChartViewItemModel, Melvolin.Framework.Control.Modular.DataView.Modular.GraphChartView.Entity.GraphChartViewItemOption dataGraphChartItemConfig)
        {
            ViewModel = uGraphChartViewItemModel;
            this.DataContext = uGraphChartViewItemModel;
            this.dataGraphChartItemConfig = dataGraphChartItemConfig;
            // Removing before adding keeps repeated InitChart calls from subscribing the handler
            // twice.
            uGraphChartViewItemModel.AppendData -= AppendData;
            uGraphChartViewItemModel.AppendData += AppendData;

            // Old graphs are taken off the lines panel before the list is cleared, so none stay on
            // screen.
            for (int i = 0; LineGraphs != null && i < LineGraphs.Count; i++)
            {
                lines.Children.Remove(LineGraphs[i]);
            }
            LineGraphs.Clear();
            xDot.Clear();
            yDot.Clear();
            // If Lines is null or empty, no graphs are made and AppendData plots nothing.
            var item = dataGraphChartItemConfig.Lines;
            for (int i = 0; item != null && i < item.Count; i++)
            {

                LineGraph lineGraph = new LineGraph();
                lines.Children.Add(lineGraph);
                // LineColors has 9 entries; a tenth line starts again from the first.
                lineGraph.Stroke = new SolidColorBrush(LineColors[i % LineColors.Count]);
                lineGraph.Description = dataGraphChartItemConfig.Lines[i].Name;
                lineGraph.StrokeThickness = 2;
                yDot.Add(new List<double>());
                xDot.Add(new List<double>());
                LineGraphs.Add(lineGraph);
            }

            // Restarts the x axis at 0 for the new lines.
            this.dot = 0;
            SetDotCount();
        }

        /// 设置点数量
        private void SetDotCount()
        {
             
            // Keeps the shown point count between 0 and 500 and writes the kept value back so the
            // text box shows it; for example, 10000 becomes 500 and -5 becomes 0.
            dotCount = ViewModel.dotCount > 500 ? 500 : ViewModel.dotCount < 0 ? 0 : ViewModel.dotCount;
            ViewModel.dotCount = dotCount;
        }
        /// 设置最大显示点数
        private void SetDotBtn_Click(object sender, RoutedEventArgs e)
        {
            // Applies the value typed into the model's dotCount, clamped as described in
            // SetDotCount.
            SetDotCount();
        }

        private void Plotter_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding the plotter sets run to false, which makes AppendData drop data.
            ViewModel.run = plotter.IsVisible;
        }

        private void plotterGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the plotter at 80 percent of the grid's current size in each direction.
            plotter.Width = plotterGrid.RenderSize.Width * 0.8;
            plotter.Height = plotterGrid.RenderSize.Height * 0.8;
        }
    }
}
