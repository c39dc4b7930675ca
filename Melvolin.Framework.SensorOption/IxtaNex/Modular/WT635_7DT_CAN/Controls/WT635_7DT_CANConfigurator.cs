/*
 * Provides the configuration panel for a register-based sensor: it reads device registers into the
 * controls and turns user edits into register write frames. ReadParameterTh sends one read request
 * per register. The device model then raises OnKeyUpdate for each reply, and
 * DeviceModel_OnKeyUpdate parses the register number and value and calls UpdateReg on the UI
 * thread. UpdateReg sets the matching control and forwards the value to any open child form.
 * Control handlers call WriteReg, which builds five-byte frames and hands them to
 * DeviceModel.SendProtocolData. The bStatu field is shared by these paths: while it is 1 during a
 * read, WriteReg refuses to send, so selections set from replies are not echoed back to the
 * device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.MagCal.Forms;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using System.Threading;

namespace Melvolin.IxtaNex.Modular.WT635_7DT_CAN.Controls
{
    /// <summary>
    /// 普通型用户界面
    /// </summary>
    public partial class WT635_7DT_CANConfigurator : WinformConfigurator
    {
        /// <summary>
        /// 告警窗体
        /// </summary>
        private Alarm formAlarm;
        private Framework.MagCal.Forms.FrmCalibration frmCalibration;
        /// <summary>
        /// 加速度校准窗体
        /// </summary>
        private Framework.Control.Modular.AccCal.Controls.AccCal formAcc;
        /// <summary>
        /// Read state: 0 when idle, 1 while ReadParameterTh sends requests, and 2 once the GPS time
        /// zone reply has arrived during that read. WriteReg refuses only at 1, while
        /// btnDefault_Click and cmbOrient_SelectedIndexChanged act only at 0.
        /// </summary>
        private byte bStatu;
        /// <summary>
        /// Item counts of the four D-mode combo boxes, captured in the constructor after the
        /// developer-only D1 item is added; the D1 to D3 handlers write only indexes below these
        /// counts.
        /// </summary>
        private int[] ModeDCount { get; set; } = new int[4];

        /// <summary>
        /// Kept across clicks so btnGyroAutoCal_Click reuses an open instance, and UpdateReg
        /// forwards each register reply to it while it is not disposed.
        /// </summary>
        private FrmGyroAutoCalPerms frmGyroAutoCalPerms;//陀螺仪自动校准允许条件窗体

        /// <summary>
        /// UpdateReg fills the slots as follows: 0 from GyroRawTemSCAL and 1 from GyroRawXSCALE,
        /// each as value/1000 with three decimals, 2 from GyroRawWUSC as raw text, and 3 from
        /// GyroAutoCal. The array is handed to FrmGyroAutoCalPerms when that form is created.
        /// </summary>
        string[] GyroParms = new string[] { "", "", "", "" };//陀螺仪自动校准允许条件参数
        /// <summary>
        /// 初始化
        /// </summary>
        public WT635_7DT_CANConfigurator()
        {
            // The list edits below work on the designer items, so they must follow
            // InitializeComponent.
            InitializeComponent();
            // cmbRate starts with 12 designer items, and removing index 9 leaves 11.
            // cmbRate_SelectedIndexChanged adds one extra to the rate code from index 9 on, so the
            // codes written are 1 to 9, 11 and 12, and 10 is never sent.
            cmbRate.Items.RemoveAt(9);
            if (IsDeveloper)
            {
                // Developer builds get one more D1 choice, and because ModeDCount is captured
                // below, this extra item is counted too.
                cbModeD1.Items.Add("CLR");
            }
            ModeDCount[0] = cbModeD0.Items.Count;
            ModeDCount[1] = cbModeD1.Items.Count;
            ModeDCount[2] = cbModeD2.Items.Count;
            ModeDCount[3] = cbModeD3.Items.Count;
            // The three per-axis boxes are shown only to developers, and UpdateReg fills them from
            // Axis6DO only for developers as well.
            checkBox10.Visible = this.IsDeveloper;
            checkBox14.Visible = this.IsDeveloper;
            checkBox15.Visible = this.IsDeveloper;
            AddMouseEvent(this);
            versionNumberLabel.Text = "";
            // The groupBox1 fields, the sleep and alarm buttons and the time calibration menu item
            // are hidden, though their handlers stay wired in the designer code.
            groupBox1.Visible = false;
            btnSleep.Visible = false;
            btnAlarm.Visible = false;
            toolStripMenuItem1.Visible = false;
            // The designer item list is replaced by seven numeric strings; UpdateReg maps an
            // Air_velocity reply outside 0 to 6 to index 0.
            cmbAirVelocity.Items.Clear();
            cmbAirVelocity.Items.Add("300");
            cmbAirVelocity.Items.Add("1200");
            cmbAirVelocity.Items.Add("2400");
            cmbAirVelocity.Items.Add("9600");
            cmbAirVelocity.Items.Add("19200");
            cmbAirVelocity.Items.Add("38400");
            cmbAirVelocity.Items.Add("62500");
        }

        private DateTime startTime = DateTime.Now;

        private bool bolGoTo = true;

        #region 工作状态
        /// <summary>
        /// 准备工作
        /// </summary>
        public override void Ready()
        {
            // Removing before adding keeps exactly one subscription even when Ready runs more than
            // once; OnCloseing removes it again.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            this.DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            versionNumberLabel.Text = VersionTips + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
            // The coefficient boxes start from the values the device model already holds under
            // these keys, and btnCoefficientSet_Click writes them back later.
            txtTepm.Text = DeviceModel.GetDeviceData(WT635_7DTSensorKey.TemperatureSCALEH);
            txtAccFactorX.Text = DeviceModel.GetDeviceData(WT635_7DTSensorKey.AccXSCALEH);
            txtAccFactorY.Text = DeviceModel.GetDeviceData(WT635_7DTSensorKey.AccYSCALEH);
            txtAccFactorZ.Text = DeviceModel.GetDeviceData(WT635_7DTSensorKey.AccZSCALEH);
            txtAngularX.Text = DeviceModel.GetDeviceData(WT635_7DTSensorKey.AsXSCALEH);
            txtAngularY.Text = DeviceModel.GetDeviceData(WT635_7DTSensorKey.AsYSCALEH);
            txtAngularZ.Text = DeviceModel.GetDeviceData(WT635_7DTSensorKey.AsZSCALEH);
        }

        /// <summary>
        /// 工作准备结束
        /// </summary>
        public override void OnCloseing()
        {
            // After this, replies no longer reach UpdateReg through this control.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// 读取当前参数
        /// </summary>
        public override void ReadParameterTh()
        {
            // Setting 1 before any request makes WriteReg refuse, so the combo-box handlers fired
            // by UpdateReg while replies come in do not write values back.
            bStatu = 1;
            // Invoke runs the block on the control's UI thread. The form is disabled and shown
            // offline until the RSW reply turns the indicator green in UpdateReg.
            this.Invoke(new Action<int>((input) =>
            {
                btnGyroAutoCal.Visible = false;
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                this.Enabled = false;
            }), 1);

            // Registers requested in one pass; GyroAutoCal is listed twice and so is requested
            // twice.
            List<Byte> regList = new List<Byte>
            {
                (byte)Reg.RSW,
                (byte)Reg.RRATE,
                (byte)Reg.BAUD,
                (byte)Reg.ADDR,
                (byte)Reg.BANDWIDTH,
                (byte)0x21,
                (byte)Reg.INSTALLDIR,
                (byte)Reg.ALGORITHM,
                (byte)Reg.GyroAutoCal,
                (byte)Reg.MODEI0,
                (byte)Reg.MODEI1,
                (byte)Reg.MODEI2,
                (byte)Reg.MODEI3,
                (byte)Reg.GPSTIMEZONE,
                (byte)Reg.REFREG,
                (byte)0x12,
                (byte)0x16,
                (byte)0x2D,
                (byte)0x69,
                (byte)Reg.GyroRawXSCALE,
                (byte)Reg.GyroRawWUSC,
                (byte)Reg.GyroAutoCal,
                (byte)Reg.Asix_Z,
                (byte)Reg.Air_velocity,
                (byte)Reg.Device_Id,
                (byte)Reg.Upload_Interval,
                (byte)Reg.Axis6DO,
                (byte)0x7F,
                (byte)0x83,
            };
            // Sorting makes the requests go out in ascending register order.
            regList.Sort();
            List<Object> regGroup = new List<Object>();
            // Keeps the first register and then each register more than 3 past the last one kept.
            // For 0x02, 0x03, 0x06 it keeps 0x02 and 0x06, because 2+3 is not below 3 but is below
            // 6.
            for (int i = 0; i < regList.Count; i++)
            {
                if (i == 0)
                {
                    regGroup.Add((UInt16)regList[i]);
                }
                else if ((UInt16)regGroup[regGroup.Count - 1] + 3 < regList[i])
                {
                    regGroup.Add((UInt16)regList[i]);
                }
            }
            for (int i = 0; i < regList.Count; i++)
            {
                // Each key is the register as two uppercase hex digits, for example 0x2D becomes
                // "2D", the same form DeviceModel_OnKeyUpdate parses back with HexNumber.
                this.DeviceModel.RemoveKey(regList[i].ToString("X2"));
                // The label is 18 characters long, so the dots added are 6 % (i + 1). That gives
                // none for the first three requests, 2 for the fourth, 1 for the fifth, none for
                // the sixth and 6 from the seventh on.
                ReadReg(regList[i], "Read configuration".PadRight(18 + (6 % (i + 1)), '.'));
            }

            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // bStatu stays non-zero for 500 ms after the last request, so replies landing in that
            // window are still handled under the read state.
            Thread.Sleep(500);
            bStatu = 0;
        }

        /// <summary>
        /// 更新一个寄存器值
        /// </summary>
        /// <param name="Addr"></param>
        public void UpdateReg(byte Addr, Int16 sData)
        {
            // Every open, undisposed child form gets the reply first, even when the switch below
            // has no case for the register.
            if (formAcc != null && !formAcc.IsDisposed)
            {
                formAcc.UpdateReg(Addr, sData);
            }
            if (formAlarm != null && !formAlarm.IsDisposed)
            {
                formAlarm.UpdateReg(Addr, sData);
            }
            if (frmGyroAutoCalPerms != null && !frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms.UpdateReg(Addr, sData);
            }
            try
            {
                // The raw byte is cast onto Reg. Setting a different SelectedIndex here raises
                // that combo box's SelectedIndexChanged handler, which calls WriteReg and is
                // blocked only while bStatu is 1.
                switch ((Reg)Addr)
                {
                    #region 更改设备地址
                    case Reg.RSW:
                        {
                            // An RSW reply is what marks the device online here.
                            UpdateRSW(sData);
                            lbConnectStatus.Text = OnlineTips.ToString();
                            pictureBox1.BackColor = Color.Lime;
                            Console.WriteLine("RSW");
                        }
                        break;

                    case Reg.RRATE:
                        Console.WriteLine("返回....RRATE=" + sData.ToString("x2"));
                        // Rate codes from 0x0B up map to index sData - 2, clamped to the last
                        // item; smaller codes map to sData - 1, with 0 and negatives giving 0. For
                        // example, 11 gives index 9, 12 gives 10 and 3 gives 2, while 20 is
                        // clamped to 10 with the 11 items left by the constructor.
                        if (sData >= 0x0b)
                        {
                            cmbRate.SelectedIndex = (sData - 2) >= cmbRate.Items.Count ? (cmbRate.Items.Count - 1) : (sData - 2);
                        }
                        else
                        {
                            cmbRate.SelectedIndex = sData > 0 ? (sData - 1) : 0;
                        }
                        break;

                    case Reg.BAUD:
                        // The register value is the item index and negatives become 0. A value
                        // past the list end makes SelectedIndex throw, and the catch below only
                        // logs it.
                        cmbBaud.SelectedIndex = sData > 0 ? sData : 0;
                        break;

                    case Reg.ADDR:
                        // Shown as hex with a 0x prefix, for example 80 becomes "0x50".
                        // btnChange_Click parses this text back in base 16, which accepts that
                        // prefix.
                        tbAddr.Text = $"0x{sData.ToString("X2")}";
                        break;

                    case Reg.MODEI0:
                        // An out-of-range mode value leaves the selection unchanged instead of
                        // throwing; the other mode boxes, bandwidth, orientation, algorithm and
                        // time zone use the same guard.
                        if (sData >= 0 && sData < cbModeD0.Items.Count)
                        {
                            cbModeD0.SelectedIndex = sData;
                        }
                        break;

                    case Reg.MODEI1:
                        if (sData >= 0 && sData < cbModeD1.Items.Count)
                        {
                            cbModeD1.SelectedIndex = sData;
                        }
                        break;
                    case Reg.MODEI2:
                        if (sData >= 0 && sData < cbModeD2.Items.Count)
                        {
                            cbModeD2.SelectedIndex = sData;
                        }
                        break;
                    case Reg.MODEI3:
                        if (sData >= 0 && sData < cbModeD3.Items.Count)
                        {
                            cbModeD3.SelectedIndex = sData;
                        }
                        break;

                    #endregion
                    case Reg.BANDWIDTH:
                        if (sData >= 0 && sData < cmbBandWidth.Items.Count)
                        {
                            cmbBandWidth.SelectedIndex = sData;
                        }
                        break;

                    case Reg.INSTALLDIR:
                        if (sData >= 0 && sData < cmbOrient.Items.Count)
                        {
                            cmbOrient.SelectedIndex = sData;
                        }
                        break;

                    case Reg.ALGORITHM:
                        if (sData >= 0 && sData < cmbAlgrithm.Items.Count)
                        {
                            cmbAlgrithm.SelectedIndex = sData;
                        }
                        break;

                    case Reg.GyroAutoCal:
                        // Value 0 means checked, matching cbGyroAutoCal_Click, which writes 0 to
                        // check and 1 to clear. The parameter button appears only for values above
                        // 4.
                        cbGyroAutoCal.Checked = sData == 0x00;
                        GyroParms[3] = sData.ToString();
                        btnGyroAutoCal.Visible = sData > 4 ? true : false;
                        break;
                    case Reg.GPSTIMEZONE:
                        if (sData >= 0 && sData < cmbGps_Time_Zone.Items.Count)
                        {
                            cmbGps_Time_Zone.SelectedIndex = sData;
                        }
                        // The time zone reply moves the read state from 1 to 2, which lets
                        // WriteReg send again before ReadParameterTh resets the state to 0.
                        if (bStatu == 1)
                        {
                            bStatu = 2;
                        }
                        break;
                    case Reg.Asix_Z:
                        break;

                    case Reg.GyroRawTemSCAL:
                        // For example, 1234 becomes "1.234".
                        GyroParms[0] = ((double)sData / 1000).ToString("f3");
                        break;
                    case Reg.GyroRawXSCALE:
                        GyroParms[1] = ((double)sData / 1000).ToString("f3");
                        break;
                    case Reg.GyroRawWUSC:
                        GyroParms[2] = sData.ToString();
                        break;

                    case Reg.Axis6DO://开发人员：双轴
                        if (IsDeveloper)
                        {
                            // The value is written in binary and left-padded to four digits, and
                            // digits 1, 2 and 3 drive boxes 15, 14 and 10. For example, 5 gives
                            // "0101", so boxes 15 and 10 are checked and 14 is cleared;
                            // checkBox10_Click builds the value in the same order.
                            string s = Convert.ToString(sData, 2);
                            s = "".PadLeft(4 - s.Length, '0') + s;
                            checkBox15.Checked = s.Substring(1, 1) == "1";
                            checkBox14.Checked = s.Substring(2, 1) == "1";
                            checkBox10.Checked = s.Substring(3, 1) == "1";
                        }
                        break;

                    case Reg.Air_velocity://空速监测
                        // A value outside the list selects the first item.
                        cmbAirVelocity.SelectedIndex = sData < 0 || sData >= cmbAirVelocity.Items.Count ? 0 : sData;
                        break;
                    case Reg.Device_Id://非接触循迹设备ID
                        // The Device_Id reply fills txtChannel, not txtDeviceId.
                        txtChannel.Text = sData.ToString();
                        break;
                    case Reg.Upload_Interval://非接触循迹上传间隔
                        txtUploadInterval.Text = sData.ToString();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from a control update, such as an out-of-range index, is written
                // to the console and that reply is dropped.
                Console.WriteLine("err:" + ex.Message);
            }
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Only replies whose value parses as a decimal Int16 and whose key parses as a hex
            // byte are passed on; for example, key "2D" with value "5" calls UpdateReg(0x2D, 5).
            // The call is marshalled to the UI thread because it changes controls.
            if (Int16.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out Int16 data))
            {
                if (Byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Byte reg))
                {
                    this.Invoke(new Action<int>((input) =>
                    {
                        UpdateReg(reg, data);
                    }), 1);
                }
            }
        }

        /// <summary>
        /// 更改状态信息
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke lets this be called from threads other than the UI thread, including from
            // inside other Invoke blocks.
            this.Invoke(new Action<int>((input) =>
            {
                statusLabel.Text = msg;
            }), 1);
        }
        #endregion
        /// <summary>
        /// 写寄存器
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="value"></param>
        /// <param name="isSave"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe, bool IsUnlock = true)
        {
            // While a read is in progress nothing is sent and false is returned, and callers then
            // report failure. A true result only means the frames were handed to the device model,
            // not that the device answered.
            if (bStatu == 1)
            {
                return false;
            }
            List<byte[]> cmd = new List<byte[]>();
            // Each frame is FF AA, then the register, then the value's low byte and high byte.
            // When IsUnlock is true, a fixed frame in that layout goes first;
            // btnCoefficientSet_Click clears it for every write after its first.
            if (IsUnlock)
            {
                byte[] cmd0 = new byte[5] { (byte)0xFF, (byte)0xAA, (byte)0x69, (byte)0x88, (byte)0xB5 };
                cmd.Add(cmd0);
            }
            // For example, register 0x03 with value 0x0123 gives FF AA 03 23 01.
            byte[] cmd1 = new byte[5] { (byte)0xFF, (byte)0xAA, reg, (byte)value, (byte)(value >> 8) };
            cmd.Add(cmd1);
            if (isSave)
            {
                // With isSave, a trailing frame for register 0 with value 0 follows the register
                // write.
                byte[] cmd2 = new byte[5] { (byte)0xFF, (byte)0xAA, (byte)0x00, (byte)0x00, (byte)0x00 };
                cmd.Add(cmd2);
            }
            for (int i = 0; i < cmd.Count; i++)
            {
                this.DeviceModel.SendProtocolData(cmd[i]);
            }
            ChangeStatuWithTranslate(strDescribe);
            return true;
        }

        /// <summary>
        /// 读取寄存器的值
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        /// <returns></returns>
        private int ReadReg(UInt16 Addr, string strDescribe)
        {
            try
            {
                // A read request reuses the write layout, with register 0x27 and the address to
                // read as the value, low byte first. The method returns 1 once the request was
                // handed over and 0 if that threw.
                byte[] RegReadBuf = new byte[5] { 0xff, 0xaa, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                DeviceModel.SendProtocolData(RegReadBuf);
                ChangeStatuWithTranslate(strDescribe);
                return 1;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        #region 控件事件

        #region 0 设备类

        /// <summary>
        /// 恢复默认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Acts only when no read is active.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Writes 1 to SAVE without the trailing save frame. After 50 ms it switches the
            // model's address and local port baud, writes 0 to SAVE, and then re-reads every
            // register with the new settings.
            if (WriteReg((byte)Reg.SAVE, 1, false, RestoreSettingTips.ToString()))
            {
                Thread.Sleep(50);
                this.DeviceModel.SetAddr("80");
                this.DeviceModel.SetSerialPortBaud(9600);
                WriteReg((byte)Reg.SAVE, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                this.ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
        }

        private void btnSleep_Click(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Not guarded by bStatu, so during a read WriteReg refuses and the failure text is
            // shown.
            if (WriteReg((byte)Reg.Sleep, 1, false, SetSleepTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
            }

        }

        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // A disposed or never-created alarm form is rebuilt, while an open one is just shown
            // again; UpdateReg keeps feeding it register replies.
            if (formAlarm == null || formAlarm.IsDisposed)
            {
                formAlarm = new Alarm(new AlarmOption()
                {
                    DeviceModel = DeviceModel,
                    Protocol = ZalneTecProtocol.MelvolinStandardProtocol
                });
            }
            formAlarm.Show();
        }


        private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // The register value is the selected index, followed by a trailing save frame.
            if (WriteReg((byte)Reg.ALGORITHM, (short)cmbAlgrithm.SelectedIndex, true, SetAlgorithmTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAlgorithmSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAlgorithmFailedTips.ToString());
            }
            // Zeroing the Z angle is allowed only with algorithm index 1, whether or not the write
            // succeeded.
            btnZero_Z_Angle.Enabled = cmbAlgrithm.SelectedIndex == 1;
        }

        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored whenever bStatu is not 0, so an orientation set by UpdateReg during a read
            // is never written back.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg((byte)Reg.INSTALLDIR, (short)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString()))
            {
                ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
            }
        }
        #endregion

        #region 1 校准类
        /// <summary>
        /// 加速度校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the modal calibration dialog is open.
            btnAcceleration.Enabled = false;
            FrmAccCal frmAccCal = new FrmAccCal(new AccCalOption()
            {
                DeviceModel = DeviceModel,
                Protocol = ZalneTecProtocol.MelvolinStandardProtocol
            });
            frmAccCal.ShowDialog();
            btnAcceleration.Enabled = true;
        }

        /// <summary>
        /// Called by btnMagnitude_Click just before a new magnetic calibration form is created.
        /// </summary>
        private void ChechMagnetism()
        {
            List<String> MagnetismParms = new List<string>();
            // These three checks force acceleration, velocity and magnetism output on. The new
            // word is then written when one of them changed.
            if (!checkBox2.Checked)
            {
                checkBox2.Checked = true;
                MagnetismParms.Add("2");
            }
            if (!checkBox3.Checked)
            {
                checkBox3.Checked = true;
                MagnetismParms.Add("3");
            }
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                MagnetismParms.Add("5");
            }
            if (MagnetismParms.Count > 0)
            {
                // The whole output word from GetOutput is written, not only the bits just added.
                WriteReg((byte)Reg.RSW, GetOutput(), true, SetReturnContentTips.ToString());
            }

        }

        /// <summary>
        /// 磁场校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMagnitude_Click(object sender, EventArgs e)
        {
            // Box 5 was just checked, so GetOutput cannot be 0 inside checkBox1_Click and its null
            // sender is never cast there; that call writes the new output word.
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                checkBox1_Click(null, null);
            }
            // ChechMagnetism and a new form run only when no calibration form is open; an open one
            // is only brought forward.
            if (frmCalibration == null || frmCalibration.IsDisposed)
            {
                ChechMagnetism();
                frmCalibration = new Framework.MagCal.Forms.FrmCalibration(DeviceModel, ZalneTecProtocol.MelvolinStandardProtocol);
            }

            frmCalibration.Show();
            // Setting TopMost on and then off brings the window to the front without keeping it
            // above other windows.
            frmCalibration.TopMost = true;
            frmCalibration.TopMost = false;
        }

        /// <summary>
        /// Builds the output word from boxes 1 to 9 and 11 to 13 as bits 0x0001 to 0x0800. Boxes
        /// 10, 14 and 15 belong to Axis6DO instead. For example, boxes 1, 2 and 5 give 0x0013;
        /// UpdateRSW is the inverse.
        /// </summary>
        private Int16 GetOutput()
        {
            Int16 data = 0;
            if (checkBox1.Checked)
            {
                data += 0x0001;
            }
            if (checkBox2.Checked)
            {
                data += 0x0002;
            }
            if (checkBox3.Checked)
            {
                data += 0x0004;
            }
            if (checkBox4.Checked)
            {
                data += 0x0008;
            }
            if (checkBox5.Checked)
            {
                data += 0x0010;
            }
            if (checkBox6.Checked)
            {
                data += 0x0020;
            }
            if (checkBox7.Checked)
            {
                data += 0x0040;
            }
            if (checkBox8.Checked)
            {
                data += 0x0080;
            }
            if (checkBox9.Checked)
            {
                data += 0x0100;
            }

            if (checkBox11.Checked)
            {
                data += 0x0200;
            }
            if (checkBox12.Checked)
            {
                data += 0x0400;
            }
            if (checkBox13.Checked)
            {
                data += 0x0800;
            }
            return data;
        }

        /// <summary>
        /// Sets each box from its bit of the RSW word, the inverse of GetOutput; for example,
        /// 0x0901 checks boxes 1, 9 and 13 and clears the rest.
        /// </summary>
        private void UpdateRSW(Int16 sTemp)
        {
            checkBox1.Checked = (sTemp & 0x0001) == 0x0001;
            checkBox2.Checked = (sTemp & 0x0002) == 0x0002;
            checkBox3.Checked = (sTemp & 0x0004) == 0x0004;
            checkBox4.Checked = (sTemp & 0x0008) == 0x0008;
            checkBox5.Checked = (sTemp & 0x0010) == 0x0010;
            checkBox6.Checked = (sTemp & 0x0020) == 0x0020;
            checkBox7.Checked = (sTemp & 0x0040) == 0x0040;
            checkBox8.Checked = (sTemp & 0x0080) == 0x0080;
            checkBox9.Checked = (sTemp & 0x0100) == 0x0100;
            checkBox11.Checked = (sTemp & 0x0200) == 0x0200;
            checkBox12.Checked = (sTemp & 0x0400) == 0x0400;
            checkBox13.Checked = (sTemp & 0x0800) == 0x0800;
            if (IsDeveloper)
            {
                string smp = sTemp.ToString("x4");
                string smp1 = Convert.ToString(Convert.ToByte(("0" + smp.Substring(0, 1)), 16), 2);
            }
        }

        /// <summary>
        /// 设置回传内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            try
            {
                // Shared by the output boxes. When Click runs, the box's Checked state already
                // reflects the click, so the word includes it.
                Int16 combined = GetOutput();
                // An empty output is refused: the clicked box is checked again and the word
                // rebuilt, so at least that box's bit is set.
                if (combined == 0)
                {
                    MessageBox.Show(OutputNotNullTips.ToString());
                    ((CheckBox)sender).Checked = true;
                    combined = GetOutput();
                }
                // Bit 0x0800 (box 13) forces 0x0100 (box 9) on too, and UpdateRSW refreshes the
                // boxes to show it; for example, 0x0801 becomes 0x0901.
                if ((combined & 0x0800) == 0x0800)
                {
                    combined |= 0x100;
                    UpdateRSW(combined);
                }
                // Written with a trailing save frame; on a refused write no status is set here.
                bool rst = WriteReg((byte)Reg.RSW, combined, true, SetReturnContentTips.ToString());
                if (IsDeveloper)
                {
                    // This applies when box 4 (angle output) is clicked: on, the three axis boxes are
                    // enabled; off, they are cleared and disabled and the axis register is written as 0.
                    if (sender == checkBox4)
                    {
                        if (checkBox4.Checked)
                        {
                            checkBox15.Enabled = true;
                            checkBox14.Enabled = true;
                            checkBox10.Enabled = true;
                        }
                        else
                        {
                            checkBox15.Checked = false;
                            checkBox14.Checked = false;
                            checkBox10.Checked = false;
                            checkBox15.Enabled = false;
                            checkBox14.Enabled = false;
                            checkBox10.Enabled = false;
                            // Clearing the angle output also writes and saves 0 to the axis
                            // register.
                            WriteReg((byte)Reg.Axis6DO, 0, true, SetOutputShaftTips.ToString());
                        }
                    }
                }
                if (rst)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 校准高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHeight_Click(object sender, EventArgs e)
        {
            // Height, Z-zero and angle reference all write REFREG, each with its own value (3, 4
            // and 8), followed by a save frame.
            if (WriteReg((byte)Reg.REFREG, 3, true, CalibrationHeightTips.ToString()))
            {
                ChangeStatuWithTranslate(CalibrationHeightSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationHeightFailedTips.ToString());
            }
        }
        /// <summary>
        /// 设置Z轴角度置零
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            // Writes value 4 to REFREG; the button is enabled only while cmbAlgrithm has index 1.
            if (WriteReg((byte)Reg.REFREG, 4, true, SetZaxisTips.ToString()))
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
            }
        }
        /// <summary>
        /// 设置角度参考
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            // Writes value 8 to REFREG.
            if (WriteReg((byte)Reg.REFREG, 8, true, SetAngleTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAngleSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAngleFailedTips.ToString());
            }
        }
        #endregion

        #region 2 范围类
        /// <summary>
        /// 设置带宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // The bandwidth register value is the selected index.
            if (WriteReg((byte)Reg.BANDWIDTH, (short)cmbBandWidth.SelectedIndex, true, SetBandwidthTips.ToString()))
            {
                ChangeStatuWithTranslate(SetBandwidthSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetBandwidthFailedTips.ToString());
            }
        }
        /// <summary>
        /// 设置GPS时区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // The one-second sleep runs on the UI thread, so the form does not respond during it.
            System.Threading.Thread.Sleep(1000);
            // The register value is the selected index, 0 to 24 for the 25 designer items.
            if (WriteReg((byte)Reg.GPSTIMEZONE, (byte)cmbGps_Time_Zone.SelectedIndex, true, SetGPSTimeTips.ToString()))
            {
                ChangeStatuWithTranslate(SetGPSTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetGPSTimeFailedTips.ToString());
            }
        }

        #endregion

        #region 3 通讯类
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is sent while the text is empty.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                // The device is given the new index first. Only after that write is handed over
                // does the local port switch to the item text parsed as an int, and text that does
                // not parse reports failure.
                if (WriteReg((byte)Reg.BAUD, (short)cmbBaud.SelectedIndex, true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        this.DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                        ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    }
                    catch (Exception ex)
                    {
                        ChangeStatuWithTranslate(SetFailedTips.ToString());
                    }
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }
        /// <summary>
        /// 回传速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The rate code is the index plus 1, plus one more from index 9 on. For example, index
            // 8 writes 9, index 9 writes 11 and index 10 writes 12, and UpdateReg maps 11 and 12
            // back to 9 and 10.
            byte RetrievalRate = (byte)(cmbRate.SelectedIndex + 1);
            if (cmbRate.SelectedIndex >= 9)
            {
                RetrievalRate += 1;
            }
            if (WriteReg((byte)Reg.RRATE, RetrievalRate, true, RetrievalRateTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            // The text is parsed as hex and must not exceed 0x7F. Text that is not hex gets the
            // range message.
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

            // Values up to 0x7F pass. For example, "0x50" parses to 80 and is accepted, while "80"
            // parses to 128 and is refused.
            if (iAddr > 0x7F)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte addr = Convert.ToByte(tbAddr.Text, 16);
            // The address is written without a save frame. After 100 ms the model moves to the new
            // address, then SAVE is written, so it goes out after the switch, and finally a naming
            // broadcast is sent for the device.
            if (WriteReg((byte)Reg.ADDR, addr, false, DeviceAddressTips.ToString()))
            {
                Thread.Sleep(100);
                // SetAddr receives the byte as decimal text, for example 0x50 becomes "80".
                this.DeviceModel.SetAddr(addr.ToString());
                WriteReg((byte)Reg.SAVE, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置D0模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // D0 writes every index, while D1 to D3 first compare against ModeDCount.
            if (WriteReg((byte)Reg.MODEI0, (short)cbModeD0.SelectedIndex, true, D0ModeTips.ToString()))
            {
                ChangeStatuWithTranslate("D0 Mode Set OK!");
            }
            else
            {
                ChangeStatuWithTranslate("D0 Mode Set Error!");
            }
        }

        /// <summary>
        /// 设置D1模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ModeDCount[1] includes the developer CLR item, so every listed D1 choice is written
            // as its index.
            if (cbModeD1.SelectedIndex < ModeDCount[1])
            {

                if (WriteReg((byte)Reg.MODEI1, (short)cbModeD1.SelectedIndex, true, D1ModeTips.ToString()))
                {
                    ChangeStatuWithTranslate("D1 Mode Set OK!");
                }
                else
                {
                    ChangeStatuWithTranslate("D1 Mode Set Error!");
                }
            }
        }

        /// <summary>
        /// 设置D2模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD2.SelectedIndex < ModeDCount[2])
            {

                if (WriteReg((byte)Reg.MODEI2, (short)cbModeD2.SelectedIndex, true, D2ModeTips.ToString()))
                {
                    ChangeStatuWithTranslate("D2 Mode Set OK!");
                }
                else
                {
                    ChangeStatuWithTranslate("D2 Mode Set Error!");
                }
            }
        }

        /// <summary>
        /// 设置D3模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD3.SelectedIndex < ModeDCount[3])
            {

                if (WriteReg((byte)Reg.MODEI3, (short)cbModeD3.SelectedIndex, true, D3ModeTips.ToString()))
                {
                    ChangeStatuWithTranslate("D3 Mode Set OK!");
                }
                else
                {
                    ChangeStatuWithTranslate("D3 Mode Set Error!");
                }
            }
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region 计时器
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bolGoTo)
            {
                bolGoTo = false;
                bolGoTo = true;
            }
        }
        #endregion

        private void cbGyroAutoCal_CheckedChanged(object sender, EventArgs e)
        {
            // Sets gb2 to 127 pixels when checked and 66 otherwise, then restacks the groups below
            // it with 3-pixel gaps in the order gb3, gb5, gb4, gb6. Each Top depends on the group
            // placed just before it, so the order of these lines matters.
            gb2.Height = cbGyroAutoCal.Checked ? 127 : 66;
            gb3.Top = gb2.Top + gb2.Height + 3;
            gb5.Top = gb3.Top + gb3.Height + 3;
            gb4.Top = gb5.Top + gb5.Height + 3;
            gb6.Top = gb4.Top + gb4.Height + 3;
        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
            {
                // Created with the GyroParms gathered by UpdateReg and reused while it stays open.
                frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(GyroParms, new FrmGyroAutoCalPermsOption()
                {
                    DeviceModel = DeviceModel,
                    Protocol = ZalneTecProtocol.MelvolinStandardProtocol
                });
            }
            frmGyroAutoCalPerms.Show();
            // A fresh read follows, and UpdateReg forwards each reply to the open form.
            this.ReadParameter();
        }

        private void cbGyroAutoCal_Click(object sender, EventArgs e)
        {
            // Checked writes 0 and cleared writes 1, the same meaning UpdateReg uses when it sets
            // the box.
            if (cbGyroAutoCal.Checked)
            {
                if (WriteReg((byte)Reg.GyroAutoCal, 0, true, AutomaticCalibrationTips.ToString()))
                {
                    ChangeStatuWithTranslate(SetAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(SetAutomaticFailedTips.ToString());
                }
            }
            else
            {
                if (WriteReg((byte)Reg.GyroAutoCal, 1, true, CancelAutomaticTips.ToString()))
                {
                    ChangeStatuWithTranslate(CancelAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(CancelAutomaticFailedTips.ToString());
                }
            }
        }

        private void checkBox10_Click(object sender, EventArgs e)
        {
            // Builds a three-digit binary string with box 15 highest; for example, 15 and 10
            // checked gives "101", written as 5.
            string Axis6DO = (checkBox15.Checked ? "1" : "0") + (checkBox14.Checked ? "1" : "0") + (checkBox10.Checked ? "1" : "0");
            Int16 combined = Convert.ToInt16(Axis6DO, 2);
            WriteReg((byte)Reg.Axis6DO, combined, true, SetOutputShaftTips.ToString());
        }

        /// <summary>
        /// Walks Panel and GroupBox children recursively.
        /// </summary>
        private void AddMouseEvent(Control parentCtrl)
        {
            foreach (Control ctrl in parentCtrl.Controls)
            {
                if (ctrl is Panel || ctrl is GroupBox)
                {
                    AddMouseEvent(ctrl);
                }
                else if (ctrl is Label || ctrl is Button || ctrl is TextBox || ctrl is ComboBox || ctrl is CheckBox)
                {
                }
            }
        }

        /// <summary>
        /// 初始化完成加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserNormal_Load(object sender, EventArgs e)
        {
        }

       
        #endregion 按键事件
        private void readMenuItem_Click(object sender, EventArgs e)
        {
            // Re-reads all registers through ReadParameter.
            this.ReadParameter();
        }
        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            bool bolRst = false;
            List<string> dataList = new List<string>();
            // The clock is taken 440 ms ahead. Each date and time field fills one byte of a 16-bit
            // word, and the words go to consecutive registers starting at StTimeSCALEH.
            DateTime now = DateTime.Now.AddMilliseconds(440);
            // Each word's text is two hex bytes, with the first field high. For example, hour 14
            // and day 5 give "0E05", which WriteReg sends as 05 then 0E. The millisecond fills a
            // whole word, so 250 gives "00FA".
            dataList.Add(now.Month.ToString("X2") + (now.Year - 2000).ToString("X2"));
            dataList.Add(now.Hour.ToString("X2") + now.Day.ToString("X2"));
            dataList.Add(now.Second.ToString("X2") + now.Minute.ToString("X2"));
            dataList.Add(now.Millisecond.ToString("X4"));
            for (int i = 0; i < dataList.Count; i++)
            {
                // Stops at the first refused write.
                bolRst=WriteReg((byte)(Reg.StTimeSCALEH + i), Convert.ToInt16(dataList[i], 16), true, CalibrationTimeTips.ToString());
                if (!bolRst) break;
            }
            // SAVE is written whether or not all four words were sent.
            WriteReg((byte)Reg.SAVE, 0, false, SaveTips.ToString());
            if (bolRst)
            {
                ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
            }
        }

        private void btnCoefficientSet_Click(object sender, EventArgs e)
        {
            // Non-empty boxes must parse as int before anything is sent. Empty boxes are caught
            // one by one below, after the earlier coefficients are already written.
            foreach (Control txt in new Control[] { txtTepm, txtAccFactorX, txtAccFactorY, txtAccFactorZ, txtAngularX, txtAngularY, txtAngularZ })
            {
                if (txt.Text != string.Empty && !int.TryParse(txt.Text, out _))
                {
                    MessageBox.Show(ValueRangeTips.ToString());
                    return;
                }
            }
            if (txtTepm.Text==string.Empty)
            {
                MessageBox.Show(CoefficientEmptyTips.ToString());
                return;
            }
            // Each coefficient is a 32-bit int split into two 16-bit halves. On a little-endian
            // machine, bytes 0-1 are the low half for the ...SCALEH register and bytes 2-3 the
            // high half for ...SCALEL. For example, 100000 is 0x000186A0, so SCALEH gets 0x86A0
            // (as a short, -31072) and SCALEL gets 0x0001.
            byte[] value = BitConverter.GetBytes(int.Parse(txtTepm.Text));
            // Only this first write sends the IsUnlock frame, because every later call passes
            // false; no save frame is sent until the last AsZSCALEL write.
            if (WriteReg((byte)Reg.TempCompenSCALEH, BitConverter.ToInt16(value, 0), false, FiberOpticTips.ToString()))
            {
                WriteReg((byte)Reg.TempCompenSCALEL, BitConverter.ToInt16(value, 2), false, FiberOpticTips.ToString(), false);
                ChangeStatuWithTranslate(FiberOpticSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(FiberOpticFailureTips.ToString());
                return;
            }
            if (txtAccFactorX.Text == string.Empty)
            {
                MessageBox.Show(coefficientXEmptyTips.ToString());
                return;
            }
            value = BitConverter.GetBytes(int.Parse(txtAccFactorX.Text));
            // Any refused write or empty box stops the sequence, and the coefficients already
            // written stay in place.
            if (WriteReg((byte)Reg.AccXSCALEH, BitConverter.ToInt16(value, 0), false, coefficientXTips.ToString(), false))
            {
                WriteReg((byte)Reg.AccXSCALEL, BitConverter.ToInt16(value, 2), false, coefficientXTips.ToString(), false);
                ChangeStatuWithTranslate(coefficientXSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(coefficientXFailedTips.ToString());
                return;
            }
            if (txtAccFactorY.Text == string.Empty)
            {
                MessageBox.Show(coefficientYEmptyTips.ToString());
                return;
            }
            value = BitConverter.GetBytes(int.Parse(txtAccFactorY.Text));
            if (WriteReg((byte)Reg.AccYSCALEH, BitConverter.ToInt16(value, 0), false, coefficientYTips.ToString(), false))
            {
                WriteReg((byte)Reg.AccYSCALEL, BitConverter.ToInt16(value, 2), false, coefficientYTips.ToString(), false);
                ChangeStatuWithTranslate(coefficientYSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(coefficientYFailedTips.ToString());
                return;
            }
            if (txtAccFactorZ.Text == string.Empty)
            {
                MessageBox.Show(coefficientZEmptyTips.ToString());
                return;
            }
            value = BitConverter.GetBytes(int.Parse(txtAccFactorZ.Text));
            if (WriteReg((byte)Reg.AccZSCALEH, BitConverter.ToInt16(value, 0), false, coefficientZTips.ToString(), false))
            {
                WriteReg((byte)Reg.AccZSCALEL, BitConverter.ToInt16(value, 2), false, coefficientZTips.ToString(), false);
                ChangeStatuWithTranslate(coefficientZSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(coefficientZFailedTips.ToString());
                return;
            }
            if (txtAngularX.Text == string.Empty)
            {
                MessageBox.Show(AngularCoefficientXTips.ToString());
                return;
            }
            value = BitConverter.GetBytes(int.Parse(txtAngularX.Text)); 
            if (WriteReg((byte)Reg.AsXSCALEH, BitConverter.ToInt16(value, 0), false, AngularXTips.ToString(), false))
            {
                WriteReg((byte)Reg.AsXSCALEL, BitConverter.ToInt16(value, 2), false, AngularXTips.ToString(), false);
                ChangeStatuWithTranslate(angularXSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(angularXFailedTips.ToString());
                return;
            }
            if (txtAngularY.Text == string.Empty)
            {
                MessageBox.Show(AngularCoefficientYTips.ToString());
                return;
            }
            value = BitConverter.GetBytes(int.Parse(txtAngularY.Text));
            if (WriteReg((byte)Reg.AsYSCALEH, BitConverter.ToInt16(value, 0), false, AngularYTips.ToString(), false))
            {
                WriteReg((byte)Reg.AsYSCALEL, BitConverter.ToInt16(value, 2), false, AngularYTips.ToString(), false);
                ChangeStatuWithTranslate(angularYSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(angularYFailedTips.ToString());
                return;
            }
            if (txtAngularZ.Text == string.Empty)
            {
                MessageBox.Show(AngularCoefficientZTips.ToString());
                return;
            }
            value = BitConverter.GetBytes(int.Parse(txtAngularZ.Text));
            if (WriteReg((byte)Reg.AsZSCALEH, BitConverter.ToInt16(value, 0), false, AngularZTips.ToString(), false))
            {
                // Only this final write appends the save frame.
                WriteReg((byte)Reg.AsZSCALEL, BitConverter.ToInt16(value, 2), true, AngularZTips.ToString(), false);
                ChangeStatuWithTranslate(angularZSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(angularZFailedTips.ToString());
                return;
            }
        }

        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
