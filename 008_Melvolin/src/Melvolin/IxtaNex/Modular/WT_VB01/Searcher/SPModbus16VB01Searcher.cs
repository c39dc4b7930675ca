/*
 * Searches serial ports for WT_VB01 Modbus devices by trying each configured baud rate per port.
 * Start builds one SPConnector per port name and hands them to a fresh SPSearcherAdapter, which
 * calls SearchDevice with each connector. SearchDevice opens the port and first listens: if the
 * device already sends data unprompted, CheckHighModeData picks a valid frame out of that stream.
 * Otherwise it polls the address list from GetModbusAddrList and checks each reply. Found devices
 * go into ResultList with their address, and the search of a port stops at the first baud rate
 * that yields any device.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Searcher.Utils;
using static Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface.SPSearcherAdapter;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.IxtaNex.Modular.WT_VB01.Searcher
{
    public class SPModbus16VB01Searcher : ISearcher
    {
        public SPSearcherAdapter SPSearcherAdapter { get; set; } = new SPSearcherAdapter();

        /// <summary>
        /// 开始搜索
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
            List<SPConnector> connectors = new List<SPConnector>();
            // A new adapter is made on each call, so Stop and IsSearching act on the adapter from
            // the most recent Start.
            this.SPSearcherAdapter = new SPSearcherAdapter();
            for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
            {
                SerialPortConfig serialPortConfig = new SerialPortConfig();
                serialPortConfig.PortName = SearcherOption.PortNames[i];
                SPConnector connect = new SPConnector(serialPortConfig);
                connectors.Add(connect);
            }
            SPSearcherAdapter.SetConnectors(connectors);
            // SearchDevice is attached only around the adapter's Start call and detached right
            // after it returns.
            SPSearcherAdapter.SearchDevice += SearchDevice;
            SPSearcherAdapter.Start();
            SPSearcherAdapter.SearchDevice -= SearchDevice;

            InvokeSearchLog("开始搜索");
        }

        /// <summary>
        /// 是否正在搜索中
        /// </summary>
        /// <returns></returns>
        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        /// <summary>
        /// 停止搜索
        /// </summary>
        public override void Stop()
        {
            SPSearcherAdapter.Stop();
        }

        /// <summary>
        /// Collects every byte received on the connector into one list, and SearchDevice reads and
        /// clears that list between steps.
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
        /// 搜索设备接口实现
        /// </summary>
        /// <param name="connect"></param>
        public void SearchDevice(SPConnector connect)
        {
            List<DeviceModel> deviceModelList = new List<DeviceModel>();
            SPModbus16SearcherDataReceived spModbus16SearcherDataReceived = new SPModbus16SearcherDataReceived();
            connect.LogoutReceivedObj(spModbus16SearcherDataReceived);
            connect.RegisterReceivedObj(spModbus16SearcherDataReceived);

            List<byte> addrList = GetModbusAddrList();

            bool bolHasHighBandData = false;
            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                bool bolHasDevice = false;
                int baud = SearcherOption.Bauds[i];
                int delay = SerialPortUtils.GetBaudAutoDelay(baud);
                string currentPortName = connect.SerialPortConfig.PortName;
                connect.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(string.Format("开始搜索串口 {0},波特率 {1}", currentPortName, baud));

                string logTxt = currentPortName + "," + baud.ToString() + ":";
                try
                {
                    // The baud rate set just above takes effect here, and on success the connector
                    // keeps it in its SerialPortConfig, so a device found at this baud carries
                    // that rate with it.
                    connect.Open();
                    InvokeSearchLog(string.Format("{0} 打开成功,准备开始搜索", logTxt));
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    InvokeSearchLog(string.Format("{0} 打开失败", logTxt));
                    // A port that fails to open ends the search of that port, so no later baud
                    // rates are tried on it.
                    connect.LogoutReceivedObj(spModbus16SearcherDataReceived);
                    return;
                }

                // Only on the first baud rate, wait 300 ms without sending anything; any bytes
                // that arrive mean the device is streaming on its own. Once set, the flag stays
                // set for every later baud rate on this port, so those skip polling too.
                if (!bolHasHighBandData && i == 0)
                {
                    Thread.Sleep(300);
                    if (spModbus16SearcherDataReceived.dataBuffer.Count > 0)
                    {
                        bolHasHighBandData = true;
                    }
                }

                if (bolHasHighBandData)
                {
                    Thread.Sleep(100);
                    // More than 4 bytes are needed before parsing, since the shortest frame
                    // CheckHighModeData accepts is 5 bytes.
                    if (spModbus16SearcherDataReceived.dataBuffer.Count > 4)
                    {
                        if (baud == 230400)
                        {
                            Console.WriteLine(spModbus16SearcherDataReceived.dataBuffer.Count);
                        }
                        if (CheckHighModeData(spModbus16SearcherDataReceived.dataBuffer.ToArray(), out byte[] bResult))
                        {
                            DeviceModel deviceModel = CreateDeviceUtils.CreateDeviceModel(SearcherOption);
                            // Example: port COM3 at 9600 with address 0x32 gives the name
                            // "COM3,9600,32", while ADDR below is stored in decimal as "50".
                            deviceModel.DeviceName = currentPortName + "," + baud.ToString() + "," + bResult[0].ToString("X2");
                            deviceModel.Connector = connect;
                            deviceModel.SetDeviceData("ADDR", bResult[0].ToString());
                            // Marks the device as streaming by storing the key itself as its
                            // value, while polled devices store an empty string under the same
                            // key.
                            deviceModel.SetDeviceData(WTVB01SensorKey.HighMode, WTVB01SensorKey.HighMode);
                            this.ResultList.Add(deviceModel);
                            bolHasDevice = true;
                            InvokeSearchLog(string.Format("{0} 发送：{1} 返回：{2}", logTxt, ByteArrayConvert.ByteArrayToHexString(spModbus16SearcherDataReceived.dataBuffer.ToArray()), ByteArrayConvert.ByteArrayToHexString(bResult)));
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < addrList.Count; j++)
                    {
                        byte addr = addrList[j];
                        byte[] dataToSend = Modbus16Utils.GetRead(addr, 0, 1);

                        // Clearing before sending means only bytes that arrive after this request
                        // are matched against it.
                        spModbus16SearcherDataReceived.dataBuffer.Clear();
                        connect.SendData(dataToSend);
                        Thread.Sleep(delay);
                        List<byte> dataReceiveBuffer = new List<byte>();

                        if (spModbus16SearcherDataReceived.dataBuffer.Count > 0)
                        {
                            dataReceiveBuffer.AddRange(spModbus16SearcherDataReceived.dataBuffer);
                        }

                        byte[] dataReceive = new byte[0];
                        // Each address that answers adds its own device, and polling goes on
                        // through the whole list at this baud rate.
                        if (Modbus16Utils.FindModbus(dataToSend, dataReceiveBuffer.ToArray(), out dataReceive))
                        {
                            DeviceModel deviceModel = CreateDeviceUtils.CreateDeviceModel(SearcherOption);
                            deviceModel.DeviceName = currentPortName + "," + baud.ToString() + "," + addr.ToString("X2");
                            deviceModel.Connector = connect;
                            deviceModel.SetDeviceData("ADDR", addr.ToString());
                            deviceModel.SetDeviceData(WTVB01SensorKey.HighMode, "");
                            this.ResultList.Add(deviceModel);
                            bolHasDevice = true;
                            InvokeSearchLog(string.Format("{0} 发送：{1} 返回：{2}", logTxt, ByteArrayConvert.ByteArrayToHexString(dataToSend), ByteArrayConvert.ByteArrayToHexString(dataReceive)));
                        }
                        else
                        {
                            InvokeSearchLog(string.Format("{0} 发送 {1}：无返回", logTxt, ByteArrayConvert.ByteArrayToHexString(dataToSend)));
                        }
                    }
                }
                connect.Close();
                // Clearing here keeps bytes received at one baud rate out of the check at the
                // next.
                spModbus16SearcherDataReceived.dataBuffer.Clear();

                InvokeSearchLog(string.Format("{0} 搜索结束", logTxt));

                // Stopping at the first baud rate with any device leaves the connector set to that
                // rate.
                if (bolHasDevice)
                {
                    break;
                }
            }
            connect.LogoutReceivedObj(spModbus16SearcherDataReceived);
        }

        /// <summary>
        /// Scans a byte stream for a frame shaped as address, 0x03, a length byte N, N data bytes
        /// and a 2-byte CRC, which is N+5 bytes in all. Returns true with that frame in bResult
        /// once its CRC passes. On false, bResult is either empty or holds the last candidate that
        /// failed the CRC.
        /// </summary>
        private bool CheckHighModeData(byte[] data, out byte[] bResult)
        {
            List<byte> dataReceiveBuffer = new List<byte>();
            bResult = new byte[0];
            foreach (var item in data)
            {
                dataReceiveBuffer.Add(item);
                // A leading 0xFF is dropped, so a frame whose first byte is 0xFF is never
                // accepted.
                if (dataReceiveBuffer[0] == 0xFF)
                {
                    dataReceiveBuffer.RemoveAt(0);
                    continue;
                }

                if (dataReceiveBuffer.Count > 1)
                {
                    if (dataReceiveBuffer[1] != 0x03)
                    {
                        dataReceiveBuffer.RemoveAt(0);
                        continue;
                    }
                }

                if (dataReceiveBuffer.Count > 2)
                {
                    // Example: a length byte of 0x04 makes the frame complete at 9 bytes, and the
                    // CRC is then checked over all 9.
                    if (dataReceiveBuffer.Count >= dataReceiveBuffer[2] + 5)
                    {
                        bResult = dataReceiveBuffer.ToArray();
                        if (Modbus16Utils.CheckModbusCrc16(bResult))
                        {
                            return true;
                        }
                        else
                        {
                            // After a CRC failure, drop the first byte and realign on the next
                            // 0x03 so it sits at position 1 with one byte before it as the
                            // address.
                            dataReceiveBuffer.RemoveAt(0);
                            while (dataReceiveBuffer.Count > 1)
                            {
                                int index = dataReceiveBuffer.IndexOf(0x03);
                                if (index == -1)
                                {
                                    dataReceiveBuffer.Clear();
                                    break;
                                }
                                else if (index > 1)
                                {
                                    // Removing index-1 bytes moves the found 0x03 to index 1; an
                                    // 0x03 at index 0 is left and then dropped by the check below.
                                    dataReceiveBuffer.RemoveRange(0, index - 1);
                                }
                                if (dataReceiveBuffer[0] == 0xFF)
                                {
                                    dataReceiveBuffer.RemoveAt(0);
                                    continue;
                                }
                                else if (dataReceiveBuffer.Count > 1)
                                {
                                    if (dataReceiveBuffer[1] != 0x03)
                                    {
                                        dataReceiveBuffer.RemoveAt(0);
                                        continue;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return false;
        }

        private List<byte> GetModbusAddrList()
        {
            List<byte> addrList = new List<byte>();

            // 50 (0x32) is used whenever DefaultId can't be parsed as hexadecimal.
            byte vb01Address = 50;
            try
            {
                vb01Address = (byte)Convert.ToInt32(this.SearcherOption.DefaultId, 16);
            }
            catch (Exception)
            {

            }
            addrList.Add(vb01Address);

            // The loop stops at 0xFE, so 0xFF is only tried if it is the default. Example:
            // DefaultId "32" gives 0x32 first, then 0x00 to 0x31 and 0x33 to 0xFE, 255 addresses
            // in all.
            for (byte i = 0; i < 0xFF; i++)
            {
                if (!addrList.Contains(i))
                    addrList.Add(i);
            }

            return addrList;
        }
    }
}
