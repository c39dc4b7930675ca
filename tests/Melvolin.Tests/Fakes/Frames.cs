using System.Collections.Generic;
using System.Linq;

namespace Melvolin.Tests.Fakes
{
    /// <summary>Builds the frames a sensor sends, from the values a test chooses.</summary>
    public static class Frames
    {
        /// <summary>An 11-byte 0x55 frame: header, type, four little-endian shorts, sum checksum.</summary>
        public static byte[] Melvolin(byte type, short a, short b, short c, short d)
        {
            var frame = new List<byte> { 0x55, type };
            foreach (short v in new[] { a, b, c, d })
            {
                frame.Add((byte)v);
                frame.Add((byte)(v >> 8));
            }
            frame.Add((byte)frame.Sum(x => x));
            return frame.ToArray();
        }

        /// <summary>A Modbus-RTU read reply (function 03) with big-endian registers and CRC16.</summary>
        public static byte[] ModbusReadReply(byte addr, params short[] registers)
        {
            var frame = new List<byte> { addr, 0x03, (byte)(registers.Length * 2) };
            foreach (short v in registers)
            {
                frame.Add((byte)(v >> 8));
                frame.Add((byte)v);
            }
            return WithCrc(frame);
        }

        /// <summary>Appends the Modbus CRC16 (polynomial 0xA001, low byte first).</summary>
        public static byte[] WithCrc(IEnumerable<byte> body)
        {
            var frame = body.ToList();
            ushort crc = 0xFFFF;
            foreach (byte b in frame)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            frame.Add((byte)crc);
            frame.Add((byte)(crc >> 8));
            return frame.ToArray();
        }
    }
}
