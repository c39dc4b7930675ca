/*
 * A WinForms panel that reads and writes an HWT3100's settings as text AT commands ending in CR
 * LF, sent through DeviceModel. A read sends five "=?" queries while automatic reading is paused
 * and bStatu is 1. The replies come back through DeviceModel.OnKeyUpdate, and UpdateReg applies
 * them to the combo boxes and address box on the UI thread. Most combo box changes and button
 * clicks build one command for WriteATto, wait 100 ms and then show a status line. While bStatu is
 * 1 writes are dropped, so selections that UpdateReg makes during a read are not sent back to the
 * device. Ready hooks the key event and adds the mode and filter items; OnCloseing removes the
 * hook.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;

namespace Melvolin.IxtaNex.Modular.HWT3100.Controls
{
    public partial class HWT3100_TTLConfigurator : WinformConfigurator
    {
        /// <summary>
        /// Read flag: set to 1 for the whole of ReadParameterTh and 0 otherwise. WriteATto and the
        /// work mode handler return early while it is 1.
        /// </summary>
        private byte bStatu = 0;

        private Lang SingleBackTips = new Lang{ ZHCN = "单次回传",EN="A single back" };
        private Lang CloseFilterTips = new Lang{ ZHCN = "关闭滤波", EN = "Close the filter" };
        private Lang offlineTips = new Lang{ ZHCN = "离线", EN = "offline" };
        private Lang ReadCompleteTips = new Lang{ ZHCN = "读取配置完成......", EN = "Read the configuration is complete......" };
        private Lang onlineTips = new Lang{ ZHCN = "在线", EN = "online" };
        private Lang singleBackTips = new Lang{ ZHCN = "单次回传", EN = "A single back" };
        private Lang SetFilterSuccessTips = new Lang{ ZHCN = "设置滤波值成功...", EN = "Set the filter value success..." };
        private Lang SetBaudRateSuccessTips = new Lang{ ZHCN = "设置波特率成功...", EN = "Set the baud rate success..." };
        private Lang SetBackRateSuccessTips = new Lang{ ZHCN = "设置回传速率成功...", EN = "Set back rate success..." };
        private Lang SetBackRateFailureTips = new Lang{ ZHCN = "设置回传速率失败...", EN = "Set of return rate of failure..." };
        private Lang SetDeviceIdSuccessTips = new Lang{ ZHCN = "设置设备ID地址成功...", EN = "Set the device ID address success..." };
        private Lang PleaseHexTips = new Lang{ ZHCN = "请输入十六进制的格式", EN = "Please enter the hex format" };
        private Lang SetClearTips = new Lang{ ZHCN = "设置清除磁场零偏成功...", EN = "Set clear zero magnetic field partial success..." };
        private Lang SetMagneticTips = new Lang{ ZHCN = "设置传感器进入磁场校准状态...", EN = "Set into the magnetic field sensor calibration status..." };
        private Lang SetEndMagneticTips = new Lang{ ZHCN = "设置传感器结束磁场校准状态...", EN = "Set end magnetic field sensor calibration status..." };
        private Lang FunctionClickTips = new Lang{ ZHCN = "功能提示：点击配置会清除传感器内部的磁场零偏值，建议校准前使用此功能", EN = "Function tip: click on the configuration will remove internal magnetic field sensor zero bias, suggest to use this feature before the calibration" };
        private Lang FunctionStartTips = new Lang{ ZHCN = "功能提示：点击开始校准后传感器会进入磁场校准状态，请让传感器围着水平方向转2-3圈，转圈结束请点击结束校准", EN = "Function tip: click start after calibration will enter the magnetic field sensor calibration status, please let sensors around horizontal 2-3 circle, circle end please click on the end of the calibration" };
        private Lang FunctionEndTips = new Lang{ ZHCN = "功能提示：点击结束校准后传感器将会退出磁场校准状态", EN = "After function tip: click on the end of the calibration sensor will exit the field calibration status" };
        private Lang NormalModeTips = new Lang { ZHCN = "正常模式",  EN = "Normal mode" };
        private Lang ModbusModeTips = new Lang { ZHCN = "Modbus模式", EN = "Modbus mode" };
        private Lang SetTips = new Lang { ZHCN = "设置", EN = "Set up the" };
        private Lang SuccessTips = new Lang { ZHCN = "成功...", EN = "Success..." };


        #region 初始化相关
        public HWT3100_TTLConfigurator()
        {
            InitializeComponent();
        }

        #endregion

        #region 初始化相关
        /// <summary>
        /// Must run before the panel is used: it hooks the reply event and appends the list items
        /// whose indexes the handlers depend on.
        /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it keeps one subscription if Ready is called more
            // than once, so each reply is not applied twice.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            // Index 0 is normal mode and index 1 is Modbus mode. The handler sends the selected
            // index as the AT+MODE value, and UpdateReg selects a mode by the index it reads back.
            this.cmbWorkMode.Items.Add(NormalModeTips.ToString());
            this.cmbWorkMode.Items.Add(ModbusModeTips.ToString());
            // The designer fills FilteredValue with four items (indexes 0 to 3), so this appended
            // item is index 4. Both FilteredValue_SelectedIndexChanged and UpdateReg treat index 4
            // as filter off.
            this.FilteredValue.Items.Add(CloseFilterTips.ToString());
        }

        public override void OnCloseing()
        {
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            // Clears the pause here as well, so automatic reading starts again even if the panel
            // closes in the middle of a read.
            DataProcessorContext.AutoReadPause = false;
        }
        #endregion

        #region 读取配置
        /// <summary>
        /// 读取配置
        /// </summary>
        public override void ReadParameterTh()
        {
            bStatu = 1;
            // Auto reading is paused so its traffic does not mix with the query replies. Setting
            // bStatu first stops the SelectedIndexChanged events raised by UpdateReg from writing
            // values back.
            DataProcessorContext.AutoReadPause = true;
            // Shows the panel as offline (red) and disables it until the queries are out. A MODE
            // reply turns the indicator green again.
            Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                this.lbConnectStatus.Text = offlineTips.ToString();
                this.pictureBox1.BackColor = Color.Red;
                Enabled = false;
            }), 1);
            // One query per setting. Each reply arrives as a key and value through OnKeyUpdate,
            // and the keys match the command names: UART, PRATE, FILT, MODE and ID.
            DeviceModel.SendProtocolData(System.Text.Encoding.Default.GetBytes("AT+UART=?\r\n"), 150);
            DeviceModel.SendProtocolData(System.Text.Encoding.Default.GetBytes("AT+PRATE=?\r\n"), 150);
            DeviceModel.SendProtocolData(System.Text.Encoding.Default.GetBytes("AT+FILT=?\r\n"), 150);
            DeviceModel.SendProtocolData(System.Text.Encoding.Default.GetBytes("AT+MODE=?\r\n"), 150);
            DeviceModel.SendProtocolData(System.Text.Encoding.Default.GetBytes("AT+ID=?\r\n"), 150);
            // The controls are enabled again right after the queries are sent, before the 2500 ms
            // wait that lets the replies arrive.
            Invoke(new Action<int>((input) =>
            {
                Enabled = true;
            }), 1);
            // Leaves time for late replies to be applied while bStatu is still 1. Afterwards the
            // status is reported, the flag is cleared and auto reading resumes.
            Thread.Sleep(2500);
            ChangeStatuWithTranslate(ReadCompleteTips.ToString());
            bStatu = 0;
            DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// The event can fire off the UI thread, so the update is marshalled with Invoke. The int
        /// argument 1 is not used by the lambda.
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            Invoke((Action<int>)((input =>
             {
                 UpdateReg(key, value);
             })), 1);
        }

        /// <summary>
        /// Maps one reply onto the control for that setting. Keys that are not listed are ignored.
        /// </summary>
        private void UpdateReg(string key, string value)
        {
            switch (key)
            {
                case "MODE":
                    // The mode reply is a list index (0 normal, 1 Modbus). It is the only reply
                    // that marks the device online and turns the indicator green.
                    if (value != "" && int.Parse(value) > -1)
                    {
                        this.cmbWorkMode.SelectedIndex = int.Parse(value);
                        this.lbConnectStatus.Text = onlineTips.ToString();
                        this.pictureBox1.BackColor = Color.Lime;
                    }
                    break;
                case "UART":
                    // The baud reply is an index into cmbBaud's three items, the same index that
                    // cmbBaud_SelectedIndexChanged writes.
                    if (value != "" && int.Parse(value) > -1)
                    {
                        this.cmbBaud.SelectedIndex = int.Parse(value);
                    }
                    break;
                case "ID":
                    if (value != "")
                    {
                        // A zero address is written as "0x00" directly. Other values take the
                        // decimal-to-hex path below.
                        if (int.Parse(value) == 0)
                        {
                            this.tbAddr.Text = "0x00";
                        }
                        else
                        {
                            try
                            {
                                // The reply is read in decimal and shown in hex after "0x". For
                                // example, "26" shows as "0x1A". A parse failure
                                // leaves the old text as it is.
                                value = Convert.ToByte(value, 10).ToString("X2");
                                this.tbAddr.Text = "0x" + value;
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    break;
                case "PRATE":
                    // Rates from 1 to 999 are shown with a unit, for example "50" becomes "50Hz".
                    // Anything else, such as 0, is shown as the single-return text.
                    if (int.Parse(value) > 0 && int.Parse(value) < 1000)
                    {
                        this.cmbRate.Text = value + "Hz";
                    }
                    else
                    {
                        this.cmbRate.Text = SingleBackTips.ToString();
                    }
                    break;
                case "FILT":
                    // Filter values from 1 to 999 are shown as typed text. Any other value, such
                    // as 0, selects index 4, the filter-off item added in Ready.
                    if (int.Parse(value) > 0 && int.Parse(value) < 1000)
                    {
                        this.FilteredValue.Text = value;
                    }
                    else
                    {
                        this.FilteredValue.SelectedIndex = 4;
                    }
                    break;
            }
        }


        #endregion

        #region 事件
        /// <summary>
        /// Starts a read of the configuration.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ReadParameter(); //读取配置
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 状态回显
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Puts msg on the status bar as given, through Invoke, so callers can use it from any
            // thread.
            Invoke((Action<int>)((input) =>
            {
                this.statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// 写数据
        /// </summary>
        /// <param name="msg"></param>
        private void WriteATto(string msg)
        {
            // Drops every write while a read is running. Callers still go on to sleep and show
            // their success message.
            if (bStatu == 1)
            {
                return;
            }
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }
            // Adds CR LF, so "AT+CALI=1" is sent as "AT+CALI=1\r\n".
            DeviceModel.SendProtocolData(System.Text.Encoding.Default.GetBytes(msg + "\r\n"), -1);
        }

        /// <summary>
        /// 一阶滤波
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilteredValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 4 sends 0, the value UpdateReg reads back as filter off.
            if (this.FilteredValue.SelectedIndex == 4)           //关闭滤波
            {
                WriteATto("AT+FILT=0");
            }
            else
            {
                // Other items send their text as an integer. For example, an item reading "5"
                // sends "AT+FILT=5".
                WriteATto("AT+FILT=" + int.Parse(FilteredValue.Text).ToString());
            }
            // Pauses 100 ms after the command. The success message does not depend on any reply.
            Thread.Sleep(100);
            ChangeStatuWithTranslate(SetFilterSuccessTips.ToString());
        }


        /// <summary>
        /// 工作模式设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbWorkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bStatu == 1)
            {
                return;
            }
            // Sends the list index, so choosing Modbus sends "AT+MODE=1".
            WriteATto("AT+MODE=" + cmbWorkMode.SelectedIndex.ToString());
            Thread.Sleep(100);
            // An open device is closed and opened again after the mode change. A closed device is
            // left closed.
            if (DeviceModel.IsOpen)
            {
                DeviceModel.CloseDevice();
                DeviceModel.OpenDevice();
            }
            ChangeStatuWithTranslate(SetTips.ToString() + this.cmbWorkMode.Text + SuccessTips.ToString());

        }

        /// <summary>
        /// 波特率设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The command goes out first at the current rate. The host port is only switched after
            // the 100 ms pause, because a write after the switch would be sent at the new rate.
            WriteATto("AT+UART=" + cmbBaud.SelectedIndex.ToString());
            Thread.Sleep(100);
            // The selected item's text must be a plain integer baud rate, because it is parsed and
            // used as the new serial port rate.
            DeviceModel.SetSerialPortBaud(int.Parse(this.cmbBaud.Text));
            // Sends a naming broadcast with the device name after the baud change; the same call
            // follows an address change.
            SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            ChangeStatuWithTranslate(SetBaudRateSuccessTips.ToString());
        }


        /// <summary>
        /// 回传速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 4 is the last of the five designer items and is sent as rate 0 (single
            // return).
            if (this.cmbRate.SelectedIndex == 4)
            {
                WriteATto("AT+PRATE=0");          //单次数据返回
                Thread.Sleep(100);
                ChangeStatuWithTranslate(SetBackRateSuccessTips.ToString());
            }
            else
            {
                // Removes the last two characters, the "Hz" unit. For example "10Hz" becomes "10"
                // and is sent as "AT+PRATE=10".
                string szBackRate = cmbRate.Text.Substring(0, cmbRate.Text.Length - 2);      //获取输入的回传速率
                WriteATto("AT+PRATE=" + szBackRate);
                Thread.Sleep(100);
                ChangeStatuWithTranslate(SetBackRateSuccessTips.ToString());
            }
        }



        /// <summary>
        /// 设备ID地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the box as hex and sends it in decimal. For example "0x1A" or "1A" gives
                // byte 26 and "AT+ID=26". A value above FF or any text that is not hex throws.
                string addr = Convert.ToByte(tbAddr.Text, 16).ToString();
                WriteATto("AT+ID=" + addr);
                Thread.Sleep(100);
                // The host side takes the same decimal address, sends the naming broadcast, and
                // reopens an open device.
                DeviceModel.SetAddr(addr);
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                if (DeviceModel.IsOpen)
                {
                    DeviceModel.CloseDevice();
                    DeviceModel.OpenDevice();
                }
                ChangeStatuWithTranslate(SetDeviceIdSuccessTips.ToString());
            }
            catch
            {
                // Any exception in the block, not only a parse error, ends up at this hex-format
                // message.
                MessageBox.Show(PleaseHexTips.ToString());
            }
        }

        /// <summary>
        /// 清除零偏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            // AT+CALI=2 clears the magnetic zero offset. The tips suggest doing this before
            // calibration, then CALI=1 to start, turning the sensor 2 to 3 times horizontally, and
            // CALI=0 to finish.
            WriteATto("AT+CALI=2");
            Thread.Sleep(100);
            ChangeStatuWithTranslate(SetClearTips.ToString());
        }

        /// <summary>
        /// 开始校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartButton_Click(object sender, EventArgs e)
        {
            // Puts the sensor into magnetic calibration. It stays there until FinishButton sends
            // AT+CALI=0.
            WriteATto("AT+CALI=1");
            Thread.Sleep(100);
            ChangeStatuWithTranslate(SetMagneticTips.ToString());
        }

        /// <summary>
        /// 结束校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FinishButton_Click(object sender, EventArgs e)
        {
            // Takes the sensor out of magnetic calibration.
            WriteATto("AT+CALI=0");
            Thread.Sleep(100);
            ChangeStatuWithTranslate(SetEndMagneticTips.ToString());
        }

        /// <summary>
        /// 配置功能提示
        /// </summary>
        private void ClearButton_MouseMove(object sender, MouseEventArgs e)
        {
            // Hovering over each calibration button shows its tip in FunctionTips; the other two
            // handlers below do the same for their buttons.
            Invoke((Action<int>)((input) =>
            {
                FunctionTips.Text = FunctionClickTips.ToString();
            }), 1);
        }

        /// <summary>
        /// 开始校准功能提示
        /// </summary>
        private void StartButton_MouseMove(object sender, MouseEventArgs e)
        {
            Invoke((Action<int>)((input) =>
            {
                FunctionTips.Text = FunctionStartTips.ToString();
            }), 1);
        }

        /// <summary>
        /// 结束校准功能提示
        /// </summary>
        private void FinishButton_MouseMove(object sender, MouseEventArgs e)
        {
            Invoke((Action<int>)((input) =>
            {
                FunctionTips.Text = FunctionEndTips.ToString();
            }), 1);
        }

        #endregion



    }
}
