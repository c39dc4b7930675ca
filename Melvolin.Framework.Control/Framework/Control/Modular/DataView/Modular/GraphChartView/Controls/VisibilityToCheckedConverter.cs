/*
 * Converts between Visibility and bool for bindings. Visible maps to true and anything else to
 * false; going back, true gives Visible and false gives Collapsed, so Hidden does not round-trip.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GraphChartView.Controls
{
    /// 可见性切换转换
    public class VisibilityToCheckedConverter : IValueConverter
    {
        /// 转换可见性
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (Visibility)value == Visibility.Visible;
        }
        ///  转换可见性背
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
