/*
 * Probes each configured serial port by sending a fixed frame at each rate in SearcherOption.Bauds
 * and checking the reply. Start builds one SPConnector per port name and runs them through
 * SPSearcherAdapter, with SearchDevice attached only for that call. SearchDevice opens the port at
 * each rate, sends the frame, waits, and passes the captured bytes to checkReturnData. The first
 * rate that passes adds one device named after the port to ResultList and ends the search for that
 * port. The RXD receiver buffers replies and can be paused while they are copied.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.MelvolinConfig;
using Melvolin.Framework.Core.Searcher.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles {
    /// <summary>
    /// TTL搜寻器
    /// </summary>
    public class SPMelvolinLC01Searcher : ISearcher
    {
        /// <summary>
        /// Unlike Start in the CAN searcher, this Start reuses the same adapter instance and only
        /// replaces its connectors.
        /// </summary>
        public SPSearcherAdapter SPSearcherAdapter { get; set; } = new SPSearcherAdapter();

        protected override void Start()
        {
            // Either check returns with nothing started.
            if (this.SearcherOption.PortNames == null || this.SearcherOption.PortNames.Length == 0) return;

            if (this.SearcherOption.Bauds == null || this.SearcherOption.Bauds.Count == 0) return;

            List<SPConnector> connectors = new List<SPConnector>();
            for (int i = 0; this.SearcherOption.PortNames != null && i < this.SearcherOption.PortNames.Length; i++)
            {
                SerialPortConfig x = new SerialPortConfig();
                x.PortName = this.SearcherOption.PortNames[i];
                SPConnector conn = new SPConnector(x);
                connectors.Add(conn);
            }

            //启用搜索器
            this.SPSearcherAdapter.SetConnectors(connectors);
            this.SPSearcherAdapter.SearchDevice += this.SearchDevice;
            this.SPSearcherAdapter.Start();
            this.SPSearcherAdapter.SearchDevice -= this.SearchDevice;
        }

        /// <summary>
        /// 暂停或停止搜索
        /// </summary>
        public override void Stop()
        {
            this.SPSearcherAdapter.Stop();
        }

        public override bool IsSearching()
        {
            return this.SPSearcherAdapter.GetRuning();
        }

        /// <summary>
        /// 搜索设备
        /// </summary>
        public void SearchDevice(SPConnector connect)
        {
            // One receiver is registered for all rates of this port and logged out when a device
            // is found.
            RXD DataReceived = new RXD();
            //注册事件
            connect.RegisterReceivedObj(DataReceived);
            int deviceCount = 0; //该串口设备数量

            //循环波特率
            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                int baud = SearcherOption.Bauds[i];
                //根据波特率自动设置延迟
                int delay = SerialPortUtils.GetBaudAutoDelay(baud) + 1000;
                string portName = connect.SerialPortConfig.PortName;

                connect.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);

                String signature = portName + "," + baud.ToString() + ":";
                try
                {
                    // The frame is sent right after the open. A failure in either the open or the
                    // send abandons all remaining rates.
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), signature);
                    //发射
                    connect.SendData(new byte[] { 0xFF, 0xAA, 0x27, 0x2E, 0x00 });
                }
                catch (System.Exception e)
                {
                    Debug.WriteLine(e.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), signature);
                    return;
                }

                //等待(不是阻塞，因为这在单独的线程里面)
                Thread.Sleep(delay);

                List<byte> listData = new List<byte>();
                // Receiving pauses while the buffer is copied, so it is not appended to mid-copy.
                // Bytes arriving during the pause are dropped, and receiving resumes right after.
                DataReceived.BolWaitReturn = false;
                if (DataReceived.dataBuffer.Count > 0)
                    listData.AddRange(DataReceived.dataBuffer); //复制数据
                DataReceived.BolWaitReturn = true;

                if (checkReturnData(listData))
                {
                    deviceCount++;
                    if (deviceCount > 0)
                    {
                        // The port is closed before the device is created. The device keeps this
                        // connector and is named by the port alone, so a port yields at most one
                        // device.
                        connect.Close();
                        DeviceModel findDevice = CreateDeviceUtils.CreateDeviceModel(portName, SearcherOption);
                        findDevice.Connector = connect;
                        findDevice.DeviceName = portName;
                        ResultList.Add(findDevice);
                        InvokeSearchLog(DeviceFoundSuccessTips.ToString(), signature);

                        //注销连接
                        connect.LogoutReceivedObj(DataReceived);
                        //再次清空数据防止后期数据粘包
                        DataReceived.dataBuffer.Clear();
                        return;
                    }
                }

                //WT901C 在异常后所有波特率打开失败,永远无法搜到设备.所以尝试了关闭-打开串口的方式解决了此问题
                connect.Close();
                // Clearing makes the next rate's check see only its own replies.
                DataReceived.dataBuffer.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), signature);
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Returns the verdict of the first 11-byte packet that starts with 0x55 0x5F and passes
        /// CheckSUM, ignoring any later packets. Returns false when no such packet exists.
        /// </summary>
        private bool checkReturnData(List<byte> data)
        {
            for (int i = 0; data != null && i < data.Count; i++)
            {
                if (data.Count - i >= 11 && i + 1 < data.Count)
                {
                    if (data[i] == 0x55 && data[i + 1] == 0x5f)
                    {
                        byte[] packet = data.Skip(i).Take(11).ToArray();

                        bool isCheckSUM = MelvolinProtocolUtils.CheckSUM(packet);
                        if (isCheckSUM)
                        {
                            // By default the serial is bytes 2 to 3 as an unsigned little-endian
                            // number: 0x10,0x27 gives "10000".
                            string deviceSN = ((ushort)(packet[3] << 8 | packet[2])).ToString();

                            short v1 = (short)(packet[3] << 8 | packet[2]);
                            short v2 = (short)(packet[5] << 8 | packet[4]);
                            byte[] temp = System.BitConverter.GetBytes(v1).Concat(System.BitConverter.GetBytes(v2)).ToArray();
                            // On a little-endian host, alice is bytes 2 to 5 with byte 2 lowest.
                            uint alice = System.BitConverter.ToUInt32(temp, 0);

                            string dataStr = Convert.ToString(alice, 2);
                            dataStr = "".PadLeft(32 - dataStr.Length, '0') + dataStr;

                            // With the top bit set, the serial becomes bits 30–14, 13–8 and 7–0
                            // joined by dots. Bytes 2 to 5 of 0x01,0x41,0x00,0x80 give alice
                            // 0x80004101 and "1.1.1".
                            if (dataStr.StartsWith("1"))
                            {
                                deviceSN = Convert.ToUInt32(dataStr.Substring(1, 17), 2).ToString();
                                deviceSN += "." + Convert.ToUInt32(dataStr.Substring(18, 6), 2).ToString();
                                deviceSN += "." + Convert.ToUInt32(dataStr.Substring(18 + 6), 2).ToString();
                            }

                            // The packet's verdict is whether the serial starts with "10024".
                            isCheckSUM = deviceSN.StartsWith("10024");

                            return isCheckSUM;
                        }
                    }
                }
            }
            return false;
        }

        #region 语言显示

        private static Lang StartSearchTips = new Lang
        {
            ZHCN = "开始搜索串口 {0},波特率 {1}",
            EN = "Start searching serial port {0}, baud rate {1}"
        };
        private static Lang OpenSuccessTips = new Lang
        {
            ZHCN = "{0} 打开成功",
            EN = "{0} Open successfully"
        };
        private static Lang OpenFailedTips = new Lang
        {
            ZHCN = "{0} 打开失败",
            EN = "Open failed"
        };
        private static Lang DeviceFoundSuccessTips = new Lang
        {
            ZHCN = "{0} 成功搜到设备",
            EN = "{0} Successfully found the device"
        };
        private static Lang SendCommandTips = new Lang
        {
            ZHCN = "{0} 未响应",
            EN = "{0} does not respond"
        };

        #endregion

        #region "内部类"
        /// <summary>
        /// Appends received bytes only while BolWaitReturn is true.
        /// </summary>
        private class RXD : DataReceivedInterface
        {
            public bool BolWaitReturn = true;
            public List<byte> dataBuffer = new List<byte>();
            public void OnDataReceived(byte[] data)
            {
                if (BolWaitReturn) dataBuffer.AddRange(data);
            }
        }
        #endregion

    }
}
