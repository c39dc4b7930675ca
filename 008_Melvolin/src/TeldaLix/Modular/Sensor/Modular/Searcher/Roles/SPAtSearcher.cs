/*
 * Searches serial ports for devices that answer an AT command. Start builds one SPConnector per
 * configured port name and lets SPSearcherAdapter call SearchDevice with each one. For each baud
 * rate in turn, SearchDevice opens the port, sends "AT\r\n", waits a delay derived from the baud
 * rate and looks for "OK" in the text received so far. The first baud rate that answers adds a
 * device named by the port and ends the search of that port. Text received is collected by the RXD
 * receiver object and cleared after each try.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Searcher.Utils;
using static Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface.SPSearcherAdapter;

#pragma warning disable CS1591
#pragma warning disable CS4014

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    /// <summary>
    /// 串口AT命令搜索器
    /// </summary>
    public class SPAtSearcher : ISearcher
    {
        public SPSearcherAdapter SPSearcherAdapter { get; set; } = new SPSearcherAdapter();

        /// <summary>
        /// 开始搜索提示
        /// </summary>
        private static Language.Entity.Lang StartSearchTips = new Language.Entity.Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        /// <summary>
        /// 搜索至设备，成功打开设备提示
        /// </summary>
        private static Language.Entity.Lang OpenSuccessTips = new Language.Entity.Lang() { ZHCN = "{0} 打开成功,准备发送AT命令搜索", EN = "{0} opened successfully, ready to send AT command search" };
        /// <summary>
        /// 搜索至设备，设备打开失败提示
        /// </summary>
        private static Language.Entity.Lang OpenFailedTips = new Language.Entity.Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        /// <summary>
        /// 搜索至设备，成功发送AT命令提示
        /// </summary>
        private static Language.Entity.Lang DeviceFoundSuccessTips = new Language.Entity.Lang() { ZHCN = "{0} 成功搜到设备，发送AT,{1} 返回 {2}", EN = "{0} Successfully found the device, sent AT, {1} returned {2}" };
        /// <summary>
        /// 搜索至设备，设备无响应AT命令提示
        /// </summary>
        private static Language.Entity.Lang SendCommandTips = new Language.Entity.Lang() { ZHCN = "{0} 发送AT,{1} 未响应OK", EN = "{0} sends AT, {1} does not respond OK" };

        /// <summary>
        /// 开始搜索
        /// </summary>
        protected override void Start()
        {
            if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
            {
                return;
            }
            if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
            {
                return;
            }
            List<SPConnector> connectors = new List<SPConnector>();
            for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
            {
                SerialPortConfig serialPortConfig = new SerialPortConfig();
                serialPortConfig.PortName = SearcherOption.PortNames[i];
                SPConnector connect = new SPConnector(serialPortConfig);
                connectors.Add(connect);
            }
            // Unlike the Modbus searcher, this reuses the existing adapter rather than creating a
            // new one each time.
            SPSearcherAdapter.SetConnectors(connectors);
            SPSearcherAdapter.SearchDevice += SearchDevice;
            SPSearcherAdapter.Start();
            SPSearcherAdapter.SearchDevice -= SearchDevice;

        }
        /// <summary>
        /// 停止搜索
        /// </summary>
        public override void Stop()
        {
            SPSearcherAdapter.Stop();
        }
        /// <summary>
        /// 是否正在搜索
        /// </summary>
        /// <returns></returns>
        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        /// <summary>
        /// Appends each received chunk, converted to text, to one StringBuilder, so a reply split
        /// across several chunks can still match "OK".
        /// </summary>
        private class RXD : Connector.Interface.DataReceivedInterface
        {
            public StringBuilder StringBuilder = new StringBuilder();

            void Connector.Interface.DataReceivedInterface.OnDataReceived(byte[] data)
            {
                StringBuilder.Append(Melvolin.Framework.Core.Utils.ByteArrayConvert.ByteArrayToString(data));
            }
        }

        /// <summary>
        /// 搜索设备接口实现
        /// </summary>
        /// <param name="connect"></param>
        public void SearchDevice(SPConnector connect)
        {
            RXD rxd = new RXD();
            connect.RegisterReceivedObj(rxd);

            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                int baud = SearcherOption.Bauds[i];
                int delay = Melvolin.Framework.Core.Modular.Sensor.Utils.SerialPortUtils.GetBaudAutoDelay(baud);
                string currentPortName = connect.SerialPortConfig.PortName;
                connect.SerialPortConfig.BaudRate = baud;
                this.InvokeSearchLog(StartSearchTips.ToString(), currentPortName, baud);

                string logTxt = currentPortName + "," + baud.ToString() + ":";
                try
                {
                    connect.Open();
                    this.InvokeSearchLog(OpenSuccessTips.ToString(), logTxt);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    this.InvokeSearchLog(OpenFailedTips.ToString(), logTxt);
                    // A port that can't be opened ends its search at once, and no later baud rates
                    // are tried.
                    return;
                }

                // Text received since the last clear, including anything that arrives right after
                // Open, counts toward the "OK" match.
                Thread.Sleep(10);
                connect.SendData(Encoding.Default.GetBytes("AT" + "\r\n"));
                Thread.Sleep(delay);
                // Any "OK" anywhere in the collected text counts as a reply, not just a whole
                // line.
                if (rxd.StringBuilder.ToString().Contains("OK"))
                {
                    connect.Close();
                    DeviceModel deviceModel = CreateDeviceUtils.CreateDeviceModel(SearcherOption);
                    deviceModel.Connector = connect;
                    deviceModel.DeviceName = currentPortName;
                    // The result is added while holding a lock on ResultList.
                    lock (ResultList) { ResultList.Add(deviceModel); }
                    // AT命令测试成功
                    this.InvokeSearchLog(DeviceFoundSuccessTips.ToString(), logTxt, currentPortName, rxd.StringBuilder.ToString());
                    rxd.StringBuilder.Clear();
                    // 停止搜索更高输出
                    return;
                }
                else
                {
                    connect.Close();
                    // Clearing keeps a late reply at this baud rate from being counted at the next
                    // one.
                    rxd.StringBuilder.Clear();
                    // 波特率测试失败，未找到设备,发送AT数据失败
                    this.InvokeSearchLog(SendCommandTips.ToString(), logTxt, currentPortName);
                }
                Thread.Sleep(10);
            }
        }

    }
}
