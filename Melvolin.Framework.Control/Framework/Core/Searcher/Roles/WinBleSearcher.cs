/*
 * Finds Bluetooth LE devices through the shared manager from WinBlueFactory. Start clears earlier
 * results, subscribes to found-device events, starts a scan and then blocks, checking BolScaning
 * every 100 ms until the scan ends. Each device whose name contains "WT" is added once per MAC
 * address, with a WinBleConnector built from that MAC and name. Stop and IsSearching pass straight
 * through to the manager's scan state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melvolin.Bluetooth.WinBlue.Interface;
using Melvolin.Bluetooth.WinBlue.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Searcher.Utils;
using Melvolin.Framework.Core.Sensor.Connector.Entity;
using Melvolin.Framework.Core.Sensor.Connector.Role;

#pragma warning disable CS1591
#pragma warning disable CS4014

namespace Melvolin.Framework.Core.Searcher.Roles
{
    public class WinBleSearcher : ISearcher
    {
        private IWinBlueManager MelvolinBluetoothManager = WinBlueFactory.GetInstance();
        private Dictionary<string, DeviceModel> FoundDeviceDict = new Dictionary<string, DeviceModel>();

        protected override void Start()
        {
            FoundDeviceDict.Clear();
            MelvolinBluetoothManager.OnDeviceFound += MelvolinBluetoothManager_OnDeviceFound;
            MelvolinBluetoothManager.StartScan();

            while (MelvolinBluetoothManager.BolScaning)
            {
                Thread.Sleep(100);
            }
        }

        private void MelvolinBluetoothManager_OnDeviceFound(string mac, string deviceName)
        {
            // Devices with no name, or a name without "WT", are ignored.
            if (deviceName != null && deviceName.Contains("WT"))
            {
                // FoundDeviceDict keeps a device seen several times during one scan from being
                // added twice.
                if (!FoundDeviceDict.ContainsKey(mac))
                {
                    WinBleConfig winBleConfig = new WinBleConfig()
                    {
                        Mac = mac,
                        DeviceName = deviceName,
                    };
                    WinBleConnector winBleConnector = new WinBleConnector(winBleConfig);
                    DeviceModel deviceModel = CreateDeviceUtils.CreateDeviceModel(deviceName + "(" + mac + ")", this.SearcherOption);
                    deviceModel.SetDeviceData("BleName", deviceName);
                    deviceModel.Connector = winBleConnector;
                    FoundDeviceDict.Add(mac, deviceModel);
                    this.ResultList.Add(deviceModel);
                }
                // Every sighting is logged, including repeats of a device already added.
                this.InvokeSearchLog(deviceName + "(" + mac + ")");
            }
        }

        public override void Stop()
        {
            MelvolinBluetoothManager.StopScan();
        }


        public override bool IsSearching()
        {
            return MelvolinBluetoothManager.BolScaning;
        }
    }
}
