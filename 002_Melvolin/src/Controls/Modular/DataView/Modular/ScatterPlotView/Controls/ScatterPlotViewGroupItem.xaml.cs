/*
 * Code-behind for one device's block of four scatter charts. The constructor collects the fixed
 * charts WpfPlot1 to WpfPlot4 into an array, adds a crosshair to each and styles them by the
 * configured skin. Init labels the charts named in the option, hides the others and creates the
 * ScatterPlotHelper that draws incoming points. The text box and its two buttons change the point
 * limit or wipe the charts. Mouse moves reposition the crosshair of the chart under the pointer.
 * Init must run before either button is used, since both call the helper it creates.
 */
using ScottPlot;
using System.Collections.Concurrent;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json;
using System.Windows.Threading;
using ScottPlot.Plottable;
using System.Drawing.Drawing2D;
using Melvolin.Framework.Core.Modular.Sensor.Modular.View.Entity;
using Melvolin.Framework.Core.Modular.Config;
using Melvolin.Framework.Core.Modular.Config.Constant;
using HandyControl.Data;
using Melvolin.Framework.Core.Modular.MelvolinConfig;
using Melvolin.Framework.Core.Modular.IxtaNex.Config;
using Melvolin.Framework.Core.Modular.IxtaNex.Config.constant;
using Melvolin.Framework.Core.Modular.IxtaNex.MelvolinConfig;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Entity;

namespace Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Controls
{
    /// <summary>
    /// ScatterPlotViewGroupItem.xaml 的交互逻辑
    /// </summary>
    public partial class ScatterPlotViewGroupItem : UserControl
    {
        public ScatterPlotHelper scatterPlotHelper;
        private Crosshair[] Crosshairs;
        /// <summary>
        /// Fixed at four entries, so at most four charts can be shown per device.
        /// </summary>
        private WpfPlot[] wpfPlots = new WpfPlot[4];
        public ScatterPlotViewGroupItem()
        {
            InitializeComponent();
            wpfPlots[0] = WpfPlot1;
            wpfPlots[1] = WpfPlot2;
            wpfPlots[2] = WpfPlot3;
            wpfPlots[3] = WpfPlot4;
            LoadStyle();
        }
        private void LoadStyle()
        {
            Crosshairs = new Crosshair[wpfPlots.Length];
            for (int i = 0; i < wpfPlots.Length; i++)
            {
              
                // Crosshairs[i] belongs to wpfPlots[i], and WpfPlot1_MouseMove relies on that
                // pairing.
                Crosshairs[i] = wpfPlots[i].Plot.AddCrosshair(0, 0);
                // The skin setting is read as an int and mapped: Default gives Light1, Dark gives
                // Black and Violet gives Blue1. Any other value leaves the chart's default style.
                switch ((SkinType)MelvolinConfigHelper.ReadToInt(IxtaNexConfigConstant.SkinType))
                {
                    case HandyControl.Data.SkinType.Default: wpfPlots[i].Plot.Style(ScottPlot.Style.Light1); break;
                    case HandyControl.Data.SkinType.Dark: wpfPlots[i].Plot.Style(ScottPlot.Style.Black); break;
                    case HandyControl.Data.SkinType.Violet: wpfPlots[i].Plot.Style(ScottPlot.Style.Blue1); break;
                }
                wpfPlots[i].Refresh();
            }
        }

