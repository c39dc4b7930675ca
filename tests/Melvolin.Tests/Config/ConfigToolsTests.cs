/*
 * Opens a DeviceModel on a FakeSensor TCP server for each test, shows a configurator or tool form,
 * clicks its buttons and compares the whole byte stream the sensor received with frames built by
 * ConfigDevice.Read and Write. Wait.Pump runs the WinForms message loop so that load handlers,
 * clicks and Invoke calls can finish. WaitReceived blocks until the expected number of bytes has
 * arrived, and only then is the exact sequence asserted. Where a form reads registers when shown,
 * the tests wait for those reads before they edit fields, so that the later frames follow them in
 * a fixed order.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.GyroCail.Entity;
using Melvolin.Framework.Control.Modular.GyroCail.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Tests.Fakes;
using Xunit;
using static Melvolin.Tests.Config.ConfigDevice;
using static Melvolin.Tests.Fakes.Wait;
using AccCalForm = Melvolin.Framework.Control.Modular.AccCal.Controls.AccCal;

namespace Melvolin.Tests.Config
{
    /// <summary>
    /// The WinForms configurator base and the calibration/alarm tools (jobs 13, 15, 17, 20), shown under Xvfb, on a
    /// device fed by the fake sensor: each button sends the exact frames it stands for.
    /// </summary>
    public class ConfigToolsTests
    {
        /// <summary>A configurator as the models write them: Ready subscribes, ReadParameterTh asks, Invoke shows.</summary>
        private class BaudConfigurator : WinformConfigurator
        {
            public readonly TextBox Baud = new TextBox();
            public int ReadThread;
            public BaudConfigurator() { Controls.Add(Baud); }
            /// <summary>
            /// RegisterResolver stores register 4 under the hex key "04". Invoke moves the text
            /// change onto the UI thread, because the update is raised from the device's receive
            /// side, not from the thread that owns Baud.
            /// </summary>
            public override void Ready()
            {
                DeviceModel.OnKeyUpdate += (d, key, value) =>
                {
                    if (key == "04") Invoke((MethodInvoker)(() => Baud.Text = value));
                };
            }
            public override void ReadParameterTh()
            {
                // The thread id is recorded so the test can prove that ReadParameter ran this body
                // on a thread other than the one that called it.
                ReadThread = Thread.CurrentThread.ManagedThreadId;
                DeviceModel.SendProtocolData(Read(0x04));
            }
            public override void OnCloseing() { }
        }

        [Fact]
        public void WinformConfiguratorReadsTheDeviceParametersOffTheUiThread()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                // Only the read of register 4 gets a reply, a 0x5F frame. Since lastRead is 4,
                // RegisterResolver stores its four values under "04" to "07", so "04" gets 6 and
                // Baud should end up showing "6". Any other command gets null and therefore no
                // answer.
                sensor.Answer = cmd => cmd.SequenceEqual(Read(0x04)) ? Frames.Melvolin(0x5F, 6, 1, 0, 0) : null;
                var device = Open(sensor);
                var configurator = new BaudConfigurator();
                var host = new Form();
                host.Controls.Add(configurator);
                host.Show();

                configurator.Init(device);
                configurator.ReadParameter();

                // Pump keeps the message loop running until the condition holds, which the Invoke
                // posted from the receive side needs; a false result means Baud never became "6".
                Assert.True(Pump(() => configurator.Baud.Text == "6"));
                Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, configurator.ReadThread);
                host.Close();
                device.CloseDevice();
            }
        }

        /// <summary>
        /// These are the six register reads the alarm form sends when it is shown, in this order,
        /// as six 5-byte Read frames (30 bytes in all).
        /// </summary>
        private static readonly byte[] AlarmReads = new byte[] { 0x59, 0x5E, 0x62, 0x65, 0x5D, 0x69 }.SelectMany(Read).ToArray();

        [Fact]
        public void AlarmSaveSendsNothingWithAnEmptyAngleThenWritesTheThresholdsAndSavesWithTheLastWrite()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = Open(sensor);
                var form = new Alarm(new AlarmOption { DeviceModel = device, Protocol = ZalneTecProtocol.Standard });
                form.Show();
                // The initial reads must all arrive before any field is edited, or a save frame
                // could interleave with them and the exact comparison below would fail.
                Pump();
                Assert.True(sensor.WaitReceived(AlarmReads.Length));
                Find<CheckBox>(form, "checkBox1").Checked = true;
                Find<TextBox>(form, "txtMinAngleX").Text = "";
                Find<TextBox>(form, "txtMaxAngleX").Text = "45.5";

                Find<Button>(form, "button1").PerformClick();
                Pump(300);

                Assert.Equal(AlarmReads, sensor.Received);
                Assert.False(form.IsDisposed);
                Assert.True(form.Enabled);

                Find<TextBox>(form, "txtMinAngleX").Text = "-10";
                Find<CheckBox>(form, "checkBox3").Checked = false;
                Find<TextBox>(form, "txtDELAYT").Text = "100";
                Find<ComboBox>(form, "cmbALARMLEVEL").SelectedIndex = 1;
                Find<TextBox>(form, "txtTRIGTIME").Text = "200";

                Find<Button>(form, "button1").PerformClick();

                // The angles are scaled by 32768/180 and truncated: -10 gives -1820 (from -1820.4)
                // and 45.5 gives 8283 (from 8283.02). With checkBox3 cleared the form writes 0 to
                // 0x5E and 0x5F. Combo index 1 is written as the value 1, and only the last write,
                // to 0x68, carries the save frame.
                var expected = AlarmReads
                    .Concat(Write(0x5A, -1820, false)).Concat(Write(0x5B, 8283, false))
                    .Concat(Write(0x5E, 0, false)).Concat(Write(0x5F, 0, false))
                    .Concat(Write(0x59, 100, false)).Concat(Write(0x62, 1, false)).Concat(Write(0x68, 200, true)).ToArray();
                Assert.True(sensor.WaitReceived(expected.Length));
                Assert.Equal(expected, sensor.Received);
                device.CloseDevice();
            }
        }

        /// <summary>Shows the accelerometer calibration, which reads its register first.</summary>
        private static AccCalForm OpenAccCal(DeviceModel device, FakeSensor sensor)
        {
            var form = new AccCalForm(new AccCalOption { DeviceModel = device, Protocol = ZalneTecProtocol.Standard });
            form.Show();
            Pump();
            // Five bytes is the single Read(0x05) the form sends when shown; OpenAccCal returns
            // only once that read has arrived.
            Assert.True(sensor.WaitReceived(5));
            return form;
        }

        private static AccCalForm StartAccCal(DeviceModel device, FakeSensor sensor)
        {
            var form = OpenAccCal(device, sensor);
            Find<Button>(form, "btnStartCalibration").PerformClick();
            return form;
        }

        /// <summary>
        /// Pressing Start reads nothing more here, so the first click produces this sequence: the
        /// initial read, then zeroes written to registers 5, 6 and 7, each followed by a save.
        /// </summary>
        private static readonly byte[] AccCalStart = Read(0x05).Concat(Write(5, 0, true)).Concat(Write(6, 0, true)).Concat(Write(7, 0, true)).ToArray();

        [Fact]
        public void AccelerometerCalibrationZeroesThenWritesTheAveragedOffsets()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = Open(sensor);
                var form = StartAccCal(device, sensor);
                Assert.True(sensor.WaitReceived(AccCalStart.Length));

                // These are raw acceleration samples fed straight to the form. The expected Z of
                // 12 for a raw 2060 equals 2060 minus 2048, while X and Y are written unchanged as
                // 100 and -50.
                form.UpdateReg(0x34, 100);
                form.UpdateReg(0x35, -50);
                form.UpdateReg(0x36, 2060);
                Assert.Equal("12", Find<TextBox>(form, "textBoxZ").Text);
                Find<Button>(form, "btnStartCalibration").PerformClick();

                var expected = AccCalStart.Concat(Write(5, 100, true)).Concat(Write(6, -50, true)).Concat(Write(7, 12, true)).ToArray();
                Assert.True(sensor.WaitReceived(expected.Length));
                Assert.Equal(expected, sensor.Received);
                Assert.True(Pump(() => form.IsDisposed));
                device.CloseDevice();
            }
        }

        [Fact]
        public void AccelerometerOffsetOutOfRangeIsNotWritten()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = Open(sensor);
                var form = StartAccCal(device, sensor);
                Assert.True(sensor.WaitReceived(AccCalStart.Length));
                // 40000 is above short.MaxValue (32767), so the form must refuse to write it;
                // after AccCalStart nothing more may arrive.
                Find<TextBox>(form, "textBoxX").Text = "40000";

                Find<Button>(form, "btnStartCalibration").PerformClick();
                // The fixed 300 ms pump gives the form time to send anything it would send, so an
                // empty tail in the comparison below means nothing was sent.
                Pump(300);

                Assert.Equal(AccCalStart, sensor.Received);
                device.CloseDevice();
            }
        }

        [Fact]
        public void SixFaceCalibrationStartsAgainAfterItWasStopped()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = Open(sensor);
                var form = OpenAccCal(device, sensor);
                // Selecting index 1 picks the six-face calibration. The three clicks below are
                // start, stop and start; stopping sends nothing, so two identical runs are
                // expected.
                Find<ComboBox>(form, "cmbCalibrationType").SelectedIndex = 1;
                var start = Find<Button>(form, "btnStartCalibration");

                start.PerformClick();
                start.PerformClick();
                start.PerformClick();

                // The unchecked cast is needed because 0xB588 is above short.MaxValue; Write sends
                // the low byte 0x88 first, then 0xB5.
                var run = Write(105, unchecked((short)0xB588), false).Concat(Write(1, 0x12, false));
                var expected = Read(0x05).Concat(run).Concat(run).ToArray();
                Assert.True(sensor.WaitReceived(expected.Length));
                Assert.Equal(expected, sensor.Received);
                form.Close();
                device.CloseDevice();
            }
        }

        [Fact]
        public void GyroCalibrationStartsAndEndsWithTheCalibrationRegister()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = Open(sensor);
                var form = new FrmGyroCail(new FrmGyroCailOption { DeviceModel = device, Protocol = ZalneTecProtocol.Standard });
                form.Show();
                Pump();
                var start = FindButton(form, 0);
                var end = FindButton(form, 1);

                start.PerformClick();
                // While the gyro calibration runs, the start button is disabled; the end click
                // then writes 0 to register 1 and saves.
                Assert.False(start.Enabled);
                end.PerformClick();

                var expected = Write(0x01, 1, false).Concat(Write(0x01, 0, true)).ToArray();
                Assert.True(sensor.WaitReceived(expected.Length));
                Assert.Equal(expected, sensor.Received);
                form.Close();
                device.CloseDevice();
            }
        }

        [Fact]
        public void GyroCalibrationOverModbusWithoutAnAddressSendsNothing()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = Open(sensor);
                // Over Modbus the form has no device address to put in its frames, so the start
                // click must send nothing and leave the start button enabled.
                var form = new FrmGyroCail(new FrmGyroCailOption { DeviceModel = device, Protocol = ZalneTecProtocol.Modbus });
                form.Show();
                Pump();
                var start = FindButton(form, 0);

                start.PerformClick();
                Pump(300);

                Assert.Empty(sensor.Received);
                Assert.True(start.Enabled);
                form.Close();
                device.CloseDevice();
            }
        }

        /// <summary>
        /// The search goes only one level down, through the children of the form's direct children,
        /// so the index follows the order of those containers and of their buttons; the tests take
        /// 0 as start and 1 as end.
        /// </summary>
        private static Button FindButton(Form form, int index) =>
            form.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().ElementAt(index);
    }
}
