/*
 * Searches one serial port for a device whose decoded name begins with 10024. OnSearch registers
 * an RXD collector, then for each baud rate opens the port, sends a fixed five-byte query, waits
 * and snapshots the collected bytes for checkReturnData. The first baud rate whose reply passes
 * ends the search, with one device named after the port and that baud stored. The buffer is
 * cleared after each attempt so replies do not carry into the next rate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Searcher.Finder.Roles
{
    public class SPMelvolinLC01Finder : Modular.SerialPort.Interfaces.SPortFinder<Modular.MelvolinFinder.SPMelvolinLC01Fino>
    {
        static Lang StartSearchTips = new Lang
        {
            ZHCN = "开始搜索串口 {0},波特率 {1}",
            EN = "Start searching serial port {0}, baud rate {1}"
        };

        static Lang OpenSuccessTips = new Lang
        {
            ZHCN = "{0} 打开成功",
            EN = "{0} Open successfully"
        };
        static Lang OpenFailedTips = new Lang
        {
            ZHCN = "{0} 打开失败",
            EN = "Open failed"
        };
        static Lang DeviceFoundSuccessTips = new Lang
        {
            ZHCN = "{0} 成功搜到设备",
            EN = "{0} Successfully found the device"
        };
        static Lang SendCommandTips = new Lang
        {
            ZHCN = "{0} 未响应",
            EN = "{0} does not respond"
        };

        /// <summary>
        /// Appends received bytes only while BolWaitReturn is true. OnSearch sets it false around
        /// the snapshot, so bytes arriving during the copy are discarded instead of added.
        /// </summary>
        class RXD : DataReceivedInterface
        {
            public bool BolWaitReturn = true;
            public List<byte> dataBuffer = new List<byte>();
            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                if (BolWaitReturn)
                    dataBuffer.AddRange(data);
            }
        }

        /// <summary>
        /// 搜索方式
        /// </summary>
        /// <param name="connect"></param>
        public override void OnSearch(SPConnector connect)
        {
            var baudList = GetBaudList();
            var DataReceived = new RXD();
            connect.RegisterReceivedObj(DataReceived);

            var successCount = 0;
            for (int i = 0; baudList != null && i < baudList.Count; i++)
            {
                var baud = baudList[i];
                // The wait before reading is the rate-dependent delay plus one second.
                int delay = SerialPortUtils.GetBaudAutoDelay(baud) + 1000;
                var portName = connect.SerialPortConfig.PortName;
                connect.SerialPortConfig.BaudRate = baud;

                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);
                var signature = portName + "," + baud + ":";
                try
                {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), signature);
                    connect.SendData(new byte[] { 0xff, 0xaa, 0x27, 0x2E, 0x00 });
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), signature);
                    // A port that fails to open ends the whole search; later baud rates are not
                    // tried.
                    return;
                }
                Thread.Sleep(delay);
                var collectData = new List<byte>();
                DataReceived.BolWaitReturn = false;
                if (DataReceived.dataBuffer.Count > 0)
                {
                    collectData.AddRange(DataReceived.dataBuffer);
                }
                DataReceived.BolWaitReturn = true;
                // On a match the port is closed, the device is reported, and the collector is
                // unregistered and emptied before returning. Otherwise the port is closed, the
                // buffer emptied and the next rate tried after 10 ms.
                if (checkReturnData(collectData) == true)
                {
                    successCount++;
                    if (successCount > 0)
                    {
                        connect.Close();
                        var device = DeviceModelFactory.CreateDeviceModel(portName, option.Product, option.DeviceOption);
                        device.Connector = connect;
                        InvokeOnFoundDevice(device);
                        PutBaud(baud);
                        InvokeSearchLog(DeviceFoundSuccessTips.ToString(), signature);
                        connect.LogoutReceivedObj(DataReceived);
                        DataReceived.dataBuffer.Clear();
                        return;
                    }
                    else
                    {
                        i--;
                    }
                }
                connect.Close();
                DataReceived.dataBuffer.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), signature);
                Thread.Sleep(10);
            }
        }
        /// <summary>
        /// Scans for the first 11-byte frame that starts 55 5F and passes
        /// MelvolinProtocolUtils.CheckSUM. That frame alone decides the result. False comes back
        /// when none is found, including for null or too-short data. The default name is bytes 2
        /// and 3 read low byte first as an unsigned decimal, e.g. 28 27 gives 0x2728 = "10024".
        /// </summary>
        bool checkReturnData(List<byte> data)
        {
            for (int i = 0; data != null && i < data.Count; i++)
            {
                if (data.Count - i >= 11 && (i + 1) < data.Count)
                {
                    if (data[i] == 0x55 && data[i + 1] == 0x5F)
                    {
                        var list = data.Skip(i).Take(11).ToArray();
                        if (MelvolinProtocolUtils.CheckSUM(list) == true)
                        {
                            var devicename = ((ushort)((list[3] << 8) | list[2])).ToString();

                            //短码名称解析
                            short v1 = (short)((list[3] << 8) | list[2]);
                            short v2 = (short)((list[5] << 8) | list[4]);
                            // On a little-endian machine bytes 2..5 become el = list[2] |
                            // list[3]<<8 | list[4]<<16 | list[5]<<24. ELDT is its 32-bit binary
                            // text, padded with leading zeros.
                            byte[] bytes3 = BitConverter.GetBytes(v1).Concat(BitConverter.GetBytes(v2)).ToArray();
                            UInt32 el = BitConverter.ToUInt32(bytes3, 0);
                            string ELDT = Convert.ToString(el, 2);
                            ELDT = "".PadLeft(32 - ELDT.Length, '0') + ELDT;
                            // With the top bit set the name becomes three dot-separated decimal
                            // fields, 17, 6 and 8 bits wide. E.g. bytes 02 01 CA 89 give el
                            // 0x89CA0102 and name "10024.1.2".
                            if (ELDT.StartsWith("1"))
                            {
                                devicename = Convert.ToUInt32(ELDT.Substring(1, 17), 2).ToString();
                                devicename += "." + Convert.ToUInt32(ELDT.Substring(18, 6), 2).ToString();
                                devicename += "." + Convert.ToUInt32(ELDT.Substring(24), 2).ToString();

                            }

                            // Only the text prefix is compared, so a longer first field such as
                            // 100241 also passes.
                            return devicename.StartsWith("10024");
                        }
                    }
                }
            }
            return false;
        }
    }
}
