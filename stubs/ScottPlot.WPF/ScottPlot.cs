// Stand-in for ScottPlot 4.1 (Plot, WpfPlot, ScottPlot.Plottable), which no registry serves: only the types and
// members this program calls. Nothing is drawn: WpfPlot is a plain control, and its Plot only turns mouse pixels
// into axis values (over ScottPlot's default limits, -10 to 10). It must not declare ScottPlot.Color or ScottPlot.Colors.
using ScottPlot.Plottable;

namespace ScottPlot
{
    /// <summary>The WPF plot control: holds a Plot; no rendering.</summary>
    public class WpfPlot : System.Windows.Controls.UserControl
    {
        public Plot Plot { get; } = new Plot();

        /// <summary>Takes the control's size as the plot's size in pixels (drawing is not done by the stand-in).</summary>
        public void Refresh()
        {
            Plot.Resize(ActualWidth, ActualHeight);
        }
    }

    /// <summary>A plot with nothing drawn.</summary>
    public class Plot
    {
        private double width = 800, height = 600;
        private const double xMin = -10, xMax = 10, yMin = -10, yMax = 10;

        public void Clear() { }

        public SignalPlot AddSignal(double[] ys, double sampleRate, System.Drawing.Color color, string label)
        {
            return new SignalPlot();
        }

        public Crosshair AddCrosshair(double x, double y)
        {
            return new Crosshair { X = x, Y = y };
        }

        public void Legend(bool enable, Alignment location) { }

        /// <summary>The axis value at a horizontal pixel position.</summary>
        public double GetCoordinateX(float pixelX) { return xMin + pixelX / width * (xMax - xMin); }

        /// <summary>The axis value at a vertical pixel position (pixels count downwards).</summary>
        public double GetCoordinateY(float pixelY) { return yMax - pixelY / height * (yMax - yMin); }

        internal void Resize(double pixelWidth, double pixelHeight)
        {
            if (pixelWidth > 0 && pixelHeight > 0)
            {
                width = pixelWidth;
                height = pixelHeight;
            }
        }
    }

    public enum Alignment { LowerCenter }
}

namespace ScottPlot.Plottable
{
    public class Crosshair
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class SignalPlot
    {
        public bool IsVisible { get; set; } = true;
        public double OffsetX { get; set; }
    }
}
