/*
 * Searches the configured serial ports for devices that speak a Modbus-style protocol. Start
 * builds one connection per port name and hands them to an SPSearcherAdapter, which calls
 * SearchDevice for each connection. SearchDevice tries each configured baud in order. On the first
 * baud it listens briefly for unsolicited data; if any arrives, the port is treated as streaming
 * ("high mode") and a frame is validated with CheckHighModeData. Otherwise it polls every address
 * from GetModbusAddrList with a one-register read. Each match becomes a DeviceModel in ResultList,
 * and the first baud that yields a match ends the search on that port.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.IxtaNex.Modular.WT_VB01.Searcher
{
    public class SPModbus16VB01Searcher : AbsSearcher
    {
        /// <summary>
        /// Receive handler that only appends incoming bytes to a buffer; SearchDevice clears and
        /// reads that buffer between sends, so it holds whatever arrived since the last clear.
        /// </summary>
        private class SPModbus16SearcherDataReceived : DataReceivedInterface
        {
            public List<byte> dataBuffer = new List<byte>();

            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                dataBuffer.AddRange(data);
            }
        }

        /// <summary>
        /// Does nothing when no port names or no bauds are configured. Otherwise each connection
        /// gets only its port name here, because SearchDevice sets the baud rate for each attempt.
        /// </summary>
        protected override void Start()
        {
            if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
            {
                return;
            }

            if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
            {
                return;
            }

            List<MelvolinCoreConnect> connects = new List<MelvolinCoreConnect>();
            // A new adapter replaces any previous one on each start, and IsSearching and Stop act
            // on whichever adapter was set last.
            base.SPSearcherAdapter = new SPSearcherAdapter();
            for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
            {
                MelvolinCoreConnect connect = new MelvolinCoreConnect();
                connect.Config.SerialPortConfig = new SerialPortConfig();
                connect.Config.SerialPortConfig.PortName = SearcherOption.PortNames[i];
                connects.Add(connect);
            }
            SPSearcherAdapter.SetMelvolinCoreConnects(connects);
            SPSearcherAdapter.SearchDevice += SearchDevice;
            SPSearcherAdapter.SearchLog += SearchLogEvent;
            SPSearcherAdapter.StartSearchDevice();

            SPSearcherAdapter.SearchDevice -= SearchDevice;
            SPSearcherAdapter.SearchLog -= SearchLogEvent;
            InvokeSearchLog("开始搜索");
        }

        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        public override void Stop()
        {
            SPSearcherAdapter.StopSearchDevice();
        }

        /// <summary>
        /// 搜索设备
        /// </summary>
        public void SearchDevice(MelvolinCoreConnect connect, SPSearcherAdapter searchDeviceService, int overindex)
        {
            // A fresh handler is created for each call and registered on the connection, so its
            // buffer only collects bytes received during this search.
            SPModbus16SearcherDataReceived moduleSearcherDataReceived = new SPModbus16SearcherDataReceived();
            connect.LogoutReceivedObj(moduleSearcherDataReceived);
            connect.RegisterReceivedObj(moduleSearcherDataReceived);
            connect.SetConnectType(ConnectType.SerialPort);
            // Candidate addresses, with the configured default address tried first.
            List<byte> modbusAddrList = GetModbusAddrList();
            // Decided only while handling the first baud; later bauds reuse that decision, so a
            // port judged to be streaming is never polled and a silent port is never re-listened.
            bool bolSearchHighModel = false;
            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                bool bolSearchThisBaud = false;
                int baud = SearcherOption.Bauds[i];
                // The delay from GetBaudAutoDelay is the wait, in milliseconds, after each poll at
                // this baud.
                int baudAutoDelay = SerialPortUtils.GetBaudAutoDelay(baud);
                string portName;
                // Log prefix for this attempt, for example "COM3,9600:".
                string id = (portName = connect.Config.SerialPortConfig.PortName) + "," + baud + ":";
                connect.Config.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog("开始搜索串口 {0},波特率 {1}", portName, baud);
                try
                {
                    connect.Open();
                    InvokeSearchLog("{0} 打开成功,准备开始搜索", id);
                }
                catch (Exception)
                {
                    InvokeSearchLog("{0} 打开失败", id);
                    // A port that fails to open stops the baud loop for this connection, but its
                    // Overs slot is still set below.
                    break;
                }

                // On the first baud only, waits 300 ms without sending anything; any bytes
                // received in that time mark the device as one that transmits unprompted.
                if (!bolSearchHighModel && i == 0)
                {
                    Thread.Sleep(300);
                    if (moduleSearcherDataReceived.dataBuffer.Count > 0)
                    {
                        bolSearchHighModel = true;
                    }
                }

                if (bolSearchHighModel)
                {
                    // Another 100 ms lets more of the stream arrive, and more than four bytes are
                    // needed before a frame check is attempted.
                    Thread.Sleep(100);
                    byte[] bResult;
                    if (moduleSearcherDataReceived.dataBuffer.Count > 4 && CheckHighModeData(moduleSearcherDataReceived.dataBuffer.ToArray(), out bResult))
                    {
                        DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(SearcherOption);
                        // The frame's first byte is the address: the name shows it in hex and ADDR
                        // stores it in decimal, so 0x50 gives the suffix "50" and ADDR "80".
                        deviceModel.DeviceName = portName + "," + baud + "," + bResult[0].ToString("X2");
                        deviceModel.CoreConnect = connect;
                        deviceModel.SetDeviceData("ADDR", bResult[0].ToString() ?? "");
                        deviceModel.SetDeviceData("HighMode", "1");
                        ResultList.Add(deviceModel);
                        bolSearchThisBaud = true;
                        InvokeSearchLog("{0} 发送：{1} 返回：{2}", id, ByteArrayConvert.ByteArrayToHexString(moduleSearcherDataReceived.dataBuffer.ToArray()), ByteArrayConvert.ByteArrayToHexString(bResult));
                    }
                }
                else
                {
                    // Every address is polled even after a match, so several devices on one bus
                    // can be found at the same baud. The buffer is cleared before each send so
                    // that earlier bytes are dropped.
                    for (int j = 0; j < modbusAddrList.Count; j++)
                    {
                        byte modbusId = modbusAddrList[j];
                        byte[] read = Modbus16Utils.GetRead(modbusId, 0, 1);
                        moduleSearcherDataReceived.dataBuffer.Clear();
                        connect.SendData(read);
                        Thread.Sleep(baudAutoDelay);
                        List<byte> readData = new List<byte>();
                        if (moduleSearcherDataReceived.dataBuffer.Count > 0)
                        {
                            readData.AddRange(moduleSearcherDataReceived.dataBuffer);
                        }

                        byte[] modbus = new byte[0];
                        // The reply is judged from the request and a snapshot of the bytes
                        // received after the wait.
                        if (Modbus16Utils.FindModbus(read, readData.ToArray(), out modbus))
                        {
                            DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(SearcherOption);
                            deviceModel.DeviceName = portName + "," + baud + "," + modbusId.ToString("X2");
                            deviceModel.CoreConnect = connect;
                            deviceModel.SetDeviceData("ADDR", modbusId.ToString() ?? "");
                            deviceModel.SetDeviceData("HighMode", "0");
                            ResultList.Add(deviceModel);
                            bolSearchThisBaud = true;
                            InvokeSearchLog("{0} 发送：{1} 返回：{2}", id, ByteArrayConvert.ByteArrayToHexString(read), ByteArrayConvert.ByteArrayToHexString(modbus));
                        }
                        else
                        {
                            InvokeSearchLog("{0} 发送 {1}：无返回", id, ByteArrayConvert.ByteArrayToHexString(read));
                        }
                    }
                }

                // Closing and clearing after each baud lets the next attempt reopen the port at
                // the new rate; a match at this baud skips the remaining bauds.
                connect.Close();
                moduleSearcherDataReceived.dataBuffer.Clear();
                InvokeSearchLog("{0} 搜索结束", id);
                if (bolSearchThisBaud)
                {
                    break;
                }
            }

            connect.LogoutReceivedObj(moduleSearcherDataReceived);
            // Marks this connection's slot as finished in the adapter, whether or not a device was
            // found.
            searchDeviceService.Overs[overindex] = true;
        }



        /// <summary>
        /// Scans the bytes one at a time for a frame with a first byte other than 0xFF, function
        /// code 3, byte count 12, then 12 data bytes and a two-byte CRC, 17 bytes in all. Bytes
        /// that break this shape are dropped from the front of the working list. Returns true with
        /// the frame in bResult once its CRC passes; on a false return bResult may still hold the
        /// last rejected candidate.
        /// </summary>
        private bool CheckHighModeData(byte[] data, out byte[] bResult)
        {
            List<byte> list = new List<byte>();
            bResult = new byte[0];
            foreach (byte item in data)
            {
                list.Add(item);
                if (list[0] == byte.MaxValue)
                {
                    list.RemoveAt(0);
                }
                else if (list.Count > 1 && list[1] != 3)
                {
                    list.RemoveAt(0);
                }
                else if (list.Count > 2)
                {
                    if (list[2] != 12)
                    {
                        list.RemoveAt(0);
                    }
                    else if (list.Count >= list[2] + 5)
                    {
                        bResult = list.ToArray();
                        if (Modbus16Utils.CheckModbusCrc16(bResult))
                        {
                            return true;
                        }

                        // After a CRC failure, drops one byte and resynchronises on the next 3,
                        // stopping once the list could again begin a frame or is too short to
                        // judge.
                        list.RemoveAt(0);
                        while (list.Count > 1)
                        {
                            int index = list.IndexOf(3);
                            if (index == -1)
                            {
                                list.Clear();
                                break;
                            }

                            // Removing index-1 bytes moves the found 3 to position 1, the
                            // function-code slot; for example, a 3 at index 4 ends up at index 1.
                            if (index > 1)
                            {
                                list.RemoveRange(0, index - 1);
                            }

                            if (list[0] == byte.MaxValue)
                            {
                                list.RemoveAt(0);
                            }
                            else
                            {
                                if (list.Count <= 1)
                                {
                                    break;
                                }

                                if (list[1] != 3)
                                {
                                    list.RemoveAt(0);
                                }
                                else
                                {
                                    if (list.Count <= 2 || list[2] == 12)
                                    {
                                        break;
                                    }

                                    list.RemoveAt(0);
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The configured DefaultId, parsed as hex, comes first, followed by every other value from
        /// 0 to 254 with no repeats. If parsing throws, the first entry stays 50.
        /// </summary>
        private List<byte> GetModbusAddrList()
        {
            List<byte> list = new List<byte>();
            byte b = 50;
            try
            {
                b = (byte)Convert.ToInt32(SearcherOption.DefaultId, 16);
            }
            catch (Exception)
            {
            }

            list.Add(b);
            for (byte b2 = 0; b2 < byte.MaxValue; b2 = (byte)(b2 + 1))
            {
                if (!list.Contains(b2))
                {
                    list.Add(b2);
                }
            }

            return list;
        }
    }
}
