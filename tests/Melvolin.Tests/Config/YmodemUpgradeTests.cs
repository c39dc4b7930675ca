/*
 * Runs the Ymodem uploader against a FakeSerialLine, whose Answer callback returns the bytes to
 * feed back after each write and which records every write. Packets are checked by rebuilding the
 * header, the payload padding and the CRC with a CRC-16 computed here. The last test calls the
 * private StartUpgrade of SensorUpgradeViewModel by reflection on a port path that cannot open.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using Melvolin.Framework.Control.Modular.IapUpdate;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Tests.Fakes;
using Xunit;

namespace Melvolin.Tests.Config
{
    /// <summary>
    /// The in-application upgrade (job 21) in the order SensorUpgradeViewModel runs it: wait for the boot loader's
    /// "....", choose "5" then "1", send the file by Ymodem, start the program with "2".
    /// </summary>
    public class YmodemUpgradeTests
    {
        private const byte ACK = 0x06, NAK = 0x15, C = 0x43, SOH = 0x01, STX = 0x02, EOT = 0x04;

        /// <summary>
        /// This is CRC-16 with polynomial 0x1021, initial value 0 and the most significant bit
        /// first, the CRC used by XMODEM and Ymodem.
        /// </summary>
        private static ushort Crc(byte[] data, int offset, int count)
        {
            ushort crc = 0;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int b = 0; b < 8; b++) crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        /// <summary>
        /// A packet is laid out as head, block number, 0xFF minus that number, the payload, then
        /// the CRC of the payload, high byte first.
        /// </summary>
        private static void AssertPacket(byte[] packet, byte head, byte number, byte[] payload)
        {
            Assert.Equal(3 + payload.Length + 2, packet.Length);
            Assert.Equal(new byte[] { head, number, (byte)(0xFF - number) }, packet.Take(3));
            Assert.Equal(payload, packet.Skip(3).Take(payload.Length));
            ushort crc = Crc(payload, 0, payload.Length);
            Assert.Equal(new[] { (byte)(crc >> 8), (byte)crc }, packet.Skip(3 + payload.Length));
        }

        private static string FirmwareFile(int size)
        {
            string path = Path.Combine(Path.GetTempPath(), "fw" + size + ".bin");
            // Bytes i*7 make the two data blocks differ, so a block sent in the wrong order or at
            // the wrong offset fails the comparison.
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray());
            return path;
        }

        [Fact]
        public void UpgradeSendsTheFileInYmodemBlocksAfterTheRestartHandshake()
        {
            string path = FirmwareFile(1500);
            var line = new FakeSerialLine();
            line.Answer = w =>
            {
                // The file header (block 0 with a name) gets ACK then C, which asks for the data.
                // The all-zero block 0 that closes the batch gets only ACK.
                if (w.Length == 133 && w[0] == SOH) return w.Skip(3).Take(128).All(b => b == 0) ? new[] { ACK } : new[] { ACK, C };
                if (w.Length == 1029 && w[0] == STX) return new[] { ACK };
                if (w.Length == 1 && w[0] == EOT) return new[] { ACK, C };
                return null;
            };
            // The boot loader's dots are queued before anything is written, so WaiteForRestart
            // finds them at once.
            line.Feed(Encoding.ASCII.GetBytes("...."));
            var progress = new List<int>();
            var ymodem = new Ymodem(line.Attach(new SerialPort()), 9600, i => progress.Add(i));

            Assert.True(ymodem.WaiteForRestart());
            Assert.True(ymodem.YmodemUploadFile(path, false));
            ymodem.StartProgram();

            var w8 = line.Writes;
            // The eight writes are the menu keys "5" and "1", the header, two 1024-byte blocks,
            // EOT, the empty closing block 0, and "2".
            Assert.Equal(8, w8.Count);
            Assert.Equal("5", Encoding.ASCII.GetString(w8[0]));
            Assert.Equal("1", Encoding.ASCII.GetString(w8[1]));
            var header = new byte[128];
            Encoding.ASCII.GetBytes("fw1500.bin\01500").CopyTo(header, 0);
            AssertPacket(w8[2], SOH, 0, header);
            byte[] file = File.ReadAllBytes(path);
            AssertPacket(w8[3], STX, 1, file.Take(1024).ToArray());
            // 1500 − 1024 leaves 476 bytes, which are padded with 548 zero bytes to fill the
            // second 1024-byte block.
            AssertPacket(w8[4], STX, 2, file.Skip(1024).Concat(new byte[1024 - 476]).ToArray());
            Assert.Equal(new[] { EOT }, w8[5]);
            AssertPacket(w8[6], SOH, 0, new byte[128]);
            Assert.Equal("2", Encoding.ASCII.GetString(w8[7]));
            // Progress values are bytes sent times 100 over the file size, truncated:
            // 1024·100/1500 gives 68, and 2048·100/1500 gives 136.
            Assert.Equal(new[] { 68, 136 }, progress);
        }

        [Fact]
        public void ARefusedBlockStopsTheTransfer()
        {
            string path = FirmwareFile(3000);
            var line = new FakeSerialLine();
            // The header is accepted, but every 1024-byte block gets NAK.
            line.Answer = w => w[0] == SOH ? new[] { ACK, C } : w[0] == STX ? new[] { NAK } : null;
            var ymodem = new Ymodem(line.Attach(new SerialPort()), 115200, i => { });

            Assert.False(ymodem.YmodemUploadFile(path, false));

            var writes = line.Writes;
            // Only the header and the first block were written, so after the first NAK no resend
            // or further block follows.
            Assert.Equal(2, writes.Count);
            Assert.Equal(SOH, writes[0][0]);
            Assert.Equal(new byte[] { STX, 1, 0xFE }, writes[1].Take(3));
        }

        [Fact]
        public void UpgradeOnAPortThatWillNotOpenSaysSoAndSendsNothing()
        {
            var device = new DeviceModel("dev", "dev", new RegisterResolver(), null, "50");
            device.CoreConnect.SerialPort = new SerialPort("/nonexistent/ttyX", 9600);
            device.CoreConnect.Config.SerialPortConfig.BaudRate = 9600;
            var model = new SensorUpgradeViewModel { DeviceModel = device, SensorUpgradeWindowOption = new SensorUpgradeWindowOption(), UpgradeFilePath = FirmwareFile(10) };

            // StartUpgrade is not public, so it is invoked by reflection.
            typeof(SensorUpgradeViewModel).GetMethod("StartUpgrade", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(model, null);

            // Msg must hold the port-open failure message, in either of the two language variants
            // the model may show.
            Assert.Contains(model.Msg, new[] { "升级固件时打开串口失败，请检串口是否占用。",
                "When open the serial port upgrade firmware failed, please check whether the serial port." });
            Assert.False(model.clsYmodem.serialPort.IsOpen);
        }
    }
}
