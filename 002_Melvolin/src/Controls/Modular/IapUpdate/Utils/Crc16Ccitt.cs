/*
 * Computes a 16-bit CRC over the first Length bytes using polynomial 0x1021 with a zero start
 * value, shifting each byte in most significant bit first, and returns it through
 * BitConverter.GetBytes, which puts the low byte first on little-endian hosts.
 */
using System;

namespace Melvolin.Controls.Modular.IapUpdate.Utils
{
    public class Crc16Ccitt
    {
        private ushort UpdateCRC16(ushort crcIn, byte b)
        {
            int crc = crcIn;
            // The 0x100 marker bit reaches 0x10000 after exactly eight shifts, ending the loop
            // once all eight data bits have entered crc.
            int inp = b | 0x100;
            do
            {
                crc <<= 1;
                inp <<= 1;
                if ((inp & 0x100) != 0)
                    ++crc;
                if ((crc & 0x10000) != 0)
                    crc ^= 0x1021;
            }
            while ((inp & 0x10000) == 0);
            return (ushort)(crc & 0xFFFFL);
        }
        private ushort Cal_CRC16(byte[] data, int size)
        {
            ushort crc = 0;
            for (int i = 0; i < size; ++i)
                crc = UpdateCRC16(crc, data[i]);
            crc = UpdateCRC16(crc, 0);
            crc = UpdateCRC16(crc, 0);
            return (ushort)(crc & 0xFFFF);
        }
        public byte[] ComputeChecksumBytes(byte[] bytes, int Length)
        {
            ushort checksum = Cal_CRC16(bytes, Length);
            return BitConverter.GetBytes(checksum);
        }
    }

}
