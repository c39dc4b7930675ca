/*
 * Searches one serial port for CAN devices reached through a USB-to-CAN adapter that is driven by
 * AT text commands. For each serial baud rate, SetUSBCANBaud first switches the adapter to that
 * rate. OnSearch then opens the port and, for each CAN baud rate, configures the adapter, waits
 * for replies and hands them to findDeviceToData. That method splits the reply on CRLF, keeps
 * 15-byte frames, turns each into an id through GetDeviceId and reports one device per new id.
 * Searching stops after the first serial baud rate that yields any device.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Searcher.Finder.Roles
{
    public class SPHWT905CANFinder : Core.Base.SPCan.SPCanFinder<Modular.MelvolinFinder.SPHWT905CANFino>
    {
        /// <summary>
        /// Collects every byte the connector delivers. OnSearch clears revBuffer right before each
        /// wait and copies it afterwards, so only bytes arriving inside that window are parsed.
        /// </summary>
        class SPMelvolinCanSearcherDataReceived : DataReceivedInterface
        {
            public List<byte> revBuffer = new List<byte>();
            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                revBuffer.AddRange(data);
            }
        }
        static Lang StartSearchTips = new Lang
        {
            ZHCN = "开始搜索",
            EN = "Start search"
        };
        static Lang EndSearchTips = new Lang
        {
            ZHCN = "{0} 搜索结束",
            EN = "{0} search ended"
        };
        static Lang StartSearchBandTips = new Lang
        {
            ZHCN = "开始搜索串口 {0},波特率 {1}",
            EN = "Start searching serial port {0}, baud rate {1}"
        };
        static Lang OpenSuccessTips = new Lang
        {
            ZHCN = "{0} 打开成功,准备开始搜索",
            EN = "{0} opened successfully, ready to start searching"
        };
        static Lang OpenFailedTips = new Lang
        {
            ZHCN = "{0} 打开失败",
            EN = "Open failed"
        };
        static Lang DeviceFoundTips = new Lang
        {
            ZHCN = "找到设备 {0}",
            EN = "Device found {0}"
        };
        /// <summary>
        /// Tries serial baud rates from GetBaudList and, inside each, CAN baud rates from
        /// GetCanBaudList. The first pair that produces a device is stored through PutBaud and
        /// PutCanBaud and ends the search. A port that fails to open ends the whole search without
        /// trying later baud rates.
        /// </summary>
        public override void OnSearch(SPConnector connect)
        {
            var findDeviceNameList = new List<string>();
            var portName = connect.SerialPortConfig.PortName;
            var DataReceived = new SPMelvolinCanSearcherDataReceived();
            connect.LogoutReceivedObj(DataReceived);
            connect.RegisterReceivedObj(DataReceived);

            var CanBaudList = GetCanBaudList();
            var baudList = GetBaudList();
            //遍历波特率
            for (int baudId = 0; baudList != null && baudId < baudList.Count; baudId++)
            {
                var baud = baudList[baudId];
                int delay = SerialPortUtils.GetBaudAutoDelay(baud);
                // Moves the adapter to the new serial rate before the port is reopened at that
                // rate. SetUSBCANBaud closes the port when done, so the Open below starts from a
                // closed port.
                SetUSBCANBaud(connect, baud);
                connect.SerialPortConfig.BaudRate = baud;

                InvokeSearchLog(StartSearchBandTips.ToString(), portName, baud);
                var signature = portName + "," + baud + ":";
                try
                {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), signature);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), signature);
                    return;
                }
                //遍历CAN波特率
                for (int canBaudId = 0; canBaudId < CanBaudList.Count; canBaudId++)
                {
                    var canBaud = CanBaudList[canBaudId];
                    // Each CAN rate is set with AT+CG, then AT+CAN_BAUD, then AT+AT, 50 ms apart.
                    // The buffer is cleared only after the last command, so bytes that already
                    // arrived are dropped and only what comes in during the 1200 ms wait is
                    // parsed.
                    connect.SendData(Encoding.Default.GetBytes("AT+CG\r\n"));
                    Thread.Sleep(50);
                    connect.SendData(Encoding.Default.GetBytes("AT+CAN_BAUD=" + canBaud + "\r\n"));
                    Thread.Sleep(50);
                    connect.SendData(Encoding.Default.GetBytes("AT+AT\r\n"));
                    DataReceived.revBuffer.Clear();
                    Thread.Sleep(1200);
                    var returnData = new List<byte>();

                    // An empty buffer means nothing answered at this CAN rate, so the next rate is
                    // tried without parsing.
                    if (DataReceived.revBuffer.Count > 0)
                    {
                        returnData.AddRange(DataReceived.revBuffer);
                    }
                    else
                    {
                        continue;
                    }

                    findDeviceToData(connect, returnData, signature, portName, baud, canBaud, findDeviceNameList);

                    // Earlier CAN rates left the list empty or the loop would already have
                    // stopped. A non-empty list therefore means this CAN rate found the device,
                    // and both rates are recorded before the remaining CAN rates are skipped.
                    if (findDeviceNameList.Count > 0)
                    {
                        PutBaud(baud);
                        PutCanBaud(canBaud);
                        break;
                    }
                }
                // The port stays open one more second, then is closed and the buffer emptied so
                // leftover bytes cannot be parsed under the next serial baud rate.
                Thread.Sleep(1000);
                connect.Close();
                DataReceived.revBuffer.Clear();
                InvokeSearchLog(EndSearchTips.ToString(), signature);
                if (findDeviceNameList.Count > 0)
                {
                    return;
                }
            }
        }
        /// <summary>
        /// A piece between CRLF pairs counts only if it is exactly 15 bytes long, contains the
        /// bytes 'A','T' somewhere and has 8 at index 6. The device name is port, serial baud and
        /// the id in hex with at least two digits, e.g. "COM3,9600,50" for id 0x50. Names already
        /// in findDeviceNameList are skipped, so repeated frames from one device give one device
        /// model. Each new device gets the connector, the decimal id as its address and the CAN
        /// rate as device data.
        /// </summary>
        void findDeviceToData(SPConnector connect, List<byte> returnData, string signature, string portName, int baud, int canBaud,List<string> findDeviceNameList)
        {
            var arrayData = ArraySplit(returnData.ToArray(), new byte[] { 0x0D, 0x0A });
            for (int idc = 0; idc < arrayData.Count; idc++)
            {
                var xdata = arrayData[idc];
                if (xdata.Length != 15)
                {
                    continue;
                }
                int index = ArrayIndexOf(xdata, new byte[] { (byte)'A', (byte)'T' });
                if (xdata != null && index != -1 && xdata[6] == 8)
                {
                    
                    int id = GetDeviceId(xdata);

                    var deviceName = portName + "," + baud + "," + id.ToString("X2");
                    if (findDeviceNameList.Contains(deviceName))
                    {
                        continue;
                    }
                    var device = DeviceModelFactory.CreateDeviceModel(deviceName, id.ToString("X2"), option.DeviceOption);
                    device.Connector = connect;
                    device.SetAddr(id + "");
                    device.SetDeviceData(global::Melvolin.Framework.Core.Sensor.Device.Constant.InnerKeys.CanBaud, canBaud + "");
                    InvokeOnFoundDevice(device);
                    findDeviceNameList.Add(deviceName);
                    InvokeSearchLog(DeviceFoundTips.ToString(), signature);
                    Thread.Sleep(10);
                }
            }
        }
        /// <summary>
        /// Brings the adapter to targetBaud without knowing its current rate. The port is opened
        /// once at targetBaud; then, for every rate in the list, the port baud is switched and
        /// AT+CG plus AT+USART_PARAM=targetBaud,-1,-1,-1 are sent. An adapter listening at any
        /// listed rate thus receives the command at its own rate. Errors only go to debug output
        /// and do not stop the loop, and the port is closed at the end.
        /// </summary>
        void SetUSBCANBaud(global::Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role.SPConnector connect, int targetBaud)
        {
            var bauds = new List<int>()
            {
                1200,
                2400,
                4800,
                9600,
                14400,
                19200,
                38400,
                56000,
                57600,
                115200,
                128000,
                230400,
                256000,
                460800,
                500000,
                512000,
                600000,
                750000,
                921600,
                1000000,
                1500000,
                2000000,
            };
            try
            {
                connect.SetBaud(targetBaud);
                connect.Open();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            for (var i = 0; i < bauds.Count; i++)
            {
                var baud = bauds[i];
                try
                {
                    connect.SetBaud(baud);
                    Thread.Sleep(10);
                    connect.SendData(Encoding.Default.GetBytes("AT+CG\r\n"));
                    Thread.Sleep(50);
                    connect.SendData(Encoding.Default.GetBytes("AT+USART_PARAM=" + targetBaud + ",-1,-1,-1\r\n"));
                    Thread.Sleep(50);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }
            }
            try
            {
                connect.Close();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Bytes 2 to 5 form a big-endian 32-bit word. Bit 2 selects the 29-bit branch and the id
        /// joins four shifted, masked fields; otherwise it joins the fields at bits 29 and 21.
        /// </summary>
        int GetDeviceId(byte[] data)
        {
            // Bytes 2..5 are read in that order; e.g. 0A 00 00 00 gives chipId 0x0A000000. A byte
            // of 0x80 or more at index 2 makes chipId negative, but every field below is masked
            // after shifting, so sign bits never reach the id.
            int chipId = (data[02] << 24) + (data[03] << 16) + (data[04] << 8) + data[05];

            bool is29bit = (chipId & 0b100) == 0x04;
            bool isRemote = (chipId & 0b010) == 0x02;
            int id;
            // In the 29-bit branch the four fields rebuild word bits 31..3 shifted down by three.
            // In the 11-bit branch the two fields rebuild bits 31..21 shifted down by 21. Worked
            // 11-bit case: 0x0A000000 has bit 2 clear, (chipId >> 29) & 7 is 0 and (chipId >> 21)
            // & 0xFF is 0x50, so id is 0x50.
            if (is29bit == true)
            {
                //本软件，以上是29位帧，才有，0x02读取的参数数据。
                id = ((chipId >> 27) & 0x1f) << 24 | ((chipId >> 19) & 0xff) << 16 | ((chipId >> 11) & 0xff) << 8 | ((chipId >> 03) & 0xff);
            }
            else
            {
                //以下是11位帧
                id = ((chipId >> 29) & 0x7) << 8 | ((chipId >> 21) & 0xff);
            }

            return id;
        }

        /// <summary>
        /// Returns the first index at which subarr starts in arr, or -1 when it is not found; an
        /// empty arr gives -1. ArraySplit uses it to locate CRLF pairs.
        /// </summary>
        int ArrayIndexOf(byte[] arr, byte[] subarr)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                bool match = true;
                for (int j = 0; j < subarr.Length && i + j < arr.Length; j++)
                {
                    if (subarr[j] != arr[i + j])
                    {
                        match = false;
                        break;
                    }
                }
                if (match == true)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Cuts arr at each occurrence of subarr and drops the separators; e.g. 41 0D 0A 42 0D 0A
        /// gives {41} and {42}. Bytes after the last separator are kept only if at least one
        /// separator was found. Input with no separator therefore yields an empty list, and
        /// findDeviceToData reports nothing. Two adjacent separators give an empty piece, which the
        /// 15-byte check skips.
        /// </summary>
        List<byte[]> ArraySplit(byte[] arr, byte[] subarr)
        {
            List<byte[]> list = new List<byte[]>();
            while (arr.Length != 0)
            {
                int index = ArrayIndexOf(arr, subarr);
                if (index != -1)
                {
                    list.Add(arr.Take(index).ToArray());
                    arr = arr.Skip(index + subarr.Length).ToArray();
                }
                else
                {
                    if (list.Count != 0)
                        list.Add(arr);
                    break;
                }
            }

            return list;
        }
    }
}
