/*
 * Searches serial ports for a device that, after receiving the text command "AT+RTK=1", sends data
 * containing one of several NMEA-style sentence headers. Start builds one RTS-enabled SPConnector
 * per port and hooks SearchDevice to the adapter's SearchDevice event around the adapter's Start.
 * SearchDevice tries each baud in turn: it opens the port, sends the command, sleeps, then
 * searches the RXD receiver's accumulated string for the headers. The first matching baud adds a
 * device model to ResultList and ends that port's search. A port that cannot be opened or written
 * is abandoned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Searcher.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    public class SPMelvolinRTK4GSearcher : ISearcher
    {
        public SPSearcherAdapter SPSearcherAdapter { get; set; } = new SPSearcherAdapter();

        /// <summary>
        /// Replaces the adapter created by the property initializer with a fresh instance, so each
        /// searcher starts with its own adapter.
        /// </summary>
        public SPMelvolinRTK4GSearcher()
        {
            this.SPSearcherAdapter = new SPSearcherAdapter();
        }

        #region Override

        /// <summary>
        /// Returns without building connectors when either the port list or the baud list is null
        /// or empty.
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
                // RTS is enabled on each port this searcher opens.
                var serialportConfig = new SerialPortConfig
                {
                    PortName = SearcherOption.PortNames[i]
                    ,
                    RtsEnable = true
                };
                var connector = new SPConnector(serialportConfig);
                connectors.Add(connector);
            }
            SPSearcherAdapter.SetConnectors(connectors);
            // Attached only for the duration of Start and detached afterwards, so calling Start
            // again does not add a second subscription.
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
        /// {0} is the "port,baud:" prefix or the port name; DeviceFoundSuccessTips also takes the
        /// port name and the received text, and SendCommandTips takes the port name.
        /// </summary>
        private static Language.Entity.Lang StartSearchTips = new Language.Entity.Lang { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Language.Entity.Lang OpenSuccessTips = new Language.Entity.Lang { ZHCN = "{0} 打开成功, 发送AT+RTK=1, 等待NAME协议数据返回", EN = "{0} Open successfully, send AT+RTK=1, wait for NAME protocol data to return" };
        private static Language.Entity.Lang OpenFailedTips = new Language.Entity.Lang { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Language.Entity.Lang DeviceFoundSuccessTips = new Language.Entity.Lang { ZHCN = "{0} 成功搜到设备，发送AT+RTK=1,{1} 返回 {2}", EN = "{0} Successfully searched the device, sent AT+RTK=1, {1} returned {2}" };
        private static Language.Entity.Lang SendCommandTips = new Language.Entity.Lang { ZHCN = "{0} 发送AT+RTK=1,{1} 未响应OK", EN = "{0} sends AT+RTK=1, {1} does not respond OK" };

        /// <summary>
        /// Appends every received chunk as text until Collecting is cleared once a device is found
        /// on its connector.
        /// </summary>
        private class RXD : DataReceivedInterface
        {
            public StringBuilder StringBuilder = new StringBuilder();
            public bool Collecting = true;

            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                if (!Collecting)
                    return;
                // Each chunk is appended as the string ByteArrayConvert.ByteArrayToString returns;
                // the searcher reads and clears the builder between attempts.
                StringBuilder.Append(ByteArrayConvert.ByteArrayToString(data));
            }

        }

        /// <summary>
        /// Detection is a substring test on everything appended since the last Clear, so a header
        /// split across two chunks still matches once both are appended.
        /// </summary>
        public void SearchDevice(SPConnector connect)
        {
            RXD RXD = new RXD();
            connect.RegisterReceivedObj(RXD);

            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                int baud = SearcherOption.Bauds[i];
                // The check waits 1000 ms plus this baud-dependent delay.
                int delay = SerialPortUtils.GetBaudAutoDelay(baud);
                string portName = connect.SerialPortConfig.PortName;
                connect.SerialPortConfig.BaudRate = baud;

                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);

                string Prerogative = portName + "," + baud.ToString() + ":";
                try
                {
                    connect.Open();
                    // The command is encoded with Encoding.Default and ends in CR LF; a throw here
                    // is handled the same way as a failed Open.
                    connect.SendData(System.Text.Encoding.Default.GetBytes("AT+RTK=1\r\n"));
                    InvokeSearchLog(OpenSuccessTips.ToString(), Prerogative);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), Prerogative);
                    return;
                }
                System.Threading.Thread.Sleep(1000 + delay);
                // Any one of seven headers anywhere in the accumulated text counts as a match; the
                // builder is turned into a string again for each Contains test.
                if (RXD.StringBuilder.ToString().Contains("$GPGGA")
                    || RXD.StringBuilder.ToString().Contains("$GNGGA")
                    || RXD.StringBuilder.ToString().Contains("$GNRMC")
                    || RXD.StringBuilder.ToString().Contains("$GIRMC")
                    || RXD.StringBuilder.ToString().Contains("$GPATT")
                    || RXD.StringBuilder.ToString().Contains("$GPTXT")
                    || RXD.StringBuilder.ToString().Contains("$GPRMC")
                )
                {
                    // On a match the port is closed before it is handed over as the device's
                    // Connector.
                    connect.Close();
                    var device = CreateDeviceUtils.CreateDeviceModel(portName, this.SearcherOption);
                    device.Connector = connect;
                    device.DeviceName = portName;
                    ResultList.Add(device);
                    InvokeSearchLog(DeviceFoundSuccessTips.ToString(), Prerogative, portName, RXD.StringBuilder.ToString());
                    // The receiver stays registered but stops accumulating, and its text is
                    // discarded after being logged.
                    RXD.Collecting = false;
                    RXD.StringBuilder.Clear();
                    return;
                }

                // No match: close the port, drop the text so the next baud starts empty, log, and
                // pause 10 ms before the next baud.
                connect.Close();
                RXD.StringBuilder.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), Prerogative, portName);
                System.Threading.Thread.Sleep(10);
            }
        }

        #endregion

    }
}
