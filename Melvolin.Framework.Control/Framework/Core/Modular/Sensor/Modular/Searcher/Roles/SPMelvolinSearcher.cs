/*
 * Searches serial ports for devices that report on their own. Start builds one connection per port
 * name, and the adapter runs SearchDevice for each on its own thread. For each baud, SearchDevice
 * opens the port, waits and then captures what the device sent unprompted. A baud is accepted once
 * checkReturnData has found a valid packet three times, and the device is then added to
 * ResultList. Start blocks until every port is done or Stop is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    /// <summary>
    /// 协议搜索器
    /// </summary>
    public class SPMelvolinSearcher : AbsSearcher
    {
        /// <summary>
        /// Each text is used as a format string with InvokeSearchLog's arguments: {0} is the port
        /// and {1} the baud.
        /// </summary>
        private static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功", EN = "{0} Open successfully" };
        private static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备", EN = "{0} Successfully found the device" };
        private static Lang SendCommandTips = new Lang() { ZHCN = "{0} 未响应", EN = "{0} does not respond" };


        protected override void Start()
        {
            // With no ports or no bauds, the adapter is never started and ResultList stays empty.
            if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
            {
                return;
            }

            if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
            {
                return;
            }

            List<MelvolinCoreConnect> searchList = new List<MelvolinCoreConnect>();
            // The baud rate is left unset here because SearchDevice sets it before each open.
            for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
            {
                MelvolinCoreConnect connect = new MelvolinCoreConnect();
                connect.Config.SerialPortConfig = new Connector.Entity.SerialPortConfig();
                connect.Config.SerialPortConfig.PortName = SearcherOption.PortNames[i];
                searchList.Add(connect);
            }
            SPSearcherAdapter.SetMelvolinCoreConnects(searchList);
            // Handlers are removed after the blocking call, so repeated BeginStart calls do not
            // stack them on this searcher's adapter.
            SPSearcherAdapter.SearchDevice += SearchDevice;
            // Adds the delegate value as it is now. A listener added to SearchLogEvent later is
            // not seen during this search.
            SPSearcherAdapter.SearchLog += SearchLogEvent;
            // 开始搜索设备，这里会卡住线程,直到搜索完全结束
            SPSearcherAdapter.StartSearchDevice();
            SPSearcherAdapter.SearchDevice -= SearchDevice;
            SPSearcherAdapter.SearchLog -= SearchLogEvent;
        }

        public override void Stop()
        {
            SPSearcherAdapter.StopSearchDevice();
        }

        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        /// <summary>
        /// 实现对当前匹配串口枚举，然后通过已保存的波特率进行baud扫描匹配
        /// 流程
        /// 1. 先要保证得到所有终端传感器的地址、波特率
        /// 2. 打开终端传感器当前串口
        /// 3. 读取配置寄存器的波特率
        /// 4. 如果读取成功，保存读取的波特率，读取不成功则随机读取一个波特率访问，直到访问成功
        /// 5. 获取所有筛选到的，打开成功波特率的传感器
        /// </summary>
        public void SearchDevice(MelvolinCoreConnect connect, SPSearcherAdapter searchDeviceService, int overindex)
        {
            // Each port's thread gets its own receiver, so bytes from different ports never mix.
            RXD rxd = new RXD();
            connect.RegisterReceivedObj(rxd);
            connect.SetConnectType(ConnectType.SerialPort);
            // Counts valid-packet checks for this port across the whole baud loop. It is not reset
            // when the baud changes.
            int checkPortTime = 0;
            for (int k = 0; SearcherOption.Bauds != null && k < SearcherOption.Bauds.Count; k++)
            {
                int baud = SearcherOption.Bauds[k];
                // 打印波特率,方便排查问题
                int sleepTime = SerialPortUtils.GetBaudAutoDelay(baud) + 1000;
                string portName = connect.Config.SerialPortConfig.PortName;
                connect.Config.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);
                string portBandInfo = portName + "," + baud.ToString() + ":";

                try
                {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), portBandInfo);
                }
                catch (Exception)
                {
                    InvokeSearchLog(OpenFailedTips.ToString(), portBandInfo);
                    // A failed open leaves the baud loop at once, so no other baud is tried on
                    // this port. The completion flag is still set below.
                    break;
                }

                Thread.Sleep(sleepTime); //打开后休眠1秒钟,打开时,模块会被复位，所以需要等待,不同波特率要求，芯片反应的需求时间不一样（低速反应速度慢，但要保证读取数据的正确性。

                List<byte> tempData = new List<byte>();
                // Collection pauses while the buffer is copied and resumes afterwards.
                rxd.BolWaitReturn = false;
                if (rxd.dataBuffer.Count > 0)
                {
                    tempData.AddRange(rxd.dataBuffer); // 使用接收器监听的，将模块主动上报的数据清除
                }

                rxd.BolWaitReturn = true;
                if (checkReturnData(tempData))
                {
                    checkPortTime++;
                    // Accepts on the third valid check. Hit 1 gives count 1 and a retry; hit 2
                    // gives 2 and another retry; hit 3 gives 3, which is greater than 2, so the
                    // device is accepted.
                    if (checkPortTime > 2) //做多次确认的目的是为了防止有时候会发生连续几个数据包本充满0x55,偶然接近一个CheckSum
                    {
                        // The connection is closed and the receiver removed before the connection
                        // is handed to the DeviceModel.
                        connect.Close();
                        DeviceModel tempDevice = DeviceModelFactory.CreateDeviceModel(portName, SearcherOption);
                        tempDevice.CoreConnect = connect;
                        tempDevice.DeviceName = portName;
                        this.ResultList.Add(tempDevice);
                        InvokeSearchLog(DeviceFoundSuccessTips.ToString(), portBandInfo);
                        connect.LogoutReceivedObj(rxd);
                        rxd.dataBuffer.Clear();
                        break;
                    }
                    // After this, the code still runs Close and the no-response log below. The
                    // loop's k++ then returns to the same baud, which is opened again.
                    k--; // 对遍历索引 -1,继续进入循环,发送查询设备
                }

                // Each attempt closes the port and empties the buffer, so the next attempt starts
                // with no old bytes.
                connect.Close();
                rxd.dataBuffer.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), portBandInfo);


                Thread.Sleep(10);
            }
            // Set whether the port was found, failed to open or ran out of bauds, so the adapter's
            // wait can end. If an exception escapes first, the adapter's catch sets this slot
            // instead.
            searchDeviceService.Overs[overindex] = true;
        }



        /// <summary>
        /// Looks for a 0x55 byte at index k where more than 12 bytes remain, counting k. It checks
        /// the 11 bytes starting there with CheckSUM and returns true on the first window that
        /// passes. Example: with 20 bytes, only k from 0 to 7 is checked. Null or empty data
        /// returns false.
        /// </summary>
        private bool checkReturnData(List<byte> data)
        {
            for (int k = 0; data != null && k < data.Count; k++)
            {
                //检查数据是否有完整一个数据包，目前没有包含误码和出错灯检查逻辑。
                if (data.Count - 12 > k && data[k] == 0x55)
                {
                    bool sum = MelvolinProtocolUtils.CheckSUM(data.Skip(k).Take(11).ToArray());
                    if (sum)
                    {
                        return sum;
                    }

                }
            }

            return false;
        }

        /// <summary>
        /// Receives bytes from the connection and appends them to dataBuffer only while
        /// BolWaitReturn is true.
        /// </summary>
        private class RXD : DataReceivedInterface
        {
            public bool BolWaitReturn = true;
            public List<byte> dataBuffer = new List<byte>();
            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                // 用以收集返回的数据
                if (BolWaitReturn)
                {
                    dataBuffer.AddRange(data);
                }

            }
        }


    }

}
