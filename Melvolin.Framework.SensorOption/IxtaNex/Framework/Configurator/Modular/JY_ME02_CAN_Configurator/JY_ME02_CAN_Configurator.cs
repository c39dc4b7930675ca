/*
 * Reads and writes a sensor's settings and shows them in the window's combo boxes and text boxes,
 * using either raw five-byte frames or Modbus frames. ReadParameterTh sends one read per register,
 * then takes each value from DeviceModel under its two-digit hex key and fills the controls on the
 * UI thread. While filling, it converts raw counts to an angle, a turn count, a sampling time and
 * a hex CAN address. Every setting change the user makes goes through SendWrite, which sends a
 * three-frame sequence. The setEditState field blocks those writes while a read is filling the
 * controls, so selection changes made by code are not sent back to the device.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Control.Modular.Configurator.Controls;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Controls;
using System.Windows;
using System.Threading;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace IxtaNex.Framework.Configurator.Modular.JY_ME02_CAN_Configurator
{
    /// <summary>
    /// JY_ME02_CAN_Configurator.xaml 的交互逻辑
    /// </summary>
    public partial class JY_ME02_CAN_Configurator : WpfConfigurator
    {
        /// <summary>
        /// Gates every write: SendWrite and the CAN baud handler do nothing unless this is Setting,
        /// and the read switches it to Not until the controls are filled.
        /// </summary>
        private ConfiguratorState setEditState;
        /// <summary>
        /// Chooses the frame format: 0 builds raw frames starting 0xff 0xaa, and any other value
        /// builds frames with Modbus16Utils.
        /// </summary>
        private int protocol;

        public JY_ME02_CAN_Configurator()
        {
            InitializeComponent();
        }

        public override void OnCloseing()
        {

        }

        public override void Ready()
        {

        }

        public override void ReadParameterTh()
        {
            // Automatic reading is paused for the whole read and resumed only inside the
            // dispatcher callback, after the controls have been updated.
            DataProcessorContext.AutoReadPause = true;
            // Turned off first, so the SelectionChanged handlers fired by the SelectedIndex
            // assignments below return without writing.
            setEditState = ConfiguratorState.Not;
            byte[] registers = new byte[] { 0x02, 0x03, 0x04, 0x10, 0x11, 0x12, 0x15, 0x17, 0x1a };
            for (int i = 0; i < registers.Length; i++)
            {
                SendRead(int.Parse(DeviceModel.GetDeviceData("ADDR")), registers[i]);
            }
            // After the reads are sent, each value is taken from DeviceModel under a key that is
            // the register number in two-digit hex; 0x1a is looked up as "1A".
            string reg02 = DeviceModel.GetDeviceData("02");
            string reg03 = DeviceModel.GetDeviceData("03");
            string reg04 = DeviceModel.GetDeviceData("04");
            string reg10 = DeviceModel.GetDeviceData("10");
            string reg11 = DeviceModel.GetDeviceData("11");
            string reg12 = DeviceModel.GetDeviceData("12");
            string reg15 = DeviceModel.GetDeviceData("15");
            string reg17 = DeviceModel.GetDeviceData("17");
            string reg1a = DeviceModel.GetDeviceData("1A");
            // Controls can only be touched on the UI thread, so all updates are marshalled through
            // the application dispatcher. Each control is cleared first, so a failed parse leaves
            // it empty and replaces the status text.
            Application.Current.Dispatcher.Invoke(() =>
            {
                BackContentComboBox.SelectedIndex = -1;
                // The device value is one-based and the list is zero-based. A stored "1" selects
                // index 0, while "0" or a negative value falls to the failure message.
                if (int.TryParse(reg02, out int t) && t - 1 > -1)
                {
                    BackContentComboBox.SelectedIndex = t - 1;
                }
                else
                {
                    MsgTextBlock.Text = "读取回传内容失败";
                }
                BackRateComboBox.SelectedIndex = -1;
                if (int.TryParse(reg03, out t) && t > -1)
                {
                    BackRateComboBox.SelectedIndex = t;
                }
                else
                {
                    MsgTextBlock.Text = "读取回传速率失败";
                }
                CanBaudComboBox.SelectedIndex = -1;
                if (int.TryParse(reg04, out t) && t > -1)
                {
                    CanBaudComboBox.SelectedIndex = t;
                }
                else
                {
                    MsgTextBlock.Text = "读取CAN波特率失败";
                }
                ModeComboBox.SelectedIndex = -1;
                if (int.TryParse(reg10, out t) && t > -1)
                {
                    ModeComboBox.SelectedIndex = t;
                }
                else
                {
                    MsgTextBlock.Text = "读取模式失败";
                }
                AngleTextBox.Text = "";
                if (int.TryParse(reg11, out t))
                {
                    // Converts raw counts to degrees, with 32768 counts per full turn. For
                    // example, 16384 becomes "180.000".
                    AngleTextBox.Text = (t * 360 / 32768.0).ToString("f3");
                }
                else
                {
                    MsgTextBlock.Text = "读取角度失败";
                }
                TrunsNumberTextBox.Text = "";
                if (int.TryParse(reg12, out t))
                {
                    TrunsNumberTextBox.Text = (t).ToString();
                }
                else
                {
                    MsgTextBlock.Text = "读取转数失败";
                }
                RotateMethodComboBox.SelectedIndex = -1;
                if (int.TryParse(reg15, out t) && t > -1)
                {
                    RotateMethodComboBox.SelectedIndex = t;
                }
                else
                {
                    MsgTextBlock.Text = "读取旋转方式失败";
                }
                SamplingTimeTextBox.Text = "";
                if (int.TryParse(reg17, out t))
                {
                    // Integer division by 10. A stored 55 shows as "5", and SamplingTimeBtn_Click
                    // multiplies by 10 again on write.
                    SamplingTimeTextBox.Text = (t / 10).ToString();
                }
                else
                {
                    MsgTextBlock.Text = "读取采样时间失败";
                }
                CanAddrTextBox.Text = "";
                if (int.TryParse(reg1a, out t))
                {
                    // Shown as hex with a 0x prefix, so 26 displays as "0x1A". Convert.ToByte with
                    // base 16 accepts that prefix when the address is written back.
                    CanAddrTextBox.Text = "0x" + t.ToString("X2");
                }
                else
                {
                    MsgTextBlock.Text = "读取CAN地址失败";
                }
                // Writes are re-enabled only after every control has been set.
                setEditState = ConfiguratorState.Setting;
                DataProcessorContext.AutoReadPause = false;
            });
        }

        private void ReadParameterBtn_Click(object sender, RoutedEventArgs e)
        {
            ReadParameter();
        }

        private void SaveParameterBtn_Click(object sender, RoutedEventArgs e)
        {
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0, (short)0, "保存");
        }

        private void ResetBtn_Click(object sender, RoutedEventArgs e)
        {
            // The reset is sent to the current address before DeviceModel's address and baud are
            // changed. The pauses give the device time before the next step. The parameters are
            // read again afterwards, so the controls show the values after the reset.
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0, (short)1, "恢复设置");
            System.Threading.Thread.Sleep(100);
            DeviceModel.SetAddr("80");
            DeviceModel.SetSerialPortBaud(230400);
            System.Threading.Thread.Sleep(100);
            SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            DeviceModel.ReOpen();
            ReadParameterBtn_Click(null, null);
        }

        private void RestartBtn_Click(object sender, RoutedEventArgs e)
        {
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0, (short)0xff, "重启");
        }

        private void BackContentComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Adds 1 back to reverse the minus 1 applied when reading register 0x02.
            int index = BackContentComboBox.SelectedIndex + 1;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x02, (byte)index, "设置回传内容");
        }

        private void BackRateComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = BackRateComboBox.SelectedIndex;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x03, (byte)index, "设置回传速率");
        }

        private void CanBaudComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This check is needed even though SendWrite also checks the state, because ReOpen
            // below would otherwise run when a read sets the selection.
            if (setEditState != ConfiguratorState.Setting)
            {
                return;
            }
            int index = CanBaudComboBox.SelectedIndex;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x04, (byte)index, "设置CAN波特率");
            // Writes register 0 with value 0, the same write the save button sends. A null message
            // leaves the status text unchanged. The connection is then reopened.
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0, (short)0, null);
            DeviceModel.ReOpen();
        }

        private void CanAddrBtn_Click(object sender, RoutedEventArgs e)
        {
            string hex = CanAddrTextBox.Text;
            byte addr;
            try
            {
                // Hex text that is not valid or is above 0xff throws, and the user is shown the
                // allowed range.
                addr = Convert.ToByte(hex, 16);
            }
            catch
            {
                MessageBox.Show("范围为 0x00 - 0xff");
                return;
            }
            // The new address is written to the old ID. DeviceModel's address is then updated, so
            // the follow-up register 0 write uses whatever ADDR it reports now.
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), (byte)0x1A, addr, "设置CAN地址");
            System.Threading.Thread.Sleep(100);
            // Passed as a decimal string, so an address of 0x1A becomes "26".
            DeviceModel.SetAddr(addr + "");
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0, (short)0, null);
            SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
        }

        private void ModeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = ModeComboBox.SelectedIndex;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x10, (byte)index, "设置模式");
        }


        private void SamplingTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            string val = SamplingTimeTextBox.Text;
            int value;
            try
            {
                value = int.Parse(val);
                if (value < 1)
                {
                    MessageBox.Show("不能小于1");
                    return;
                }
            }
            catch
            {
                MessageBox.Show("请输入数字");
                return;
            }
            // The device stores tenths, so an input of 5 is sent as 50.
            value = value * 10;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x17, (short)value, "设置采样时间");
        }

        private void AngleBtn_Click(object sender, RoutedEventArgs e)
        {
            string val = AngleTextBox.Text;
            short angle;
            try
            {
                double value = double.Parse(val);
                if (value < 0 || value > 360)
                {
                    MessageBox.Show("范围是 0 - 360");
                    return;
                }
                // Reverses the read conversion. For example, 90 degrees becomes 90 / 360 × 32768 =
                // 8192 counts.
                angle = (short)(value / 360 * 32768);
            }
            catch
            {
                MessageBox.Show("请输入数字");
                return;
            }
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x11, angle, "设置采样时间");
        }

        private void TrunsNumberBtn_Click(object sender, RoutedEventArgs e)
        {
            string val = TrunsNumberTextBox.Text;
            short number;
            try
            {
                // Values outside the short range throw OverflowException and are reported with the
                // same "enter a number" message.
                number = short.Parse(val);
            }
            catch
            {
                MessageBox.Show("请输入数字");
                return;
            }
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x12, number, "设置转数时间");
        }

        private void RotateMethodComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = RotateMethodComboBox.SelectedIndex;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x15, (byte)index, "设置旋转方式");
        }

        #region 数据发送

        private void SendRead(int id, byte reg, string msg = "读取参数")
        {
            if (protocol == 0)
            {
                // Raw read frame: the third byte is fixed and the fourth byte is the register.
                // With Modbus, one register is read at the device ID.
                byte[] command = { 0xff, 0xaa, 0x27, reg, 0x00 };
                DeviceModel.SendProtocolData(command, -1);
            }
            else
            {
                byte[] command = Modbus16Utils.GetRead((byte)id, reg, 3);
                DeviceModel.SendProtocolData(command, -1);
            }
        }

        private void SendWrite(int id, byte reg, short value, string msg = null)
        {
            // Every write made while a read is filling the controls, or before the first read
            // finishes, is dropped here without sending anything.
            if (setEditState != ConfiguratorState.Setting)
            {
                return;
            }
            try
            {
                List<byte[]> commands = new List<byte[]>();
                if (protocol == 0)
                {
                    commands.Add(new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xb5 });
                    // The value is sent low byte first. For example, 0x0102 becomes the bytes
                    // 0x02, 0x01.
                    commands.Add(new byte[] { 0xff, 0xaa, reg, (byte)value, (byte)(value >> 8) });
                    // Every write is sent as the same three frames in this order: a fixed first
                    // frame, the register value, and a trailing write of 0 to register 0.
                    commands.Add(new byte[] { 0xff, 0xaa, 0x00, 0x00, 0x00 });
                }
                else
                {
                    commands.Add(Modbus16Utils.GetWrite((byte)id, 0x69, 0xb588));
                    commands.Add(Modbus16Utils.GetWrite((byte)id, reg, value));
                    commands.Add(Modbus16Utils.GetWrite((byte)id, 0x00, 0));
                }
                for (int i = 0; i < commands.Count; i++)
                {
                    DeviceModel.SendProtocolData(commands[i], -1);
                }
                if (StringUtils.isNotBlank(msg))
                {
                    MsgTextBlock.Text = msg + "成功";
                }
            }
            catch (Exception ee)
            {
                // Any exception while sending is shown in a message box. When a message is given,
                // the status text reports failure instead of success.
                MessageBox.Show(ee.Message);
                if (StringUtils.isNotBlank(msg))
                {
                    MsgTextBlock.Text = msg + "失败";
                }
            }
        }

        #endregion
    }
}
