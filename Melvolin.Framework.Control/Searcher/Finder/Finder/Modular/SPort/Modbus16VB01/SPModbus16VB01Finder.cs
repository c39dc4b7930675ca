/*
 * Searches a serial port for a Modbus device in one of two modes, chosen on the first baud. If
 * bytes arrive within 300 ms without any request, the device is treated as streaming (high mode).
 * In high mode, each baud is checked by scanning the received bytes for a function-3 frame with a
 * valid CRC. Otherwise, at each baud a read request is sent to every id from GetModbusIdList, and
 * each reply is matched with Modbus16Utils.FindModbus. After any hit, the baud (and the id in
 * request mode) is saved, and the search stops once that baud finishes. The private receiver is
 * unregistered on each return path.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;
using Melvolin.Searcher.Finder.Core.Base.SPModbus;
using Melvolin.Searcher.Finder.Finder.Modular.SPort.Modbus16VB01.Entity;

namespace Melvolin.Searcher.Finder.Finder.Modular.SPort.Modbus16VB01
{
    /// <summary>
    /// 串口Modbus16Searcher
    /// </summary>
    public class SPModbus16VB01Finder : SPModbusFinder<SPModbus16VB01Fino>
    {

        #region --- override ---
        public override void OnSearch(SPConnector connect)
        {
            #region --- 准备数据接收处理回调 ---
            SPModbus16SearcherDataReceived dataReceived = new SPModbus16SearcherDataReceived();
            connect.LogoutReceivedObj(dataReceived);
            connect.RegisterReceivedObj(dataReceived);
            #endregion

            // 准备ModobusIdList
            List<byte> modbusIds = GetModbusIdList();

            #region --- 准备波特率列表 ---
            // Bauds come from the inherited GetBaudList. A null list skips the loop, and the
            // receiver is then unregistered at the end.
            List<int> bauds = GetBaudList();
            #endregion

            #region --- 启动标记位 ---
            bool bolSearchHighModel = false;// 已经进入高速模式
            #endregion

            #region --- 执行波特率循环 ---
            for (int jj = 0; bauds != null && jj < bauds.Count; jj++)
            {
                #region --- 本次波特率是否已经搜索到 ---
                bool bolSearchThisBaud = false;// 本次波特率是否已经搜索到
                #endregion

                #region --- 搜索波特率 ---
                int baud = bauds[jj];
                // Used as the wait after each request in request mode. High mode uses fixed sleeps
                // instead.
                int searchModbus16DelayTime = SerialPortUtils.GetBaudAutoDelay(baud);
                string portName = connect.SerialPortConfig.PortName;

                connect.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog("开始搜索串口 {0},波特率 {1}", portName, baud);
                string log = portName + "," + baud.ToString() + ":";// 每次循环之前拼接起来的log

                #region --- 打开串口 ---
                try
                {
                    connect.Open();

                    InvokeSearchLog("{0} 打开成功,准备开始搜索", log);
                }
                catch (System.Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    InvokeSearchLog("{0} 打开失败", log);
                    connect.LogoutReceivedObj(dataReceived);
                    // A port that cannot be opened ends the search at this baud, so later bauds
                    // are not tried.
                    return;
                }
                #endregion
                #endregion

                #region --- 判别高速模式 ---
                // The mode is decided only at the first baud. Once set, high mode stays on for
                // every later baud.
                if (!bolSearchHighModel && jj == 0)
                {
                    Thread.Sleep(300);
                    if (dataReceived.dataBuffer.Count > 0)
                    {
                        bolSearchHighModel = true;
                    }
                }
                #region --- 读取一次,看看是否有数据主动吐出 ---
                // On the first baud the buffer is not cleared between the two sleeps, so about 400
                // ms of data is scanned. On later bauds only about 100 ms is collected, because
                // the buffer is cleared after each baud.
                if (bolSearchHighModel)
                {
                    Thread.Sleep(100);
                    #region --- 检查是否存在预期数据 ---
                    // More than 4 bytes are needed because the shortest frame is 5 bytes: id,
                    // function code, length 0, and two CRC bytes.
                    if (dataReceived.dataBuffer.Count > 4)
                    {
                        if(baud == 230400)
                        {
                            System.Console.WriteLine((dataReceived.dataBuffer).Count);
                        }
                        #region --- 检查存数据合法性 ---
                        if (CheckHighModeData(dataReceived.dataBuffer.ToArray(), out byte[] bResult))
                        {
                            // 高帧模式
                            DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(option.DeviceOption);
                            // The name is port, baud and the frame's first byte as two hex digits.
                            // For example, id 80 on COM3 at 9600 gives "COM3,9600,50".
                            deviceModel.DeviceName = portName + "," + baud.ToString() + "," + bResult[0].ToString("X2");
                            deviceModel.Connector = connect;

                            // ADDR is stored as the decimal text of the id taken from the first
                            // byte of the frame.
                            deviceModel.SetDeviceData("ADDR", bResult[0].ToString() ?? "");
                            // High mode is marked by storing the key as its own value. Request
                            // mode stores an empty string under the same key.
                            deviceModel.SetDeviceData(WTVB01SensorKey.HighMode, WTVB01SensorKey.HighMode);// 记录当前模式为高速模式
                            InvokeOnFoundDevice(deviceModel);

                            // 保存数据并且跳出所有循环
                            PutBaud(baud);
                            bolSearchThisBaud = true;
                            InvokeSearchLog("{0} 发送：{1} 返回：{2}", log, ByteArrayConvert.ByteArrayToHexString(dataReceived.dataBuffer.ToArray()), ByteArrayConvert.ByteArrayToHexString(bResult));
                        }
                        #endregion
                    }
                    #endregion
                }
                #endregion

                #endregion

                #region --- 搜索当前波特率和所有设备ModbusId ---
                else
                {
                    // The loop does not stop at a hit, so the remaining ids at this baud are still
                    // polled, and each one that answers is reported as its own device.
                    for (int i = 0; i < modbusIds.Count; i++)
                    {
                        byte modbusId = modbusIds[i];
                        #region --- 发送数据 ---
                        // A fresh read request is built for each id so that FindModbus can compare
                        // the reply with the exact request that was sent.
                        byte[] sendData = Modbus16Utils.GetRead(modbusId, 0, 1);
                        // Clearing before sending keeps earlier bytes from being taken as the
                        // reply to this request.
                        dataReceived.dataBuffer.Clear();// 清空缓存
                        connect.SendData(sendData);// 发送数据
                        Thread.Sleep(searchModbus16DelayTime);// 等待指定时间
                        #endregion

                        #region --- 读取数据 ---
                        List<byte> readData = new List<byte>(); // 读取到的数据
                        if (dataReceived.dataBuffer.Count > 0)
                        {
                            readData.AddRange(dataReceived.dataBuffer); // 读取
                        }
                        #endregion

                        #region --- 检查数据 ---
                        byte[] realData = new byte[0];

                        if (Modbus16Utils.FindModbus(sendData, readData.ToArray(), out realData))
                        {
                            // 找到符合规则的数据
                            DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(option.DeviceOption);
                            deviceModel.DeviceName = portName + "," + baud.ToString() + "," + modbusId.ToString("X2");
                            deviceModel.Connector = connect;

                            // The address is the decimal text of the id, while DeviceName shows it
                            // in hex.
                            deviceModel.SetAddr(modbusId.ToString() ?? "");
                            deviceModel.SetDeviceData(WTVB01SensorKey.HighMode, ""); // 记录当前模式为低速模式
                            InvokeOnFoundDevice(deviceModel);
                            // 保存数据并且跳出所有循环
                            PutBaud(baud);
                            // Saving the id puts it first in GetModbusIdList on the next search.
                            PutModbusId(modbusId);
                            bolSearchThisBaud = true;
                            InvokeSearchLog("{0} 发送：{1} 返回：{2}", log, ByteArrayConvert.ByteArrayToHexString(sendData), ByteArrayConvert.ByteArrayToHexString(realData));
                        }
                        else
                        {
                            InvokeSearchLog("{0} 发送 {1}：无返回", log, ByteArrayConvert.ByteArrayToHexString(sendData));
                        }
                        #endregion
                    }
                }
                #endregion

                // The port is closed after every baud, including one that found a device. The
                // buffer is then cleared so the next baud starts empty.
                connect.Close();
                dataReceived.dataBuffer.Clear();// 清空缓存

                InvokeSearchLog("{0} 搜索结束", log);
                // The search ends after the whole baud that produced a hit has been processed.
                if (bolSearchThisBaud)
                {
                    connect.LogoutReceivedObj(dataReceived);
                    return;
                }
            }
            #endregion
            connect.LogoutReceivedObj(dataReceived);
        }

        /// <summary>
        /// VB01高速模式下的数据帧,支持功能码3,CRC16校验
        /// 第1位代表ModbusId
        /// 第2位为功能码3
        /// 第3位代表长度
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckHighModeData(byte[] data, out byte[] bResult)
        {
            // Rebuilds frames one byte at a time. Leading 0xFF bytes are dropped, and the first
            // byte is dropped whenever the second is not 3. Once Count >= length byte + 5 (id, 3,
            // length, data, two CRC bytes), the CRC is checked. Example: 50 03 02 a b c1 c2 is
            // checked when the seventh byte arrives. On a false return, bResult may still hold the
            // last frame that failed its CRC.
            List<byte> buffer = new List<byte>();

            bResult = new byte[0];
            foreach (var item in data)
            {
                buffer.Add(item);

                #region --- 检查第一位,等于255则清除第一位 ---
                if (buffer[0] == 0xff)
                {
                    buffer.RemoveAt(0);
                    continue;
                }
                #endregion

                #region --- 检查第一个字节后开始,0x03必须存在 ---
                if (buffer.Count > 1)
                {// 检查第二位,是否等于3,否则清除第一位
                    if (buffer[1] != 3)
                    {
                        buffer.RemoveAt(0);
                        continue;
                    }
                }
                #endregion

                if (buffer.Count > 2)
                {
                    if (buffer.Count >= buffer[2] + 5)
                    {
                        bResult = buffer.ToArray();

                        if (Modbus16Utils.CheckModbusCrc16(bResult))
                        {
                            return true;
                        }

                        // After a CRC failure, the first byte is dropped, and the loop below
                        // slides the buffer so the next 0x03 sits at position 1, the function-code
                        // slot.
                        buffer.RemoveAt(0);

                        // 校验失败,重新定位到下一个可能的帧头
                        while (buffer.Count > 1)
                        {
                            int index = buffer.IndexOf(0x03);
                            if (index == -1)
                            {
                                buffer.Clear();
                                break;
                            }

                            // Example: with the buffer at x y 03 …, index is 2, so one byte is
                            // removed and the buffer becomes y 03 …. An index of 0 or 1 removes
                            // nothing here.
                            if (index > 1)
                            {
                                buffer.RemoveRange(0, index - 1);
                            }

                            // The same 0xFF and second-byte checks as above are applied to the
                            // resynced start before more bytes are added.
                            if (buffer[0] == 0xff)
                            {
                                buffer.RemoveAt(0);
                                continue;
                            }

                            if (buffer.Count > 1)
                            {
                                if (buffer[1] != 3)
                                {
                                    buffer.RemoveAt(0);
                                    continue;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region --- 私有类对数据处理回调 ---
        /// <summary>
        /// Appends every received chunk without any gate. The search code decides when to clear the
        /// buffer and when to read it.
        /// </summary>
        private class SPModbus16SearcherDataReceived : DataReceivedInterface
        {
            public List<byte> dataBuffer = new List<byte>();

            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                dataBuffer.AddRange(data);
            }
        }
        #endregion
    }
}
