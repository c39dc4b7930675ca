/*
 * Probes a serial port baud by baud for a device whose data holds a frame starting with 0x55 that
 * passes the checksum. For each baud from GetBaudList it opens the port, lets data collect in an
 * RXD receiver and checks the captured bytes. A device model is reported only after three valid
 * passes, and the baud is then cached through PutBaud. A failure to open abandons the port, not
 * just the baud. The static Lang fields are the localized log lines written at each step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Modular.SerialPort.Interfaces;
using Melvolin.Searcher.Finder.Modular.MelvolinFinder;
using Melvolin.Searcher.Finder.Utils;

namespace Melvolin.Searcher.Finder.Roles
{
    /// <summary>
    /// Wit串口产品2.0搜索仪
    /// </summary>
    public class SPMelvolinFinder : SPortFinder<SPMelvolinFino>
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
        public override void OnSearch(SPConnector connect)
        {
            List<int> baudList = GetBaudList();
            RXD rxd = new RXD();
            connect.RegisterReceivedObj(rxd);
            // Worked case: one valid pass at the first baud and two at the next bring the count to
            // 3, so the device is reported at the second baud.
            int successCount = 0;
            for (int b = 0; baudList != null && b < baudList.Count; b++)
            {
                int baud = baudList[b];
                // The listening time is the utility's delay for this baud plus one fixed extra
                // second.
                int needDelayByDefaultBaud = SerialPortUtils.GetBaudAutoDelay(baud) + 1000;
                string portName = connect.SerialPortConfig.PortName;
                connect.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);

                string show = portName + "," + baud.ToString() + ":";
                try
                {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), show);
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), show);
                    // Break, not continue: once the port fails to open, no further baud is tried
                    // on it.
                    break;
                }
                Thread.Sleep(needDelayByDefaultBaud);
                List<byte> lstRet = new List<byte>();


                // Appending is paused while the buffer is copied, then resumed so that later
                // chunks are collected again.
                rxd.BolWaitReturn = false;
                if (rxd.dataBuffer.Count > 0)
                {
                    lstRet.AddRange(rxd.dataBuffer);
                }
                rxd.BolWaitReturn = true;
                if (CheckReturnData(lstRet))
                {
                    successCount++;
                    if (successCount > 2)
                    {
                        connect.Close();
                        // The connector is closed before it is handed over. The model is keyed by
                        // port name and named after option.Product, and the found baud stays set
                        // in the connector config.
                        var dm = DeviceModelFactory.CreateDeviceModel(portName, option.Product, option.DeviceOption);
                        dm.Connector = connect;
                        InvokeOnFoundDevice(dm);
                        PutBaud(baud);
                        InvokeSearchLog(DeviceFoundSuccessTips.ToString(), show);
                        // The receiver is unregistered and its buffer cleared only on this path;
                        // the loop then exits.
                        connect.LogoutReceivedObj(rxd);
                        rxd.dataBuffer.Clear();
                        break;
                    }
                    // After a valid frame the same baud is tried again, so it must give valid data
                    // three times before a device is reported. Any failed pass moves on to the
                    // next baud without resetting successCount.
                    b--;
                }

                // These steps run after every pass that does not report a device, valid passes
                // included, so a retry of the same baud reopens the port with an empty buffer.
                connect.Close();
                rxd.dataBuffer.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), show);
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Looks for a 0x55 byte that has at least 13 bytes from it to the end, counting itself,
        /// and whose 11-byte slice passes CheckSUM. E.g. in a 20-byte buffer only start positions 0
        /// to 7 are tried. Null or shorter data returns false.
        /// </summary>
        bool CheckReturnData(List<byte> data)
        {
            for (int i = 0; data != null && i < data.Count; i++)
            {
                if (data.Count - 12 > i)
                {
                    byte b1 = data[i];
                    if (b1 == 0x55)
                    {
                        bool checkSum = MelvolinProtocolUtils.CheckSUM(data.Skip(i).Take(11).ToArray());
                        if (checkSum)
                        {
                            return checkSum;
                        }
                    }
                }
            }
            return false;
        }

        public SPMelvolinFinder()
        {
        }

        /// <summary>
        /// Receiver registered on the connector for the whole probe. BolWaitReturn decides whether
        /// incoming chunks are appended, and dataBuffer keeps accumulating across chunks until a
        /// pass clears it.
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
