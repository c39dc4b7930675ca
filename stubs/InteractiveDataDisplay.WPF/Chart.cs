// Stand-in for InteractiveDataDisplay.WPF (Chart, LineGraph), which no registry serves: only the types and members
// this program calls. Nothing is drawn: Chart is a plain content control with its titles, and LineGraph keeps the
// points and look it is given.
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace InteractiveDataDisplay.WPF
{
    /// <summary>A chart: shows its content (the graphs) and keeps the bound titles.</summary>
    public class Chart : ContentControl
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(object), typeof(Chart));
        public static readonly DependencyProperty LeftTitleProperty = DependencyProperty.Register("LeftTitle", typeof(object), typeof(Chart));
        public static readonly DependencyProperty BottomTitleProperty = DependencyProperty.Register("BottomTitle", typeof(object), typeof(Chart));

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public object LeftTitle
        {
            get { return GetValue(LeftTitleProperty); }
            set { SetValue(LeftTitleProperty, value); }
        }

        public object BottomTitle
        {
            get { return GetValue(BottomTitleProperty); }
            set { SetValue(BottomTitleProperty, value); }
        }
    }

    /// <summary>A line through points; keeps a copy of the last values plotted.</summary>
    public class LineGraph : FrameworkElement
    {
        public double[] X { get; private set; } = new double[0];
        public double[] Y { get; private set; } = new double[0];
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; } = 1;
        public string Description { get; set; }

        public void Plot(IEnumerable x, IEnumerable y)
        {
            X = x.Cast<object>().Select(Convert.ToDouble).ToArray();
            Y = y.Cast<object>().Select(Convert.ToDouble).ToArray();
        }
    }
}
