/*
 * Searches one serial port for a receiver that answers AT+RTK=1 with NMEA-style text. For each
 * baud rate OnSearch opens the port, sends the command, waits and looks in the text collected by
 * RXD for any of seven sentence headers. The first rate that shows one yields a device named after
 * the port, stores that baud and ends the search. The collected text is cleared after every
 * attempt, so each rate is judged only on what arrived since the previous clear.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Searcher.Finder.Roles
{
    public class SPMelvolinRTK4GFinder : Modular.SerialPort.Interfaces.SPortFinder<Modular.MelvolinFinder.SPMelvolinRTK4GFino>
    {
        static Lang StartSearchTips = new Lang
        {
            ZHCN = "开始搜索串口 {0},波特率 {1}",
            EN = "Start searching serial port {0}, baud rate {1}"
        };

        static Lang OpenSuccessTips = new Lang
        {
            ZHCN = "{0} 打开成功, 发送AT+RTK=1, 等待NAME协议数据返回",
            EN = "{0} Open successfully, send AT+RTK=1, wait for NAME protocol data to return"
        };
        static Lang OpenFailedTips = new Lang
        {
            ZHCN = "{0} 打开失败",
            EN = "Open failed"
        };

        static Lang DeviceFoundSuccessTips = new Lang
        {
            ZHCN = "{0} 成功搜到设备，发送AT+RTK=1,{1} 返回 {2}",
            EN = "{0} Successfully searched the device, sent AT+RTK=1, {1} returned {2}"
        };
        static Lang SendCommandTips = new Lang
        {
            ZHCN = "{0} 发送AT+RTK=1,{1} 未响应OK",
            EN = "{0} sends AT+RTK=1, {1} does not respond OK"
        };

        /// <summary>
        /// Appends every received chunk, converted by ByteArrayConvert.ByteArrayToString, to one
        /// StringBuilder that OnSearch reads and clears.
        /// </summary>
        class RXD : DataReceivedInterface
        {
            public StringBuilder StringBuilder = new StringBuilder();
            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                StringBuilder.Append(ByteArrayConvert.ByteArrayToString(data));
            }
        }
        public override void OnSearch(SPConnector connect)
        {
            var baudList = GetBaudList();
            var DataReceived = new RXD();
            connect.RegisterReceivedObj(DataReceived);
            for (int i = 0; baudList != null && i < baudList.Count; i++)
            {
                var baud = baudList[i];
                int delay = SerialPortUtils.GetBaudAutoDelay(baud);
                var portName = connect.SerialPortConfig.PortName;
                connect.SerialPortConfig.BaudRate = baud;

                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);
                var signature = portName + "," + baud + ":";
                try
                {
                    connect.Open();
                    connect.SendData(Encoding.Default.GetBytes("AT+RTK=1\r\n"));
                    InvokeSearchLog(OpenSuccessTips.ToString(), signature);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), signature);
                    // Failure to open the port ends the search; later baud rates are not tried.
                    return;
                }
                // Waits one second plus the rate-dependent delay before inspecting the text.
                Thread.Sleep(1000 + delay);
                // Any one header anywhere in the accumulated text counts as a match; e.g. text
                // containing "$GNRMC," passes at this rate. The full text is logged with the found
                // message before it is cleared.
                if (DataReceived.StringBuilder.ToString().Contains("$GPGGA") ||
                    DataReceived.StringBuilder.ToString().Contains("$GNGGA") ||
                    DataReceived.StringBuilder.ToString().Contains("$GNRMC") ||
                    DataReceived.StringBuilder.ToString().Contains("$GIRMC")  ||
                    DataReceived.StringBuilder.ToString().Contains("$GPATT") ||
                    DataReceived.StringBuilder.ToString().Contains("$GPTXT") ||
                    DataReceived.StringBuilder.ToString().Contains("$GPRMC"))
                {
                    connect.Close();
                    var device = DeviceModelFactory.CreateDeviceModel(portName, option.Product, option.DeviceOption);
                    device.Connector = connect;
                    InvokeOnFoundDevice(device);
                    PutBaud(baud);
                    InvokeSearchLog(DeviceFoundSuccessTips.ToString(), signature, portName, DataReceived.StringBuilder.ToString());
                    DataReceived.StringBuilder.Clear();
                    return;
                }
                // No header seen: the port is closed, the text discarded, the missing response
                // logged, and the next rate tried after 10 ms.
                connect.Close();
                DataReceived.StringBuilder.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), signature, portName);
                Thread.Sleep(10);
            }
        }
    }
}
