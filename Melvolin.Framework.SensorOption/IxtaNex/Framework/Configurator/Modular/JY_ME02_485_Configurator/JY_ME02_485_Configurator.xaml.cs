/*
 * Provides a WPF panel that reads and writes the settings of a sensor over a serial link.
 * ReadParameterTh sends a read for each register, takes the values back from DeviceModel's data
 * store and fills the controls on the UI thread. Button clicks and selection changes turn control
 * values into register writes through SendWrite. SendWrite sends a fixed three-frame sequence, and
 * only while setEditState is OK. The device address and serial baud kept in DeviceModel are
 * updated after writes that change them on the device.
 */
using Melvolin.Framework.Configurator.Modular.General_Configurator.Controls;
using Melvolin.Framework.Control.Modular.Configurator.Controls;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace IxtaNex.Framework.Configurator.Modular.JY_ME02_485_Configurator
{
    /// <summary>
    /// JY_ME02_485_Configurator.xaml 的交互逻辑
    /// </summary>
    public partial class JY_ME02_485_Configurator : WpfConfigurator
    {
        /// <summary>
        /// SendWrite and the baud handler act only when this is OK. ReadParameterTh sets it to Edit
        /// while it fills the controls, so the SelectionChanged handlers fired by those assignments
        /// send nothing.
        /// </summary>
        private ConfiguratorState setEditState;
        /// <summary>
        /// A value of 0 selects five-byte frames starting 0xFF 0xAA. Any other value selects frames
        /// built by Modbus16Utils. It starts at 1, so the Modbus branch is used unless it is
        /// changed.
        /// </summary>
        int protocol = 1;

        /// <summary>
        /// 构造函数
        /// </summary>
        public JY_ME02_485_Configurator()
        {
            InitializeComponent();

        }

        public override void Ready()
        {

        }
        public override void OnCloseing()
        {
        }

        /// <summary>
        /// 读取参数
        /// </summary>
        public override void ReadParameterTh()
        {
            // Automatic reading is paused for the whole read, and resumed after the controls are
            // filled.
            DataProcessorContext.AutoReadPause = true;
            setEditState = ConfiguratorState.Edit;
            // One read is sent per register, each addressed to the station id parsed from the
            // device's ADDR data.
            byte[] regs = { 0x02, 0x03, 0x04, 0x10, 0x11, 0x12, 0x15, 0x17, 0x1A };
            foreach (byte item in regs)
            {
                // 发送读取指令
                SendRead(int.Parse(DeviceModel.GetDeviceData("ADDR")), item);
            }

            // Values are looked up under the two-digit uppercase hex name of each register,
            // matching the list above.
            string reg02 = DeviceModel.GetDeviceData("02");
            string reg03 = DeviceModel.GetDeviceData("03");
            string reg04 = DeviceModel.GetDeviceData("04");
            string reg10 = DeviceModel.GetDeviceData("10");
            string reg11 = DeviceModel.GetDeviceData("11");
            string reg12 = DeviceModel.GetDeviceData("12");
            string reg15 = DeviceModel.GetDeviceData("15");
            string reg17 = DeviceModel.GetDeviceData("17");
            string reg1A = DeviceModel.GetDeviceData("1A");
            // Controls are touched only inside Dispatcher.Invoke, so this method can run off the
            // UI thread. MsgTextBlock keeps only the last failure, because each failed branch
            // overwrites it.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                //设置数据
                BackContentComboBox.SelectedIndex = -1;
                // Each combo box is first cleared to -1, so a failed read leaves it blank.
                // Register 0x02 is stored 1-based, so 3 selects index 2, and 0 or less counts as a
                // failure.
                if (int.TryParse(reg02, out int backContent) && backContent - 1 > -1)
                {
                    BackContentComboBox.SelectedIndex = backContent - 1;
                }
                else
                {
                    MsgTextBlock.Text = "读取回传内容失败";
                }

                BackRateComboBox.SelectedIndex = -1;
                if (int.TryParse(reg03, out int backRate) && backRate > -1)
                {
                    BackRateComboBox.SelectedIndex = backRate;
                }
                else
                {
                    MsgTextBlock.Text = "读取回传速率失败";
                }
                UartBaudComboBox.SelectedIndex = -1;
                if (int.TryParse(reg04, out int uartBaud) && uartBaud > -1)
                {
                    UartBaudComboBox.SelectedIndex = uartBaud;
                }
                else
                {
                    MsgTextBlock.Text = "读取CAN波特率失败";
                }
                ModeComboBox.SelectedIndex = -1;
                if (int.TryParse(reg10, out int mode) && mode > -1)
                {
                    ModeComboBox.SelectedIndex = mode;
                }
                else
                {
                    MsgTextBlock.Text = "读取模式失败";
                }
                AngleTextBox.Text = "";
                if (int.TryParse(reg11, out int angle))
                {
                    // The raw angle counts 32768 per full turn, so 8192 shows as 90.000.
                    AngleTextBox.Text = (angle * 360 / 32768d).ToString("f3");
                }
                else
                {
                    MsgTextBlock.Text = "读取角度失败";
                }
                TrunsNumberTextBox.Text = "";
                if (int.TryParse(reg12, out int turns))
                {
                    TrunsNumberTextBox.Text = turns + "";
                }
                else
                {
                    MsgTextBlock.Text = "读取转数失败";
                }
                RotateMethodComboBox.SelectedIndex = -1;
                if (int.TryParse(reg15, out int rotateMethod) && rotateMethod > -1)
                {
                    RotateMethodComboBox.SelectedIndex = rotateMethod;
                }
                else
                {
                    MsgTextBlock.Text = "读取旋转方式失败";
                }
                SamplingTimeTextBox.Text = "";
                if (int.TryParse(reg17, out int samplingTime))
                {
                    // The register holds tenths, and integer division drops the remainder, so 55
                    // shows as 5.
                    SamplingTimeTextBox.Text = (samplingTime / 10) + "";
                }
                else
                {
                    MsgTextBlock.Text = "读取采样时间失败";
                }
                AddrTextBox.Text = "";
                if (int.TryParse(reg1A, out int addr))
                {
                    // Shown as two hex digits with a 0x prefix, so 26 becomes "0x1A".
                    // AddrTextBox_Click parses this form back.
                    AddrTextBox.Text = "0x" + addr.ToString("X2");
                }
                else
                {
                    MsgTextBlock.Text = "读取CAN地址失败";
                }
            }));
            // Dispatcher.Invoke is synchronous, so writes are re-enabled only after every control
            // has been set.
            setEditState = ConfiguratorState.OK;
            DataProcessorContext.AutoReadPause = false;
        }

        private void ReadParameterBtn_Click(object sender, RoutedEventArgs e)
        {
            ReadParameter();

        }
        /// <summary>
        /// 储存参数
        /// </summary>
        private void SaveParameterBtn_Click(object sender, RoutedEventArgs e)
        {
            // Writes 0 to register 0x00. The same frame also ends every SendWrite sequence.
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x00, (byte)0x0000, "保存");
        }

        /// <summary>
        /// 重置设置
        /// </summary>
        private void ResetBtn_Click(object sender, RoutedEventArgs e)
        {
            // Writes 1 to register 0x00. The host side is then moved to address "80" and 9600 baud
            // before the name broadcast and reread, with short sleeps between the steps.
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x00, (byte)0x0001, "恢复设置");
            Thread.Sleep(100);
            DeviceModel.SetAddr("80");
            DeviceModel.SetSerialPortBaud(9600);
            Thread.Sleep(100);
            // 广播一下设备名称
            SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            // Rereads so the controls show the values after the reset.
            ReadParameterBtn_Click(null, null);
        }

        /// <summary>
        /// 重启
        /// </summary>
        private void RestartBtn_Click(object sender, RoutedEventArgs e)
        {
            // The value is sent as 255.
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x00, (byte)0x00FF, "重启");
        }

        /// <summary>
        /// 设置回传内容
        /// </summary>
        private void BackContentComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Adds 1 to mirror the 1-based value subtracted on read.
            int index = BackContentComboBox.SelectedIndex + 1;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x02, (byte)index, "设置回传内容");
        }

        /// <summary>
        /// 设置回传速率
        /// </summary>
        private void BackRateComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = BackRateComboBox.SelectedIndex;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x03, (byte)index, "设置回传速率");
        }

        /// <summary>
        /// 波特率设置
        /// </summary>
        private void UartBaudComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This guard also keeps a read from changing the host port baud; SendWrite alone would
            // only skip the frames.
            if (setEditState != ConfiguratorState.OK)
                return;
            int index = UartBaudComboBox.SelectedIndex;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x04, (byte)index, "设置波特率");

            // The host port follows only when the item text is a number, for example "9600". The
            // register gets the item index, not the rate.
            if (UartBaudComboBox.SelectedItem is ComboBoxItem item && int.TryParse(item.Content as string, out int baud))
            {
                DeviceModel.SetSerialPortBaud(baud);
            }
            // This write with value 0 to register 0x00 is sent after the host port has switched,
            // and it shows no message.
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x00, (byte)0x0000, null);
        }

        /// <summary>
        /// CAN地址设置
        /// </summary>
        private void AddrTextBox_Click(object sender, RoutedEventArgs e)
        {
            string content = AddrTextBox.Text;
            byte addr = 0;
            try
            {
                // Base-16 parsing accepts an optional 0x prefix, so "0x1A" and "1A" both give 26.
                // Values above 0xFF and non-hex text throw and land in the catch.
                addr = Convert.ToByte(content, 16);
            }
            catch
            {
                MessageBox.Show("范围为 0x00 - 0xff");
                return;
            }
            // The new address is written to the device still at the old address. DeviceModel then
            // gets it as a decimal string, so 0x1A is stored as "26".
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x1A, addr, "设置CAN地址");
            DeviceModel.SetAddr(addr.ToString());
            // The station id is read from ADDR again, so this write goes out after SetAddr has
            // been called.
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x00, (byte)0x0000, null);
            // 广播一下设备名称
             SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
        }

        /// <summary>
        /// 模式设置
        /// </summary>
        private void ModeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = ModeComboBox.SelectedIndex;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x10, (byte)index, "设置模式");
        }

        /// <summary>
        /// 采样时间设置
        /// </summary>
        private void SamplingTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            string content = SamplingTimeTextBox.Text;
            try
            {
                int samplingTime = int.Parse(content);
                // Values below 1 are refused. Non-numeric or out-of-range text makes int.Parse
                // throw and shows the number prompt.
                if (samplingTime < 1)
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

            int samplingTime1 = int.Parse(content);

            // The entry is in units of ten register counts, so 5 is written as 50; ReadParameterTh
            // divides by 10 again.
            samplingTime1 *= 10;

            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x17, (short)samplingTime1, "设置采样时间");
        }
        /// <summary>
        /// 角度设置
        /// </summary>
        private void AngleBtn_Click(object sender, RoutedEventArgs e)
        {
            string content = AngleTextBox.Text;
            double angle = 0;
            short angleShort = 0;
            try
            {
                angle = double.Parse(content);
                if (angle < 0 || angle > 360)
                {
                    MessageBox.Show("范围是 0 - 360");
                    return;
                }
                // The degrees go to the same 32768-per-turn scale used on read, so 90 becomes
                // 8192, and fractions are truncated by the cast.
                angleShort = (short)(angle / 360 * 32768);
            }
            catch
            {
                MessageBox.Show("请输入数字");
                return;
            }

            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x11, angleShort, "设置采样时间");
        }

        /// <summary>
        /// 转数设置
        /// </summary>
        private void TrunsNumberBtn_Click(object sender, RoutedEventArgs e)
        {
            string content = TrunsNumberTextBox.Text;
            short number;
            try
            {
                // short.Parse limits the input to -32768 to 32767. Text outside that range or not
                // numeric throws and shows the number prompt.
                number = short.Parse(content);
            }
            catch
            {
                MessageBox.Show("请输入数字");
                return;
            }
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x12, number, "设置转数时间");
        }

        /// <summary>
        /// 旋转方式设置
        /// </summary>
        private void RotateMethodComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = RotateMethodComboBox.SelectedIndex;
            SendWrite(int.Parse(DeviceModel.GetDeviceData("ADDR")), 0x15, (byte)index, "设置旋转方式");
        }

        /// <summary>
        /// Sends a single read request and does not wait for a reply. Replies are taken from
        /// DeviceModel's data store by ReadParameterTh.
        /// </summary>
        private void SendRead(int id, byte reg, string msg = "读取参数")
        {
            if (protocol == 0)
            {
                // The register number goes in the fourth byte after the 0xFF 0xAA header and
                // command byte 0x27.
                byte[] command = { 0xff, 0xaa, 0x27, reg, 0x00 };
                DeviceModel.SendProtocolData(command);
                return;
            }
            // The third argument to Modbus16Utils.GetRead is passed as the constant 3.
            byte[] bytes = Modbus16Utils.GetRead((byte)id, reg, 3);

            DeviceModel.SendProtocolData(bytes);
        }
        /// <summary>
        /// Sends every register write as three frames, in order: a fixed value 0xB588 to register
        /// 0x69, the requested value to reg, then 0 to register 0x00.
        /// </summary>
        private void SendWrite(int id, byte reg, short value, string msg = null)
        {
            // During ReadParameterTh this returns at once, so no frames are sent and no message is
            // shown.
            if (setEditState != ConfiguratorState.OK)
                return;
            try
            {
                List<byte[]> datas = new List<byte[]>();
                if (protocol == 0)
                {
                    // In the five-byte form the value goes low byte first, so 0xB588 is sent as
                    // 0x88 then 0xB5.
                    datas.Add(new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xb5 });
                    datas.Add(new byte[] { 0xff, 0xaa, reg, (byte)value, (byte)(value >> 8) });
                    datas.Add(new byte[] { 0xff, 0xaa, 0x00, 0x00, 0x00 });
                }
                else
                {
                    datas.Add(Modbus16Utils.GetWrite((byte)id, 0x0069, 0xB588));
                    datas.Add(Modbus16Utils.GetWrite((byte)id, reg, value));
                    datas.Add(Modbus16Utils.GetWrite((byte)id, 0x0000, 0x0000));
                }
                // The frames are sent in list order, one after another.
                for (int i = 0; i < datas.Count; i++)
                {
                    DeviceModel.SendProtocolData(datas[i]);
                }
                // A null or blank msg keeps the follow-up writes silent; otherwise the status line
                // gets msg plus a success suffix.
                if (StringUtils.isNotBlank(msg))
                    MsgTextBlock.Text = msg + "成功";
            }
            catch (Exception ex)
            {
                // An exception from any frame stops the rest of the sequence and shows its
                // message. The status line then gets a failure suffix when msg is set.
                MessageBox.Show(ex.Message);
                if (StringUtils.isNotBlank(msg))
                    MsgTextBlock.Text = msg + "失败";
            }

        }
    }
}
