/*
 * Groups playback devices in the finder view. LoadData keeps the FinderControl, hides the group
 * and adds a single PlaybackLinkItem. FilterDevice picks the devices that belong here. Append,
 * remove, start and stop calls are forwarded to every item in PlaybackLinkItems. The group stays
 * collapsed until a device is appended, and then stays visible, because removing a device does not
 * hide it again.
 */
using Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher;
using Melvolin.Searcher.Wpf.Manager;
using Melvolin.Searcher.Wpf.Manager.Entity;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Melvolin.Searcher.Wpf.Finder.Playback;

/// <summary>
/// PlaybackLinkGroup.xaml 的交互逻辑
/// </summary>
public partial class PlaybackLinkGroup : UserControl , Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces.LinkGroup
{
    /// <summary>
    /// 搜索控件
    /// </summary>
    public FinderControl FinderControl { get; private set; }

    /// <summary>
    /// 回放项列表
    /// </summary>
    private List<PlaybackLinkItem> PlaybackLinkItems = new List<PlaybackLinkItem>();

    public PlaybackLinkGroup()
    {
        this.InitializeComponent();
    }

    public void LoadData(FinderControl finderControl,FinderControlOption finderControlOption)
    {
        this.FinderControl = finderControl;
        // The group stays hidden until OnAppendDevice shows it, so an empty playback group takes
        // no space.
        this.Visibility = Visibility.Collapsed;
        this.LoadTree();
    }

    private void LoadTree()
    {
        var playbackItem = new PlaybackLinkItem(this.FinderControl);
        playbackItem.LoadData();
        this.PlaybackLinkItems.Add(playbackItem);
        this.ContentPanel.Children.Add(playbackItem);
    }

    /// <summary>
    /// Each item is disposed and removed from ContentPanel before the list is emptied. A later
    /// LoadData builds a fresh item.
    /// </summary>
    public void Dispose()
    {
        for (int i = 0; i < PlaybackLinkItems.Count; i++)
        {
            var playbackItem = PlaybackLinkItems[i];
            this.PlaybackLinkItems[i].Dispose();
            this.ContentPanel.Children.Remove(playbackItem);
        }
        this.PlaybackLinkItems.Clear();
    }

    public bool FilterDevice(DeviceModel deviceModel)
    {
        // Only devices flagged as playback devices belong to this group.
        return deviceModel.IsPlaybackDevice;
    }

    public void OnRemoveDevice(DeviceModel deviceModel)
    {
        // Dispatcher.Invoke runs the update on the control's UI thread and waits for it to finish,
        // so this can be called from any thread.
        this.Dispatcher.Invoke(() =>
        {
            for (int i = 0; i < PlaybackLinkItems.Count; i++)
            {
                var playbackItem = PlaybackLinkItems[i];
                playbackItem.OnRemoveDevice(deviceModel);
            }
        });
    }

    public void OnAppendDevice(DeviceModel deviceModel)
    {
        this.Dispatcher.Invoke(() =>
        {
            // Setting Visible on every append is what reveals the group after LoadData collapsed
            // it.
            this.Visibility = Visibility.Visible;
            for (int i = 0; i < PlaybackLinkItems.Count; i++)
            {
                 var playbackItem = PlaybackLinkItems[i];
                 playbackItem.OnFindDevice(deviceModel);
            }
        });
    }

    public void FinderStart()
    {
        for (int i = 0; i < PlaybackLinkItems.Count; i++)
        {
            var playbackItem = PlaybackLinkItems[i];
            playbackItem.FinderStart();
        }
    }

    public void NoDeviceFinderStart()
    {
        for (int i = 0; i < PlaybackLinkItems.Count; i++)
        {
            var playbackItem = PlaybackLinkItems[i];
            playbackItem.NoDeviceFinderStart();
        }
    }

    public void FinderStop()
    {
        for (int i = 0; i < PlaybackLinkItems.Count; i++)
        {
            var playbackItem = PlaybackLinkItems[i];
            playbackItem.FinderStop();
        }
    }
}
