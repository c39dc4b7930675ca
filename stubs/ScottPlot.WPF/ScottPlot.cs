// Stand-in for ScottPlot 4.1 (Plot, WpfPlot, ScottPlot.Plottable), which no registry serves: only the types and
// members this program calls. Nothing is drawn: WpfPlot is a plain control whose Plot keeps what it is given
// (plottables, axis labels, style, legend, axis limits). It must not declare ScottPlot.Color or ScottPlot.Colors.
using System;
using System.Collections.Generic;
using System.Linq;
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

    /// <summary>A plot: its plottables, axes and settings.</summary>
    public class Plot
    {
        private readonly List<IPlottable> plottables = new List<IPlottable>();
        private double width = 800, height = 600;
        private double xMin = -10, xMax = 10, yMin = -10, yMax = 10;

        public Axis XAxis { get; } = new Axis();
        public Axis XAxis2 { get; } = new Axis();
        public Axis YAxis { get; } = new Axis();
        public Axis YAxis2 { get; } = new Axis();
        public IStyle CurrentStyle { get; private set; } = ScottPlot.Style.Default;
        public bool LegendVisible { get; private set; }
        public Alignment LegendLocation { get; private set; }

        public void Clear() { plottables.Clear(); }

        public ScatterPlot AddScatterPoints(double[] xs, double[] ys, System.Drawing.Color color, float markerSize, MarkerShape markerShape)
        {
            return Add(new ScatterPlot(xs, ys) { Color = color, MarkerSize = markerSize, MarkerShape = markerShape });
        }

        /// <summary>Adds a signal; the plot keeps ys itself, so values written into it later are shown.</summary>
        public SignalPlot AddSignal(double[] ys, double sampleRate, System.Drawing.Color color, string label)
        {
            return Add(new SignalPlot(ys, sampleRate, color, label));
        }

        public Crosshair AddCrosshair(double x, double y)
        {
            return Add(new Crosshair { X = x, Y = y });
        }

        private T Add<T>(T plottable) where T : IPlottable
        {
            plottables.Add(plottable);
            return plottable;
        }

        /// <summary>Sets the horizontal limits to the data's range.</summary>
        public void AxisAutoX()
        {
            var xs = plottables.SelectMany(p => p.Xs()).ToList();
            if (xs.Count > 0) SetLimits(ref xMin, ref xMax, xs.Min(), xs.Max());
        }

        /// <summary>Sets the vertical limits to the data's range.</summary>
        public void AxisAutoY()
        {
            var ys = plottables.SelectMany(p => p.Ys()).ToList();
            if (ys.Count > 0) SetLimits(ref yMin, ref yMax, ys.Min(), ys.Max());
        }

        private static void SetLimits(ref double min, ref double max, double low, double high)
        {
            double margin = high > low ? (high - low) * 0.05 : 1;
            min = low - margin;
            max = high + margin;
        }

        public void Style(IStyle style) { CurrentStyle = style; }

        public void Legend(bool enable, Alignment location)
        {
            LegendVisible = enable;
            LegendLocation = location;
        }

        public void XLabel(string label) { XAxis.Label(label); }

        public void YLabel(string label) { YAxis.Label(label); }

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

    public class Axis
    {
        public string LabelText { get; private set; } = "";
        public bool LineVisible { get; private set; } = true;

        public void Label(string label) { LabelText = label; }

        public void Line(bool visible) { LineVisible = visible; }
    }

    public interface IStyle
    {
        string Name { get; }
    }

    /// <summary>The plot styles the program picks from its skin.</summary>
    public static class Style
    {
        private class NamedStyle : IStyle
        {
            public NamedStyle(string name) { Name = name; }
            public string Name { get; }
        }

        internal static readonly IStyle Default = new NamedStyle("Default");
        public static IStyle Light1 { get; } = new NamedStyle("Light1");
        public static IStyle Black { get; } = new NamedStyle("Black");
        public static IStyle Blue1 { get; } = new NamedStyle("Blue1");
    }

    public enum MarkerShape { filledCircle }

    public enum Alignment { LowerCenter }
}

namespace ScottPlot.Plottable
{
    public interface IPlottable
    {
        IEnumerable<double> Xs();
        IEnumerable<double> Ys();
    }

    public class Crosshair : IPlottable
    {
        public double X { get; set; }
        public double Y { get; set; }
        IEnumerable<double> IPlottable.Xs() { return Enumerable.Empty<double>(); }
        IEnumerable<double> IPlottable.Ys() { return Enumerable.Empty<double>(); }
    }

    /// <summary>Evenly spaced values; keeps the array it is given.</summary>
    public class SignalPlot : IPlottable
    {
        public SignalPlot(double[] ys, double sampleRate, System.Drawing.Color lineColor, string label)
        {
            Values = ys;
            SampleRate = sampleRate;
            LineColor = lineColor;
            Label = label;
        }

        public double[] Values { get; }
        public double SampleRate { get; }
        public System.Drawing.Color LineColor { get; }
        public string Label { get; }
        public bool IsVisible { get; set; } = true;
        public double OffsetX { get; set; }

        IEnumerable<double> IPlottable.Xs()
        {
            return Values.Length == 0 || !IsVisible ? Enumerable.Empty<double>() : new[] { OffsetX, OffsetX + (Values.Length - 1) / SampleRate };
        }

        IEnumerable<double> IPlottable.Ys() { return IsVisible ? Values : Enumerable.Empty<double>(); }
    }

    public class ScatterPlot : IPlottable
    {
        public ScatterPlot(double[] xs, double[] ys)
        {
            PointsX = xs;
            PointsY = ys;
        }

        public double[] PointsX { get; }
        public double[] PointsY { get; }
        public System.Drawing.Color Color { get; set; }
        public float MarkerSize { get; set; }
        public MarkerShape MarkerShape { get; set; }
        IEnumerable<double> IPlottable.Xs() { return PointsX; }
        IEnumerable<double> IPlottable.Ys() { return PointsY; }
    }
}
