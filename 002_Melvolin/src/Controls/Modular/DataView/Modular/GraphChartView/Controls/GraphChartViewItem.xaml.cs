/*
 * Draws one chart of live values, with one LineGraph per configured line. InitChart binds the
 * control to a GraphChartViewItemModel, builds the lines and subscribes AppendData to the model's
 * event. Each later AppendData call adds one x step and one y value per line, then plots at most
 * the last dotCount points. Plotting happens only while the model's run flag is set, and that flag
 * follows the plot's visibility. VisibilityToCheckedConverter maps between Visibility and bool.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melvolin.Controls.Modular.DataView.Modular.GraphChartView.Entity;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using InteractiveDataDisplay.WPF;
using System.Windows.Data;
using System.Globalization;

namespace Melvolin.Controls.Modular.DataView.Modular.GraphChartView.Controls
{
    /// <summary>
    /// GraphChartViewItem.xaml 的交互逻辑
    /// </summary>
    public partial class GraphChartViewItem : UserControl
    {
        // LineGraph
        List<LineGraph> LineGraphs = new List<LineGraph>();

        /// <summary>
        /// Line i gets colour i modulo 9, so the tenth line reuses the first colour.
        /// </summary>
        List<Color> LineColors = new List<Color>() { Colors.Pink, Colors.YellowGreen, Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green, Colors.Cyan, Colors.Blue, Colors.Violet };

        // 绘制点最大数量
        int dotCount = 100;
        /// <summary>
        /// X value for the next sample, shared by all lines of one call and reset to 0 by
        /// InitChart.
        /// </summary>
        int dot;//当前点
                // 时间间隔
        DateTime UpdateTime = DateTime.Now;
        // x轴数据
        List<List<double>> xDot = new List<List<double>>();

        // y轴数据
        List<List<double>> yDot = new List<List<double>>();

        public GraphChartViewItemModel ViewModel;
        GraphChartViewItemOption dataGraphChartItemConfig;
        public GraphChartViewItem()
        {
            InitializeComponent();
        }

        public void AppendData(double[] datas)
        {
            // Samples that arrive while run is false, including before the plot first becomes
            // visible, are discarded, not queued.
            if (!ViewModel.run)
            {
                return;
            }

            bool refresh = true;
            // 两次更新时间超过200ms，强制刷新
            if ((DateTime.Now - UpdateTime).TotalMilliseconds < 200)
            {
                refresh = false;
            }

            // The x value is taken on the calling thread before the dispatch, so every call gets
            // its own step even if the dispatched actions run later.
            double x = dot++;
            plotter.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Values pair with lines by index, and anything past the shorter count is ignored;
                // for example, three values for two lines plot only the first two.
                for (int i = 0; datas != null && LineGraphs != null && i < datas.Length && i < LineGraphs.Count; i++)
                {
                    var xs = xDot[i];
                    var ys = yDot[i];
                    var line = LineGraphs[i];

                    xs.Add(x);
                    ys.Add(datas[i]);

                    // Only the last dotCount points are handed to Plot; for example, with dotCount
                    // 100 and 150 stored points, indices 50 to 149 are drawn.
                    if (xs.Count > dotCount && ys.Count > dotCount)
                    {
                        xs = xs.GetRange(xs.Count - dotCount, dotCount);
                        ys = ys.GetRange(ys.Count - dotCount, dotCount);
                    }
                    // A skipped sample stays in the lists and appears on the next refresh that
                    // does plot.
                    if (refresh)
                    {
                        line.Plot(xs, ys);
                        UpdateTime = DateTime.Now;
                    }
                }
            }));

        }

        private void ClearChart(object sender, RoutedEventArgs e)
        {
            // Reinitialising with the same model and option empties all lines and restarts x at 0.
            InitChart(ViewModel, dataGraphChartItemConfig);
        }

        public void InitChart(GraphChartViewItemModel uGraphChartViewItemModel, GraphChartViewItemOption dataGraphChartItemConfig)
        {
            ViewModel = uGraphChartViewItemModel;
            DataContext = uGraphChartViewItemModel;
            this.dataGraphChartItemConfig = dataGraphChartItemConfig;

            // Removing the handler before adding it keeps a single subscription when InitChart
            // runs again on the same model.
            uGraphChartViewItemModel.AppendData -= AppendData;
            uGraphChartViewItemModel.AppendData += AppendData;

            // Old lines are taken off the lines panel before the lists are cleared; otherwise they
            // would stay drawn.
            for (int i = 0; LineGraphs != null && i < LineGraphs.Count; i++)
            {
                this.lines.Children.Remove(LineGraphs[i]);
            }
            LineGraphs.Clear();
            xDot.Clear();
            yDot.Clear();

            var lines = dataGraphChartItemConfig.Lines;
            for (int i = 0; lines != null && i < lines.Count; i++)
            {
                LineGraph lineGraph = new LineGraph();
                this.lines.Children.Add(lineGraph);

                lineGraph.Stroke = new SolidColorBrush(LineColors[i % LineColors.Count]);
                lineGraph.Description = dataGraphChartItemConfig.Lines[i].Name;
                lineGraph.StrokeThickness = 2;

                yDot.Add(new List<double>());
                xDot.Add(new List<double>());
                LineGraphs.Add(lineGraph);
            }


            dot = 0;

            SetDotCount();
        }
        private void SetDotCount()
        {
            // The value is kept between 0 and 500 and written back so the bound text box shows the
            // kept value; for example, 10000 becomes 500 and -5 becomes 0.
            dotCount = ViewModel.dotCount > 500 ? 500 : ViewModel.dotCount < 0 ? 0 : ViewModel.dotCount;
            ViewModel.dotCount = dotCount;
        }

        private void SetDotBtn_Click(object sender, RoutedEventArgs e)
        {
            SetDotCount();
        }

        private void Plotter_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A hidden chart stops taking samples until it is visible again.
            ViewModel.run = plotter.IsVisible;
        }

        private void plotterGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The plot takes 80% of the grid in each direction.
            plotter.Width = plotterGrid.RenderSize.Width * 0.8;
            plotter.Height = plotterGrid.RenderSize.Height * 0.8;
        }
    }

    public class VisibilityToCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both Hidden and Collapsed give false.
            return (Visibility)value == Visibility.Visible ? true : false;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // False maps to Collapsed, never to Hidden.
            return ((bool)value) ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
