/*
 * Drives each sensor family's WinForms configurator against a fake TCP sensor and checks what it
 * reads and sends. Rig wires one device to a FakeSensor whose Answer function turns each command
 * into a reply or none, opens the device, then hosts the configurator in a shown form and calls
 * Init; Dispose undoes these steps in reverse. Read waits on the configurator's bStatu field, and
 * CommandsOf slices the sensor's command log around one action, so a test can compare the exact
 * bytes a button produces. Replies are built from Register, so every register read sees address
 * 0x50 and rate code 6. A refusal is checked by counting message boxes and by showing that the
 * command log did not grow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.IxtaNex.Modular.HWT101485.Controls;
using Melvolin.IxtaNex.Modular.HWT3100;
using Melvolin.IxtaNex.Modular.HWT3100.Controls;
using Melvolin.IxtaNex.Modular.HWT905CAN.Controls;
using Melvolin.IxtaNex.Modular.IOT_Sensor.Controls;
using Melvolin.IxtaNex.Modular.JYME;
using Melvolin.IxtaNex.Modular.JYME.Controls;
using Melvolin.IxtaNex.Modular.VL_WT53;
using Melvolin.IxtaNex.Modular.VL_WT53.Controls;
using Melvolin.IxtaNex.Modular.WT901C485.Controls;
using Melvolin.IxtaNex.Modular.WT931.Controls;
using Melvolin.Tests.Fakes;
using static Melvolin.Tests.Fakes.Wait;
using Xunit;

namespace Melvolin.Tests.Models
{
    /// <summary>
    /// A WinForms configurator of each family, shown (under Xvfb) on a device on the fake sensor: it reads the
    /// parameters into its fields and sends the exact bytes its buttons stand for; an out-of-range address is refused.
    /// </summary>
    public class ConfiguratorTests
    {
        /// <summary>
        /// Owns one device, its fake sensor and the form hosting the configurator; tests create it
        /// in using blocks so Dispose closes all of them when the test ends.
        /// </summary>
        private sealed class Rig : IDisposable
        {
            public readonly FakeSensor Sensor = FakeSensor.TcpServer();
            public readonly DeviceModel Device;
            public readonly WinformConfigurator Configurator;
            private readonly Form host = new Form();

            public Rig(IProtocolResolver resolver, WinformConfigurator configurator, string addr, Func<byte[], byte[]> answer)
            {
                // The answer is installed before Connect and OpenDevice, so the first commands the
                // device sends on open already get replies.
                Sensor.Answer = answer;
                Device = new DeviceModel("cfg", "cfg", resolver, null, "");
                // The address is given in decimal: "80" is 0x50, the same address Register reports
                // in register 0x1A.
                Device.SetAddr(addr);
                Sensor.Connect(Device.CoreConnect);
                // Set after Connect and before OpenDevice; the WT101 test checks that a read
                // leaves this 115200 untouched.
                Device.CoreConnect.Config.SerialPortConfig.BaudRate = 115200;
                Device.OpenDevice();
                Configurator = configurator;
                host.Controls.Add(configurator);
                host.Show();
                configurator.Init(Device);
            }

            /// <summary>
            /// Reads a private member of the configurator by name, such as a TextBox or the bStatu
            /// flag.
            /// </summary>
            public T Field<T>(string name) => Members.Field<T>(Configurator, name);

            public void Click(string handler) => Members.Click(Configurator, handler);

            /// <summary>Reads the parameters and waits until the read is over (bStatu back to 0) and the condition holds.</summary>
            public void Read(Func<bool> filled)
            {
                Configurator.ReadParameter();
                // The short pause gives the read time to start and move bStatu off 0; without it,
                // the wait below could pass on the state from before the read whenever filled()
                // already held.
                Thread.Sleep(100);
                // bStatu is converted with Convert.ToInt32, so the check does not depend on the
                // field's exact numeric type; the whole condition is given 15 s.
                Assert.True(Pump(() => Convert.ToInt32(Field<object>("bStatu")) == 0 && filled(), 15000));
            }

            /// <summary>The commands the button sends.</summary>
            public List<byte[]> CommandsOf(Action action, int count)
            {
                // Commands is the sensor's log of received commands; the count before the action
                // marks where this action's commands start.
                int before = Sensor.Commands.Count;
                action();
                // The wait result is not asserted: when fewer than count commands arrive, as in
                // the JYME refusal that passes 1 and expects none, the call just returns what came
                // within 5 s.
                Pump(() => Sensor.Commands.Count >= before + count, 5000);
                // The extra 300 ms lets commands beyond count arrive too, so the equality asserts
                // in the tests also catch extra commands.
                Thread.Sleep(300);
                return Sensor.Commands.Skip(before).ToList();
            }

            public void Dispose()
            {
                // The configurator is closed first, while the device is still open, then the form,
                // then the device, and last the sensor the device talks to.
                Configurator.OnCloseing();
                host.Close();
                Device.CloseDevice();
                Sensor.Dispose();
            }
        }

        /// <summary>Runs the action and closes the message boxes it opens; returns how many it opened.</summary>
        private static int WithMessageBoxes(Form owner, Action action)
        {
            // Counts the modal forms other than the owner that get closed, so a test can expect
            // exactly one box.
            int closed = 0;
            // A WinForms timer ticks on the UI thread, so it fires only while a message loop runs,
            // such as the modal loop of a message box the action opens; each tick closes every
            // modal form except the owner.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the open forms first, because closing a form changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != owner && f.Modal).ToList())
                {
                    closed++;
                    f.Close();
                }
            };
            timer.Start();
            action();
            // Stopped as soon as the action returns, so boxes opened later in the test are left
            // alone.
            timer.Stop();
            return closed;
        }

        /// <summary>Standard protocol register values the frame and CAN sensors hold: address 0x50, rate code 6.</summary>
        private static short Register(int reg) => reg == 0x1A ? (short)0x50 : reg == 0x03 ? (short)6 : (short)0;

        /// <summary>
        /// Builds a Modbus function 06 write as address, 0x06, register high byte (always 0 here),
        /// register, then value high byte and low byte, with the CRC appended by Frames.WithCrc;
        /// for example, ModbusWrite(0x50, 0x69, 0xB588) is 50 06 00 69 B5 88 plus the CRC.
        /// </summary>
        private static byte[] ModbusWrite(byte addr, byte reg, ushort value) =>
            Frames.WithCrc(new byte[] { addr, 0x06, 0x00, reg, (byte)(value >> 8), (byte)value });

        /// <summary>The adapter frame a standard-protocol command travels in: "AT", frame id, length, command, CR LF.</summary>
        private static byte[] CanCommand(int canId, params byte[] command)
        {
            // The id is shifted left 21 bits so an 11-bit id fills the top of the 32-bit word;
            // BitConverter writes that word in the host's byte order, so 0x50 << 21 = 0x0A000000
            // goes out as 00 00 00 0A on a little-endian host.
            var frame = new List<byte> { (byte)'A', (byte)'T' };
            frame.AddRange(BitConverter.GetBytes(canId << 21));
            // Unlike ModelFamilyTests.CanFrame, a zero byte comes before the length, so a 5-byte
            // command makes a 15-byte frame: 2 + 4 + 2 + 5 + 2.
            frame.AddRange(new byte[] { 0x00, (byte)command.Length });
            frame.AddRange(command);
            frame.AddRange(new byte[] { 0x0D, 0x0A });
            return frame.ToArray();
        }

        /// <summary>
        /// The frame-protocol unlock command. The CAN test expects these same bytes ahead of each
        /// write, and the Modbus test expects register 0x69 written with 0xB588, which is the same
        /// 88 B5 read as a big-endian word.
        /// </summary>
        private static readonly byte[] Unlock = { 0xFF, 0xAA, 0x69, 0x88, 0xB5 };

        /// <summary>Answers a Modbus read with four registers from the read address on.</summary>
        private static readonly Func<byte[], byte[]> ModbusRegisterReply = cmd => cmd.Length == 8 && cmd[1] == 0x03
            ? Frames.ModbusReadReply(cmd[0], Register(cmd[3]), Register(cmd[3] + 1), Register(cmd[3] + 2), Register(cmd[3] + 3))
            : null;

        [Fact]
        public void FrameProtocolWT931ReadsAndZeroesTheZAngle()
        {
            // Only 5-byte read frames FF AA 27 reg xx are answered, each with a 0x5F frame holding
            // four registers from reg on.
            Func<byte[], byte[]> answer = cmd => cmd.Length == 5 && cmd[0] == 0xFF && cmd[2] == 0x27
                ? Frames.Melvolin(0x5F, Register(cmd[3]), Register(cmd[3] + 1), Register(cmd[3] + 2), Register(cmd[3] + 3))
                : null;
            using (var rig = new Rig(new MelvolinProtocolResolver(), new WT931Configurator(), "80", answer))
            {
                var addr = rig.Field<TextBox>("tbAddr");
                var rate = rig.Field<ComboBox>("cmbRate");
                // Rate code 6 from Register shows as index 5 of cmbRate, and address 0x50 shows as
                // the text 0x50.
                rig.Read(() => addr.Text == "0x50" && rate.SelectedIndex == 5);

                // Three commands are expected: unlock, register 0x01 written with 4, then register
                // 0x00 written with 0, each value low byte first.
                var sent = rig.CommandsOf(() => rig.Click("btnZero_Z_Angle_Click"), 3);

                Assert.Equal(new[] { Unlock, new byte[] { 0xFF, 0xAA, 0x01, 0x04, 0x00 }, new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 } }, sent);
            }
        }

        [Fact]
        public void ModbusWT901C485ReadsAndZeroesTheZAngleThenRefusesAddress0x80()
        {
            using (var rig = new Rig(new Modbus16ProtocolResolver(), new WT901C485Configurator(), "80", ModbusRegisterReply))
            {
                var addr = rig.Field<TextBox>("tbAddr");
                var rate = rig.Field<ComboBox>("cmbRate");
                rig.Read(() => addr.Text == "0x50" && rate.SelectedIndex == 5);

                // The same three writes as in the frame protocol, sent as Modbus 06 writes to
                // address 0x50.
                var sent = rig.CommandsOf(() => rig.Click("btnZero_Z_Angle_Click"), 3);
                Assert.Equal(new[] { ModbusWrite(0x50, 0x69, 0xB588), ModbusWrite(0x50, 0x01, 4), ModbusWrite(0x50, 0x00, 0) }, sent);

                // 0x80 is refused: the click must open exactly one message box, send no command,
                // and leave ADDR at its decimal "80".
                addr.Text = "0x80";
                int before = rig.Sensor.Commands.Count;
                Assert.Equal(1, WithMessageBoxes(rig.Configurator.FindForm(), () => rig.Click("btnChange_Click")));
                // The pause gives any command the refused click might still send time to reach the
                // sensor before the count is compared.
                Thread.Sleep(300);
                Assert.Equal(before, rig.Sensor.Commands.Count);
                Assert.Equal("80", rig.Device.GetDeviceData("ADDR"));
            }
        }

        [Fact]
        public void ModbusWT101ReadFillsTheCommunicationRateWithoutWritingItBack()
        {
            using (var rig = new Rig(new Modbus16ProtocolResolver(), new WT101485Configurator(), "80", ModbusRegisterReply))
            {
                var rate = rig.Field<ComboBox>("cmbWT101CRate");
                // ReadParameter is called directly rather than through Rig.Read. The test checks
                // only that the read sends no Modbus 06 write (cmd[1] == 0x06) and leaves the host
                // port at 115200.
                int before = rig.Sensor.Commands.Count;
                rig.Configurator.ReadParameter();
                Assert.True(Pump(() => rate.SelectedIndex == 0, 5000));
                // Pump(1000) leaves time for any write the read might trigger before the log is
                // checked.
                Pump(1000);

                Assert.DoesNotContain(rig.Sensor.Commands.Skip(before), cmd => cmd[1] == 0x06);
                Assert.Equal(115200, rig.Device.CoreConnect.Config.SerialPortConfig.BaudRate);
            }
        }

        [Fact]
        public void CanHWT905ReadsAndMovesTheAddressThenSavesAtTheNewOne()
        {
            Func<byte[], byte[]> answer = cmd =>
            {
                // a read FF AA 27 reg 00 in its adapter frame: answered with the three registers from reg
                if (cmd.Length != 15 || cmd[0] != 'A' || cmd[10] != 0x27) return null;
                // Byte 11 is the register, following FF AA 27 at bytes 8 to 10 of the 15-byte
                // adapter frame.
                int reg = cmd[11];
                var reply = new List<byte> { 0x55, 0x5F };
                // Three registers fit with 55 5F into an 8-byte CAN payload, each short written by
                // BitConverter in host byte order.
                for (int i = 0; i < 3; i++) reply.AddRange(BitConverter.GetBytes(Register(reg + i)));
                // The reply goes out under the same id the command used, recovered by shifting the
                // frame's id word back 21 bits.
                return ModelFamilyTests.CanFrame(BitConverter.ToInt32(cmd, 2) >> 21, reply.ToArray());
            };
            using (var rig = new Rig(new MelvolinCanProtocolResolver(), new HWT905CANConfigurator(), "80", answer))
            {
                var addr = rig.Field<TextBox>("tbAddr");
                rig.Read(() => addr.Text == "0x50");

                // Moving to 0x51 sends unlock and the address write (register 0x1A set to 0x51) at
                // the old id 0x50, then unlock and register 0x00 set to 0 at the new id 0x51; ADDR
                // then holds 81, the decimal form of 0x51.
                addr.Text = "0x51";
                var sent = rig.CommandsOf(() => rig.Click("btnChange_Click"), 4);

                Assert.Equal(new[]
                {
                    CanCommand(0x50, Unlock), CanCommand(0x50, 0xFF, 0xAA, 0x1A, 0x51, 0x00),
                    CanCommand(0x51, Unlock), CanCommand(0x51, 0xFF, 0xAA, 0x00, 0x00, 0x00)
                }, sent);
                Assert.Equal("81", rig.Device.GetDeviceData("ADDR"));
            }
        }

        [Fact]
        public void AsciiHWT3100ShowsTheDecimalIdAsItsHexAddress()
        {
            // The id comes back in decimal, as +ID=80, and the configurator is expected to show it
            // as 0x50.
            Func<byte[], byte[]> answer = cmd => ModelRig.Text(cmd) == "AT+ID=?\r\n" ? Encoding.ASCII.GetBytes("+ID=80\r\n") : null;
            // The resolver type is read from the model's ProtocolResolverType field through
            // ModelRig and created by reflection.
            var resolver = (IProtocolResolver)Activator.CreateInstance(ModelRig.ModelType(new HWT3100_485(), "ProtocolResolverType"));
            using (var rig = new Rig(resolver, new HWT3100_485Configurator(), "80", answer))
            {
                var addr = rig.Field<TextBox>("tbAddr");
                rig.Read(() => addr.Text == "0x50");
            }
        }

        [Fact]
        public void ModbusWT53DMovesTheAddressAndKeepsTheHostAtTheDeviceBaud()
        {
            var resolver = (IProtocolResolver)Activator.CreateInstance(ModelRig.ModelType(new WT53D(), "ProtocolResolverType"));
            // With no replies, the address change is judged only by the commands it sends.
            using (var rig = new Rig(resolver, new WT53DConfigurator(), "80", cmd => null))
            {
                // The host port is set to 9600 before the change. The last of three commands must
                // be the Modbus write of 0 to register 0x00 at the new address 0x51, and the port
                // must still be 9600 afterwards.
                rig.Device.SetSerialPortBaud(9600);
                rig.Field<TextBox>("tbAddr").Text = "0x51";
                var sent = rig.CommandsOf(() => rig.Click("btnChange_Click"), 3);

                Assert.Equal(ModbusWrite(0x51, 0x00, 0), sent.Last());
                Assert.Equal(9600, rig.Device.CoreConnect.Config.SerialPortConfig.BaudRate);
            }
        }

        [Fact]
        public void AtJYME01RefusesAnAddressAbove0xFFThenReadsSetsTheIdAndRestarts()
        {
            Func<byte[], byte[]> answer = cmd =>
            {
                string text = Encoding.ASCII.GetString(cmd);
                // UART 1, MODE 1, PRATE 10 and ID 80 answer the four queries; the read is expected
                // to show them as 9600, index 1, 10Hz and 0x50.
                var replies = new Dictionary<string, string> { { "UART", "1" }, { "MODE", "1" }, { "PRATE", "10" }, { "ID", "80" } };
                foreach (var kv in replies)
                    if (text == "AT+" + kv.Key + "=?\r\n") return Encoding.ASCII.GetBytes("+" + kv.Key + "=" + kv.Value + "\r\n");
                return null;
            };
            using (var rig = new Rig((IProtocolResolver)Activator.CreateInstance(ModelRig.ModelType(new JY_ME01(), "ProtocolResolverType")), new JYME01Configurator(), "80", answer))
            {
                var addr = rig.Field<TextBox>("tbAddr");
                // 0x1FF is above 0xFF. PerformClick must send nothing within 5 s, leave ADDR at 80
                // and put a message in statusLabel.
                addr.Text = "0x1FF";
                Assert.Empty(rig.CommandsOf(() => rig.Field<Button>("btnChange").PerformClick(), 1));
                Assert.Equal("80", rig.Device.GetDeviceData("ADDR"));
                Assert.True(Pump(() => rig.Field<Label>("statusLabel").Text.Length > 0, 5000));

                rig.Read(() => addr.Text == "0x50" && rig.Field<ComboBox>("cmbRate").Text == "10Hz"
                    && rig.Field<ComboBox>("cmbBaud").Text == "9600" && rig.Field<ComboBox>("cmbMode").SelectedIndex == 1);

                addr.Text = "0x51";
                // 0x51 goes out in decimal, as a single AT+ID=81 command, and ADDR follows it.
                var sent = rig.CommandsOf(() => rig.Field<Button>("btnChange").PerformClick(), 1).Select(ModelRig.Text);
                Assert.Equal(new[] { "AT+ID=81\r\n" }, sent);
                Assert.Equal("81", rig.Device.GetDeviceData("ADDR"));

                sent = rig.CommandsOf(() => rig.Field<Button>("btnRestart").PerformClick(), 1).Select(ModelRig.Text);
                Assert.Equal(new[] { "AT+RST\r\n" }, sent);
            }
        }

        [Fact]
        public void FrameProtocolWT901IOTShowsAndSetsAServerPortAbove32767()
        {
            // Register 0x70 holds 40000, which does not fit a short, so it travels as unchecked
            // -25536; the read must still show it as 40000.
            Func<byte[], byte[]> answer = cmd => cmd.Length == 5 && cmd[0] == 0xFF && cmd[2] == 0x27
                ? Frames.Melvolin(0x5F, cmd[3] == 0x70 ? unchecked((short)40000) : (short)0, 0, 0, 0)
                : null;
            using (var rig = new Rig(new MelvolinProtocolResolver(), new WT901IOT_LTEConfigurator(), "80", answer))
            {
                var port = rig.Field<TextBox>("txtServerPort");
                rig.Read(() => port.Text != "");
                Assert.Equal("40000", port.Text);

                rig.Field<CheckBox>("chkCustomServer").Checked = true;
                rig.Field<TextBox>("txtServerIP").Text = "example.com";
                rig.Click("btnCustomServer_Click");
                // Received holds the raw bytes the sensor got; FF AA 70 40 9C is the port written
                // back, since 40000 = 0x9C40 sent low byte first.
                Assert.True(Pump(() => BitConverter.ToString(rig.Sensor.Received).Contains("FF-AA-70-40-9C"), 5000));
            }
        }

        [Fact]
        public void FrameProtocolWT901IOTOnOldFirmwareRefusesAnAddressOfTwoParts()
        {
            using (var rig = new Rig(new MelvolinProtocolResolver(), new WT901IOT_LTEConfigurator(), "80", cmd => null))
            {
                // The version is set before Ready() is called. With it, an IP of "1.2" (two parts)
                // must be refused with one box and no command.
                rig.Device.SetDeviceData(IOTSensorKey.VersionNumber, "15000");
                rig.Configurator.Ready();
                rig.Field<CheckBox>("chkCustomServer").Checked = true;
                rig.Field<TextBox>("txtServerIP").Text = "1.2";
                rig.Field<TextBox>("txtServerPort").Text = "8560";

                int before = rig.Sensor.Commands.Count;
                Assert.Equal(1, WithMessageBoxes(rig.Configurator.FindForm(), () => rig.Click("btnCustomServer_Click")));
                Thread.Sleep(300);
                Assert.Equal(before, rig.Sensor.Commands.Count);
            }
        }

        [Fact]
        public void FrameProtocolWT901PDSetsAnAlarmFromMinus180To180Degrees()
        {
            using (var rig = new Rig(new MelvolinProtocolResolver(), new WT901PD_LTEConfigurator(), "80", cmd => null))
            {
                // With X and Y limits of -180 and 180, the sent bytes must contain 00 80, which is
                // 0x8000 = -32768, and FF 7F, which is 0x7FFF = 32767; the test expects the
                // largest short for 180 rather than 32768.
                rig.Field<CheckBox>("checkBox1").Checked = true;
                foreach (var box in new[] { "txtMinAngleX", "txtMinAngleY" }) rig.Field<TextBox>(box).Text = "-180";
                foreach (var box in new[] { "txtMaxAngleX", "txtMaxAngleY" }) rig.Field<TextBox>(box).Text = "180";
                rig.Field<TextBox>("txtTRIGTIME").Text = "1";
                rig.Field<TextBox>("txtDetectionInterval").Text = "10";
                rig.Click("btnAlarm_Click");

                string sent = null;
                // The wait ends once FF AA 5E has arrived, and sent keeps the last text seen;
                // Pump's result is not asserted, so a timeout shows up as failed Contains checks.
                Pump(() => (sent = BitConverter.ToString(rig.Sensor.Received)).Contains("FF-AA-5E-"), 5000);
                Assert.Contains("FF-AA-5A-00-80", sent);
                Assert.Contains("FF-AA-5B-FF-7F", sent);
            }
        }
    }
}