        public void Init(DeviceModel deviceModel,ScatterPlotEChartViewOption EChartViewOption)
        {
            // The limit round-trips through the text box, so the helper below starts with DotCount
            // parsed back from its own text.
            txtPointCount.Text = EChartViewOption.DotCount.ToString();
            for (int i = 0; i < wpfPlots.Length; i++)
            {
                if (i < 4)
                {
                    // Example: with two items, charts 1 and 2 get their titles on the top axis and
                    // the name of their second line on the Y axis. Charts 3 and 4 are hidden but
                    // still take layout space, since Hidden is not Collapsed.
                    if (EChartViewOption.Items.Count - 1 >= i)
                    {
                        wpfPlots[i].Plot.XAxis2.Label(EChartViewOption.Items[i].ChartName);
                        // Lines[1] is the line whose value ScatterPlotViewModel uses as y, so
                        // every item needs at least two lines.
                        wpfPlots[i].Plot.YAxis.Label(EChartViewOption.Items[i].Lines[1].Name);
                    }
                    else
                    {
                        wpfPlots[i].Plot.XAxis2.Label("");
                        wpfPlots[i].Plot.YAxis.Label("");
                        wpfPlots[i].Visibility = Visibility.Hidden;
                    }
                }
            }
            // The helper gets the whole array, hidden charts included, but only touches the first
            // Items.Count entries.
            scatterPlotHelper = new ScatterPlotHelper(wpfPlots, EChartViewOption, int.Parse(txtPointCount.Text));
        }

        private void SetPointCountBtn_Click(object sender, RoutedEventArgs e)
        {
            if (int.TryParse(txtPointCount.Text, out int pointCount))
            {
                // Text that is not a whole number, such as "-" or "1.5", is ignored, because the
                // text filter still lets '.' and '-' through.
                scatterPlotHelper.SetNumberOfPoints(pointCount);
                for (int i = 0; i < wpfPlots.Length; i++)
                {
                    // Adds a fresh crosshair at 0,0 to each chart and stores it in Crosshairs, so
                    // mouse moves drive the newest one.
                    Crosshairs[i] = wpfPlots[i].Plot.AddCrosshair(0, 0);
                    wpfPlots[i].Refresh();
                }
            }
        }

        private void tb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Typed text containing any character other than a digit, '.' or '-' is refused by
            // marking the event handled. "7" passes; "a" does not.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9.-]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        private void DataListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                // Wheel events over the inner content are stopped here and raised again on the
                // parent, so the outer container scrolls. Sender must be a Control whose Parent is
                // a UIElement.
                e.Handled = true;
                MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = MouseWheelEvent;
                eventArg.Source = sender;
                var parent = ((Control)sender).Parent as UIElement;
                parent.RaiseEvent(eventArg);
            }
        }

        private void ClearPointCountBtn_Click(object sender, RoutedEventArgs e)
        {
            // clearPoints removes every plottable, crosshairs included. New crosshairs are
            // therefore added and stored, or mouse moves would move crosshairs no longer on the
            // charts.
            scatterPlotHelper.clearPoints();
            for (int i=0; i<wpfPlots.Length; i++)
            {             
                Crosshairs[i] = wpfPlots[i].Plot.AddCrosshair(0, 0);
                wpfPlots[i].Refresh();
            }
        }

        private void Plotter1_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void WpfPlot1_MouseMove(object sender, MouseEventArgs e)
        {
            if (Crosshairs == null) return;
            WpfPlot wpfPlot = (WpfPlot)sender;
            // The chart index comes from the last character of the chart's name: "WpfPlot3" gives
            // 3, minus 1, so Crosshairs[2] is used. The handler only suits charts whose names end
            // in a digit from 1 to 4.
            int index = int.Parse(wpfPlot.Name.Substring(wpfPlot.Name.Length-1)) - 1;

            // The pointer position is cut to whole pixels, then converted to plot coordinates for
            // the crosshair.
            int mouseX = (int)e.MouseDevice.GetPosition(wpfPlot).X;
            int mouseY = (int)e.MouseDevice.GetPosition(wpfPlot).Y;
            double coordinateX = wpfPlot.Plot.GetCoordinateX(mouseX);
            double coordinateY = wpfPlot.Plot.GetCoordinateY(mouseY);

            Crosshairs[index].X = coordinateX;
            Crosshairs[index].Y = coordinateY;
            wpfPlot.Refresh();
        }

        private void WpfPlot1_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marking the wheel event handled stops it from bubbling further up to ancestor
            // elements.
            if (e != null) e.Handled = true;
        }
    }
}
