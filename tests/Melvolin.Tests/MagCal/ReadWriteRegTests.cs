using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.MagCal.Utils;
using Melvolin.Tests.Fakes;
using Xunit;
using static Melvolin.Tests.MagCal.MagCalRig;

namespace Melvolin.Tests.MagCal
{
    /// <summary>The register reads and writes every calibration page sends, per protocol.</summary>
    public class ReadWriteRegTests
    {
        [Fact]
        public void ModbusWritesUnlockRegisterAndSaveToTheDevicesAddress()
        {
            using (var rig = new MagCalRig(new Modbus16ProtocolResolver()))
            {
                rig.Device.SetDeviceData("ADDR", "80");
                rig.Sensor.Answer = cmd => cmd;

                Assert.True(ReadWriteRegUtils.WriteReg(rig.Device, ZalneTecProtocol.SDMODBUS, 0x0B, -80, true, "", true));
                Assert.Equal(1, ReadWriteRegUtils.ReadReg(rig.Device, ZalneTecProtocol.SDMODBUS, 0x0B, ""));

                Assert.Equal(new[]
                {
                    Frames.WithCrc(new byte[] { 0x50, 0x06, 0x00, 0x69, 0xB5, 0x88 }),
                    Frames.WithCrc(new byte[] { 0x50, 0x06, 0x00, 0x0B, 0xFF, 0xB0 }),
                    Frames.WithCrc(new byte[] { 0x50, 0x06, 0x00, 0x00, 0x00, 0x00 }),
                    Frames.WithCrc(new byte[] { 0x50, 0x03, 0x00, 0x0B, 0x00, 0x04 }),
                }, rig.Sensor.Commands);
            }
        }

        [Fact]
        public void StandardProtocolReadsWithTheAddressLowByteFirst()
        {
            using (var rig = new MagCalRig(new MelvolinProtocolResolver()))
            {
                rig.Sensor.Answer = cmd => Frames.Melvolin(0x5F, 7, 8, 9, 10);
                Assert.Equal(1, ReadWriteRegUtils.ReadReg(rig.Device, ZalneTecProtocol.Normal, 0x1C, ""));
                Assert.Equal(new[] { new byte[] { 0xFF, 0xAA, 0x27, 0x1C, 0x00 } }, rig.Sensor.Commands);
                // The reply lands under the registers read.
                Assert.Equal("9", rig.Device.GetDeviceData("1E"));
            }
        }

        [Fact]
        public void ModbusWithoutAnAddressSendsNothing()
        {
            using (var rig = new MagCalRig(new Modbus16ProtocolResolver()))
            {
                Assert.Equal(-1, ReadWriteRegUtils.ReadReg(rig.Device, ZalneTecProtocol.SDMODBUS, 0x0B, ""));
                Assert.True(ReadWriteRegUtils.WriteReg(rig.Device, ZalneTecProtocol.SDMODBUS, 0x0B, 1, true, "", true));
                Assert.Empty(rig.Sensor.Commands);
            }
        }

        [Fact]
        public void ReadingWithoutADeviceReportsZero()
        {
            Assert.Equal(0, ReadWriteRegUtils.ReadReg(null, ZalneTecProtocol.Normal, 0x0B, ""));
        }
    }
}
