/*
 * Finds serial GPS receivers by trying each configured port at each configured baud rate and
 * checking whether the text received during a short wait contains one of several NMEA-style
 * sentence headers. Start builds one SPConnector per port name in SearcherOption and hands the
 * list to SPSearcherAdapter. SearchDevice is attached to the adapter's event only while the
 * adapter's Start runs. SearchDevice collects incoming text through an RXD receiver. The first
 * baud rate that yields a matching header adds a DeviceModel to ResultList and ends the attempts
 * for that port.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    using Melvolin.Framework.Core.Modular.Language.Entity;
    using Melvolin.Framework.Core.Modular.Sensor.Device;
    using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
    using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
    using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
    using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
    using Melvolin.Framework.Core.Modular.Sensor.Utils;
    using Melvolin.Framework.Core.Searcher.Utils;
    using Melvolin.Framework.Core.Utils;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Text;
    using System.Threading;

    public class SPGps0183Searcher : ISearcher
    {
        private static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功,等待NAME协议数据返回", EN = "{0} Open successfully, wait for NAME protocol data to return" };
        private static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备，{1} 返回 {2}", EN = "{0} Successfully found the device, {1} returned {2}" };
        private static Lang SendCommandTips = new Lang() { ZHCN = "{0} 发送AT,{1} 未响应OK", EN = "{0} sends AT, {1} does not respond OK" };
        public SPSearcherAdapter SPSearcherAdapter { get; set; } = new SPSearcherAdapter();

        protected override void Start()
        {
            // An empty or null port list or baud list ends the search before any connector is
            // built or the adapter is used.
            if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0) { return; }
            if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0) { return; }

            var connectors = new List<SPConnector>();
            {
                for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
                {
                    var config = new SerialPortConfig() { PortName = SearcherOption.PortNames[i] };
                    var connector = new SPConnector(config);
                    connectors.Add(connector);
                }
            }

            SPSearcherAdapter.SetConnectors(connectors);
            // The handler is detached as soon as the adapter's Start returns, so events raised
            // after that no longer reach SearchDevice.
            SPSearcherAdapter.SearchDevice += new SPSearcherAdapter.SearchDeviceHandler(this.SearchDevice);
            SPSearcherAdapter.Start();
            SPSearcherAdapter.SearchDevice -= new SPSearcherAdapter.SearchDeviceHandler(this.SearchDevice);
        }

        public override void Stop()
        {
            SPSearcherAdapter.Stop();
        }

        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        /// <summary>
        /// One RXD serves every baud attempt on this port, and its buffer is cleared between
        /// attempts.
        /// </summary>
        public void SearchDevice(SPConnector connect)
        {
            //1.注册数据返回通道
            var rxd = new RXD();
            connect.RegisterReceivedObj(rxd);

            // Baud rates are tried in list order, and the first one that matches wins.
            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                //1.1 修改串口配置，串口，波特率，超时时间
                var Baud = SearcherOption.Bauds[i];
                // The wait after opening is 1000 ms plus this per-baud extra delay.
                int auto_delay = SerialPortUtils.GetBaudAutoDelay(Baud);

                var PortName = connect.SerialPortConfig.PortName;
                // The baud rate is written into the connector's config before Open, so Open uses
                // it, and the value stays there if this baud matches.
                connect.SerialPortConfig.BaudRate = Baud;
                InvokeSearchLog(StartSearchTips.ToString(), PortName, Baud);
                //1.2 打开串口
                var _SerialPortInfo = PortName + "," + Baud.ToString() + ":";

                try
                {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), _SerialPortInfo);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), _SerialPortInfo);

                    // A failed Open abandons all remaining baud rates for this port, not just the
                    // current one.
                    rxd.Enabled = false;
                    return;
                }

                // Bytes arriving during this sleep are appended to rxd.StringBuilder by the
                // receive callback.
                Thread.Sleep(1000 + auto_delay);

                string ret = rxd.StringBuilder.ToString();
                // The match is a substring test on all the accumulated text, so a header split
                // across callbacks still matches once joined; for example "$GP" followed by
                // "RMC,..." contains "$GPRMC".
                if (!string.IsNullOrEmpty(ret) && (ret.Contains("$GPGGA") ||
                                                   ret.Contains("$GNGGA") ||
                                                   ret.Contains("$GNRMC") ||
                                                   ret.Contains("$GIRMC") ||
                                                   ret.Contains("$GPATT") ||
                                                   ret.Contains("$GPTXT") ||
                                                   ret.Contains("$GPRMC")))
                {
                    //现在确定了一个串口的波特率
                    connect.Close();
                    // The connector is closed but kept on the device, with BaudRate still set to
                    // the matching rate.
                    var device = CreateDeviceUtils.CreateDeviceModel(PortName, SearcherOption);
                    device.Connector = connect;
                    device.DeviceName = PortName;

                    ResultList.Add(device);
                    InvokeSearchLog(DeviceFoundSuccessTips.ToString(), _SerialPortInfo, PortName, rxd.StringBuilder.ToString());

                    rxd.StringBuilder.Clear();
                    rxd.Enabled = false;
                    return;
                }

                // When nothing matches, the port is closed and the buffer emptied so that the next
                // baud rate starts with no leftover text.
                connect.Close();
                rxd.StringBuilder.Clear();

                InvokeSearchLog(SendCommandTips.ToString(), _SerialPortInfo, PortName);

                Thread.Sleep(10);
            }
            // Reached only when every baud rate failed; disabling the receiver stops any further
            // appends.
            rxd.Enabled = false;
        }

        /// <summary>
        /// Accumulates received bytes as text while Enabled is true. Enabled is volatile so that a
        /// write from SearchDevice is seen by the callback, which may run on another thread.
        /// </summary>
        class RXD : DataReceivedInterface
        {
            public StringBuilder StringBuilder = new StringBuilder();
            public volatile bool Enabled = true;
            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                if (!Enabled) { return; }
                StringBuilder.Append(ByteArrayConvert.ByteArrayToString(data));
            }
        }
    }
}
