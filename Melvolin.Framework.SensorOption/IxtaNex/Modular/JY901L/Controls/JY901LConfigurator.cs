/*
 * Runs a WinForms settings panel for a serial sensor. Control changes become register write
 * frames, and register values reported by DeviceModel are turned back into control states. A read
 * pass in ReadParameterTh clears cached keys and sends one read request per register group. Each
 * reply reaches DeviceModel_OnKeyUpdate, which parses it and runs UpdateReg on the UI thread.
 * Writes go through WriteReg, which returns false while bStatu is 1, so combo boxes that UpdateReg
 * sets during a read do not send their values back. UpdateReg also forwards every register value
 * to the alarm, acceleration and gyro forms that are still open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.IxtaNex.Modular.JY901L.Controls
{
    public partial class JY901LConfigurator : WinformConfigurator
    {
        #region 构造、初始化

        public JY901LConfigurator() : base()
        {
            // The designer items must exist before the lines below edit them. The counts stored in
            // ModeDCount are taken from these lists.
            InitializeComponent();
            // Removing item 9 leaves a gap in the rate list. UpdateReg and
            // cmbRate_SelectedIndexChanged both shift indexes at 9 and above by one to match it.
            this.cmbRate.Items.RemoveAt(9);
            // The extra D1 item is added before ModeDCount is filled, so the count guard in
            // cbModeD1_SelectedIndexChanged still lets it through.
            if (this.IsDeveloper)
                this.cbModeD1.Items.Add("CLR");
            this.ModeDCount[0] = this.cbModeD0.Items.Count;
            this.ModeDCount[1] = this.cbModeD1.Items.Count;
            this.ModeDCount[2] = this.cbModeD2.Items.Count;
            this.ModeDCount[3] = this.cbModeD3.Items.Count;
            // The three per-axis angle boxes are only shown in developer mode. The D2Def branch of
            // UpdateReg only fills them in that mode too.
            this.checkBox10.Visible = this.IsDeveloper;
            this.checkBox14.Visible = this.IsDeveloper;
            this.checkBox15.Visible = this.IsDeveloper;
            this.AddMouseEvent(this);
            this.versionNumberLabel.Text = "";
            this.groupBox1.Visible = false;       
            // The designer's air-velocity items are replaced with seven fixed numeric strings. The
            // group that holds this list is hidden on the line above.
            this.cmbAirVelocity.Items.Clear();
            this.cmbAirVelocity.Items.Add("300");
            this.cmbAirVelocity.Items.Add("1200");
            this.cmbAirVelocity.Items.Add("2400");
            this.cmbAirVelocity.Items.Add("9600");
            this.cmbAirVelocity.Items.Add("19200");
            this.cmbAirVelocity.Items.Add("38400");
            this.cmbAirVelocity.Items.Add("62500");
        }

        public override void Ready()
        {
            // Removing the handler before adding it means repeated Ready calls leave one
            // subscription, not several.
            this.DeviceModel.OnKeyUpdate -= new DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
            this.DeviceModel.OnKeyUpdate += new DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
            this.versionNumberLabel.Text = this.VersionTips.ToString() + this.DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        /// <summary>
        /// 关闭窗口时:事件解绑定
        /// </summary>
        public override void OnCloseing()
        {
            // This mirrors Ready, so a closed configurator no longer gets key updates or calls
            // Invoke on itself.
            this.DeviceModel.OnKeyUpdate -= new DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
        }

        public override void ReadParameterTh()
        {
            // bStatu 1 makes WriteReg return false for the whole read. Any change handler fired by
            // UpdateReg while values arrive therefore sends nothing.
            this.bStatu = 1;
            // This method touches controls only through Invoke. The panel is disabled and shown
            // offline until the RSW reply sets it online again.
            this.Invoke(new Action<int>((input) =>
            {
                this.btnGyroAutoCal.Visible = false;
                this.ChangeStatuWithTranslate("Read configuration......");
                this.lbConnectStatus.Text = this.OfflineTips.ToString();
                this.pictureBox1.BackColor = Color.Red;
                this.Enabled = false;

            }),1);

            // Duplicates are allowed here. After sorting, the loop below only keeps a key that is
            // more than 3 above the last kept key.
            List<byte> i_Keys = new List<byte>()
            {0x02,0x03,0x04,0x1a,0x1f,0x21,0x23,0x24,0x63,0x0E,0x0F,0x10,0x11,0x6B,0x01,0x12,0x16,0x2D,0x69,0x61,0x6E,0x6F,0x61,0x6E,0x63,0x84,0x8F,0x90,0x91,0x61,0x6E,0x75,0x7F,0x83,0x6F,0x8F,0x90
            };
            i_Keys.Sort();
            List<ushort> i_SortKeys = new List<ushort>();
            for (int i = 0; i < i_Keys.Count; i++)
            {
                if (i == 0)
                {
                    i_SortKeys.Add(i_Keys[i]);
                }
                else
                {
                    // Example: from 0x01 the keys 0x02, 0x03 and 0x04 are skipped because 0x01 + 3
                    // is not below them. 0x0E is then kept, and 0x0F to 0x11 are skipped after it.
                    if (i_SortKeys[i_SortKeys.Count - 1] + 3 < i_Keys[i])
                        i_SortKeys.Add(i_Keys[i]);
                }
            }
            for (int j = 0; j < i_SortKeys.Count; j++)
            {
                // The cached key is dropped using the same two-digit hex form that
                // DeviceModel_OnKeyUpdate parses back into a register number.
                this.DeviceModel.RemoveKey(i_SortKeys[j].ToString("X2"));
                // The dot count cycles so the status text changes on each read. 18 is the length
                // of "Read configuration", and 6 % (j+1) adds 0 to 6 dots: j=3 gives 20 characters
                // and j=4 gives 19. From j=6 on, 6 % (j+1) is 6, so 6 dots are added.
                this.ReadReg(i_SortKeys[j], "Read configuration".PadRight(18 + (6 % (j + 1)), '.'));
            }
           
            // Re-enabling happens after every request has been sent. It does not wait for the
            // replies.
            this.Invoke(new Action<int>(input =>
            {
                this.ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }),1);
            // Replies that arrive during this pause still find bStatu nonzero before it returns to
            // idle.
            Thread.Sleep(500);
            this.bStatu = 0;
        }

        #endregion

        #region 寄存器

        public void UpdateReg(byte Addr, short sData)
        {
            // Each open child form gets the raw register value first. A form that is null or has
            // been disposed is skipped.
            if(this.formAcc!=null&&!this.formAcc.IsDisposed)
                this.formAcc.UpdateReg(Addr, sData);
            if (this.formAlarm != null && !this.formAlarm.IsDisposed)
                this.formAlarm.UpdateReg(Addr, sData);
            if(this.frmGyroAutoCalPerms!=null&&!this.frmGyroAutoCalPerms.IsDisposed)
                this.frmGyroAutoCalPerms.UpdateReg(Addr, sData);
            try
            {
                // The byte is cast straight to Reg. A value with no matching case falls to default
                // and is ignored.
                Reg reg = (Reg)Addr;
                switch (reg)
                {
                    case Reg.RSW://返回内容
                        {
                            // Setting Checked here does not write back, because the output check
                            // boxes send their writes from Click, not CheckedChanged. An RSW reply
                            // is also what turns the status light green.
                            this.UpdateRSW(sData);
                            this.lbConnectStatus.Text = this.OnlineTips.ToString();
                            this.pictureBox1.BackColor = Color.Lime;
                            Console.WriteLine("RSW");
                        }
                        break;
                    case Reg.RRATE://回传速率
                        {
                            Console.WriteLine("返回....RRATE=" + sData.ToString("x2"));
                            // This is the inverse of cmbRate_SelectedIndexChanged. Values below
                            // 0x0B map to index value−1, with 0 for 0. Higher values map to
                            // value−2, clamped to the last item. Example: 0x0B gives index 9, and
                            // 0x0D gives 11, which is clamped to 10.
                            if (sData >= 0x0B)
                                this.cmbRate.SelectedIndex = sData - 2 >= this.cmbRate.Items.Count ? this.cmbRate.Items.Count - 1 : (sData - 2);
                            else
                                this.cmbRate.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        }
                        break;
                    case Reg.BAUD://串口波特率
                        {
                            // The device value is one more than the list index.
                            // cmbBaud_SelectedIndexChanged writes index+1.
                            this.cmbBaud.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        }
                        break;
                    case Reg.FIXEDDADDR://设备地址
                        {
                            // Shown as "0x" plus two hex digits, e.g. 80 gives "0x50".
                            // btnChange_Click parses this text back as base 16.
                            this.tbAddr.Text = "0x"+sData.ToString("X2");
                        }
                        break;
                    case Reg.D0Mode:
                        {
                            // Out-of-range values leave the current selection alone instead of
                            // throwing. The same guard pattern is used for the other list-backed
                            // registers below.
                            if (sData < 0 || sData >= this.cbModeD0.Items.Count)
                                break;
                            this.cbModeD0.SelectedIndex = sData;
                        }
                        break;
                    case Reg.D1Mode:
                        {
                            if (sData < 0 || sData >= this.cbModeD1.Items.Count)
                                break;
                            this.cbModeD1.SelectedIndex = sData;
                        }
                        break;
                    case Reg.D2Mode:
                        {
                            if (sData < 0 || sData >= this.cbModeD2.Items.Count)
                                break;
                            this.cbModeD2.SelectedIndex = sData;
                        }
                        break;
                    case Reg.D3Mode:
                        {
                            if (sData < 0 || sData >= this.cbModeD3.Items.Count)
                                break;
                            this.cbModeD3.SelectedIndex = sData;
                        }
                        break;
                    case Reg.FILTK://带宽
                        {
                            if (sData < 0 || sData >= this.cmbBandWidth.Items.Count)
                                break;
                            this.cmbBandWidth.SelectedIndex = sData;
                        }
                        break;
                    case Reg.INSTALL://安装方向
                        {
                            if (sData < 0 || sData >= this.cmbOrient.Items.Count)
                                break;
                            this.cmbOrient.SelectedIndex = sData;
                        }
                        break;
                    case Reg.ALGRITHM://算法
                        {
                            if (sData < 0 || sData >= this.cmbAlgrithm.Items.Count)
                                break;
                            this.cmbAlgrithm.SelectedIndex = sData;
                        }
                        break;
                    case Reg.GPSBAUD://GPS波特率
                        {
                            // This is the last register in the read whose reply moves bStatu from
                            // 1 to 2. From then on WriteReg accepts writes again, while
                            // btnDefault_Click and cmbOrient_SelectedIndexChanged still wait for
                            // 0.
                            if (sData >= 0 && sData < this.cmbGps_Time_Zone.Items.Count)
                                this.cmbGps_Time_Zone.SelectedIndex = sData;
                            if (bStatu == 1)
                            {
                                bStatu = 2;
                            }
                        }
                        break;
                    case Reg.YAWATT:
                        {
                            // Stored as text with three decimals for the gyro parameter form, e.g.
                            // 1500 becomes "1.500". Slot 0 holds this value and slot 1 holds
                            // AXISL.
                            this.GyroParms[0] = ((double)sData/1000d).ToString("f3");
                        }
                        break;
                    case Reg.AXISL:
                        {
                            this.GyroParms[1] = ((double)sData/1000d).ToString("f3");
                        }
                        break;
                    case Reg.ALIAS:
                        {
                            this.GyroParms[2] = sData.ToString();
                        }
                        break;
                    case Reg.GYROAUTOCON:
                        {
                            // 0 means automatic calibration is on, which matches
                            // cbGyroAutoCal_Click writing 0 when checked. The button for the extra
                            // parameters only appears for values above 4.
                            this.cbGyroAutoCal.Checked = sData == 0;
                            this.GyroParms[3] = sData.ToString();
                            this.btnGyroAutoCal.Visible =sData>4;
                        }
                        break;
                    case Reg.D2Def:
                        {
                            if (this.IsDeveloper)
                            {
                                // The value is turned into four binary digits. Digits 1, 2 and 3
                                // drive checkBox15, checkBox14 and checkBox10, which is the same
                                // order checkBox10_Click packs them in. Example: 5 gives "0101",
                                // so checkBox15 and checkBox10 are checked. A value above 15 gives
                                // more than four digits, so PadLeft gets a negative width and
                                // throws into the catch below.
                                string s= Convert.ToString(sData,2);
                                s = "".PadLeft(4 - s.Length, '0') + s;
                                this.checkBox15.Checked = s.Substring(1, 1) == "1";
                                this.checkBox14.Checked = s.Substring(2, 1) == "1";
                                this.checkBox10.Checked = s.Substring(3, 1) == "1";
                            }
                        }
                        break;
                    case Reg.AlarmTime:
                        {
                            this.AlarmTime.Text = sData.ToString();
                        }
                        break;
                    case Reg.AlarmThreshold:
                        {
                            this.AlarmThreshold.Text = sData.ToString();
                        }
                        break;
                    case Reg.UploadInterval:
                        {
                            this.txtUploadInterval.Text = sData.ToString();
                        }
                        break;
                    case Reg.SampleRate:
                        {
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure for one register is only logged. The forwarding to the child forms
                // above has already happened.
                Console.WriteLine("err:" + ex.Message);
            }
        }

        void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            byte reg;
            short data;
            // The key must be a hex byte and the value a decimal short, e.g. key "1A" with value
            // "80". Anything else is dropped without a UI call.
            if (
                short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out data)
                && byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out reg)
                )
            {
                // Key updates can arrive off the UI thread, so UpdateReg is marshalled onto it.
                this.Invoke(new Action<int>((input) =>
                {
                    this.UpdateReg(reg, data);
                }), 1);
            }
        }

        #endregion

        #region 更新状态栏

        public void ChangeStatuWithTranslate(string msg)
        {
            // The status text is always set through Invoke, so the read thread and the event
            // handlers can both call this.
            this.Invoke(new Action<int>(input =>
            {
                this.statusLabel.Text = msg;
            }),1);
        }
        #endregion

        #region 读写操作

        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // This only refuses during the request phase of a read. The return value does not
            // reflect any reply from the device.
            if (bStatu == 1)
                return false;
            List<byte[]> cmds = new List<byte[]>();
            // A fixed five-byte frame always goes out ahead of the value frame.
            cmds.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
            // The value is sent low byte first. Example: 0x0123 gives 0x23, then 0x01.
            cmds.Add(new byte[] { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) });


            if (isSave)
            {
                // The optional third frame writes 0 to register 0. Callers that pass false send
                // this same frame themselves after a pause.
                cmds.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
            }
            for (int i = 0; i < cmds.Count; i++)
            {
                this.DeviceModel.SendProtocolData(cmds[i], -1);//串口发送数据
            }
            this.ChangeStatuWithTranslate(strDescribe);
            return true;
        }

        /// <summary>
        /// The read frame puts the address after 0x27, low byte first. 0 is returned only when
        /// sending throws, and ReadParameterTh ignores the result.
        /// </summary>
        private int ReadReg(ushort Addr, string strDescribe)//读取数据
        {

            try
            {
                //16进制协议格式
                byte[] readFrame = new byte[] { 0xFF, 0xAA, 0x27, (byte)Addr, (byte)(Addr >> 8) };//协议内容
                this.DeviceModel.SendProtocolData(readFrame, -1);//串口发送数据
                this.ChangeStatuWithTranslate(strDescribe);
            }
            catch (Exception)
            {
                return 0;
            }

            return 1;
        }

        #endregion

        #region 功能按钮
        /// <summary>
        /// 恢复配置
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // This waits for a fully idle state (0), not just the end of the request phase.
            if (bStatu != 0)
                return;
            this.ChangeStatuWithTranslate(this.SettingTips.ToString());
            // After the write the local port is switched to 9600 baud before the parameters are
            // read again, so the reads go out at that rate.
            if (this.WriteReg(0, 1, true, this.RestoreSettingTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.RestoreSetSuccessTips.ToString());
                this.DeviceModel.SetSerialPortBaud(9600);
                this.ReadParameter();
                this.SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
            }
            else
            {
                this.ChangeStatuWithTranslate(this.RestoreSetFailedTips.ToString());
            }
        }

        /// <summary>
        /// 睡眠
        /// </summary>
        private void btnSleep_Click(object sender, EventArgs e)
        {
            this.ChangeStatuWithTranslate(this.SettingTips.ToString());
            if (this.WriteReg(0x22, 0x01, false, this.SetSleepTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetSleepSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.SetSleepFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置报警
        /// </summary>
        private void btnAlarm_Click(object sender, EventArgs e)
        {
            if (this.formAlarm == null || this.formAlarm.IsDisposed)
                this.formAlarm = new Alarm(new AlarmOption() {DeviceModel = this.DeviceModel ,Protocol=ZalneTecProtocol.COM});
            this.formAlarm.Show();
        }

        private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ChangeStatuWithTranslate(this.SettingTips.ToString());
            // The selected index is written as the register value. During a read, bStatu makes
            // this write fail and show the failed status.
            if (this.WriteReg(0x24, (short)this.cmbAlgrithm.SelectedIndex, true, this.SetAlgorithmTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetAlgorithmSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.SetAlgorithmFailedTips.ToString());
            }

            //只有陀螺仪状态解算时才可校准Z轴角度，否则应禁用。
            if (this.cmbAlgrithm.SelectedIndex == 0)
            {
                this.btnZero_Z_Angle.Enabled = false;
            }
            else
            {
                this.btnZero_Z_Angle.Enabled = true;
            }
        }

        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bStatu != 0)
                return;
            this.ChangeStatuWithTranslate(this.SettingTips.ToString());
            // The bStatu check above keeps a selection set by UpdateReg from being written back
            // until the read has fully finished.
            if (this.WriteReg(0x23, (short)this.cmbOrient.SelectedIndex, true, this.SetDirectionTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetDirectionSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.SetDirectionFailedTips.ToString());
            }
        }

        /// <summary>
        /// 校准加速度
        /// </summary>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the modal calibration dialog is open, so a second
            // dialog cannot start.
            this.btnAcceleration.Enabled = false;
            FrmAccCal form = new FrmAccCal(new AccCalOption(){DeviceModel = this.DeviceModel, Protocol = ZalneTecProtocol.COM});
            form.ShowDialog();
            this.btnAcceleration.Enabled = true;
        }

        /// <summary>
        /// 校准磁场 开启磁场输出
        /// </summary>

        private void ChechMagnetism()
        {
            List<string> parmStatus = new List<string>();

            // The acceleration, velocity and magnetism outputs are all switched on before the
            // bitmask is written to register 0x02.
            if (!this.checkBox2.Checked)
            {
                this.checkBox2.Checked = true;
                parmStatus.Add("2");
            }
            if (!this.checkBox3.Checked)
            {
                this.checkBox3.Checked = true;
                parmStatus.Add("3");
            }
            if (!this.checkBox5.Checked)
            {
                this.checkBox5.Checked = true;
                parmStatus.Add("5");
            }

            this.WriteReg(0x02, this.GetOutput(), true, this.SetReturnContentTips.ToString());
        }

        /// <summary>
        /// 校准磁场
        /// </summary>
        private void btnMagnitude_Click(object sender, EventArgs e)
        {
            // checkBox1_Click is called with a null sender. Because checkBox5 was just checked,
            // the mask is nonzero and the sender cast in that method never runs.
            if (!this.checkBox5.Checked)
            {
                this.checkBox5.Checked = true;
                this.checkBox1_Click(null, null);
            }
            // The outputs are forced on only when a new calibration form is created. Reusing an
            // open form skips that step.
            if (this.frmCalibration == null||this.frmCalibration.IsDisposed)
            {
                this.ChechMagnetism();
                this.frmCalibration = new Melvolin.Framework.MagCal.Forms.FrmCalibration(this.DeviceModel,ZalneTecProtocol.COM);
            }
            this.frmCalibration.Show();
            // Toggling TopMost brings the form to the front without keeping it above other
            // windows.
            this.frmCalibration.TopMost = true;
            this.frmCalibration.TopMost = false;
        }

        private short GetOutput()
        {
            // checkBox1 to checkBox9 map to bits 0–8, then checkBox11, 12 and 13 to bits 9–11.
            // UpdateRSW reads the same layout back. Example: checkBox1 and checkBox4 checked give
            // 0x0009.
            short temp = 0;
            if (this.checkBox1.Checked)
                temp |= 0x0001;
            if (this.checkBox2.Checked)
                temp |= 0x0002;
            if (this.checkBox3.Checked)
                temp |= 0x0004;
            if (this.checkBox4.Checked)
                temp |= 0x0008;
            if (this.checkBox5.Checked)
                temp |= 0x0010;
            if (this.checkBox6.Checked)
                temp |= 0x0020;
            if (this.checkBox7.Checked)
                temp |= 0x0040;
            if (this.checkBox8.Checked)
                temp |= 0x0080;
            if (this.checkBox9.Checked)
                temp |= 0x0100;
            if (this.checkBox11.Checked)
                temp |= 0x0200;
            if (this.checkBox12.Checked)
                temp |= 0x0400;
            if (this.checkBox13.Checked)
                temp |= 0x0800;

            return temp;
        }

        private void UpdateRSW(short sTemp)
        {
            this.checkBox1.Checked = (sTemp & 0x0001) == 0x0001;
            this.checkBox2.Checked = (sTemp & 0x0002) == 0x0002;
            this.checkBox3.Checked = (sTemp & 0x0004) == 0x0004;
            this.checkBox4.Checked = (sTemp & 0x0008) == 0x0008;
            this.checkBox5.Checked = (sTemp & 0x0010) == 0x0010;
            this.checkBox6.Checked = (sTemp & 0x0020) == 0x0020;
            this.checkBox7.Checked = (sTemp & 0x0040) == 0x0040;
            this.checkBox8.Checked = (sTemp & 0x0080) == 0x0080;
            this.checkBox9.Checked = (sTemp & 0x0100) == 0x0100;
            this.checkBox11.Checked = (sTemp & 0x0200) == 0x0200;
            this.checkBox12.Checked = (sTemp & 0x0400) == 0x0400;
            this.checkBox13.Checked = (sTemp & 0x0800) == 0x0800;
            if (this.IsDeveloper)
            {
                string str = sTemp.ToString("x4");
                var temp = Convert.ToByte("0" + str[0].ToString(), 16);
                var bits = Convert.ToString(temp,2);
            }
        }
        private void checkBox1_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty mask is refused: the clicked box is checked again, so at least one
                // output stays on.
                Int16 output = GetOutput();
                if (output == 0)
                {
                    MessageBox.Show(this.OutputNotNullTips.ToString());
                    ((CheckBox)sender).Checked = true;
                    output = GetOutput();
                }
                // Bit 0x0800 (checkBox13) always brings bit 0x0100 (checkBox9) with it. Example:
                // 0x0800 alone becomes 0x0900 and checkBox9 gets checked too.
                if ((output & 0x0800) == 0x0800)
                {
                    output |= 0x0100;
                    this.UpdateRSW(output);
                }
                bool isSucceed = WriteReg(0x02, output, true, this.SetReturnContentTips.ToString());
                if (this.IsDeveloper)
                {
                    // In developer mode, clearing the angle output also clears the three axis
                    // boxes and writes 0 to register 0x75.
                    if (sender == this.checkBox4)
                    {
                        if (this.checkBox4.Checked)
                        {
                            this.checkBox15.Enabled = true;
                            this.checkBox14.Enabled = true;
                            this.checkBox10.Enabled = true;
                        }
                        else
                        {
                            this.checkBox15.Checked = false;
                            this.checkBox14.Checked = false;
                            this.checkBox10.Checked = false;
                            this.checkBox15.Enabled = false;
                            this.checkBox14.Enabled = false;
                            this.checkBox10.Enabled = false;
                            this.WriteReg(0x75, 0, true, this.SetOutputShaftTips.ToString());
                        }
                    }
                }
                if (isSucceed)
                {
                    this.ChangeStatuWithTranslate(this.SetSuccessTips.ToString());
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 设置高度相对于0为基准
        /// </summary>
        private void btnHeight_Click(object sender, EventArgs e)
        {
            // Height, Z-angle and angle-reference actions all write to register 0x01 and differ
            // only in the value: 0x03, 0x04 and 0x08.
            if (this.WriteReg(0x01, 0x03, true, this.CalibrationHeightTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.CalibrationHeightSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.CalibrationHeightFailedTips.ToString());
            }
        }

        /// <summary>
        /// Z轴清零
        /// </summary>
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            if (this.WriteReg(0x01, 0x04, true, this.SetZaxisTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetZaxisSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.SetZaxisFailedTips.ToString());
            }
        }

        /// <summary>
        /// 当前角度设置为参考角度
        /// </summary>
        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            if (this.WriteReg(0x01, 0x08, true, this.SetAngleTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetAngleSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.SetAngleFailedTips.ToString());
            }
        }

        /// <summary>
        /// 带宽
        /// </summary>
        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ChangeStatuWithTranslate(this.SettingTips.ToString());
            if (this.WriteReg(0x1F, (short)this.cmbBandWidth.SelectedIndex, true, this.SetBandwidthTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetBandwidthSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.SetBandwidthFailedTips.ToString());
            }
        }

        /// <summary>
        /// GPS时区
        /// </summary>
        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ChangeStatuWithTranslate(this.SettingTips.ToString());
            // This waits a full second on the UI thread before writing. The index is narrowed to a
            // byte before it is widened back to a short.
            Thread.Sleep(1000);
            if (this.WriteReg(0x6B, (byte)this.cmbGps_Time_Zone.SelectedIndex, true, this.SetGPSTimeTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetGPSTimeSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.SetGPSTimeFailedTips.ToString());
            }
        }

        /// <summary>
        /// 通讯速率
        /// </summary>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is written while the combo box text is empty.
            if (this.cmbBaud.Text.Trim() != String.Empty)
            {
                // The device gets index+1 first. After 100 ms the local port switches to the baud
                // shown in the text, and the save frames then go out at the new rate.
                if (this.WriteReg(0x04, (short)(this.cmbBaud.SelectedIndex + 1), true, this.SetCommunicationTips.ToString()))
                {
                    try
                    {
                        Thread.Sleep(100);
                        this.DeviceModel.SetSerialPortBaud(int.Parse(this.cmbBaud.Text));
                        this.WriteReg(0x00, 0x00, true, this.SaveTips.ToString());
                        this.ChangeStatuWithTranslate(this.SetSuccessTips.ToString());
                        this.SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
                    }
                    catch
                    {
                        this.ChangeStatuWithTranslate(this.SetFailedTips.ToString());
                    }
                }
                else
                {
                    this.ChangeStatuWithTranslate(this.SetFailedTips.ToString());
                }
            }
        }

        /// <summary>
        /// 回传速率
        /// </summary>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes from 9 up skip one device value to match the item removed in the
            // constructor. Example: index 8 writes 9, and index 9 writes 11.
            int rate = this.cmbRate.SelectedIndex + 1;
            if (this.cmbRate.SelectedIndex >= 9)
            {
                rate++;
            }
            if (this.WriteReg(0x03, (short)rate, true, this.RetrievalRateTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.SetFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设备地址
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (this.tbAddr.Text == String.Empty)
            {
                MessageBox.Show(this.IsNotNullTips.ToString());
                return;
            }
            int addrValue;
            try
            {
                // Base-16 parsing; text that is not valid hex shows the range message and stops.
                // The range check below limits the address to 0–127.
                addrValue = Convert.ToInt32(this.tbAddr.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show(this.ValueRangeTips.ToString());
                return;
            }
            if (addrValue > 127 || addrValue < 0)
            {
                MessageBox.Show(this.ValueRangeTips.ToString());
                return;
            }
            byte addr = Convert.ToByte(this.tbAddr.Text, 16);
            if (this.WriteReg(0x1A, addr, true, this.DeviceAddressTips.ToString()))
            {
                Thread.Sleep(100);
                // The save frame is sent 100 ms after the address write, as its own step.
                this.WriteReg(0x00, 0x00, false, this.SaveTips.ToString());
                this.ChangeStatuWithTranslate(this.DeviceAddressSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.DeviceAddressFailedTips.ToString());
            }
        }

        private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // D0 to D3 use consecutive registers: 14 (0x0E), 0x0F, 0x10 and 0x11.
            if (this.WriteReg(14, (short)this.cbModeD0.SelectedIndex, true, this.D0ModeTips.ToString()))
                this.ChangeStatuWithTranslate("D0 Mode Set OK!");
            else
                this.ChangeStatuWithTranslate("D0 Mode Set Error!");
        }

        private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes at or past the count taken in the constructor are not written. This is the
            // same guard used for D2 and D3.
            if (this.cbModeD1.SelectedIndex >= this.ModeDCount[1])
                return;
            if (this.WriteReg(0x0F, (short)this.cbModeD1.SelectedIndex, true, this.D1ModeTips.ToString()))
                this.ChangeStatuWithTranslate("D1 Mode Set OK!");
            else
                this.ChangeStatuWithTranslate("D1 Mode Set Error!");
        }

        private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbModeD2.SelectedIndex >= this.ModeDCount[2])
                return;

            if (this.WriteReg(0x10, (short)this.cbModeD2.SelectedIndex, true, this.D2ModeTips.ToString()))
                this.ChangeStatuWithTranslate("D2 Mode Set OK!");
            else
                this.ChangeStatuWithTranslate("D2 Mode Set Error!");
        }

        private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbModeD3.SelectedIndex >= this.ModeDCount[3])
                return;
            if (this.WriteReg(0x11, (short)this.cbModeD3.SelectedIndex, true, this.D3ModeTips.ToString()))
                this.ChangeStatuWithTranslate("D3 Mode Set OK!");
            else
                this.ChangeStatuWithTranslate("D3 Mode Set Error!");
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bolGoTo)
            {
                this.bolGoTo = false;
                this.bolGoTo = true;
            }
        }

        private void cbGyroAutoCal_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            // The form gets the GyroParms array as filled by UpdateReg. A fresh read is started
            // after it is shown.
            if (this.frmGyroAutoCalPerms == null || this.frmGyroAutoCalPerms.IsDisposed)
            {
                this.frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(this.GyroParms, 
                    new FrmGyroAutoCalPermsOption() { DeviceModel = this.DeviceModel, Protocol = ZalneTecProtocol.COM });
            }
            this.frmGyroAutoCalPerms.Show();
            this.ReadParameter();
            this.frmGyroAutoCalPerms.TopMost = true;
        }

        private void cbGyroAutoCal_Click(object sender, EventArgs e)
        {
            if (this.cbGyroAutoCal.Checked)
            {
                // Checked writes 0 and unchecked writes 1, which is the reverse of what UpdateReg
                // reads from this register.
                if (this.WriteReg(0x63, 0, true, this.AutomaticCalibrationTips.ToString()))
                {
                    this.ChangeStatuWithTranslate(this.SetAutomaticSuccessTips.ToString()); 
                }
                else
                {
                    this.ChangeStatuWithTranslate(this.SetAutomaticFailedTips.ToString());
                }
            }
            else
            {
                if (this.WriteReg(0x63, 1, true, this.CancelAutomaticTips.ToString()))
                {
                    this.ChangeStatuWithTranslate(this.CancelAutomaticSuccessTips.ToString());
                }
                else
                {
                    this.ChangeStatuWithTranslate(this.CancelAutomaticFailedTips.ToString());
                }
            }
        }

        private void checkBox10_Click(object sender, EventArgs e)
        {
            string str1 = this.checkBox15.Checked?"1":"0";
            string str2 = this.checkBox14.Checked ? "1" : "0";
            string str3 = this.checkBox10.Checked ? "1" : "0";
            // The three boxes form a 3-bit number, with checkBox15 as the high bit. Example:
            // checkBox15 and checkBox10 checked give "101", which is 5.
            short result = Convert.ToInt16(str1+str2+str3, 2);
            this.WriteReg(0x75, result, true, this.SetOutputShaftTips.ToString());
        }
        #endregion

        #region 添加事件
        private void AddMouseEvent(Control parentCtrl)
        {
            // This recurses into Panel and GroupBox containers. For labels, buttons, text boxes,
            // combo boxes and check boxes it reads each control's Tag.
            foreach (Control ctrl in parentCtrl.Controls)
            {
                //如果为容器控件
                if (ctrl is Panel || ctrl is GroupBox)
                {
                    //递归调用
                    this.AddMouseEvent(ctrl);
                }
                else if (ctrl is Label || ctrl is Button || ctrl is TextBox || ctrl is ComboBox || ctrl is CheckBox)
                {
                    var tag = ctrl.Tag;  
                }
            }
        }
        #endregion

        #region 页面加载
        private void UserNormal_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region 菜单
        private void readMenuItem_Click(object sender, EventArgs e)
        {
            this.ReadParameter();
        }

        /// <summary>
        /// 校准时间
        /// </summary>
        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            bool result = false;
            List<string> timeList = new List<string>();
            // The time is taken 440 ms ahead before it is split into register values.
            DateTime curTime = DateTime.Now.AddMilliseconds(440);
            // Each register packs two fields as two-digit hex, so the second field becomes the low
            // byte and is sent first. Example: hour 14, day 9 gives "0E09", which is 0x0E09: day
            // 0x09 first, then hour 0x0E.
            timeList.Add(curTime.Month.ToString("X2") + (curTime.Year - 2000).ToString("X2"));
            timeList.Add(curTime.Hour.ToString("X2") + curTime.Day.ToString("X2"));
            timeList.Add(curTime.Second.ToString("X2") + curTime.Minute.ToString("X2"));
            timeList.Add(curTime.Millisecond.ToString("X4"));
            for (int i = 0; i < timeList.Count; i++)
            {
                // Registers 0x30 to 0x33 are written in order, and the loop stops at the first
                // refused write. The save frame below is sent either way.
                result = WriteReg((byte)(0x30 + i), Convert.ToInt16(timeList[i], 16), true, this.CalibrationTimeTips.ToString());
                if (!result)
                    break;
            }
            this.WriteReg(0x00, 0x00, false, this.SaveTips.ToString());
            if (result)
            {
                this.ChangeStatuWithTranslate(this.CalibrationTimeSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.CalibrationTimeFailedTips.ToString());
            }
        }
        #endregion



        #region 报警输出时间

        private void AlarmTimeBtn_Click(object sender, EventArgs e)
        {
            try
            {
                int setTime = int.Parse(this.AlarmTime.Text);
                // Only 1–32000 is written, to register 0x8F. Text that is not a number is cleared
                // by the catch.
                if (setTime >= 1 && setTime <= 32000)
                {
                    if (this.WriteReg(0x8F, (short)setTime, true, this.SetAlarmTimeTips.ToString()))
                    {
                        this.ChangeStatuWithTranslate(this.SetAlarmTimeSuccessTips.ToString());
                    }
                    else
                    {
                        this.ChangeStatuWithTranslate(this.SetAlarmTimeFailedTips.ToString());
                    }
                }
                else
                {
                    this.ChangeStatuWithTranslate(this.AlarmSettingBetweenTips.ToString());
                }
            }
            catch
            {
                this.AlarmTime.Text = "";
                this.ChangeStatuWithTranslate(this.PleaseAlarmTips.ToString());
            }
        }
        private void AlarmThresholdBtn_Click(object sender, EventArgs e)
        {
            try
            {
                int threshold = int.Parse(this.AlarmThreshold.Text);
                // Only 0–255 is written, to register 0x90. Text that is not a number is cleared by
                // the catch.
                if (threshold >= 0 && threshold <= 255)
                {
                    if (this.WriteReg(0x90, (short)threshold, true, this.SetAccelerationVibrationTips.ToString()))
                    {
                        this.ChangeStatuWithTranslate(this.SetAccelerationVibrationSuccessTips.ToString());
                    }
                    else
                    {
                        this.ChangeStatuWithTranslate(this.SetAccelerationVibrationFailureTips.ToString());
                    }
                }
                else
                {
                    this.ChangeStatuWithTranslate(this.AccelerationBetweenTips.ToString());
                }
            }
            catch
            {
                this.AlarmThreshold.Text = "";
                this.ChangeStatuWithTranslate(this.PleaseAccelerationVibrationTips.ToString());
            }
        }


        #endregion

        #region 变量
        /// <summary>
        /// These are the item counts of the D0–D3 lists, taken in the constructor after the
        /// optional developer item is added.
        /// </summary>
        private int[] ModeDCount { get; set; } = new int[4];
        /// <summary>
        /// There are four slots: YAWATT/1000, AXISL/1000, ALIAS and GYROAUTOCON, in that order.
        /// They are filled by UpdateReg and passed to the gyro parameter form.
        /// </summary>
        string[] GyroParms = new string[] { "","","",""};
        DateTime startTime = DateTime.Now;
        Alarm formAlarm;
        Melvolin.Framework.MagCal.Forms.FrmCalibration frmCalibration;
        private Melvolin.Framework.Control.Modular.AccCal.Controls.AccCal formAcc;
        /// <summary>
        /// 0 means idle, 1 means read requests are going out (WriteReg refuses), and 2 means the
        /// GPSBAUD reply arrived during a read. ReadParameterTh puts it back to 0.
        /// </summary>
        byte bStatu = 0;
        private FrmGyroAutoCalPerms frmGyroAutoCalPerms;

        bool bolGoTo = true;

        #endregion

        #region 语言版本
        /// <summary>
        /// Each entry holds a Chinese and an English text. The handlers pass its ToString() result
        /// to the status bar or message boxes.
        /// </summary>
        Lang VersionTips = new Lang(){ZHCN = "版本号：",EN = "Version："};
        Lang OfflineTips = new Lang(){ZHCN="离线",EN = "offline"};
        Lang OnlineTips = new Lang(){ZHCN="在线",EN = "online"};
        Lang SaveTips = new Lang(){ZHCN="保存",EN = "save"};
        Lang SetSuccessTips = new Lang(){ZHCN="设置成功！",EN = "Setting succeeded!"};
        Lang SetFailedTips = new Lang(){ZHCN="设置失败！",EN = "Setting failed!"};
        Lang SettingTips = new Lang(){ZHCN="正在设置......",EN = "Setting......"};

        Lang RestoreSettingTips = new Lang(){ZHCN = "恢复设置",EN = "Restore setting"};
        Lang RestoreSetSuccessTips = new Lang(){ZHCN = "恢复设置成功！",EN = "Restore settings successfully!"};
        Lang RestoreSetFailedTips = new Lang(){ZHCN = "恢复设置失败！",EN = "Restore settings failed!"};
        Lang SetSleepTips = new Lang(){ZHCN = "设置睡眠",EN = "Set Sleep"};
        Lang SetSleepSuccessTips = new Lang(){ZHCN = "设置睡眠成功！",EN = "Successfully set sleep!"};
        Lang SetSleepFailedTips = new Lang(){ZHCN = "设置睡眠失败！",EN = "Failed set sleep!"};
        Lang SetAlgorithmTips = new Lang(){ZHCN = "设置算法",EN = "Set Algorithm"};
        Lang SetAlgorithmSuccessTips = new Lang(){ZHCN = "设置算法成功！",EN = "Setting algorithm succeeded!"};
        Lang SetAlgorithmFailedTips = new Lang(){ZHCN = "设置算法失败！",EN = "Setting algorithm failed!"};
        Lang SetDirectionTips = new Lang(){ZHCN = "设置安装方向",EN = "Setting the installation direction"};
        Lang SetDirectionSuccessTips = new Lang(){ZHCN = "设置安装方向成功！",EN = "Setting installation direction succeeded!"};
        Lang SetDirectionFailedTips = new Lang(){ZHCN = "设置安装方向失败！",EN = "Setting installation direction failed!"};
        Lang OutputNotNullTips = new Lang(){ZHCN = "输出内容不可为空！",EN = "The output content cannot be empty!"};
        Lang SetReturnContentTips = new Lang(){ZHCN = "设置回传内容",EN = "Set the returned content"};
        Lang SetOutputShaftTips = new Lang(){ZHCN = "设置输出轴标志",EN = "Set Output Shaft Flagt"};
        Lang CalibrationHeightTips = new Lang(){ZHCN = "校准高度",EN = "Calibration height"};
        Lang CalibrationHeightSuccessTips = new Lang(){ZHCN = "校准高度成功！",EN = "Height calibration succeeded!"};
        Lang CalibrationHeightFailedTips = new Lang(){ZHCN = "校准高度失败！",EN = "Height calibration failed!"};
        Lang SetZaxisTips = new Lang(){ZHCN = "设置Z轴角度置零",EN = "Set Z-axis angle to zero"};
        Lang SetZaxisSuccessTips = new Lang(){ZHCN = "设置Z轴角度置零成功!",EN = "Successfully set Z-axis angle to zero"};
        Lang SetZaxisFailedTips = new Lang(){ZHCN = "设置Z轴角度置零失败!",EN = "Failed to set Z-axis angle to zero"};
        Lang SetAngleTips = new Lang(){ZHCN = "设置角度参考",EN = "Set Angle Reference"};
        Lang SetAngleSuccessTips = new Lang(){ZHCN = "设置角度参考成功！",EN = "Angle reference set successfully"};
        Lang SetAngleFailedTips = new Lang(){ZHCN = "设置角度参考失败！",EN = "Failed to set angle reference"};
        Lang SetBandwidthTips = new Lang(){ZHCN = "设置带宽",EN = "Set bandwidth"};
        Lang SetBandwidthSuccessTips = new Lang(){ZHCN = "设置带宽成功！",EN = "Successfully set bandwidth!"};
        Lang SetBandwidthFailedTips = new Lang(){ZHCN = "设置带宽失败！",EN = "Failed set bandwidth!"};
        Lang SetGPSTimeTips = new Lang(){ZHCN = "设置GPS时区",EN = "Set GPS time zone"};
        Lang SetGPSTimeSuccessTips = new Lang(){ZHCN = "设置GPS时区成功！",EN = "Successfully set GPS time zone!"};
        Lang SetGPSTimeFailedTips = new Lang(){ZHCN = "设置GPS时区失败！",EN = "Failed set GPS time zone!"};
        Lang SetCommunicationTips = new Lang(){ZHCN = "设置通讯速率",EN = "Set communication rate"};
        Lang RetrievalRateTips = new Lang(){ZHCN = "回传速率",EN = "Retrieval rate"};
        Lang IsNotNullTips = new Lang(){ZHCN = "不可为空！",EN = "Cannot be blank!"};
        Lang ValueRangeTips = new Lang(){ZHCN = "取值范围：0~7F",EN = "Value range: 0~7F"};
        Lang DeviceAddressTips = new Lang(){ZHCN = "设备地址",EN = "Device address"};
        Lang DeviceAddressSuccessTips = new Lang(){ZHCN = "更改设备地址成功！",EN = "Successfully changed the device address!"};
        Lang DeviceAddressFailedTips = new Lang(){ZHCN = "更改设备地址失败！",EN = "Failed changed the device address!"};
        Lang D0ModeTips = new Lang{ZHCN = "D0 模式",EN = "D0 mode"};
        Lang D1ModeTips = new Lang{ZHCN = "D1 模式",EN = "D1 mode"};
        Lang D2ModeTips = new Lang{ZHCN = "D2 模式",EN = "D2 mode"};
        Lang D3ModeTips = new Lang{ZHCN = "D3 模式",EN = "D3 mode"};
        Lang AutomaticCalibrationTips = new Lang{ZHCN = "陀螺仪自动校准",EN = "Automatic calibration of gyroscope"};
        Lang SetAutomaticSuccessTips = new Lang{ZHCN = "设置陀螺仪自动校准成功！",EN = "Automatic calibration of gyroscope"};
        Lang SetAutomaticFailedTips = new Lang{ZHCN = "设置陀螺仪自动校准失败！",EN = "Setting automatic calibration of gyroscope failed!"};
        Lang CancelAutomaticTips = new Lang{ZHCN = "取消陀螺仪自动校准",EN = "Cancel automatic calibration of gyroscope"};
        Lang CancelAutomaticSuccessTips = new Lang{ZHCN = "取消陀螺仪自动校准成功！",EN = "Cancel automatic calibration of gyroscope"};
        Lang CancelAutomaticFailedTips = new Lang{ZHCN = "取消陀螺仪自动校准失败！",EN = "Cancel automatic calibration of gyroscope"};
        Lang CalibrationTimeTips = new Lang{ZHCN = "校准时间",EN = "Calibration time"};
        Lang CalibrationTimeSuccessTips = new Lang{ZHCN = "校准时间成功！",EN = "Calibration time succeeded!"};
        Lang CalibrationTimeFailedTips = new Lang{ZHCN = "校准时间失败！",EN = "Calibration time Failed!"};
        Lang SetAlarmTimeTips = new Lang{ZHCN = "设置报警输出时间",EN = "Set the alarm output time"};
        Lang SetAlarmTimeSuccessTips = new Lang{ZHCN = "设置报警输出时间成功！",EN = "Set the alarm output time success!"};
        Lang SetAlarmTimeFailedTips = new Lang{ZHCN = "设置报警输出时间失败！",EN = "Set the alarm output time failed!"};
        Lang AlarmSettingBetweenTips = new Lang{ZHCN = "报警输出时间设置范围在1~32000之间",EN = "Alarm output time setting range between 1 to 32000"};
        Lang PleaseAlarmTips = new Lang{ZHCN = "请输入正确的报警输出时间！",
            EN = "Please enter the correct alarm output time!"};
        Lang SetAccelerationVibrationTips = new Lang{ZHCN = "设置加速度震动唤醒阈值",
            EN = "Set the acceleration vibration wakes up threshold"};
        Lang SetAccelerationVibrationSuccessTips = new Lang{ZHCN = "设置加速度震动唤醒阈值成功！",
            EN = "Set the acceleration vibration waken threshold success!"};
        Lang SetAccelerationVibrationFailureTips = new Lang{ZHCN = "设置加速度震动唤醒阈值失败！",
            EN = "Set the acceleration vibration waken threshold failure!"};
        Lang AccelerationBetweenTips = new Lang{ZHCN = "加速度震动唤醒阈值设置范围在0~255之间",
            EN = "Acceleration vibration awakens the threshold setting range between 0 ~ 255"};
        Lang PleaseAccelerationVibrationTips = new Lang{ZHCN = "请输入正确的加速度震动唤醒阈值！",
            EN = "Please enter the correct acceleration vibration waken threshold!"};

        #endregion
    }


   
}
