/*
 * Opens one connection of a chosen kind (serial port, TCP client, TCP server, UDP or BLE), sends
 * outgoing bytes through it and fans incoming bytes out to registered receivers. SetConnectType
 * and Config must be set before Open, which validates them through CheckConfig, creates or reuses
 * the transport, hooks its receive event and starts a background thread. That thread polls the TCP
 * client and UDP sockets and watches the serial and TCP client state, marking the connection
 * Closed when it drops. Every receive path ends in AcceptData, which queues one work item per
 * receiver; SendData notifies display listeners before it writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using wclBluetooth;
using System.IO;
using System.Net.NetworkInformation;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role
{
    public class MelvolinCoreConnect : IMelvolinCoreConnect
    {
        /// <summary>
        /// 连接状态
        /// </summary>
        private ConnectStatus ConnectStatus { get; set; } = ConnectStatus.Closed;

        /// <summary>
        /// 串口
        /// </summary>
        public SerialPort SerialPort { get; set; }

        /// <summary>
        /// TCPClient
        /// </summary>
        private Socket TcpClient { get; set; }

        /// <summary>
        /// TCPServer
        /// </summary>
        private TcpServer TcpServer { get; set; }

        /// <summary>
        /// UDP
        /// </summary>
        private UdpClient UdpClient { get; set; }

        /// <summary>
        /// Ble4.0
        /// </summary>
        private wclBluetooth.wclGattClient BleClient { get; set; }

        /// <summary>
        /// 连接方式
        /// </summary>
        private ConnectType ConnectType { get; set; }

        /// <summary>
        /// 连接配置
        /// </summary>
        public ConnectConfig Config { get; } = new ConnectConfig();

        /// <summary>
        /// 自动任务线程
        /// </summary>
        private Thread AutoTaskThread;

        /// <summary>
        /// 任务开关
        /// </summary>
        private bool AutoTaskRun;

        /// <summary>
        /// 数据接收锁
        /// </summary>
        private object DataReceiveLockObj { get; set; } = new object();

        /// <summary>
        /// 数据接收队列
        /// </summary>
        private Queue<KeyValuePair<DataReceivedInterface, byte[]>> DataReceiveQueue { get; } = new Queue<KeyValuePair<DataReceivedInterface, byte[]>>();

        /// <summary>
        /// Only stores the type, which takes effect at the next Open. AutoTaskMethod and SendData
        /// read it on every pass and call, so changing it while open switches which transport field
        /// they use. It always returns true.
        /// </summary>
        public bool SetConnectType(ConnectType connectType)
        {
            ConnectType = connectType;
            return true;
        }

        public ConnectType GetConnectType()
        {
            return ConnectType;
        }

        public ConnectStatus GetConnectStatus()
        {
            return ConnectStatus;
        }

        /// <summary>
        /// 检查配置
        /// </summary>
        private void CheckConfig()
        {
            if (Config == null)
            {
                throw new Exception("未设置任何连接参数");
            }
            // Only the settings for the current ConnectType are validated. A type with no case
            // here passes and is then rejected by Open's default branch.
            switch (ConnectType)
            {
                case ConnectType.SerialPort:
                    if (Config.SerialPortConfig == null)
                    {
                        throw new Exception("未设置任何串口连接参数");
                    }
                    // A baud rate of 0 passes this check; only negative values are rejected.
                    if (Config.SerialPortConfig.BaudRate < 0)
                    {
                        throw new Exception("未设置连接参数,波特率不能为负数");
                    }
                    if (Config.SerialPortConfig.PortName == null || Config.SerialPortConfig.PortName.Equals(string.Empty))
                    {
                        throw new Exception("未设置连接参数,串口名称不能为空");
                    }
                    break;
                case ConnectType.TCPClient:
                    if (Config.TcpClientConfig == null)
                    {
                        throw new Exception("未设置任何tcp客户端连接参数");
                    }
                    // The accepted range is 0 to 65535 inclusive, so port 0 passes and 65536
                    // throws.
                    if (Config.TcpClientConfig.Port < 0 || Config.TcpClientConfig.Port > 65535)
                    {
                        throw new Exception("未设置连接参数,端口不能小于0不能大于65535");
                    }
                    if (Config.TcpClientConfig.IP == null || Config.TcpClientConfig.IP.Equals(string.Empty))
                    {
                        throw new Exception("未设置连接参数,IP不能为空");
                    }
                    break;
                case ConnectType.TCPServer:
                    if (Config.TcpServerConfig == null)
                    {
                        throw new Exception("未设置任何tcp服务端连接参数");
                    }
                    if (Config.TcpServerConfig.IPEndPoint == null)
                    {
                        throw new Exception("未设置监听地址和端口");
                    }
                    break;
                case ConnectType.UDP:
                    if (Config.UdpClientConfig == null)
                    {
                        throw new Exception("未设置任何udp连接参数");
                    }
                    if (Config.UdpClientConfig.localIpPoint == null)
                    {
                        throw new Exception("未设置udp本地监听地址和端口");
                    }
                    if (Config.UdpClientConfig.remoteIpPoint == null)
                    {
                        throw new Exception("未设置udp远程监听地址和端口");
                    }
                    break;
                case ConnectType.BLE:
                    if (Config.BleConfig == null)
                    {
                        throw new Exception("未设置任何BLE连接参数");
                    }
                    // Only null is rejected, so the default empty string passes this check.
                    if (Config.BleConfig.MacAddr == null)
                    {
                        throw new Exception("未设置BLE-MAC地址");
                    }
                    break;
            }
        }

        /// <summary>
        /// Open throws unless the status is Closed, so calling it twice without Close fails. If a
        /// transport call throws, the status stays Closed, but any objects created up to that point
        /// remain in their fields.
        /// </summary>
        public void Open()
        {
            if (Config == null)
            {
                throw new Exception("打开连接失败,未设置连接参数");
            }
            if (ConnectStatus != ConnectStatus.Closed)
            {
                throw new Exception("打开连接失败,现在已经打开");
            }
            CheckConfig();

            switch (ConnectType)
            {
                case ConnectType.SerialPort:
                    // The SerialPort object is reused across opens, and its settings are applied
                    // again each time.
                    if (SerialPort == null)
                    {
                        SerialPort = new SerialPort();
                    }
                    SerialPort.BaudRate = Config.SerialPortConfig.BaudRate;
                    SerialPort.PortName = Config.SerialPortConfig.PortName;
                    // Each driver buffer is sized to 1,024,000 bytes.
                    SerialPort.ReadBufferSize = 1024000;
                    SerialPort.WriteBufferSize = 1024000;
                    if (!SerialPort.IsOpen)
                    {
                        SerialPort.Open();
                    }
                    // RTS and DTR are applied after opening, so these lines change state on a port
                    // that is already open.
                    SerialPort.RtsEnable = Config.SerialPortConfig.RtsEnable;
                    SerialPort.DtrEnable = Config.SerialPortConfig.DTREnable;
                    // Detaching before attaching leaves exactly one SerialDataReceive
                    // subscription, even when Open runs again on the same SerialPort object.
                    SerialPort.DataReceived -= SerialDataReceive;
                    SerialPort.DataReceived += SerialDataReceive;
                    break;
                case ConnectType.TCPClient:
                    // A socket that is no longer connected is closed and dropped, so a new one is
                    // created below. A socket that is still connected is kept and Connect is
                    // called on it.
                    if (TcpClient != null && !TcpClient.Connected)
                    {
                        TcpClient.Close();
                        TcpClient = null;
                    }
                    if (TcpClient == null)
                    {
                        TcpClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    }
                    // Socket.Connect is synchronous, so Open blocks until the connection succeeds
                    // or throws.
                    TcpClient.Connect(Config.TcpClientConfig.IP, Config.TcpClientConfig.Port);
                    break;
                case ConnectType.TCPServer:
                    // The TcpServer object is kept across Close and Open, and it is opened on the
                    // configured endpoint each time.
                    if (TcpServer == null)
                    {
                        TcpServer = new TcpServer();
                    }
                    var endPoint = Config.TcpServerConfig.IPEndPoint;
                    TcpServer.Open(endPoint);
                    // The same detach-then-attach step keeps one handler, so data from every
                    // client of the server reaches AcceptData once.
                    TcpServer.ClientDataReceived -= AcceptData;
                    TcpServer.ClientDataReceived += AcceptData;
                    break;
                case ConnectType.UDP:
                    //初始化本地监听建议端口
                    if (UdpClient == null)
                    {
                        // The UdpClient binds to the local endpoint when it is constructed. An
                        // existing client is closed first so its port is released before the new
                        // one binds.
                        UdpClient = new UdpClient(Config.UdpClientConfig.localIpPoint);
                    }
                    else
                    {
                        UdpClient.Close();
                        UdpClient = new UdpClient(Config.UdpClientConfig.localIpPoint);
                    }
                    break;
                case ConnectType.BLE:
                    // Only the first BLE open attaches OnCharacteristicChanged. On later opens the
                    // manager's result replaces BleClient directly, and the handler is not
                    // attached again.
                    if (BleClient == null)
                    {
                        BleClient = MelvolinBluetoothManagerHelper.GetMelvolinBluetoothManager().Connect(Config.BleConfig.MacAddr);
                        if (BleClient == null)
                        {
                            throw new Exception("打开蓝牙连接失败");
                        }
                        BleClient.OnCharacteristicChanged -= BleClient_OnCharacteristicChanged;
                        BleClient.OnCharacteristicChanged += BleClient_OnCharacteristicChanged;
                    }
                    else
                    {
                        BleClient = MelvolinBluetoothManagerHelper.GetMelvolinBluetoothManager().Connect(Config.BleConfig.MacAddr);
                    }
                    break;
                default:
                    throw new Exception("打开连接失败，还未实现其它连接方式");
            }
            // A thread left over from an earlier Open is aborted before a new one starts.
            if (AutoTaskThread!=null)
            {
                AutoTaskThread.Abort();
            }
            AutoTaskThread = new Thread(AutoTaskMethod);
            // AutoTaskRun is set before Start so the loop's first check already sees true.
            AutoTaskRun = true;
            AutoTaskThread.IsBackground = true;
            AutoTaskThread.Start();
            // The status becomes Opened only after the transport and thread are running; until
            // then SendData discards everything.
            ConnectStatus = ConnectStatus.Opened;
        }

        public bool IsOpen()
        {
            return ConnectStatus == ConnectStatus.Opened;
        }

        /// <summary>
        /// Close marks the connection Closed first, so SendData stops writing while the transports
        /// are torn down. Every transport field that is not null is closed, whichever type was in
        /// use.
        /// </summary>
        public void Close()
        {
            ConnectStatus = ConnectStatus.Closed;

            if (SerialPort != null)
            {
                SerialPort.Close();
            }
            if (AutoTaskThread != null)
            {
                // The flag is cleared before Abort, so the loop would also end at its next check.
                AutoTaskRun = false;
                AutoTaskThread.Abort();
            }
            if (TcpClient != null)
            {
                TcpClient.Close();
                // Only TcpClient is set to null; the other transport objects stay in their fields
                // and are reused or replaced by the next Open.
                TcpClient = null;
            }
            if (TcpServer != null)
            {
                TcpServer.CloseServer();
            }
            if (UdpClient != null)
            {
                UdpClient.Close();
            }
            if (BleClient != null)
            {
                BleClient.Disconnect();
            }
            GC.Collect();
        }

        /// <summary>
        /// 自动任务函数
        /// </summary>
        private void AutoTaskMethod()
        {
            // The loop wakes about every millisecond and runs until AutoTaskRun is false. Setting
            // ConnectStatus to Closed here does not stop it; it keeps running until Close or the
            // next Open aborts it.
            while (AutoTaskRun)
            {
                Thread.Sleep(1);
                switch (ConnectType)
                {
                    case ConnectType.SerialPort:
                        if (!SerialPort.IsOpen)
                        {
                            ConnectStatus = ConnectStatus.Closed;
                        }
                        break;
                    case ConnectType.TCPClient:
                        // Receive blocks until data arrives, so this branch waits on the socket
                        // instead of spinning. Up to 1024 bytes are read per pass and only the
                        // received length is forwarded; for example, a 300-byte read produces a
                        // 300-byte array.
                        var tcpClientBytes = new byte[1024];
                        if (TcpClient.Connected == true)
                        {
                            try
                            {
                                var tcpClientLen = TcpClient.Receive(tcpClientBytes);
                                if (tcpClientLen > 0)
                                {
                                    AcceptData(tcpClientBytes.Take(tcpClientLen).ToArray());
                                }
                                else
                                {
                                    // A zero-length read means the peer closed the connection.
                                    ConnectStatus = ConnectStatus.Closed;
                                    // After the socket is closed, Connected reads false, so later
                                    // passes only set the status to Closed again.
                                    TcpClient.Close();
                                }
                            }
                            catch (SocketException)
                            {
                                // A socket error marks the connection Closed but leaves the socket
                                // object in place.
                                ConnectStatus = ConnectStatus.Closed;
                            }
                        }
                        else
                        {
                            ConnectStatus = ConnectStatus.Closed;
                        }
                        break;
                    case ConnectType.TCPServer:
                        // TCP server data arrives through the ClientDataReceived event, so this
                        // branch only idles.
                        Thread.Sleep(1000);
                        break;
                    case ConnectType.UDP:
                        // Receive is called only when bytes are waiting, so the loop never blocks
                        // on UDP and the 1 ms sleep sets the polling rate.
                        if (UdpClient.Available > 0)
                        {
                            // Receive writes the sender's endpoint into remoteIpPoint, so later
                            // SendData calls go to whichever host sent last.
                            var udpClientData = UdpClient.Receive(ref Config.UdpClientConfig.remoteIpPoint);
                            if (udpClientData != null)
                            {
                                AcceptData(udpClientData);
                            }
                        }
                        break;
                    default:
                        // BLE lands here; its data arrives through the characteristic-changed
                        // event instead of polling.
                        Thread.Sleep(1000);
                        break;
                }
            }
        }

        /// <summary>
        /// 串口数据接收者
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SerialDataReceive(object sender, SerialDataReceivedEventArgs e)
        {
            // Each event reads whatever bytes are buffered at that moment. A device frame can be
            // split across several events, so AcceptData may receive partial messages.
            SerialPort sp = (SerialPort)sender;
            try
            {
                int bytesToRead = sp.BytesToRead;
                byte[] readData = new byte[bytesToRead];
                sp.Read(readData, 0, bytesToRead);
                AcceptData(readData);
            }
            catch (Exception ex)
            {
                // Read errors are only written to the console, and that chunk is lost.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 蓝牙数据接收者
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="Handle"></param>
        /// <param name="Value"></param>
        private void BleClient_OnCharacteristicChanged(object Sender, ushort Handle, byte[] Value)
        {
            // Each notification value is forwarded whole, whatever the handle.
            AcceptData(Value);
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data"></param>
        public void SendData(byte[] data)
        {
            // Data sent while the status is not Opened is silently discarded. This includes the
            // case where the watcher thread has already marked a dropped link Closed.
            if (ConnectStatus != ConnectStatus.Opened)
            {
                return;
            }
            switch (ConnectType)
            {
                case ConnectType.SerialPort:
                    if (SerialPort.IsOpen)
                    {
                        // Display listeners are notified before the write, so they see the data
                        // even if the write then throws.
                        InvokeOnSendData(data);
                        SerialPort.Write(data, 0, data.Length);
                    }
                    break;
                case ConnectType.TCPClient:
                    if (TcpClient.Connected)
                    {
                        InvokeOnSendData(data);
                        TcpClient.Send(data);
                    }
                    break;
                case ConnectType.TCPServer:
                    InvokeOnSendData(data);
                    // The server writes the data to each of its connected clients.
                    TcpServer.AllSendData(data);
                    break;
                case ConnectType.UDP:
                    InvokeOnSendData(data);
                    // The data goes to the remote endpoint, which UDP receives may have replaced
                    // with the last sender.
                    UdpClient.Send(data, data.Length, Config.UdpClientConfig.remoteIpPoint);
                    break;
                case ConnectType.BLE:
                    InvokeOnSendData(data);
                    // BLE writes go through the manager by MAC address rather than through
                    // BleClient.
                    MelvolinBluetoothManagerHelper.GetMelvolinBluetoothManager().iWrite(Config.BleConfig.MacAddr, data);
                    break;
                default:
                    throw new Exception("发送失败，还未实现其它连接方式");
            }
        }

        /// <summary>
        /// Fans one received chunk out to every registered receiver by giving each receiver a queue
        /// entry and a pool work item. The outer lock runs callbacks one at a time, so receivers
        /// never run concurrently with each other, and a slow receiver delays every later chunk.
        /// All receivers get the same array object.
        /// </summary>
        private void AcceptData(byte[] data)
        {
            //避免机器卡死，太大的数据不要了
            if (data.Length > 50000)
            {
                return;
            }
            // With no receivers registered, the chunk goes nowhere.
            for (int i = 0; dataReceivedList != null && i < dataReceivedList.Count; i++)
            {
                // Copied into a local and queued with the chunk; each pool item takes the oldest
                // queued pair, so chunks reach listeners in arrival order.
                var dataReceived = dataReceivedList[i];
                // Each pair is enqueued before its work item is scheduled, so the queue always
                // holds an entry by the time an item runs.
                lock (DataReceiveQueue)
                {
                    DataReceiveQueue.Enqueue(new KeyValuePair<DataReceivedInterface, byte[]>(dataReceived, data));
                }
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(
                    (p) =>
                    {
                        lock (DataReceiveLockObj)
                        {
                            KeyValuePair<DataReceivedInterface, byte[]> next;
                            lock (DataReceiveQueue)
                            {
                                next = DataReceiveQueue.Dequeue();
                            }
                            next.Key.OnDataReceived(next.Value);
                        }
                        return;
                    }
                ), null);
            }
        }

        /// <summary>
        /// 该集合中存放的是需要接收处理数据的对象
        /// </summary>
        List<DataReceivedInterface> dataReceivedList = new List<DataReceivedInterface>();

        /// <summary>
        /// 注册数据处理对象
        /// </summary>
        /// <param name="recObj"></param>
        public void RegisterReceivedObj(DataReceivedInterface recObj)
        {
            // Duplicates are allowed, so an object added twice receives each chunk twice.
            dataReceivedList.Add(recObj);
        }

        /// <summary>
        /// 注销数据处理对象
        /// </summary>
        /// <param name="recObj"></param>
        public void LogoutReceivedObj(DataReceivedInterface recObj)
        {
            // Remove takes out only the first occurrence, and objects that are not in the list are
            // ignored.
            if (dataReceivedList.Contains(recObj))
            {
                dataReceivedList.Remove(recObj);
            }
        }

        /// <summary>
        /// 该集合中存放的是需要显示发送数据的对象
        /// </summary>
        List<SendDataInterface> dataDisplayList = new List<SendDataInterface>();

        /// <summary>
        /// 触发发送数据函数
        /// </summary>
        /// <param name="data"></param>
        public void InvokeOnSendData(byte[] data)
        {
            // Each display listener gets its own pool work item with no lock, so these calls can
            // run concurrently and in any order relative to the actual write.
            for (int i = 0; dataDisplayList != null && i < dataDisplayList.Count; i++)
            {
                var dataDisplay = dataDisplayList[i];
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(
                    (p) =>
                    {
                        dataDisplay.OnSendData(data);
                        return;
                    }
                ), null);
            }
        }

        /// <summary>
        /// 注册数据处理对象
        /// </summary>
        /// <param name="obj"></param>
        public void RegisterDataDisplayObj(SendDataInterface obj)
        {
            // As with receivers, adding the same object twice makes it get each send notification
            // twice.
            dataDisplayList.Add(obj);
        }

        /// <summary>
        /// 注销数据处理对象
        /// </summary>
        /// <param name="obj"></param>
        public void LogoutDataDisplayObj(SendDataInterface obj)
        {
            if (dataDisplayList.Contains(obj))
            {
                dataDisplayList.Remove(obj);
            }
        }
    }
}
