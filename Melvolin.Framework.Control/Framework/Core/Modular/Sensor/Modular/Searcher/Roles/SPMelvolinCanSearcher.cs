/*
 * Searches serial ports for devices that are set up with text AT commands and then queried at a
 * series of CAN bit rates. Start builds one connection per configured port name and hands them to
 * an SPSearcherAdapter, which calls SearchDevice for each connection and relays its log messages
 * through SearchLogEvent. SearchDevice first sends the chosen serial rate to the device through
 * SetUSBCANBaud. It then opens the port, steps through fixed CAN rates, and parses the
 * CRLF-separated replies with ArraySplit, ArrayIndexOf and GetDeviceId. Each new ID becomes a
 * DeviceModel in ResultList, and the connection's slot in the adapter's Overs array is set when
 * its search ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    public class SPMelvolinCanSearcher : AbsSearcher
    {

        private static Lang StartSearchTips = new Lang { ZHCN = "开始搜索", EN = "Start search" };
        private static Lang EndSearchTips = new Lang { ZHCN = "{0} 搜索结束", EN = "{0} search ended" };
        private static Lang StartSearchBandTips = new Lang { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Lang OpenSuccessTips = new Lang { ZHCN = "{0} 打开成功,准备开始搜索", EN = "{0} opened successfully, ready to start searching" };
        private static Lang OpenFailedTips = new Lang { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Lang DeviceFoundTips = new Lang { ZHCN = "找到设备 {0}", EN = "Device found {0}" };


        protected override void Start()
        {
            // With no port names or no serial rates there is nothing to probe, so Start returns
            // before a new adapter is created.
            if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
            {
                return;
            }

            if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
            {
                return;
            }

            // One connection per configured port name; only the port name is set here, because
            // SearchDevice assigns the baud rate for each attempt.
            List<MelvolinCoreConnect> MelvolinCoreConnects = new List<MelvolinCoreConnect>();
            SPSearcherAdapter = new SPSearcherAdapter();

            for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
            {
                MelvolinCoreConnect connect = new MelvolinCoreConnect();
                connect.Config.SerialPortConfig = new SerialPortConfig() { PortName = SearcherOption.PortNames[i] };
                MelvolinCoreConnects.Add(connect);
            }

            SPSearcherAdapter.SetMelvolinCoreConnects(MelvolinCoreConnects);
            SPSearcherAdapter.SearchDevice += SearchDevice;
            SPSearcherAdapter.SearchLog += SearchLogEvent;
            SPSearcherAdapter.StartSearchDevice();
            SPSearcherAdapter.SearchDevice -= SearchDevice;
            SPSearcherAdapter.SearchLog -= SearchLogEvent;
            InvokeSearchLog(StartSearchTips . ToString());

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
        /// Runs the whole probe for one connection. For each serial rate in SearcherOption.Bauds it
        /// reprograms the device, opens the port, tries fifteen CAN rates and collects IDs, then
        /// closes the port. SearchDeviceList is local, so duplicates are suppressed per connection
        /// only. overindex is this connection's slot in searchDeviceService.Overs.
        /// </summary>
        public void SearchDevice(MelvolinCoreConnect connect, SPSearcherAdapter searchDeviceService, int overindex)
        {
            // A fresh receiver per call, so bytes from another connection's search never land in
            // this buffer.
            SPMelvolinCanSearcherDataReceived DataReceived = new SPMelvolinCanSearcherDataReceived();

            connect.LogoutReceivedObj(DataReceived);
            connect.RegisterReceivedObj(DataReceived);
            connect.SetConnectType(ConnectType.SerialPort);

            List<string> SearchDeviceList = new List<string>();

            for (int baudIndex = 0; SearcherOption.Bauds != null && baudIndex < SearcherOption.Bauds.Count; baudIndex++)
            {
                int baud = SearcherOption.Bauds[baudIndex];
                int SendDelayTime = SerialPortUtils.GetBaudAutoDelay(baud);
                string PortName = connect.Config.SerialPortConfig.PortName;
                // SetUSBCANBaud opens and closes the port at many rates, so the working rate must
                // be assigned after it returns and before Open.
                SetUSBCANBaud(connect, baud);
                connect.Config.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchBandTips.ToString(), PortName, baud);
                string SearchBandMsg = $"{PortName},{baud}:";

                try
                {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), SearchBandMsg);
                }
                catch (Exception ex)
                {
                    InvokeSearchLog(OpenFailedTips.ToString(), SearchBandMsg);
                    // A port that will not open ends this connection's search and skips the
                    // remaining serial rates; the receiver is still unregistered and the Overs
                    // slot still set below.
                    break;
                }


                // 目标 CAN 波特率列表 (kbps)
                List<int> targetCanBauds = new List<int> {
                    3,    // 3K
                    5,    // 5K
                    10,   // 10K
                    20,   // 20K
                    40,   // 40K
                    50,   // 50K
                    80,   // 80K
                    100,  // 100K
                    125,  // 125K
                    200,  // 200K
                    250,  // 250K
                    400,  // 400K
                    500,  // 500K
                    800,  // 800K
                    1000  // 1000K
                };

                // Each move puts one rate at the front, so the final order is 250, 500, 1000, then
                // 3, 5, 10, 20, 40, 50, 80, 100, 125, 200, 400, 800 kbps.
                targetCanBauds.Remove(1000);
                targetCanBauds.Insert(0, 1000);

                targetCanBauds.Remove(500);
                targetCanBauds.Insert(0, 500);

                targetCanBauds.Remove(250);
                targetCanBauds.Insert(0, 250);


                // 遍历所有 CAN 波特率并发送命令
                for (int i = 0; i < targetCanBauds.Count; i++)
                {
                    // Rates are listed in kbps and sent in bps, e.g. 250 becomes
                    // AT+CAN_BAUD=250000.
                    int targetBaud = targetCanBauds[i] * 1000;
                    connect.SendData(Encoding.Default.GetBytes("AT+CG\r\n"));
                    Thread.Sleep(50);

                    connect.SendData(Encoding.Default.GetBytes("AT+CAN_BAUD=" + targetBaud + "\r\n"));
                    Thread.Sleep(50);

                    //读取波特率

                    connect.SendData(Encoding.Default.GetBytes("AT+AT\r\n"));
                    DataReceived.revBuffer.Clear();
                    // Whatever revBuffer holds after this one-second wait is parsed as the reply
                    // to this CAN rate.
                    Thread.Sleep(1000);

                    List<byte> responseBuffer = new List<byte>();

                    if (DataReceived.revBuffer.Count > 0)
                    {
                        responseBuffer.AddRange(DataReceived.revBuffer);

                        //0D 0A
                        List<byte[]> byteSplitArray = ArraySplit(responseBuffer.ToArray(), new byte[] { 0x0D, 0x0A });
                        for (int byteSplitArrayIndex = 0; byteSplitArrayIndex < byteSplitArray.Count; byteSplitArrayIndex++)
                        {
                            byte[] tmpArray = byteSplitArray[byteSplitArrayIndex];

                            // A segment counts as a device record only if it is exactly 15 bytes
                            // long, contains the ASCII pair "AT" somewhere, and has 0x08 at index
                            // 6; bytes 2 to 5 are then decoded by GetDeviceId.
                            if (tmpArray.Length == 15)
                            {
                                if (tmpArray != null && ArrayIndexOf(tmpArray, new byte[] { 0x41, 0x54 }) != -1)
                                {
                                    if (tmpArray[6] == 0x08)
                                    {

                                        int DeviceId = GetDeviceId(tmpArray);

                                        // The name carries the serial rate, not the CAN rate, so
                                        // an ID that answers at several CAN rates is added once.
                                        // For example, ID 0x1A on COM3 at 115200 gives
                                        // COM3,115200,1A.
                                        string DevieName = $"{PortName},{baud},{DeviceId.ToString("X2")}";

                                        if (!SearchDeviceList.Contains(DevieName))
                                        {
                                            DeviceModel device = DeviceModelFactory.CreateDeviceModel(DevieName, SearcherOption);
                                            device.DeviceName = DevieName;
                                            device.CoreConnect = connect;
                                            // ADDR is stored in decimal while the name shows hex,
                                            // so ID 0x1A is stored as 26.
                                            device.SetDeviceData("ADDR", DeviceId.ToString() ?? "");
                                            ResultList.Add(device);
                                            SearchDeviceList.Add(DevieName);
                                            InvokeSearchLog(DeviceFoundTips.ToString(), SearchBandMsg);
                                            Thread.Sleep(100);
                                        }
                                    }
                                }

                             }
                        }
                    }
                }

                // After all CAN rates the port is closed and the buffer emptied, so the next
                // serial rate starts with no leftover bytes.
                Thread.Sleep(1000);
                connect.Close();
                DataReceived.revBuffer.Clear();


                InvokeSearchLog(EndSearchTips.ToString(), SearchBandMsg);
            }
            connect.LogoutReceivedObj(DataReceived);
            // Marks this connection as finished in the adapter's Overs array.
            searchDeviceService.Overs[overindex] = true;
        }

        /// <summary>
        /// Sends AT+CG and then AT+USART_PARAM with targetBaud and three -1 fields at each of
        /// eleven serial rates from 1200 to 921600. The device's current rate is not known, so
        /// every rate is tried. An attempt that throws is skipped, and an attempt that completes
        /// closes the port. With targetBaud 115200, each attempt sends
        /// AT+USART_PARAM=115200,-1,-1,-1.
        /// </summary>
        private void SetUSBCANBaud(MelvolinCoreConnect connect, int targetBaud)
        {
            List<int> currentBaudRates = new List<int> {
            1200,
            2400,
            4800,
            9600,
            19200,
            38400,
            57600,
            115200,
            230400,
            460800,
            921600

            };

            // 遍历 和默认波特率 unlock
            for (int i = 0; i < currentBaudRates.Count; i++)
            {
                int currentBaud = currentBaudRates[i];
                connect.Config.SerialPortConfig.BaudRate = currentBaud;

                try
                {
                    connect.Open();
                     
                    connect.SendData(Encoding.Default.GetBytes("AT+CG\r\n"));
                    Thread.Sleep(50);

                    //设置USB使用的波特率
                    connect.SendData(Encoding.Default.GetBytes("AT+USART_PARAM=" + targetBaud + ",-1,-1,-1\r\n"));
                    Thread.Sleep(50);

                     
                    connect.Close();
                }
                catch (Exception ex)
                {
                    continue;
                }
            }
        }

    	private List<byte> GetModbusAddrList()
        {
            List<byte> res = new List<byte>();
            byte defaultAddr = 50;
            try
            {
                defaultAddr = (byte)Convert.ToInt32(SearcherOption.DefaultId, 16);
            }
            catch (Exception ex)
            {

            }
            res.Add(defaultAddr);
            for (byte i = 0; i < 255; i++)
            {
                if (!res.Contains(i))
                {
                    res.Add(i);
                }
            }
            return res;
        }

        /// <summary>
        /// Bytes 2..5 are packed big-endian into one int, and bit 2 picks one of two layouts of bit
        /// fields, joined into the ID. Example: bytes 00 20 00 00 give 0x00200000. Bit 2 is clear,
        /// so the ID is (0x00200000&gt;&gt;29 &amp; 7) &lt;&lt; 8 | (0x00200000&gt;&gt;21 &amp; 255) = 0 | 1 = 1.
        /// </summary>
        private int GetDeviceId(byte[] data)
        {
            //结果转换为数字
            int frameId = data[2] << 24 | data[3] << 16 | data[4] << 8 | data[5];
            int DeviceId;
            if ((frameId & 4) == 4)
            {
                // With bit 2 set, the longer layout takes 5 bits from bit 27, then 8 bits each
                // from bits 19, 11 and 3. Example: frameId 0x0000000C has bit 2 set and (0x0C >>
                // 3) & 255 = 1, so the ID is 1. A byte 2 of 0x80 or more makes frameId negative,
                // but each field is masked after shifting, so the result is unchanged.
                DeviceId = ((frameId >> 27) & 31) << 24 | ((frameId >> 19) & 255) << 16 | ((frameId >> 11) & 255) << 8 | ((frameId >> 3) & 255);
            }
            else
            {
                DeviceId = ((frameId >> 29) & 7) << 8 | ((frameId >> 21) & 255);
            }
            return DeviceId;
        }

        /// <summary>
        /// Returns the first index where subarr starts in arr, or -1. A match that runs past the
        /// end of arr still counts: with subarr 0D 0A, an arr ending in a lone 0D returns that 0D's
        /// index.
        /// </summary>
        private int ArrayIndexOf(byte[] arr, byte[] subarr)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                bool issame = true;
                for (int j = 0; j < subarr.Length; j++)
                {
                    if (i + j >= arr.Length)
                    {
                        break;
                    }
                    if (subarr[j] != arr[i + j])
                    {
                        issame = false;
                        break;
                    }
                }

                if (issame == true)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Cuts arr at each occurrence of subarr and drops the separators. With CR LF, "A CRLF B"
        /// gives [A, B], "A CRLF" gives [A] with no empty tail, and two adjacent separators give an
        /// empty segment. Data containing no separator at all gives an empty list, not the whole
        /// array.
        /// </summary>
        private List<byte[]> ArraySplit(byte[] arr, byte[] subarr)
        {
            List<byte[]> list = new List<byte[]>();
            while (arr.Length != 0)
            {
                int idx = ArrayIndexOf(arr, subarr);// 获取split点索引
                                                    // 判断有没有找到
                if (idx != -1)
                {
                    // 拿到一段数据
                    list.Add(arr.Take(idx).ToArray());

                    // 把之前使用的数据剔除掉
                    arr = arr.Skip(idx + subarr.Length).ToArray();
                }
                else
                {
                    // 判断是否是空数组（一开始就几位数据都没有找到）
                    if (list.Count == 0)
                    {
                        break; // 结束循环
                    }
                    else
                    {
                        list.Add(arr);
                        // 没有找到索引点，表示剩余所有数据都是一块
                        break; // 结束循环
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Receiver registered on the connection; each incoming chunk is appended to revBuffer in
        /// arrival order, and SearchDevice clears the buffer between queries.
        /// </summary>
        private class SPMelvolinCanSearcherDataReceived : DataReceivedInterface
        {
            public List<byte> revBuffer = new List<byte>();

            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                revBuffer.AddRange(data);
            }
        }


    }
}
