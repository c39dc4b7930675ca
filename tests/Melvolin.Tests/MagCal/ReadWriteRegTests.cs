/*
 * Checks ReadWriteRegUtils over Modbus against a fake sensor that echoes every command. With no
 * ADDR set, a read returns -1 and a write reports true, yet neither sends anything. Once ADDR is
 * "80", a write sends unlock, register and save frames to address 0x50, and a read goes out as
 * function 03.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.MagCal.Utils;
using Melvolin.Tests.Fakes;
using Xunit;

namespace Melvolin.Tests.MagCal
{
    /// <summary>
    /// The register reads and writes the calibration pages send over Modbus, opened as WT901C485Configurator opens them
    /// (ZalneTecProtocol.Modbus); the standard protocol's go through the pages' own tests.
    /// </summary>
    public class ReadWriteRegTests
    {
        [Fact]
        public void ModbusSendsNothingWithoutAnAddressAndWritesUnlockRegisterAndSaveToIt()
        {
            using (var rig = new MagCalRig(new Modbus16ProtocolResolver()))
            {
                // The echo makes each reply begin with the bytes of its request.
                rig.Sensor.Answer = cmd => cmd;
                Assert.Equal(-1, ReadWriteRegUtils.ReadReg(rig.Device, ZalneTecProtocol.Modbus, 0x0B, ""));
                Assert.True(ReadWriteRegUtils.WriteReg(rig.Device, ZalneTecProtocol.Modbus, 0x0B, 1, true, "", true));
                Assert.Empty(rig.Sensor.Commands);

                rig.Device.SetDeviceData("ADDR", "80");
                // ADDR "80" is read as decimal, giving 0x50. The value -80 is 0xFFB0 and goes out
                // big-endian as FF B0.
                Assert.True(ReadWriteRegUtils.WriteReg(rig.Device, ZalneTecProtocol.Modbus, 0x0B, -80, true, "", true));
                Assert.Equal(1, ReadWriteRegUtils.ReadReg(rig.Device, ZalneTecProtocol.Modbus, 0x0B, ""));

                // The unlock value goes out big-endian as B5 88, the reverse of the standard
                // protocol's 88 B5. The read asks for four registers from 0x0B.
                Assert.Equal(new[]
                {
                    Frames.WithCrc(new byte[] { 0x50, 0x06, 0x00, 0x69, 0xB5, 0x88 }),
                    Frames.WithCrc(new byte[] { 0x50, 0x06, 0x00, 0x0B, 0xFF, 0xB0 }),
                    Frames.WithCrc(new byte[] { 0x50, 0x06, 0x00, 0x00, 0x00, 0x00 }),
                    Frames.WithCrc(new byte[] { 0x50, 0x03, 0x00, 0x0B, 0x00, 0x04 }),
                }, rig.Sensor.Commands);
            }
        }
    }
}
