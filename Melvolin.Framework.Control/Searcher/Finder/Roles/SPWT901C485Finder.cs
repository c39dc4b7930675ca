/*
 * Searches one serial port for Modbus RTU devices in two stages and reports each as a device model
 * keyed by port, baud and hex address. OnSearch first calls BroadcastSearch, which tries each baud
 * from the base class's list with a read sent to address 0xFF. It stops at the first baud whose
 * reply passes a CRC check and takes the responder's address from that reply. If a baud was found,
 * AloneSearch polls every address from GetModbusIdList at that baud only; otherwise OnSearch
 * itself polls every address at each baud until one baud yields a device. One receive buffer,
 * cleared before every request, is shared by all three methods, and the static helpers supply wait
 * times and CRC-checked frame matching.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Searcher.Finder.Core.Base.SPModbus;
using Melvolin.Searcher.Finder.Modular.MelvolinFinder;
using Melvolin.Searcher.Finder.Modular.SerialPort.Interfaces;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Searcher.Finder.Roles
{
    public class SPWT901C485Finder : SPModbusFinder<SPWT901C485Fino>
    {
        public override void OnSearch(SPConnector connect)
        {
            // Candidate addresses, iterated in order by both AloneSearch and the per-baud loop
            // below.
            List<byte> modbusAddrList = GetModbusIdList();
            //波特率列表
            List<int> baudList = GetBaudList();

            // One receiver instance serves every stage; it is unregistered at the end of OnSearch
            // and also on the early return when a port fails to open.
            SPModbus16SearcherDataReceived dataReceived = new SPModbus16SearcherDataReceived();
            connect.LogoutReceivedObj(dataReceived);
            //搜索查询设备
            connect.RegisterReceivedObj(dataReceived);
            //开始测试
            //广播查询
            Dictionary<int, byte> baudValues = BroadcastSearch(connect, dataReceived, modbusAddrList);

            //进行单独查询
            if (baudValues.Count > 0)
            {
                // BroadcastSearch stops at its first hit, so baudValues holds exactly one entry
                // here: the baud and the address already reported.
                AloneSearch(connect, dataReceived, modbusAddrList, baudValues);
            }
            else
            {
                // Fallback when broadcast got no answer: every address is queried individually at
                // each baud, and the loop stops after the first baud that produces at least one
                // new device.
                for (int i = 0; baudList != null && i < baudList.Count; i++)
                {
                    bool foundDevice = false;
                    // The wait for this baud comes from this class's own GetBaudAutoDelay, e.g.
                    // 9600 gives 120 ms.
                    int baud = baudList[i];
                    //自动计算延时
                    int delay = GetBaudAutoDelay(baud);
                    string portName = connect.SerialPortConfig.PortName;
                    connect.SerialPortConfig.BaudRate = baud;
                    //开始搜索提示
                    InvokeSearchLog(StartSearchBandTips.ToString(), portName, baud);
                    string search = portName + "," + baud + ":";
                    try
                    {
                        connect.Open();
                        InvokeSearchLog(OpenSuccessTips.ToString(), search);
                    }
                    catch (Exception ex)                     //打开异常
                    {
                        Debug.WriteLine(ex.Message);
                        InvokeSearchLog(OpenFailedTips.ToString(), search);
                        connect.LogoutReceivedObj(dataReceived);
                        return;
                    }

                    byte exceptId;
                    // When baudValues is empty, TryGetValue leaves exceptId at 0. Because of the
                    // modbusId != 0 guard below, no address is skipped in that case.
                    baudValues.TryGetValue(baud, out exceptId);

                    for (int j = 0; j < modbusAddrList.Count; j++)
                    {
                        byte modbusId = modbusAddrList[j];

                        if (modbusId != 0 && exceptId == modbusId) continue;

                        //发送Modbus检查数据是否可以正常通信
                        byte[] sendData = Modbus16Utils.GetRead(modbusId, 0x00, 0x01);

                        //清空ModbusBuff
                        dataReceived.dataBuffer.Clear();
                        connect.SendData(sendData);
                        // Only bytes arriving within this wait are considered; the buffer is
                        // copied into readData before matching.
                        Thread.Sleep(delay);
                        List<byte> readData = new List<byte>();

                        if (dataReceived.dataBuffer.Count > 0)
                        {
                            readData.AddRange(dataReceived.dataBuffer);
                        }

                        byte[] rightReadValue;
                        if (Modbus16Utils.FindModbus(sendData, readData.ToArray(), out rightReadValue))
                        {
                            // The key is port, baud and two-digit hex address, e.g. COM3 at 9600
                            // with address 0x50 gives "COM3,9600,50"; ContainerDevice is consulted
                            // so a key seen before is not reported twice.
                            string keyStr = portName + "," + baud + "," + modbusId.ToString("X2");
                            if (!ContainerDevice(keyStr))
                            {
                                //创建设备
                                DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(keyStr, modbusId.ToString("X2"), option.DeviceOption);
                                deviceModel.Connector = connect;
                                // SetAddr receives the address in decimal, e.g. 0x50 becomes "80",
                                // while the key and model name use hex.
                                deviceModel.SetAddr(modbusId + "");
                                InvokeOnFoundDevice(deviceModel);
                                //把验证正确的modbus设备地址放入地址池
                                PutModbusId(modbusId);
                                //把波特率返回波特率池中
                                PutBaud(baud);
                                foundDevice = true;
                                InvokeSearchLog(SendReturnTips.ToString(), search, sendData.ByteArrayToHexString(), rightReadValue.ByteArrayToHexString());
                            }
                        }
                        else
                        {
                            InvokeSearchLog(SendTips.ToString(), search, sendData.ByteArrayToHexString());
                        }
                    }
                    connect.Close();
                    dataReceived.dataBuffer.Clear();
                    InvokeSearchLog(EndSearchTips.ToString(), search);
                    // foundDevice is set only for newly reported devices, so a baud where every
                    // responder was already known does not stop the loop.
                    if (foundDevice) break;
                }
            }
            // Reached after either stage; the open-failure path above unregisters on its own
            // before returning.
            connect.LogoutReceivedObj(dataReceived);
        }

        /// <summary>
        /// 广播1次读取寄存器如果成功 返回成功的BoundValue
        /// </summary>
        /// <returns></returns>
        private Dictionary<int, byte> BroadcastSearch(SPConnector connect, SPModbus16SearcherDataReceived dataReceived, List<byte> modbusAddrList)
        {
            //波特率列表
            List<int> baudList = GetBaudList();

            //返回的interId
            Dictionary<int, byte> sendOkBaud = new Dictionary<int, byte>();
            //搜索查询设备
            for (int i = 0; baudList != null && i < baudList.Count; i++)
            {
                // Each baud is tried until the first one whose broadcast reply passes FindModbus
                // and yields a new device; because the loop breaks right after the only Add, the
                // returned dictionary holds at most one baud-to-address pair.
                bool foundDevice = false;
                int baud = baudList[i];
                //自动计算延时
                int delay = GetBaudAutoDelay(baud);
                string portName = connect.SerialPortConfig.PortName;
                connect.SerialPortConfig.BaudRate = baud;
                //开始搜索提示
                InvokeSearchLog(StartSearchBandTips.ToString(), portName, baud);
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
                    // An open failure ends the broadcast and returns an empty dictionary, since
                    // any earlier hit would already have stopped the loop; OnSearch then falls
                    // through to its per-address loop.
                    break;
                }

                //发送Modbus广播 255读取寄存器 返回数据应该等于这个设备的id
                byte[] sendModbus = Modbus16Utils.GetRead(0xFF, 0x00, 0x00);
                //清空ModbusBuff
                dataReceived.dataBuffer.Clear();
                connect.SendData(sendModbus);
                Thread.Sleep(delay);
                List<byte> returnModbus = new List<byte>();

                if (dataReceived.dataBuffer.Count > 0)
                {
                    returnModbus.AddRange(dataReceived.dataBuffer);
                }
                byte[] rightReadValue;

                // Uses this class's FindModbus: if the request's bytes 4 and 5 are both zero it
                // looks for a five-byte frame, and the first byte of the matched frame is read as
                // the responding device's address.
                if (FindModbus(sendModbus, returnModbus.ToArray(), out rightReadValue))
                {
                    //返回的interId
                    byte id = rightReadValue[0];
                    // The id comes from the reply, not the request, since the request went to
                    // 0xFF.
                    string keyStr = portName + "," + baud + "," + id.ToString("X2");
                    if (!ContainerDevice(keyStr))
                    {
                        //创建设备
                        DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(keyStr, id.ToString("X2"), option.DeviceOption);
                        deviceModel.Connector = connect;
                        deviceModel.SetAddr(id + "");
                        InvokeOnFoundDevice(deviceModel);
                        foundDevice = true;
                        sendOkBaud.Add(baud, id);
                        InvokeSearchLog(SendReturnTips.ToString(), search, sendModbus.ByteArrayToHexString(), rightReadValue.ByteArrayToHexString());
                    }
                }
                else
                {
                    InvokeSearchLog(SendTips.ToString(), search, sendModbus.ByteArrayToHexString());
                }
                connect.Close();
                dataReceived.dataBuffer.Clear();
                InvokeSearchLog(EndSearchTips.ToString(), search);
                if (foundDevice) break;
            }
            return sendOkBaud;
        }

        /// <summary>
        /// Probes each address at the baud found by broadcast. Requires baudValues to hold at
        /// least one entry, otherwise ElementAt(0) throws.
        /// </summary>
        private void AloneSearch(SPConnector connect, SPModbus16SearcherDataReceived dataReceived, List<byte> modbusAddrList, Dictionary<int, byte> baudValues)
        {
            //通过广播方式成功搜索到设备了，单独搜索所有的id，不用搜索波特率
            int baud = baudValues.ElementAt(0).Key;
            //自动计算延时
            int delay = GetBaudAutoDelay(baud);
            string portName = connect.SerialPortConfig.PortName;
            // The port is reopened at the broadcast baud; no other baud is tried in this stage.
            connect.SerialPortConfig.BaudRate = baud;
            //开始搜索提示
            InvokeSearchLog(StartSearchBandTips.ToString(), portName, baud);
            string search = portName + "," + baud + ":";
            try
            {
                connect.Open();
                InvokeSearchLog(OpenSuccessTips.ToString(), search);
            }
            catch (Exception ex)             //打开异常
            {
                Debug.WriteLine(ex.Message);
                InvokeSearchLog(OpenFailedTips.ToString(), search);
            }

            byte exceptId;
            // exceptId is the address from the broadcast reply; the modbusId != 0 guard below
            // keeps address 0 in the loop even if the reply named 0.
            baudValues.TryGetValue(baud, out exceptId);

            for (int j = 0; j < modbusAddrList.Count; j++)
            {
                byte modbusId = modbusAddrList[j];
                //广播已经搜索过的地址不再重复单一搜索
                if (modbusId != 0 && exceptId == modbusId) continue;

                //发送Modbus检查数据是否可以正常通信
                byte[] sendData = Modbus16Utils.GetRead(modbusId, 0x00, 0x00);
                //清空ModbusBuff
                dataReceived.dataBuffer.Clear();
                // A failed send closes the port and ends this stage; devices already reported
                // before it stay reported.
                try
                {
                    connect.SendData(sendData);
                }
                catch (Exception)
                {
                    connect.Close();
                    return;
                }
                Thread.Sleep(delay);
                List<byte> readData = new List<byte>();
                if (dataReceived.dataBuffer.Count > 0)
                {
                    readData.AddRange(dataReceived.dataBuffer);
                }
                byte[] rightReadValue;
                // Matching here uses Modbus16Utils.FindModbus, not the static FindModbus of this
                // class.
                if (Modbus16Utils.FindModbus(sendData, readData.ToArray(), out rightReadValue))
                {
                    string keyStr = portName + "," + baud + "," + modbusId.ToString("X2");
                    // Unlike the per-baud loop in OnSearch, a hit here does not stop the scan;
                    // every listed address is queried.
                    if (!ContainerDevice(keyStr))
                    {
                        //创建设备
                        DeviceModel deviceModel;
                        deviceModel = DeviceModelFactory.CreateDeviceModel(keyStr, modbusId.ToString("X2"), option.DeviceOption);
                        deviceModel.Connector = connect;
                        deviceModel.SetAddr(modbusId + "");
                        InvokeOnFoundDevice(deviceModel);
                        InvokeSearchLog(SendReturnTips.ToString(), search, sendData.ByteArrayToHexString(), rightReadValue.ByteArrayToHexString());
                    }
                }
                else
                {
                    InvokeSearchLog(SendTips.ToString(), search, sendData.ByteArrayToHexString());
                }
            }
            connect.Close();
        }

        #region 静态方法

        /// <summary>
        /// 如果设置时自动波特率加快搜索流程
        /// </summary>
        /// <param name="baud"></param>
        /// <returns></returns>
        public static int GetBaudAutoDelay(int baud)
        {
            //自动默认时间延时
            if (baud == 0)  //自动还是搜索20次时间
            {
                // Zero is tested first; otherwise it would fall into the 1200-or-less branch and
                // get 1000 ms.
                return 80;
            }
            // Slower bauds take longer per byte, so the wait shrinks as baud grows: e.g. 1200
            // gives 1000 ms, 9600 gives 120 ms, 115200 gives 80 ms and anything above 230400 gives
            // 50 ms. Negative values land in this branch too.
            if (baud <= 1200)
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
            else if (baud > 921600)
            {
                return 50;
            }
            return 50;
        }

        /// <summary>
        /// 在接收的数据包找到发送的数据是否在接收数据中，用于验证是否解析成功
        /// </summary>
        /// <param name="sendByte">发送的modbus数据</param>
        /// <param name="returnByte">读取返回数据</param>
        /// <param name="modbus">找出对应modbus返回数据</param>
        /// <returns></returns>
        public static bool FindModbus(byte[] sendByte, byte[] returnByte, out byte[] modbus)
        {
            //发送数据校验正确性
            int h1 = sendByte[4];
            // h1 and h2, bytes 4 and 5 of the request, form a big-endian register count, so
            // sendByte must hold at least six bytes.
            int h2 = sendByte[5];
            // Expected reply length: address, function and byte-count bytes, two data bytes per
            // register, then two CRC bytes; e.g. count 1 gives 5 + 2 = 7, and count 0 gives 5.
            int returnLenth = 5 + ((h1 << 8) | h2) * 2;
            // A null or too-short reply fails without scanning and yields an empty array.
            if (returnByte == null || returnByte.Length < returnLenth)
            {
                modbus = new byte[0];
                return false;
            }
            // Slides a window of the expected length across the reply, so a frame preceded by
            // stray bytes is still found; the first window that matches wins.
            for (int i = 0; i <= returnByte.Length - returnLenth; i++)
            {
                byte b1 = returnByte[i];
                // The function-code test is made against the request: only a request whose
                // function byte is 0x03 can match, and the window itself is then judged by its CRC
                // alone.
                byte b2 = 0x03;
                // The CRC covers every window byte except the last two and is compared low byte
                // first, the order GetCrc16 returns.
                byte[] crc = GetCrc16(returnByte.Skip(i).Take(returnLenth - 2).ToArray());
                byte b3 = returnByte[i + returnLenth - 2];
                byte b4 = returnByte[i + returnLenth - 1];
                if (b2 == sendByte[1] && b3 == crc[0] && b4 == crc[1])
                {
                    // On a match the whole frame, CRC included, is returned, so modbus[0] is the
                    // replying address.
                    modbus = returnByte.Skip(i).Take(returnLenth).ToArray();
                    return true;
                }
            }
            modbus = new byte[0];
            return false;
        }

        /// <summary>
        /// Computes the Modbus CRC-16 (initial value 0xFFFF, reflected polynomial 0xA001) and
        /// returns it as low byte then high byte, the order in which Modbus sends it.
        /// </summary>
        public static byte[] GetCrc16(byte[] bytes)
        {
            byte CRC_LO;
            byte CRC_HI;
            byte SAVE_LO;
            byte SAVE_HI;

            // The 16-bit register is held as two bytes, SAVE_HI and SAVE_LO, both starting at
            // 0xFF.
            SAVE_HI = 0xFF;
            SAVE_LO = 0xFF;
            byte CRC16_LO = 0xa0;
            byte CRC16_HI = 0x01;

            for (int i = 0; i < bytes.Length; i++)
            {
                // Each input byte is folded into the low half before its eight shift steps.
                SAVE_LO ^= bytes[i];
                for (int j = 0; j < 8; j++)
                {
                    CRC_HI = SAVE_HI;
                    CRC_LO = SAVE_LO;
                    // A right shift of the 16-bit register done byte-wise: the bit leaving the
                    // bottom of SAVE_HI is carried into bit 7 of SAVE_LO.
                    SAVE_HI >>= 1;
                    SAVE_LO >>= 1;
                    if ((CRC_HI & 1) == 1) SAVE_LO |= 0x80;
                    // If the bit shifted out of the register was 1, the register is XORed with
                    // 0xA001: 0xA0 into the high byte and 0x01 into the low byte, whatever the
                    // constants are named.
                    if ((CRC_LO & 1) == 1)
                    {
                        SAVE_HI ^= CRC16_LO;
                        SAVE_LO ^= CRC16_HI;
                    }
                }
            }
            return new byte[] { SAVE_LO, SAVE_HI };
        }
        #endregion

        #region 语言
        /// <summary>
        /// Message templates for InvokeSearchLog; placeholders follow the order of the extra
        /// arguments, e.g. SendReturnTips takes the search string, the sent hex and the matched
        /// reply hex.
        /// </summary>
        static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索", EN = "Start search" };
        static Lang EndSearchTips = new Lang() { ZHCN = "{0} 搜索结束", EN = "{0} search ended" };
        static Lang StartSearchBandTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功,准备开始搜索", EN = "{0} opened successfully, ready to start searching" };
        static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        static Lang SendReturnTips = new Lang() { ZHCN = "{0} 发送：{1} 返回：{2}", EN = "{0} Send: {1} Return: {2}" };
        static Lang SendTips = new Lang() { ZHCN = "{0} 发送 {1}：无返回", EN = "{0} send {1}: no return" };
        #endregion

        /// <summary>
        /// Collects raw received bytes; the search methods clear it before each request and copy it
        /// after the wait, so a reading covers only bytes received since that request was sent.
        /// </summary>
        class SPModbus16SearcherDataReceived : DataReceivedInterface
        {
            public List<byte> dataBuffer = new List<byte>();
            public void OnDataReceived(byte[] data)
            {
                dataBuffer.AddRange(data);
            }
        }
    }

}
