/*
 * Draws one configurable chart as a rolling ScottPlot signal view and lets the user edit, clear or
 * delete it. InitChart binds an item view model and its option, subscribes AppendData to the
 * model's event, and creates one buffer and one signal for each configured line. SetDotCount then
 * rebuilds every buffer at the clamped point count. Each AppendData call shifts every line's
 * buffer left by one, writes the new sample at the end, and redraws at most once every 200 ms.
 * Edits and deletes change the shared CustomConfigurableChartConfig, ask the parent view model to
 * reload with the current sort, and save through the parent control.
 */
using HandyControl.Data;
using ScottPlot;
using ScottPlot.Plottable;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Froms;
using Melvolin.Framework.Core.Modular.MelvolinConfig;
using Melvolin.Framework.Core.Modular.IxtaNex.Config.constant;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Controls
{
    /// <summary>
    /// UDataGraphChartViewItem.xaml 的交互逻辑
    /// </summary>
    public partial class ConfigurableChartViewItem : UserControl
    {
        private ConfigurableChartViewItemModel ViewModel;
        /// <summary>
        /// 配置选项
        /// </summary>
        public ConfigurableChartViewOption ConfigurableChartViewOption { get; set; }
        /// <summary>
        /// The option this chart was built from; edits and deletes act on this same object in the
        /// shared config list.
        /// </summary>
        private Entity.Config.ConfigurableChartItemViewOption dataGraphChartItemConfig;
        /// <summary>
        /// The parent's view model, used to rebuild every chart after an edit or delete.
        /// </summary>
        private ConfigurableChartViewModel ViewModel2 { get; set; }

        /// <summary>
        /// One signal for each configured line, in the same order as Lines and ybuffer; AppendData
        /// matches datas[i] to index i.
        /// </summary>
        private List<SignalPlot> LineGraphs = new List<SignalPlot>();
        private CustomConfigurableChartConfig CustomConfigurableChartConfig = new CustomConfigurableChartConfig();
        private ConfigurableChartView ConfigurableChartView;

        /// <summary>
        /// The default color for line j; a chart with more than nine lines starts again from the
        /// top of this list.
        /// </summary>
        private List<System.Windows.Media.Color> LineColors = new List<System.Windows.Media.Color>() { Colors.Blue,Colors.YellowGreen,
            Colors.Red,Colors.Orange,Colors.Yellow,Colors.Green,Colors.Cyan,Colors.Pink,Colors.Violet};

        /// <summary>
        /// 绑定过的数据
        /// </summary>
        private List<double[]> xbuffer = new List<double[]>();
        /// <summary>
        /// 绑定过的数据
        /// </summary>
        private List<double[]> ybuffer = new List<double[]>();
        /// <summary>
        /// Counts appended samples; InitChart resets it to 0.
        /// </summary>
        private int xMax = 0;
        /// <summary>
        /// Current point count per line, set by SetDotCount from the view model.
        /// </summary>
        private int dotCount = 100;
        private ScottPlot.Plottable.Crosshair Crosshair;

        /// <summary>
        /// Time of the last UI refresh, which AppendData uses to limit how often it redraws.
        /// </summary>
        private System.DateTime UpdateTime = System.DateTime.Now;

        public ConfigurableChartViewItem(ConfigurableChartViewOption ConfigurableChartViewOption,
            ConfigurableChartViewModel ViewModel2, CustomConfigurableChartConfig CustomConfigurableChartConfig, ConfigurableChartView configurableChartView)
        {
            InitializeComponent();
            this.ConfigurableChartViewOption = ConfigurableChartViewOption;
            this.ViewModel2 = ViewModel2;
            this.CustomConfigurableChartConfig = CustomConfigurableChartConfig;
            this.ConfigurableChartView = configurableChartView;
            // Only the style and the crosshair are set here; axes, labels and lines wait for
            // InitChart.
            LoadStyle();
        }

        private void LoadStyle()
        {
            // 加载样式
            SkinType SkinType = (SkinType)MelvolinConfigHelper.ReadToInt(IxtaNexConfigConstant.SkinType);
            // 设置主题
            switch (SkinType)
            {
                // The skin setting picks the ScottPlot style; any other value leaves ScottPlot's
                // default style in place.
                case SkinType.Default:
                    WpfPlot1.Plot.Style(ScottPlot.Style.Light1);
                    break;
                case SkinType.Dark:
                    WpfPlot1.Plot.Style(ScottPlot.Style.Black);
                    break;
                case SkinType.Violet:
                    WpfPlot1.Plot.Style(ScottPlot.Style.Blue1);
                    break;
            }
            // The crosshair starts at the origin and is moved by WpfPlot1_MouseMove.
            Crosshair = WpfPlot1.Plot.AddCrosshair(0, 0);


            WpfPlot1.Refresh();
        }

        public void AppendData(double[] datas)
        {

            // Samples are dropped while the chart is hidden (run is false) or while SetDotCount is
            // replacing the buffers.
            if (!ViewModel.run || IsSetDotCount)
            {
                return;
            }

            bool IsRefresh = true;
            // The redraw is skipped when the last one was under 200 ms ago, but the sample is
            // still stored; samples at 50 ms and 210 ms after a refresh redraw only at 210 ms.
            if ((System.DateTime.Now - UpdateTime).TotalMilliseconds < 200)
            {
                IsRefresh=   false;
            }

            double sampleRateHz = xMax++;

            // Only the first min(datas.Length, LineGraphs.Count) lines are written; extra values
            // and extra lines are ignored.
            for (int i = 0; datas != null && LineGraphs != null && i < datas.Length && i < LineGraphs.Count; i++)
            {
                double[] xs = xbuffer[i];
                double[] ys = ybuffer[i];
                // Shifts the window left in place and puts the new value last; with 500 points,
                // the value at index 0 is dropped and the new one lands at index 499.
                System.Array.Copy(ys, 1, ys, 0, ys.Length - 1);
                ys[ys.Length - 1] = datas[i];
            }

            if (IsRefresh)
            {
                // The redraw and Y autoscale run on the plot's dispatcher whichever thread raised
                // AppendData, and Invoke blocks until they finish.
                System.Action updateUi = new System.Action(() =>
                {
                    WpfPlot1.Refresh();
                    WpfPlot1.Plot.AxisAutoY();
                    UpdateTime = System.DateTime.Now;
                });
                WpfPlot1.Dispatcher.Invoke(updateUi);
            }
        }

        /// <summary>
        /// 清除图表数据
        /// </summary>
        private void ClearChart(object sender, RoutedEventArgs e)
        {
            // Clearing is a full rebuild, which allocates fresh zero-filled buffers.
            InitChart(this.ViewModel, dataGraphChartItemConfig);
        }

        private void Compile_Click(object sender, RoutedEventArgs e)
        {
            FrmCinfigurableChartOption atestDataOptionFrom = new FrmCinfigurableChartOption();
            atestDataOptionFrom.LoadData(ConfigurableChartViewOption, dataGraphChartItemConfig);
            // The dialog works on dataGraphChartItemConfig, and the chart is rebuilt from that
            // object afterwards whatever the dialog returns.
            atestDataOptionFrom.ShowDialog();

            InitChart(this.ViewModel, dataGraphChartItemConfig);
            this.ViewModel2.ReLoad(this.CustomConfigurableChartConfig.Sorted);
            ConfigurableChartView.SaveConfig();
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            // Removes this option from the shared list; the parent reload then rebuilds the
            // remaining charts, and the change is saved.
            CustomConfigurableChartConfig.Items.Remove(dataGraphChartItemConfig);
            InitChart(this.ViewModel, dataGraphChartItemConfig);
            this.ViewModel2.ReLoad(this.CustomConfigurableChartConfig.Sorted);
            ConfigurableChartView.SaveConfig();
        }

        public void InitChart(ConfigurableChartViewItemModel uGraphChartViewItemModel, Entity.Config.ConfigurableChartItemViewOption dataGraphChartItemConfig)
        {
            ViewModel = uGraphChartViewItemModel;
            this.DataContext = uGraphChartViewItemModel;
            this.dataGraphChartItemConfig = dataGraphChartItemConfig;

            // Unsubscribing first keeps one subscription when InitChart runs again for the same
            // model, as ClearChart, Compile_Click and Delete_Click do.
            uGraphChartViewItemModel.AppendData -= AppendData;
            uGraphChartViewItemModel.AppendData += AppendData;

            // Hides the bottom, right and top axis lines and puts the legend below the plot.
            WpfPlot1.Plot.XAxis.Line(false);
            WpfPlot1.Plot.YAxis2.Line(false);
            WpfPlot1.Plot.XAxis2.Line(false);
            WpfPlot1.Plot.Legend(true, Alignment.LowerCenter);
            WpfPlot1.Plot.XLabel(uGraphChartViewItemModel.horizontalTitle);
            WpfPlot1.Plot.YLabel(uGraphChartViewItemModel.verticalTitle);

            WpfPlot1.Refresh();

            LineGraphs.Clear();
            xbuffer.Clear();
            ybuffer.Clear();
            // A null Lines list gives a chart with no signals.
            var lines = dataGraphChartItemConfig.Lines;
            for (int j = 0; lines != null && j < lines.Count; j++)
            {
                ybuffer.Add(new double[dotCount]);
                xbuffer.Add(new double[dotCount]);

                System.Drawing.Color color = ColorConversionUtils.MediaColorToDrawingColor(LineColors[j % LineColors.Count]);
                if (dataGraphChartItemConfig.Lines[j].Color.ToString() != "#00000000")
                {
                   color = ColorConversionUtils.MediaColorToDrawingColor(dataGraphChartItemConfig.Lines[j].Color);
                }
                // Each signal plots the buffer just added with sample rate 1, so x runs from 0 to
                // the point count minus 1.
                SignalPlot signalPlot = WpfPlot1.Plot.AddSignal(ybuffer[ybuffer.Count - 1],
                    1, color, dataGraphChartItemConfig.Lines[j].Name);
                signalPlot.IsVisible = true;

                signalPlot.OffsetX = 0;
                LineGraphs.Add(signalPlot);
            }
            xMax = 0;

            // SetDotCount clears the plot and recreates these signals over buffers of the clamped
            // size, reusing the ones added above only for their rate, color and label.
            SetDotCount();
        }

        /// <summary>
        /// While this is true, AppendData returns without touching the buffers being replaced.
        /// </summary>
        bool IsSetDotCount = false;
        private void SetDotCount()
        {

            IsSetDotCount = true;
             
            // Clear removes every plottable, the crosshair included, which is why the crosshair is
            // added again below.
            WpfPlot1.Plot.Clear();
            WpfPlot1.Refresh();

            // The count is kept between 1 and 10000 points, and the kept value is written back so
            // the text box shows it.
            this.dotCount = this.ViewModel.dotCount > 10000 ? 10000 : this.ViewModel.dotCount < 1 ? 1 : this.ViewModel.dotCount;
            ViewModel.dotCount = this.dotCount;
            // Every buffer is replaced with a zero-filled array of the new size, so existing data
            // is dropped; an entry of 25000 gives arrays of 10000 points.
            for (int i = 0; i < ybuffer.Count; i++)
            {
                ybuffer[i] = new double[this.dotCount];
                xbuffer[i] = new double[this.dotCount];

            }

            for (int j = 0; j < LineGraphs.Count; j++)
            {

                // Each new signal takes the old signal's rate, color and label and plots the new
                // array at the same index.
                LineGraphs[j] = WpfPlot1.Plot.AddSignal(ybuffer[j],
                    LineGraphs[j].SampleRate, LineGraphs[j].LineColor, LineGraphs[j].Label);
            }
            WpfPlot1.Plot.Legend(true, Alignment.LowerCenter);
            Crosshair = WpfPlot1.Plot.AddCrosshair(0, 0);
            WpfPlot1.Refresh();
            IsSetDotCount = false;
        }

        private void SetDotBtn_Click(object sender, RoutedEventArgs e)
        {

            SetDotCount();
        }

        private void Plotter_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
           
                // Hiding the plot stops AppendData from storing samples, and showing it again
                // resumes them.
                ViewModel.run = this.WpfPlot1.IsVisible;
        }

        private void plotterGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the plot sized to the grid that hosts it.
            this.WpfPlot1.Width = plotterGrid.RenderSize.Width;
            this.WpfPlot1.Height = plotterGrid.RenderSize.Height;
        }

        private void WpfPlot1_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (Crosshair == null)
            {
                return;
            }

            var sndr = ((WpfPlot)sender);
            // 获取鼠标坐标
            var currentPoint = e.MouseDevice.GetPosition(sndr);
            // Mouse positions are cut to whole pixels before they are converted to axis units.
            double mouseX = (int)currentPoint.X;
            double mouseY = (int)currentPoint.Y;

            // 获取屏幕坐标相对于绘图坐标的值
            var x = sndr.Plot.GetCoordinateX((float)mouseX);
            var y = sndr.Plot.GetCoordinateY((float)mouseY);

            // 在光标处画出辅助线
            Crosshair.X = x;
            Crosshair.Y = y;
            // 刷新绘图
            sndr.Refresh();
        }

        private void WpfPlot1_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (e != null)
            {
                // Marking the wheel event handled stops it from being routed further up the
                // element tree.
                e.Handled = true;
            }
        }
    }


    /// <summary>
    /// 坐标系单线
    /// </summary>
    public class ConfigurableChartViewItemModel :BaseViewModel
    {
        private string _chartName = "";
        /// <summary>
        /// Each setter raises a change notification with the property's own name, so bindings on
        /// the DataContext set in InitChart update.
        /// </summary>
        public string chartName { get { return this._chartName; } set { this._chartName = value; NotifyPropertyChange("chartName"); } }

        private string _verticalTitle = "";
        public string verticalTitle { get { return this._verticalTitle; } set { this._verticalTitle = value;  NotifyPropertyChange("verticalTitle"); } }

        private string _horizontalTitle = "";
        public string horizontalTitle { get { return this._horizontalTitle; } set { this._horizontalTitle = value; NotifyPropertyChange("horizontalTitle"); } }

        private int _dotCount = 500;
        /// <summary>
        /// SetDotCount clamps this to the range 1 to 10000 and writes the clamped value back.
        /// </summary>
        public int dotCount { get { return this._dotCount; } set { this._dotCount = value; NotifyPropertyChange("dotCount"); } }
        internal ConfigurableChartItemViewOption dataGraphChartItemConfig = new ConfigurableChartItemViewOption();
        private bool _run = false;
        /// <summary>
        /// Follows the plot's visibility; it starts false, and AppendData ignores data while it is
        /// false.
        /// </summary>
        public bool run { get { return this._run; } set { this._run = value; NotifyPropertyChange("run"); } }


        

        public delegate void AppendDataHandler(double[] datas);
        public event AppendDataHandler AppendData;

        /// <summary>
        /// Raises AppendData to the subscribed chart items, and does nothing when none are
        /// subscribed.
        /// </summary>
        public void AppendDataInvoke(double[] datas)
        {
            AppendData?.Invoke(datas);
        }

        public ConfigurableChartViewItemModel()
        {
         
        }
    }

    public static class ColorConversionUtils
    {
        /// <summary>
        /// Copies alpha, red, green and blue unchanged from the WPF color into a System.Drawing
        /// color for ScottPlot.
        /// </summary>
        public static System.Drawing.Color MediaColorToDrawingColor(System.Windows.Media.Color mediaColor)
        {
             
            System.Drawing.Color drawingColor = System.Drawing.Color.FromArgb(mediaColor.A, mediaColor.R, mediaColor.G, mediaColor.B);
            return drawingColor;
        }
    }
}
