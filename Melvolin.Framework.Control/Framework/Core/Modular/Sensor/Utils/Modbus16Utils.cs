using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;

namespace Melvolin.Framework.Core.Modular.Sensor.Utils
{
    /// <summary>
    /// Modbus-RTU 帧: 读(0x03)、写单个寄存器(0x06)、CRC16 (多项式 0xA001, 初值 0xFFFF, 低字节在前)
    /// </summary>
    public static class Modbus16Utils
    {
        /// <summary>
        /// 读寄存器帧: addr 03 regH regL countH countL crcL crcH
        /// </summary>
        public static byte[] GetRead(int addr, int reg, int count)
        {
            return AppendCrc(new byte[] { (byte)addr, 0x03, (byte)(reg >> 8), (byte)reg, (byte)(count >> 8), (byte)count });
        }

        /// <summary>
        /// 写单个寄存器帧: addr 06 regH regL valueH valueL crcL crcH
        /// </summary>
        public static byte[] GetWrite(int addr, int reg, int value)
        {
            return AppendCrc(new byte[] { (byte)addr, 0x06, (byte)(reg >> 8), (byte)reg, (byte)(value >> 8), (byte)value });
        }

        /// <summary>
        /// CRC16 of all bytes, low byte first (the order it is sent in)
        /// </summary>
        public static byte[] GetCrc16(byte[] data)
        {
            return SPModbus16Searcher.GetCrc16(data);
        }

        /// <summary>
        /// True when the last two bytes are the CRC of the bytes before them
        /// </summary>
        public static bool CheckModbusCrc16(byte[] frame)
        {
            if (frame == null || frame.Length < 4) return false;
            byte[] body = new byte[frame.Length - 2];
            System.Array.Copy(frame, body, body.Length);
            byte[] crc = GetCrc16(body);
            return crc[0] == frame[frame.Length - 2] && crc[1] == frame[frame.Length - 1];
        }

        /// <summary>
        /// Finds in recv the reply to the request sent: same address and function, length from
        /// the byte count (03/04) or 8 bytes (06/10), CRC checked. Bytes before it are skipped.
        /// </summary>
        public static bool FindModbus(byte[] sent, byte[] recv, out byte[] frame)
        {
            frame = null;
            if (sent == null || recv == null || sent.Length < 2) return false;
            for (int i = 0; i + 4 < recv.Length; i++)
            {
                if (recv[i] != sent[0] || recv[i + 1] != sent[1]) continue;
                int len = (sent[1] == 0x03 || sent[1] == 0x04) ? recv[i + 2] + 5 : 8;
                if (i + len > recv.Length) continue;
                byte[] candidate = new byte[len];
                System.Array.Copy(recv, i, candidate, 0, len);
                if (CheckModbusCrc16(candidate))
                {
                    frame = candidate;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 高字节在前: [0] = high byte, [1] = low byte
        /// </summary>
        public static byte[] GetHL(short value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// 低字节在前: the 16-bit register as [low, high]
        /// </summary>
        public static byte[] GetLH(int value)
        {
            return new byte[] { (byte)value, (byte)(value >> 8) };
        }

        private static byte[] AppendCrc(byte[] data)
        {
            List<byte> list = new List<byte>(data);
            list.AddRange(GetCrc16(data));
            return list.ToArray();
        }
    }
}
