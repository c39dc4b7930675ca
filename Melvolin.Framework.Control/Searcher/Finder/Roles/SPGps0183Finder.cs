/*
 * Detects a GPS receiver on one serial port by listening for NMEA sentence headers at each baud
 * rate from the base class's list, without sending anything. For each baud the port is opened and
 * left to collect incoming text for about a second plus a baud-dependent delay. The buffer is then
 * checked for any of several GGA, RMC, ATT or TXT headers. The first baud that yields one creates
 * a device model bound to the connector and ends the search, and a port that fails to open ends it
 * too.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Searcher.Finder.Modular.MelvolinFinder;
using Melvolin.Searcher.Finder.Modular.SerialPort.Interfaces;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Searcher.Finder.Roles
{
    public class SPGps0183Finder : SPortFinder<SPGps0183Fino>
    {
        public override void OnSearch(SPConnector connect)
        {
            //波特率列表
            List<int> baudList = GetBaudList();

            RXD dataReceived = new RXD();
            // One receiver serves every baud; its text buffer is emptied after each attempt so
            // earlier output cannot satisfy a later baud.
            connect.RegisterReceivedObj(dataReceived);

            //搜索查询设备
            for (int i = 0; baudList != null && i < baudList.Count; i++)
            {
                int baud = baudList[i];
                //自动计算延时
                int delay = SerialPortUtils.GetBaudAutoDelay(baud);
                string portName = connect.SerialPortConfig.PortName;
                connect.SerialPortConfig.BaudRate = baud;
                //开始搜索提示
                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);
                string search = portName + "," + baud + ":";

                try
                {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), search);
                }
                catch (Exception ex)                 //打开异常
                {
                    Debug.WriteLine(ex.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), search);
                    return;
                }

                // No query is sent: the device is expected to stream sentences on its own, so the
                // wait is long enough to catch periodic output, e.g. 1000 ms plus whatever
                // SerialPortUtils gives for this baud.
                Thread.Sleep(1000 + delay);
                string str = dataReceived.StringBuilder.ToString();
                // Accepts the baud when any one of these headers appears anywhere in the buffer;
                // an empty buffer fails at once.
                if (!string.IsNullOrEmpty(str) && (str.Contains("$GPGGA") || str.Contains("$GNGGA") || str.Contains("$GNRMC") || str.Contains("$GIRMC") || str.Contains("$GPRMC") || str.Contains("$GPATT") || str.Contains("$GPTXT")))
                {
                    //创建设备
                    connect.Close();
                    // The port has just been closed, so the connector reaches the new model
                    // closed; unlike the AT search, no device name is set here.
                    DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(portName, option.Product, option.DeviceOption);
                    deviceModel.Connector = connect;
                    InvokeOnFoundDevice(deviceModel);

                    //把波特率返回波特率池中
                    PutBaud(baud);
                    InvokeSearchLog(DeviceFoundSuccessTips.ToString(), search, portName, dataReceived.StringBuilder.ToString());
                    dataReceived.StringBuilder.Clear();
                    break;
                }
                connect.Close();
                dataReceived.StringBuilder.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), search, portName);
                Thread.Sleep(10);
            }
        }

        #region 语言

        static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功,等待NAME协议数据返回", EN = "{0} Open successfully, wait for NAME protocol data to return" };
        static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备，{1} 返回 {2}", EN = "{0} Successfully found the device, {1} returned {2}" };
        static Lang SendCommandTips = new Lang() { ZHCN = "{0} 发送AT,{1} 未响应OK", EN = "{0} sends AT, {1} does not respond OK" };

        #endregion

        class RXD : DataReceivedInterface
        {
            public void OnDataReceived(byte[] data)
            {
                // Each received chunk is converted to text and appended, so a sentence split
                // across chunks still matches as a whole.
                StringBuilder.Append(ByteArrayConvert.ByteArrayToString(data));
            }
            public StringBuilder StringBuilder = new StringBuilder();
        }
    }
}
