/*
 * Hosts the Windows BLE finder section of the finder UI, with one BleTreeItem built from the
 * WinBle options in the context settings. LoadData must run first: it stores the shared
 * FinderControl and the options, then builds the tree item. After that, start, stop and no-device
 * start requests are passed to every tree item in the list. Device append and remove events are
 * run on the control's UI thread before being passed on. Dispose tears the items down and empties
 * both the list and the panel.
 */
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Sensor.Connector.Role;
using Melvolin.Searcher.Finder;
using Melvolin.Searcher.Finder.Entity;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;
using Melvolin.Searcher.Wpf.Manager;
using Melvolin.Searcher.Wpf.Manager.Controls;
using Melvolin.Searcher.Wpf.Manager.Entity;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;

namespace Melvolin.Searcher.Wpf.Finder.FinderManager.WinBle
{
  /// <summary>
  /// WinBleGroup.xaml 的交互逻辑
  /// </summary>
  public partial class WinBleGroup : UserControl, LinkGroup
  {
    public FinderControl FinderControl { get; private set; }
    WinBleFino winBleFinderOption;

    /// <summary>
    /// Holds the tree items this group created, in the order they were added to ContentPanel; each
    /// call to LoadTree appends one.
    /// </summary>
    List<BleTreeItem> BleTreeItemList = new List<BleTreeItem>();
    public WinBleGroup()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Calling this more than once adds a further tree item, which registers a further engine with
    /// the FinderControl.
    /// </summary>
    public void LoadData(FinderControl finderControl, FinderControlOption finderControlOption)
    {
      this.FinderControl = finderControl;
      this.winBleFinderOption = finderControlOption.FinderContextOption.WinBleFino;
      LoadTree();
    }

    private void LoadTree()
    {
      var winBleTreeItem = new BleTreeItem(FinderControl);
      winBleTreeItem.LoadData(winBleFinderOption);
      BleTreeItemList.Add(winBleTreeItem);
      this.ContentPanel.Children.Add(winBleTreeItem);
    }

    /// <summary>
    /// Each item is disposed first, so it unregisters its engine and drops its event handlers, and
    /// is then taken out of the panel. The list is cleared only after the loop, so the indices stay
    /// stable while it runs.
    /// </summary>
    public void Dispose()
    {
      for (int i = 0; i < BleTreeItemList.Count; i++)
      {
        var item = BleTreeItemList[i];
        BleTreeItemList[i].Dispose();
        this.ContentPanel.Children.Remove(item);
      }
      BleTreeItemList.Clear();
    }

    /// <summary>
    /// Only devices whose connector is a WinBleConnector belong to this group; any other connector
    /// type is rejected.
    /// </summary>
    public bool FilterDevice(DeviceModel deviceModel)
    {
      return deviceModel.Connector is WinBleConnector;
    }

    /// <summary>
    /// Dispatcher.Invoke runs the loop on the UI thread that owns the tree items and blocks the
    /// caller until it is done, because WPF controls can only be changed from their owning thread.
    /// </summary>
    public void OnRemoveDevice(DeviceModel deviceModel)
    {
      this.Dispatcher.Invoke(() =>
      {
        for (int i = 0; i < BleTreeItemList.Count; i++)
        {
          var item = BleTreeItemList[i];
          item.OnRemoveDevice(deviceModel);
        }
      });
    }
    
    public void OnAppendDevice(DeviceModel deviceModel)
    {
      this.Dispatcher.Invoke(() =>
      {
        for (int i = 0; i < BleTreeItemList.Count; i++)
        {
          var item = BleTreeItemList[i];
          item.OnFindDevice(deviceModel);
        }
      });
    }

    public void FinderStart()
    {
      for (int i = 0; i < BleTreeItemList.Count; i++)
      {
        var item = BleTreeItemList[i];
        item.FinderStart();
      }
    }

    /// <summary>
    /// Each item decides for itself whether to start, based on whether its own list is empty.
    /// </summary>
    public void NoDeviceFinderStart()
    {
      for (int i = 0; i < BleTreeItemList.Count; i++)
      {
        var item = BleTreeItemList[i];
        item.NoDeviceFinderStart();
      }
    }

    public void FinderStop()
    {
      for (int i = 0; i < BleTreeItemList.Count; i++)
      {
        var item = BleTreeItemList[i];
        item.FinderStop();
      }
    }
  }
}
