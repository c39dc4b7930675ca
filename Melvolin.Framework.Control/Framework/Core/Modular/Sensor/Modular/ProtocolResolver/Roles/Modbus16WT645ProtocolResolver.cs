/*
 * Parses Modbus 0x03 replies that carry a large block of registers and stores each register as a
 * signed value on the DeviceModel, either from bytes the device pushes or from a request and reply
 * exchange. PassiveReceiveData accumulates bytes in TempAcceptDataList across calls and, once a
 * CRC-valid frame is buffered, writes registers under hex keys starting at "30". SendData instead
 * sends a request, lets Modbus16Utils.FindModbus pick the matching frame from the reply, and keys
 * registers from the request's start address. SetConfig does nothing.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System.Linq;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 电量计专用modbus通讯协议解析器工具类
    /// </summary>
    public class Modbus16WT645ProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// Holds passively received bytes until they form a frame; it persists between
        /// PassiveReceiveData calls.
        /// </summary>
        List<byte> TempAcceptDataList = new List<byte>();
        public void PassiveReceiveData(byte[] data, DeviceModel baseDevice)
        {
            // Each byte is appended and the head is tested: it must equal the device address
            // parsed as a decimal byte from GetAddr, followed by function 0x03 and a byte count of
            // at least 0x5E.
            foreach (var bt in data)
            {
                TempAcceptDataList.Add(bt);

                if (TempAcceptDataList[0] != byte.Parse(baseDevice.GetAddr()))
                {
                    TempAcceptDataList.RemoveAt(0);
                }
                else
                {
                    if (TempAcceptDataList.Count > 1
                        && TempAcceptDataList[1] != 0x03)
                    {
                        TempAcceptDataList.RemoveAt(0);
                    }
                    else
                    {
                        if (TempAcceptDataList.Count > 2)
                        {
                            // Byte counts below 0x5E are rejected, so only large register blocks
                            // are accepted.
                            if (TempAcceptDataList[2] < 0x5E)
                            {
                                TempAcceptDataList.RemoveAt(0);
                            }
                            else if (TempAcceptDataList.Count >= TempAcceptDataList[2] + 5)
                            {
                                // Example: a count of 0x5E (94) waits for 99 bytes; the CRC then
                                // runs over the whole buffered list.
                                var isModbusCrc = Modbus16Utils.CheckModbusCrc16(TempAcceptDataList.ToArray());
                                if (isModbusCrc)
                                {

                                    //测试发现出现了modbus校验正确 却出现了粘包错误问题 应该是概率校验正确的问题 所以加了此判断
                                    //modbus crc 校验成功
                                    var dataGroup = TempAcceptDataList.ToArray();

                                    // Keys start at 0x30 whatever was asked, so 94 data bytes give
                                    // 47 registers under keys "30" to "5E".
                                    var regAddr = 0x30;
                                    // The buffer is copied before clearing so the frame can still
                                    // be decoded below.
                                    TempAcceptDataList.Clear();//数据处理完毕 清空数据
                                    for (int j = 3; j < dataGroup.Length - 2; j += 2)
                                    {
                                        var dKey = string.Format("{0:X2}", regAddr++);
                                        // Two big-endian bytes read as a signed 16-bit value; 00
                                        // 64 gives 100.
                                        var dvalue = ((short)(dataGroup[j] << 8 | dataGroup[j + 1])).ToString() ?? "";
                                        baseDevice.SetDeviceData(dKey, dvalue);
                                    }
                                }
                                else
                                {
                                    // On a CRC failure the head byte goes and the loop below
                                    // searches for the next address byte.
                                    TempAcceptDataList.RemoveAt(0);

                                    //被动发送 校验失败 出现粘包问题 如果前面出现了Ax 7x则只保留正确的Ax
                                    while (TempAcceptDataList.Count > 1)
                                    {
                                        // With no address byte left the buffer is emptied;
                                        // otherwise the bytes before it are removed.
                                        var indexAx = TempAcceptDataList.IndexOf(byte.Parse(baseDevice.GetAddr()));
                                        if (indexAx == -1)
                                        {
                                            TempAcceptDataList.Clear();
                                            break;
                                        }
                                        if (indexAx > 0)
                                        {
                                            //截取0-indexAx
                                            TempAcceptDataList.RemoveRange(0, indexAx);
                                        }

                                        if (TempAcceptDataList[0] != byte.Parse(baseDevice.GetAddr()))
                                        {
                                            TempAcceptDataList.RemoveAt(0);
                                        }
                                        else
                                        {
                                            if (TempAcceptDataList.Count <= 1)
                                            {
                                                break;
                                            }

                                            // A following byte other than 0x03 means this address
                                            // byte is not a frame start, so it is dropped and the
                                            // search goes on.
                                            if (TempAcceptDataList[1] != 0x03)
                                            {
                                                TempAcceptDataList.RemoveAt(0);
                                            }
                                            else
                                            {
                                                // The loop stops at a plausible header (count byte
                                                // at least 0x5E) or when too few bytes remain to
                                                // judge, leaving them for later input.
                                                if (!(TempAcceptDataList.Count > 2 && TempAcceptDataList[2] < 0X5E))
                                                {
                                                    break;
                                                }
                                                TempAcceptDataList.RemoveAt(0);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }
        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            try
            {
                //串口默认自动延时 电表需要更长时间响应 通常需要手动设定延时
                if (delay == -1) { 
                    // With the default delay of -1, the wait for the reply is derived from the
                    // port's baud rate.
                    delay = SerialPortUtils.GetModbusAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
                }

                // The reply must be at least 7 bytes before FindModbus is asked for a frame
                // matching the request.
                deviceModel.SendData(sendData, out var returnData, true, delay, 1);
                if (sendData != null
                    && returnData != null
                    && returnData.Length >= 7
                    && Modbus16Utils.FindModbus(sendData, returnData, out var modbus))
                {
                    // The start address is the big-endian register address in bytes 2 and 3 of the
                    // request, as in a standard Modbus read request.
                    var regAddr = (sendData[2] << 8 | sendData[3]);
                    // Values exclude the 3-byte header and 2-byte CRC; example: start 0x0030 with
                    // data 00 64 FF 9C sets "30"=100 and "31"=-100, and addresses above 0xFF give
                    // keys of more than two hex digits.
                    var values = modbus.Skip(3).Take(modbus.Length - 5).ToArray();
                    // An odd trailing byte is ignored because each step needs a full pair.
                    for (int i = 0; values != null && i < values.Length - 1; i += 2)
                    {
                        var dKey = string.Format("{0:X2}", regAddr++);
                        var dvalue = ((short)(values[i] << 8 | values[i + 1])).ToString() ?? "";
                        deviceModel.SetDeviceData(dKey, dvalue);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception is printed and swallowed; no register is updated from a failed
                // exchange past that point.
                Console.WriteLine("error:" + ex.Message);
            }
        }

        public void SetConfig(object config)
        {
            return;
        }
    }
}
