using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Tests.Fakes;
using Xunit;
using static Melvolin.Tests.Fakes.Wait;

namespace Melvolin.Tests.Core
{
    /// <summary>Devices as the 010 models' DeviceOptions make them, opened as TCP clients of a fake sensor.</summary>
    internal static class ModelDevices
    {
        /// <summary>JY901: Melvolin resolver, JY901S processor, listening on "51_0".</summary>
        public static DeviceOption JY901 => new DeviceOption
        {
            ProtocolResolverType = typeof(MelvolinProtocolResolver), DataProcessorType = typeof(JY901SDataProcessor), ListenerKey = "51_0",
        };

        /// <summary>WT901C-485: Modbus16 resolver, WT901C485 processor, listening on "34", at address 0x50.</summary>
        public static DeviceOption WT901C485 => new DeviceOption
        {
            ProtocolResolverType = typeof(Modbus16ProtocolResolver), DataProcessorType = typeof(WT901C485DataProcessor), ListenerKey = "34",
            DefaultData = new Dictionary<string, string> { ["ADDR"] = "80" },
        };

        public static DeviceModel Open(FakeSensor sensor, DeviceOption option, string name = "dev")
        {
            var device = DeviceModelFactory.CreateDeviceModel(name, option);
            sensor.Connect(device.CoreConnect);
            device.OpenDevice();
            return device;
        }
    }

    /// <summary>
    /// The 0x55 frame protocol of the JY901 family: bad frames dropped, commands out, register reads in (the streamed
    /// values go through ModelFamilyTests).
    /// </summary>
    public class StandardProtocolTests
    {
        [Fact]
        public void BadAndCutFramesAreDroppedWhileASplitFrameDecodes()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = ModelDevices.Open(sensor, ModelDevices.JY901);
                int raw = 0;
                device.OnRawDataReceived += (d, data) => Interlocked.Add(ref raw, data.Length);
                // One read at a time: each is handled before the next comes.
                void Feed(byte[] bytes)
                {
                    int expected = Volatile.Read(ref raw) + bytes.Length;
                    sensor.Send(bytes);
                    Assert.True(WaitFor(() => Volatile.Read(ref raw) >= expected));
                }
                try
                {
                    Feed(Frames.Melvolin(0x51, 2048, 0, 0, 0));
                    Assert.True(WaitFor(() => device.GetDeviceData(ZalneTecKey.AccX) == "1.000"));

                    byte[] badSum = Frames.Melvolin(0x51, 4096, 4096, 4096, 0);
                    badSum[10]++;
                    Feed(badSum);
                    Feed(new byte[] { 0x55, 0x51, 0x00, 0x20 });
                    byte[] gyro = Frames.Melvolin(0x52, 16384, 0, 0, 0);
                    Feed(gyro.Take(6).ToArray());
                    Feed(gyro.Skip(6).ToArray());

                    Assert.True(WaitFor(() => device.GetDeviceData(ZalneTecKey.AsX) == "1000.000"));
                    Assert.Equal("2048", device.GetDeviceData("51_0"));
                    Assert.Equal("1.000", device.GetDeviceData(ZalneTecKey.AccX));
                }
                finally
                {
                    device.CloseDevice();
                }
            }
        }

        [Fact]
        public void CommandsGoOutAsTheirBytesAndRegisterReadsLandUnderTheirAddresses()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                // A read FF AA 27 reg 00 is answered by a 0x5F frame holding the registers from reg on.
                sensor.Answer = cmd => cmd.Length == 5 && cmd[2] == 0x27 ? Frames.Melvolin(0x5F, cmd[3], 1, 2, 3) : null;
                var device = ModelDevices.Open(sensor, ModelDevices.JY901);
                try
                {
                    // On open the processor reads the magnetometer type (72), version (2E) and serial number (7F, 82).
                    Assert.True(WaitFor(() => new[] { "72", "2E", "85" }.All(k => device.GetDeviceData(k) != null)));
                    Assert.Equal(new[] { "114", "1", "2", "3" }, new[] { "72", "73", "74", "75" }.Select(device.GetDeviceData));

                    int before = sensor.Commands.Count;
                    byte[] unlock = { 0xFF, 0xAA, 0x69, 0x88, 0xB5 }, save = { 0xFF, 0xAA, 0x00, 0x00, 0x00 };
                    device.SendProtocolData(unlock, 50);
                    device.SendProtocolData(save, 50);

                    Assert.True(WaitFor(() => sensor.Commands.Count >= before + 2));
                    Assert.Equal(new List<byte[]> { unlock, save }, sensor.Commands.Skip(before));
                }
                finally
                {
                    device.CloseDevice();
                }
            }
        }
    }
}
