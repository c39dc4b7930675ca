/*
 * Decodes data from an address-tagged serial device with a CRC check. PassiveReceiveData keeps a
 * byte buffer across calls, cuts it into 37-byte frames and stores sixteen signed registers under
 * fixed keys. SendData sends a request, finds the matching reply and stores each register under
 * its hex register address. Because the buffer persists between calls, one instance should serve a
 * single device stream.
 */
using System.Linq;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;
using System;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 亚德诺传感器485接口
    /// </summary>
    public class ADIS16505_485Modbus16ProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// 主动上报解析器
        /// </summary>
        private List<byte> ActiveByteDataBuffer = new List<byte>();
        private byte[] ActiveByteTemp = new byte[1000];
        /// <summary>
        /// 被动接收解析数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="deviceModel"></param>
        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            // Frames must start with this byte. GetAddr is parsed as decimal and written as two
            // hex digits before conversion, so address "20" becomes "14". Only the first resulting
            // byte is compared.
            byte[] addr = ByteArrayConvert.HexStringToByteArray(int.Parse(deviceModel.GetAddr()).ToString("X2"));
            ActiveByteDataBuffer.AddRange(data);
            // Drops leading bytes until the buffer starts with the address byte. The loop stops at
            // two bytes, so up to two unmatched bytes may wait for more data.
            while (ActiveByteDataBuffer.Count > 2)
            {
                if (ActiveByteDataBuffer[0] != addr[0])
                {
                    ActiveByteDataBuffer.RemoveAt(0);
                    continue;
                }
                break;
            }
            // Each frame is removed before its CRC is checked, so a bad frame is discarded whole.
            // If the next byte is not the address, the loop ends and resynchronisation waits for
            // the next call.
            while (ActiveByteDataBuffer.Count >= 37 && ActiveByteDataBuffer[0] == addr[0])
            {
                ActiveByteTemp = ActiveByteDataBuffer.GetRange(0, 37).ToArray();
                ActiveByteDataBuffer.RemoveRange(0, 37);
                if (Modbus16Utils.CheckModbusCrc16(ActiveByteTemp))
                {
                    // Registers are big-endian and cast to short, so they read as signed
                    // 16-bit values, the same as in SendData.
                    deviceModel.SetDeviceData("A0", ((short)((ActiveByteTemp[3] << 8) | ActiveByteTemp[4])).ToString());
                    deviceModel.SetDeviceData("A1", ((short)((ActiveByteTemp[5] << 8) | ActiveByteTemp[6])).ToString());
                    deviceModel.SetDeviceData("A2", ((short)((ActiveByteTemp[7] << 8) | ActiveByteTemp[8])).ToString());
                    deviceModel.SetDeviceData("A3", ((short)((ActiveByteTemp[9] << 8) | ActiveByteTemp[10])).ToString());
                    deviceModel.SetDeviceData("A4", ((short)((ActiveByteTemp[11] << 8) | ActiveByteTemp[12])).ToString());
                    deviceModel.SetDeviceData("A5", ((short)((ActiveByteTemp[13] << 8) | ActiveByteTemp[14])).ToString());
                    deviceModel.SetDeviceData("A6", ((short)((ActiveByteTemp[15] << 8) | ActiveByteTemp[16])).ToString());
                    deviceModel.SetDeviceData("A7", ((short)((ActiveByteTemp[17] << 8) | ActiveByteTemp[18])).ToString());
                    deviceModel.SetDeviceData("A8", ((short)((ActiveByteTemp[19] << 8) | ActiveByteTemp[20])).ToString());
                    deviceModel.SetDeviceData("A9", ((short)((ActiveByteTemp[21] << 8) | ActiveByteTemp[22])).ToString());
                    deviceModel.SetDeviceData("AA", ((short)((ActiveByteTemp[23] << 8) | ActiveByteTemp[24])).ToString());
                    deviceModel.SetDeviceData("AB", ((short)((ActiveByteTemp[25] << 8) | ActiveByteTemp[26])).ToString());
                    // Bytes 27–32 go to CX, CY and CZ. Frame bytes 0–2 and 35–36 are not stored.
                    deviceModel.SetDeviceData("CX", ((short)((ActiveByteTemp[27] << 8) | ActiveByteTemp[28])).ToString());
                    deviceModel.SetDeviceData("CY", ((short)((ActiveByteTemp[29] << 8) | ActiveByteTemp[30])).ToString());
                    deviceModel.SetDeviceData("CZ", ((short)((ActiveByteTemp[31] << 8) | ActiveByteTemp[32])).ToString());
                    deviceModel.SetDeviceData("AC", ((short)((ActiveByteTemp[33] << 8) | ActiveByteTemp[34])).ToString());
                }
            }
        }

        /// <summary>
        /// 发送数据并且下个数据发送需要设置延时时间
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="deviceModel"></param>
        /// <param name="delay">延迟时间 单位MS</param>
        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            try
            {
                // -1 means no delay was given, so one is derived from the port's baud rate.
                if (delay == -1)
                {
                    delay = SerialPortUtils.GetModbusAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
                }
                deviceModel.SendData(sendData, out byte[] returnData, true, delay, 1);
                // Replies under 7 bytes are ignored, and FindModbus must match the reply to the
                // request before anything is stored.
                if (sendData != null && returnData != null && returnData.Length >= 7)
                {
                    if (Modbus16Utils.FindModbus(sendData, returnData, out byte[] modbus))
                    {
                        // The start register is read big-endian from request bytes 2–3. Keys count
                        // up from it in hex, so 0x0010 gives "10", "11" and so on.
                        int start = (sendData[2] << 8) + sendData[3];
                        // Drops three leading and two trailing bytes. A 9-byte reply leaves 4
                        // bytes, which is two registers.
                        byte[] registers = modbus.Skip(3).Take(modbus.Length - 5).ToArray();
                        for (int i = 0; registers != null && i < registers.Length - 1; i += 2)
                        {
                            string addr = string.Format("{0:X2}", start++);
                            string value = ((short)((registers[i] << 8) + registers[i + 1])).ToString() ?? "";
                            deviceModel.SetDeviceData(addr, value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is printed and swallowed, so registers stored before the failure
                // keep their new values.
                System.Console.WriteLine("error:" + ex.Message);
                return;
            }
        }

        public void SetConfig(object config)
        {

        }
    }
}
