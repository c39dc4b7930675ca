/*
 * Hosts the serial-port connection form chosen by the type of Option.SPortFino, and routes that
 * form's result. A child form calls InvokeOnFindDevice with the built device, which is registered
 * with DeviceManager, recorded in HistoryDevice and opened. Success raises OnFindDevice, and a
 * failed open raises OnCancel. InvokeCancel raises OnCancel directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Searcher.Wpf.Finder.Connect.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Searcher.Finder.Entity;
using Melvolin.Searcher.Wpf.Finder.Controls;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Searcher.Wpf.Finder.Windows;
using Melvolin.Searcher.Finder.Core.Base.SPModbus.Entity;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;

namespace Melvolin.Searcher.Wpf.Finder.SPort.Connect.Controls;

/// <summary>
/// ConnectControl.xaml 的交互逻辑
/// </summary>
public partial class ConnectControl : UserControl
{
    public ConnectControlOption Option { get; private set; } = new ();

    DeviceManager DeviceManager = DeviceManager.GetInstance();
    Melvolin.Searcher.Finder.HistoryDevice HistoryDevice = Melvolin.Searcher.Finder.HistoryDevice.GetInstance();

    public delegate void OnFindDeviceEvent(Melvolin.Searcher.Finder.Entity.DeviceModelInfo info);

    public OnFindDeviceEvent? OnFindDevice;

    public delegate void OnCancelEvent();

    public OnCancelEvent? OnCancel;

    public ConnectControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Modbus settings get SpModubsControl, CAN settings get SpCanControl, and any other non-null
    /// settings get SpControl. Null settings add nothing. Each call adds a child without removing
    /// earlier ones.
    /// </summary>
    public void LoadData(ConnectControlOption option)
    {
        this.Option = option;
        if (Option.SPortFino is SPModbusFino)
        {
            var spModubsControl = new Melvolin.Searcher.Wpf.Finder.Controls.SpModubsControl();
            spModubsControl.LoadData(this, Option);
            this.RootGrid.Children.Add(spModubsControl);
        }
        else if (Option.SPortFino is Melvolin.Searcher.Finder.Core.Base.SPCan.Entity.SPCanFino)
        {
            var spCanControl = new Melvolin.Searcher.Wpf.Finder.Controls.SpCanControl();
            spCanControl.LoadData(this, Option);
            this.RootGrid.Children.Add(spCanControl);
        }
        else if (Option.SPortFino != null)
        {
            var spControl = new Melvolin.Searcher.Wpf.Finder.Controls.SpControl();
            spControl.LoadData(this, Option);
            this.RootGrid.Children.Add(spControl);
        }
    }



    #region "外部调用"
    public void InvokeOnFindDevice(DeviceModelInfo info)
    {
        // The device is appended before it is opened, so it stays registered with DeviceManager
        // even when opening fails.
        DeviceManager.AppendDevice(info.DeviceModel);
        try
        {
            // History failures are only written to debug output and do not stop the device from
            // being opened.
            HistoryDevice.AddDevice(info.DeviceModel);
        }
        catch(Exception ex)
        {
            System.Diagnostics.Debug.WriteLine(ex);
        }
        try
        {
            // OnFindDevice is raised only if OpenDevice returns normally. Any exception shows its
            // message and is turned into a cancel.
            DeviceManager.OpenDevice(info.DeviceModel);
            OnFindDevice?.Invoke(info);
        }catch(Exception exx)
        {
            MessageBox.Show(exx.Message);
            OnCancel?.Invoke();
        }

    }

    public void InvokeCancel()
    {
        OnCancel?.Invoke();
    }
    #endregion

}
