/*
 * Shows one UDP finder engine as a tree node with Start and Stop buttons and lists the devices it
 * finds as DeviceItem entries. LoadData configures the engine from the UDP options, registers it
 * with the shared FinderControl and subscribes to its start and stop events. Those events switch
 * which button is visible, on the UI thread. Starting a search clears the list first. Dispose
 * unregisters the engine, unsubscribes the handlers and clears the devices.
 */
using System.Windows;
using System.Windows.Controls;
using Melvolin.Searcher.Finder;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Management.Controls;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Searcher.Wpf.Manager.Controls
{
  /// <summary>
  /// UdpTreeItem.xaml 的交互逻辑
  /// </summary>
  public partial class UdpTreeItem : UserControl, LinkItem
  {
    private FinderControl finderControl { get; }
    public UdpFino option { get; private set; }
    public FinderEngine FinderEngine { get; } = new FinderEngine();
    public UdpTreeItem(FinderControl finderControl)
    {
      InitializeComponent();
      this.finderControl = finderControl;
    }

    /// <summary>
    /// The engine is loaded with the options before it is registered; the handlers are attached on
    /// each call, so a repeated LoadData attaches them again.
    /// </summary>
    public void LoadData(UdpFino option)
    {
      this.option = option;
      FinderEngine.LoadData(option);
      finderControl.AddFinderEngine(FinderEngine);
      FinderEngine.OnStart += FinderEngine_OnStart;
      FinderEngine.OnStop += FinderEngine_OnStop;
    }

    /// <summary>
    /// The dispatcher is used because engine events may come from a non-UI thread, and WPF controls
    /// can only be changed from their owning thread.
    /// </summary>
    private void FinderEngine_OnStop()
    {
      this.Dispatcher.Invoke(() =>
      {
        StartBtn.Visibility = Visibility.Visible;
        StopBtn.Visibility = Visibility.Hidden;
      });
    }

    private void FinderEngine_OnStart()
    {
      this.Dispatcher.Invoke(() =>
      {
        StartBtn.Visibility = Visibility.Hidden;
        StopBtn.Visibility = Visibility.Visible;
      });
    }

    private void StartBtn_Click(object sender, RoutedEventArgs e)
    {
      FinderStart();
    }

    private void StopBtn_Click(object sender, RoutedEventArgs e)
    {
      FinderStop();
    }

    public void FinderStart()
    {
      ClearDevices();
      FinderEngine.Start();
    }

    /// <summary>
    /// Starts only when RootContent is empty; once any entry is listed this call does nothing.
    /// </summary>
    public void NoDeviceFinderStart()
    {
      if (this.RootContent.Items.Count == 0)
      {
        FinderEngine.Start();
      }
    }

    public void FinderStop()
    {
      FinderEngine.Stop();
    }

    /// <summary>
    /// Each call adds a new entry; the same model reported twice is listed twice.
    /// </summary>
    public void OnFindDevice(DeviceModel deviceModel)
    {
      DeviceItem deviceItem = new DeviceItem(this, deviceModel);
      this.RootContent.Items.Add(deviceItem);
    }

    /// <summary>
    /// An entry matches when its deviceModel compares equal with == to the given model; entries
    /// that are not DeviceItem are skipped.
    /// </summary>
    public void OnRemoveDevice(DeviceModel deviceModel)
    {
      for (int i = 0; i < this.RootContent.Items.Count; i++)
      {
        object item = this.RootContent.Items[i];
        if (item is DeviceItem)
        {
          var deviceItem = item as DeviceItem;
          if (deviceItem.deviceModel == deviceModel)
          {
            this.RootContent.Items.Remove(item);
          }
        }
      }
    }

    #region Dispose
    public void Dispose()
    {
      finderControl.RemoveFinderEngine(FinderEngine);
      FinderEngine.OnStart -= FinderEngine_OnStart;
      FinderEngine.OnStop -= FinderEngine_OnStop;
      ClearDevices();
    }
    /// <summary>
    /// Each DeviceItem is disposed from the last index down, so the indices stay valid if disposal
    /// removes an entry.
    /// </summary>
    public void ClearDevices()
    {
      for (int i = this.RootContent.Items.Count - 1; i >= 0; i--)
      {
        object item = this.RootContent.Items[i];
        if (item is DeviceItem)
        {
          var deviceItem = item as DeviceItem;
          deviceItem.Dispose();
        }
      }
      // Emptying the tree afterwards leaves a count of zero, so a later NoDeviceFinderStart will
      // start the engine.
      this.RootContent.Items.Clear();
    }
    #endregion

  }
}
