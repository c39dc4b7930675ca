/*
 * Probes one serial port for a LoRa module by trying each baud from GetBaudList in turn. For each
 * baud it opens the port, sends a configuration query, waits, then checks whether the reply starts
 * with one of the two LoRa keys, with RXD collecting the received bytes between send and check. On
 * the first baud that answers, it reports a device named by the port, records the baud with
 * PutBaud and stops. A port that fails to open ends the whole probe.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Melvolin.DKey.DataKey;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Searcher.Finder.Modular.SerialPort.Interfaces;
using Melvolin.Searcher.Finder.Modular.MelvolinFinder;

namespace Melvolin.Searcher.Finder.Roles
{
    public class SPLORAFinder : SPortFinder<SPLORAFino>
    {
        static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功", EN = "{0} Open successfully" };
        static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备", EN = "{0} Successfully found the device" };
        static Lang SendCommandTips = new Lang() { ZHCN = "{0} 未响应", EN = "{0} does not respond" };

        public override void OnSearch(SPConnector connect)
        {
            //开始搜索
            List<int> bauds = GetBaudList();
            RXD rxd = new RXD();
            // Registered once for all bauds; it is logged out only on the success path.
            connect.RegisterReceivedObj(rxd);
            int successCount = 0;//自动搜索后搜到数量
            for (int b = 0; bauds != null && b < bauds.Count; b++)
            {
                int baud = bauds[b];
                int delay = SerialPortUtils.GetBaudAutoDelay(baud) + 1000;
                string port = connect.SerialPortConfig.PortName;
                // The same connector is reused for every baud; only its configured BaudRate
                // changes before each Open.
                connect.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchTips.ToString(), port, baud);
                string pb = port + "," + baud.ToString() + ":";
                //打开串口
                try
                {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), pb);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), pb);
                    // Returning here skips every remaining baud for this port, not just the
                    // current one.
                    return;
                }
                connect.SendData(Encoding.Default.GetBytes($"AT+CFG=?\r\n"));
                System.Threading.Thread.Sleep(delay);
                List<byte> dataList = new List<byte>();
                // Accumulation is paused while the buffer is copied, then turned back on; bytes
                // that arrive while the flag is false are discarded by RXD.
                rxd.BolWaitReturn = false;
                if (rxd.dataBuffer.Count > 0) dataList.AddRange(rxd.dataBuffer);
                rxd.BolWaitReturn = true;

                //通信成功
                if (CheckReturnData(dataList))
                {
                    successCount++;
                    if (successCount > 0)
                    {
                        connect.Close();
                        // The port name serves as the device id, and the device name comes from
                        // option.Product.
                        DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(port, option.Product, option.DeviceOption);//自动适配设备
                        deviceModel.Connector = connect;
                        InvokeOnFoundDevice(deviceModel);
                        PutBaud(baud);
                        InvokeSearchLog(DeviceFoundSuccessTips.ToString(), pb);
                        connect.LogoutReceivedObj(rxd);
                        rxd.dataBuffer.Clear();
                        return;
                    }
                }
                connect.Close();
                rxd.dataBuffer.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), pb);
                System.Threading.Thread.Sleep(10);
            }
        }
        /// <summary>
        /// Bytes build up without a reset between lines, so every CR LF check decodes all data from
        /// the start, and a reply counts only when it begins with the ADDR or LORA key. A reply of
        /// just CR LF is never tested, because the count must exceed 2.
        /// </summary>
        private bool CheckReturnData(List<byte> data)
        {
            List<byte> rxdDataBuffer = new List<byte>();
            foreach (byte chr in data)
            {
                rxdDataBuffer.Add(chr);
                if (rxdDataBuffer.Count > 2)
                {
                    if (rxdDataBuffer[rxdDataBuffer.Count - 2] == '\r' && rxdDataBuffer[rxdDataBuffer.Count - 1] == '\n')
                    {
                        string line = Encoding.Default.GetString(rxdDataBuffer.ToArray(), 0, rxdDataBuffer.Count - 2);
                        if (line.StartsWith(LORASensorKey.ADDR) || line.StartsWith(LORASensorKey.LORA))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Receives bytes from the connector and appends them only while BolWaitReturn is true.
        /// </summary>
        class RXD : DataReceivedInterface
        {
            public bool BolWaitReturn = true;
            public List<byte> dataBuffer = new List<byte>();
            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                if (BolWaitReturn)
                {
                    dataBuffer.AddRange(data);
                }
            }
        }
    }
}
