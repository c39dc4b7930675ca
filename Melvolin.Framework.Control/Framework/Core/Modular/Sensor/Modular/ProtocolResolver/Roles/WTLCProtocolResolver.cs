/*
 * Decodes a device's unsolicited text lines and its polled binary replies. PassiveReceiveData
 * builds each line byte by byte, starting at "WT" and ending at CR LF. Each accepted line is split
 * into a 12-character key and a value. SendData handles only requests whose byte 2 is 0x27 and
 * stores four little-endian registers from an 11-byte reply.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System.Linq;
using System.Text;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 维特TDR100,维特WLC1000,WT9011DCL-DCL 485接口
    /// </summary>
    public class WTLCProtocolResolver : IProtocolResolver
    {
        private string ActiveStringDataBuffer = "";
        private List<byte> ActiveByteDataBuffer = new List<byte>();
        /// <summary>
        /// 被动接收解析数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="deviceModel"></param>
        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            foreach (byte b in data)
            {
                ActiveByteDataBuffer.Add(b);
                // A byte that is not 'W' at the front is dropped at once, so data before a line
                // start never builds up.
                if (ActiveByteDataBuffer[0] != 0x57)//WT开头
                {
                    ActiveByteDataBuffer.RemoveAt(0);
                    continue;
                }
                // If 'W' is not followed by 'T', only the 'W' is dropped. The next byte is then
                // checked as a possible new start, so "WWT" still syncs.
                if (ActiveByteDataBuffer.Count > 1 && ActiveByteDataBuffer[1] != 0x54)//WT开头
                {
                    ActiveByteDataBuffer.RemoveAt(0);
                    continue;
                }
                if (ActiveByteDataBuffer.Count > 2 && ActiveByteDataBuffer[ActiveByteDataBuffer.Count - 2] == 0x0d && ActiveByteDataBuffer[ActiveByteDataBuffer.Count - 1] == 0x0a)//0D 0A 结尾
                {
                    // Decodes the line without its CR LF using the system default encoding. The
                    // byte buffer is cleared whether or not the line is accepted.
                    ActiveStringDataBuffer = Encoding.Default.GetString(ActiveByteDataBuffer.ToArray(), 0, ActiveByteDataBuffer.Count - 2);
                    ActiveByteDataBuffer.Clear();
                    // Accepted lines are over 20 characters and have "03" at characters 12–13.
                    // Characters 0–11 become the key and characters from 14 onward become the
                    // value; characters 12–13 are not stored.
                    if (ActiveStringDataBuffer.Length > 20 && ActiveStringDataBuffer.StartsWith("WT") && ActiveStringDataBuffer.Substring(12, 2)=="03")
                    {
                        string addr = ActiveStringDataBuffer.Substring(0, 12);
                        string value = ActiveStringDataBuffer.Substring(14);
                        deviceModel.SetDeviceData(addr, value);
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
            // The delay argument is overwritten, and twice the baud-derived delay is used.
            delay = SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
            deviceModel.SendData(sendData, out byte[] returnData, true, delay * 2, 1);
            if (sendData != null && sendData.Length >= 5 && sendData[2] == 0x27 && returnData != null && returnData.Length >= 11)
            {
                returnData = MelvolinProtocolUtils.FindReturnData(returnData);
                if (returnData != null && returnData.Length == 11)
                {
                    // The start register is little-endian: request byte 3 is the low byte and byte
                    // 4 the high byte. 0x34 and 0x00 give keys "34" to "37".
                    int start = (sendData[4] << 8) + sendData[3];
                    // Reply bytes 2–9 hold four registers, each low byte first, so 0x10, 0x27
                    // reads as 10000.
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
