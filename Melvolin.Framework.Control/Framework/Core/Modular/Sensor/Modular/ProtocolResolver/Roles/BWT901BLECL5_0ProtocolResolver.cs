using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// BWT901BLECL5.0 (BLE 5.0 through the serial adapter): 20-byte packets without checksum (BLE
    /// checks its own). 0x55 0x61 carries nine little-endian words, acceleration, angular rate and
    /// angle ("61_0".."61_8"); 0x55 0x71 answers a register read (FF AA 27 reg 00) with the start
    /// register (two bytes) and the eight registers from it, stored under their hex addresses.
    /// </summary>
    public class BWT901BLECL5_0ProtocolResolver : MelvolinProtocolResolver
    {
        private const int PacketLength = 20;

        private readonly List<byte> buffer = new List<byte>();

        public override void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            List<byte[]> packets = new List<byte[]>();
            lock (buffer)
            {
                buffer.AddRange(data);
                while (buffer.Count >= PacketLength)
                {
                    if (buffer[0] != 0x55 || (buffer[1] != 0x61 && buffer[1] != 0x71))
                    {
                        buffer.RemoveAt(0);
                        continue;
                    }
                    packets.Add(buffer.Take(PacketLength).ToArray());
                    buffer.RemoveRange(0, PacketLength);
                }
            }
            foreach (byte[] packet in packets)
            {
                if (packet[1] == 0x61)
                {
                    SetFrameData(deviceModel, 0x61, packet, 2, 9);
                }
                else
                {
                    SetRegisterData(deviceModel, packet[2] | packet[3] << 8, packet, 4, 8);
                }
            }
        }

        /// <summary>
        /// The reply names its register, so it is decoded when it arrives; here the command goes out
        /// and the next one waits delay ms (-1 = by baud rate)
        /// </summary>
        public override void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            if (delay == -1)
            {
                delay = SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
            }
            deviceModel.SendData(sendData, out byte[] _, false, delay);
            Thread.Sleep(System.Math.Max(delay, 0));
        }
    }
}
