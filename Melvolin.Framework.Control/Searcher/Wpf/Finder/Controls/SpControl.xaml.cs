/*
 * Builds a serial-port device for products that need no extra address, using the port and baud
 * from the owning ConnectControl. LoadData stores the ConnectControl and the SPortFino settings,
 * then runs the Open handler at once. The device is therefore built and handed on without waiting
 * for a click. Close asks the ConnectControl to cancel.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Sensor.Device.Constant;
using Melvolin.Searcher.Finder.Core.Base.SPCan.Entity;
using Melvolin.Searcher.Finder.Entity;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Searcher.Wpf.Finder.SPort.Connect.Controls;
using Melvolin.Searcher.Wpf.Finder.Connect.Entity;
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Searcher.Wpf.Finder.Controls;
/// <summary>
/// SpControl.xaml 的交互逻辑
/// </summary>
public partial class SpControl : UserControl
{
    ConnectControl? connectControl;
    private Melvolin.Searcher.Finder.Modular.SerialPort.Entity.SPortFino? option;

    public SpControl()
    {
        InitializeComponent();
    }

    private void OpenButton_Click(object sender, RoutedEventArgs e)
    {

        #region "构建连接器"
        SerialPortConfig config = new SerialPortConfig();
        config.PortName = connectControl.Option.SelectedPortName;
        config.BaudRate = connectControl.Option.SelectedBaud;
        config.RtsEnable = false;
        config.DTREnable = false;
        SPConnector SPConnector = new SPConnector(config);
        // The device key is the port name alone, and the product from SPortFino is passed as the
        // second argument.
        Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(connectControl.Option.SelectedPortName, connectControl.Option.SPortFino.Product, option.DeviceOption);
        deviceModel.Connector = SPConnector;

        #endregion

        connectControl.InvokeOnFindDevice(new DeviceModelInfo(deviceModel));
    }


    internal void LoadData(ConnectControl connectControl, ConnectControlOption option)
    {
        this.connectControl = connectControl;

        if (option.SPortFino != null)
        {
            this.option = option.SPortFino;
        }

        // Passes a null sender and null args; the handler uses neither of them.
        OpenButton_Click(null, null);
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        connectControl.InvokeCancel();
    }

}
