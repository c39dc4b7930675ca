// Stand-in for HandyControl (a WPF UI kit that no registry serves): only the types and members this
// program calls, doing the plain WPF equivalent.
using System.Windows;
using System.Windows.Markup;
using HandyControl.Data;

[assembly: XmlnsDefinition("https://handyorg.github.io/handycontrol", "HandyControl.Controls")]

namespace HandyControl.Controls
{
    /// <summary>Message box: shows the standard WPF message box.</summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(MessageBoxInfo info)
        {
            return System.Windows.MessageBox.Show(info.Message ?? "", info.Caption ?? "", info.Button);
        }

        public static MessageBoxResult Error(string messageBoxText)
        {
            return System.Windows.MessageBox.Show(messageBoxText, "", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    public class Window : System.Windows.Window { }

    /// <summary>A stack panel that keeps Spacing between its children.</summary>
    public class UniformSpacingPanel : System.Windows.Controls.StackPanel
    {
        public static readonly DependencyProperty SpacingProperty = DependencyProperty.Register(
            "Spacing", typeof(double), typeof(UniformSpacingPanel), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public double Spacing
        {
            get { return (double)GetValue(SpacingProperty); }
            set { SetValue(SpacingProperty, value); }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            bool horizontal = Orientation == System.Windows.Controls.Orientation.Horizontal;
            foreach (UIElement child in Children)
            {
                if (child is FrameworkElement element)
                {
                    element.Margin = horizontal ? new Thickness(0, 0, Spacing, 0) : new Thickness(0, 0, 0, Spacing);
                }
            }
            return base.MeasureOverride(constraint);
        }
    }

    public class SimpleStackPanel : System.Windows.Controls.StackPanel { }

    public class Divider : System.Windows.Controls.ContentControl { }

    public class LoadingCircle : System.Windows.Controls.ProgressBar
    {
        public LoadingCircle()
        {
            IsIndeterminate = true;
        }
    }

    public class TextBox : System.Windows.Controls.TextBox { }
}

namespace HandyControl.Data
{
    public class MessageBoxInfo
    {
        public string Message { get; set; }
        public string Caption { get; set; }
        public MessageBoxButton Button { get; set; } = MessageBoxButton.OK;
        public string IconBrushKey { get; set; }
        public string IconKey { get; set; }
    }

    public enum SkinType
    {
        Default = 0,
        Dark = 1,
        Violet = 2
    }
}

namespace HandyControl.Tools
{
    using System;
    using System.Reflection;

    public static class ResourceHelper
    {
        /// <summary>The colour set of a skin.</summary>
        public static ResourceDictionary GetSkin(SkinType skin)
        {
            return GetSkin(typeof(ResourceHelper).Assembly, "Themes", skin);
        }

        /// <summary>The skin dictionary Skin{skin}.xaml under themePath in the given assembly.</summary>
        public static ResourceDictionary GetSkin(Assembly assembly, string themePath, SkinType skin)
        {
            return new ResourceDictionary
            {
                Source = new Uri($"pack://application:,,,/{assembly.GetName().Name};component/{themePath}/Skin{skin}.xaml")
            };
        }
    }
}

// Namespaces the code imports without using any of their types; a namespace with no type is not emitted.
namespace HandyControl.Tools.Extension { internal static class NamespaceMarker { } }
namespace HandyControl.Themes { internal static class NamespaceMarker { } }
namespace HandyControl.Expression.Media { internal static class NamespaceMarker { } }
