/*
 * Turns sensor bytes into key/value device data in two ways. PassiveReceiveData buffers text until
 * CRLF, matches each complete line against AsciiKeyPatterns, and stores every captured value on
 * the DeviceModel. SendData sends a request and takes the reply frame found by
 * Modbus16Utils.FindModbus. It stores each 16-bit register under its hex address and derives Yaw
 * once register D6 arrives. The string buffer lives on the instance, so text left over from one
 * call is joined with the next call's bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.IxtaNex.Modular.JYME
{
    /// <summary>
    /// Ascii协议解析器
    /// </summary>
    public class AsciiProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// 数据缓存
        /// </summary>
        string ActiveStringDataBuffer = "";
        /// <summary>
        /// 字节缓存
        /// </summary>
        readonly List<byte> ActiveByteDataBuffer = new List<byte>();

        /// <summary>
        /// Asc协议匹配列表
        /// 仅限被动模式使用
        /// </summary>
        public List<AsciiKeyPattern> AsciiKeyPatterns { get; internal set; } = new List<AsciiKeyPattern>()
        {
            //全局支持: 带 ${key} 的正则，为数据项
            new AsciiKeyPattern(@"Angle:${Yaw}"),                 //角度
            new AsciiKeyPattern(@"\+UART=${UART}"),    //串口波特率 如:B9600
            new AsciiKeyPattern(@"\+MODE=${MODE}"),    //模式 如:0模式 1模式
            new AsciiKeyPattern(@"\+PRATE=${PRATE}"),  //平行定位精度
            new AsciiKeyPattern(@"\+ID=${ID}"),        //设备Id 如:0x50
        };

        /// <summary>
        /// 被动模式数据接收
        /// </summary>
        /// <param name="data"></param>
        /// <param name="deviceModel"></param>

        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            // Bytes are appended to a buffer kept between calls, so a line split across two reads
            // is parsed once its CRLF arrives.
            ActiveStringDataBuffer += ByteArrayConvert.ByteArrayToString(data);
            // Only complete lines are handled; text after the last CRLF stays buffered for the
            // next call.
            int sptindex = ActiveStringDataBuffer.IndexOf("\r\n");
            while (sptindex >= 0)
            {
                try
                {
                    string activeStringData = ActiveStringDataBuffer.Substring(0, sptindex);
                    // The line is cut out of the buffer before parsing, so a line that throws
                    // below is dropped instead of being retried forever. Example: buffer
                    // "+ID=80\r\nAng" gives line "+ID=80" and leaves "Ang".
                    ActiveStringDataBuffer = ActiveStringDataBuffer.Substring(sptindex + 2);
                    // One line can match several patterns, and every captured ${key} value is
                    // stored under that key.
                    foreach (KeyValuePair<string, string> kv in AsciiProtocolUtils.ResolvesAsciiByAsciiKeyPatterns(activeStringData, AsciiKeyPatterns))
                    {
                        Console.WriteLine($"{kv.Key} a={kv.Value}");
                        deviceModel.SetDeviceData(kv.Key, kv.Value);
                        if (kv.Key == "ID")
                        {
                            // ADDR is what the data processor's poll loop waits for before it
                            // sends any register read.
                            deviceModel.SetDeviceData("ADDR", kv.Value);
                        }
                    }
                }
                catch (Exception)
                {
                }

                //如果还有\r\n则继续本次循环，否则结束此次数据处理
                //循环的意义在于，部分情况下会收到 $JYACC,信息$JYACC，这样的数据
                //如果没有循环则会丢弃 $JYACC, 这个意思
                sptindex = ActiveStringDataBuffer.IndexOf("\r\n");
            }
        }

        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            // The wait for the reply is derived from the configured serial baud rate, not from the
            // delay argument.
            deviceModel.SendData(sendData, out byte[] recevData, true, SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate), 1);
            //找出数据准确位置
            if (sendData != null && recevData != null && recevData.Length >= 7 && Modbus16Utils.FindModbus(sendData, recevData, out byte[] findModbusData))
            {
                // The start register comes from request bytes 2 and 3, high byte first. Example:
                // 0x00, 0xD5 gives 0xD5.
                int regAddr = (sendData[2] << 8) | sendData[3];
                // Drops the 3-byte header (address, function, byte count) and the trailing 2-byte
                // CRC of a Modbus RTU reply, which leaves only register data.
                byte[] contentBytes = findModbusData.Skip(3).Take(findModbusData.Length - 5).ToArray();
                // Two bytes per register; an odd trailing byte is ignored.
                for (int i = 0; contentBytes != null && i < contentBytes.Length - 1; i += 2)
                {
                    // The key is the address as uppercase hex with at least two digits. Example:
                    // 0xD6 gives "D6" and 0x7F gives "7F". Addresses above 0xFF give three digits.
                    string k0 = string.Format("{0:X2}", regAddr++);
                    // The big-endian pair is read as a signed short. Example: 0xFF 0xFE is stored
                    // as "-2".
                    string v0 = ((short)((contentBytes[i] << 8) | contentBytes[i + 1])).ToString() ?? "";
                    deviceModel.SetDeviceData(k0, v0);
                    Console.WriteLine($"{k0}={v0}");

                    //设置航向角： Yaw = (D5 << 16 | D6) / 262144 * 360
                    if (k0 == "D6")
                    {
                        string highStr = deviceModel.GetDeviceData("D5");
                        string lowStr = deviceModel.GetDeviceData("D6");
                        // Both halves must already be stored. A read starting at D5 puts D5 before
                        // D6 in one reply, so the pair normally comes from the same frame.
                        if (!string.IsNullOrEmpty(highStr) && !string.IsNullOrEmpty(lowStr))
                        {
                            //Yaw角度
                            deviceModel.SetDeviceData("Yaw", ((((int.Parse(highStr) << 16) | (ushort)int.Parse(lowStr)) / 262144.0 * 360.0)).ToString("f2"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignores its argument; the pattern list is set only through the property.
        /// </summary>
        public void SetConfig(object config)
        {

        }
    }
    /// <summary>
    /// Holds a pattern list whose setter is limited to this assembly.
    /// </summary>
    public class AsciiProtocolResolverConfig
    {
        /// <summary>
        /// Ascii协议匹配列表
        /// 仅限被动模式使用
        /// </summary>
        public List<AsciiKeyPattern> AsciiKeyPatterns { get; internal set; }

    }
}
