/*
 * Keeps a persisted list of found serial-port devices and can rebuild and reopen them later.
 * AddDevice turns a device into a HistoryInfo, and Save stores it as one serialized entry in the
 * configuration under "HistoryDevice"/"deviceList", replacing any entry with the same DeviceId.
 * FindDevice reads every entry back on a background thread and recreates the device model and
 * connector. It keeps only devices whose port is present and which open without error, and hands
 * the result to OnFoundDevice. ForgetDevice empties the stored list.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Sensor.Connector.Entity;
using Melvolin.Framework.Core.Sensor.Connector.Role;
using Melvolin.Framework.Core.Utils;
using Melvolin.Searcher.Finder.Entity;

namespace Melvolin.Searcher.Finder
{
    public class HistoryDevice
    {
        private static HistoryDevice Instance;
        public delegate void FoundDeviceEvent(List<DeviceModel> deviceModels);
        public FoundDeviceEvent OnFoundDevice;

        public static HistoryDevice GetInstance()
        {
            // Creates the instance on first call; the private constructor keeps other code from
            // making more.
            if (Instance == null) Instance = new HistoryDevice();
            return Instance;
        }
        private HistoryDevice()
        {
        }

        /// <summary>
        /// 添加设备数据
        /// </summary>
        /// <param name="deviceModel"></param>
        public void AddDevice(DeviceModel deviceModel)
        {
            IConnectConfig config = deviceModel.Connector.GetConfig();
            // Only serial-port connectors are recorded; devices with any other config type are
            // ignored.
            if (config is SerialPortConfig)
            {
                HistoryInfo historyInfo = new HistoryInfo();
                historyInfo.DeviceId = deviceModel.DeviceId;
                historyInfo.DeviceName = deviceModel.DeviceName;
                historyInfo.Type = config.GetType();
                // The connector's config object is kept as Obj together with its Type, so
                // CreateConnector can later rebuild the same kind of connector from it.
                historyInfo.Obj = config;
                historyInfo.DeviceData = deviceModel.DeviceData;
                historyInfo.DeviceOption = deviceModel.DeviceOption;
                Save(historyInfo);
            }
        }
        private void Save(HistoryInfo historyInfo)
        {
            // Deserializes stored entries until one has the same DeviceId, removes that first
            // match and appends the new entry, so a re-saved device moves to the end. Example:
            // stored [A, B, C], saving a new B gives [A, C, B].
            List<byte[]> list = GetDataList();
            for (int i = 0; i < list.Count; i++)
            {
                byte[] item = list[i];
                var info = (HistoryInfo)BinarySerializeUtils.Deserialize(item);
                if (info.DeviceId == historyInfo.DeviceId)
                {
                    list.Remove(item);
                    break;
                }
            }
            byte[] data = BinarySerializeUtils.Serialize(historyInfo);
            list.Add(data);
            Melvolin.Framework.Core.Modular.MelvolinConfig.MelvolinConfigHelper.WriteObj("HistoryDevice", "deviceList", "deviceList", list);
        }

        private List<byte[]> GetDataList()
        {
            return Melvolin.Framework.Core.Modular.MelvolinConfig.MelvolinConfigHelper.ReadToObj("HistoryDevice", "deviceList", "deviceList", new List<byte[]>());
        }

        /// <summary>
        /// 遗忘设备
        /// </summary>
        public void ForgetDevice()
        {
            // Overwrites the stored list with an empty one, dropping every remembered device.
            Melvolin.Framework.Core.Modular.MelvolinConfig.MelvolinConfigHelper.WriteObj("HistoryDevice", "deviceList", "deviceList", new List<byte[]>());
        }

        private List<DeviceModel> GetDeviceModels()
        {
            List<DeviceModel> deviceModels = new List<DeviceModel>();
            // The try wraps the whole loop, so one exception ends the rebuild and returns only the
            // devices collected before it.
            try
            {
                List<HistoryInfo> historyInfos = GetHistoryInfos();
                for (int i = 0; i < historyInfos.Count; i++)
                {
                    HistoryInfo historyInfo = historyInfos[i];
                    DeviceOption deviceOption = historyInfo.DeviceOption;
                    DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(historyInfo.DeviceId, historyInfo.DeviceName, deviceOption);
                    deviceModel.Connector = CreateConnector(historyInfo);
                    Dictionary<string, string> hisData = historyInfo.DeviceData;
                    foreach (var item in hisData)
                    {
                        deviceModel.DeviceData.Add(item.Key, item.Value);
                    }
                    if (FilterDevice(deviceModel))
                    {
                        deviceModels.Add(deviceModel);
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                System.Diagnostics.Debug.WriteLine(e.StackTrace);
            }
            return deviceModels;
        }
        private bool FilterDevice(DeviceModel deviceModel)
        {
            // A serial device is kept only if its port name is among the ports present now, and
            // then OpenDevice must succeed too. Devices that pass have had OpenDevice called on
            // them, and nothing here undoes it.
            List<string> ports = new List<string>(SerialPort.GetPortNames());
            IConnectConfig config = deviceModel.Connector.GetConfig();
            if (config is SerialPortConfig)
            {
                SerialPortConfig serialPortConfig = config as SerialPortConfig;
                if (!ports.Contains(serialPortConfig.PortName)) return false;
            }
            try
            {
                deviceModel.OpenDevice();
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                return false;
            }
            return true;
        }
        private IConnector CreateConnector(HistoryInfo historyInfo)
        {
            IConnector connector = null;
            // Matches the stored type by full name against five config types; returns null when
            // none matches.
            if (historyInfo.Type.FullName == typeof(SerialPortConfig).FullName)
            {
                connector = new SPConnector((SerialPortConfig)historyInfo.Obj);
            }
            if (historyInfo.Type.FullName == typeof(TcpClientConfig).FullName)
            {
                connector = new TcpClientConnector((TcpClientConfig)historyInfo.Obj);
            }
            if (historyInfo.Type.FullName == typeof(TcpServerConfig).FullName)
            {
                connector = new TcpServerConnector((TcpServerConfig)historyInfo.Obj);
            }
            if (historyInfo.Type.FullName == typeof(UdpConfig).FullName)
            {
                connector = new UdpConnector((UdpConfig)historyInfo.Obj);
            }
            if (historyInfo.Type.FullName == typeof(WinBleConfig).FullName)
            {
                connector = new WinBleConnector((WinBleConfig)historyInfo.Obj);
            }
            return connector;
        }

        private List<HistoryInfo> GetHistoryInfos()
        {
            List<HistoryInfo> list = new List<HistoryInfo>();
            var dataList = GetDataList();
            for (int i = 0; i < dataList.Count; i++)
            {
                var data = dataList[i];
                // An entry that fails to deserialize throws out of this method to its caller.
                var historyinfo = (HistoryInfo)BinarySerializeUtils.Deserialize(data);
                list.Add(historyinfo);
            }
            return list;
        }


        /// <summary>
        /// 开启线程查找一次
        /// </summary>
        public void FindDevice()
        {
            // The list is built and OnFoundDevice is raised on this background thread after a 500
            // ms pause, so handlers run off the caller's thread.
            new Thread(new ThreadStart(() =>
            {
                var deviceModels = GetDeviceModels();
                Thread.Sleep(500);

                OnFoundDevice?.Invoke(deviceModels);

            })) { IsBackground = true }.Start();
        }
    }
}
