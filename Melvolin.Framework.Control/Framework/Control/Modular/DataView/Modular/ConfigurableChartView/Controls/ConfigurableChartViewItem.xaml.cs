/*
 * Draws one configurable chart as a set of live line graphs. InitChart binds the control to its
 * item view model, subscribes to that model's AppendData event, and rebuilds one LineGraph plus
 * one x buffer and one y buffer for each configured line, keeping the three lists parallel by
 * index. AppendData adds a value to each line on the UI dispatcher, trims the buffers to the point
 * count and redraws about every 500 ms at most. The edit and delete buttons change the shared
 * config, rebuild the chart, make the parent reload and save through the owning
 * ConfigurableChartView.
 */
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Froms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using InteractiveDataDisplay.WPF;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls
{
    /// <summary>
    /// ConfigurableChartViewItem.xaml 的交互逻辑
    /// </summary>
    public partial class ConfigurableChartViewItem : System.Windows.Controls.UserControl
	{
        // 视图模型
        private ConfigurableChartViewItemModel ViewModel;

        /// <summary>
        /// Index i here matches xbuffer[i], ybuffer[i] and the i-th configured line; InitChart
        /// clears and refills all three together.
        /// </summary>
        private List<LineGraph> LineGraphs = new List<LineGraph>();
        /// <summary>
        /// 可编程曲线图-自定义配置-启用配置
        /// </summary>
        private ConfigurableChartItemViewOption dataGraphChartItemConfig;
        /// <summary>
        /// 可编程曲线图-自定义配置
        /// </summary>
        private CustomConfigurableChartConfig CustomConfigurableChartConfig = new CustomConfigurableChartConfig();

        /// <summary>
        /// 可编程曲线图视图模型
        /// </summary>
        private ConfigurableChartViewModel ParentViewModel { get; set; }
        /// <summary>
        /// 曲线图嵌入视图配置
        /// </summary>
        public ConfigurableChartViewOption ConfigurableChartViewOption { get; set; }
        /// <summary>
        /// Owning view, used only to save the whole config after an edit or a deletion.
        /// </summary>
        ConfigurableChartView ConfigurableChartView;
        /// <summary>
        /// //线条颜色初始化
        /// </summary>
        private List<System.Windows.Media.Color> LineColors = new List<System.Windows.Media.Color>()
        {
            System.Windows.Media.Colors.Pink,
            System.Windows.Media.Colors.YellowGreen,
            System.Windows.Media.Colors.Red,
            System.Windows.Media.Colors.Orange,
            System.Windows.Media.Colors.Yellow,
            System.Windows.Media.Colors.Green,
            System.Windows.Media.Colors.Cyan,
            System.Windows.Media.Colors.Blue,
            System.Windows.Media.Colors.Violet,
        };
        /// <summary>
        /// 坐标点集合1
        /// </summary>
        List<List<double>> xbuffer = new List<List<double>>();
        /// <summary>
        /// 坐标点集合2
        /// </summary>
        List<List<double>> ybuffer = new List<List<double>>();
        /// <summary>
        /// 横坐标计数
        /// </summary>
        private int xMax;
        /// <summary>
        /// 显示点数
        /// </summary>
        private int dotCount = 100;
        /// <summary>
        /// 刷新时间
        /// </summary>
        private DateTime UpdateTime = DateTime.Now;
        /// <summary>
        /// Localized captions for the point label, the set button and the run toggle, applied at
        /// the start of each InitChart.
        /// </summary>
        private Lang DataPointsTips = new Lang
        {
            ZHCN = "数据点数：",
            EN = "Data points:"
        };
        private Lang SetTips=new Lang
        {
            ZHCN = "设置",
            EN = "Set up"
        };
        private Lang curveTips = new Lang
        {
            ZHCN = "曲线运动",
            EN = "The curve movement"
        };

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="datas"></param>
        public void AppendData(double[] datas)
        {
            // Requires InitChart to have assigned ViewModel. While run is false, values are
            // dropped rather than queued.
            if (ViewModel.run == false)
            {
                return;
            }

            bool bolRefresh = true;

            // Values are always buffered, but the graphs are replotted only when at least 500 ms
            // have passed since the last plot. For example, with calls every 200 ms and a plot at
            // 0 ms, the calls at 200 ms and 400 ms only buffer, and the call at 600 ms plots.
            if ((DateTime.Now - UpdateTime).TotalMilliseconds < 500)
            {
                bolRefresh = false;
            }
            // The x value is taken, and xMax incremented, on the calling thread before dispatch.
            // Successive calls therefore get 0, 1, 2 … in call order, and every line of one call
            // shares the same x.
            double xValue = this.xMax++;
            plotter.Dispatcher.BeginInvoke(new System.Action(() =>
            {

                // Stops at the shorter of the data array and the graph list, so extra values are
                // ignored and lines with no value in this call get no point.
                for (int i = 0; datas != null && LineGraphs != null && i < datas.Length && i < LineGraphs.Count; i++)
                {
                    List<double> xbuffer = this.xbuffer[i];
                    List<double> ybuffer = this.ybuffer[i];
                    LineGraph LineGraph = LineGraphs[i];

                    xbuffer.Add(xValue);
                    ybuffer.Add(datas[i]);

                    // Once a buffer holds more than dotCount points, only its last dotCount points
                    // are kept: with dotCount 100, the 101st append gives GetRange(1, 100). The
                    // trimmed lists are stored back so the next call sees them.
                    if (xbuffer.Count > dotCount && ybuffer.Count > dotCount)
                    {
                        xbuffer = xbuffer.GetRange(xbuffer.Count - dotCount, dotCount);
                        ybuffer = ybuffer.GetRange(ybuffer.Count - dotCount, dotCount);
                        this.xbuffer[i] = xbuffer;
                        this.ybuffer[i] = ybuffer;
                    }
                    if (bolRefresh)
                    {
                        LineGraph.Plot(xbuffer, ybuffer);
                        // The refresh decision was fixed before dispatch, so all lines of one call
                        // are plotted, or skipped, together.
                        UpdateTime = DateTime.Now;
                    }
                }
            }));
        }

        /// <summary>
        /// 清除波形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearChart(object sender, RoutedEventArgs e)
        {
            // Rebuilding with the same model and option empties every buffer and restarts x at 0.
            InitChart(ViewModel, dataGraphChartItemConfig);
        }
        private void Compile_Click(object sender, RoutedEventArgs e)
        {
            FrmCinfigurableChartOption FrmCinfigurableChartOption = new FrmCinfigurableChartOption();
            // The dialog gets this chart's own option object. Afterwards the chart is rebuilt from
            // that object, the parent reloads with the current sort and the whole config is saved.
            FrmCinfigurableChartOption.LoadData(ConfigurableChartViewOption, dataGraphChartItemConfig);
            /// 弹出绘制窗口
            FrmCinfigurableChartOption.ShowDialog();
            InitChart(ViewModel, dataGraphChartItemConfig);
            ParentViewModel.ReLoad(CustomConfigurableChartConfig.Sorted);
            this.ConfigurableChartView.SaveConfig();
        }
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            // List.Remove matches by reference, since the option class defines no Equals. The
            // chart is then rebuilt, the parent reloads with the current sort, and the config is
            // saved.
            CustomConfigurableChartConfig.Items.Remove(dataGraphChartItemConfig);
            InitChart(ViewModel, dataGraphChartItemConfig);
            ParentViewModel.ReLoad(CustomConfigurableChartConfig.Sorted);
            this.ConfigurableChartView.SaveConfig();
        }


        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="ConfigurableChartViewOption">曲线图嵌入视图配置</param>
        /// <param name="ParentViewModel">可编程曲线图视图模型</param>
        /// <param name="CustomConfigurableChartConfig">可编程曲线图-自定义配置</param>
        /// <param name="configurableChartView">可编程曲线图</param>
        public ConfigurableChartViewItem(ConfigurableChartViewOption ConfigurableChartViewOption, ConfigurableChartViewModel ParentViewModel, CustomConfigurableChartConfig CustomConfigurableChartConfig, ConfigurableChartView configurableChartView)
		{
			InitializeComponent();
			/// 可编程曲线图配置文件初始化
			this.ConfigurableChartViewOption = ConfigurableChartViewOption;
			this.ParentViewModel = ParentViewModel;
			/// 可编程曲线图-自定义配置
			this.CustomConfigurableChartConfig = CustomConfigurableChartConfig;
            this.ConfigurableChartView = configurableChartView;
        }


        /// <summary>
        /// 初始化曲线图
        /// </summary>
        /// <param name="uGraphChartViewItemModel"></param>
        /// <param name="dataGraphChartItemConfig"></param>
        public void InitChart(ConfigurableChartViewItemModel uGraphChartViewItemModel, ConfigurableChartItemViewOption dataGraphChartItemConfig)
		{
            /// 设置界面语言
            DataValue.Content = DataPointsTips.ToString();
            SetDotBtn.Content = SetTips.ToString();
            Runing.Content = curveTips.ToString();
            this.ViewModel = uGraphChartViewItemModel;
            this.DataContext = uGraphChartViewItemModel;
            this.dataGraphChartItemConfig = dataGraphChartItemConfig;
			// Removing the handler before adding it keeps exactly one subscription when InitChart
			// runs again for the same model, as the clear, edit and delete buttons make it do.
			uGraphChartViewItemModel.AppendData -= AppendData;
			uGraphChartViewItemModel.AppendData += AppendData;
            /// 释放曲线资源
            for (int i = 0; LineGraphs != null && i < LineGraphs.Count; i++)
			{
				// Old graphs are taken out of the lines panel before the list is cleared, so a
				// rebuild leaves no stale curves on screen.
				lines.Children.Remove(LineGraphs[i]);
			}
			LineGraphs.Clear();
			/// 初始化坐标点集合
			xbuffer.Clear();
			ybuffer.Clear();
			/// 绘制曲线
			List<ConfigurableChartLine> Lines = dataGraphChartItemConfig.Lines;
			for (int j = 0; Lines != null && j < Lines.Count; j++)
			{
				/// 实例化曲线图
				InteractiveDataDisplay.WPF.LineGraph LineGraph = new InteractiveDataDisplay.WPF.LineGraph();
				lines.Children.Add(LineGraph);
				/// 曲线图颜色设置
				if (dataGraphChartItemConfig.Lines[j].Color.ToString() == "#00000000")
				{
					// A line left at the default Color value, which prints as #00000000, takes a
					// palette color by position and wraps after nine: the tenth line (j = 9) gets
					// Pink again.
					LineGraph.Stroke = new SolidColorBrush(LineColors[j % LineColors.Count]);
                }
				else
				{
					LineGraph.Stroke = new SolidColorBrush(dataGraphChartItemConfig.Lines[j].Color);
                }
                /// 标签名
                LineGraph.Description = dataGraphChartItemConfig.Lines[j].Name;
				/// 线宽
				LineGraph.StrokeThickness = 2;
				/// 初始化坐标点
				ybuffer.Add(new List<double>());
				xbuffer.Add(new List<double>());
				/// 资源
				LineGraphs.Add(LineGraph);
			}
			// x restarts at 0 for the rebuilt buffers.
			xMax = 0;

            /// 实时刷新点数
            SetDotCount();
        }
        /// <summary>
        /// 实时刷新点数
        /// </summary>
        void SetDotCount()
        {
            // Keeps the point count between 0 and 500 and writes the kept value back so the text
            // box shows it; a negative count would make the trimming in AppendData throw.
            dotCount = ViewModel.dotCount > 500 ? 500 : ViewModel.dotCount < 0 ? 0 : ViewModel.dotCount;
            ViewModel.dotCount = dotCount;
        }
        /// <summary>
        /// 实时刷新点数-点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetDotBtn_Click(object sender, RoutedEventArgs e)
        {
            // Applies the point count typed into the bound box; until then, AppendData keeps
            // trimming to the previous value.
            SetDotCount();
        }

        /// <summary>
        /// 实时刷新运行状态监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Plotter_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding the plotter turns run off, so AppendData ignores data while the chart is not
            // visible.
            ViewModel.run = plotter.IsVisible;
        }
        /// <summary>
        /// 根据布局动态改变曲线图尺寸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plotterGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The plotter takes 80% of the grid in each direction; for example, a 500×300 grid
            // gives a 400×240 plotter.
            plotter.Width = plotterGrid.RenderSize.Width * 0.8;
            plotter.Height = plotterGrid.RenderSize.Height * 0.8;
        }

        /// <summary>
        /// 转换器        Visibility --- 转 --- Checkbox是否被按心
        /// </summary>
        public class VisibilityToCheckedConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Visible maps to true; Hidden and Collapsed both map to false.
                return ((Visibility)value) == Visibility.Visible;
            }
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // false maps back to Collapsed, never to Hidden.
                return (bool)value ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
