/*
 * Reads Modbus function 0x03 replies from a serial device and stores each returned register as a
 * signed value on the DeviceModel. SendData sends a request, passes the reply bytes to getData to
 * cut them into CRC-checked frames, and writes each frame's registers under two-digit hex keys
 * through SetDeviceData. getData keeps leftover bytes in TempDataList between calls, so a frame
 * split across two replies can be completed on the next call. Passive reception and configuration
 * do nothing here. A frames-per-second figure is printed once at least two seconds have passed,
 * checked only when frames arrive.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 标准 Modbus16 通讯协议VB01解析工具类
    /// </summary>
    public class Modbus16WTVB01ProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// Carries unmatched or incomplete bytes from one getData call to the next; each frame that
        /// is found is removed from the front.
        /// </summary>
        List<byte> TempDataList = new List<byte>();
        public void PassiveReceiveData(byte[] data, DeviceModel baseDevice)
        {

        }


        /// <summary>
        /// 从接受的字节数组中 取出所有报头校验无误的字节数组
        /// </summary>
        /// <param name="AccpetBytes"></param>
        /// <param name="DataList"></param>
        /// <param name="DeviceId"></param>
        /// <returns></returns>
        private int getData(byte[] AccpetBytes, out List<byte[]> DataList, byte DeviceId)
        {
            // Bytes are appended one at a time and the head of TempDataList is tested as a frame
            // start: device address, function 0x03, and a byte count whose frame length fits in a
            // byte. A failed test drops one head byte. Returns the number of frames added to
            // DataList.
            DataList = new List<byte[]>();
            foreach (var bt in AccpetBytes)
            {
                TempDataList.Add(bt);
                // A DeviceId of 0xFF accepts any address byte at the head.
                if (TempDataList[0] != DeviceId && DeviceId != 0XFF)
                {
                    TempDataList.RemoveAt(0);
                    continue;
                }
                // Three bytes are needed before the function code and byte count can be read.
                if (!(TempDataList.Count > 2))
                {
                    continue;
                }

                //主机指令 拒绝两种指令 一种是读取指令(对应的返回80+..)
                //一种是0x06指令,PC软件只交互03指令 所有的读写均为03指令
                if (TempDataList[1] != 0X03 && TempDataList[1] != 0X06)
                {
                    TempDataList.RemoveAt(0);
                    continue;
                }

                //传感器是主动交互设备 上位机发送03指令报文最大只有6个字节 
                //设备发送03指令也是对应的后续数据长度 以此为据去掉误码数据
                //前面只接收[0]是设备地址 [1]是功能码
                if (TempDataList[1] == 0X03)
                {
                    // Frame length is the byte count plus address, function, count and two CRC
                    // bytes; a count above 250 would push that past 255 and is treated as noise.
                    if (TempDataList[2] + 5 > 0XFF)
                    {//功能码为0x03时 第二位数据为后续数据长度 如果当前值+5 大于1个字节最大值(255) 则必然为误码
                        TempDataList.RemoveAt(0);
                        continue;
                    }
                }
                else
                {//不合法的包体
                    // Function 0x06 passes the earlier test but is dropped here, so only 0x03
                    // frames go on.
                    TempDataList.RemoveAt(0);
                    continue;
                }

                if (!(TempDataList.Count >= 5))
                {
                    continue;
                }

                // Example: a header 50 03 04 gives packLen 4 + 5 = 9, and the frame is cut once
                // nine bytes are buffered.
                int packLen = TempDataList[2] + 5;
                //继续处理长度满足的数据
                if (TempDataList.Count >= packLen)
                {
                    byte[] tempAry = new byte[packLen];
                    for (int i = 0; i < packLen; i++)
                    {
                        tempAry[i] = TempDataList[i];
                    }

                    if (!(tempAry[1] == 3))
                    {
                        //如果不符合modbus的格式继续往下找 从前面找最近的报头开始计算
                        TempDataList.RemoveAt(0);
                        continue;
                    }

                    // The CRC covers exactly packLen bytes, so bytes of a following frame take no
                    // part; on success the frame bytes are consumed, on failure only the head byte
                    // goes and the search restarts one byte later.
                    if (Modbus16Utils.CheckModbusCrc16(tempAry))
                    {
                        DataList.Add(tempAry);
                        if (TempDataList.Count == packLen)
                        {
                            TempDataList.Clear();
                        }
                        else
                        {
                            TempDataList.RemoveRange(0, packLen);
                        }

                    }
                    else
                    {

                        TempDataList.RemoveAt(0);//移除一个字节继续循环
                    }
                }
            }

            //检验未通过后数据里没有以下开头的数据时 删除所有数据
            while (TempDataList.Count > 2)
            {
                // After all input, leading bytes are dropped until the head looks like a frame
                // start or two bytes or fewer remain, so a partial frame waits for the next call.
                if ((TempDataList[0] == DeviceId || DeviceId == 0XFF)
                    && TempDataList[1] == 3
                    && TempDataList[2] + 5 <= 0XFF)
                {
                    break;
                }
                TempDataList.RemoveAt(0);
            }
            return DataList.Count;
        }

        /// <summary>
        /// UnitTimesCount and TempStartTime form the window for the console rate figure.
        /// </summary>
        private int UnitTimesCount = 0;
        private DateTime TempStartTime = DateTime.Now;
        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            try
            {
                //串口默认自动延时 电表需要更长时间响应 通常需要手动设定延时
                if (delay == -1)
                {
                    // With the default delay of -1, the wait for the reply is derived from the
                    // port's baud rate.
                    delay = SerialPortUtils.GetModbusAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
                }
                // The reply comes back in point; the request's first byte is the address getData
                // must match.
                deviceModel.SendData(sendData, out var point, true, delay, 1);
                if (sendData != null
                    && point != null
                    && point.Length > 0
                    && getData(point, out var DataList, sendData[0]) > 0)
                {
                    UnitTimesCount += DataList.Count;
                    var ts = DateTime.Now - TempStartTime;
                    double val = ts.TotalMilliseconds;
                    if (val >= 2000)
                    {
                        // Example: 50 frames over 2500 ms prints 50 * 1000 / 2500 = 20 per second,
                        // then the window restarts.
                        Console.WriteLine("每秒 {0} 条,间隔={1}毫秒", UnitTimesCount * 1000 / val, delay);
                        UnitTimesCount = 0;
                        TempStartTime = DateTime.Now;
                    }


                    foreach (var item in DataList)
                    {
                        // Register keys start at the low byte of the request's start address.
                        int regAddr = sendData[3];
         
                        // A byte count of 0x28 (20 registers) makes the keys start at 48, so they
                        // run from "30" to "43" in hex.
                        if (item[2] == 0X28) {
                            regAddr = 48;
                        }

                        for (int i = 0; i < item[2] / 2; i++)
                        {
                            int j = 3 + i * 2;
                            var dKey = string.Format("{0:X2}", regAddr++);
                            var dvalue = "";
                            // Each register is two big-endian bytes read as a signed 16-bit value;
                            // bytes FF F6 give -10.
                            dvalue = ((short)(item[j] << 8 | item[j + 1])).ToString() ?? "";
                            deviceModel.SetDeviceData(dKey, dvalue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in sending or parsing is printed and swallowed, so callers see no
                // failure.
                Console.WriteLine("error:" + ex.Message);
            }
        }

        public void SetConfig(object config)
        {
            return;
        }
    }
}
