/*
 * Probes each configured serial port for a device that answers a fixed five-byte query with a
 * checksum-valid frame whose decoded address begins with "10023". Start builds one SPConnector per
 * port name and hooks SearchDevice to the adapter's SearchDevice event around the adapter's Start.
 * SearchDevice takes one connector and walks the baud list: it opens the port, sends the query,
 * sleeps, then passes a copy of what the RXD receiver collected to checkReturnData. The first baud
 * that passes closes the port, adds a device model to ResultList and ends that port's search. A
 * port that cannot be opened or written is abandoned at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Searcher.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    public class SPMelvolinLS01Searcher : ISearcher
    {
        public SPSearcherAdapter SPSearcherAdapter { get; set; } = new SPSearcherAdapter();

        #region Override

        /// <summary>
        /// Both option lists must be non-empty; otherwise no connector is built and nothing is
        /// searched.
        /// </summary>
        protected override void Start()
        {
            if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
                return;
            if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
                return;

            List<SPConnector> connectors = new List<SPConnector>();
            // One connector per port name, carrying only the name; the baud rate is set later, per
            // attempt, in SearchDevice.
            for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
            {
                var serialportConfig = new SerialPortConfig
                {
                    PortName = SearcherOption.PortNames[i]
                    ,
                };
                var connector = new SPConnector(serialportConfig);
                connectors.Add(connector);
            }

            SPSearcherAdapter.SetConnectors(connectors);
            // The handler is attached only for the Start call and detached once it returns, so
            // repeated Start calls do not stack duplicate subscriptions on the same adapter.
            SPSearcherAdapter.SearchDevice += SearchDevice;
            SPSearcherAdapter.Start();
            SPSearcherAdapter.SearchDevice -= SearchDevice;
        }

        public override void Stop()
        {
            SPSearcherAdapter.Stop();
        }

        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        #endregion

        #region Search

        /// <summary>
        /// Localized log templates; {0} is either the port name or the "port,baud:" prefix built
        /// per attempt, and {1} is the baud rate in StartSearchTips.
        /// </summary>
        private static Language.Entity.Lang StartSearchTips = new Language.Entity.Lang { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Language.Entity.Lang OpenSuccessTips = new Language.Entity.Lang { ZHCN = "{0} 打开成功", EN = "{0} Open successfully" };
        private static Language.Entity.Lang OpenFailedTips = new Language.Entity.Lang { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Language.Entity.Lang DeviceFoundSuccessTips = new Language.Entity.Lang { ZHCN = "{0} 成功搜到设备", EN = "{0} Successfully found the device" };
        private static Language.Entity.Lang SendCommandTips = new Language.Entity.Lang { ZHCN = "{0} 未响应", EN = "{0} does not respond" };
        /// <summary>
        /// A single RXD receiver is registered for the whole baud loop and reused, with its buffer
        /// cleared between attempts; it is logged out only when a device is found.
        /// </summary>
        public void SearchDevice(SPConnector connect)
        {
            RXD RXD = new RXD();
            connect.RegisterReceivedObj(RXD);
            int index = 0;
            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                int baud = SearcherOption.Bauds[i];
                // The wait is the baud-dependent delay plus a fixed 1000 ms, giving the device
                // time to answer before the buffer is read.
                int delay = SerialPortUtils.GetBaudAutoDelay(baud) + 1000;
                string portName = connect.SerialPortConfig.PortName;
                // The baud is written into the connector's own config before Open, so each attempt
                // opens at this rate.
                connect.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);

                string Prerogative = portName + "," + baud.ToString() + ":";
                // A throw from either Open or SendData is handled as an open failure and ends the
                // search for this port; the remaining bauds are not tried.
                try
                {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), Prerogative);
                    connect.SendData(new byte[] { 0xFF, 0xAA, 0x27, 0x2E, 0x00 });
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), Prerogative);
                    return;
                }

                System.Threading.Thread.Sleep(delay);
                List<byte> buffer = new List<byte>();
                // Collection is paused while the buffer is copied, so chunks arriving during the
                // copy are dropped instead of changing the list mid-copy; it resumes right after.
                RXD.BolWaitReturn = false;
                if (RXD.dataBuffer.Count > 0) { buffer.AddRange(RXD.dataBuffer); }
                RXD.BolWaitReturn = true;

                if (checkReturnData(buffer))
                {
                    index++;
                    if (index > 0)
                    {
                        // On a pass the port is closed before it is stored as the device's
                        // Connector, and the receiver is logged out and emptied so it stops
                        // collecting for this connector.
                        connect.Close();
                        var device = CreateDeviceUtils.CreateDeviceModel(portName, this.SearcherOption);
                        device.Connector = connect;
                        device.DeviceName = portName;
                        ResultList.Add(device);

                        InvokeSearchLog(DeviceFoundSuccessTips.ToString(), Prerogative);
                        connect.LogoutReceivedObj(RXD);
                        RXD.dataBuffer.Clear();
                        return;
                    }
                    else { i--; }
                }
                // On a failed check the port is closed and the buffer emptied so the next baud
                // starts with no leftover bytes.
                connect.Close();
                RXD.dataBuffer.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), Prerogative);
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Scans for the first position that has at least 11 bytes left, starts with 0x55, 0x5F and
        /// whose 11 bytes pass MelvolinProtocolUtils.CheckSUM; that first frame alone decides the
        /// result, and a buffer with no such frame returns false.
        /// </summary>
        private bool checkReturnData(List<byte> data)
        {
            for (int i = 0; data != null && i < data.Count; i++)
            {
                if (data.Count - i >= 11 && i + 1 < data.Count)
                {
                    if (data[i] == 0x55 && data[i + 1] == 0x5F)
                    {
                        byte[] bytes11 = data.Skip(i).Take(11).ToArray();
                        bool bCheckSUM = MelvolinProtocolUtils.CheckSUM(bytes11);
                        if (bCheckSUM)
                        {
                            // By default the address is bytes 2 and 3 read as an unsigned
                            // little-endian value; for example bytes 0x01, 0x02 give "513".
                            string addr = ((ushort)(((UInt16)bytes11[3] << 8) | (UInt16)bytes11[2])).ToString();
                            Int16 gx = (Int16)(((UInt16)bytes11[3] << 8) | (UInt16)bytes11[2]);
                            Int16 gy = (Int16)(((UInt16)bytes11[5] << 8) | (UInt16)bytes11[4]);
                            // On a little-endian host gggg holds bytes 2 to 5 in order, so ANG
                            // reads them as one 32-bit value, low byte first.
                            byte[] gggg = new byte[] { }.Concat(BitConverter.GetBytes(gx)).Concat(BitConverter.GetBytes(gy)).ToArray();
                            UInt32 ANG = BitConverter.ToUInt32(gggg, 0);
                            string bbb = Convert.ToString(ANG, 2);
                            bbb = "".PadLeft(32 - bbb.Length, '0') + bbb;
                            // When the top bit is set the address becomes three dot-separated
                            // fields: bits 30 to 14, bits 13 to 8 and bits 7 to 0. For example
                            // bytes 2 to 5 = 0x05, 0x01, 0x00, 0x80 give ANG 0x80000105 and the
                            // address "0.1.5".
                            if (bbb.StartsWith("1"))
                            {
                                addr = Convert.ToUInt32(bbb.Substring(1, 17), 2).ToString();
                                addr = addr + "." + Convert.ToUInt32(bbb.Substring(18, 6), 2).ToString();
                                addr = addr + "." + Convert.ToUInt32(bbb.Substring(24), 2).ToString();
                            }
                            return addr.StartsWith("10023");
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Collects every received chunk while BolWaitReturn is true; the searcher reads and clears
        /// dataBuffer directly between attempts.
        /// </summary>
        class RXD : DataReceivedInterface
        {
            public bool BolWaitReturn = true;
            public List<byte> dataBuffer = new List<byte>();
            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                if (BolWaitReturn)
                    dataBuffer.AddRange(data);
            }
        }
    }
}
