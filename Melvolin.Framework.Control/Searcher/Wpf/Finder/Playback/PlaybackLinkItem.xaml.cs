/*
 * Lists playback devices as DeviceItem entries in RootContent. OnFindDevice adds one entry per
 * device, and OnRemoveDevice drops entries whose device is the same instance. Starting a search or
 * disposing the item disposes every DeviceItem. LoadData, FinderStop, NoDeviceFinderStart and the
 * engine handlers do nothing.
 */
using Melvolin.Searcher.Wpf.Finder.FinderManager.Management.Controls;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Searcher.Wpf.Manager;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Searcher.Wpf.Finder.Playback;

/// <summary>
/// PlaybackLinkItem.xaml 的交互逻辑
/// </summary>
public partial class PlaybackLinkItem : UserControl , LinkItem
{

    /// <summary>
    /// 搜索控件
    /// </summary>
    private FinderControl finderControl { get; }

    public PlaybackLinkItem(FinderControl finderControl)
    {
        InitializeComponent(); 
        this.finderControl = finderControl;
    }

    public void LoadData()
    {

    }

    private void FinderEngine_OnStop()
    {

    }

    private void FinderEngine_OnStart()
    {

    }

    public void FinderStart()
    {
        // A new search first disposes the entries left from the previous one.
        this.ClearDevices();
    }

    public void NoDeviceFinderStart()
    {
        
    }
  

    public void FinderStop()
    {

    }

    public void OnFindDevice(DeviceModel deviceModel)
    {
        DeviceItem item = new DeviceItem(this,deviceModel);
        this.RootContent.Items.Add(item);
    }

    public void OnRemoveDevice(DeviceModel deviceModel)
    {
        for (int i = 0; i < this.RootContent.Items.Count; i++)
        {
            object obj = this.RootContent.Items[i];
            if (obj is DeviceItem)
            {
                DeviceItem deviceItem = obj as DeviceItem;
                // Entries are matched by object reference, not by device values.
                if (deviceItem.deviceModel == deviceModel)
                {
                    this.RootContent.Items.Remove(obj);
                }
            }
        }
    }

    public void Dispose()
    {
        this.ClearDevices();
    }

    public void ClearDevices()
    {
        // Only DeviceItem entries are disposed; any other entries in RootContent are left as they
        // are.
        for (int i = 0; i < this.RootContent.Items.Count; i++)
        {
            object obj = this.RootContent.Items[i];
            if (obj is DeviceItem)
            {
                DeviceItem deviceItem = obj as DeviceItem;
                deviceItem.Dispose();
            }
        }
    }

}
