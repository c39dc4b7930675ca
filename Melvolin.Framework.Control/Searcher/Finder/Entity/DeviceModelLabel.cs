/*
 * Wraps a DeviceModel with display labels, each a localized heading plus a value. The constructor
 * adds the labels in a fixed order: first the connection type, then the last connect time.
 * OpenDevice opens the device and then writes today's date under Finder/LastConnectTime, keyed by
 * device name. LoadLastConnectTime reads that value back when the next wrapper is constructed and
 * shows "--" if none has been stored.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.MelvolinConfig;
using Melvolin.Framework.Core.Sensor.Connector.Role;

namespace Melvolin.Searcher.Finder.Entity
{
    /// <summary>
    /// One display row: Name holds the localized heading and Text holds the value shown for it.
    /// </summary>
    public class DeviceModelLabel
    {
        public string Name { get; set; }

        public string Text { get; set; }
    }
    /// <summary>
    /// 存储了对DeviceModel简单的封装
    /// </summary>
    public class DeviceModelInfo
    {
        Lang ConnectType = new Lang() { ZHCN = "连接类型", EN = "Connect Type" };
        Lang LastConnectTime = new Lang() { ZHCN = "上次连接", EN = "Connect time" };

        public DeviceModel DeviceModel { get; private set; }

        public string DeviceName { get; private set; }

        public List<DeviceModelLabel> deviceLabels { get; private set; } = new List<DeviceModelLabel>();

        public DeviceModelInfo(DeviceModel deviceModel)
        {
            DeviceModel = deviceModel;

            // The name is copied once here, so the config key used later comes from the name the
            // device had when it was wrapped.
            DeviceName = deviceModel.DeviceName;
            LoadConnectType();
            LoadLastConnectTime();
        }

        private void LoadLastConnectTime()
        {
            // The key is the device name, so all devices that share a name share one stored date.
            string LastConnect = MelvolinConfigHelper.ReadToString("Finder", "LastConnectTime", DeviceModel.DeviceName, "--");
            deviceLabels.Add(new DeviceModelLabel() { Name = LastConnectTime.ToString(), Text = LastConnect });
        }

        /// <summary>
        /// 注意,DeviceModelInfo的实现会打开对应的设备,如果用户希望连接设备,则需要该方式,而不是DeviceModel的方式.
        /// </summary>
        public void OpenDevice()
        {
            DeviceModel.OpenDevice();
            // The date is written only after OpenDevice returns, so if opening throws, the
            // previous date stays.
            MelvolinConfigHelper.WriteString("Finder", "LastConnectTime", DeviceModel.DeviceName, DateTime.Now.ToString("yyyy/MM/dd"));
        }

        public void CloseDevice()
        {
            DeviceModel.CloseDevice();
        }

        public bool IsOpen()
        {
            return DeviceModel.IsOpen;
        }

        /// <summary>
        /// The checks are independent ifs. A connector type that matches none of them adds no
        /// label. A type that matches more than one check adds one label per match.
        /// </summary>
        private void LoadConnectType()
        {
            if (DeviceModel.Connector is SPConnector)
            {
                deviceLabels.Add(new DeviceModelLabel() { Name = ConnectType.ToString(), Text = "Serial port" });
            }
            if (DeviceModel.Connector is TcpClientConnector)
            {
                deviceLabels.Add(new DeviceModelLabel() { Name = ConnectType.ToString(), Text = "TCP" });
            }
            if (DeviceModel.Connector is TcpServerConnector)
            {
                deviceLabels.Add(new DeviceModelLabel() { Name = ConnectType.ToString(), Text = "TCP Server" });
            }
            if (DeviceModel.Connector is UdpConnector)
            {
                deviceLabels.Add(new DeviceModelLabel() { Name = ConnectType.ToString(), Text = "Udp" });
            }
            if (DeviceModel.Connector is WinBleConnector)
            {
                deviceLabels.Add(new DeviceModelLabel() { Name = ConnectType.ToString(), Text = "BLE" });
            }
        }
    }
}
