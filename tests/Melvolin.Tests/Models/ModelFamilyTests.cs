/*
 * Builds one device per sensor family with ModelRig, feeds it through FakeSensor, and checks the
 * values GetDeviceData returns. Data comes either from frames pushed with Send or from replies
 * that Answer gives to the device's own commands. Streamed families wait on OnListenKeyUpdate or
 * poll with WaitFor until a key appears, and polled families are also checked for the exact
 * command bytes in sensor.Commands. The Modbus test sets the shared static
 * DataProcessorContext.ReadCmdList and resets it in finally. CanFrame also builds the CAN replies
 * for the configurator tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.IxtaNex.Modular.HWT905CAN;
using Melvolin.IxtaNex.Modular.JY901;
using Melvolin.IxtaNex.Modular.HWT3100;
using Melvolin.IxtaNex.Modular.RTK;
using Melvolin.IxtaNex.Modular.WT901C485;
using Melvolin.IxtaNex.Modular.WT_VB01.Processor;
using Melvolin.IxtaNex.Modular.WT_VB01.Resolver;
using Melvolin.Tests.Fakes;
using Xunit;
using static Melvolin.Tests.Models.ModelRig;
using static Melvolin.Tests.Fakes.Wait;

namespace Melvolin.Tests.Models
{
    /// <summary>
    /// One model of each family: a device with the resolver and processor the model names, fed by the fake
    /// sensor, yields the model's values.
    /// </summary>
    public class ModelFamilyTests
    {
        [Fact]
        public void FrameProtocolJY901StreamsValuesInTheirUnits()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                // The listener key 51_0 makes OnListenKeyUpdate fire on the 0x51 frame, which is
                // why that frame is sent last, after the rate and angle frames.
                var device = Device(new JY901(), "51_0", sensor);
                var updated = new ManualResetEventSlim();
                device.OnListenKeyUpdate += d => updated.Set();
                device.OpenDevice();
                try
                {
                    // Angular rate, angle, then the acceleration frame the device listens to (chip temperature in its 4th word).
                    sensor.Send(Frames.Melvolin(0x52, 16384, -8192, 0, 0)
                        .Concat(Frames.Melvolin(0x53, 16384, -8192, 4096, 0))
                        .Concat(Frames.Melvolin(0x51, 16384, -2048, 2048, 2534)).ToArray());
                    Assert.True(updated.Wait(3000));

                    var keys = new[] { ZalneTecKey.AccX, ZalneTecKey.AccY, ZalneTecKey.AccZ, ZalneTecKey.AsX, ZalneTecKey.AsY, ZalneTecKey.AngleX, ZalneTecKey.AngleY, ZalneTecKey.AngleZ, ZalneTecKey.T };
                    // Each value is raw / 32768 times a full scale: acceleration 16384 gives 8.000
                    // (scale 16), rate 16384 gives 1000.000 (scale 2000) and angle 16384 gives
                    // 90.000 (scale 180); temperature is 2534 / 100 = 25.34.
                    Assert.Equal(new[] { "8.000", "-1.000", "1.000", "1000.000", "-500.000", "90.000", "-45.000", "22.500", "25.34" }, keys.Select(device.GetDeviceData));
                }
                finally
                {
                    device.CloseDevice();
                }
            }
        }

        [Fact]
        public void FrameProtocolWT901PDLTEGivesThePositionInDegreesAndMinutesAndInDecimalDegrees()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                // The types WT901PD_LTE names (its ConfiguratorType is a WPF control, so the model cannot be built under Mono)
                var device = Device(typeof(MelvolinProtocolResolver), typeof(WT901IOTPD_LTEDataProcessor), "51_0", sensor);
                var updated = new ManualResetEventSlim();
                device.OnListenKeyUpdate += d => updated.Set();
                device.OpenDevice();
                try
                {
                    // Longitude 113° 45.67890' (1134567890) and latitude 22° 34.56780' (223456780), low word first.
                    sensor.Send(Frames.Melvolin(0x57, 8658, 17312, -20980, 3409).Concat(Frames.Melvolin(0x51, 0, 0, 2048, 0)).ToArray());
                    Assert.True(updated.Wait(3000));

                    // Words combine low first: 17312 × 65536 + 8658 = 1134567890, and -20980 read
                    // as 44556 plus 3409 × 65536 gives 223456780. Decimal degrees add minutes /
                    // 60, for example 45.67890 / 60 = 0.761315.
                    var keys = new[] { IOTPDSensorKey.Lon, IOTPDSensorKey.LonDeg, IOTPDSensorKey.Lat, IOTPDSensorKey.LatDeg };
                    Assert.Equal(new[] { "113° 45.67890", "113.761315", "22° 34.56780", "22.576130" }, keys.Select(device.GetDeviceData));
                }
                finally
                {
                    device.CloseDevice();
                }
            }
        }

        [Fact]
        public void ModbusWT901C485PollsTheModelsReadCommand()
        {
            var model = new WT901C_485();
            // Chip time 2024-5-14 12:45:30.005, acceleration, rate, angle, temperature, pressure 100000, longitude 116.2345678.
            var set = new Dictionary<int, short>
            {
                [0x30] = 0x0518, [0x31] = 0x0C0E, [0x32] = 0x1E2D, [0x33] = 5,
                [0x34] = 16384, [0x35] = -2048, [0x36] = 2048, [0x37] = 16384, [0x3D] = 16384, [0x3E] = -8192,
                [0x40] = 2534, [0x45] = unchecked((short)0x86A0), [0x46] = 1, [0x49] = unchecked((short)0xFCCE), [0x4A] = 0x4547,
            };
            // Serial number in 7F-84, two characters each, low byte first.
            const string serial = "WT5312345678";
            // Each register packs two characters, low byte first: 'W' | 'T' << 8 goes in 0x7F, and
            // so on through 0x84.
            for (int i = 0; i < 6; i++) set[0x7F + i] = (short)(serial[2 * i] | serial[2 * i + 1] << 8);
            using (var sensor = FakeSensor.TcpServer())
            {
                // Each read is answered with the registers it asks for.
                sensor.Answer = cmd => cmd[0] == 0x50 && cmd[1] == 0x03
                    ? Frames.ModbusReadReply(0x50, Enumerable.Range(cmd[3], cmd[5]).Select(r => set.TryGetValue(r, out short v) ? v : (short)0).ToArray()) : null;
                // The host copies the model's ReadCmdList here (WT901C_485's command, as written in the model)
                DataProcessorContext.ReadCmdList = new List<CmdBean> { new CmdBean { sendData = "${ADDR} 03 00 30 00 30 ${CRC16}", sendHex = true } };
                // Address "80" fills ${ADDR} as 0x50, giving the read 50 03 00 30 00 30 for 48
                // registers, 0x30 to 0x5F. The answer above uses only the low bytes of start and
                // count.
                var device = Device(model, model.ListenerKey, sensor, "80");
                var updated = new ManualResetEventSlim();
                device.OnListenKeyUpdate += d => updated.Set();
                try
                {
                    device.OpenDevice();
                    Assert.True(updated.Wait(5000));
                    Assert.Equal(new byte[] { 0x50, 0x03, 0x00, 0x30, 0x00, 0x30, 0x48, 0x50 }, sensor.Commands.First());
                    // The reply lands as registers, and the processor turns them into the model's values.
                    Assert.Equal(new[] { "1304", "16384", "-8192", "2534" }, new[] { "30", "34", "3E", "40" }.Select(device.GetDeviceData));
                    // Chip time packs two fields per register, low byte first: 0x0518 is year 24
                    // and month 5, 0x0C0E is day 14 and hour 12, 0x1E2D is minute 45 and second
                    // 30, then 5 ms. Pressure joins 0x86A0 and 1 into 0x186A0 = 100000. Longitude
                    // joins 0xFCCE and 0x4547 into 1162345678, read as 116° 23.45678'. The raw
                    // register keys hold decimals, so 0x0518 appears as 1304.
                    var keys = new[] { ZalneTecKey.ChipTime, ZalneTecKey.AccX, ZalneTecKey.AccY, ZalneTecKey.AccZ, ZalneTecKey.AsX, ZalneTecKey.AngleX, ZalneTecKey.AngleY, ZalneTecKey.T, ZalneTecKey.P, ZalneTecKey.Lon, ZalneTecKey.LonDeg };
                    Assert.Equal(new[] { "2024-5-14 12:45:30.005", "8.000", "-1.000", "1.000", "1000.000", "90.000", "-45.000", "25.34", "100000", "116° 23.45678", "116.390946" }, keys.Select(device.GetDeviceData));
                    // The registers read once per connection: the serial number takes the reads at 7F and 82.
                    Assert.True(WaitFor(() => device.GetDeviceData(ZalneTecKey.SerialNumber) != null, 5000));
                    // The serial number lies outside 0x30 to 0x5F, so it is filled only by the
                    // processor's separate reads.
                    Assert.Equal(serial, device.GetDeviceData(ZalneTecKey.SerialNumber));
                }
                finally
                {
                    device.CloseDevice();
                    // The list is static, so it is emptied here to keep later tests from polling
                    // with this command.
                    DataProcessorContext.ReadCmdList = new List<CmdBean>();
                }
            }
        }

        [Fact]
        public void ModbusWTVB01WithNoAddressWaitsBetweenFailedPolls()
        {
            // Mono's count of exceptions thrown in this process; each failed poll throws one.
            int pid = System.Diagnostics.Process.GetCurrentProcess().Id;
            // Instance names start with the process id and a slash; First throws if this process
            // has no instance.
            string instance = new System.Diagnostics.PerformanceCounterCategory(".NET CLR Exceptions").GetInstanceNames().First(n => n.StartsWith(pid + "/"));
            var thrown = new System.Diagnostics.PerformanceCounter(".NET CLR Exceptions", "# of Exceps Thrown", instance, true);
            using (var sensor = FakeSensor.TcpServer())
            {
                // No ADDR: every poll throws while building its request.
                var device = Device(typeof(Modbus16WTVB01ProtocolResolver), typeof(WT_VB01_485DataProcessor), "34", sensor);
                // The count is taken just before OpenDevice so it covers only the device's polls
                // during the 500 ms sleep.
                long before = thrown.RawValue;
                device.OpenDevice();
                Thread.Sleep(500);
                // At one poll per 100 ms, 500 ms gives about 5 failures; the bound of 1 to 200
                // also allows for other exceptions thrown in the process.
                long failed = thrown.RawValue - before;
                device.CloseDevice();

                // One failed poll per read interval (100 ms), not a loop spinning thousands of times.
                Assert.InRange(failed, 1, 200);
            }
        }

        [Fact]
        public void CanHWT905StreamsAnglesThroughTheAdapterFrames()
        {
            var model = new HWT905_CAN();
            using (var sensor = FakeSensor.TcpServer())
            {
                // Address "80" is 0x50, the CAN id both frames below carry.
                var device = Device(model, model.ListenerKey, sensor, "80");
                device.OpenDevice();
                // In payload 55 53, the little-endian words 0x4000 = 16384 and 0xE000 = -8192 give
                // 90.000 and -45.000; the 0x51 frame's 0x2000 = 8192 gives 4.000.
                sensor.Send(CanFrame(0x50, 0x55, 0x53, 0x00, 0x40, 0x00, 0xE0, 0x00, 0x00));
                sensor.Send(CanFrame(0x50, 0x55, 0x51, 0x00, 0x20, 0x00, 0x00, 0x00, 0x00));

                // AccX is waited on because the 0x51 frame is sent last.
                Assert.True(WaitFor(() => device.GetDeviceData(ZalneTecKey.AccX) != null, 5000));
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
                // Mode 1 answers the AT+MODE query, and the device is expected to go on to poll 15
                // registers from 0xD0.
                sensor.Answer = Hwt3100Answer(1);
                var device = Device(new HWT3100_485(), "DB", sensor, "80");
                device.OpenDevice();

                Assert.True(WaitFor(() => device.GetDeviceData(ZalneTecKey.AngleZ) != null, 5000));
                // DE's 900 shows as 90.000 for AngleZ; DB and DD, 1000 and -1000, show as 13.000
                // and -13.000.
                Assert.Equal("13.000", device.GetDeviceData(ZalneTecKey.HX));
                Assert.Equal("-13.000", device.GetDeviceData(ZalneTecKey.HZ));
                Assert.Equal("90.000", device.GetDeviceData(ZalneTecKey.AngleZ));
                // The mode query must be the first command, before any register poll.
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
                // Once MODE reads 0, the half-second sleep gives any poll time to appear; none may
                // start at 0xD0, and AngleZ must stay unset.
                Assert.True(WaitFor(() => device.GetDeviceData("MODE") == "0", 5000));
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
                // 3150.7821 is 31° 50.7821', so 31 + 50.7821 / 60 = 31.8463683; 11711.9234 gives
                // 117 + 11.9234 / 60 = 117.1987233; 123456.00 becomes 12:34:56.
                sensor.Send(System.Text.Encoding.ASCII.GetBytes("$GNGGA,123456.00,3150.7821,N,11711.9234,E,4,12,0.8,45.6,M,0,M,,*5A\r\n"));

                Assert.True(WaitFor(() => device.GetDeviceData(RTKSensorKey.GPSTime) != null, 5000));
                Assert.Equal("12:34:56", device.GetDeviceData(RTKSensorKey.GPSTime));
                Assert.Equal("31.8463683", device.GetDeviceData(RTKSensorKey.LatitudeDeg));
                Assert.Equal("117.1987233", device.GetDeviceData(RTKSensorKey.LongitudeDeg));
                Assert.Equal("45.6", device.GetDeviceData(RTKSensorKey.GPSHeight));
                // AT+EXIT must be the first command the device sends after opening.
                Assert.Equal("AT+EXIT\r\n", Text(sensor.Commands.First()));
                device.CloseDevice();
            }
        }

        /// <summary>A USB-CAN adapter frame: "AT", the 4-byte frame id, the length, the data, CR LF.</summary>
        internal static byte[] CanFrame(int canId, params byte[] data)
        {
            var frame = new List<byte> { (byte)'A', (byte)'T' };
            // The id is shifted left 21 bits so an 11-bit id sits in the top bits; unlike
            // ConfiguratorTests.CanCommand, one length byte follows it.
            frame.AddRange(System.BitConverter.GetBytes(canId << 21));
            frame.Add((byte)data.Length);
            frame.AddRange(data);
            frame.AddRange(new byte[] { 0x0D, 0x0A });
            return frame.ToArray();
        }

        /// <summary>The HWT3100-485: "+MODE=n" to the AT query; registers D0-DE with DB..DD = 1000, 2000, -1000 and DE = 900.</summary>
        internal static System.Func<byte[], byte[]> Hwt3100Answer(int mode)
        {
            // Fifteen registers, 0xD0 to 0xDE, indexed from 0xD0; the ones not set here stay 0.
            var registers = new short[15];
            registers[0xDB - 0xD0] = 1000;
            registers[0xDC - 0xD0] = 2000;
            registers[0xDD - 0xD0] = -1000;
            registers[0xDE - 0xD0] = 900;
            return cmd =>
            {
                if (Text(cmd) == "AT+MODE=?\r\n") return System.Text.Encoding.ASCII.GetBytes("+MODE=" + mode + "\r\n");
                // Only an 8-byte Modbus read to 0x50 starting at 0xD0 is answered, with all 15
                // registers whatever count it asks for.
                if (cmd.Length == 8 && cmd[0] == 0x50 && cmd[1] == 0x03 && cmd[3] == 0xD0) return Frames.ModbusReadReply(0x50, registers);
                return null;
            };
        }
    }
}
