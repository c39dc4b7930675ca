/*
 * Collects a hex Modbus id and builds a serial-port device for it, on the port and baud chosen in
 * the owning ConnectControl. LoadData must run first: it stores the ConnectControl and keeps the
 * settings only when they are SPModbusFino. Open parses the id, builds the connector and device,
 * and hands the device on through InvokeOnFindDevice. Close asks the ConnectControl to cancel.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Searcher.Finder.Core.Base.SPCan.Entity;
using Melvolin.Searcher.Finder.Core.Base.SPModbus.Entity;
using Melvolin.Searcher.Finder.Entity;
using Melvolin.Searcher.Wpf.Finder.SPort.Connect.Controls;
using Melvolin.Searcher.Wpf.Finder.Connect.Entity;
using System.Windows;
using System.Windows.Controls;
using System;

namespace Melvolin.Searcher.Wpf.Finder.Controls;
/// <summary>
/// SpModubsControl.xaml 的交互逻辑
/// </summary>
public partial class SpModubsControl : UserControl
{
    ConnectControl? connectControl;
    private SPModbusFino? option;

    public SpModubsControl()
    {
        InitializeComponent();
    }

    private void OpenButton_Click(object sender, RoutedEventArgs e)
    {

        // This is the same clean-up as for the CAN id: spaces trimmed, upper-cased, 0X removed, so
        // " 0x0F " becomes "0F".
        string modbusIdHEX = ModbusIdTxtBox.Text;
        modbusIdHEX = modbusIdHEX.Trim(' ');
        modbusIdHEX = modbusIdHEX.ToUpperInvariant();
        modbusIdHEX = modbusIdHEX.Replace("0X", "");
        modbusIdHEX = modbusIdHEX.Replace("0x","");
        short modbusId;
        try
        {
            // Hex parse to a 16-bit value. "0F" gives 15, and "FFFF" gives -1 because hex parsing
            // fills the sign bit. Bad or too-long text is reported and nothing is built.
            modbusId = Int16.Parse(modbusIdHEX, System.Globalization.NumberStyles.HexNumber);

        }
        catch
        {
            MessageBox.Show("请输入有效modbusid");
            return;
        }

        #region "构建连接器"
        SerialPortConfig config = new SerialPortConfig();
        config.PortName = connectControl.Option.SelectedPortName;
        config.BaudRate = connectControl.Option.SelectedBaud;
        config.RtsEnable = false;
        config.DTREnable = false;
        SPConnector SPConnector = new SPConnector(config);
        // The key is the port name plus the hex id, and the address is set as the decimal id. For
        // example, "COM2" and "0F" give the key "COM20F" and the address "15".
        Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(connectControl.Option.SelectedPortName + modbusIdHEX, modbusIdHEX, option.DeviceOption);
        deviceModel.SetAddr(modbusId + "");
        deviceModel.Connector = SPConnector;
        #endregion

        connectControl.InvokeOnFindDevice(new DeviceModelInfo(deviceModel));
    }


    internal void LoadData(ConnectControl connectControl, ConnectControlOption option)
    {
        this.connectControl = connectControl;
        if (option.SPortFino is Melvolin.Searcher.Finder.Core.Base.SPModbus.Entity.SPModbusFino)
        {
            this.option = option.SPortFino as Melvolin.Searcher.Finder.Core.Base.SPModbus.Entity.SPModbusFino;
        }
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        connectControl.InvokeCancel();
    }
}
