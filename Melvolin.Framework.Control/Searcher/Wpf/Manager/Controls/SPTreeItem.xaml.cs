/*
 * Shows one serial port as a tree node: its port name, a driver-name line and a baud-rate
 * selector, plus one finder engine configured from the serial-port options. LoadData registers the
 * engine with the shared FinderControl, subscribes to its start and stop events and fills the baud
 * list from the options. Found devices become DeviceItem entries, and the selector is set to the
 * device's configured baud. Changing the selection pushes the new baud to the first entry's
 * SPConnector. The add-device button places an inline ConnectControl in the tree, which removes
 * itself on success or cancel.
 */
using HandyControl.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Searcher.Finder;
using Melvolin.Searcher.Finder.Entity;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Searcher.Wpf.Finder;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Management.Controls;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;
using Melvolin.Searcher.Wpf.Finder.FinderManager.SP.Utils;
using Melvolin.Searcher.Wpf.Finder.SPort.Connect.Controls;
using Melvolin.Searcher.Wpf.Finder.Connect.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;

namespace Melvolin.Searcher.Wpf.Manager.Controls
{
  /// <summary>
  /// SPTreeItem.xaml 的交互逻辑
  /// </summary>
  public partial class SPTreeItem : UserControl, LinkItem
  {
    private FinderControl FinderControl { get; }

    public string PortName { get; }
    public SPortFino option { get; private set; }
    public FinderEngine FinderEngine { get; } = new FinderEngine();

    /// <summary>
    /// The Lang holds Chinese and English text; its ToString result is shown when the add-device
    /// button is used without a parsable baud.
    /// </summary>
    public Lang BaudErrorTips { get; private set; } = new Lang { ZHCN = "请选择波特率", EN = "Please select baud rate" };
    public SPTreeItem(FinderControl finderControl, string portName)
    {
      InitializeComponent();

      this.FinderControl = finderControl;
      this.PortName = portName;
      TitleText.Text = this.PortName;

      // The second line shows text that PortDriveNameUtils derives from the port name; the title
      // shows the port name itself.
      InfoText.Text = PortDriveNameUtils.GetPortDriveName(this.PortName);
    }

    /// <summary>
    /// The baud list is filled last, after the options are stored, because LoadBaudComboBox reads
    /// Bauds and DefaultBaudrate from the option field.
    /// </summary>
    public void LoadData(SPortFino option)
    {
      this.option = option;
      FinderEngine.LoadData(option);
      FinderControl.AddFinderEngine(FinderEngine);
      FinderEngine.OnStart += FinderEngine_OnStart;
      FinderEngine.OnStop += FinderEngine_OnStop;

      LoadBaudComboBox();
    }

    /// <summary>
    /// Bauds are added as strings, which is why the selection handlers cast SelectedItem to string.
    /// For example, Bauds [9600, 115200] gives the items "9600" and "115200", and the Text then
    /// shows the default baud.
    /// </summary>
    private void LoadBaudComboBox()
    {
      BaudComboBox.Items.Clear();
      for (int i = 0; i < option.Bauds.Count; i++)
      {
        int baud = option.Bauds[i];
        BaudComboBox.Items.Add(baud.ToString());
      }

      BaudComboBox.Text = option.DefaultBaudrate.ToString();
    }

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
    /// Every entry counts, including a pending ConnectControl, so an open add-device form also
    /// keeps the engine from starting.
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
    /// The connector is assumed to be an SPConnector, because its SerialPortConfig is read without
    /// a null check. The selector then shows the baud the device was actually found at.
    /// </summary>
    public void OnFindDevice(DeviceModel deviceModel)
    {
      SPConnector spConnector = deviceModel.Connector as SPConnector;
      BaudComboBox.Text = spConnector.SerialPortConfig.BaudRate.ToString();
      DeviceItem deviceItem = new DeviceItem(this, deviceModel);
      this.RootContent.Items.Add(deviceItem);
    }

    #region SPConnector
    /// <summary>
    /// Returns the connector of the first DeviceItem whose model uses an SPConnector, or null when
    /// there is none. Any exception while scanning is written to the debug output, and null is
    /// returned.
    /// </summary>
    private SPConnector GetSPConnector()
    {
      try
      {
        for (int i = 0; i < this.RootContent.Items.Count; i++)
        {
          object item = this.RootContent.Items[i];
          if (item is DeviceItem)
          {
            var deviceItem = item as DeviceItem;
            var deviceModel = deviceItem.deviceModel;
            if (deviceModel.Connector is SPConnector)
            {
              return deviceModel.Connector as SPConnector;
            }
          }
        }
      }
      catch (Exception ex)
      {
        Debug.WriteLine(ex);
      }
      return null;
    }
    #endregion

    /// <summary>
    /// An entry matches when its deviceModel compares equal with == to the given model; other
    /// entries such as a ConnectControl are skipped.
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
      this.FinderControl.RemoveFinderEngine(FinderEngine);
      FinderEngine.OnStart -= FinderEngine_OnStart;
      FinderEngine.OnStop -= FinderEngine_OnStop;
      ClearDevices();
    }
    /// <summary>
    /// Goes from the last index down, so the indices of entries not yet visited stay valid if
    /// disposing one removes it. Entries that are not DeviceItem are not touched.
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
    }
    #endregion

    /// <summary>
    /// A baud is applied only when a serial device is listed and the selected text parses as an
    /// integer; for example, choosing "115200" calls SetBaud(115200). GetSPConnector is called
    /// twice, so the list is scanned once for the check and once for the call.
    /// </summary>
    private void BaudComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        string baudString = (string)BaudComboBox.SelectedItem;
        if (GetSPConnector() != null && int.TryParse(baudString, out int baud))
        {
          GetSPConnector().SetBaud(baud);
        }
      }
      catch (Exception ex)
      {
        Debug.WriteLine(ex);
      }
    }

    /// <summary>
    /// With no selection, SelectedItem is null, TryParse fails and the error box is shown instead
    /// of a form.
    /// </summary>
    private void AddDeviceBtn_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        string strBaud = (string)BaudComboBox.SelectedItem;
        if (int.TryParse(strBaud, out int baud))
        {
          var connectControl = new ConnectControl();
          this.RootContent.Items.Add(connectControl);
          // Both handlers are attached before LoadData, so a result raised while the form loads
          // still removes it from the tree.
          connectControl.OnFindDevice += (DeviceModelInfo deviceModelInfo) =>
                      {
                        this.RootContent.Items.Remove(connectControl);
                      };
          connectControl.OnCancel += () =>
                      {
                        this.RootContent.Items.Remove(connectControl);
                      };
          connectControl.LoadData(new ConnectControlOption { SelectedPortName = this.PortName, SelectedBaud = baud, SPortFino = option });
        }
        else
        {
          HandyControl.Controls.MessageBox.Error(BaudErrorTips.ToString());
        }
      }
      catch (Exception ex)
      {
        Debug.WriteLine(ex);
      }
    }
  }
}
