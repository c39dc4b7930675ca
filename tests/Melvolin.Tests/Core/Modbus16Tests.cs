using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Tests.Fakes;
using Xunit;

namespace Melvolin.Tests.Core
{
    /// <summary>
    /// The Modbus-RTU (485) devices: a reply whose CRC is wrong is dropped (a good one, polled as the model says, goes
    /// through ModelFamilyTests).
    /// </summary>
    public class Modbus16Tests
    {
        [Fact]
        public void AReplyWithABadCrcIsDropped()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                // The sensor at 0x50 answers the read from 0x30 (WT901C-485's ReadCmdList) with its checksum spoilt.
                sensor.Answer = cmd =>
                {
                    if (cmd.Length != 8 || cmd[0] != 0x50 || cmd[1] != 0x03 || cmd[3] != 0x30) return null;
                    byte[] reply = Frames.ModbusReadReply(0x50, Enumerable.Repeat((short)16384, cmd[5]).ToArray());
                    reply[reply.Length - 1] ^= 0xFF;
                    return reply;
                };
                var device = ModelDevices.Open(sensor, ModelDevices.WT901C485);
                try
                {
                    device.SendProtocolData(CommandUtils.GenerationCmd("${ADDR} 03 00 30 00 30 ${CRC16}", true, false, device.DeviceData), 300);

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
