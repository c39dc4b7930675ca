/*
 * Switches the HandyControl skin at run time by rebuilding the application's first two merged
 * resource dictionaries in place, then asks the main window to apply its template again.
 */
using System;
using System.Windows;

namespace Melvolin.Framework.SensorOption
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        internal void UpdateSkin(HandyControl.Data.SkinType skin)
        {
            // Index 0 holds the skin and index 1 the theme, and both must already exist or the
            // indexer throws. Clearing before adding removes the old skin's entries from lookup.
            var skinDictionary = Resources.MergedDictionaries[0];
            skinDictionary.MergedDictionaries.Clear();
            skinDictionary.MergedDictionaries.Add(HandyControl.Tools.ResourceHelper.GetSkin(skin));
            skinDictionary.MergedDictionaries.Add(HandyControl.Tools.ResourceHelper.GetSkin(typeof(HandyControl.Controls.Window).Assembly, "Themes", skin));
            var themeDictionary = Resources.MergedDictionaries[1];
            themeDictionary.MergedDictionaries.Clear();
            themeDictionary.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("pack://application:,,,/HandyControl;component/Themes/Theme.xaml") });
            themeDictionary.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri($"pack://application:,,,/HandyControl;component/Themes/Theme.xaml") });
            Application.Current.MainWindow?.OnApplyTemplate();
        }
    }
}
