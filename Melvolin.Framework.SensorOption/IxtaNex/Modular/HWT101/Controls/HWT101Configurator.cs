/*
 * Runs a settings panel for a serial gyro sensor. User actions on the combos and buttons become
 * five-byte register frames sent through DeviceModel. Register values the device reports back
 * arrive through DeviceModel.OnKeyUpdate, and UpdateReg applies them to the controls on the UI
 * thread. Ready must run before data is expected, and OnCloseing detaches the handler again. The
 * bStatu flag is shared: while ReadParameterTh or the zero-offset sequence holds it at 1, WriteReg
 * sends nothing and returns 8, so combo changes that UpdateReg causes are not written back.
 * Zero-offset acquisition combines a thread-pool poll (CountProcess), the readStatu field and a
 * modal FrmMsg.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.IxtaNex.Modular.HWT101.Controls
{
    public partial class HWT101Configurator : WinformConfigurator
    {
        /// <summary>
        /// Busy flag: 0 means WriteReg may send. ReadParameterTh and btnAutoZero_Click set it to 1
        /// for the length of their register reads.
        /// </summary>
        byte bStatu = 0;
        /// <summary>
        /// Each Lang holds a Chinese and an English text. The code turns them into strings with
        /// ToString() or by concatenating them with +.
        /// </summary>
        Lang VersionTips = new Lang { ZHCN = "版本号：", EN = "Version：" };
        Lang OfflineTips = new Lang { ZHCN = "离线", EN = "offline" };
        Lang OnlineTips = new Lang { ZHCN = "在线", EN = "online" };
        Lang SaveTips = new Lang { ZHCN = "保存", EN = "save" };
        Lang SetSuccessTips = new Lang { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        Lang SetFailedTips = new Lang { ZHCN = "设置失败！", EN = "Setting failed!" };
        Lang ManualPositiveTips = new Lang { ZHCN = "手动正标定", EN = "Manual positive calibration：" };
        Lang PositiveScaleTips = new Lang { ZHCN = "正标度因素：", EN = "Positive scale factor:" };
        Lang ManualCalibrationTips = new Lang { ZHCN = "手动标定", EN = "Manual calibration" };
        Lang ScalingFactorTips = new Lang { ZHCN = "标度因素：", EN = "Scaling factor:" };
        Lang SetCommunicationTips = new Lang { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        Lang SetSamplingFrequencyTips = new Lang { ZHCN = "设置内部采样频率", EN = "Set internal sampling frequency" };
        Lang SetSamplingFrequencySuccessTips = new Lang { ZHCN = "设置内部采样频率成功！", EN = "Setting internal sampling frequency succeeded!" };
        Lang SetSamplingFrequencyFailedTips = new Lang { ZHCN = "设置内部采样频率失败！", EN = "Setting internal sampling frequency failed!" };
        Lang RetrievalRateTips = new Lang { ZHCN = "回传速率", EN = "Retrieval rate" };
        Lang SetZaxisTips = new Lang { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        Lang SetZaxisSuccessTips = new Lang { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        Lang SetZaxisFailedTips = new Lang { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };
        Lang ZeroOffsetTips = new Lang { ZHCN = "零偏获取中......", EN = "Zero offset acquisition in progress......" };
        Lang ObtainZeroTips = new Lang { ZHCN = "获取零偏", EN = "Obtain zero bias" };
        Lang WaitingTimeTips = new Lang { ZHCN = "等待时间", EN = "Waiting time" };
        Lang UnableWaitingTimeTips = new Lang { ZHCN = "无法获取等待时间！", EN = "Unable to get the waiting time!" };
        Lang ExpectedThatTips = new Lang { ZHCN = "零偏获取中，请勿移动，预计需要", EN = "Zero offset acquisition in progress, please do not move, it is expected that" };
        Lang SecondsTips = new Lang { ZHCN = "秒！", EN = "Seconds!" };
        Lang KeepWaitingTips = new Lang { ZHCN = "零偏获取中,请继续等待......", EN = "Zero offset acquisition in progress, please continue to wait......" };
        Lang ZeroSuccessTips = new Lang { ZHCN = "零偏获取成功！", EN = "Zero offset obtained successfully!" };
        Lang ZeroFailedTips = new Lang { ZHCN = "零偏获取失败！", EN = "Zero offset obtained faileld!" };
        Lang ZeroBiasStateTips = new Lang { ZHCN = "零偏状态", EN = "Zero bias state" };
        Lang SetRangeTips = new Lang { ZHCN = "设置量程", EN = "Set range" };
        Lang SetRangeSuccessTips = new Lang { ZHCN = "设置量程成功！", EN = "Set the range successfully!" };
        Lang SetRangeFailedTips = new Lang { ZHCN = "设置量程失败！", EN = "Set the range failed!" };
        Lang LostWarningTips = new Lang { ZHCN = "出厂已用仪器标定，手动标定将会丢失已有标定的参数！", EN = "The factory has to use instrument calibration, the parameters of the manual will be lost for calibration!" };
        Lang DetermineTips = new Lang { ZHCN = "确定", EN = "Determine" };
        Lang CancelTips = new Lang { ZHCN = "取消", EN = "Cancel" };
        Lang CalibrationRange1Tips = new Lang { ZHCN = "请靠墙体转动“标定量程”，然后回到原位。", EN = "Please turn the “calibration range” against the wall and return to the original position." };
        Lang CalibrationRangeTips = new Lang { ZHCN = "标定量程", EN = "Calibration range" };
        Lang CalibrationTips = new Lang { ZHCN = "标定", EN = "Calibration" };
        Lang CalibrationRange2Tips = new Lang { ZHCN = "请靠墙体转动“标定量程(", EN = "Please turn the “calibration range” against the wall（" };
        Lang CalibrationRange3Tips = new Lang { ZHCN = ")”，然后回到原位。", EN = "）”And then return to the original position." };
        Lang CalibrationEndTips = new Lang { ZHCN = "标定结束", EN = "Calibration end" };
        Lang FactorRangeTips = new Lang { ZHCN = "范围最大2！", EN = "Range Up to 2" };
        Lang SystemPromptTips = new Lang { ZHCN = "系统提示", EN = "System prompt" };
        Lang CalibrationFactorsTips = new Lang { ZHCN = "标定因素", EN = "Calibration factors" };
        Lang SetFactorSuccessTips = new Lang { ZHCN = "设置标定因素成功！", EN = "Successfully set calibration factor！" };
        Lang SetFactorFaildTips = new Lang { ZHCN = "设置标定因素失败！", EN = "Failed set calibration factor！" };
        Lang IsNotNullTips = new Lang { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        Lang ValueRangeTips = new Lang { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        Lang DeviceAddressTips = new Lang { ZHCN = "设备地址", EN = "Device address" };
        Lang DeviceAddressSuccessTips = new Lang { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        Lang DeviceAddressFailedTips = new Lang { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };
        /// <summary>
        /// Eight display strings for FrmAdvanced. UpdateReg fills slots 0 to 5 from the GX, GY and
        /// GZ registers and their limits; slots 6 and 7 stay empty.
        /// </summary>
        string[] GyroParms = new string[] { "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Waiting limits read from GY_Limit and GZ_Limit. btnAutoZero_Click adds them to get the
        /// expected acquisition time in seconds.
        /// </summary>
        int[] ErrDelayTimes = new int[2];
        const string ModularName = "HWT101CT";
        /// <summary>
        /// Zero-offset state. btnAutoZero_Click sets -1 before starting and -2 while waiting. A
        /// reply sets it to 0 on success, and UpdateReg copies any CalSW value into it.
        /// </summary>
        int readStatu = -1;
        FrmAdvanced frmAdvanced;
        bool _isFrance = false;
        bool bolReadThread;
        /// <summary>
        /// One flag per factor box. Once the first CFactor or CFactorR report has filled its box,
        /// later reports leave the box unchanged.
        /// </summary>
        bool[] bolCFactors = new bool[2]{ false,false};
        /// <summary>
        /// Shared between btnAutoZero_Click and CountProcess, which calls changeStatu on it from
        /// the UI thread while the dialog is open.
        /// </summary>
        FrmMsg frmMsg;

        public HWT101Configurator()
        {
            InitializeComponent();
           
           
            // The address row and the second calibration set stay hidden here. UpdateReg shows the
            // second set only when CSaveFlag reports 4.
            lblretrieval_rate.Visible = true;
            cmbWT101RRate.Visible = true;

            lbldevice_address.Visible = false;
            tbAddr.Visible = false;
            btnChange.Visible = false;

            this.btn_Manual.Visible = false;
            this.label4.Visible = false;
            this.txt_CFactors.Visible = false;
            this.button_1.Visible = false;

        }

        /// <summary>
        /// 写寄存器
        /// </summary>
        /// <returns>0-正确；8-正在读取中</returns>
        int WriteReg(byte Addr, short sData, bool isSave, String strDescribe)
        {
            // Refuses to send while a read sequence holds bStatu, so callers get 8 and return
            // without showing a result message.
            if (bStatu != 0) return 8;
            int iRet = 0;
            List<byte[]> sends = new List<byte[]>();
            
            // A fixed five-byte frame always goes out before the register write.
            sends.Add(new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xb5 });
            // The value is split low byte first. For example, sData 360 (0x0168) gives the bytes
            // 0x68 then 0x01.
            sends.Add(new byte[] { 0xff, 0xaa, Addr, (byte)sData, (byte)(sData >> 8) });
            // With isSave set, a third frame addressing register 0 with zero data follows the
            // write.
            if (isSave)
                sends.Add(new byte[] { 0xff, 0xaa, 0x00, 0, 0 });

            for (int i = 0; i < sends.Count; i++)
            {
                DeviceModel.SendProtocolData(sends[i]);
            }

            ChangeStatuWithTranslate(strDescribe);

            return iRet;
        }

        /// <summary>
        /// 读寄存器
        /// </summary>
        /// <returns>0-正确</returns>
        int ReadReg(byte Addr, string strDescribe)
        {
            // Addr is a byte, so the last byte is always 0. The reply is not awaited here; it
            // comes back later through DeviceModel_OnKeyUpdate.
            byte[] bytes = new byte[5] { 0xff, 0xaa, 0x27, Addr, (byte)(Addr >> 8) };
            DeviceModel.SendProtocolData(bytes);
            ChangeStatuWithTranslate(strDescribe);
            return 0;
        }

        /// <summary>
        /// 处理底部消息
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke lets the worker threads in ReadParameterTh and CountProcess update the status
            // strip. When called on the UI thread, it runs immediately.
            this.Invoke(new Action<int>((input) =>
            {
                statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// 当前所占用的高度
        /// </summary>
        public int get_UserControlHeghit()
        {
            return this.Height;
        }

        /// <summary>
        /// 当准备好接收数据后发生
        /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it keeps a repeated Ready call from registering
            // DeviceModel_OnKeyUpdate twice.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;

            versionNumberLabel.Text = VersionTips+ DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        public override void OnCloseing()
        {
            // Detaches the handler that Ready attached, so no more updates reach this control.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            byte reg;
            short data;
            // Only keys that parse as a hex register byte with a decimal short value go on to
            // UpdateReg. Other keys fall through to the AsZ check.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out data) && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out reg))
            {
                // This runs on the event's own thread, so btnAutoZero_Click and CountProcess see
                // success even while the UI thread is busy. It applies only in the -2 waiting
                // state.
                if (reg == 0x48 && readStatu == -2 && data == 0)
                    readStatu = data;
                // The waiting-time limits are stored here as well, because btnAutoZero_Click reads
                // them while the UI thread is still inside its handler.
                if (reg == (byte)Reg.GY_Limit)
                    ErrDelayTimes[0] = data;
                else if (reg == (byte)Reg.GZ_Limit)
                    ErrDelayTimes[1] = data;
                // BeginInvoke queues UpdateReg on the UI thread and does not wait. If the UI
                // thread is sleeping inside a click handler, the update runs only after that
                // handler returns.
                this.BeginInvoke(new Action<int>((input) => { UpdateReg(reg, data); }), 1);
            }
            else if (key == "AsZ")
            {
                // AsZ values go straight to the advanced form's Z display while it is open;
                // otherwise they are dropped.
                if (frmAdvanced != null && !frmAdvanced.IsDisposed)
                {
                    this.Invoke(new Action<int>((input) => {
                        frmAdvanced.UpdateReg((byte)Reg.Z, double.Parse(value));
                    }), 1);
                }
            }
        }

        public override void ReadParameterTh()
        {
            // Holding bStatu blocks WriteReg while replies change the combos.
            bStatu = 1;
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                // The panel starts as offline with a red marker. An RSW or Baud reply turns it
                // online and lime in UpdateReg.
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                this.Enabled = false;
            }), 1);

            List<byte> ilist = new List<byte> {(byte)Reg.Rrate,
                                               (byte)Reg.Addr,
                                               (byte)Reg.CFactor,
                                               (byte)Reg.CRange360d,
                                               (byte)Reg.GY,
                                               (byte)Reg.GZ,
                                               (byte)Reg.GX,
                                               (byte)Reg.CSaveFlag };
            // Sorting sends the read requests in ascending register order.
            ilist.Sort();
            List<UInt16> RegList = new List<UInt16>();
            for (int i = 0; i < ilist.Count; i++)
            {
                if (i == 0) { RegList.Add(ilist[i]); }
                else
                if ((RegList[RegList.Count - 1] + 3) < ilist[i]) RegList.Add(ilist[i]);
            }

            for (int i = 0; i < ilist.Count; i++)
            {
                // Clearing the stored key first removes any stale value, so a later value for this
                // register comes from the new read.
                DeviceModel.RemoveKey(ilist[i].ToString("X2"));
                // "Read configuration" is 18 characters, so the padding adds 0 to 6 dots. For i =
                // 0..7 the widths are 18, 18, 18, 20, 19, 18, 24 and 24.
                ReadReg(ilist[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }

            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // bStatu stays 1 for another 500 ms after completion, so queued replies that set combo
            // indexes cannot trigger writes.
            Thread.Sleep(500);
            bStatu = 0;
        }

        /// <summary>
        /// 根据协议返回进行界面更新
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                // The first switch covers link state and the combos; the second, on the raw byte,
                // handles calibration registers. An exception such as an out-of-range
                // SelectedIndex is only logged.
                switch ((Reg)Addr)
                {
                    case Reg.RSW:
                        lbConnectStatus.Text =OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;

                    case Reg.Rrate:
                        Console.WriteLine("返回....RRATE=" + sData.ToString("x2"));
                        // The device value is one-based. For example, 3 selects index 2, and 0 or
                        // negative values select index 0. Assigning SelectedIndex raises
                        // cmbWT101RRate_SelectedIndexChanged, which WriteReg blocks while bStatu
                        // is 1.
                        cmbWT101RRate.SelectedIndex = sData > 0 ? sData-1 : 0;
                        break;

                    case Reg.Addr:
                        // Shown as hex with a 0x prefix. Convert.ToInt32(text, 16) in
                        // btnChange_Click accepts that prefix, so the text can be sent back
                        // unchanged.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;

                    case Reg.Baud:
                        lbConnectStatus.Text =OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        // One-based like Rrate. Any change of index fires
                        // cmbBaud_SelectedIndexChanged.
                        cmbBaud.SelectedIndex = sData > 0 ? sData-1 : 0;
                        break;
                }

                switch (Addr)
                {
                    // Rates are scaled by 1/1000 to three decimals: 1234 becomes "1.234". The
                    // limits are kept raw.
                    case (byte)Reg.GX:
                        GyroParms[0] = (sData / 1000.0).ToString("f3");
                        break;
                    case (byte)Reg.GX_Limit:
                        GyroParms[1] = sData.ToString();
                        break;
                    case (byte)Reg.GY:
                        GyroParms[2] = (sData / 1000.0).ToString("f3");
                        break;
                    case (byte)Reg.GY_Limit:
                        GyroParms[3] = sData.ToString();
                        ErrDelayTimes[0] = sData;
                        break;
                    case (byte)Reg.GZ:
                        GyroParms[4] = (sData / 1000.0).ToString("f3");
                        break;
                    case (byte)Reg.GZ_Limit:
                        GyroParms[5] = sData.ToString();
                        ErrDelayTimes[1] = sData;
                        break;
                    case (byte)Reg.CalSW:
                        readStatu = sData;
                        break;
                    case (byte)Reg.CFactor:
                        // Factors are scaled by 1/10000: 12345 shows as "1.23450". Only the first
                        // report since construction is shown.
                        if (!bolCFactors[0])
                        {
                            txtCFactors.Text = (sData / 10000.0).ToString("f5");
                            bolCFactors[0] = true;
                        }
                        break;
                    case (byte)Reg.CFactorR:
                        if (!bolCFactors[1])
                        {
                            txt_CFactors.Text = (sData / 10000.0).ToString("f5");
                            bolCFactors[1] = true;
                        }
                        break;
                    case (byte)Reg.CRange360d:
                        // Only 360, 720, 1080 and 2160 map to an index. Any other value leaves the
                        // current selection, and a change fires cmbRange_SelectedIndexChanged.
                        switch (sData)
                        {
                            case 360:
                                cmbRange.SelectedIndex = 0; break;
                            case 720:
                                cmbRange.SelectedIndex = 1; break;
                            case 1080:
                                cmbRange.SelectedIndex = 2; break;
                            case 2160:
                                cmbRange.SelectedIndex = 3; break;

                        }
                        break;
                    case (byte)Reg.CSaveFlag:
                        // When 4 is reported, the second calibration set (btn_Manual, label4,
                        // txt_CFactors, button_1) is shown and the first set is relabelled. Any
                        // other value hides that set again.
                        if (sData == 4)
                        {
                            this.btnManual.Text = ManualPositiveTips.ToString();
                            this.label3.Text = PositiveScaleTips.ToString();

                            this.btn_Manual.Visible = true;
                            this.label4.Visible = true;
                            this.txt_CFactors.Visible = true;
                            this.button_1.Visible = true;
                        }
                        else
                        {
                            this.btnManual.Text =ManualCalibrationTips.ToString();
                            this.label3.Text = ScalingFactorTips.ToString();

                            this.btn_Manual.Visible = false;
                            this.label4.Visible = false;
                            this.txt_CFactors.Visible = false;
                            this.button_1.Visible = false;

                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("err:" + ex.Message);
            }
        }
        //串口波特率
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips an empty selection, so the handler does not send for a combo with no item
            // chosen.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                cmbBaud.Enabled = false;

                // The register stores the one-based index, not the baud value itself.
                int retCode = WriteReg((byte)(Reg.Baud), (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString());
                cmbBaud.Enabled = true;
                if (retCode == 8) return;

                if (retCode == 0)
                {
                    Thread.Sleep(100);
                    // The local port switches to the chosen rate only after the write. The combo
                    // text must parse as an integer.
                    DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    // This save goes out after the port change, so it is sent at the new rate.
                    WriteReg(0, 0, true, SaveTips.ToString());
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                else
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        //内部采样频率
        private void cmbfrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbfrequency.Enabled = false;
            short frequency = 0;
            // Indexes 0 to 3 map to 1, 2, 5 and 10. With no selection (-1), 0 is written.
            switch (cmbfrequency.SelectedIndex)
            {
                case 0:
                    frequency = 1;
                    break;
                case 1:
                    frequency = 2;
                    break;
                case 2:
                    frequency = 5;
                    break;
                case 3:
                    frequency = 10;
                    break;
            }
            // The mapped value is written to the register named Port and saved.
            int retCode = WriteReg((byte)(Reg.Port), frequency, true, SetSamplingFrequencyTips.ToString());
            cmbfrequency.Enabled = true;
            if (retCode == 8) return;
            if (retCode == 0)
            {
                ChangeStatuWithTranslate(SetSamplingFrequencySuccessTips.ToString());
            }
            else

                ChangeStatuWithTranslate(SetSamplingFrequencyFailedTips.ToString());
        }

        //输出信号rrate
        private void cmbWT101RRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbWT101RRate.Enabled = false;
            // Stores the one-based index, matching the minus one applied in UpdateReg.
            int retCode = WriteReg((byte)(Reg.Rrate), (short)(cmbWT101RRate.SelectedIndex + 1), true, RetrievalRateTips.ToString());
            cmbWT101RRate.Enabled = true;
            if (retCode == 8) return;
            if (retCode == 0)
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else

                ChangeStatuWithTranslate(SetFailedTips.ToString());
        }

        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            btnZero_Z_Angle.Enabled = false;
            // Writes 0 to register 0x76 and saves.
            int retCode = WriteReg(0x76, 0,true, SetZaxisTips.ToString());
            btnZero_Z_Angle.Enabled = true;
            if (retCode == 8) return;
            if (retCode == 0)
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            else
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            btnGyroAutoCal.Enabled = false;
            ChangeStatuWithTranslate("......");
            // Requests the rates that fill GyroParms. Their replies are applied by UpdateReg only
            // after this handler returns, because UpdateReg is queued to the UI thread.
            ReadReg((byte)Reg.GY, "");
            Thread.Sleep(100);
            ReadReg((byte)Reg.GX, "");
            Thread.Sleep(100);

            // Reuses the open advanced form; a new one is built only when none exists or the old
            // one was closed.
            if (frmAdvanced == null || frmAdvanced.IsDisposed)
                frmAdvanced = new FrmAdvanced(new AlarmOption() { Protocol = ZalneTecProtocol.MelvolinStandardProtocol,DeviceModel  = this.DeviceModel
                    }
                   ,
                     GyroParms);
            frmAdvanced.Show();
            // Setting TopMost on and then off brings the form to the front without keeping it
            // above other windows.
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
            // Reset to -1 so that no leftover 0 from an earlier run counts as success.
            readStatu = -1;
            // Written without a save frame.
            WriteReg((byte)Reg.CalSW, 1,false, ObtainZeroTips.ToString());
            // Set after the write above, because WriteReg would refuse to send while bStatu is 1.
            // It blocks other writes while the two limits are read.
            bStatu = 1;
            ReadReg((byte)Reg.GY_Limit, WaitingTimeTips.ToString());
            Thread.Sleep(100);
            ReadReg((byte)Reg.GZ_Limit, WaitingTimeTips.ToString());
            Thread.Sleep(100);
            // A zero sum means no usable wait time arrived within the two 100 ms pauses, so
            // acquisition stops here.
            if ((ErrDelayTimes[0] + ErrDelayTimes[1]) == 0)
            {
                bStatu = 0;
                ChangeStatuWithTranslate(UnableWaitingTimeTips.ToString());
                btnAutoZero.Enabled = true;
                return;
            }
            bStatu = 0;

            // Must be true before the worker is queued, or CountProcess exits at once.
            bolReadThread = true;
            System.Threading.ThreadPool.QueueUserWorkItem(CountProcess);
            Console.WriteLine(ErrDelayTimes);
            // Set after queueing. CountProcess sees -1 first, which is not success.
            readStatu = -2;
            // Builds the wait text from the summed limits. For example, limits 10 and 5 give 15
            // seconds. The part after "|" is the follow-up text.
            string msg = string.Format(ExpectedThatTips+
                            (ErrDelayTimes[0] + ErrDelayTimes[1]).ToString("f0") + SecondsTips, (ErrDelayTimes[0] + ErrDelayTimes[1]).ToString("f0"));
            msg = msg+"|"+KeepWaitingTips;
            // The dialog gets the expected time plus 3 seconds in milliseconds. For 15 seconds
            // that is 18000.
            frmMsg = new FrmMsg(msg, Color.Black, "", (ErrDelayTimes[0] + ErrDelayTimes[1] + 3) * 1000);
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            frmMsg = null;
            bolReadThread = false;

                // Success is decided only by readStatu being 0 when the dialog closes.
                ChangeStatuWithTranslate(readStatu == 0 ? ZeroSuccessTips.ToString() : ZeroFailedTips.ToString());

            btnAutoZero.Enabled = true;
        }

        private void CountProcess(object state)
        {
            // Polls once a second until btnAutoZero_Click clears bolReadThread after the dialog
            // closes, or until success is seen.
            while (bolReadThread)
            {
                // Switches the open dialog to the success text for 3000 ms and then stops polling.
                if (readStatu == 0)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        frmMsg.changeStatu(ZeroSuccessTips.ToString(), 3000);//"零偏获取成功！"
                    });
                    break;
                }
                // The CalSW reply sets readStatu through UpdateReg.
                ReadReg((byte)Reg.CalSW, ZeroBiasStateTips.ToString());//查询状态
                Thread.Sleep(1000);
            }
        }

        private void cmbRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbRange.Enabled = false;
            short writeData = 0;

            // Indexes 0 to 3 write 360, 720, 1080 and 2160, the same values UpdateReg maps back.
            // With no selection, 0 is written.
            switch (cmbRange.SelectedIndex)
            {
                case 0:
                    writeData = 360; break;
                case 1:
                    writeData = 720; break;
                case 2:
                    writeData = 1080; break;
                case 3:
                    writeData = 2160; break;
            }
            int retCode = WriteReg((byte)Reg.CRange360d, writeData, true, SetRangeTips.ToString());
            cmbRange.Enabled = true;
            if (retCode == 8) return;
            if (retCode == 0)
                ChangeStatuWithTranslate(SetRangeSuccessTips.ToString());
            else
                ChangeStatuWithTranslate(SetRangeFailedTips.ToString());
        }

        private void btnManual_Click(object sender, EventArgs e)
        {
            btnManual.Enabled = false;
            // Nothing is written unless the user confirms the warning. bEnterResult is read after
            // Dispose.
            frmMsg = new FrmMsg(LostWarningTips.ToString(), Color.Red, DetermineTips+"|"+CancelTips);
            frmMsg.ShowDialog(this);//"确定|取消"
            frmMsg.Dispose();
            if (!frmMsg.bEnterResult)
            {
                btnManual.Enabled = true;
                return;
            }

            ChangeStatuWithTranslate(CalibrationRange1Tips.ToString());
            // The 0x76 write and a 300 ms pause come before calibration mode starts.
            WriteReg(0x76, 0, false, CalibrationRangeTips.ToString());
            Thread.Sleep(300);
            // CalSW 3 starts this calibration. The second set uses 4, and 0 ends either one.
            WriteReg((byte)(Reg.CalSW), 3, false, CalibrationTips.ToString());

            // The prompt includes the selected range text. The calibration lasts until the user
            // closes this modal dialog.
            string msg = string.Format(CalibrationRange2Tips + cmbRange.Text + CalibrationRange3Tips, cmbRange.Text);
            frmMsg = new FrmMsg(msg, Color.Black, CalibrationEndTips.ToString());
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            frmMsg = null;

            // Only the closing write saves; the earlier writes in this sequence send no save
            // frame.
            WriteReg((byte)(Reg.CalSW), 0, true, CalibrationEndTips.ToString());

            ChangeStatuWithTranslate(CalibrationEndTips.ToString());

            btnManual.Enabled = true;
        }

        private void btn_Manual_Click(object sender, EventArgs e)
        {
            // Same sequence as btnManual_Click, but with CalSW 4. It is reachable only after
            // CSaveFlag 4 makes this button visible.
            btn_Manual.Enabled = false;
            frmMsg = new FrmMsg(LostWarningTips.ToString(), Color.Red, DetermineTips + "|" + CancelTips);
            frmMsg.ShowDialog(this);//"确定|取消"
            frmMsg.Dispose();
            if (!frmMsg.bEnterResult)
            {
                btn_Manual.Enabled = true;
                return;
            }
            ChangeStatuWithTranslate(CalibrationRange1Tips.ToString());
            WriteReg(0x76, 0,false, CalibrationRangeTips.ToString());
            Thread.Sleep(300);
            WriteReg((byte)(Reg.CalSW), 4, false, CalibrationTips.ToString());

            string msg = string.Format(CalibrationRange2Tips + cmbRange.Text + CalibrationRange3Tips, cmbRange.Text);
            frmMsg = new FrmMsg(msg, Color.Black, CalibrationEndTips.ToString());
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            frmMsg = null;

            WriteReg((byte)(Reg.CalSW), 0,true, CalibrationEndTips.ToString());

            ChangeStatuWithTranslate(CalibrationEndTips.ToString());

            btn_Manual.Enabled = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (txtCFactors.Text == string.Empty) return;
            // The cap of 2 keeps the scaled value within a short: 2 × 10000 = 20000, below 32767.
            if (GetStringToDouble(txtCFactors.Text) > 2)
            {
                MessageBox.Show(FactorRangeTips.ToString());
                return;
            }
            // Scaled by 10000 and truncated: 1.23456 becomes 12345. Text that GetStringToDouble
            // rejects becomes 0 and is written as 0.
            short writeData = (short)(GetStringToDouble(txtCFactors.Text) * 10000);
            // The write goes ahead only after OK.
            if (MessageBox.Show(LostWarningTips.ToString(), SystemPromptTips.ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            button1.Enabled = false;
            int retCode = WriteReg((byte)Reg.CFactor, writeData, true, CalibrationFactorsTips.ToString());
            button1.Enabled = true;
            if (retCode == 8) return;
            if (retCode == 0)
                ChangeStatuWithTranslate(SetFactorSuccessTips.ToString());
            else
                ChangeStatuWithTranslate(SetFactorFaildTips.ToString());

        }

        /// <summary>
        /// Returns 0 for empty input or for any character other than digits, "." and "-". Otherwise
        /// it parses with the current culture. If that fails, dots become commas and it tries once
        /// more. Success on that retry sets _isFrance, so later calls swap the dots before the
        /// first try and give up after one failure.
        /// </summary>
        public double GetStringToDouble(string strVal)
        {
            double retVal = 0;
            string _val = strVal.Trim();

            var bolNumber = true;

            if (_val.Length > 0)
            {
                for (var i = 0; i < _val.Length; i++)
                {
                    var valTemp = _val.Substring(i, 1);
                    // Several dots or minus signs pass this check; TryParse then decides, and a
                    // failure leaves 0.
                    if (!"0123456789.-".Contains(valTemp))
                    {
                        bolNumber = false;
                        break;
                    }
                }
            }
            else
                bolNumber = false;

            if (bolNumber)
            {
                if (_isFrance)
                {
                    _val = _val.Replace(".", ",");
                }

                for (var i = 0; i < 2; i++)
                {
                    if (Double.TryParse(_val, out retVal))
                    {
                        if (i == 1)
                            _isFrance = true;
                        break;
                    }
                    else
                    {
                        if (_isFrance)
                        {
                            break;
                        }
                        else
                        {
                            _val = _val.Replace(".", ",");
                        }
                    }
                }
            }

            return retVal;
        }

        private void button_1_Click(object sender, EventArgs e)
        {
            if (txt_CFactors.Text == string.Empty) return;
            // Same limit and scaling as button1_Click, but the value goes to CFactorR and the
            // second factor box.
            if (GetStringToDouble(txt_CFactors.Text) > 2)
            {
                MessageBox.Show("范围最大2！");
                return;
            }
            short writeData = (short)(GetStringToDouble(txt_CFactors.Text) * 10000);
            if (MessageBox.Show(LostWarningTips.ToString(), SystemPromptTips.ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            button_1.Enabled = false;
            int retCode = WriteReg((byte)Reg.CFactorR, writeData, true, CalibrationFactorsTips.ToString());
            button_1.Enabled = true;
            if (retCode == 8) return;
            if (retCode == 0)
                ChangeStatuWithTranslate(SetFactorSuccessTips.ToString());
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
            // Parses as hex with an optional 0x prefix. Values above 0x7F are rejected with a
            // message.
            if (Convert.ToInt32(tbAddr.Text, 16) > 127)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte addr = 0;
            btnChange.Enabled = false;
            // The whole panel stays disabled until the address change finishes.
            this.Enabled = false;
            ChangeStatuWithTranslate("...");
            // For example, "0x50" gives 80. DeviceModel.SetAddr then receives the decimal string
            // "80".
            addr = Convert.ToByte(tbAddr.Text, 16);
            int retCode = WriteReg((byte)Reg.Addr, addr, true, DeviceAddressTips.ToString());
            btnChange.Enabled = true;
            if (retCode == 8) { this.Enabled = true; return; }
            if (retCode == 0)
            {
                Thread.Sleep(100);
                // The new address is applied locally 100 ms after the write. Then a further frame
                // to register 0 is sent, and the device name is broadcast.
                DeviceModel.SetAddr(addr.ToString());
                WriteReg(0, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());

            // Re-enables the panel on the normal path. A return of 8 re-enables it earlier.
            this.Enabled = true;
        }
    }
}
