/*
 * Collects a CAN baud rate and a hex CAN id, then builds a serial-port device and hands it to the
 * owning ConnectControl. LoadData must run first: it stores the ConnectControl and the CAN
 * settings, and fills the baud list from those settings. Clicking Open checks both inputs and
 * builds the connector from the port and baud chosen in ConnectControl.Option. It then passes the
 * device on through InvokeOnFindDevice. Close only asks the ConnectControl to cancel.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Sensor.Device.Constant;
using Melvolin.Searcher.Finder.Core.Base.SPCan.Entity;
using Melvolin.Searcher.Finder.Entity;
using Melvolin.Searcher.Wpf.Finder.SPort.Connect.Controls;
using Melvolin.Searcher.Wpf.Finder.Connect.Entity;
using System.Windows;
using System.Windows.Controls;
using System;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Searcher.Wpf.Finder.Windows;

namespace Melvolin.Searcher.Wpf.Finder.Controls;
/// <summary>
/// SpCanControl.xaml 的交互逻辑
/// </summary>
public partial class SpCanControl : UserControl
{
    ConnectControl? connectControl;
    private Melvolin.Searcher.Finder.Core.Base.SPCan.Entity.SPCanFino? option;

    public SpCanControl()
    {
        InitializeComponent();
    }

    private void OpenButton_Click(object sender, RoutedEventArgs e)
    {
        int baud = 0;
        // The baud text must parse as an int. Empty or non-numeric text such as "abc" shows the
        // message and stops before anything is built.
        if (CanBaudComboBox.Text == null || CanBaudComboBox.Text == "" || !int.TryParse(CanBaudComboBox.Text, out baud))
        {
            MessageBox.Show("Can波特率不可为空");
            return;
        }

        // The id text has its spaces trimmed, is upper-cased, and loses its 0X prefix, so "0x1A"
        // becomes "1A".
        string canIdHEX = ModbusIdTxtBox.Text;
        canIdHEX = canIdHEX.Trim(' ');
        canIdHEX = canIdHEX.ToUpperInvariant();
        canIdHEX = canIdHEX.Replace("0X", "");
        canIdHEX = canIdHEX.Replace("0x", "");
        short canId;
        try
        {
            // The id is parsed as hex into a 16-bit value, so "1A" gives 26. Text with other
            // characters, or longer than four hex digits, throws and is reported as an invalid id.
            canId = Int16.Parse(canIdHEX, System.Globalization.NumberStyles.HexNumber);

        }
        catch
        {
            MessageBox.Show("请输入有效canid");
            return;
        }

       #region "构建连接器"
        SerialPortConfig config = new SerialPortConfig();
        config.PortName = connectControl.Option.SelectedPortName;
        config.BaudRate = connectControl.Option.SelectedBaud;
        config.RtsEnable = false;
        config.DTREnable = false;
        SPConnector SPConnector = new SPConnector(config);
        // The device key is the port name followed by the hex id, so "COM3" and "1A" give
        // "COM31A".
        Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(connectControl.Option.SelectedPortName + canIdHEX, canIdHEX, option.DeviceOption);
        deviceModel.Connector = SPConnector;

        #endregion

        #region "构建设备"

        // The address is stored as the decimal form of the id, so "1A" is set as "26". The baud
        // text is kept as device data under InnerKeys.CanBaud.
        deviceModel.SetAddr(canId + "");
        deviceModel.SetDeviceData(InnerKeys.CanBaud, CanBaudComboBox.Text);
 
        #endregion

        connectControl.InvokeOnFindDevice(new DeviceModelInfo(deviceModel));
    }


    internal void LoadData(ConnectControl connectControl, ConnectControlOption option)
    {
        this.connectControl = connectControl;
        if (option.SPortFino is Melvolin.Searcher.Finder.Modular.MelvolinFinder.SPHWT905CANFino)
        {
            this.option = option.SPortFino as Melvolin.Searcher.Finder.Core.Base.SPCan.Entity.SPCanFino;
        }
        LoadCanBaud();
    }

    /// <summary>
    /// Rebuilds the baud choices from the CAN settings. With no settings stored, the list is left
    /// empty.
    /// </summary>
    private void LoadCanBaud()
    {
        CanBaudComboBox.Items.Clear();
        if (option == null)
        {
            return;
        }

        foreach (int baud in option.CanBauds)
        {
            CanBaudComboBox.Items.Add(baud.ToString());
        }
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        connectControl.InvokeCancel();
    }
}
