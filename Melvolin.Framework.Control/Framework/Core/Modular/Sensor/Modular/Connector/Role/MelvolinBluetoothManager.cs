/*
 * Finds Bluetooth LE devices and manages GATT connections to them with the wclBluetooth library,
 * and keeps one DeviceInfo record per device in a concurrent dictionary keyed by the address as 12
 * hex digits. Discovery callbacks add or refresh these records and report each device through
 * OnDeviceFound. Connect only works for a key already found this way: it creates or reuses a GATT
 * client. Client_OnConnect then reads services, picks a data service, reads its characteristics,
 * picks a notify characteristic, subscribes and writes the CCCD, reporting each outcome through
 * OnDeviceStatu. After that, incoming notifications go out through OnDeviceAcceptData and iWrite
 * sends bytes using the indices those setup steps stored.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using wclBluetooth;
using wclCommunication;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role
{
    /// <summary>
    /// 蓝牙管理器
    /// </summary>
    public class MelvolinBluetoothManager
    {
        /// <summary>
        /// The library's Bluetooth manager; created and opened in Init, and set to null by Exit,
        /// after which GetRadio and the scan methods can no longer reach a radio through it.
        /// </summary>
        private wclBluetoothManager Manager;

        /// <summary>
        /// 设备搜到回调
        /// </summary>
        /// <param name="macAddr">设备唯一Key</param>
        /// <param name="sName">设备显示名称</param>
        /// <param name="dType">设备类型 1:传统蓝牙(Classic) 2:低功耗蓝牙(Ble) 3:二者都有(Mixed) 4:未知(Unknown)</param>
        /// <param name="mType">类型 -1:没有找到设备 0开始搜索 1:找到设备 2:搜索完成</param>
        public delegate void OnDeviceFoundHalder(string macAddr, string sName, int dType, int mType);
        /// <summary>
        /// 设备搜到事件
        /// </summary>
        public event OnDeviceFoundHalder OnDeviceFound;

        /// <summary>
        /// 设备连接 断开 状态 事件
        /// </summary>
        /// <param name="macAddr">设备Key</param>
        /// <param name="mType">10:连接成功 11：连接失败 20:断开连接</param>
        /// <param name="sMsg"></param>
        public delegate void OnDeviceStatuHalder(string macAddr, int mType, string sMsg);
        /// <summary>
        /// 设备连接 断开 状态 事件
        /// </summary>
        public event OnDeviceStatuHalder OnDeviceStatu;

        /// <summary>
        /// 设备接收到数据 事件的 Delegate
        /// </summary>
        /// <param name="macAddr">设备Key</param>
        /// <param name="mType"></param>
        /// <param name="datas"></param>
        public delegate void OnDeviceAcceptDataHalder(string macAddr, int mType, byte[] datas);
        /// <summary>
        /// 设备接收到数据 事件
        /// </summary>
        public event OnDeviceAcceptDataHalder OnDeviceAcceptData;

        /// <summary>
        /// 是否正在搜索中
        /// </summary>
        public bool BolScaning { get; private set; } = false;

        /// <summary>
        /// 设备信息字典
        /// </summary>
        private ConcurrentDictionary<string, DeviceInfo> DeviceKeyArr = new ConcurrentDictionary<string, DeviceInfo>();

        /// <summary>
        /// Opens the manager immediately; the success flag and message from Init are discarded, so
        /// a caller cannot tell from here whether opening failed.
        /// </summary>
        public MelvolinBluetoothManager()
        {
            string sMsg;
            Init(out sMsg);
        }
        /// <summary>
        /// 退出
        /// </summary>
        public void Exit()
        {
            // Returning early when Manager is already null lets Exit run more than once, for
            // example explicitly and again from the finalizer.
            if (Manager == null) return;
            // Keys are copied to an array first so the loop works on a fixed snapshot while
            // entries are read by key.
            string[] keyArr = DeviceKeyArr.Keys.ToArray();
            for (int i = 0; i < keyArr.Length; i++)
            {
                if (DeviceKeyArr[keyArr[i]].Client != null)
                {
                    DeviceKeyArr[keyArr[i]].Client.Disconnect();
                    DeviceKeyArr[keyArr[i]].Client = null;
                }

            }
            // Clients are disconnected before the manager is closed, and each Client is set to
            // null so a later Connect builds a fresh one.
            Manager.Close();
            Manager = null;
        }

        /// <summary>
        /// Finalizer that runs Exit, so clients are disconnected and the manager closed even when
        /// Exit was never called.
        /// </summary>
        ~MelvolinBluetoothManager()
        {
            Exit();
        }


        /// <summary>
        /// 初始化蓝牙管理器
        /// </summary>
        /// <param name="sMsg"></param>
        /// <returns></returns>
        bool Init(out string sMsg)
        {
            bool bSuccess = true;
            sMsg = "";
            // A new manager is created on every Init call and assigned before Open, so Manager is
            // non-null even if Open throws.
            Manager = new wclBluetoothManager();

            try
            {
                // Pairing callbacks answer automatically: numeric comparison is always confirmed
                // and fixed passkey and PIN values are supplied, so pairing needs no user input.
                Manager.OnNumericComparison += Manager_OnNumericComparison;
                Manager.OnPasskeyRequest += Manager_OnPasskeyRequest;
                Manager.OnPinRequest += Manager_OnPinRequest;

                // Discovery handlers are attached before Open is called.
                Manager.OnDeviceFound += Manager_OnDeviceFound;
                Manager.OnDiscoveringCompleted += Manager_OnDiscoveringCompleted;
                Manager.OnDiscoveringStarted += Manager_OnDiscoveringStarted;



                Manager.Open();
            }
            catch (Exception ex)
            {
                bSuccess = false;
                // On failure the exception text is returned through sMsg and the method returns
                // false.
                sMsg = ex.Message;
            }
            return bSuccess;
        }

        private void Manager_OnNumericComparison(object Sender, wclBluetoothRadio Radio, long Address, uint Number, out bool Confirm)
        {
            // Every numeric comparison request is accepted without checking Number.
            Confirm = true;
        }
        private void Manager_OnPasskeyRequest(object Sender, wclBluetoothRadio Radio, long Address, out uint Passkey)
        {
            // Every passkey request gets this same fixed value, whatever the device or radio.
            Passkey = 123456;
        }
        /// <summary>
        /// 蓝牙配对请求默认密码
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="Radio"></param>
        /// <param name="Address"></param>
        /// <param name="Pin"></param>
        private void Manager_OnPinRequest(object Sender, wclBluetoothRadio Radio, long Address, out string Pin)
        {
            // Every PIN request gets this same fixed value, whatever the device or radio.
            Pin = "0000";
        }

        /// <summary>
        /// 搜索到蓝牙设备
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="Radio"></param>
        /// <param name="Address"></param>
        private void Manager_OnDeviceFound(object Sender, wclBluetoothRadio Radio, long Address)
        {
            // The default is overwritten by GetRemoteDeviceType; a device whose type lookup
            // returns a nonzero error is skipped entirely.
            wclBluetoothDeviceType deviceType = wclBluetoothDeviceType.dtMixed;
            int iError = Radio.GetRemoteDeviceType(Address, out deviceType);

            // The key is the address as 12 upper-case hex digits, e.g. 0x1A7DDA7113 becomes
            // "001A7DDA7113"; DeviceInfo parses it back to the same long, and the client handlers
            // build keys the same way.
            string macAddrKey = Address.ToString("X12");
            if (iError == 0)
            {

                DeviceInfo deviceInfo = new DeviceInfo(macAddrKey);
                // Maps the library type to the numeric dType documented on OnDeviceFoundHalder:
                // Classic 1, BLE 2, Mixed 3, anything else 4.
                switch (deviceType)
                {
                    case wclBluetoothDeviceType.dtClassic:
                        {
                            deviceInfo.dType = 1;//传统蓝牙
                        }; break;
                    case wclBluetoothDeviceType.dtBle:
                        {
                            deviceInfo.dType = 2;//低功耗蓝牙
                        }; break;
                    case wclBluetoothDeviceType.dtMixed:
                        {
                            deviceInfo.dType = 3;//二者都有
                        }; break;

                    default:
                        {
                            deviceInfo.dType = 4;//未知
                        }; break;
                }

                // Every branch of the switch sets dType to 1–4, so this holds for every device
                // whose type lookup succeeded.
                if (deviceInfo.dType > 0)
                {
                    deviceInfo.Radio = Radio;
                    // A rediscovered device keeps its existing record with its client, connection
                    // state and service lists; only dType and Radio are refreshed.
                    if (!DeviceKeyArr.ContainsKey(macAddrKey))
                    {
                        DeviceKeyArr.TryAdd(macAddrKey, deviceInfo);
                    }
                    else
                    {
                        DeviceKeyArr[macAddrKey].dType = deviceInfo.dType;
                        DeviceKeyArr[macAddrKey].Radio = deviceInfo.Radio;
                    }
                    // The name lookup and the event happen on every discovery callback, including
                    // repeats for a device already in the dictionary.
                    InvokeDeviceFound(macAddrKey);
                }
            }

        }

        /// <summary>
        /// 执行设备投寄
        /// </summary>
        /// <param name="sKey"></param>
        public void InvokeDeviceFound(string sKey)
        {
            // The key must already be in DeviceKeyArr; the ConcurrentDictionary indexer throws
            // KeyNotFoundException otherwise.
            long address = DeviceKeyArr[sKey].Address;

            string name;
            // The remote name is looked up on each call rather than cached first; the result is
            // stored in sName either way.
            int iError = DeviceKeyArr[sKey].Radio.GetRemoteName(address, out name);
             // On a nonzero error the stored name becomes the code as 8 hex digits, e.g. error 255
             // gives "Error: 0x000000FF", and that text is what listeners receive.
             DeviceKeyArr[sKey].sName = iError != 0 ? "Error: 0x" + iError.ToString("X8") : name;
                
            if (OnDeviceFound != null)
            {
                // mType 1 marks a found device, matching the codes listed on OnDeviceFoundHalder.
                OnDeviceFound(sKey, DeviceKeyArr[sKey].sName, DeviceKeyArr[sKey].dType, 1);
            }
        }
        /// <summary>
        /// 查找蓝牙设备
        /// </summary>
        /// <returns></returns>
        public bool StartScan()
        {
            bool bSuccess = false;
            // Before any new scan, every device already cached is replayed to listeners with mType
            // 1, so a new listener sees earlier results at once.
            string[] keys = DeviceKeyArr.Keys.ToArray();
            foreach (var key in keys)
            {
                if (OnDeviceFound != null)
                {
                    OnDeviceFound(key, DeviceKeyArr[key].sName, DeviceKeyArr[key].dType, 1);
                }
            }

            // A scan already running is treated as success and no second discovery is started; the
            // cached devices were still replayed above.
            if (BolScaning)
            {
                return true;
            }

            // Only the first available radio is used; with none, StartScan returns false and
            // BolScaning stays unchanged.
            wclBluetoothRadio Radio = GetRadio();
            if (Radio != null)
            {
                int iError = 0;
                // Discovery is limited to BLE devices; BolScaning is set only when Discover
                // returns 0.
                iError = Radio.Discover(60, wclBluetoothDiscoverKind.dkBle);
                if (iError == 0)
                {
                    BolScaning = true;
                    bSuccess = true;
                }
            }


            return bSuccess;
        }
        /// <summary>
        /// 终止搜索
        /// </summary>
        /// <returns></returns>
        public bool StopScan()
        {
            bool bSuccess = false;

            // Uses the same first-available radio as StartScan; with no radio, the result is false
            // and BolScaning is left as is.
            wclBluetoothRadio Radio = GetRadio();
            if (Radio != null)
            {
                bSuccess = (Radio.Terminate() == 0);
                
                // BolScaning is cleared whenever a radio exists, even if Terminate returned an
                // error and the method reports false.
                BolScaning = false;
            }
            return bSuccess;

        }
        /// <summary>
        /// 开始搜索
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="Radio"></param>
        private void Manager_OnDiscoveringStarted(object Sender, wclBluetoothRadio Radio)
        {
            // BolScaning is set here only while OnDeviceFound has a subscriber; StartScan sets it
            // anyway on a successful Discover.
            if (OnDeviceFound != null)
            {
                BolScaning = true;
                // mType 0 with an empty key marks the start of a scan rather than a device.
                OnDeviceFound("", "开始搜索", 0, 0);
            }
        }

        /// <summary>
        /// 搜索完成
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="Radio"></param>
        /// <param name="Error"></param>
        private void Manager_OnDiscoveringCompleted(object Sender, wclBluetoothRadio Radio, int Error)
        {
            // The count covers every device ever cached, not just this scan, so -1 ("no device
            // found") is sent only while the dictionary is still empty.
            if (DeviceKeyArr.Count == 0)
            {
                if (OnDeviceFound != null)
                {
                    OnDeviceFound("", "没有找到设备", 0, -1);
                }
            }
            else
            {
                if (OnDeviceFound != null)
                {
                    OnDeviceFound("", "搜索完成", 0, 2);
                }
            }
            // Cleared on completion regardless of subscribers or the Error value, so StartScan can
            // begin a new discovery afterwards.
            BolScaning = false;
        }

        /// <summary>
        /// 获取设备信号强度
        /// </summary>
        /// <param name="macAddr"></param>
        /// <returns></returns>
        public string GetRssi(string macAddr)
        {
            // Returns null for an unknown key; otherwise the RSSI as a signed decimal string, e.g.
            // "-67".
            if (!DeviceKeyArr.ContainsKey(macAddr))
            {
                return null;
            }
            sbyte iValue;
            DeviceKeyArr[macAddr].Radio.GetRemoteRssi(DeviceKeyArr[macAddr].Address, out iValue);
            return iValue.ToString();
        }

        /// <summary>
        /// Returns the numeric address parsed from the key, or 0 when the key is not cached.
        /// </summary>
        public long GetAddress(string sKey)
        {
            if (DeviceKeyArr.ContainsKey(sKey))
            {
                return DeviceKeyArr[sKey].Address;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// 获取可用蓝牙适配器
        /// </summary>
        /// <returns></returns>
        public wclBluetoothRadio GetRadio()
        {
            // Returns the first radio the manager reports as available, in index order, or null;
            // this needs Manager non-null, i.e. Exit not yet called.
            for (int i = 0; i < Manager.Count; i++)
            {
                if (Manager[i].Available)
                {
                    return Manager[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 连接 并 初始化服务
        /// </summary>
        /// <param name="macAddr"></param>
        /// <returns></returns>
        public wclGattClient Connect(string macAddr)
        {
            // Only devices already found by discovery can be connected; an unknown key returns
            // null at once.
            if (DeviceKeyArr.ContainsKey(macAddr))
            {
                try
                {
                    if (DeviceKeyArr[macAddr].Client != null)
                    {
                        // An existing client that is connected or still connecting is disconnected
                        // before connecting again.
                        if (DeviceKeyArr[macAddr].Client.State == wclClientState.csConnected || DeviceKeyArr[macAddr].Client.State == wclClientState.csConnecting)
                        {
                            DeviceKeyArr[macAddr].Client.Disconnect();
                        }
                    }
                    int iError;
                    if (DeviceKeyArr[macAddr].bConnectStatu == 0 || DeviceKeyArr[macAddr].Client == null)//如果还没地址或地址发生变化
                    {
                        // A new client gets the notification, connect and disconnect handlers;
                        // reusing a client avoids attaching them a second time.
                        wclGattClient gattClient = new wclGattClient();
                        gattClient.Address = DeviceKeyArr[macAddr].Address;
                        gattClient.OnCharacteristicChanged += Client_OnCharacteristicChanged;
                        gattClient.OnConnect += Client_OnConnect;
                        gattClient.OnDisconnect += Client_OnDisconnect;
                        DeviceKeyArr[macAddr].Client = gattClient;
                    }
                    // The client connects through the radio that last reported the device during
                    // discovery.
                    iError = DeviceKeyArr[macAddr].Client.Connect(DeviceKeyArr[macAddr].Radio);
                    // bConnectStatu becomes 1 on success and 2 on failure; GetService and the
                    // other setup helpers refuse to run unless it is 1.
                    DeviceKeyArr[macAddr].bConnectStatu = (byte)(iError == 0 ? 1 : 2);
                    if (iError == 0)
                    {
                        // A zero return only means the connect call succeeded; whether service
                        // discovery and subscription finished is reported later through
                        // OnDeviceStatu with code 10 or 11.
                        return DeviceKeyArr[macAddr].Client;
                    }
                }
                catch (Exception)
                {
                    return null;
                }

            }

            return null;
        }

        private void Client_OnConnect(object Sender, int Error)
        {
            // The sender's address is formatted the same way as the dictionary keys, so it indexes
            // DeviceKeyArr directly.
            string macAddr = ((wclGattClient)Sender).Address.ToString("X12");
            // Each setup step below runs only if the previous one succeeded, and any failure
            // reports code 11 with a message naming the step that failed.
            if (Error != 0)
            {
                if (OnDeviceStatu != null)
                {
                    OnDeviceStatu(macAddr, 11, "连接失败！");
                }
            }
            else
            {
                // Service reading is retried for up to 5000 ms; it needs bConnectStatu already set
                // to 1 by Connect.
                if (!GetService(macAddr, 5000))
                {
                    if (OnDeviceStatu != null)
                    {
                        OnDeviceStatu(macAddr, 11, "连接失败，无法获取服务！");
                    }
                }
                else
                {
                    // serviceDataIndex stays -1 when no service with a 128-bit UUID was found,
                    // since only such services are chosen as the data service.
                    if (DeviceKeyArr[macAddr].serviceDataIndex == -1)
                    {
                        if (OnDeviceStatu != null)
                        {
                            OnDeviceStatu(macAddr, 11, "连接失败，无法获取数据服务！");
                        }
                    }
                    else
                    {
                        // Characteristics are read from the chosen data service, and this sets
                        // PropertiesReadDataIndex and PropertiesWirteDataIndex.
                        if (!GetProperties(macAddr, DeviceKeyArr[macAddr].serviceDataIndex))
                        {
                            if (OnDeviceStatu != null)
                            {
                                OnDeviceStatu(macAddr, 11, "连接失败，无法获取特征服务！");
                            }

                        }
                        else
                        {
                            // -1 here means no characteristic in the data service is notifiable
                            // without being writable.
                            if (DeviceKeyArr[macAddr].PropertiesReadDataIndex == -1)
                            {
                                if (OnDeviceStatu != null)
                                {
                                    OnDeviceStatu(macAddr, 11, "连接失败，无法获取数据特征！");
                                }
                            }
                            else
                            {

                                // Subscribing and the CCCD write both use the characteristic at
                                // PropertiesReadDataIndex, and the CCCD write follows the
                                // subscribe call.
                                if (!Subscribe(macAddr))
                                {
                                    if (OnDeviceStatu != null)
                                    {
                                        OnDeviceStatu(macAddr, 11, "连接失败，无法设备订阅服务！");
                                    }
                                }
                                else
                                {
                                    if (!bWriteSubsc(macAddr))
                                    {
                                        if (OnDeviceStatu != null)
                                        {
                                            OnDeviceStatu(macAddr, 11, "连接失败，无法写入CCCD订阅服务！");
                                        }
                                    }
                                    else
                                    {
                                        if (OnDeviceStatu != null)
                                        {
                                            // Code 10 is sent only after all six steps succeeded.
                                            OnDeviceStatu(macAddr, 10, "连接成功！");
                                        }
                                    }

                                }
                            }

                        }

                    }

                }


            }

        }
        private void Client_OnDisconnect(object Sender, int Reason)
        {
            // Reports code 20 for any disconnect; bConnectStatu is not changed here, only in
            // Connect and Disconnect.
            string macAddr = ((wclGattClient)Sender).Address.ToString("X12");

            if (OnDeviceStatu != null)
            {
                OnDeviceStatu(macAddr, 20, "连接已断开");
            }
        }

        /// <summary>
        /// 收到消息
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="Handle"></param>
        /// <param name="Value"></param>
        private void Client_OnCharacteristicChanged(object Sender, ushort Handle, byte[] Value)
        {


            // Notifications are forwarded only while OnDeviceAcceptData has a subscriber; Handle
            // is not checked, so a change on any subscribed characteristic is passed on.
            string macAddr = "";
            if (OnDeviceAcceptData != null)
            {

                long address = ((wclGattClient)Sender).Address;
                // An address of 0 leaves macAddr empty, which drops the notification in the check
                // below.
                if (address != 0)
                {
                        macAddr= address.ToString("X12");
                }
                if (Value != null && macAddr != string.Empty && Value.Length>0)
                {
                    // Data always goes out with mType 10; null or empty payloads are never
                    // forwarded.
                    OnDeviceAcceptData(macAddr, 10, Value);
                }

            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <param name="macAddr">如果为空则断开全部</param>
        public bool Disconnect(string macAddr)
        {

            bool bSuccess = false;
            string[] keys;
            // An empty string selects every cached device; any other value is looked up as a
            // single key.
            if (macAddr == "")
            {
                keys = DeviceKeyArr.Keys.ToArray();
            }
            else
            {
                keys = new string[] { macAddr };
            }
            foreach (var key in keys)
            {
                if (DeviceKeyArr.ContainsKey(key))
                {
                    // Only a record with status 1 and a client is disconnected; every other cached
                    // key counts as success.
                    if (DeviceKeyArr[key].bConnectStatu == 1 && DeviceKeyArr[key].Client != null)
                    {
                        // CCCD clearing and unsubscribing come first because both helpers return
                        // early unless bConnectStatu is still 1; the status moves to 2 only
                        // afterwards.
                        bWriteUnsubsc(key);//停止写cccd
                        bUnsubscribe(key);//解除订阅
                        // The result reflects only the last cached key processed; e.g. key A
                        // failing then key B not connected returns true, and keys not in the
                        // dictionary leave the result unchanged.
                        bSuccess = (DeviceKeyArr[key].Client.Disconnect() == 0);
                        DeviceKeyArr[key].bConnectStatu = 2;//断开连接中
                    }
                    else
                    {
                        bSuccess = true;
                    }

                }

            }
            return bSuccess;
        }



        /// <summary>
        /// 获取服务
        /// </summary>
        /// <param name="macAddr"></param>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        private bool GetService(string macAddr, int OutTime)
        {
            bool bSuccess = false;
            // Requires a cached record with a client and bConnectStatu 1; otherwise false without
            // reading anything.
            if (!DeviceKeyArr.ContainsKey(macAddr)) return bSuccess;
            if (DeviceKeyArr[macAddr].Client == null || DeviceKeyArr[macAddr].bConnectStatu != 1) return bSuccess;
            wclGattService[] fServiceArr = null;
            DateTime deadline;//超时时间
            // With OutTime 5000 and a start time T, reading is retried until a call returns 0 or T
            // + 5000 ms has passed.
            deadline = DateTime.Now.AddMilliseconds(OutTime);
            // The loop retries immediately with no pause between attempts.
            while (deadline > DateTime.Now)
            {
                // OpFlag(0) returns goNone, so no read-source flag is requested.
                if (DeviceKeyArr[macAddr].Client.ReadServices(OpFlag(0), out fServiceArr) == 0)
                {
                    break;
                }
            }
            // When no attempt produced an array, the existing service list is kept and the count
            // check below decides the result.
            if (fServiceArr != null)
            {
                DeviceKeyArr[macAddr].serviceArr.Clear();
                if (DeviceKeyArr.ContainsKey(macAddr))
                {
                    foreach (wclGattService service in fServiceArr)
                    {
                        wclGattService fService = service;


                        string sUUID;
                        // 16-bit UUIDs become 4 hex digits, e.g. 0x180F gives "180F"; 128-bit
                        // UUIDs use the Guid's default hyphenated form.
                        if (fService.Uuid.IsShortUuid)
                        {
                            ushort Uuid = fService.Uuid.ShortUuid;
                            sUUID = Uuid.ToString("X4");
                        }
                        else
                        {
                            Guid Uuid = fService.Uuid.LongUuid;
                            sUUID = Uuid.ToString();
                        }
                        Console.WriteLine("UUID={0}", sUUID);
                        DeviceKeyArr[macAddr].serviceArr.Add(new serviceInfo(sUUID,
                            fService.Uuid.IsShortUuid,
                            fService.Handle, fService));

                        // The data service is the last 128-bit-UUID service in read order; e.g.
                        // services [short, short, long, long] give serviceDataIndex 3.
                        if (!fService.Uuid.IsShortUuid)
                        {
                            DeviceKeyArr[macAddr].serviceDataIndex = DeviceKeyArr[macAddr].serviceArr.Count - 1;
                        }

                    }

                }
            }
            // Success means at least one service is stored, even if none had a 128-bit UUID;
            // Client_OnConnect checks serviceDataIndex separately.
            bSuccess = (DeviceKeyArr[macAddr].serviceArr.Count > 0);
            return bSuccess;
        }

        /// <summary>
        /// 获取特征
        /// </summary>
        /// <param name="macAddr"></param>
        /// <param name="serviceIndex"></param>
        /// <returns></returns>
        private bool GetProperties(string macAddr, int serviceIndex)
        {
            bool bSuccess = false;


            if (!DeviceKeyArr.ContainsKey(macAddr)) return bSuccess;
            // Same preconditions as GetService: a client must exist and bConnectStatu must be 1.
            if (DeviceKeyArr[macAddr].Client == null || DeviceKeyArr[macAddr].bConnectStatu != 1) return bSuccess;
            wclGattCharacteristic[] fCharacteristics;
            try
            {
                // serviceIndex selects the service to read; an out-of-range index throws and is
                // caught, returning false.
                wclGattService fService = DeviceKeyArr[macAddr].serviceArr[serviceIndex].FService;
                if (DeviceKeyArr[macAddr].Client.ReadCharacteristics(fService, OpFlag(0), out fCharacteristics) != 0)
                {
                    return bSuccess;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Fails only when nothing was read and no characteristics are cached from an earlier
            // call.
            if (fCharacteristics == null && DeviceKeyArr[macAddr].FCharacteristics.Count == 0)
            {
                return bSuccess;
            }

            if (fCharacteristics != null)
            {
                // A fresh read replaces the device-wide lists and the data service's list, so
                // repeated connects do not accumulate duplicates.
                DeviceKeyArr[macAddr].properties.Clear();
                DeviceKeyArr[macAddr].FCharacteristics.Clear();
                // Logs the device key, the data service index and how many characteristics are
                // about to be cleared.
                Console.WriteLine("{0}清除propertiesArr:{1},{2}", macAddr, DeviceKeyArr[macAddr].serviceDataIndex, DeviceKeyArr[macAddr].serviceArr[DeviceKeyArr[macAddr].serviceDataIndex].propertiesArr.Count);
                DeviceKeyArr[macAddr].serviceArr[DeviceKeyArr[macAddr].serviceDataIndex].propertiesArr.Clear();
                foreach (wclGattCharacteristic characteristic in fCharacteristics)
                {
                    wclGattCharacteristic fCharacteristic = characteristic;
                    Properties properties = new Properties();
                    try
                    {
                        // The UUID string uses the same 4-hex-digit or Guid format as the
                        // services.
                        properties.UUID = fCharacteristic.Uuid.IsShortUuid ? fCharacteristic.Uuid.ShortUuid.ToString("X4") : fCharacteristic.Uuid.LongUuid.ToString();
                        properties.IsShortUUID = fCharacteristic.Uuid.IsShortUuid;
                        properties.ServiceHandle = fCharacteristic.ServiceHandle;
                        properties.uHandle = fCharacteristic.Handle;
                        properties.uHandleValue = fCharacteristic.ValueHandle;
                        properties.iSRadioBroadcast = fCharacteristic.IsBroadcastable;
                        properties.bAllowRead = fCharacteristic.IsReadable;
                        properties.bAllowWrite = fCharacteristic.IsWritable;
                        properties.bNoResponseWrite = fCharacteristic.IsWritableWithoutResponse;
                        properties.bAutographWrite = fCharacteristic.IsSignedWritable;
                        properties.IsNotifiable = fCharacteristic.IsNotifiable;
                        properties.IsIndicatable = fCharacteristic.IsIndicatable;
                        properties.bExtendedProperties = fCharacteristic.HasExtendedProperties;
                        properties.Characteristic = fCharacteristic;
                        DeviceKeyArr[macAddr].FCharacteristics.Add(fCharacteristic);

                        DeviceKeyArr[macAddr].serviceArr[DeviceKeyArr[macAddr].serviceDataIndex].propertiesArr.Add(properties);
                        DeviceKeyArr[macAddr].properties.Add(properties);
                        // The read index is the last characteristic that notifies but is not
                        // writable, and the write index the last writable one that does not
                        // notify; e.g. [write-only, notify-only, write+notify] gives write 0, read
                        // 1, and the third sets neither.
                        if (!properties.bAllowWrite && properties.IsNotifiable)
                        {
                            DeviceKeyArr[macAddr].PropertiesReadDataIndex = DeviceKeyArr[macAddr].serviceArr[DeviceKeyArr[macAddr].serviceDataIndex].propertiesArr.Count - 1;
                        }
                        if (properties.bAllowWrite && !properties.IsNotifiable)
                        {
                            DeviceKeyArr[macAddr].PropertiesWirteDataIndex = DeviceKeyArr[macAddr].serviceArr[DeviceKeyArr[macAddr].serviceDataIndex].propertiesArr.Count - 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("propertiesArr:" + ex.Message);
                    }

                }
                // Success needs at least one characteristic stored in the data service's list.
                bSuccess = (DeviceKeyArr[macAddr].serviceArr[DeviceKeyArr[macAddr].serviceDataIndex].propertiesArr.Count > 0);
                Console.WriteLine("{0}添加propertiesArr:{1},{2}", macAddr, DeviceKeyArr[macAddr].serviceDataIndex, DeviceKeyArr[macAddr].serviceArr[DeviceKeyArr[macAddr].serviceDataIndex].propertiesArr.Count);
            }
            else
            {
                // When the read returned null but a cache exists, the data service's list is
                // refilled from the cached properties list if it is empty, and the call counts as
                // success.
                if (DeviceKeyArr[macAddr].serviceArr[DeviceKeyArr[macAddr].serviceDataIndex].propertiesArr.Count == 0)
                {
                    for (int i = 0; i < DeviceKeyArr[macAddr].properties.Count; i++)
                    {
                        DeviceKeyArr[macAddr].serviceArr[DeviceKeyArr[macAddr].serviceDataIndex].propertiesArr.Add(DeviceKeyArr[macAddr].properties[i]);
                    }
                }
                bSuccess = true;
            }
            return bSuccess;
        }

        /// <summary>
        /// 写入数据
        /// </summary>
        /// <param name="macAddr"></param>
        /// <param name="datas"></param>
        /// <returns></returns>
        public int iWrite(string macAddr, byte[] datas)
        {
            // Returns 0 when a write succeeded and -1 otherwise, including unknown or unconnected
            // devices.
            int iSuccess = -1;

            if (!DeviceKeyArr.ContainsKey(macAddr)) return iSuccess;
            if (DeviceKeyArr[macAddr].Client == null || DeviceKeyArr[macAddr].bConnectStatu != 1) return iSuccess;

            try
            {
                int iWriteIndex = DeviceKeyArr[macAddr].PropertiesWirteDataIndex;
                // With a write characteristic chosen by GetProperties, only that one is written
                // to.
                if (iWriteIndex >= 0)
                {
                    wclGattCharacteristic writeCharacteristic = DeviceKeyArr[macAddr].serviceArr[DeviceKeyArr[macAddr].serviceDataIndex].propertiesArr[iWriteIndex].Characteristic;
                    // Protection(0) returns plNone, so the write asks for no authentication or
                    // encryption.
                    if (DeviceKeyArr[macAddr].Client.WriteCharacteristicValue(writeCharacteristic, datas, Protection(0)) == 0)
                    {
                        iSuccess = 0;
                    }
                }
                else
                foreach (wclGattCharacteristic fCharacteristic in DeviceKeyArr[macAddr].FCharacteristics)
                {
                    // Without a chosen write characteristic, each cached characteristic is tried
                    // in read order until one accepts the data, and the loop stops there.
                    if (DeviceKeyArr[macAddr].Client.WriteCharacteristicValue(fCharacteristic, datas, Protection(0)) == 0)
                    {
                        iSuccess = 0; break;
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("写入失败：" + ex.Message);
            }

            return iSuccess;
        }

        /// <summary>
        /// 获取描述
        /// </summary>
        /// <param name="macAddr"></param>
        /// <param name="serviceIndex"></param>
        /// <param name="sPropertiesIndex"></param>
        /// <returns></returns>
        private bool GetDescribe(string macAddr, int serviceIndex, int sPropertiesIndex)

        {
            bool bSuccess = false;


            if (!DeviceKeyArr.ContainsKey(macAddr)) return bSuccess;
            // Requires a connected client (status 1); serviceIndex and sPropertiesIndex must be
            // valid list indices, as they are not range-checked and no exception is caught.
            if (DeviceKeyArr[macAddr].Client == null || DeviceKeyArr[macAddr].bConnectStatu != 1) return bSuccess;

            // The old descriptor list is cleared first, so a failed read leaves it empty.
            DeviceKeyArr[macAddr].serviceArr[serviceIndex].propertiesArr[sPropertiesIndex].DescribeArr.Clear();

            wclGattDescriptor[] descriptors;
            wclGattCharacteristic characteristic = DeviceKeyArr[macAddr].serviceArr[serviceIndex].propertiesArr[sPropertiesIndex].Characteristic;
            // A nonzero result or a null array returns false.
            if (DeviceKeyArr[macAddr].Client.ReadDescriptors(characteristic, OpFlag(0), out descriptors) != 0)
            {
                return bSuccess;
            }
            if (descriptors == null)
            {
                return bSuccess;
            }

            foreach (wclGattDescriptor descriptor in descriptors)
            {
                wclGattDescriptor fDescriptor = descriptor;
                DescribeInfo describe = new DescribeInfo();

                describe.UUID = fDescriptor.Uuid.IsShortUuid ? fDescriptor.Uuid.ShortUuid.ToString("X4") : fDescriptor.Uuid.LongUuid.ToString();
                describe.IsShortUUID = fDescriptor.Uuid.IsShortUuid;
                describe.ServiceHandle = fDescriptor.ServiceHandle;
                describe.CharacteristicHandle = fDescriptor.CharacteristicHandle;
                describe.uHandle = fDescriptor.Handle;
                // Each library descriptor type is mapped to a display string; any type not listed
                // becomes the custom-descriptor label.
                switch (fDescriptor.DescriptorType)
                {
                    case wclGattDescriptorType.dtCharacteristicExtendedProperties:
                        {
                            describe.DescriptorType = "特征值扩展属性";
                        }; break;
                    case wclGattDescriptorType.dtCharacteristicUserDescription:
                        {
                            describe.DescriptorType = "特征值用户描述";
                        }; break;
                    case wclGattDescriptorType.dtClientCharacteristicConfiguration:
                        {
                            describe.DescriptorType = "dtClient特征配置";
                        }; break;
                    case wclGattDescriptorType.dtServerCharacteristicConfiguration:
                        {
                            describe.DescriptorType = "服务器特征配置";
                        }; break;
                    case wclGattDescriptorType.dtCharacteristicFormat:
                        {
                            describe.DescriptorType = "特征格式";
                        }; break;
                    case wclGattDescriptorType.dtCharacteristicAggregateFormat:
                        {
                            describe.DescriptorType = "特征集合格式";
                        }; break;
                    default:
                        {
                            describe.DescriptorType = "自定义描述符";
                        }; break;
                }
                describe.Descriptor = fDescriptor;
                DeviceKeyArr[macAddr].serviceArr[serviceIndex].propertiesArr[sPropertiesIndex].DescribeArr.Add(describe);
            }
            // Returns true only when at least one descriptor was stored.
            bSuccess = (DeviceKeyArr[macAddr].serviceArr[serviceIndex].propertiesArr[sPropertiesIndex].DescribeArr.Count > 0);
            return bSuccess;
        }

        /// <summary>
        /// 订阅消息
        /// </summary>
        /// <param name="macAddr"></param>
        /// <returns></returns>
        private bool Subscribe(string macAddr)
        {
            bool bSuccess = false;
            // Requires a cached, connected device and the data service and read characteristic
            // chosen by GetService and GetProperties.
            if (!DeviceKeyArr.ContainsKey(macAddr)) return bSuccess;
            if (DeviceKeyArr[macAddr].Client == null || DeviceKeyArr[macAddr].bConnectStatu != 1) return bSuccess;
            try
            {
                int iServiceIndex = DeviceKeyArr[macAddr].serviceDataIndex;
                if (iServiceIndex < 0) return bSuccess;
                int iPropertiesIndex = DeviceKeyArr[macAddr].PropertiesReadDataIndex;
                if (iPropertiesIndex < 0) return bSuccess;

                // These bounds checks return false instead of letting a list index throw; any
                // exception that still occurs is swallowed and the result stays false.
                if (DeviceKeyArr[macAddr].serviceArr.Count < iServiceIndex) return bSuccess;
                if (DeviceKeyArr[macAddr].serviceArr[iServiceIndex].propertiesArr.Count <= iPropertiesIndex) return bSuccess;
                wclGattCharacteristic characteristic = DeviceKeyArr[macAddr].serviceArr[iServiceIndex].propertiesArr[iPropertiesIndex].Characteristic;
                // Only the read characteristic picked in GetProperties is subscribed; its
                // notifications reach Client_OnCharacteristicChanged.
                bSuccess = (DeviceKeyArr[macAddr].Client.Subscribe(characteristic) == 0);
            }
            catch (Exception)
            {

            }
            return bSuccess;
        }
        /// <summary>
        /// 写入CCCD开启订阅
        /// </summary>
        /// <param name="macAddr"></param>
        /// <returns></returns>
        private bool bWriteSubsc(string macAddr)
        {
            bool bSuccess = false;
            if (!DeviceKeyArr.ContainsKey(macAddr)) return bSuccess;
            // Same guards as Subscribe, but without a try/catch around the list access.
            if (DeviceKeyArr[macAddr].Client == null || DeviceKeyArr[macAddr].bConnectStatu != 1) return bSuccess;

            int iServiceIndex = DeviceKeyArr[macAddr].serviceDataIndex;
            if (iServiceIndex < 0) return bSuccess;
            int iPropertiesIndex = DeviceKeyArr[macAddr].PropertiesReadDataIndex;
            if (iPropertiesIndex < 0) return bSuccess;

            if (DeviceKeyArr[macAddr].serviceArr.Count < iServiceIndex) return bSuccess;
            if (DeviceKeyArr[macAddr].serviceArr[iServiceIndex].propertiesArr.Count <= iPropertiesIndex) return bSuccess;
            wclGattCharacteristic characteristic = DeviceKeyArr[macAddr].serviceArr[iServiceIndex].propertiesArr[iPropertiesIndex].Characteristic;
            // Writing true to the client configuration enables notifications on the read
            // characteristic.
            bSuccess = (DeviceKeyArr[macAddr].Client.WriteClientConfiguration(characteristic, true, OpFlag(0), Protection(0)) == 0);
            return bSuccess;
        }
        /// <summary>
        /// 写入CCCD结束订阅
        /// </summary>
        /// <param name="macAddr"></param>
        /// <returns></returns>
        private bool bWriteUnsubsc(string macAddr)
        {
            bool bSuccess = false;
            if (!DeviceKeyArr.ContainsKey(macAddr)) return bSuccess;
            // Like the other helpers, this returns false unless bConnectStatu is 1, which is why
            // Disconnect calls it before changing the status.
            if (DeviceKeyArr[macAddr].Client == null || DeviceKeyArr[macAddr].bConnectStatu != 1) return bSuccess;
            try
            {
                int iServiceIndex = DeviceKeyArr[macAddr].serviceDataIndex;
                if (iServiceIndex < 0) return bSuccess;
                int iPropertiesIndex = DeviceKeyArr[macAddr].PropertiesReadDataIndex;
                if (iPropertiesIndex < 0) return bSuccess;

                if (DeviceKeyArr[macAddr].serviceArr.Count < iServiceIndex) return bSuccess;
                if (DeviceKeyArr[macAddr].serviceArr[iServiceIndex].propertiesArr.Count <= iPropertiesIndex) return bSuccess;
                wclGattCharacteristic characteristic = DeviceKeyArr[macAddr].serviceArr[iServiceIndex].propertiesArr[iPropertiesIndex].Characteristic;
                // Writing false to the client configuration turns notifications off on the same
                // read characteristic that bWriteSubsc enabled.
                bSuccess = (DeviceKeyArr[macAddr].Client.WriteClientConfiguration(characteristic, false, OpFlag(0), Protection(0)) == 0);
            }
            catch (Exception)
            {

            }
            return bSuccess;
        }
        /// <summary>
        /// 解除订阅消息
        /// </summary>
        /// <param name="macAddr"></param>
        /// <returns></returns>
        private bool bUnsubscribe(string macAddr)
        {
            bool bSuccess = false;
            if (!DeviceKeyArr.ContainsKey(macAddr)) return bSuccess;
            if (DeviceKeyArr[macAddr].Client == null || DeviceKeyArr[macAddr].bConnectStatu != 1) return bSuccess;

            try
            {
                int iServiceIndex = DeviceKeyArr[macAddr].serviceDataIndex;
                if (iServiceIndex < 0) return bSuccess;
                int iPropertiesIndex = DeviceKeyArr[macAddr].PropertiesReadDataIndex;
                if (iPropertiesIndex < 0) return bSuccess;

                if (DeviceKeyArr[macAddr].serviceArr.Count < iServiceIndex) return bSuccess;
                if (DeviceKeyArr[macAddr].serviceArr[iServiceIndex].propertiesArr.Count <= iPropertiesIndex) return bSuccess;
                wclGattCharacteristic characteristic = DeviceKeyArr[macAddr].serviceArr[iServiceIndex].propertiesArr[iPropertiesIndex].Characteristic;

                // Undoes Subscribe on the same read characteristic; exceptions leave the result
                // false.
                bSuccess = (DeviceKeyArr[macAddr].Client.Unsubscribe(characteristic) == 0);
            }
            catch (Exception)
            {

            }
            return bSuccess;
        }

        /// <summary>
        /// Maps 1 to read-from-device, 2 to read-from-cache, and anything else to goNone; every
        /// call in this class passes 0, so it gets goNone.
        /// </summary>
        wclGattOperationFlag OpFlag(int mType)

        {
            switch (mType)
            {
                case 1:
                    {
                        return wclGattOperationFlag.goReadFromDevice;
                    }
                case 2:
                    {
                        return wclGattOperationFlag.goReadFromCache;
                    }
                default:
                    {
                        return wclGattOperationFlag.goNone;
                    }

            }
        }

        /// <summary>
        /// Maps 0–3 to none, authentication, encryption, and encryption with authentication; other
        /// values fall back to none, and every call in this class passes 0.
        /// </summary>
        wclGattProtectionLevel Protection(int mType)
        {
            switch (mType)
            {

                case 0:
                    {
                        return wclGattProtectionLevel.plNone;
                    }
                case 1:
                    {
                        return wclGattProtectionLevel.plAuthentication;
                    }
                case 2:
                    {
                        return wclGattProtectionLevel.plEncryption;
                    }
                case 3:
                    {
                        return wclGattProtectionLevel.plEncryptionAndAuthentication;
                    }
                default:
                    {
                        return wclGattProtectionLevel.plNone;
                    }

            }


        }


    }

    /// <summary>
    /// 设备信息类
    /// </summary>
    class DeviceInfo
    {

        /// <summary>
        /// 物理地址
        /// </summary>
        public string macAddr { get; set; }
        /// <summary>
        /// 物理地址
        /// </summary>
        public long Address { get; set; }
        /// <summary>
        /// 设备类型
        /// </summary>
        public int dType { get; set; }
        /// <summary>
        /// 设备名字
        /// </summary>
        public string sName { get; set; }

        /// <summary>
        /// 蓝牙适配器
        /// </summary>
        public wclBluetoothRadio Radio { get; set; }

        /// <summary>
        /// 蓝牙客户端
        /// </summary>
        public wclGattClient Client { get; set; }
        /// <summary>
        /// 0没有连接 1 连接已建立 2 发起断开连接
        /// </summary>
        public byte bConnectStatu { get; set; }

        /// <summary>
        /// 服务列表
        /// </summary>
        public List<serviceInfo> serviceArr { get; set; }
        /// <summary>
        /// 数据服务索引
        /// </summary>
        public int serviceDataIndex { get; set; }

        /// <summary>
        /// Raw characteristics of the data service from the last successful read; iWrite falls back
        /// to these when no write characteristic was chosen.
        /// </summary>
        public List<wclGattCharacteristic> FCharacteristics { get; set; }
        /// <summary>
        /// 特征列表
        /// </summary>
        public List<Properties> properties { get; set; }

        /// <summary>
        /// 数据读特征服务索引
        /// </summary>
        public int PropertiesReadDataIndex { get; set; }
        /// <summary>
        /// 数据写特征服务索引
        /// </summary>
        public int PropertiesWirteDataIndex { get; set; }


        /// <summary>
        /// Starts a record as not connected with no client, type 0, an empty name and all indices
        /// at -1, which the setup helpers treat as not yet chosen.
        /// </summary>
        public DeviceInfo(string macAddr)
        {
            FCharacteristics = new List<wclGattCharacteristic>();
            properties = new List<Properties>();
            this.macAddr = macAddr;
            bConnectStatu = 0;
            dType = 0;
            sName = "";
            Radio = null;
            // Parses the hex key back to the numeric address, e.g. "001A7DDA7113" gives
            // 0x1A7DDA7113; a key that is not valid hex makes Convert.ToInt64 throw
            // FormatException.
            Address = Convert.ToInt64(macAddr, 16);
            serviceArr = new List<serviceInfo>();
            serviceDataIndex = -1;
            PropertiesReadDataIndex = -1;
            PropertiesWirteDataIndex = -1;
            Client = null;
        }
    }

    /// <summary>
    /// One GATT service as read by GetService: its UUID text, handle, library object, and the
    /// characteristics GetProperties fills for the data service.
    /// </summary>
    class serviceInfo
    {
        /// <summary>
        /// 服务UUID
        /// </summary>
        public string UUID { get; set; }
        /// <summary>
        /// 是否为16位UUID
        /// </summary>
        public bool IsShortUUID { get; set; }
        /// <summary>
        /// 服务句柄
        /// </summary>
        public ushort uHandle { get; set; }
        /// <summary>
        /// 服务
        /// </summary>
        public wclGattService FService { get; set; }

        /// <summary>
        /// 特征
        /// </summary>
        public List<Properties> propertiesArr { get; set; }

        /// <summary>
        /// Starts with an empty characteristic list; only the data service's list is filled by
        /// GetProperties.
        /// </summary>
        public serviceInfo(string UUID,
            bool IsShortUUID,
            ushort uHandle, wclGattService FService)
        {
            this.UUID = UUID;
            this.IsShortUUID = IsShortUUID;
            this.uHandle = uHandle;
            propertiesArr = new List<Properties>();
            this.FService = FService;
        }
    }


    /// <summary>
    /// One characteristic with its handles and capability flags copied from the library object;
    /// GetProperties uses the notify and write flags to choose the read and write indices.
    /// </summary>
    class Properties
    {
        /// <summary>
        /// 特征UUID
        /// </summary>
        public string UUID { get; set; }
        /// <summary>
        /// 是否为16位UUID
        /// </summary>
        public bool IsShortUUID { get; set; }
        /// <summary>
        /// 服务句柄
        /// </summary>
        public ushort ServiceHandle { get; set; }
        /// <summary>
        /// 特征句柄
        /// </summary>
        public ushort uHandle { get; set; }
        /// <summary>
        /// 特征值句柄
        /// </summary>
        public ushort uHandleValue { get; set; }
        /// <summary>
        /// 当前特征是否支持广播
        /// </summary>
        public bool iSRadioBroadcast { get; set; }
        /// <summary>
        /// 是否允许读
        /// </summary>
        public bool bAllowRead { get; set; }
        /// <summary>
        /// 是否允许写
        /// </summary>
        public bool bAllowWrite { get; set; }
        /// <summary>
        /// 是否允许无响应写
        /// </summary>
        public bool bNoResponseWrite { get; set; }
        /// <summary>
        /// 是否允许签名写
        /// </summary>
        public bool bAutographWrite { get; set; }
        /// <summary>
        /// 是否支持通知
        /// </summary>
        public bool IsNotifiable { get; set; }
        /// <summary>
        /// 是否支持指示
        /// </summary>
        public bool IsIndicatable { get; set; }
        /// <summary>
        /// 特征扩展属性
        /// </summary>
        public bool bExtendedProperties { get; set; }

        /// <summary>
        /// 特征
        /// </summary>
        public wclGattCharacteristic Characteristic { get; set; }
        /// <summary>
        /// 特征描述列表
        /// </summary>
        public List<DescribeInfo> DescribeArr { get; set; }

        /// <summary>
        /// The descriptor list starts empty and is filled only by GetDescribe.
        /// </summary>
        public Properties()
        {
            DescribeArr = new List<DescribeInfo>();
        }

    }

    /// <summary>
    /// 描述
    /// </summary>
    class DescribeInfo
    {
        /// <summary>
        /// 描述UUID
        /// </summary>
        public string UUID { get; set; }
        /// <summary>
        /// 是否为16位UUID
        /// </summary>
        public bool IsShortUUID { get; set; }
        /// <summary>
        /// 服务句柄
        /// </summary>
        public ushort ServiceHandle { get; set; }
        /// <summary>
        /// 特征句柄
        /// </summary>
        public ushort CharacteristicHandle { get; set; }
        /// <summary>
        /// 描述句柄
        /// </summary>
        public ushort uHandle { get; set; }
        /// <summary>
        /// 描述类型文本
        /// </summary>
        public string DescriptorType { get; set; }

        /// <summary>
        /// The library descriptor this entry was built from.
        /// </summary>
        public wclGattDescriptor Descriptor { get; set; }
    }

}
