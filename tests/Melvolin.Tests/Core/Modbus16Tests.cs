using System;
using System.Collections.Generic;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Tests.Fakes;
using Xunit;

namespace Melvolin.Tests.Core
{
    /// <summary>The Modbus-RTU (485) devices: a read goes out as its frame, the reply lands as registers and values.</summary>
    public class Modbus16Tests
    {
        /// <summary>The poll command of WT901C-485's ReadCmdList.</summary>
        private const string ReadCmd = "${ADDR} 03 00 30 00 30 ${CRC16}";

        /// <summary>Chip time 2024-5-14 12:45:30.005, acceleration, rate, angle, temperature, pressure 100000, longitude 116.2345678.</summary>
        private static readonly Dictionary<int, short> Registers = new Dictionary<int, short>
        {
            [0x30] = 0x0518, [0x31] = 0x0C0E, [0x32] = 0x1E2D, [0x33] = 5,
            [0x34] = 16384, [0x35] = -2048, [0x36] = 2048, [0x37] = 16384, [0x3D] = 16384, [0x3E] = -8192,
            [0x40] = 2534, [0x45] = unchecked((short)0x86A0), [0x46] = 1, [0x49] = unchecked((short)0xFCCE), [0x4A] = 0x4547,
        };

        /// <summary>The sensor at 0x50 answers reads from 0x30 on from Registers (unset ones 0), passed through spoil.</summary>
        private static DeviceModel Open(FakeSensor sensor, Func<byte[], byte[]> spoil)
        {
            sensor.Answer = cmd => cmd.Length == 8 && cmd[0] == 0x50 && cmd[1] == 0x03 && cmd[2] == 0 && cmd[3] == 0x30
                ? spoil(Frames.ModbusReadReply(0x50, Enumerable.Range(cmd[2] << 8 | cmd[3], cmd[5]).Select(r => Registers.TryGetValue(r, out short v) ? v : (short)0).ToArray()))
                : null;
            return ModelDevices.Open(sensor, ModelDevices.WT901C485);
        }

        [Fact]
        public void AReadGoesOutAsItsFrameAndTheReplyLandsAsRegistersAndValues()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = Open(sensor, reply => reply);
                int listened = 0;
                device.OnListenKeyUpdate += d => listened++;
                try
                {
                    device.SendProtocolData(CommandUtils.GenerationCmd(ReadCmd, true, false, device.DeviceData), 300);

                    Assert.Contains(sensor.Commands, c => c.SequenceEqual(new byte[] { 0x50, 0x03, 0x00, 0x30, 0x00, 0x30, 0x48, 0x50 }));
                    Assert.Equal(new[] { "1304", "16384", "-8192", "2534" }, new[] { "30", "34", "3E", "40" }.Select(device.GetDeviceData));
                    Assert.True(listened > 0);
                    var keys = new[] { ZalneTecKey.ChipTime, ZalneTecKey.AccX, ZalneTecKey.AccY, ZalneTecKey.AccZ, ZalneTecKey.AsX, ZalneTecKey.AngleX, ZalneTecKey.AngleY, ZalneTecKey.T, ZalneTecKey.P, ZalneTecKey.Lon, ZalneTecKey.LonDeg };
                    Assert.Equal(new[] { "2024-5-14 12:45:30.005", "8.000", "-1.000", "1.000", "1000.000", "90.000", "-45.000", "25.34", "100000", "116° 23.45678", "116.234568" }, keys.Select(device.GetDeviceData));
                }
                finally
                {
                    device.CloseDevice();
                }
            }
        }

        [Fact]
        public void AReplyWithABadCrcIsDropped()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = Open(sensor, reply => { reply[reply.Length - 1] ^= 0xFF; return reply; });
                try
                {
                    device.SendProtocolData(CommandUtils.GenerationCmd(ReadCmd, true, false, device.DeviceData), 300);

                    Assert.NotEmpty(sensor.Commands);
                    Assert.Null(device.GetDeviceData("34"));
                    Assert.Null(device.GetDeviceData(ZalneTecKey.AccX));
                }
                finally
                {
                    device.CloseDevice();
                }
            }
        }
    }
}
