/*
 * Searches a serial port for a device that announces itself with the text WT55, stepping through
 * the baud list and only listening at each baud. A private receiver is registered once before the
 * loop and appends incoming bytes as text to a StringBuilder. The search loop polls and empties
 * that StringBuilder under the same lock the receiver takes. On the first match the port is
 * closed, a device model carrying the connector is raised to listeners and the baud is remembered.
 * A port that fails to open ends the search.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Utils;
using Melvolin.Searcher.Finder.Finder.Modular.SPort._901Wifi.Entity;
using Melvolin.Searcher.Finder.Modular.SerialPort.Interfaces;

namespace Melvolin.Searcher.Finder.Finder.Modular.SPort._901Wifi
{
    /// <summary>
    /// 基于串口的搜索实现类
    /// </summary>
    public class SPort901WifiFinder : SPortFinder<SPort901WifiFino>
    {
        // --- 语言支持 ---
        static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        /// <summary>
        /// Placeholder {0} in these messages is the "port,baud:" prefix built for each baud.
        /// </summary>
        static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功,准备发送AT命令搜索", EN = "{0} opened successfully, ready to send AT command search" };
        static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        /// <summary>
        /// {1} takes the port name and {2} the text received in the poll that matched.
        /// </summary>
        static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备，发送AT,{1} 返回 {2}", EN = "{0} Successfully found the device, sent AT, {1} returned {2}" };
        static Lang SendCommandTips = new Lang() { ZHCN = "{0} 发送AT,{1} 未响应OK", EN = "{0} sends AT, {1} does not respond OK" };

        #region --- override ---
        /// <summary>
        /// WT55的Wifi搜索,通过串口波特率循环搜索
        /// </summary>
        public override void OnSearch(SPConnector connect)
        {
            // 准备波特率列表
            List<int> bauds = GetBaudList();
            {
                // One receiver serves every baud; its text is cleared after each 100 ms poll, so
                // only fresh replies are checked.
                RXD rxd = new RXD();
                connect.RegisterReceivedObj(rxd);
                // A null baud list means no baud is tried, and the search ends without a result.
                for (int i = 0; bauds != null && i < bauds.Count; i++)
                {
                    int baud = bauds[i];
                    #region --- 搜索波特率 ---
                    string portName = connect.SerialPortConfig.PortName;

                    // The rate is set before Open so the port opens at the baud being tried.
                    connect.SerialPortConfig.BaudRate = baud;
                    InvokeSearchLog(StartSearchTips.ToString(), portName, baud);
                    string log = portName + "," + baud.ToString() + ":";// 每次循环之前拼接起来的log

                    #region --- 打开串口 ---
                    try
                    {
                        connect.Open();

                        InvokeSearchLog(OpenSuccessTips.ToString(), log);
                    }
                    catch (System.Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                        InvokeSearchLog(OpenFailedTips.ToString(), log);
                        // Returning here skips every remaining baud, so one port that cannot open
                        // ends the whole search.
                        return;
                    }
                    #endregion
                    #endregion

                    #region --- 搜索10次,每次100ms ---
                    // Each baud gets about one second: ten polls, 100 ms apart.
                    for (int ii = 0; ii < 10; ii++)
                    {
                        #region --- 等待数据返回 ---
                        Thread.Sleep(100);
                        #endregion

                        #region --- 读取数据 ---
                        string rs;
                        // The lock is taken on the same StringBuilder the receiver appends to, so
                        // no chunk can land between ToString and Clear and be dropped unseen.
                        lock (rxd.StringBuilder)
                        {
                            rs = rxd.StringBuilder.ToString();
                            rxd.StringBuilder.Clear();
                        }
                        #endregion

                        #region --- 检查数据,如果检查数据符合第一条搜索到则设备成功,否则加载下一个波特率搜索 ---
                        // The first reply containing WT55 accepts the current baud; nothing is
                        // sent on the port, the search only listens.
                        if (rs.Contains("WT55"))
                        {
                            // The port is closed before the connector goes into the device model,
                            // so the found device receives it closed.
                            connect.Close();
                            // 找到符合规则的数据
                            DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(portName, option.Product, option.DeviceOption);
                            deviceModel.Connector = connect;

                            // Listeners get the device before the baud is stored and before the
                            // success log is written.
                            InvokeOnFoundDevice(deviceModel);
                            // 保存数据并且跳出所有循环
                            PutBaud(baud);
                            InvokeSearchLog(DeviceFoundSuccessTips.ToString(), log, portName, rs);
                            lock (rxd.StringBuilder)
                            {
                                rxd.StringBuilder.Clear();
                            }
                            return;
                        }
                        else
                        {
                            // Because each poll clears what it read, a WT55 whose bytes straddle
                            // two polls is not matched.
                            continue;
                        }
                        #endregion

                    }
                    #endregion

                    // Reached only after all ten polls miss, so the port is not closed twice.
                    connect.Close();
                    InvokeSearchLog(SendCommandTips.ToString(), log, portName);
                }
            }
        }
        #endregion

        #region --- 类型声明 ---
        /// <summary>
        /// 901Wifi的数据接收
        /// </summary>
        private class RXD : DataReceivedInterface
        {
            public StringBuilder StringBuilder = new StringBuilder();
            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                lock (StringBuilder)
                {
                    // Each received chunk is turned into text as it arrives, so a poll sees every
                    // chunk since the last Clear, joined in order.
                    StringBuilder.Append(ByteArrayConvert.ByteArrayToString(data));
                }
            }
        }
        #endregion
    }
}
