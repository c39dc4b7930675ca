/*
 * Swaps the application's look at run time. UpdateSkin treats the first two merged dictionaries of
 * the application resources as a skin slot and a theme slot. It empties each one and refills it
 * from HandyControl resources for the chosen SkinType, then has the main window reapply its
 * template so the new resources take effect.
 */
using System;
using System.Windows;
using HandyControl.Data;
using HandyControl.Tools;

namespace Melvolin.Searcher.Wpf
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 更新皮肤
        /// </summary>
        internal void UpdateSkin(SkinType skin)
        {
            // Index 0 must be the skin slot and index 1 the theme slot; with fewer than two merged
            // dictionaries these lookups throw.
            ResourceDictionary skinDictionary = Resources.MergedDictionaries[0];
            skinDictionary.MergedDictionaries.Clear();
            skinDictionary.MergedDictionaries.Add(ResourceHelper.GetSkin(skin));
            skinDictionary.MergedDictionaries.Add(ResourceHelper.GetSkin(typeof(HandyControl.Controls.Window).Assembly, "Themes", skin));

            ResourceDictionary themeDictionary = Resources.MergedDictionaries[1];
            themeDictionary.MergedDictionaries.Clear();
            themeDictionary.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/HandyControl;component/Themes/Theme.xaml")
            });
            themeDictionary.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/HandyControl;component/Themes/Theme.xaml")
            });

            // The null check lets this run before any main window exists.
            Current.MainWindow?.OnApplyTemplate();
        }
    }
}
