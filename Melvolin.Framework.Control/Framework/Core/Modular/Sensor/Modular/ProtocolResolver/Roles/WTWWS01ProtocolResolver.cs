/*
 * Parses unsolicited 11-byte binary frames from the device and handles polled replies.
 * PassiveReceiveData keeps a byte buffer across calls, syncs it to a 0x55 header and checks each
 * frame with an 8-bit sum. It stores four signed values keyed by the frame's type byte; type 0x5B
 * also yields scaled readings. SendData handles only requests with 0x27 at byte 2 and stores four
 * little-endian registers from an 11-byte reply, keyed by hex register address.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Utils;
using System.Collections.Generic;
using System;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System.Linq;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// WTWWS01系列寸动传感器 485接口
    /// </summary>
    public class WTWWS01ProtocolResolver : IProtocolResolver
    {
        private string ActiveStringDataBuffer = "";
        private List<byte> ActiveByteDataBuffer = new List<byte>();
        private byte[] ActiveByteTemp = new byte[1000];

        /// <summary>
        /// 被动接收解析数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="deviceModel"></param>
        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            ActiveByteDataBuffer.AddRange(data);
            // Header sync runs once per call. After a bad frame, later frames in the same call are
            // cut at 11-byte steps without resyncing, until the next call syncs again.
            while (ActiveByteDataBuffer.Count > 0)
            {
                if (ActiveByteDataBuffer[0] != 0x55)
                {
                    ActiveByteDataBuffer.RemoveAt(0);
                    continue;
                }
                break;
            }
            while (ActiveByteDataBuffer.Count >= 11)
            {
                ActiveByteTemp = ActiveByteDataBuffer.GetRange(0, 11).ToArray();
                ActiveByteDataBuffer.RemoveRange(0, 11);
                // Addition binds tighter than &, so this is the low 8 bits of the sum of bytes
                // 0–9, compared with byte 10. A failing frame has already been removed.
                int crc = ActiveByteTemp[0] + ActiveByteTemp[1] + ActiveByteTemp[2] + ActiveByteTemp[3] + ActiveByteTemp[4] + ActiveByteTemp[5] + ActiveByteTemp[6] + ActiveByteTemp[7] + ActiveByteTemp[8] + ActiveByteTemp[9] & 0xFF;
                if (crc == ActiveByteTemp[10])
                {
                    Int16[] AD = new Int16[4];
                    // BitConverter reads in machine byte order, which is low byte first on
                    // little-endian hosts.
                    AD[0] = BitConverter.ToInt16(ActiveByteTemp, 2);
                    AD[1] = BitConverter.ToInt16(ActiveByteTemp, 4);
                    AD[2] = BitConverter.ToInt16(ActiveByteTemp, 6);
                    AD[3] = BitConverter.ToInt16(ActiveByteTemp, 8);
                    // The type byte is in hex without padding, so 0x5B gives keys "5B_0" to "5B_3"
                    // and 0x0A gives "A_0".
                    string addrBase = ActiveByteTemp[1].ToString("X");
                    deviceModel.SetDeviceData(addrBase + "_0", AD[0] + "");
                    deviceModel.SetDeviceData(addrBase + "_1", AD[1] + "");
                    deviceModel.SetDeviceData(addrBase + "_2", AD[2] + "");
                    deviceModel.SetDeviceData(addrBase + "_3", AD[3] + "");
                    if (ActiveByteTemp[1] == 0x5B)
                    {
                        // Values are divided by 100, so a raw 2534 is stored as 25.34.
                        deviceModel.SetDeviceData("Temperature", AD[0] / 100.0 + "");
                        deviceModel.SetDeviceData("Humidity", AD[1] / 100.0 + "");
                        deviceModel.SetDeviceData("Voltage", AD[2] / 100.0 + "");
                        deviceModel.SetDeviceData("UploadInterval", AD[3] / 100.0 + "");
                    }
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
            // The delay argument is ignored, and the baud-derived delay is used once.
            deviceModel.SendData(sendData, out byte[] returnData, true, SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate));
            if (sendData != null && sendData.Length >= 5 && sendData[2] == 0x27 && returnData != null && returnData.Length >= 11)
            {
                returnData = MelvolinProtocolUtils.FindReturnData(returnData);
                if (returnData != null && returnData.Length == 11)
                {
                    // The start register is little-endian from request bytes 3 and 4. Reply bytes
                    // 2–9 give four registers read low byte first.
                    int start = (sendData[4] << 8) + sendData[3];
                    byte[] registers = returnData.Skip(2).Take(8).ToArray();
                    for (int i = 0; registers != null && i < registers.Length - 1; i += 2)
                    {
                        string addr = string.Format("{0:X2}", start++);
                        string value = ((short)((registers[i + 1] << 8) + registers[i])).ToString() ?? "";
                        deviceModel.SetDeviceData(addr, value);
                    }
                }
            }
        }

        public void SetConfig(object config)
        {

        }
    }
}
