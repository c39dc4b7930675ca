/*
 * Broadcast receiver that renames a device after its connection details and refreshes the searcher
 * view's device list. onReceive reads DeviceId from the broadcast and looks the device up in
 * DeviceManager, first by id and then by current name. For a serial device it builds the name from
 * port, baud rate and, when present, address. It then stores that name on the device and asks
 * SearcherControlVM to re-render the list.
 */
using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Broadcast.Entity;
using Melvolin.Framework.Core.Modular.Broadcast.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Searcher.Wpf.Searcher.SearcherManager;

namespace Melvolin.Searcher.Searcher.SearcherManager
{
    /// <summary>
    /// 设备命名
    /// </summary>
    public class AutomaticNamingDeviceReceiver : IReceiver
    {
        public SearcherControlVM DeviceViewModel;
        public AutomaticNamingDeviceReceiver(SearcherControlVM DeviceViewModel)
        {
            this.DeviceViewModel = DeviceViewModel;
        }
        public void onReceive(string action, BroadcastParameter broadcastParameter)
        {
            string DeviceId = broadcastParameter.GetString("DeviceId");
            // A broadcast with a missing or empty DeviceId changes nothing.
            if (string.IsNullOrEmpty(DeviceId))
            {
            }
            else
            {
                // The configurators send the device's name, which stops being its id after the first rename.
                DeviceModel Device = DeviceManager.GetInstance().FindDeviceById(DeviceId) ?? DeviceManager.GetInstance().DeviceModels.FirstOrDefault(d => d.DeviceName == DeviceId);
                if (Device == null)
                {
                    // An id or name that matches no known device leaves both the name and the list
                    // untouched.
                    return;
                }
                string DeviceName = "";
                // Serial devices are recognised either by an SPConnector or, when there is no
                // connector, by the core connection's type.
                if (Device.Connector is SPConnector || (Device.Connector == null && Device.CoreConnect.GetConnectType() == ConnectType.SerialPort))
                {
                    // A device found by the 003 searchers has no connector, only its serial MelvolinCoreConnect.
                    SerialPortConfig config = Device.Connector == null ? Device.CoreConnect.Config.SerialPortConfig : (Device.Connector as SPConnector).SerialPortConfig;
                    // A device on COM3 at 9600 baud starts out named "COM3,9600".
                    DeviceName = $"{config.PortName},{config.BaudRate}";
                    if (!string.IsNullOrEmpty(Device.GetAddr()))
                    {
                        int hexAddr = 0;
                        // A numeric address is parsed as decimal and appended as hex at least two
                        // digits wide: "17" gives ",11", "255" gives ",FF" and "300" gives ",12C".
                        // A non-numeric address such as "A1" is appended unchanged.
                        if (int.TryParse(Device.GetAddr(), out hexAddr))
                        {
                            DeviceName += $",{hexAddr.ToString("X2")}";
                        }
                        else
                        {
                            DeviceName += $",{Device.GetAddr()}";
                        }
                    }
                }
                else if (Device.Connector is UdpConnector)
                {
                    UdpConnector connector = Device.Connector as UdpConnector;

                }
                Device.DeviceName = DeviceName;
                this.DeviceViewModel.RenderDeviceListBox();
            }

        }
    }
}
