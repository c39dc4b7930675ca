using System.Collections.Generic;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.IxtaNex.Modular.HWT905CAN;
using Melvolin.IxtaNex.Modular.JY901;
using Melvolin.IxtaNex.Modular.HWT3100;
using Melvolin.IxtaNex.Modular.RTK;
using Melvolin.IxtaNex.Modular.WT901C485;
using Melvolin.Tests.Fakes;
using Xunit;
using static Melvolin.Tests.Models.ModelRig;

namespace Melvolin.Tests.Models
{
    /// <summary>
    /// One model of each family: a device with the resolver and processor the model names, fed by the fake
    /// sensor, yields the model's values.
    /// </summary>
    [Collection("DataProcessorContext")]
    public class ModelFamilyTests
    {
        [Fact]
        public void FrameProtocolJY901StreamsAngles()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = Device(new JY901(), "51_0", sensor);
                device.OpenDevice();
                sensor.Send(Frames.Melvolin(0x53, 16384, -8192, 4096, 0));
                sensor.Send(Frames.Melvolin(0x51, 8192, 0, -16384, 2500));

                Assert.True(WaitFor(() => device.GetDeviceData(ZalneTecKey.AccZ) != null));
                Assert.Equal("90.000", device.GetDeviceData(ZalneTecKey.AngleX));
                Assert.Equal("-45.000", device.GetDeviceData(ZalneTecKey.AngleY));
                Assert.Equal("4.000", device.GetDeviceData(ZalneTecKey.AccX));
                Assert.Equal("-8.000", device.GetDeviceData(ZalneTecKey.AccZ));
                Assert.Equal("25.00", device.GetDeviceData(ZalneTecKey.T));
                device.CloseDevice();
            }
        }

        [Fact]
        public void ModbusWT901C485PollsTheModelsReadCommand()
        {
            var model = new WT901C_485();
            var registers = new short[0x30];
            registers[0x34 - 0x30] = 8192;
            registers[0x3D - 0x30] = 16384;
            using (var sensor = FakeSensor.TcpServer())
            {
                sensor.Answer = cmd => cmd[0] == 0x50 && cmd[1] == 0x03 && cmd[3] == 0x30 ? Frames.ModbusReadReply(0x50, registers) : null;
                // The host copies the model's ReadCmdList here (WT901C_485's command, as written in the model)
                DataProcessorContext.ReadCmdList = new List<CmdBean> { new CmdBean { sendData = "${ADDR} 03 00 30 00 30 ${CRC16}", sendHex = true } };
                var device = Device(model, model.ListenerKey, sensor, "80");
                try
                {
                    device.OpenDevice();
                    Assert.True(WaitFor(() => device.GetDeviceData(ZalneTecKey.AngleX) != null));
                    Assert.Equal("90.000", device.GetDeviceData(ZalneTecKey.AngleX));
                    Assert.Equal("4.000", device.GetDeviceData(ZalneTecKey.AccX));
                    Assert.Equal(Frames.WithCrc(new byte[] { 0x50, 0x03, 0x00, 0x30, 0x00, 0x30 }), sensor.Commands.First());
                }
                finally
                {
                    device.CloseDevice();
                    DataProcessorContext.ReadCmdList = new List<CmdBean>();
                }
            }
        }

        [Fact]
        public void CanHWT905StreamsAnglesThroughTheAdapterFrames()
        {
            var model = new HWT905_CAN();
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = Device(model, model.ListenerKey, sensor, "80");
                device.OpenDevice();
                sensor.Send(CanFrame(0x50, 0x55, 0x53, 0x00, 0x40, 0x00, 0xE0, 0x00, 0x00));
                sensor.Send(CanFrame(0x50, 0x55, 0x51, 0x00, 0x20, 0x00, 0x00, 0x00, 0x00));

                Assert.True(WaitFor(() => device.GetDeviceData(ZalneTecKey.AccX) != null));
                Assert.Equal("90.000", device.GetDeviceData(ZalneTecKey.AngleX));
                Assert.Equal("-45.000", device.GetDeviceData(ZalneTecKey.AngleY));
                Assert.Equal("4.000", device.GetDeviceData(ZalneTecKey.AccX));
                device.CloseDevice();
            }
        }

        [Fact]
        public void AsciiHWT3100AsksTheModeThenPollsTheField()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                sensor.Answer = Hwt3100Answer(1);
                var device = Device(new HWT3100_485(), "DB", sensor, "80");
                device.OpenDevice();

                Assert.True(WaitFor(() => device.GetDeviceData(ZalneTecKey.AngleZ) != null));
                Assert.Equal("13.000", device.GetDeviceData(ZalneTecKey.HX));
                Assert.Equal("-13.000", device.GetDeviceData(ZalneTecKey.HZ));
                Assert.Equal("90.000", device.GetDeviceData(ZalneTecKey.AngleZ));
                Assert.Equal("AT+MODE=?\r\n", Text(sensor.Commands[0]));
                Assert.Contains(sensor.Commands, c => c.SequenceEqual(Frames.WithCrc(new byte[] { 0x50, 0x03, 0x00, 0xD0, 0x00, 0x0F })));
                device.CloseDevice();
            }
        }

        [Fact]
        public void AsciiHWT3100InMode0SendsNoFieldPoll()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                sensor.Answer = Hwt3100Answer(0);
                var device = Device(new HWT3100_485(), "DB", sensor, "80");
                device.OpenDevice();
                Assert.True(WaitFor(() => device.GetDeviceData("MODE") == "0"));
                System.Threading.Thread.Sleep(500);

                Assert.DoesNotContain(sensor.Commands, c => c.Length == 8 && c[3] == 0xD0);
                Assert.Null(device.GetDeviceData(ZalneTecKey.AngleZ));
                device.CloseDevice();
            }
        }

        [Fact]
        public void RtkWTRTKMReadsTheGgaSentence()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                // The types WTRTK_M names (its ConfiguratorType is a WPF control, so the model cannot be built under Mono)
                var device = Device(typeof(GPS_RTK_M_ProtocolResolver), typeof(RTK_MDataProcessor), "GPS_Hour", sensor);
                device.OpenDevice();
                sensor.Send(System.Text.Encoding.ASCII.GetBytes("$GNGGA,123456.00,3150.7821,N,11711.9234,E,4,12,0.8,45.6,M,0,M,,*5A\r\n"));

                Assert.True(WaitFor(() => device.GetDeviceData(RTKSensorKey.GPSTime) != null));
                Assert.Equal("12:34:56", device.GetDeviceData(RTKSensorKey.GPSTime));
                Assert.Equal("31.8463683", device.GetDeviceData(RTKSensorKey.LatitudeDeg));
                Assert.Equal("117.1987233", device.GetDeviceData(RTKSensorKey.LongitudeDeg));
                Assert.Equal("45.6", device.GetDeviceData(RTKSensorKey.GPSHeight));
                Assert.Equal("AT+EXIT\r\n", Text(sensor.Commands.First()));
                device.CloseDevice();
            }
        }

        /// <summary>A USB-CAN adapter frame: "AT", the 4-byte frame id, the length, the data, CR LF.</summary>
        internal static byte[] CanFrame(int canId, params byte[] data)
        {
            var frame = new List<byte> { (byte)'A', (byte)'T' };
            frame.AddRange(System.BitConverter.GetBytes(canId << 21));
            frame.Add((byte)data.Length);
            frame.AddRange(data);
            frame.AddRange(new byte[] { 0x0D, 0x0A });
            return frame.ToArray();
        }

        /// <summary>The HWT3100-485: "+MODE=n" to the AT query; registers D0-DE with DB..DD = 1000, 2000, -1000 and DE = 900.</summary>
        internal static System.Func<byte[], byte[]> Hwt3100Answer(int mode)
        {
            var registers = new short[15];
            registers[0xDB - 0xD0] = 1000;
            registers[0xDC - 0xD0] = 2000;
            registers[0xDD - 0xD0] = -1000;
            registers[0xDE - 0xD0] = 900;
            return cmd =>
            {
                if (Text(cmd) == "AT+MODE=?\r\n") return System.Text.Encoding.ASCII.GetBytes("+MODE=" + mode + "\r\n");
                if (cmd.Length == 8 && cmd[0] == 0x50 && cmd[1] == 0x03 && cmd[3] == 0xD0) return Frames.ModbusReadReply(0x50, registers);
                return null;
            };
        }
    }
}
