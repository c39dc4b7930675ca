/*
 * Searches a serial port for a device that sends packets without being asked. For each baud from
 * GetBaudList, it opens the port, waits, copies what the private RXD receiver has collected, and
 * looks for a 0x55 0x61 packet header. A device is reported only on the third match. When that
 * happens the baud is saved, the connector is handed to the new DeviceModel, and the search stops.
 * If the port fails to open, the whole search ends without trying later bauds.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;
using Melvolin.Searcher.Finder.Finder.Modular.SPort.Bwt901ble.Entity;
using Melvolin.Searcher.Finder.Modular.SerialPort.Interfaces;

namespace Melvolin.Searcher.Finder.Finder.Modular.SPort.Bwt901ble
{
    /// <summary>
    /// Bwt901ble查找器
    /// </summary>
    public class SPBwt901bleFinder : SPortFinder<SPBwt901bleFino>
    {
        // --- 语言支持 ---
        static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功", EN = "{0} Open successfully" };
        static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备", EN = "{0} Successfully found the device" };
        static Lang SendCommandTips = new Lang() { ZHCN = "{0} 未响应", EN = "{0} does not respond" };

        #region --- override ---
        public override void OnSearch(SPConnector connect)
        {
            #region --- 准备波特率列表 ---
            List<int> bauds = GetBaudList();
            #endregion

            #region --- 准备数据接收处理回调 ---
            RXD rxd = new RXD();
            connect.RegisterReceivedObj(rxd);
            #endregion

            int successCount = 0;
            // A null baud list skips the loop, so nothing is opened or reported.
            for (int j = 0; bauds != null && j < bauds.Count; j++)
            {
                int baud = bauds[j];
                #region --- 搜索波特率 ---
                // The wait is the baud-specific delay plus one second, which gives a streaming
                // device time to send at least one full packet.
                int delay = SerialPortUtils.GetBaudAutoDelay(baud) + 1000;
                string portName = connect.SerialPortConfig.PortName;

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
                    // Returning here ends the search at the first baud whose port cannot be
                    // opened.
                    return;
                }
                #endregion
                #endregion


                // The port stays open during this sleep, so RXD keeps filling dataBuffer.
                Thread.Sleep(delay);

                #region --- 读取数据 ---
                List<byte> readData = new List<byte>(); // 读取到的数据
                // Clearing the flag makes OnDataReceived drop incoming chunks while the buffer is
                // copied. The flag is set again right after the copy.
                rxd.BolWaitReturn = false;
                if (rxd.dataBuffer.Count > 0)
                    readData.AddRange(rxd.dataBuffer); // 读取

                rxd.BolWaitReturn = true;
                #endregion

                #region --- 检查数据 ---
                if (CheckReturnData(readData))
                {
                    successCount++;
                    // successCount is never reset between bauds, so hits counted at earlier bauds also
                    // count toward this one.
                    if (successCount > 2) // 因为会受到干扰,需要多次确认
                    {
                        // The port is closed before the model is built, and the same connector
                        // object becomes the device's connector.
                        connect.Close();
                        // 找到符合规则的数据
                        DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(portName, option.Product, option.DeviceOption);
                        deviceModel.Connector = connect;

                        InvokeOnFoundDevice(deviceModel);
                        // 保存数据并且跳出所有循环
                        PutBaud(baud);
                        InvokeSearchLog(DeviceFoundSuccessTips.ToString(), log);
                        // Unregistering keeps RXD from collecting data from the connector that now
                        // belongs to the found device.
                        connect.LogoutReceivedObj(rxd);
                        rxd.dataBuffer.Clear();
                        return;
                    }
                    else
                    {
                        // Stepping j back reruns this baud. The close, clear, log and sleep steps
                        // below still run first, so each check starts with a reopened port and an
                        // empty buffer. Example: three matches in a row at one baud give
                        // successCount 1, 2, 3, and the device is reported on the third.
                        j--;// 同一个波特率需要多次确认才能确定该波特率是正确的
                    }
                }
                #endregion

                connect.Close();
                rxd.dataBuffer.Clear();// 清空缓存

                InvokeSearchLog(SendCommandTips.ToString(), log);

                Thread.Sleep(10);

            }
        }

        /// <summary>
        /// A header counts only when i &lt; Count - 12, so at least 12 bytes must follow the 0x55
        /// byte. This also keeps data[i + 1] in range. With 20 bytes, only start positions 0 to 7
        /// are tested.
        /// </summary>
        private bool CheckReturnData(List<byte> data)
        {
            // 查找以0x55 0x61开头的数据包
            for (int i = 0; data != null && i < data.Count; i++)
            {
                if (data.Count - 12 > i)
                {
                    if (data[i] == 0x55 && data[i + 1] == 0x61)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region --- 私有类对数据处理回调 ---
        /// <summary>
        /// RXD事件回调
        /// </summary>
        private class RXD : DataReceivedInterface
        {
            /// <summary>
            /// Gate read by OnDataReceived. When false, received chunks are discarded and not
            /// buffered.
            /// </summary>
            public bool BolWaitReturn = true;
            /// <summary>
            /// Filled on the connector's receive callback and read and cleared by OnSearch between
            /// bauds.
            /// </summary>
            public List<byte> dataBuffer = new List<byte>();

            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                if (BolWaitReturn)
                {
                    dataBuffer.AddRange(data);
                }
            }
        }
        #endregion
    }
}
