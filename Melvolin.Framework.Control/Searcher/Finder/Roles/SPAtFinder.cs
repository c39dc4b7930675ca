/*
 * Probes one serial port for a device that answers the text command AT with OK, trying each baud
 * rate from the base class's list in turn. A nested receiver collects incoming chunks as text
 * while the search thread sends, sleeps for a baud-dependent delay and then inspects what arrived.
 * The first baud that yields OK produces a device model bound to the same connector, and the
 * search stops there. A port that fails to open ends the whole search.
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
    public class SPAtFinder : SPortFinder<SPortAtFino>
    {
        public override void OnSearch(SPConnector connect)
        {
            //波特率列表
            List<int> baudList = GetBaudList();

            // Registered once before the loop and reused for every baud, so its buffer is cleared
            // after each attempt to keep one baud's reply from counting for the next.
            RXD dataReceived = new RXD();
            connect.RegisterReceivedObj(dataReceived);

            //搜索查询设备
            for (int i = 0; baudList != null && i < baudList.Count; i++)
            {
                int baud = baudList[i];
                //自动计算延时
                int delay = SerialPortUtils.GetBaudAutoDelay(baud);
                string portName = connect.SerialPortConfig.PortName;
                // The baud is written into the shared port config before Open, so each Open uses
                // the baud under test.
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
                    // Returning here ends the search for every remaining baud, not just this one.
                    return;
                }

                Thread.Sleep(10);
                //发送AT查询查询发送
                connect.SendData(Encoding.Default.GetBytes("AT\r\n"));
                // The reply is read only after this wait, so text that arrives later is not seen
                // for this baud.
                Thread.Sleep(delay);
                // A plain substring test: any received text containing OK anywhere in the buffer
                // counts as a match.
                if (dataReceived.StringBuilder.ToString().Contains("OK"))
                {
                    //创建设备
                    connect.Close();
                    // The port is closed just above, before the connector is handed to the model;
                    // the model's name is the bare port name.
                    DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(portName, option.Product, option.DeviceOption);
                    deviceModel.Connector = connect;
                    deviceModel.DeviceName = portName;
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

        /// <summary>
        /// Message templates for InvokeSearchLog; {0}, {1} and {2} are filled in the order of the
        /// extra arguments at each call, e.g. search string, then port name, then received text.
        /// </summary>
        static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功,准备发送AT命令搜索", EN = "{0} opened successfully, ready to send AT command search" };
        static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备，发送AT,{1} 返回 {2}", EN = "{0} Successfully found the device, sent AT, {1} returned {2}" };
        static Lang SendCommandTips = new Lang() { ZHCN = "{0} 发送AT,{1} 未响应OK", EN = "{0} sends AT, {1} does not respond OK" };

        #endregion

        class RXD : DataReceivedInterface
        {
            public void OnDataReceived(byte[] data)
            {
                // Called with each received chunk, which is converted to text and appended, so a
                // reply split across several chunks is still matched as a whole.
                StringBuilder.Append(ByteArrayConvert.ByteArrayToString(data));
            }
            public StringBuilder StringBuilder = new StringBuilder();
        }
    }
}
