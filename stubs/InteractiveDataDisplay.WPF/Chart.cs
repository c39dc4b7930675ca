// Stand-in for InteractiveDataDisplay.WPF (Chart, LineGraph), which no registry serves: only the types and members
// this program calls. Nothing is drawn: Chart is a plain content control with its titles, and LineGraph a plain
// element that takes the look and the points it is given.
using System.Collections;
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

    /// <summary>A line through points: nothing is drawn.</summary>
    public class LineGraph : FrameworkElement
    {
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; } = 1;
        public string Description { get; set; }

        public void Plot(IEnumerable x, IEnumerable y) { }
    }
}
