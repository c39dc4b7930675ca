/*
 * Searches serial ports for Modbus devices by sending read requests and matching CRC-checked
 * replies. Start creates one connection per port name and hands them to an SPSearcherAdapter,
 * which calls SearchDevice for each connection. SearchDevice first tries BroadcastSearch, which
 * sends one request to address 0xFF at each configured baud. If a device answers, AloneSearch
 * probes the address list at that baud only; otherwise every address is scanned at each baud until
 * one baud yields a new device. Found devices are added to the shared ResultList as port,baud,hex
 * address, and the connection's Overs slot is set when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class SPModbus16Searcher : AbsSearcher
    {



        private static Lang StartSearchTips = new Lang { ZHCN = "开始搜索", EN = "Start search" };
        private static Lang EndSearchTips = new Lang { ZHCN = "{0} 搜索结束", EN = "{0} search ended" };
        private static Lang StartSearchBandTips = new Lang { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Lang OpenSuccessTips = new Lang { ZHCN = "{0} 打开成功,准备开始搜索", EN = "{0} opened successfully, ready to start searching" };
        private static Lang OpenFailedTips = new Lang { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Lang SendReturnTips = new Lang { ZHCN = "{0} 发送：{1} 返回：{2}", EN = "{0} Send: {1} Return: {2}" };
        private static Lang SendTips = new Lang { ZHCN = "{0} 发送 {1}：无返回", EN = "{0} send {1}: no return" };


        protected override void Start()
        {
            // No ports or no bauds means nothing to probe, so Start returns without creating an
            // adapter or logging.
            if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
            {
                return;
            }

            if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
            {
                return;
            }

            // One connection per configured port name; the baud rate is assigned later for each
            // attempt.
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
            InvokeSearchLog(StartSearchTips.ToString());

        }

        /// <summary>
        /// Both IsSearching and Stop delegate to the adapter created in Start.
        /// </summary>
        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        public override void Stop()
        {
            SPSearcherAdapter.StopSearchDevice();
        }

        /// <summary>
        /// Builds the address list once and uses it in both phases. A broadcast hit ends the search
        /// after AloneSearch; the per-address scan below runs only when no baud answered the
        /// broadcast.
        /// </summary>
        public void SearchDevice(MelvolinCoreConnect connect, SPSearcherAdapter searchDeviceService, int overindex)
        {
            List<DeviceModel> SearchDeviceList = new List<DeviceModel>();
            SPModbus16SearcherDataReceived DataReceived = new SPModbus16SearcherDataReceived();
            connect.LogoutReceivedObj(DataReceived);
            connect.RegisterReceivedObj(DataReceived);
            connect.SetConnectType(ConnectType.SerialPort);
            List<byte> modbusAddrList = GetModbusAddrList();

            // Holds at most one entry, the baud and address that answered the broadcast, because
            // BroadcastSearch stops at its first hit.
            Dictionary<int, byte> keyValuePairs = BroadcastSearch(connect, DataReceived, modbusAddrList);
            if (keyValuePairs.Count > 0)
            {
                AloneSearch(connect, DataReceived, modbusAddrList, keyValuePairs);
                searchDeviceService.Overs[overindex] = true;
                return;
            }


            for (int baudIndex = 0; SearcherOption.Bauds != null && baudIndex < SearcherOption.Bauds.Count; baudIndex++)
            {
                bool isOne = false;
                int baud = SearcherOption.Bauds[baudIndex];
                int SendDelayTime = GetBaudAutoDelay(baud);
                string PortName = connect.Config.SerialPortConfig.PortName;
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
                    // An open failure ends the scan for this connection, and later bauds are not
                    // tried.
                    break;
                }

                // In this fallback the dictionary is empty, so TryGetValue leaves addr at 0 and
                // the test below lets every address in the list through.
                keyValuePairs.TryGetValue(baud, out byte addr);
                for (int i = 0; i < modbusAddrList.Count; i++)
                {
                    byte DeviceId = modbusAddrList[i];
                    if (DeviceId == 0 || addr != DeviceId)
                    {
                        // Sends one read request per address. The buffer is cleared first so that
                        // only this request's reply is matched after the wait. GetBaudAutoDelay
                        // sets the wait from the baud, e.g. 120 ms at 9600.
                        byte[] sendBytes = Modbus16Utils.GetRead(DeviceId, 0, 0);
                        DataReceived.dataBuffer.Clear();
                        connect.SendData(sendBytes);
                        Thread.Sleep(SendDelayTime);

                        List<byte> responseBuffer = new List<byte>();
                        if (DataReceived.dataBuffer.Count > 0)
                        {
                            responseBuffer.AddRange(DataReceived.dataBuffer);
                        }

                        byte[] Modbus16Bytes = new byte[0];

                        if (Modbus16Utils.FindModbus(sendBytes, responseBuffer.ToArray(), out Modbus16Bytes))
                        {
                            string DevieName = $"{PortName},{baud},{DeviceId.ToString("X2")}";

                            // Names are checked against the shared ResultList, so a port, baud and
                            // address already listed is neither added again nor logged as a reply.
                            if (!ResultList.Exists(o => o.DeviceName == DevieName))
                            {
                                DeviceModel device = DeviceModelFactory.CreateDeviceModel(SearcherOption);
                                device.DeviceName = DevieName;
                                device.CoreConnect = connect;
                                device.SetDeviceData("ADDR", DeviceId.ToString() ?? "");
                                ResultList.Add(device);
                                // isOne records that this baud produced a new device, so the loop
                                // stops after closing the port and later bauds are not scanned.
                                isOne = true;
                                InvokeSearchLog(SendReturnTips.ToString(), SearchBandMsg, ByteArrayConvert.ByteArrayToHexString(sendBytes), ByteArrayConvert.ByteArrayToHexString(Modbus16Bytes) );
                            }
                        }
                        else
                        {
                            InvokeSearchLog(SendTips.ToString(), SearchBandMsg, ByteArrayConvert.ByteArrayToHexString(sendBytes));
                        }
                    }
                }

                connect.Close();
                DataReceived.dataBuffer.Clear();


                InvokeSearchLog(EndSearchTips.ToString(), SearchBandMsg);

                if (isOne)
                {
                    break;
                }
            }

            searchDeviceService.Overs[overindex] = true;
        }

        /// <summary>
        /// Tries each baud with a single request to address 0xFF and takes the responder's address
        /// from the first byte of the matched reply. The first baud that yields a new device is
        /// recorded and ends the loop, so the result holds zero or one entry. An open failure also
        /// ends the loop. A device found here goes into ResultList directly.
        /// </summary>
        private Dictionary<int, byte> BroadcastSearch(MelvolinCoreConnect connect, SPModbus16SearcherDataReceived dataReceived, List<byte> modbusAddrList)
        {
            Dictionary<int, byte> lists = new Dictionary<int, byte>();
            for (int baudIndex = 0; SearcherOption.Bauds != null && baudIndex < SearcherOption.Bauds.Count; baudIndex++)
            {
                bool isOne = false;
                int baud = SearcherOption.Bauds[baudIndex];
                int SendDelayTime = GetBaudAutoDelay(baud);
                string PortName = connect.Config.SerialPortConfig.PortName;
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
                    break;
                }

                byte[] sendBytes = Modbus16Utils.GetRead(0xFF, 0, 0);

                dataReceived.dataBuffer.Clear();

                connect.SendData(sendBytes);
                Thread.Sleep(SendDelayTime);

                List<byte> responseBuffer = new List<byte>();
                if (dataReceived.dataBuffer.Count > 0)
                {
                    responseBuffer.AddRange(dataReceived.dataBuffer);
                }

                byte[] Modbus16Bytes = new byte[0];
                // This calls the FindModbus defined in this class, while the address scans call
                // Modbus16Utils.FindModbus.
                if (FindModbus(sendBytes, responseBuffer.ToArray(), out Modbus16Bytes))
                {
                    // The reply's first byte is the responding address; a reply starting 0A names
                    // the device port,baud,0A and records baud mapped to 10.
                    byte DeviceId = Modbus16Bytes[0];
                    string DevieName = $"{PortName},{baud},{DeviceId.ToString("X2")}";

                    if (!ResultList.Exists(o => o.DeviceName == DevieName))
                    {
                        DeviceModel device = DeviceModelFactory.CreateDeviceModel(SearcherOption);
                        device.DeviceName = DevieName;
                        device.CoreConnect = connect;
                        device.SetDeviceData("ADDR", DeviceId.ToString() ?? "");
                        ResultList.Add(device);
                        isOne = true;
                        lists.Add(baud, DeviceId);
                        InvokeSearchLog(SendReturnTips.ToString(), SearchBandMsg, ByteArrayConvert.ByteArrayToHexString(sendBytes), ByteArrayConvert.ByteArrayToHexString(Modbus16Bytes));
                    }
                }
                else
                {
                    InvokeSearchLog(SendTips.ToString(), SearchBandMsg, ByteArrayConvert.ByteArrayToHexString(sendBytes));
                }

                // The port is closed after every baud, hit or miss, before the next baud
                // reconfigures it.
                connect.Close();
                dataReceived.dataBuffer.Clear();

                InvokeSearchLog(EndSearchTips.ToString(), SearchBandMsg);

                if (isOne)
                {
                    break;
                }
            }
            return lists;
        }

        /// <summary>
        /// Scans the address list at the single baud recorded by BroadcastSearch. It skips the
        /// address already found there, but address 0 is always probed. An open failure is only
        /// logged, and a send that throws ends the address loop; the port is closed at the end
        /// either way. Example: if the broadcast found 0x0A at 9600, every other listed address is
        /// probed at 9600 with 120 ms waits.
        /// </summary>
        private void AloneSearch(MelvolinCoreConnect connect, SPModbus16SearcherDataReceived dataReceived, List<byte> modbusAddrList, Dictionary<int, byte> keyValuePairs)
        {
            int baud = keyValuePairs.ElementAt(0).Key;
            int SendDelayTime = GetBaudAutoDelay(baud);
            string PortName = connect.Config.SerialPortConfig.PortName;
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
            }

            keyValuePairs.TryGetValue(baud, out byte addr);
            for (int i = 0; i < modbusAddrList.Count; i++)
            {
                byte DeviceId = modbusAddrList[i];
                if (DeviceId == 0 || addr != DeviceId)
                {
                    byte[] sendBytes = Modbus16Utils.GetRead(DeviceId, 0, 0);
                    dataReceived.dataBuffer.Clear();


                    try
                    {
                        connect.SendData(sendBytes);
                    }
                    catch (Exception ex)
                    {
                        // 不做处理
                        break;
                    }

                    Thread.Sleep(SendDelayTime);
                    List<byte> responseBuffer = new List<byte>();
                    if (dataReceived.dataBuffer.Count > 0)
                    {
                        responseBuffer.AddRange(dataReceived.dataBuffer);
                    }

                    byte[] Modbus16Bytes = new byte[0];

                    if (Modbus16Utils.FindModbus(sendBytes, responseBuffer.ToArray(), out Modbus16Bytes))
                    {
                        string DevieName = $"{PortName},{baud},{DeviceId.ToString("X2")}";

                        if (!ResultList.Exists(o => o.DeviceName == DevieName))
                        {
                            DeviceModel device = DeviceModelFactory.CreateDeviceModel(SearcherOption);
                            device.DeviceName = DevieName;
                            device.CoreConnect = connect;
                            device.SetDeviceData("ADDR", DeviceId.ToString() ?? "");
                            ResultList.Add(device);
                            InvokeSearchLog(SendReturnTips.ToString(), SearchBandMsg, ByteArrayConvert.ByteArrayToHexString(sendBytes), ByteArrayConvert.ByteArrayToHexString(Modbus16Bytes));
                        }
                    }
                    else
                    {
                        InvokeSearchLog(SendTips.ToString(), SearchBandMsg, ByteArrayConvert.ByteArrayToHexString(sendBytes));
                    }
                }
            }

            connect.Close();
            dataReceived.dataBuffer.Clear();
        }

        /// <summary>
        /// Builds the probe order: the address parsed from SearcherOption.DefaultId as hex comes
        /// first, then 0 to 0x7F without it. DefaultId "0A" gives 10, 0, 1, ... 9, 11, ... 127,
        /// which is 128 entries. Text that fails to parse leaves the fallback 50 at the front.
        /// </summary>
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
            for (byte i = 0; i <= 0x7F; i++)
            {
                if (!res.Contains(i))
                {
                    res.Add(i);
                }
            }
            return res;
        }

        /// <summary>
        /// Maps a baud rate to the wait in milliseconds after each request before the reply buffer
        /// is read; slower rates get longer waits. Rates of 1200 or below, negative values
        /// included, get 1000; up to 2400 gets 500; up to 4800, 400; up to 7200, 250; up to 14400,
        /// 120; up to 38400, 100; up to 230400, 80; anything faster, 50. A baud of 0 is tested
        /// first and gets 80.
        /// </summary>
        public static int GetBaudAutoDelay(int baud)
        {
            if (baud == 0)
            {
                return 80;
            }
            else if (baud <= 1200)
            {
                return 1000;
            }
            else if (baud > 1200 && baud <= 2400)
            {
                return 500;
            }
            else if (baud > 2400 && baud <= 4800)
            {
                return 400;
            }
            else if (baud > 4800 && baud <= 7200)
            {
                return 250;
            }
            else if (baud > 7200 && baud <= 14400)
            {
                return 120;
            }
            else if (baud > 14400 && baud <= 19200)
            {
                return 100;
            }
            else if (baud > 19200 && baud <= 38400)
            {
                return 100;
            }
            else if (baud > 38400 && baud <= 56000)
            {
                return 80;
            }
            else if (baud > 56000 && baud <= 115200)
            {
                return 80;
            }
            else if (baud > 115200 && baud <= 230400)
            {
                return 80;
            }
            else if (baud > 230400 && baud <= 460800)
            {
                return 50;
            }
            else if (baud > 460800 && baud <= 921600)
            {
                return 50;
            }
            else
            {
                return 50;
            }
        }

        /// <summary>
        /// Looks in returnByte for a reply frame that fits the request. The expected length is 5
        /// plus twice the big-endian count in sendByte[4..5], so a count of 2 gives 9 bytes. Each
        /// start offset is tried in turn, which skips leading noise. The first window whose last
        /// two bytes equal GetCrc16 of the bytes before them is copied to modbus. With no match, or
        /// a returnByte that is null or shorter than the frame, modbus is empty and the result is
        /// false.
        /// </summary>
        public static bool FindModbus(byte[] sendByte, byte[] returnByte, out byte[] modbus)
        {
            int b13 = sendByte[4];
            int b14 = sendByte[5];
            int length = 5 + (((b13 << 8) | b14) * 2);
            if (returnByte == null || returnByte.Length < length)
            {
                modbus = new byte[0];
                return false;
            }
            for (int i = 0; i <= returnByte.Length - length; i++)
            {
                byte b0 = returnByte[i];
                int b1 = 0x03;
                byte[] crc = GetCrc16(returnByte.Skip(i).Take(length - 2).ToArray());
                byte b19 = returnByte[i + length - 2];
                byte b20 = returnByte[i + length - 1];
                if (b1 == sendByte[1] && b19 == crc[0] && b20 == crc[1])
                {
                    modbus = returnByte.Skip(i).Take(length).ToArray();
                    return true;
                }
            }
            modbus = new byte[0];
            return false;
        }

        /// <summary>
        /// Computes the Modbus RTU CRC-16. The 16-bit register starts at 0xFFFF and is held as a
        /// high and a low byte. Each data byte is XORed into the low byte, then eight steps shift
        /// the pair right as one value, carrying bit 0 of the high byte into bit 7 of the low byte.
        /// The reflected polynomial 0xA001 is XORed in when the bit shifted out was 1. The result
        /// is returned low byte first: empty input gives FF FF, and ASCII 123456789 gives 37 4B.
        /// </summary>
        public static byte[] GetCrc16(byte[] bytes)
        {
            byte t_ucCRCHi = 0xFF;
            byte t_ucCRCLo = 0xFF;
            byte t_ucPoly_Hi = 0xA0;
            byte t_ucPoly_Lo = 0x01;
            for (int i = 0; i < bytes.Length; i++)
            {
                t_ucCRCLo = (byte)(t_ucCRCLo ^ bytes[i]);
                for (int j = 0; j < 8; j++)
                {
                    byte bTmpHi = t_ucCRCHi;
                    byte bTmpLo = t_ucCRCLo;
                    t_ucCRCHi = (byte)(t_ucCRCHi >> 1);
                    t_ucCRCLo = (byte)(t_ucCRCLo >> 1);
                    if ((bTmpHi & 0x01) == 0x01)
                    {
                        t_ucCRCLo = (byte)(t_ucCRCLo | 0x80);
                    }
                    if ((bTmpLo & 0x01) == 0x01)
                    {
                        t_ucCRCHi = (byte)(t_ucCRCHi ^ t_ucPoly_Hi);
                        t_ucCRCLo = (byte)(t_ucCRCLo ^ t_ucPoly_Lo);
                    }
                }
            }
            return new byte[] { t_ucCRCLo, t_ucCRCHi };
        }


        /// <summary>
        /// Receiver registered on the connection; each incoming chunk is appended to dataBuffer,
        /// which the search loops clear before each request and read after the wait.
        /// </summary>
        private class SPModbus16SearcherDataReceived : DataReceivedInterface
        {
            public List<byte> dataBuffer = new List<byte>();

            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                dataBuffer.AddRange(data);
            }
        }

    }
}
