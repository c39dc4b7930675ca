/*
 * A settings panel for an HWT101-style sensor spoken to over Modbus. Button and combo-box actions
 * become register writes through WriteReg (an unlock write, the value, and an optional save) or
 * reads through ReadReg, both sent through DeviceModel. Replies arrive later through
 * DeviceModel.OnKeyUpdate, which Ready subscribes and OnCloseing removes. While bStatu is 1,
 * DeviceModel_OnKeyUpdate marshals each reply to UpdateReg, which refreshes controls and the
 * cached GyroParms and ErrDelayTimes. Because WriteReg refuses to send while bStatu is nonzero,
 * combo selections made by UpdateReg during ReadParameterTh do not echo back to the device.
 * Zero-offset acquisition coordinates the UI thread and a thread-pool poller through readStatu and
 * bolReadThread.
 */
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.IxtaNex.Modular.HWT101.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Melvolin.IxtaNex.Modular.HWT101485.Controls
{
    public partial class HWT101485Configurator : Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls.WinformConfigurator
    {
        /// <summary>
        /// Filled by UpdateReg from registers 0x4A–0x4F into slots 0–5; slots 6 and 7 are not
        /// written here. Even slots hold the register divided by 1000 to three decimals, for
        /// example 1500 becomes "1.500". The array is handed to FrmAdvanced when that form is
        /// created.
        /// </summary>
        string[] GyroParms = new string[8] { "", "", "", "", "", "", "", "" };
        /// <summary>
        /// 在需要文本框输入小数的地方.需要用户输入..或者...
        /// </summary>
        bool _isFrance = false;
        /// <summary>
        /// Waiting times from registers 0x4B (slot 0) and 0x4D (slot 1). btnAutoZero sums them to
        /// get the expected seconds and the dialog time limit.
        /// </summary>
        int[] ErrDelayTimes = new int[2] { 0, 0 };
        /// <summary>
        /// 0 means idle. 1 means a configuration read or a wait-time read is running. Any nonzero
        /// value makes WriteReg return 8 without sending, and DeviceModel_OnKeyUpdate forwards
        /// replies to UpdateReg only when the value is 1.
        /// </summary>
        byte bStatu = 0;
        /// <summary>
        /// Zero-offset state. -1 means disarmed, -2 means waiting for register 0x48 to report 0,
        /// and 0 means that report arrived. btnAutoZero reports success only if the value is 0 when
        /// its dialog closes.
        /// </summary>
        int readStatu = -1;
        /// <summary>
        /// One-shot flags for registers 0x50 and 0x51, so each factor text box is filled from the
        /// device only the first time and later edits by the user are not overwritten.
        /// </summary>
        bool[] bolCFactors = new bool[2] { false, false };
        /// <summary>
        /// Keeps CountProcess polling. btnAutoZero sets it before queueing the poller and clears it
        /// after the wait dialog closes.
        /// </summary>
        bool bolReadThread = false;
        /// <summary>
        /// Holds the current message dialog, shared with CountProcess so the poller can update the
        /// zero-offset dialog.
        /// </summary>
        FrmMsg frmMsg;
        /// <summary>
        /// Created on first use and reused until disposed. DeviceModel_OnKeyUpdate pushes "AsZ"
        /// values into it while it is open.
        /// </summary>
        FrmAdvanced frmAdvanced;

        const string ModularName = "HWT101CT";

        /// <summary>
        /// Each Lang holds Chinese and English text; the code calls ToString() wherever it needs
        /// the display string.
        /// </summary>
        Lang VersionTips = new Lang() { ZHCN = "版本号:", EN = "Version:" };
        Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        Lang onlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        Lang ManualPositiveTips = new Lang() { ZHCN = "手动正标定", EN = "Manual positive calibration：" };
        Lang PositiveScaleTips = new Lang() { ZHCN = "正标度因素：", EN = "Positive scale factor:" };
        Lang ManualCalibrationTips = new Lang() { ZHCN = "手动标定", EN = "Manual calibration" };
        Lang ScalingFactorTips = new Lang() { ZHCN = "标度因素：", EN = "Scaling factor:" };
        Lang SetCommunicationTips = new Lang() { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        Lang saveTips = new Lang() { ZHCN = "保存", EN = "save" };
        Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        Lang SetFailedTips = new Lang() { ZHCN = "设置失败！", EN = "Setting failed!" };
        Lang SetSamplingFrequencyTips = new Lang() { ZHCN = "设置内部采样频率", EN = "Set internal sampling frequency" };
        Lang SetSamplingFrequencySuccessTips = new Lang() { ZHCN = "设置内部采样频率成功！", EN = "Setting internal sampling frequency succeeded!" };
        Lang SetSamplingFrequencyFailedTips = new Lang() { ZHCN = "设置内部采样频率失败！", EN = "Setting internal sampling frequency failed!" };
        Lang RetrievalRateTips = new Lang() { ZHCN = "回传速率", EN = "Retrieval rate" };
        Lang SetZaxisTips = new Lang() { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        Lang SetZaxisSuccessTips = new Lang() { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        Lang SetZaxisFailedTips = new Lang() { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };
        Lang ZeroOffsetTips = new Lang() { ZHCN = "零偏获取中......", EN = "Zero offset acquisition in progress......" };
        Lang ObtainZeroTips = new Lang() { ZHCN = "获取零偏", EN = "Obtain zero bias" };
        Lang WaitingTimeTips = new Lang() { ZHCN = "等待时间", EN = "Waiting time" };
        Lang UnableWaitingTimeTips = new Lang() { ZHCN = "无法获取等待时间！", EN = "Unable to get the waiting time!" };
        Lang ExpectedThatTips = new Lang() { ZHCN = "零偏获取中，请勿移动，预计需要", EN = "Zero offset acquisition in progress, please do not move, it is expected that" };
        Lang SecondsTips = new Lang() { ZHCN = "秒！", EN = "Seconds!" };
        Lang KeepWaitingTips = new Lang() { ZHCN = "零偏获取中,请继续等待......", EN = "Zero offset acquisition in progress, please continue to wait......" };
        Lang ZeroSuccessTips = new Lang() { ZHCN = "零偏获取成功！", EN = "Zero offset obtained successfully!" };
        Lang ZeroFailedTips = new Lang() { ZHCN = "零偏获取失败！", EN = "Zero offset obtained faileld!" };
        Lang ZeroBiasStateTips = new Lang() { ZHCN = "零偏状态", EN = "Zero bias state" };
        Lang SetRangeTips = new Lang() { ZHCN = "设置量程", EN = "Set range" };
        Lang SetRangeSuccessTips = new Lang() { ZHCN = "设置量程成功！", EN = "Set the range successfully!" };
        Lang SetRangeFailedTips = new Lang() { ZHCN = "设置量程失败！", EN = "Set the range failed!" };
        Lang LostWarningTips = new Lang() { ZHCN = "出厂已用仪器标定，手动标定将会丢失已有标定的参数！", EN = "The factory has to use instrument calibration, the parameters of the manual will be lost for calibration!" };
        Lang DetermineTips = new Lang() { ZHCN = "确定", EN = "Determine" };
        Lang CancelTips = new Lang() { ZHCN = "取消", EN = "Cancel" };
        Lang CalibrationRange1Tips = new Lang() { ZHCN = "请靠墙体转动“标定量程”，然后回到原位。", EN = "Please turn the “calibration range” against the wall and return to the original position." };
        Lang CalibrationRangeTips = new Lang() { ZHCN = "标定量程", EN = "Calibration range" };
        Lang CalibrationTips = new Lang() { ZHCN = "标定", EN = "Calibration" };
        /// <summary>
        /// Together with CalibrationRange3Tips, this text wraps the selected cmbRange text in the
        /// manual-calibration prompt.
        /// </summary>
        Lang CalibrationRange2Tips = new Lang() { ZHCN = "请靠墙体转动“标定量程(", EN = "Please turn the “calibration range” against the wall（" };
        Lang CalibrationRange3Tips = new Lang() { ZHCN = ")”，然后回到原位。", EN = "）”And then return to the original position." };
        Lang CalibrationEndTips = new Lang() { ZHCN = "标定结束", EN = "Calibration end" };
        /// <summary>
        /// Shown when a scale factor above 2 is entered, the limit checked in button1_Click and
        /// button_1_Click.
        /// </summary>
        Lang FactorRangeTips = new Lang() { ZHCN = "范围最大2！", EN = "Range Up to 2" };
        Lang SystemPromptTips = new Lang() { ZHCN = "系统提示", EN = "System prompt" };
        Lang CalibrationFactorsTips = new Lang() { ZHCN = "标定因素", EN = "Calibration factors" };
        Lang SetFactorSuccessTips = new Lang() { ZHCN = "设置标定因素成功！", EN = "Successfully set calibration factor！" };
        Lang SetFactorFaildTips = new Lang() { ZHCN = "设置标定因素失败！", EN = "Failed set calibration factor！" };
        Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        /// <summary>
        /// Matches the 0–127 address check in btnChange_Click.
        /// </summary>
        Lang ValueRangeTips = new Lang() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        Lang DeviceAddressTips = new Lang() { ZHCN = "设备地址", EN = "Device address" };
        Lang DeviceAddressSuccessTips = new Lang() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        Lang DeviceAddressFailedTips = new Lang() { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };

        /// <summary>
        /// The retrieval-rate controls stay hidden and the device-address controls are shown. The
        /// second factor's controls stay hidden until UpdateReg sees register 0x70 equal to 4.
        /// </summary>
        public HWT101485Configurator()
        {
            InitializeComponent();

           //the retrieval rate
            lblretrieval_rate.Visible = false;
            cmbWT101RRate.Visible = false;

            //the Device address
            lbldevice_address.Visible = true;
            tbAddr.Visible = true;
            btnChange.Visible = true;

            btn_Manual.Visible = false;
            label4.Visible = false;
            txt_CFactors.Visible = false;
            button_1.Visible = false;



        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        int WriteReg(byte Addr, short sData, bool isSave, string strDescribe)
        {
            // Returns 8 without sending while a read sequence is running. Each caller treats 8 as
            // "ignore silently", which keeps selections made by UpdateReg from being written back.
            if (bStatu != 0)
                return 8;
            int i32err = 0;
            byte addr;
            // The sensor's Modbus address is taken from DeviceModel's "ADDR" entry. If it cannot
            // be read as a byte, nothing is sent and -1 is returned.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out addr))
            {

                {
                    // Automatic polling is paused so these commands are not interleaved with it;
                    // the pause is lifted once every command has been handed off.
                    DataProcessorContext.AutoReadPause = true;
                    List<byte[]> allCmds = new List<byte[]>();
                    // Every write is preceded by writing 0xB588 to register 0x69, sent before the
                    // target register in the same batch.
                    allCmds.Add(Modbus16Utils.GetWrite(addr, 0x69, 0xB588));

                    allCmds.Add(Modbus16Utils.GetWrite(addr, Addr, sData));
                    // With isSave, a write of 0 to the SAVE register is appended as the last
                    // command.
                    if (isSave)
                        allCmds.Add(Modbus16Utils.GetWrite(addr, (byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.SAVE, 0x0000));
                    // Commands go out in list order: unlock, value, then save.
                    for (int i = 0; i < allCmds.Count; i++)
                    {
                        DeviceModel.SendProtocolData(allCmds[i]);
                    }
                    ChangeStatuWithTranslate(strDescribe);
                    DataProcessorContext.AutoReadPause = false;
                }
            }
            else
            {
                return -1;
            }


            // A 0 means only that the commands were handed to SendProtocolData; no reply is
            // awaited here.
            return i32err;
        }
        /// <summary>
        /// 读
        /// </summary>
        /// <param name="Addr"></param>
        int ReadReg(byte Addr, string strDescribe)
        {
            byte addr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out addr))
            {
                try
                {
                    // Builds a read request for register Addr with a length argument of 4. The
                    // reply is not awaited; it comes back later through OnKeyUpdate.
                    var cmd = Modbus16Utils.GetRead(addr, Addr, 4);
                    DeviceModel.SendProtocolData(cmd);
                    ChangeStatuWithTranslate(strDescribe);
                }
                catch (Exception e)
                {
                    // Any exception while building or sending the request becomes -1.
                    return -1;
                }

            }
            else
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Invoke runs the label update on the UI thread and blocks the caller until it finishes.
        /// This lets CountProcess and ReadParameterTh report status from other threads.
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            this.Invoke(new Action<int>((input) =>
             {
                 statusLabel.Text = msg;
             }), 1);
        }
        public int get_UserControlHeghit()
        {
            return this.Height;
        }

        /// <summary>
        /// 初始化完成之后会被调用一次
        /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it keeps a single subscription even if Ready runs
            // more than once.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;

            versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }
        /// <summary>
        /// Unsubscribes so a closed panel no longer receives device updates.
        /// </summary>
        public override void OnCloseing()
        {
            //注销事件
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }
        /// <summary>
        /// 修改一个值的时候
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        void DeviceModel_OnKeyUpdate(Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel, string key, string value)
        {
            byte change_addr;
            short sResult;
            // Only updates whose key parses as a hex byte and whose value parses as a short take
            // the register path. For example, key "4B" with value "30" gives change_addr 0x4B and
            // sResult 30. Any other update falls through to the "AsZ" check.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out sResult) &&
              byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out change_addr))
            {
                // This runs before the bStatu check, so an armed zero-offset run (readStatu -2)
                // completes when register 0x48 reads 0 even while bStatu is 0 during CountProcess
                // polling.
                if (change_addr == 0x48 &&
                    readStatu == -2 && sResult == 0)
                {
                    readStatu = sResult;
                }

                // All other register replies are ignored unless a read sequence has set bStatu to
                // 1.
                if (bStatu != 1)
                    return;
                // The waiting-time limits are stored here as well, because btnAutoZero_Click reads
                // them while the UI thread is still inside its handler.
                if (change_addr == 0x4B)
                    ErrDelayTimes[0] = sResult;
                else if (change_addr == 0x4D)
                    ErrDelayTimes[1] = sResult;
             
                    // BeginInvoke queues UpdateReg on the UI thread without blocking the thread
                    // that raised the update.
                    this.BeginInvoke(new Action<int>((input) =>
                    {
                        UpdateReg(change_addr, sResult);
                    }), 1);


            }
            else
            {
                // Values under "AsZ" go to the open FrmAdvanced as register 0x39. double.Parse
                // uses the current culture, and Invoke blocks until the form has taken the value.
                if (key == "AsZ" && frmAdvanced != null && !frmAdvanced.IsDisposed)
                {
                    this.Invoke(new Action<int>((input) =>
                    {
                        frmAdvanced.UpdateReg(0x39, double.Parse(value));
                    }), 1);
                }
            }
        }
    
        /// <summary>
        /// Reads the device configuration. All UI work goes through Invoke, so the method can run
        /// off the UI thread.
        /// </summary>
        public override void ReadParameterTh()
        {
            // Setting 1 lets replies reach UpdateReg and makes WriteReg refuse writes until the
            // method ends.
            bStatu = 1;
            // The panel shows offline and red and is disabled until a RSW or BAUD reply switches
            // it to online and lime.
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                this.Enabled = false;
            }), 1);


            DataProcessorContext.AutoReadPause = true;

            // After sorting, the read order is 0x03, 0x1A, 0x4A, 0x4C, 0x4E, 0x50, 0x52, 0x70.
            List<byte> allRegs = new List<byte>() { 0x03, 0x1A, 0x50, 0x52, 0x4A, 0x4C, 0x4E, 0x70 };
            allRegs.Sort();

            for (int i = 0; i < allRegs.Count; i++)
            {
                // Clears any cached value under the register's two-digit hex key, for example "1A"
                // for 0x1A.
                DeviceModel.RemoveKey(allRegs[i].ToString("X2"));
                // The status text is padded to 18 + 6 % (i + 1) characters. "Read configuration"
                // is 18 characters, so i = 3 adds two dots (6 % 4 = 2), i = 4 adds one, and i = 6
                // and 7 add six.
                ReadReg(allRegs[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // bStatu stays 1 and polling stays paused for another 500 ms, so replies arriving late
            // still reach UpdateReg.
            Thread.Sleep(500);

            DataProcessorContext.AutoReadPause = false;

            bStatu = 0;

        }
        public void UpdateReg(byte Addr, short sData)
        {

            try
            {
                // The first switch maps Addr onto the Reg enum. A RSW or BAUD reply also marks the
                // device online.
                switch ((Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg)Addr)
                {
                    case Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.RSW:
                        lbConnectStatus.Text = onlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;
                    case Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.RRATE:

                        Console.WriteLine("返回...." + "RRATE=" + sData.ToString("x2"));
                        // A register value n selects item n - 1, so 6 selects index 5, and 0 or
                        // negative values select the first item. An index beyond the list throws
                        // and is caught below.
                        this.cmbWT101RRate.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        break;
                    case Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.ADDR:
                        // The address is shown as "0x" plus two hex digits, for example 80 shows
                        // as "0x50". btnChange_Click parses this text back with base 16.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;

                    case Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.BAUD:
                        lbConnectStatus.Text = onlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;

                        cmbBaud.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        break;

                }
                // The second switch works on raw register numbers and runs for every Addr,
                // including those already handled above.
                switch (Addr)
                {
                    case 0x4E:
                        // Registers 0x4E, 0x4A and 0x4C are divided by 1000 to three decimals, for
                        // example 1234 becomes "1.234". Registers 0x4F, 0x4B and 0x4D are kept as
                        // integers.
                        GyroParms[0] = (sData / 1000.000).ToString("f3");
                        break;
                    case 0x4F:
                        GyroParms[1] = (sData).ToString();
                        break;
                    case 0x4A:
                        GyroParms[2] = (sData / 1000.000).ToString("f3");
                        break;
                    case 0x4B:
                        GyroParms[3] = (sData).ToString();
                        // The 0x4B and 0x4D waiting times also go into ErrDelayTimes for
                        // btnAutoZero_Click.
                        ErrDelayTimes[0] = sData;
                        break;
                    case 0x4C:
                        GyroParms[4] = (sData / 1000.000).ToString("f3");
                        break;
                    case 0x4D:
                        GyroParms[5] = (sData).ToString();
                        ErrDelayTimes[1] = sData;
                        break;
                    case 0x50:
                        if (!bolCFactors[0])
                        {
                            // The factor is divided by 10000 to five decimals, for example 12345
                            // becomes "1.23450". This is the inverse of the ×10000 scaling in
                            // button1_Click.
                            txtCFactors.Text = (sData / 10000.000).ToString("f5");
                            bolCFactors[0] = true;
                        }

                        break;
                    case 0x51:
                        if (!bolCFactors[1])
                        {
                            txt_CFactors.Text = (sData / 10000.000).ToString("f5");
                            bolCFactors[1] = true;
                        }

                        break;
                    case 0x52:
                        // Maps the values 360, 720, 1080 and 2160 to indexes 0–3, the inverse of
                        // cmbRange_SelectedIndexChanged. Any other value leaves the selection
                        // unchanged.
                        switch (sData)
                        {
                            case 360:
                                cmbRange.SelectedIndex = 0;
                                break;
                            case 720:
                                cmbRange.SelectedIndex = 1;
                                break;
                            case 1080:
                                cmbRange.SelectedIndex = 2;
                                break;
                            case 2160:
                                cmbRange.SelectedIndex = 3;
                                break;
                        }
                        break;
                    case 0x70:
                        // A value of 4 relabels the first calibration controls and shows the
                        // second factor's controls; any other value restores the plain labels and
                        // hides them.
                        if (sData == 0x04)
                        {
                            this.btnManual.Text = ManualPositiveTips.ToString();
                            label3.Text = PositiveScaleTips.ToString();
                            btn_Manual.Visible = true;
                            label4.Visible = true;
                            txt_CFactors.Visible = true;
                            button_1.Visible = true;

                        }
                        else
                        {
                            this.btnManual.Text = ManualCalibrationTips.ToString();
                            label3.Text = ScalingFactorTips.ToString();
                            btn_Manual.Visible = false;
                            label4.Visible = false;
                            txt_CFactors.Visible = false;
                            button_1.Visible = false;

                        }
                        break;


                }

            }
            catch (Exception e)
            {
                // Any exception is logged to the console so one bad value does not escape the
                // queued UI callback.
                Console.WriteLine("err:" + e.Message);

            }

        }
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {

            // An empty combo text skips the write.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                cmbBaud.Enabled = false;
                // Writes the selected index + 1 to BAUD and saves it, the same mapping UpdateReg
                // reverses. For example, index 3 writes 4.
                int i32Result = WriteReg((byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.BAUD, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString());
                cmbBaud.Enabled = true;

                // A result of 8 means a read sequence is running; this is the case when UpdateReg
                // set the selection.
                if (i32Result == 8)
                    return;
                else if (i32Result == 0)
                {
                    // After 100 ms, the local serial port is switched to the chosen baud, parsed
                    // from the item text, and a second save is sent at the new speed.
                    System.Threading.Thread.Sleep(100);
                    DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    WriteReg((byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.SAVE, 0x00, true, saveTips.ToString());
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                else
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        private void cmbfrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbfrequency.Enabled = false;
            short frequency = 0;
            // Indexes 0–3 map to the values 1, 2, 5 and 10 (0x0A); with no selection, 0 is
            // written. Register 0x49 is not among those ReadParameterTh requests, and UpdateReg
            // has no case for it.
            switch (cmbfrequency.SelectedIndex)
            {
                case 0:
                    frequency = 0x01;
                    break;
                case 1:
                    frequency = 0x02;
                    break;
                case 2:
                    frequency = 0x05;
                    break;
                case 3:
                    frequency = 0x0A;
                    break;
            }

            int i32Result = WriteReg(0x49, frequency, true, SetSamplingFrequencyTips.ToString());
            cmbfrequency.Enabled = true;
            if (i32Result == 8)
                return;
            else if (i32Result == 0)
            {
                ChangeStatuWithTranslate(SetSamplingFrequencySuccessTips.ToString());
            }
            else
                ChangeStatuWithTranslate(SetSamplingFrequencyFailedTips.ToString());
        }

        private void cmbWT101RRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbWT101RRate.Enabled = false;
            // Writes the selected index + 1 to RRATE and saves it, matching the reverse mapping in
            // UpdateReg.
            int i32Result = WriteReg((byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.RRATE, (short)(cmbWT101RRate.SelectedIndex + 1), true, RetrievalRateTips.ToString());
            cmbWT101RRate.Enabled = true;

            if (i32Result == 8)
                return;
            else if (i32Result == 0)
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else
                ChangeStatuWithTranslate(SetFailedTips.ToString());
        }

        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            btnZero_Z_Angle.Enabled = false;
            // Writes 0 to register 0x76 and saves. The manual calibration handlers send the same
            // write as their first step.
            int i32Result = WriteReg(0x76, 0, true, SetZaxisTips.ToString());
            btnZero_Z_Angle.Enabled = true;

            if (i32Result == 8)
                return;
            else if (i32Result == 0)
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            btnGyroAutoCal.Enabled = false;
            ChangeStatuWithTranslate("......");
            // Reads registers 0x4A and 0x4E, with 100 ms pauses, before the advanced form is built
            // from GyroParms.
            ReadReg(0x4A, "");
            Thread.Sleep(100);
            ReadReg(0x4E, "");
            Thread.Sleep(100);
            // A new FrmAdvanced is created only if none exists or the last one was disposed. It is
            // given this DeviceModel, the Modbus protocol and GyroParms.
            if (frmAdvanced == null || frmAdvanced.IsDisposed)
            {
                frmAdvanced = new FrmAdvanced(new AlarmOption()
                {
                    DeviceModel = this.DeviceModel,
                    Protocol=  ZalneTecProtocol.Modbus

                }, GyroParms);
            }
            frmAdvanced.Show();
            // Setting TopMost and clearing it 50 ms later brings the window to the front without
            // keeping it above other windows.
            frmAdvanced.TopMost = true;
            Thread.Sleep(50);
            frmAdvanced.TopMost = false;
            ChangeStatuWithTranslate("......");
            btnGyroAutoCal.Enabled = true;
        }

        private void btnAutoZero_Click(object sender, EventArgs e)
        {
            btnAutoZero.Enabled = false;
            ChangeStatuWithTranslate(ZeroOffsetTips.ToString());
            // Disarming first keeps a stale 0x48 reply from counting as success for this run.
            readStatu = -1;
            // Writes 1 to register 0x48 without saving. This happens before bStatu is set to 1,
            // because WriteReg would otherwise refuse it.
            WriteReg(0x48, 0x0001, false, ObtainZeroTips.ToString());
            // With bStatu at 1, the 0x4B and 0x4D replies are forwarded and stored into
            // ErrDelayTimes.
            bStatu = 1;
            ReadReg(0x4B, WaitingTimeTips.ToString());
            Thread.Sleep(100);
            ReadReg(0x4D, WaitingTimeTips.ToString());
            Thread.Sleep(100);
            // A total of zero means no waiting time is known, so the run is abandoned and the
            // button re-enabled.
            if ((ErrDelayTimes[0] + ErrDelayTimes[1]) == 0)
            {
                bStatu = 0;
                ChangeStatuWithTranslate(UnableWaitingTimeTips.ToString());
                btnAutoZero.Enabled = true;
                return;
            }
            // bStatu returns to 0 so the poller's 0x48 replies are handled only by the armed check
            // in DeviceModel_OnKeyUpdate.
            bStatu = 0;
            bolReadThread = true;
            ThreadPool.QueueUserWorkItem(CountProcess);
            Console.WriteLine(ErrDelayTimes);
            // Arms the check: a 0x48 reply of 0 now sets readStatu to 0.
            readStatu = -2;
            // The message ends with the total seconds. For example, waiting times of 10 and 20
            // give "...30 Seconds!".
            string strMsgCh = ExpectedThatTips.ToString() + (ErrDelayTimes[0] + ErrDelayTimes[1]).ToString("f0") + SecondsTips.ToString();
            strMsgCh = string.Format(strMsgCh, (ErrDelayTimes[0] + ErrDelayTimes[1]).ToString("f0"));

            // The "|" separates a second message line for FrmMsg.
            strMsgCh = strMsgCh + "|" + KeepWaitingTips.ToString();

            // The last argument is (sum + 3) × 1000, for example 33000 for a 30-second total.
            frmMsg = new FrmMsg(strMsgCh, Color.Black, "", (ErrDelayTimes[0] + ErrDelayTimes[1] + 3) * 1000);
            
            // ShowDialog blocks this handler while CountProcess polls. The poller can still update
            // the dialog through Invoke, because the modal loop processes it.
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            frmMsg = null;
            // Stops the poller whether or not success was seen.
            bolReadThread = false;
            ChangeStatuWithTranslate(readStatu == 0 ? ZeroSuccessTips.ToString() : ZeroFailedTips.ToString());
            btnAutoZero.Enabled = true;
        }
        private void CountProcess(object state)
        {
            // Polls register 0x48 once a second while bolReadThread is set. When readStatu reaches
            // 0, it updates the dialog on the UI thread with the success text and 3000, then
            // exits.
            while (bolReadThread)
            {
                if (readStatu == 0)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        frmMsg.changeStatu(ZeroSuccessTips.ToString(), 3000);
                    }));
                    break;
                }
                ReadReg(0x48, ZeroBiasStateTips.ToString());
                Thread.Sleep(1000);
            }
        }

        private void cmbRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbRange.Enabled = false;
            short cmbRangeVal = 0;
            // Indexes 0–3 map to 360, 720, 1080 and 2160, written to register 0x52 and saved; with
            // no selection, 0 is written. UpdateReg reverses the same table.
            switch (cmbRange.SelectedIndex)
            {
                case 0:
                    cmbRangeVal = 360;
                    break;
                case 1:
                    cmbRangeVal = 720;
                    break;
                case 2:
                    cmbRangeVal = 1080;
                    break;
                case 3:
                    cmbRangeVal = 2160;
                    break;
            }
            int i32Result = WriteReg(0x52, cmbRangeVal, true, SetRangeTips.ToString());
            cmbRange.Enabled = true;
            if (i32Result == 8)
                return;
            else if (i32Result == 0)
            {
                ChangeStatuWithTranslate(SetRangeSuccessTips.ToString());
            }
            else
                ChangeStatuWithTranslate(SetRangeFailedTips.ToString());
        }

        private void btnManual_Click(object sender, EventArgs e)
        {
            btnManual.Enabled = false;
            // Confirmation dialog with "|"-separated button captions. bEnterResult tells whether
            // the user confirmed.
            frmMsg = new FrmMsg(LostWarningTips.ToString(), Color.Red, DetermineTips.ToString() + "|" + CancelTips.ToString());
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            if (!frmMsg.bEnterResult)
            {
                btnManual.Enabled = true;
                return;
            }
            ChangeStatuWithTranslate(CalibrationRange1Tips.ToString());
            // Sequence: write 0 to 0x76, wait 300 ms, then write mode 3 to 0x48 without saving.
            // After the user closes the rotation prompt, 0 is written to 0x48 with a save.
            WriteReg(0x76, 0, false, CalibrationRangeTips.ToString());
            System.Threading.Thread.Sleep(300);
            WriteReg(0x48, 3, false, CalibrationTips.ToString());
            string strMsg = CalibrationRange2Tips.ToString() + cmbRange.Text + CalibrationRange3Tips.ToString();
            // The prompt places the selected cmbRange text between CalibrationRange2Tips and
            // CalibrationRange3Tips.
            strMsg = string.Format(strMsg, cmbRange.Text);
            frmMsg = new FrmMsg(strMsg, Color.Black, CalibrationEndTips.ToString());
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            frmMsg = null;
            WriteReg(0x48, 0, true, CalibrationEndTips.ToString());
            ChangeStatuWithTranslate(CalibrationEndTips.ToString());
            btnManual.Enabled = true;
        }

        private void btn_Manual_Click(object sender, EventArgs e)
        {
            btn_Manual.Enabled = false;
            frmMsg = new FrmMsg(LostWarningTips.ToString(), Color.Red, DetermineTips.ToString() + "|" + CancelTips.ToString());
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            if (!frmMsg.bEnterResult)
            {
                btn_Manual.Enabled = true;
                return;
            }
            ChangeStatuWithTranslate(CalibrationRange1Tips.ToString());
            WriteReg(0x76, 0, false, CalibrationRangeTips.ToString());
            System.Threading.Thread.Sleep(300);
            // Same sequence as btnManual_Click but with mode 4, the value that makes UpdateReg
            // show these controls when read from register 0x70.
            WriteReg(0x48, 4, false, CalibrationTips.ToString());
            string strMsg = CalibrationRange2Tips.ToString() + cmbRange.Text + CalibrationRange3Tips.ToString();
            strMsg = string.Format(strMsg, cmbRange.Text);
            frmMsg = new FrmMsg(strMsg, Color.Black, CalibrationEndTips.ToString());
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            frmMsg = null;
            WriteReg(0x48, 0, true, CalibrationEndTips.ToString());
            ChangeStatuWithTranslate(CalibrationEndTips.ToString());
            btn_Manual.Enabled = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (txtCFactors.Text == string.Empty)
                return;
            // Factors above 2 are rejected. GetStringToDouble returns 0 for text it cannot read,
            // so such text passes this check as 0.
            if (GetStringToDouble(txtCFactors.Text) > 2)
            {
                MessageBox.Show(FactorRangeTips.ToString());
                return;
            }
            // The factor is scaled by 10000 and truncated, for example 1.23456 gives 12345; the
            // maximum of 2 gives 20000.
            short cFactors = (short)(GetStringToDouble(txtCFactors.Text) * 10000);
            if (MessageBox.Show(LostWarningTips.ToString(),SystemPromptTips.ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            button1.Enabled = false;
            // Writes register 0x50 with a save, after the user confirms the overwrite warning.
            int i32Result = WriteReg(0x50, cFactors, true, CalibrationFactorsTips.ToString());
            button1.Enabled = true;
            if (i32Result == 8)
                return;
            else if (i32Result == 0)
            {
                ChangeStatuWithTranslate(SetFactorSuccessTips.ToString());
            }
            else
                ChangeStatuWithTranslate(SetFactorFaildTips.ToString());
        }

        public double GetStringToDouble(string strVal)
        {
            double dRel = 0;
            string strTrim = strVal.Trim();
            bool bRegex = true;
            // Accepts only digits, "." and "-". Empty text or any other character, such as "1,5",
            // yields 0.
            if (strTrim.Length > 0)
            {
                for (int i = 0; i < strTrim.Length; i++)
                {
                    if ("0123456789.-".Contains(strTrim.Substring(i, 1)) == false)
                    {
                        bRegex = false;
                        break;
                    }
                }
            }
            else
            {
                bRegex = false;
            }
            if (bRegex)
            {
                // Once a comma decimal has been needed, "." is replaced by "," before the first
                // attempt.
                if (_isFrance)
                {
                    strTrim = strTrim.Replace(".", ",");
                }

                // Up to two attempts with the current culture; the second replaces "." with ",".
                // Success on the second attempt sets _isFrance. If both fail, TryParse leaves dRel
                // at 0.
                for (int i = 0; i < 2; i++)
                {
                    if (Double.TryParse(strTrim, out dRel))
                    {
                        if (i == 1)
                        {
                            _isFrance = true;
                        }
                        break;
                    }
                    else
                    {
                        strTrim = strTrim.Replace(".", ",");
                    }
                }
            }
            return dRel;
        }
        private void button_1_Click(object sender, EventArgs e)
        {
            if (txt_CFactors.Text == string.Empty)
                return;
            if (GetStringToDouble(txt_CFactors.Text) > 2)
            {
                MessageBox.Show(FactorRangeTips.ToString());
                return;
            }
            // Same range check and ×10000 scaling as button1_Click, written to register 0x51.
            short cFactors = (short)(GetStringToDouble(txt_CFactors.Text) * 10000);
            if (MessageBox.Show(LostWarningTips.ToString(), SystemPromptTips.ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            button_1.Enabled = false;
            int i32Result = WriteReg(0x51, cFactors, true, CalibrationFactorsTips.ToString());
            button_1.Enabled = true;
            if (i32Result == 8)
                return;
            else if (i32Result == 0)
            {
                ChangeStatuWithTranslate(SetFactorSuccessTips.ToString());
            }
            else
                ChangeStatuWithTranslate(SetFactorFaildTips.ToString());
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            // Addresses are entered in hex, with or without "0x", and must be 0x7F or less. Text
            // that is not hex is shown the value range message.
            int iAddr;
            try
            {
                iAddr = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            // The accepted range is 0–127 (0x00–0x7F).
            if (iAddr > 127 || iAddr < 0)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte newAddr = 0;
            btnChange.Enabled = false;
            // The whole panel is disabled for the duration of the change.
            this.Enabled = false;
            ChangeStatuWithTranslate("...");
            newAddr = Convert.ToByte(tbAddr.Text, 16);
            // Writes the new address to register 0x1A without saving. The command is sent to the
            // address DeviceModel currently holds.
            int i32Result = WriteReg(0x1A, newAddr, false, DeviceAddressTips.ToString());
            btnChange.Enabled = true;
            if (i32Result == 8)
            {
                this.Enabled = true;
                return;
            }
            else if (i32Result == 0)
            {
                //修改本地的地址
                System.Threading.Thread.Sleep(100);

                // After 100 ms, the address held by DeviceModel is updated, passed as a decimal
                // string (0x50 becomes "80"). A SAVE write and a device-name broadcast follow.
                DeviceModel.SetAddr(newAddr.ToString());

                WriteReg((byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.SAVE, 0x00, false, saveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
            }
            // Reached on both the success and the failure paths; only the busy result (8) returns
            // earlier, after re-enabling the panel itself.
            this.Enabled = true;
        }
    }
}
