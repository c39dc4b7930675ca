/*
 * Runs a BLE scan through the shared Bluetooth manager and blocks until the scan ends. Each device
 * reported with a name containing "WT" becomes a DeviceModel the first time its MAC is seen. That
 * model carries a BLE connection set to the device's MAC, and every found report, new or repeated,
 * is logged. Status and data events are only written to the search log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using wclCommon;

using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    /// <summary>
    /// Ble5 搜索器,此发现的设备，是未连接的设备
    /// </summary>
    public class Ble5Searcher : AbsSearcher
    {
        /// <summary>
        /// The helper returns one shared manager, so every Ble5Searcher subscribes to the same
        /// events and the same scan.
        /// </summary>
        private MelvolinBluetoothManager MelvolinBluetoothManager = MelvolinBluetoothManagerHelper.GetMelvolinBluetoothManager();
        // 已发现的设备
        private Dictionary<string , DeviceModel> FoundDeviceDict = new Dictionary<string , DeviceModel>();

        protected override void Start()
        {
            // Clearing lets devices from an earlier run be added again in the new result.
            this.FoundDeviceDict.Clear();

            // Handlers are attached before StartScan, so devices reported early in the scan are
            // not missed.
            MelvolinBluetoothManager.OnDeviceFound += MelvolinBluetoothManager_OnDeviceFound;
            MelvolinBluetoothManager.OnDeviceStatu += MelvolinBluetoothManager_OnDeviceStatu;
            MelvolinBluetoothManager.OnDeviceAcceptData += UBleCode_OnDeviceAcceptData;


            MelvolinBluetoothManager.StartScan();
            // Polls BolScaning every 100 ms. Start returns only once the scan stops, for example
            // through Stop.
            while (MelvolinBluetoothManager.BolScaning)
            {
                System.Threading.Thread.Sleep(100);
            }
        }
        private void UBleCode_OnDeviceAcceptData(string MacAddr, int mType, byte[] Datas)
        {
            InvokeSearchLog($"{MacAddr},{mType},{Datas}");
        }

        private void MelvolinBluetoothManager_OnDeviceStatu(string MacAddr, int mType, string sMsg)
        {
            InvokeSearchLog($"{MacAddr},{mType},{sMsg}");
        }

        private void MelvolinBluetoothManager_OnDeviceFound(string MacAddr, string sName, int dType, int mType)
        {
            //  sName 搜索到的名字,每个模块可能不一样，现在尚无法一一列举

            if (sName != null && sName.Contains("WT"))
            {
                // Keyed by MAC, so repeated reports of one device add it once but are still logged
                // below.
                if (!this.FoundDeviceDict.ContainsKey(MacAddr))
                {
                    MelvolinCoreConnect coreConnect = new MelvolinCoreConnect();
                    coreConnect.SetConnectType(ConnectType.BLE);
                    coreConnect.Config.BleConfig.MacAddr = MacAddr; // 记得这里配置 mac 地址,方便 open() 绑定连接到对应模块
                    // The display name joins the BLE name and MAC. Example: sName "WT1" and
                    // MacAddr "M" give "WT1(M)".
                    DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(sName + "(" + MacAddr + ")", SearcherOption);
                    // 这些是需要连接后,才能得到的属性
                    deviceModel.SetDeviceData("BleName", sName);
                    deviceModel.CoreConnect = coreConnect;

                    this.FoundDeviceDict.Add(MacAddr, deviceModel);
                    this.ResultList.Add(deviceModel);
                }
                InvokeSearchLog($"{MacAddr},{sName},{dType},{mType}");

            }
        }



        /// <summary>
        /// StopScan ends the scan, which lets the wait loop in Start return.
        /// </summary>
        public override void Stop()
        {
            MelvolinBluetoothManager.StopScan();
            SPSearcherAdapter.StopSearchDevice(); // 默认关闭
        }
        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

    }
}
