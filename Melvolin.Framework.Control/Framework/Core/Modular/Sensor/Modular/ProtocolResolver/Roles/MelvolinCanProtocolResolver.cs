using System.Collections.Generic;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 标准协议走 USB-CAN 转换器: the adapter frames every CAN message as "AT", the 4-byte frame id
    /// (big-endian), the data length, the data, CR LF. The data is 0x55, type, three little-endian
    /// 16-bit values ("51_0".."51_2"); a register read is answered by 0x55 0x5F with three registers.
    /// Commands FF AA reg valueL valueH go out to the CAN id held in "ADDR".
    /// </summary>
    public class MelvolinCanProtocolResolver : MelvolinProtocolResolver
    {
        /// <summary>
        /// "AT" + id(4) + 长度(1), 数据, CR LF
        /// </summary>
        private const int HeadLength = 7;
        private const int MaxDataLength = 8;

        private readonly List<byte> buffer = new List<byte>();

        public override void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            foreach (byte[] payload in TakeFrames(buffer, data))
            {
                if (payload.Length == MaxDataLength && payload[0] == 0x55 && payload[1] != ReadReplyType)
                {
                    SetFrameData(deviceModel, payload[1], payload, 2, 3);
                }
            }
        }

        public override void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            if (delay == -1)
            {
                delay = SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
            }
            bool isCommand = sendData != null && sendData.Length >= 5 && sendData[0] == 0xFF && sendData[1] == 0xAA;
            if (!isCommand)
            {
                deviceModel.SendData(sendData, out byte[] _, false, delay);
                return;
            }
            int canId = int.TryParse(deviceModel.GetDeviceData("ADDR"), out int addr) ? addr : 0;
            bool isRead = sendData[2] == 0x27;
            byte[] frame = isRead
                ? MelvolinCanProtocolUtils.GetStandRead(canId, sendData[3])
                : MelvolinCanProtocolUtils.GetStandWrite(canId, sendData[2], (short)(sendData[3] | sendData[4] << 8));
            deviceModel.SendData(frame, out byte[] returnData, isRead, delay);
            if (!isRead)
            {
                System.Threading.Thread.Sleep(System.Math.Max(delay, 0));
                return;
            }
            foreach (byte[] payload in TakeFrames(new List<byte>(), returnData))
            {
                if (payload.Length == MaxDataLength && payload[0] == 0x55 && payload[1] == ReadReplyType)
                {
                    SetRegisterData(deviceModel, sendData[3], payload, 2, 3);
                    break;
                }
            }
        }

        /// <summary>
        /// Adds data to pending and returns the data of every complete adapter frame in it; bytes
        /// that do not start a well-formed frame are dropped, a partial frame stays for later
        /// </summary>
        private static List<byte[]> TakeFrames(List<byte> pending, byte[] data)
        {
            List<byte[]> payloads = new List<byte[]>();
            lock (pending)
            {
                pending.AddRange(data ?? new byte[0]);
                while (pending.Count >= HeadLength)
                {
                    int length = pending[6];
                    if (pending[0] != 'A' || pending[1] != 'T' || length > MaxDataLength)
                    {
                        pending.RemoveAt(0);
                        continue;
                    }
                    if (pending.Count < HeadLength + length + 2)
                    {
                        break;
                    }
                    if (pending[HeadLength + length] != 0x0D || pending[HeadLength + length + 1] != 0x0A)
                    {
                        pending.RemoveAt(0);
                        continue;
                    }
                    payloads.Add(pending.Skip(HeadLength).Take(length).ToArray());
                    pending.RemoveRange(0, HeadLength + length + 2);
                }
            }
            return payloads;
        }
    }
}
