/*
 * Searches serial ports for a device that emits checksum-valid frames starting with 0x55; no
 * request is written, so only data the device sends unprompted is checked. Start creates one
 * SPConnector per port and hooks SearchDevice to the adapter's SearchDevice event around the
 * adapter's Start. SearchDevice listens at each baud in turn and passes a copy of what its RXD
 * receiver gathered to checkReturnData. A device is recorded only after the check has passed a
 * third time on that port, with each earlier pass repeating the same baud. A port that cannot be
 * opened is abandoned.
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
    public class SPMelvolinSearcher : ISearcher
    {
        public SPSearcherAdapter SPSearcherAdapter { get; set; } = new SPSearcherAdapter();

        #region Override

        /// <summary>
        /// Both the port list and the baud list must be non-empty, or no connector is built.
        /// </summary>
        protected override void Start()
        {
            if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
                return;
            if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
                return;

            List<SPConnector> connectors = new List<SPConnector>();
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
            // The handler is subscribed only around Start and then removed, so repeated Start
            // calls do not duplicate it.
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

        private static Language.Entity.Lang StartSearchTips = new Language.Entity.Lang { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Language.Entity.Lang OpenSuccessTips = new Language.Entity.Lang { ZHCN = "{0} 打开成功", EN = "{0} Open successfully" };
        private static Language.Entity.Lang OpenFailedTips = new Language.Entity.Lang { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Language.Entity.Lang DeviceFoundSuccessTips = new Language.Entity.Lang { ZHCN = "{0} 成功搜到设备", EN = "{0} Successfully found the device" };
        private static Language.Entity.Lang SendCommandTips = new Language.Entity.Lang { ZHCN = "{0} 未响应", EN = "{0} does not respond" };
        /// <summary>
        /// index counts passing checks for this connector across the whole baud loop and is never
        /// reset, so passes at different bauds add up.
        /// </summary>
        public void SearchDevice(SPConnector connect)
        {
            RXD RXD = new RXD();
            connect.RegisterReceivedObj(RXD);
            int index = 0;
            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                int baud = SearcherOption.Bauds[i];
                int delay = SerialPortUtils.GetBaudAutoDelay(baud) + 1000;
                string portName = connect.SerialPortConfig.PortName;
                connect.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);

                string Prerogative = portName + "," + baud.ToString() + ":";
                // Only Open is attempted here; a failure logs and ends the search for this port,
                // skipping the remaining bauds.
                try { connect.Open(); InvokeSearchLog(OpenSuccessTips.ToString(), Prerogative); }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), Prerogative);
                    return;
                }

                // Waits the baud-dependent delay plus 1000 ms to let frames arrive before reading.
                System.Threading.Thread.Sleep(delay);
                List<byte> buffer = new List<byte>();
                // Collection pauses during the copy, so chunks arriving meanwhile are dropped; it
                // resumes right after.
                RXD.BolWaitReturn = false;
                if (RXD.dataBuffer.Count > 0)
                    buffer.AddRange(RXD.dataBuffer);

                RXD.BolWaitReturn = true;

                if (checkReturnData(buffer))
                {
                    // Trace: first pass sets index 1; i-- and the loop's i++ return to the same
                    // baud after the port is closed, the buffer is cleared and the no-response
                    // message is logged. The second pass sets index 2 and repeats again; the third
                    // sets index 3, passes index > 2, and the device is recorded.
                    index++;
                    if (index > 2)
                    {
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
                // Clearing here keeps bytes from one attempt out of the next, including between
                // repeated passes at the same baud.
                connect.Close();
                RXD.dataBuffer.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), Prerogative);
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Returns true at the first index that has at least 13 bytes from it onward (Count - 12
        /// &gt; i), holds 0x55, and whose next 11 bytes pass MelvolinProtocolUtils.CheckSUM. For a
        /// 13-byte buffer only position 0 is tried, and a buffer of 12 bytes or fewer always
        /// returns false.
        /// </summary>
        private bool checkReturnData(List<byte> data)
        {
            for (int i = 0; data != null && i < data.Count; i++)
            {
                if (data.Count - 12 > i)
                {
                    if (data[i] == 0x55)
                    {
                        bool bCheckSUM = MelvolinProtocolUtils.CheckSUM(data.Skip(i).Take(11).ToArray());
                        if (bCheckSUM)
                        {
                            return bCheckSUM;
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Gathers every received chunk while BolWaitReturn is true; SearchDevice copies and clears
        /// dataBuffer between attempts.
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
