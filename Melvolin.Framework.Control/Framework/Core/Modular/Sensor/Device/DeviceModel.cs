/*
 * Represents one sensor on a transport that several devices may share. The transport is the
 * Connector when one is set, otherwise the device's own CoreConnect. A static user count per
 * transport object makes the first OpenDevice open it and the last CloseDevice close it. Received
 * bytes feed any waiting SendData buffer before the resolver parses them. After each batch,
 * OnDataUpdated snapshots the data into a ten-entry history if the listener key was written.
 * SendData locks the transport object, so on one transport only one request at a time collects a
 * reply.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Device
{
    /// <summary>
    /// 一个传感器：数据、连接、协议解析器、数据处理器和监听key。
    /// 收到的数据 → 解析器.PassiveReceiveData → SetDeviceData(OnKeyUpdate) → 处理器.OnUpdate → 监听key更新了就触发 OnListenKeyUpdate
    /// （按帧解析的解析器每解析完一帧就调用 OnDataUpdated，一次收到的多帧各触发一次）；
    /// 发送协议数据 → 解析器.SendData → SendData(在连接上发送并收集回复)。
    /// </summary>
    public class DeviceModel : DeviceDataSource, DataReceivedInterface
    {
        public delegate void OnKeyUpdateHandler(DeviceModel deviceModel, string key, string value);
        public delegate void OnListenKeyUpdateHandler(DeviceModel deviceModel);
        public delegate void OnRawDataReceivedHandler(DeviceModel deviceModel, byte[] data);
        public delegate void OnDeviceStateHandler(DeviceModel deviceModel);

        /// <summary>
        /// 数据更新（每次SetDeviceData）
        /// </summary>
        public event OnKeyUpdateHandler OnKeyUpdate;

        /// <summary>
        /// 监听key更新（一帧数据完整，已经过处理器计算）
        /// </summary>
        public event OnListenKeyUpdateHandler OnListenKeyUpdate;

        /// <summary>
        /// 收到原始数据
        /// </summary>
        public event OnRawDataReceivedHandler OnRawDataReceived;

        public event OnDeviceStateHandler OnOpened;

        public event OnDeviceStateHandler OnClosed;

        // 历史数据保留的条数（每次监听key更新时保存一份）
        private const int HistorySize = 10;

        // 每个连接被几个打开的设备使用，最后一个关闭时才关闭连接（同一总线上多个设备共用一个连接）
        private static readonly Dictionary<object, int> TransportUsers = new Dictionary<object, int>();

        /// <summary>
        /// Newest snapshot sits at index 0; OnDataUpdated keeps at most HistorySize entries.
        /// </summary>
        private readonly List<Dictionary<string, string>> history = new List<Dictionary<string, string>>();

        /// <summary>
        /// Guards returnBuffer, which the receive path appends to while SendData swaps it in and
        /// out.
        /// </summary>
        private readonly object returnLock = new object();

        // SendData等待回复时收集收到的数据
        private List<byte> returnBuffer;

        /// <summary>
        /// Set by SetDeviceData and cleared by OnDataUpdated, which can run on different threads
        /// (receive thread or a sender), hence volatile.
        /// </summary>
        private volatile bool listenKeyUpdated;

        private IConnector connector;

        public string DeviceId { get; private set; }

        public string DeviceName { get; set; }

        public DeviceOption DeviceOption { get; internal set; }

        /// <summary>
        /// Null when the factory had no type for it; received data is then not parsed and
        /// SendProtocolData sends nothing.
        /// </summary>
        private readonly IProtocolResolver ProtocolResolver;

        private readonly IDataProcessor DataProcessor;

        // 监听key：一帧数据中表示完整的那个key
        private readonly string ListenerKey;

        /// <summary>
        /// 连接（默认串口，参数在 Config.SerialPortConfig 中）
        /// </summary>
        public MelvolinCoreConnect CoreConnect { get; set; } = new MelvolinCoreConnect();

        /// <summary>
        /// 连接器；基于 MelvolinCoreConnect 的连接器同时成为 CoreConnect，解析器读到的波特率等就是这个连接的
        /// </summary>
        public IConnector Connector
        {
            get { return connector; }
            // Change this only while closed, because open and close key the shared user count on
            // the current transport object. Assigning a CoreConnector also replaces CoreConnect,
            // so SetSerialPortBaud acts on that connector's connection.
            set
            {
                connector = value;
                if (value is CoreConnector coreConnector)
                {
                    CoreConnect = coreConnector.CoreConnect;
                }
            }
        }

        public bool IsOpen { get; private set; }

        public bool IsPlaybackDevice { get; set; }

        /// <summary>
        /// Only stores the collaborators; nothing is opened or registered until OpenDevice.
        /// </summary>
        public DeviceModel(string deviceId, string deviceName, IProtocolResolver resolver, IDataProcessor processor, string listenerKey)
        {
            DeviceId = deviceId;
            DeviceName = deviceName;
            ProtocolResolver = resolver;
            DataProcessor = processor;
            ListenerKey = listenerKey;
        }

        /// <summary>
        /// The name doubles as the id, so FindDeviceById matches on the name.
        /// </summary>
        public DeviceModel(string deviceName, IProtocolResolver resolver, IDataProcessor processor, string listenerKey)
            : this(deviceName, deviceName, resolver, processor, listenerKey)
        {
        }

        #region 数据

        /// <summary>
        /// The value is stored before OnKeyUpdate fires, so handlers already read it through
        /// GetDeviceData.
        /// </summary>
        public override void SetDeviceData(string key, string value)
        {
            base.SetDeviceData(key, value);
            if (key == ListenerKey)
            {
                listenKeyUpdated = true;
            }
            OnKeyUpdate?.Invoke(this, key, value);
        }

        /// <summary>
        /// Each typed getter returns false and zero when the key is missing (null fails to parse)
        /// or the text does not fit the type, e.g. "300" fails for byte but succeeds for short.
        /// </summary>
        public bool GetDeviceDataToByte(string attribute, out byte value)
        {
            return byte.TryParse(GetDeviceData(attribute), out value);
        }

        public bool GetDeviceDataToShort(string key, out short value)
        {
            return short.TryParse(GetDeviceData(key), out value);
        }

        public bool GetDeviceDataToInt(string key, out int value)
        {
            return int.TryParse(GetDeviceData(key), out value);
        }

        public bool GetDeviceDataToDouble(string key, out double value)
        {
            return double.TryParse(GetDeviceData(key), out value);
        }

        /// <summary>
        /// 历史数据，index 0 是最近一次监听key更新时的数据
        /// </summary>
        public string GetHistoryDeviceData(int index, string key)
        {
            lock (history)
            {
                // With three snapshots stored, index 3 returns null instead of throwing.
                if (index < 0 || index >= history.Count || key == null)
                {
                    return null;
                }
                return history[index].TryGetValue(key, out string value) ? value : null;
            }
        }

        /// <summary>
        /// 一批（或一帧）数据处理完：处理器计算，监听key更新了就保存历史并通知
        /// </summary>
        internal void OnDataUpdated()
        {
            // The processor runs on every call, even when the listener key was not written.
            DataProcessor?.OnUpdate(this);
            if (!listenKeyUpdated)
            {
                return;
            }
            // Cleared before the snapshot, so a listener-key write that lands after this point
            // sets the flag again for the next call.
            listenKeyUpdated = false;
            lock (history)
            {
                lock (DeviceData)
                {
                    // Copied under the map lock, so a concurrent SetDeviceData cannot tear the
                    // snapshot.
                    history.Insert(0, new Dictionary<string, string>(DeviceData));
                }
                // Each call inserts exactly one entry, so removing one keeps the count at 10 at
                // most: the 11th snapshot drops index 10, the oldest.
                if (history.Count > HistorySize)
                {
                    history.RemoveAt(HistorySize);
                }
            }
            // Fired after the snapshot is stored, so GetHistoryDeviceData(0, key) returns this
            // frame's values.
            OnListenKeyUpdate?.Invoke(this);
        }

        #endregion

        #region 打开关闭

        public void OpenDevice()
        {
            // A repeated open is a no-op, so each device adds only one to the user count.
            if (IsOpen)
            {
                return;
            }
            object transport = (object)Connector ?? CoreConnect;
            // Registered before the transport opens, so bytes that arrive right after opening
            // reach this device.
            RegisterReceiver();
            try
            {
                // Checking and counting under one static lock stops two devices from both opening
                // the same transport; the first finds it closed, opens it and writes 1, the second
                // finds it open and writes 2.
                lock (TransportUsers)
                {
                    if (!TransportIsOpen())
                    {
                        if (Connector != null)
                        {
                            Connector.Open();
                        }
                        else
                        {
                            CoreConnect.Open();
                        }
                    }
                    TransportUsers.TryGetValue(transport, out int users);
                    TransportUsers[transport] = users + 1;
                }
            }
            catch
            {
                // The failing Open threw before the count was raised, so only the registration is
                // undone and IsOpen stays false.
                LogoutReceiver();
                throw;
            }
            IsOpen = true;
            DataProcessor?.OnOpen(this);
            OnOpened?.Invoke(this);
        }

        public void CloseDevice()
        {
            if (!IsOpen)
            {
                return;
            }
            // Cleared first, so a second CloseDevice returns early.
            IsOpen = false;
            DataProcessor?.OnClose();
            // Deregistered even when other devices keep the transport open, so this device
            // receives nothing more.
            LogoutReceiver();
            object transport = (object)Connector ?? CoreConnect;
            lock (TransportUsers)
            {
                TransportUsers.TryGetValue(transport, out int users);
                // A count of 2 drops to 1 and the transport stays open; a count of 1, or a missing
                // entry, removes the entry and closes it.
                if (users <= 1)
                {
                    TransportUsers.Remove(transport);
                    if (Connector != null)
                    {
                        Connector.Close();
                    }
                    else
                    {
                        CoreConnect.Close();
                    }
                }
                else
                {
                    TransportUsers[transport] = users - 1;
                }
            }
            OnClosed?.Invoke(this);
        }

        /// <summary>
        /// If this device is the only user, the transport closes and reopens; otherwise only the
        /// registration and count change.
        /// </summary>
        public void ReOpen()
        {
            CloseDevice();
            OpenDevice();
        }

        private bool TransportIsOpen()
        {
            return Connector != null ? Connector.IsOpen() : CoreConnect.IsOpen();
        }

        private void RegisterReceiver()
        {
            if (Connector != null)
            {
                Connector.RegisterReceivedObj(this);
            }
            else
            {
                CoreConnect.RegisterReceivedObj(this);
            }
        }

        private void LogoutReceiver()
        {
            if (Connector != null)
            {
                Connector.LogoutReceivedObj(this);
            }
            else
            {
                CoreConnect.LogoutReceivedObj(this);
            }
        }

        /// <summary>
        /// 设置串口波特率（打开的串口立即切换）
        /// </summary>
        public void SetSerialPortBaud(int baud)
        {
            // Stored in the config for the next open, and pushed to a port that is already open.
            CoreConnect.Config.SerialPortConfig.BaudRate = baud;
            if (CoreConnect.SerialPort != null && CoreConnect.SerialPort.IsOpen)
            {
                CoreConnect.SerialPort.BaudRate = baud;
            }
        }

        #endregion

        #region 收发

        /// <summary>
        /// 连接收到数据
        /// </summary>
        void DataReceivedInterface.OnDataReceived(byte[] data)
        {
            lock (returnLock)
            {
                // Appended before parsing, so a waiting SendData collects the raw reply whatever
                // the resolver does with it.
                returnBuffer?.AddRange(data);
            }
            // Exceptions from handlers, the resolver or the processor are printed and dropped
            // here, so they never reach the connection's receive call.
            try
            {
                OnRawDataReceived?.Invoke(this, data);
                ProtocolResolver?.PassiveReceiveData(data, this);
                // Runs once per received chunk; when the resolver already called it per frame,
                // this call only reruns the processor, since the flag is cleared.
                OnDataUpdated();
            }
            catch (Exception ex)
            {
                // 在线程池里执行，异常不能抛出去
                Console.WriteLine("error:" + ex.Message);
            }
        }

        /// <summary>
        /// 通过协议解析器发送（delay为等待回复的时间，-1为按波特率自动）
        /// </summary>
        public void SendProtocolData(byte[] data, int delay = -1)
        {
            ProtocolResolver?.SendData(data, this, delay);
            // A reply parsed inside the resolver's SendData that wrote the listener key is
            // snapshotted and announced here, on the sending thread.
            OnDataUpdated();
        }

        /// <summary>
        /// The callback runs on the new background thread, not the caller's, and may be null.
        /// </summary>
        public void AsyncSendProtocolData(byte[] data, Action callback, int delay)
        {
            new Thread(() =>
            {
                SendProtocolData(data, delay);
                callback?.Invoke();
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// 在连接上发送原始数据；isWaitReturn时收集waitTime毫秒内收到的数据作为回复，没收到就重发，最多repetition次
        /// </summary>
        public void SendData(byte[] data, out byte[] returnData, bool isWaitReturn, int waitTime, int repetition = 1)
        {
            // Starts empty, so a send with no waiting, or with repetition 0 or less, returns a
            // zero-length array, never null.
            returnData = new byte[0];
            // 同一个连接上同时只有一个请求在等回复
            lock ((object)Connector ?? CoreConnect)
            {
                for (int i = 0; i < repetition; i++)
                {
                    // Each attempt gets a fresh buffer, so bytes from an unanswered attempt are
                    // not carried into the next.
                    List<byte> buffer = new List<byte>();
                    if (isWaitReturn)
                    {
                        lock (returnLock)
                        {
                            // Published before sending, so a reply that arrives immediately is not
                            // missed.
                            returnBuffer = buffer;
                        }
                    }
                    if (Connector != null)
                    {
                        Connector.SendData(data);
                    }
                    else
                    {
                        CoreConnect.SendData(data);
                    }
                    if (!isWaitReturn)
                    {
                        // Without waiting, every attempt is sent: repetition 3 sends the data
                        // three times back to back.
                        continue;
                    }
                    // Negative waits become 0; waitTime 100 with repetition 3 and no answer takes
                    // about 300 ms and returns an empty array.
                    Thread.Sleep(Math.Max(waitTime, 0));
                    lock (returnLock)
                    {
                        // Unset before copying, so later arrivals do not go into a buffer that has
                        // already been returned.
                        returnBuffer = null;
                        returnData = buffer.ToArray();
                    }
                    // Any non-empty reply, even a partial one, ends the retries.
                    if (returnData.Length > 0)
                    {
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
