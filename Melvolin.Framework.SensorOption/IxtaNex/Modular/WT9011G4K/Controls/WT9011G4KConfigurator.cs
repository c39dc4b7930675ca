/*
 * A WinForms configuration panel that reads and writes a sensor's registers through the inherited
 * DeviceModel. ReadParameterTh sends read requests for a fixed register set. Each reply comes back
 * as an OnKeyUpdate event, which DeviceModel_OnKeyUpdate parses and marshals to the UI thread.
 * UpdateReg then forwards the reply to any open child window and mirrors it into the matching
 * control. User edits call WriteReg, which sends a fixed five-byte prefix frame, the register
 * write and optionally a frame writing zero to register 0x00. The shared bStatu flag stops writes
 * while a read is running, because setting SelectedIndex from a reply fires the same handlers that
 * write. Ready must run before replies are seen, and OnCloseing detaches the handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.MagCal.Forms;

namespace Melvolin.IxtaNex.Modular.WT9011G4K.Controls
{
    public partial class WT9011G4KConfigurator : WinformConfigurator
    {
        /// <summary>
        /// Cached alarm window, recreated only when null or disposed; UpdateReg forwards every
        /// register reply to it while it is open.
        /// </summary>
        Framework.Control.Modular.Alarm.Controls.Alarm formAlarm = null;

        /// <summary>
        /// Magnetic calibration window, reused until disposed; unlike the other child windows it
        /// gets no register updates from UpdateReg.
        /// </summary>
        FrmCalibration frmCalibration = null;

        /// <summary>
        /// Receives register replies from UpdateReg whenever it is non-null and not disposed.
        /// </summary>
        Framework.Control.Modular.AccCal.Controls.AccCal formAcc;
        /// <summary>
        /// 0 = idle, 1 = ReadParameterTh in progress (WriteReg refuses), 2 = the time-zone reply
        /// has arrived during that read; ReadParameterTh puts it back to 0.
        /// </summary>
        byte bStatu;

        /// <summary>
        /// Gyro auto-calibration parameter window, reused until disposed and fed register replies
        /// through UpdateReg.
        /// </summary>
        FrmGyroAutoCalPerms frmGyroAutoCalPerms = null;

        private DateTime startTime = DateTime.Now;
        /// <summary>
        /// Only timer1_Tick touches this, and it leaves the flag true after every tick.
        /// </summary>
        private bool bolGoTo = true;

        #region 窗口重写
        public WT9011G4KConfigurator() : base()
        {
            InitializeComponent();

            // Removes the tenth output-rate entry, so every later entry sits one index lower;
            // cmbRate_SelectedIndexChanged and the RRATE case in UpdateReg both compensate for
            // this gap.
            cmbRate.Items.RemoveAt(9);
            if (IsDeveloper)
            {
                this.cbModeD1.Items.Add("CLR");
            }

            // The counts are taken after the optional developer "CLR" entry, so the D1–D3
            // handlers' guards accept every item the lists now hold.
            ModeDCount[0] = this.cbModeD0.Items.Count;
            ModeDCount[1] = this.cbModeD1.Items.Count;
            ModeDCount[2] = this.cbModeD2.Items.Count;
            ModeDCount[3] = this.cbModeD3.Items.Count;

            // The per-axis angle boxes only appear for developers; their state lives in register
            // 0x75, not in the output mask.
            checkBox10.Visible = IsDeveloper;
            checkBox14.Visible = IsDeveloper;
            checkBox15.Visible = IsDeveloper;

            // Walks recursively into panels and group boxes and looks only at labels, buttons,
            // text boxes, combo boxes and check boxes that carry a Tag.
            AddMouseEvent(this);
            this.versionNumberLabel.Text = "";

            // The wireless group box is hidden, but UpdateReg still fills its controls from
            // replies for 0x8f, 0x90 and 0x91.
            this.groupBox1.Visible = false;

            // Replaces the resource items with seven fixed rates; UpdateReg selects by raw value,
            // so 6 selects "62500" and any value of 7 or more falls back to index 0.
            this.cmbAirVelocity.Items.Clear();
            this.cmbAirVelocity.Items.Add("300");
            this.cmbAirVelocity.Items.Add("1200");
            this.cmbAirVelocity.Items.Add("2400");
            this.cmbAirVelocity.Items.Add("9600");
            this.cmbAirVelocity.Items.Add("19200");
            this.cmbAirVelocity.Items.Add("38400");
            this.cmbAirVelocity.Items.Add("62500");
        }

        /// <summary>
        /// Removing before adding keeps repeated Ready calls from attaching the handler twice,
        /// which would process each reply twice.
        /// </summary>
        public override void Ready()
        {
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            this.DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            this.versionNumberLabel.Text = VersionTips.ToString() + this.DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

       
        public override void OnCloseing()
        {
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        
        #endregion



        #region 窗体控制
        #region 读取配置
        /// <summary>
        /// Runs off the UI thread, so every control access goes through Invoke; replies are handled
        /// later by DeviceModel_OnKeyUpdate, not here.
        /// </summary>
        public override void ReadParameterTh()
        {
            // While bStatu is 1, WriteReg refuses, so combo and checkbox handlers fired by
            // UpdateReg do not echo the values just read back to the device.
            bStatu = 1;
            this.Invoke(new Action<int>((input) =>
            {
                btnGyroAutoCal.Visible = false;
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                this.Enabled = false;
            }), 1);
            // The list holds duplicates (0x61, 0x63, 0x6E, 0x6F); the sort and the merge below
            // drop them, because a duplicate is never more than three above the last kept start.
            List<byte> regList = new List<byte>() { 0x02, 0x03, 0x04, 0x1a, 0x1f, 0x21, 0x23, 0x24, 0x63, 0x0E, 0x0F, 0x10, 0x11, 0x6B, 0x01, 0x12, 0x16, 0x2D, 0x69, 0x61, 0x6e, 0x6f, 0x61, 0x6E, 0x63, 0x84, 0x8f, 0x90, 0x91, 0x61, 0x6e, 0x75, 0x7f, 0x83, 0x6f };
            // After sorting, a register is skipped when it lies at most three addresses above the
            // last kept start. For example, 0x01–0x04 yield only 0x01, and 0x0E, 0x0F, 0x10, 0x11,
            // 0x12 yield 0x0E and 0x12.
            regList.Sort();
            List<ushort> readRegList = new List<ushort>();
            for (int i = 0; i < regList.Count; i++)
            {
                if (i == 0)
                {
                    readRegList.Add(regList[i]);
                }
                else if (readRegList[readRegList.Count - 1] + 3 < regList[i])
                {
                    readRegList.Add(regList[i]);
                }
            }
            for (int i = 0; i < readRegList.Count; i++)
            {
                // Clears any cached value stored under the start address's two-digit hex key
                // before requesting it again.
                DeviceModel.RemoveKey(readRegList[i].ToString("X2"));
                // The text "Read configuration" is 18 characters, so the dot count is 6 % (i+1).
                // For i = 0–2 and 5 it gives no dots, i = 3 gives 2, i = 4 gives 1, and i ≥ 6
                // gives 6.
                ReadReg(readRegList[i], "Read configuration".PadRight(18 + (6 % (i + 1)), '.'));
            }
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // Writes stay blocked for another 500 ms, covering replies whose UpdateReg handlers
            // fire after the last request was sent.
            Thread.Sleep(500);
            bStatu = 0;
        }
        #endregion

        #region 更新窗体信息
        /// <summary>
        /// Called on the UI thread from DeviceModel_OnKeyUpdate. Both switches below run for every
        /// reply: the first matches named Reg members, the second matches raw addresses.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            if ((formAcc != null) && (!formAcc.IsDisposed))
            {
                formAcc.UpdateReg(Addr, sData);
            }
            if ((formAlarm != null) && (!formAlarm.IsDisposed))
            {
                formAlarm.UpdateReg(Addr, sData);
            }
            if ((frmGyroAutoCalPerms != null) && (!frmGyroAutoCalPerms.IsDisposed))
            {
                frmGyroAutoCalPerms.UpdateReg(Addr, sData);
            }
            try
            {
                switch ((Reg)Addr)
                {
                    // Any RSW reply also marks the device online by turning the indicator from red
                    // to lime.
                    case Reg.RSW: UpdateRSW(sData); lbConnectStatus.Text = OnlineTips.ToString(); pictureBox1.BackColor = Color.Lime; Console.WriteLine("RSW"); break;
                    case Reg.RRATE:
                        Console.WriteLine("返回....RRATE=" + sData.ToString("x2"));
                        // This reverses the gap left by removing item 9. Value 0x0B maps to index
                        // 9, and values 1–10 map to index value−1. Anything that would pass the
                        // end is clamped to the last item, and 0 or negative values give index 0.
                        if (sData >= 0x0b)
                        {
                            cmbRate.SelectedIndex = ((sData - 2) >= cmbRate.Items.Count) ? (cmbRate.Items.Count - 1) : (sData - 2);
                        }
                        else
                        {
                            cmbRate.SelectedIndex = sData > 0 ? (sData - 1) : 0;
                        }
                        break;
                    // The device value is one above the list index (cmbBaud_SelectedIndexChanged
                    // writes SelectedIndex + 1); 0 or negative values select the first item.
                    case Reg.BAUD: cmbBaud.SelectedIndex = (sData > 0) ? (sData - 1) : 0; break;

                    //设备地址
                    case Reg.ADDR: tbAddr.Text = "0x" + sData.ToString("X2"); break;
                    
                    //D0
                    case Reg.DIO0: if ((sData >= 0) && (sData < cbModeD0.Items.Count)) { cbModeD0.SelectedIndex = sData; } break;
                    //D1
                    case Reg.DIO1: if ((sData >= 0) && (sData < cbModeD1.Items.Count)) { cbModeD1.SelectedIndex = sData; } break;
                    //D2
                    case Reg.DIO2:if ((sData >= 0) && (sData < cbModeD2.Items.Count)) { cbModeD2.SelectedIndex = sData; } break;
                    //D3
                    case Reg.DIO3: if ((sData >= 0) && (sData < cbModeD3.Items.Count)) { cbModeD3.SelectedIndex = sData; } break;
                    //GPS时区
                    case Reg.TZONE:
                        // Values outside the list's range leave the selection unchanged, as in the
                        // other DIO, bandwidth, axis and algorithm cases.
                        if ((sData >= 0) && (sData < cmbGps_Time_Zone.Items.Count)) { cmbGps_Time_Zone.SelectedIndex = sData; }
                        // After this, WriteReg no longer refuses even though ReadParameterTh is
                        // still running, while handlers that test bStatu != 0 stay blocked until
                        // it is reset to 0.
                        if (bStatu == 1)
                        {
                            bStatu = 2;
                        }
                        break;
                    //量程
                    case Reg.BANDWIDTH: if ((sData >= 0) && (sData < cmbBandWidth.Items.Count)) { cmbBandWidth.SelectedIndex = sData; } break;
                    //安装方向
                    case Reg.AXIS6: if ((sData >= 0) && (sData < cmbOrient.Items.Count)) { cmbOrient.SelectedIndex = sData; } break;
                    //算法
                    case Reg.ALGO: if ((sData >= 0) && (sData < cmbAlgrithm.Items.Count)) { cmbAlgrithm.SelectedIndex = sData; } break;
                    //陀螺仪自动校准
                    case Reg.CALIBSW: cbGyroAutoCal.Checked = sData != 0 ? false : true; break;
                    default:
                        break;
                }
                // These addresses are matched as raw bytes, so they run in addition to any Reg
                // case above.
                switch (Addr)
                {
                    case 0x6f:
                        // The raw value is divided by 1000 and shown with three decimals, e.g.
                        // 1500 becomes "1.500"; GyroParms is handed to the gyro window when it is
                        // created.
                        GyroParms[0] = (sData / 1000d).ToString("f3");
                        break;
                    case 0x61:
                        GyroParms[1] = (sData / 1000d).ToString("f3");
                        break;
                    case 0x6e:
                        GyroParms[2] = sData.ToString();
                        break;
                    case 0x63:
                        GyroParms[3] = sData.ToString();
                        // The gyro parameter button shows only when this register reads above 4;
                        // ReadParameterTh hides it before each read.
                        btnGyroAutoCal.Visible = sData > 4;
                        break;
                    case 0x75:
                        if (IsDeveloper)
                        {
                            // The value is padded to four binary digits, and digits 1–3 map to
                            // bits 2, 1 and 0. For example, 5 gives "0101", which checks
                            // checkBox15 and checkBox10. A value of 16 or more, or a negative one,
                            // makes the pad width negative; that throws and is caught below.
                            string strAlarm = Convert.ToString(sData, 2);
                            strAlarm = "".PadLeft(4 - strAlarm.Length, '0') + strAlarm;
                            checkBox15.Checked = strAlarm.Substring(1, 1) == "1";
                            checkBox14.Checked = strAlarm.Substring(2, 1) == "1";
                            checkBox10.Checked = strAlarm.Substring(3, 1) == "1";
                        }
                        break;
                    case 0x8f:
                        // Indices 0–6 are selected as is; anything else selects index 0.
                        this.cmbAirVelocity.SelectedIndex = sData>=0 && sData < cmbAirVelocity.Items.Count ? sData:0;//空中速率
                        break;
                    case 0x90:
                        this.txtChannel.Text = sData.ToString(); //信道
                        break;
                    case 0x91:
                        this.txtUploadInterval.Text = sData.ToString(); //上报间隔
                        break;
                    case 0x84:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception here also skips the rest of this reply's processing, including the
                // second switch.
                Console.WriteLine("err:" + ex.Message);
            }
        }
        #endregion

        #region 事件
        void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // The value must parse as a decimal 16-bit integer and the key as a hex byte (e.g.
            // "6F" gives 0x6F). If either fails, the update is ignored.
            if (Int16.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out short ivalue))
            {
                if (byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte reg))
                {
                    // Invoke blocks the caller until UpdateReg has run on the UI thread.
                    this.Invoke(new Action<int>((input) =>
                    {
                        UpdateReg(reg, ivalue);
                    }), 1);
                }
            }
        }
        #endregion

        #region 更改状态栏
        /// <summary>
        /// Sets the status text exactly as given, through Invoke so that ReadParameterTh's worker
        /// thread can call it too.
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            this.Invoke(new Action<int>((input) =>
            {
                this.statusLabel.Text = msg;
            }), 1);
        }

        #region 写寄存器指令
        /// <summary>
        /// Returns false only while a read is in progress. Otherwise it returns true once the
        /// frames are handed to SendProtocolData, so callers' "success" messages do not reflect any
        /// device reply.
        /// </summary>
        bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            if (bStatu == 1)
            {
                return false;
            }
            List<byte[]> listSend = new List<byte[]>();
            listSend.Add(new byte[] { 0XFF, 0XAA, 0X69, 0X88, 0XB5 });
            // The value goes out low byte first: 0x1234 is sent as 0x34 then 0x12.
            listSend.Add(new byte[] { 0XFF, 0XAA, reg, (byte)value, (byte)(value >> 8) });
            if (isSave)
            {
                // The optional third frame writes zero to register 0x00, the same write the baud,
                // address and time handlers send labelled as save.
                listSend.Add(new byte[] { 0XFF, 0XAA, 0X00, 0x00, 0x00 });
            }
            for (int i = 0; i < listSend.Count; i++)
            {
                DeviceModel.SendProtocolData(listSend[i]);
            }

            ChangeStatuWithTranslate(strDescribe);
            return true;
        }
        #endregion

        #region 读寄存器
        int ReadReg(ushort Addr, string strDescribe)
        {
            try
            {
                // The read frame carries the register address low byte first; the reply arrives
                // asynchronously through OnKeyUpdate.
                byte[] dataSend = { 0XFF, 0XAA, 0X27, (byte)Addr, (byte)(Addr >> 8) };
                DeviceModel.SendProtocolData(dataSend);
                ChangeStatuWithTranslate(strDescribe);
            }
            catch (Exception)
            {
                // 0 means the send threw; ReadParameterTh ignores the result.
                return 0;
            }
            return 1;
        }

        #endregion

        #region 恢复出厂设置
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Blocked during any read state, including 2.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg(0X00, 0X01, true, RestoreSettingTips.ToString()))
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                // The host port is set to 9600 before rereading, so the read requests go out at
                // that rate.
                this.DeviceModel.SetSerialPortBaud(9600);
                // The read is started through ReadParameter so replies are handled while writes
                // are still blocked.
                ReadParameter();
                SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
        }

        #endregion

        #region 切换睡眠模式
        private void btnSleep_Click(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // No bStatu check and no save frame, unlike most setters.
            if (WriteReg(0X22, 0X01, false, SetSleepTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
            }
        }

        #endregion

        #region 打开报警设置界面
        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // One alarm window is reused until it is closed and disposed.
            if ((formAlarm == null) || (formAlarm.IsDisposed))
            {
                formAlarm = new Framework.Control.Modular.Alarm.Controls.Alarm(new AlarmOption()
                {
                    DeviceModel = this.DeviceModel,
                    Protocol = ZalneTecProtocol.Standard
                });
            }
            formAlarm.Show();
        }
        #endregion

        #region 改变算法
        private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // This also fires when UpdateReg sets the index during a read; WriteReg then refuses
            // and the failure text is shown.
            if (WriteReg(0X24, (short)cmbAlgrithm.SelectedIndex, true, SetAlgorithmTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAlgorithmSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAlgorithmFailedTips.ToString());
            }
            // Z-angle zeroing is available only when the algorithm index is not 0; this runs even
            // if the write was refused.
            if (cmbAlgrithm.SelectedIndex == 0)
            {
                this.btnZero_Z_Angle.Enabled = false;
            }
            else
            {
                this.btnZero_Z_Angle.Enabled = true;
            }

        }
        #endregion

        #region 设定安装方向
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg(0X23, (short)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString()))
            {
                ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
            }
        }
        #endregion

        #region 加速度校准
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            btnAcceleration.Enabled = false;
            // Shown modally, so the button stays disabled until the dialog closes.
            FrmAccCal form = new FrmAccCal(new AccCalOption()
            {
                DeviceModel = this.DeviceModel,
                Protocol = ZalneTecProtocol.Standard
            });
            form.ShowDialog();
            btnAcceleration.Enabled = true;
        }
        #endregion

        #region 磁场校准
        /// <summary>
        /// 强制打开磁场
        /// </summary>
        private void ChechMagnetism()
        {
            // Forces checkBox2, checkBox3 and checkBox5 on, then writes the mask built from all
            // the output boxes to register 0x02 with save.
            List<string> listStr = new List<string>();
            // Acceleration, velocity and magnetism outputs are forced on before magnetic
            // calibration opens. The mask from GetOutput is then written to the device.
            if (!checkBox2.Checked)
            {
                checkBox2.Checked = true;
                listStr.Add("2");
            }
            if (!checkBox3.Checked)
            {
                checkBox3.Checked = true;
                listStr.Add("3");
            }
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                listStr.Add("5");
            }
            WriteReg(0X02, GetOutput(), true, SetReturnContentTips.ToString());
        }

        private void btnMagnitude_Click(object sender, EventArgs e)
        {
            // Because checkBox5 has just been checked, the mask is nonzero, so checkBox1_Click
            // never reaches its empty-mask branch that casts the null sender.
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                checkBox1_Click(null, null);
            }
            // The forced outputs are written only when the calibration window is created, not when
            // an existing one is reshown.
            if ((frmCalibration == null) || (frmCalibration.IsDisposed))
            {
                ChechMagnetism();
                frmCalibration = new FrmCalibration(this.DeviceModel,ZalneTecProtocol.Standard);
            }
            frmCalibration.Show();
            // Setting TopMost on and straight off raises the window without leaving it pinned
            // above other windows.
            frmCalibration.TopMost = true;
            frmCalibration.TopMost = false;
        }

        #endregion
        #endregion

        #region RSW
        /// <summary>
        /// Each output box maps to one bit: checkBox1–9 give 0x0001–0x0100, and checkBox11, 12 and
        /// 13 give 0x0200, 0x0400 and 0x0800. For example, boxes 1, 2 and 5 give 0x0013. The axis
        /// boxes 10, 14 and 15 are not included.
        /// </summary>
        private short GetOutput()
        {
            short lOutStatu;
            lOutStatu = 0;
            if (checkBox1.Checked)
            {
                lOutStatu |= 0X0001;
            }
            if (checkBox2.Checked)
            {
                lOutStatu |= 0X0002;
            }
            if (checkBox3.Checked)
            {
                lOutStatu |= 0X0004;
            }
            if (checkBox4.Checked)
            {
                lOutStatu |= 0X0008;
            }
            if (checkBox5.Checked)
            {
                lOutStatu |= 0X0010;
            }
            if (checkBox6.Checked)
            {
                lOutStatu |= 0X0020;
            }
            if (checkBox7.Checked)
            {
                lOutStatu |= 0X0040;
            }
            if (checkBox8.Checked)
            {
                lOutStatu |= 0X0080;
            }
            if (checkBox9.Checked)
            {
                lOutStatu |= 0X0100;
            }
            if (checkBox11.Checked)
            {
                lOutStatu |= 0X0200;
            }
            if (checkBox12.Checked)
            {
                lOutStatu |= 0X0400;
            }
            if (checkBox13.Checked)
            {
                lOutStatu |= 0X0800;
            }
            return lOutStatu;
        }

        /// <summary>
        /// The inverse of GetOutput; setting Checked here does not fire the Click handlers, so
        /// nothing is written back.
        /// </summary>
        private void UpdateRSW(short sTemp)
        {
            checkBox1.Checked = (sTemp & 0x0001) == 0x0001 ? true : false;
            checkBox2.Checked = (sTemp & 0x0002) == 0x0002 ? true : false;
            checkBox3.Checked = (sTemp & 0x0004) == 0x0004 ? true : false;
            checkBox4.Checked = (sTemp & 0x0008) == 0x0008 ? true : false;
            checkBox5.Checked = (sTemp & 0x0010) == 0x0010 ? true : false;
            checkBox6.Checked = (sTemp & 0x0020) == 0x0020 ? true : false;
            checkBox7.Checked = (sTemp & 0x0040) == 0x0040 ? true : false;
            checkBox8.Checked = (sTemp & 0x0080) == 0x0080 ? true : false;
            checkBox9.Checked = (sTemp & 0x0100) == 0x0100 ? true : false;
            checkBox11.Checked = (sTemp & 0x0200) == 0x0200 ? true : false;
            checkBox12.Checked = (sTemp & 0x0400) == 0x0400 ? true : false;
            checkBox13.Checked = (sTemp & 0x0800) == 0x0800 ? true : false;
            if (IsDeveloper)
            {
                string strAlarm = sTemp.ToString("x4");
                string binaryFlag = Convert.ToString(Convert.ToByte("0" + strAlarm.Substring(0, 1), 16), 2);
            }
        }

        /// <summary>
        /// Shared Click handler for the output boxes 1–9 and 11–13; it writes the whole mask, not
        /// just the clicked bit.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            try
            {
                short lOutStatu = GetOutput();
                //至少选中一个输出。
                if (lOutStatu == 0)
                {
                    // An empty mask is refused: the clicked box is re-checked so at least one
                    // output stays on.
                    MessageBox.Show(OutputNotNullTips.ToString());
                    ((CheckBox)sender).Checked = true;
                    lOutStatu = GetOutput();
                }
                //选中GPS原始坐标的时候，GPS数据也会输出
                if ((lOutStatu & 0x0800) == 0x0800)
                {
                    // Choosing raw GPS output also turns on 0x0100, e.g. 0x0800 becomes 0x0900,
                    // and the boxes are refreshed to show it.
                    lOutStatu |= 0x0100;
                    UpdateRSW(lOutStatu);
                }
                bool result = WriteReg(0X02, lOutStatu, true, SetReturnContentTips.ToString());
                if(IsDeveloper)
                {
                    // The axis boxes can be used only while angle output (checkBox4) is on.
                    // Turning angle output off clears them and writes 0 to register 0x75.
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
                        WriteReg(0x75, 0x0000, true, SetOutputShaftTips.ToString());
                    }
                }
                if (result)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 校准高度
        private void btnHeight_Click(object sender, EventArgs e)
        {
            // Height calibration, Z-angle zeroing and angle reference all write register 0x01 with
            // save, with values 3, 4 and 8.
            if (WriteReg(0X01, 3, true, CalibrationHeightTips.ToString()))
            {
                ChangeStatuWithTranslate(CalibrationHeightSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationHeightFailedTips.ToString());
            }
        }
        #endregion

        #region 设置Z轴角度置零
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            if (WriteReg(0X01, 4, true, SetZaxisTips.ToString()))
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
            }
        }
        #endregion

        #region 设置角度参考
        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            if (WriteReg(0X01, 8, true, SetAngleTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAngleSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAngleFailedTips.ToString());
            }
        }
        #endregion

        #region 设置数据更新的带宽
        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // The list index is written as is; UpdateReg maps replies back the same way.
            if (WriteReg(0X1F, (short)cmbBandWidth.SelectedIndex, true, SetBandwidthTips.ToString()))
            {
                ChangeStatuWithTranslate(SetBandwidthSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetBandwidthFailedTips.ToString());
            }
        }
        #endregion

        #region 设置Gps时区
        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Sleeps one second on the UI thread before writing, which freezes the panel
            // meanwhile.
            Thread.Sleep(1000);
            // The index is cast to byte first, so an index of -1 is sent as 255.
            if (WriteReg(0X6B, (byte)this.cmbGps_Time_Zone.SelectedIndex, true, SetGPSTimeTips.ToString()))
            {
                ChangeStatuWithTranslate(SetGPSTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetGPSTimeFailedTips.ToString());
            }
        }
        #endregion

        #region 波特率
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                // The device stores SelectedIndex + 1; UpdateReg subtracts 1 when reading it back.
                if (WriteReg(0x04, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        Thread.Sleep(100);
                        // The host port switches to the chosen rate before the save frame, so the
                        // save goes out at the new rate. If the text does not parse, the catch
                        // reports failure after the device write was already sent.
                        DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                        WriteReg(0x00, 0x00, true, SaveTips.ToString());
                        ChangeStatuWithTranslate(SetSuccessTips.ToString());
                        SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
                    }
                    catch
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
        #endregion

        #region 回传速度
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This skips the device value left out by removing item 9. Indices 0–8 send 1–9, and
            // index 9 sends 11 (9 + 1, then +1).
            int index = cmbRate.SelectedIndex + 1;
            if (cmbRate.SelectedIndex >= 9)
            {
                index++;
            }
            if (WriteReg(0x03, (short)index, true, RetrievalRateTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }
        #endregion  
        
        #region 设备地址
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            int addrValue;
            try
            {
                // Parsed as hex; a leading "0x", as written by UpdateReg, is accepted.
                addrValue = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            // Only 0x00–0x7F pass; larger or negative values show the range message without
            // writing.
            if (addrValue < 0 || addrValue > 0X7F)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte newAddr = 0;
            newAddr = Convert.ToByte(tbAddr.Text, 16);
            if (WriteReg(0x1A, newAddr, true, DeviceAddressTips.ToString()))
            {
                Thread.Sleep(100);
                // Sent without the extra save frame; this write to register 0x00 carries the
                // SaveTips label itself.
                WriteReg(0X00, 0X00, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
            }
        }
        #endregion

        #region DO
        /// <summary>
        /// D0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike D1–D3, there is no count guard here.
            if (WriteReg(0x0E, (short)cbModeD0.SelectedIndex, true, D0ModeTips.ToString()))
            {
                ChangeStatuWithTranslate("D0 Mode Set OK!");
            }
            else
            {
                ChangeStatuWithTranslate("D0 Mode Set Error!");
            }
        }

        /// <summary>
        /// D1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ModeDCount was taken after any "CLR" entry was added, so every listed item passes
            // this check.
            if (cbModeD1.SelectedIndex < ModeDCount[1])
            {
                if (WriteReg(0x0F, (short)cbModeD1.SelectedIndex, true, D1ModeTips.ToString()))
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
        /// D2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD2.SelectedIndex < ModeDCount[2])
            {
                if (WriteReg(0x10, (short)cbModeD2.SelectedIndex, true, D2ModeTips.ToString()))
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
        /// D3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD3.SelectedIndex < ModeDCount[3])
            {
                if (WriteReg(0x11, (short)cbModeD3.SelectedIndex, true, D3ModeTips.ToString()))
                {
                    ChangeStatuWithTranslate("D3 Mode Set OK!");
                }
                else
                {
                    ChangeStatuWithTranslate("D3 Mode Set Error!");
                }
            }
        }
        #endregion

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bolGoTo)
            {
                bolGoTo = false;
                bolGoTo = true;
            }
        }

        #region 陀螺仪自动校准
        private void cbGyroAutoCal_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            // One window is reused until disposed; it receives the GyroParms array and later
            // register replies through UpdateReg.
            if ((frmGyroAutoCalPerms == null) || (frmGyroAutoCalPerms.IsDisposed))
            {
                frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(GyroParms,new Framework.Control.Modular.GyroAutoCalPerms.Entity.FrmGyroAutoCalPermsOption()
                {
                    DeviceModel = DeviceModel,
                    Protocol = ZalneTecProtocol.Standard
                });
            }
            frmGyroAutoCalPerms.Show();
            // Rereads all registers so the open window and GyroParms get fresh values.
            ReadParameter();
            frmGyroAutoCalPerms.TopMost = true;
        }

        private void cbGyroAutoCal_Click(object sender, EventArgs e)
        {
            // Checked writes 0 and unchecked writes 1, matching UpdateReg, which checks the box
            // when the calibration register reads 0.
            if (cbGyroAutoCal.Checked)
            {
                if (WriteReg(0x63, 0, true, AutomaticCalibrationTips.ToString()))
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
                if (WriteReg(0x63, 1, true, CancelAutomaticTips.ToString()))
                {
                    ChangeStatuWithTranslate(CancelAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(CancelAutomaticFailedTips.ToString());
                }

            }
        }


        #endregion

        #region 输出轴向
        private void checkBox10_Click(object sender, EventArgs e)
        {
            // Builds a three-bit value from checkBox15, checkBox14 and checkBox10; e.g. boxes 15
            // and 10 checked give "101", which is 5. UpdateReg decodes register 0x75 the same way.
            string highBits = (checkBox15.Checked?"1":"0") + (checkBox14.Checked ? "1" : "0");
            string axisBits = highBits + (checkBox10.Checked ? "1" : "0");
            short axisFlags = Convert.ToInt16(axisBits, 2);
            WriteReg(0x75, axisFlags, true, SetOutputShaftTips.ToString());
        }
        #endregion

        private void AddMouseEvent(Control parentCtrl)
        {
            // Recurses into panels and group boxes and skips other controls, including those
            // without a Tag.
            foreach (Control ctrl in parentCtrl.Controls)
            {
                if (ctrl is Panel || ctrl is GroupBox)
                {
                    AddMouseEvent(ctrl);
                    continue;
                }
                if (ctrl is Label || ctrl is Button || ctrl is TextBox ||
                    ctrl is ComboBox || ctrl is CheckBox)
                {
                    object tag = ctrl.Tag;
                    if (tag == null)
                    {
                        continue;
                    }
                }
                else
                {
                    continue;
                }
            }
        }
        #endregion

        #region 菜单操作
        private void UserNormal_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// ReadParameter is called directly from the menu; the register replies still arrive
        /// through DeviceModel_OnKeyUpdate.
        /// </summary>
        private void readMenuItem_Click(object sender, EventArgs e)
        {
            ReadParameter();
        }

        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            bool success = false;
            List<string> listStr = new List<string>();
            // Sends the local time 440 ms ahead.
            DateTime dateTime = DateTime.Now.AddMilliseconds(440);
            // Each string packs two fields as hex bytes, high byte first, and WriteReg then sends
            // the low byte first. For example, hour 14 and day 9 give "0E09", i.e. 0x0E09, so day
            // goes out in the low byte and hour in the high byte.
            listStr.Add(dateTime.Month.ToString("X2") + (dateTime.Year - 2000).ToString("X2"));
            listStr.Add(dateTime.Hour.ToString("X2") + dateTime.Day.ToString("X2"));
            listStr.Add(dateTime.Second.ToString("X2") + dateTime.Minute.ToString("X2"));
            // Milliseconds take up a whole register as four hex digits.
            listStr.Add(dateTime.Millisecond.ToString("X4"));
            for (byte i = 0; i < listStr.Count; i++)
            {
                // Writes registers 0x30–0x33 in order, each with its own save frame, and stops at
                // the first refused write.
                success = WriteReg((byte)(0x30 + i), Convert.ToInt16(listStr[i], 16), true, CalibrationTimeTips.ToString());
                if (!success)
                {
                    break;
                }
            }
            // The closing write to register 0x00 is sent even when a time write was refused.
            WriteReg(0x00, 0x00, false, SaveTips.ToString());
            if (success)
            {
                ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
            }
        }
        #endregion
    }
}
