/*
 * Provides a configuration panel for a sensor that speaks a text AT command set over a serial
 * link. ReadParameterTh pauses the shared auto-read, sends four "=?" queries, and the device's
 * replies come back through the DeviceModel OnKeyUpdate event, which UpdateReg turns into combo
 * box, address and online-status updates on the UI thread. The user's edits go the other way,
 * through WriteATto, as "AT+KEY=value" lines. The bStatu flag ties the two paths together, so that
 * the selections UpdateReg makes while a read is running are not written straight back to the
 * device.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Control.Modular;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.IxtaNex.Modular.HWT3100.Controls
{
    public partial class HWT3100_485Configurator : Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls.WinformConfigurator
    {
        /// <summary>
        /// Set to 0x01 while ReadParameterTh runs and back to 0x00 when it ends. While it is 0x01,
        /// WriteATto drops every command.
        /// </summary>
        byte bStatu = 0x00;
        Lang SingleBackTips = new Lang { ZHCN = "单次回传", EN = "A single back" };
        Lang CloseFilterTips = new Lang { ZHCN = "关闭滤波", EN = "Close the filter" };
        Lang offlineTips = new Lang { ZHCN = "离线", EN = "offline" };
        Lang ReadCompleteTips = new Lang { ZHCN = "读取配置完成......", EN = "Read the configuration is complete......" };
        Lang onlineTips = new Lang { ZHCN = "在线", EN = "online" };
        Lang singleBackTips = new Lang { ZHCN = "单次回传", EN = "A single back" };
        Lang SetFilterSuccessTips = new Lang { ZHCN = "设置滤波值成功...", EN = "Set the filter value success..." };
        Lang SetBaudRateSuccessTips = new Lang { ZHCN = "设置波特率成功...", EN = "Set the baud rate success..." };
        Lang SetBackRateSuccessTips = new Lang { ZHCN = "设置回传速率成功...", EN = "Set back rate success..." };
        Lang SetBackRateFailureTips = new Lang { ZHCN = "设置回传速率失败...", EN = "Set of return rate of failure..." };
        Lang SetDeviceIdSuccessTips = new Lang { ZHCN = "设置设备ID地址成功...", EN = "Set the device ID address success..." };
        Lang PleaseHexTips = new Lang { ZHCN = "请输入十六进制的格式", EN = "Please enter the hex format" };
        Lang SetClearTips = new Lang { ZHCN = "设置清除磁场零偏成功...", EN = "Set clear zero magnetic field partial success..." };
        Lang SetMagneticTips = new Lang { ZHCN = "设置传感器进入磁场校准状态...", EN = "Set into the magnetic field sensor calibration status..." };
        Lang SetEndMagneticTips = new Lang { ZHCN = "设置传感器结束磁场校准状态...", EN = "Set end magnetic field sensor calibration status..." };
        Lang FunctionClickTips = new Lang { ZHCN = "功能提示：点击配置会清除传感器内部的磁场零偏值，建议校准前使用此功能", EN = "Function tip: click on the configuration will remove internal magnetic field sensor zero bias, suggest to use this feature before the calibration" };
        Lang FunctionStartTips = new Lang { ZHCN = "功能提示：点击开始校准后传感器会进入磁场校准状态，请让传感器围着水平方向转2-3圈，转圈结束请点击结束校准", EN = "Function tip: click start after calibration will enter the magnetic field sensor calibration status, please let sensors around horizontal 2-3 circle, circle end please click on the end of the calibration" };
        Lang FunctionEndTips = new Lang { ZHCN = "功能提示：点击结束校准后传感器将会退出磁场校准状态", EN = "After function tip: click on the end of the calibration sensor will exit the field calibration status" };
        public HWT3100_485Configurator()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Unsubscribing before subscribing keeps a repeated Ready call from registering the
        /// handler twice. Each combo box gets four resource items plus the entry added here, so the
        /// added "single back" and "close filter" entries sit at index 4, which the handlers below
        /// test for.
        /// </summary>
        public override void Ready()
        {
            base.DeviceModel.OnKeyUpdate -= this.DeviceModel_OnKeyUpdate;
            base.DeviceModel.OnKeyUpdate += this.DeviceModel_OnKeyUpdate;

            cmbRate.Items.Add(SingleBackTips.ToString());

            FilteredValue.Items.Add(CloseFilterTips.ToString());
        }

        /// <summary>
        /// Detaches the reply handler and resumes the auto-read that ReadParameterTh paused.
        /// </summary>
        public override void OnCloseing()
        {
            base.DeviceModel.OnKeyUpdate -= this.DeviceModel_OnKeyUpdate;
            Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context.DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// Raising bStatu and pausing the auto-read come before any query is sent, so replies are
        /// applied with writes suppressed.
        /// </summary>
        public override void ReadParameterTh()
        {
            bStatu = 0x01;

            Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context.DataProcessorContext.AutoReadPause = true;
            // The status shows offline (red) and the control is disabled until an ID reply arrives
            // and UpdateReg marks it online again.
            Invoke(new Action<int>(input => {
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = offlineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                Enabled = false;
            }), 1);


            // Each query passes 150 as the second argument. The replies are keyed UART, PRATE,
            // FILT and ID, matching the cases in UpdateReg.
            base.DeviceModel.SendProtocolData(ASCIIEncoding.Default.GetBytes(string.Format("AT+UART=?\r\n")), 150);
            base.DeviceModel.SendProtocolData(ASCIIEncoding.Default.GetBytes(string.Format("AT+PRATE=?\r\n")), 150);
            base.DeviceModel.SendProtocolData(ASCIIEncoding.Default.GetBytes(string.Format("AT+FILT=?\r\n")), 150);
            base.DeviceModel.SendProtocolData(ASCIIEncoding.Default.GetBytes(string.Format("AT+ID=?\r\n")), 150);
            Invoke(new Action<int>(input =>
            {
                Enabled = true;
            }), 1);

            // Waiting two seconds keeps bStatu at 0x01 while late replies may still be applied;
            // only after that are writes and auto-read enabled again.
            Thread.Sleep(2000);
            ChangeStatuWithTranslate(ReadCompleteTips.ToString());
            bStatu = 0x00;
            Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context.DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// The event may be raised off the UI thread, so the update is marshalled through Invoke
        /// before any control is touched.
        /// </summary>
        private void DeviceModel_OnKeyUpdate(Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel, string key, string value)
        {
            Invoke(new Action<int>((input) => {

                UpdateReg(key, value);

            }), 1);
        }

        //更新寄存器对应的数据
        void UpdateReg(string key, string value)
        {
            // Keys other than the four listed are ignored. In the PRATE and FILT cases a reply
            // that does not parse as an integer throws from int.Parse.
            switch (key)
            {
                // The UART reply is an index into cmbBaud, not a baud value; setting SelectedIndex
                // fires cmbBaud_SelectedIndexChanged.
                case "UART":
                    if (value != "" && int.Parse(value) > -1)
                    {
                        cmbBaud.SelectedIndex = int.Parse(value);
                    }
                    break;
                // Any non-empty ID reply marks the device online; an ID of 0 is shown directly as
                // "0x00".
                case "ID":
                    if (value != "")
                    {

                        if (int.Parse(value) == 0)
                        {
                            tbAddr.Text = "0x00";
                        }
                        else
                        {

                            try
                            {
                                // The reply is parsed in decimal and written back as hex
                                // digits, so "80" shows as "0x50". A value that
                                // does not parse leaves the address box unchanged, but the status
                                // still turns online.
                                value = Convert.ToByte(value, 10).ToString("X2");
                                tbAddr.Text = "0x" + value;
                            }
                            catch (Exception)
                            {

                            }
                        }
                        lbConnectStatus.Text = onlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                    }
                    break;
                // A rate from 1 to 999 is shown as text like "10Hz", which must match a list item
                // to select it. Any other value, such as 0, selects the single-back text.
                case "PRATE":
                    if (int.Parse(value) > 0 && int.Parse(value) < 1000)
                    {
                        cmbRate.Text = value + "Hz";
                    }
                    else
                    {
                        cmbRate.Text = singleBackTips.ToString();
                    }
                    break;
                case "FILT":
                    // Values from 1 to 999 are shown as typed; anything else selects index 4, the
                    // close-filter entry added in Ready.
                    if (int.Parse(value) > 0 && int.Parse(value) < 1000)
                    {
                        FilteredValue.Text = value;
                    }
                    else
                    {
                        FilteredValue.SelectedIndex = 4;
                    }
                    break;
            }
        }


        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ReadParameter();
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Goes through Invoke so it can also be called from ReadParameterTh.
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            Invoke(new Action<int>(input => {

                this.statusLabel.Text = msg;
            }), 1);

        }

        /// <summary>
        /// Commands are dropped while a read is running or when the text is null or empty. CRLF is
        /// appended and -1 is passed as the second argument, unlike the 150 used for queries.
        /// </summary>
        private void WriteATto(string msg)
        {
            if (bStatu == 0x01) return;
            if (string.IsNullOrEmpty(msg)) return;
            base.DeviceModel.SendProtocolData(ASCIIEncoding.Default.GetBytes(msg + "\r\n"), -1);
        }

        private void FilteredValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 4 is the close-filter entry and is sent as 0. Other entries must be numeric
            // text, e.g. "10" gives "AT+FILT=10".
            if (FilteredValue.SelectedIndex == 4)
            {
                WriteATto(string.Format("AT+FILT=0"));
            }
            else
            {
                WriteATto(string.Format("AT+FILT=" + int.Parse(FilteredValue.Text).ToString()));
            }
            Thread.Sleep(100);
            ChangeStatuWithTranslate(SetFilterSuccessTips.ToString());
        }

        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The device gets the list index, while the local port is set from the item text, so
            // each cmbBaud item must be a plain baud number. The port changes only after the 100
            // ms pause that follows the command.
            WriteATto(string.Format("AT+UART=" + cmbBaud.SelectedIndex.ToString()));
            Thread.Sleep(100);
            base.DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
            base.SendAutomaticNamingDeviceBroadcast(base.DeviceModel.DeviceName);
            ChangeStatuWithTranslate(SetBaudRateSuccessTips.ToString());
        }

        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 4 is the single-back entry, sent as rate 0.
            if (cmbRate.SelectedIndex == 4)
            {
                WriteATto(string.Format("AT+PRATE=0"));
                Thread.Sleep(100);
                ChangeStatuWithTranslate(SetBackRateSuccessTips.ToString());
                return;
            }
            // Drops the two-character "Hz" suffix: "10Hz" becomes "10", sending "AT+PRATE=10". Any
            // selected text shorter than two characters throws from Substring.
            string num = cmbRate.Text.Substring(0, cmbRate.Text.Length - 2);
            WriteATto(string.Format($"AT+PRATE=" + num));
            Thread.Sleep(100);
            ChangeStatuWithTranslate(SetBackRateSuccessTips.ToString());


        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            try
            {
                // The box is read as hex and sent in decimal, the reverse of UpdateReg: "0x50"
                // becomes "80". Text that is not hex, or above 0xFF, throws and ends in the
                // hex-format message.
                string addr = Convert.ToByte(tbAddr.Text, 16).ToString();
                WriteATto(string.Format("AT+ID=" + addr));
                Thread.Sleep(100);
                base.DeviceModel.SetAddr(addr);
                base.SendAutomaticNamingDeviceBroadcast(base.DeviceModel.DeviceName);
                // An open device is closed and reopened so that the new address is used.
                if (base.DeviceModel.IsOpen)
                {
                    base.DeviceModel.CloseDevice();
                    base.DeviceModel.OpenDevice();
                }
                ChangeStatuWithTranslate(SetDeviceIdSuccessTips.ToString());
            }
            catch
            {
                MessageBox.Show(PleaseHexTips.ToString());
            }
        }

        /// <summary>
        /// CALI=2 clears the stored magnetic zero offset; StartButton and FinishButton send 1 and 0
        /// to enter and leave magnetic calibration.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            WriteATto(string.Format("AT+CALI=2"));
            Thread.Sleep(100);
            ChangeStatuWithTranslate(SetClearTips.ToString());
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            WriteATto(string.Format("AT+CALI=1"));
            Thread.Sleep(100);
            ChangeStatuWithTranslate(SetMagneticTips.ToString());
        }

        private void FinishButton_Click(object sender, EventArgs e)
        {
            WriteATto(string.Format("AT+CALI=0"));
            Thread.Sleep(100);
            ChangeStatuWithTranslate(SetEndMagneticTips.ToString());
        }

     

        /// <summary>
        /// Hovering over each calibration button shows its usage tip in FunctionTips; the tip stays
        /// until another button replaces it.
        /// </summary>
        private void ClearButton_MouseMove(object sender, MouseEventArgs e)
        {
            Invoke(new Action<int>(input => {
                FunctionTips.Text = FunctionClickTips.ToString() ;
            }), 1);

        }

        private void StartButton_MouseMove(object sender, MouseEventArgs e)
        {
            Invoke(new Action<int>(input => {
                FunctionTips.Text = FunctionStartTips.ToString();
            }), 1);

        }

        private void FinishButton_MouseMove(object sender, MouseEventArgs e)
        {
            Invoke(new Action<int>(input => {
                FunctionTips.Text = FunctionEndTips.ToString();
            }), 1);

        }
    }
}
