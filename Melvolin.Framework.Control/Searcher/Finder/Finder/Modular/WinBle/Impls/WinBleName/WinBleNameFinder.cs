/*
 * Finds Bluetooth LE devices through the manager returned by WinBlueFactory.GetInstance, turning
 * each advertised name that contains "WT" into a device model with a WinBleConnector. OnStart
 * clears the found set, subscribes the handler and starts the scan. It then blocks, polling
 * BolScaning every 100 ms until scanning ends; OnStop ends it by calling StopScan. IsOpen mirrors
 * the same flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvolin.Bluetooth.WinBlue.Interface;
using Melvolin.Bluetooth.WinBlue.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Sensor.Connector.Entity;
using Melvolin.Framework.Core.Sensor.Connector.Role;
using Melvolin.Searcher.Finder.Finder.Modular.WinBle.Impls.WinBleName.Entity;
using Melvolin.Searcher.Finder.Roles;

namespace Melvolin.Searcher.Finder.Finder.Modular.WinBle.Impls.WinBleName
{
    /// <summary>
    /// Wit蓝牙产品搜索仪
    /// </summary>
    class WinBleNameFinder : WinBleFinder<WinBleNameFino>
    {
        IWinBlueManager MelvolinBluetoothManager = WinBlueFactory.GetInstance();

        /// <summary>
        /// Keyed by MAC, so each address gets one device model per search however many times it
        /// advertises.
        /// </summary>
        Dictionary<string, DeviceModel> FoundDeviceDict = new Dictionary<string, DeviceModel>();
        protected override void OnStart()
        {
            FoundDeviceDict.Clear();
            MelvolinBluetoothManager.OnDeviceFound += MelvolinBluetoothManager_OnDeviceFound;
            MelvolinBluetoothManager.StartScan();
            while (MelvolinBluetoothManager.BolScaning)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        private void MelvolinBluetoothManager_OnDeviceFound(string mac, string deviceName)
        {
            // Null names are skipped. The match is a case-sensitive substring test, so "WT"
            // anywhere in the name is accepted.
            if (deviceName != null && deviceName.Contains("WT"))
            {
                if (FoundDeviceDict.ContainsKey(mac) == false)
                {
                    var config = new WinBleConfig();
                    config.Mac = mac;
                    config.DeviceName = deviceName;
                    var bleConnector = new WinBleConnector(config);
                    // The MAC is the model key and the display name is the name followed by the
                    // MAC in brackets, e.g. name WT1 at MAC m shows as WT1(m); the bare name is
                    // also kept under "BleName".
                    var dm = DeviceModelFactory.CreateDeviceModel(mac, deviceName + "(" + mac + ")", option.DeviceOption);
                    dm.SetDeviceData("BleName", deviceName);
                    dm.Connector = bleConnector;
                    FoundDeviceDict.Add(mac, dm);
                    InvokeOnFoundDevice(dm);
                }
                // Logged on every sighting, including repeats that are not reported again.
                InvokeSearchLog(deviceName + "(" + mac + ")");
            }
        }

        public override void OnStop()
        {
            MelvolinBluetoothManager.StopScan();
        }

        /// <summary>
        /// 是否搜索
        /// </summary>
        /// <returns></returns>
        public override bool IsOpen()
        {
            return MelvolinBluetoothManager.BolScaning;
        }
    }
}
