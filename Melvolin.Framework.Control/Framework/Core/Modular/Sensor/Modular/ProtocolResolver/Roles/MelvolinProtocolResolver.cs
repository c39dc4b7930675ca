using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 标准协议解析器 (MelvolinStandardProtocol): the sensor streams 11-byte frames 0x55, type,
    /// four little-endian 16-bit values, checksum; type 0x51 gives keys "51_0".."51_3". Commands are
    /// FF AA reg valueL valueH; a read (FF AA 27 reg 00) is answered by a 0x55 0x5F frame holding
    /// the four registers from reg on, stored under their hex addresses ("7F".."82").
    /// </summary>
    public class MelvolinProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// 读寄存器的回复帧类型
        /// </summary>
        protected const byte ReadReplyType = 0x5F;

        private readonly List<byte> buffer = new List<byte>();

        /// <summary>
        /// 被动接收解析数据: bytes before a 0x55 header and frames with a bad checksum are dropped;
        /// a partial frame waits for the rest
        /// </summary>
        public virtual void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            List<byte[]> frames = new List<byte[]>();
            lock (buffer)
            {
                buffer.AddRange(data);
                while (buffer.Count >= MelvolinProtocolUtils.FrameLength)
                {
                    byte[] frame = buffer.GetRange(0, MelvolinProtocolUtils.FrameLength).ToArray();
                    if (!MelvolinProtocolUtils.CheckSUM(frame))
                    {
                        buffer.RemoveAt(0);
                        continue;
                    }
                    buffer.RemoveRange(0, MelvolinProtocolUtils.FrameLength);
                    frames.Add(frame);
                }
            }
            foreach (byte[] frame in frames)
            {
                // 读寄存器的回复在 SendData 里按所读的寄存器保存
                if (frame[1] == ReadReplyType) continue;
                SetFrameData(deviceModel, frame[1], frame, 2, 4);
            }
        }

        /// <summary>
        /// 发送数据; a read waits for its reply (delay ms, -1 = by baud rate), other commands wait
        /// the same time before the next one may go out
        /// </summary>
        public virtual void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            if (delay == -1)
            {
                delay = SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
            }
            bool isRead = sendData != null && sendData.Length >= 5 && sendData[0] == 0xFF && sendData[1] == 0xAA && sendData[2] == 0x27;
            deviceModel.SendData(sendData, out byte[] returnData, isRead, delay);
            if (!isRead)
            {
                Thread.Sleep(Math.Max(delay, 0));
                return;
            }
            byte[] reply = MelvolinProtocolUtils.FindReturnData(returnData);
            if (reply != null)
            {
                SetRegisterData(deviceModel, sendData[3] | sendData[4] << 8, reply, 2, 4);
            }
        }

        /// <summary>
        /// count little-endian values from offset as "TT_0".."TT_n" (TT = frame type in hex); then the
        /// frame is processed, and a listen-key update raised, before the next frame of the same read
        /// </summary>
        protected static void SetFrameData(DeviceModel deviceModel, byte type, byte[] frame, int offset, int count)
        {
            for (int i = 0; i < count; i++)
            {
                deviceModel.SetDeviceData($"{type:X2}_{i}", BitConverter.ToInt16(frame, offset + 2 * i).ToString());
            }
            deviceModel.OnDataUpdated();
        }

        /// <summary>
        /// count little-endian values from offset as the registers from start on ("7F", "80"...)
        /// </summary>
        protected static void SetRegisterData(DeviceModel deviceModel, int start, byte[] frame, int offset, int count)
        {
            for (int i = 0; i < count; i++)
            {
                deviceModel.SetDeviceData((start + i).ToString("X2"), BitConverter.ToInt16(frame, offset + 2 * i).ToString());
            }
        }
    }
}
