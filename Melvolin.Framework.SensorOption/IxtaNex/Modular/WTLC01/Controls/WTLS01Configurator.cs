/*
 * Reads and writes a sensor's configuration registers through DeviceModel. Every write is a set of
 * five-byte frames that begin 0xff 0xaa, and every read is a single 0x27 request frame. Replies
 * come back as DeviceModel.OnKeyUpdate events with a hex register key and a decimal value. They
 * are marshalled onto the UI thread and routed through UpdateReg, which refreshes the controls and
 * passes each value on to any open child calibration or alarm window. The shared field bStatu
 * marks a read pass in progress; while it is 1, WriteReg refuses to send, so controls that a read
 * updates are not written straight back. Ready must run before replies are handled, and OnCloseing
 * detaches the handler again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;

using Melvolin.Framework.Control.Modular;
using Melvolin.Framework.Core.Modular.Sensor.Modular;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Control.Modular.AccCal.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Forms;

using Melvolin.Framework.MagCal.Forms;

namespace Melvolin.IxtaNex.Modular.WTLC01.Controls
{
    /// <summary>
    /// WTLS01设置界面
    /// </summary>
    public partial class WTLS01Configurator : Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls.WinformConfigurator
    {
        /// <summary>
        /// 报警设置窗口
        /// </summary>
        private Melvolin.Framework.Control.Modular.Alarm.Controls.Alarm formAlarm;
        /// <summary>
        /// 磁场校准窗口
        /// </summary>
        private FrmCalibration frmCalibration;
        /// <summary>
        /// 加速度校准窗口
        /// </summary>
        private AccCal formAcc;
        /// <summary>
        /// 陀螺仪自动校准窗口
        /// </summary>
        private Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls.FrmGyroAutoCalPerms frmGyroAutoCalPerms;
        /// <summary>
        /// Read-pass state: 0 when idle and 1 while ReadParameterTh is running. It becomes 2 when a
        /// 0x6b reply arrives during that pass. WriteReg refuses only at 1; btnDefault and
        /// cmbOrient refuse at any value other than 0.
        /// </summary>
        private byte bStatu = 0;

        private int[] ModeDCount { get; set; } = new int[4];

        /// <summary>
        /// Collects the bytes of registers 0x7f to 0x84 as their replies arrive. Each short adds
        /// two bytes in the machine's byte order, so six registers give the 12 bytes of the device
        /// id that btnSetLORA_Click writes.
        /// </summary>
        List<byte> TempDataArr = new List<byte>();

        /// <summary>
        /// Four gyro parameter strings, filled by UpdateReg from registers 0x6f, 0x61, 0x6e and
        /// 0x63, in that slot order. The array is handed to FrmGyroAutoCalPerms only when that
        /// window is created.
        /// </summary>
        string[] GyroParms = new string[4] { "", "", "", "" };

        public WTLS01Configurator()
        {
            InitializeComponent();
            // Leaves ten rate entries. Indexes 0 to 8 map to rate codes 1 to 9, and index 9 maps
            // to code 11, both in cmbRate_SelectedIndexChanged and when a reply is decoded in
            // UpdateReg.
            this.cmbRate.Items.RemoveAt(9);
            // The three per-axis output boxes are shown only in developer mode. Their register
            // 0x75 is likewise decoded only when IsDeveloper is set.
            this.checkBox10.Visible =
            this.checkBox14.Visible =
            this.checkBox15.Visible =
                this.IsDeveloper;
            this.AddMouseEvent(this);
            this.versionNumberLabel.Text = "";
            this.groupBox1.Visible = true;
            // The list is rebuilt with seven entries. The selected index, not the text, is what
            // gets written to register 0x8f, so the order of these entries is the code the device
            // receives.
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
            // Detaching before attaching means repeated calls to Ready leave exactly one
            // subscription. Without it, each reply would run UpdateReg once per call.
            this.DeviceModel.OnKeyUpdate -= this.DeviceModel_OnKeyUpdate;
            this.DeviceModel.OnKeyUpdate += this.DeviceModel_OnKeyUpdate;
            // Shows the version from the value DeviceModel already holds under its VersionNumber
            // key. The label stays blank until Ready runs, because the constructor clears it.
            this.versionNumberLabel.Text = this.VersionTips + this.DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        public override void OnCloseing()
        {
            // Stops replies from reaching this control after it closes, since they would otherwise
            // keep calling Invoke on it.
            this.DeviceModel.OnKeyUpdate -= this.DeviceModel_OnKeyUpdate;
        }

        public override void ReadParameterTh()
        {
            // Set before any request goes out, so that replies updating the combo boxes and check
            // boxes cannot trigger writes while the read pass runs.
            bStatu = 1;
            // Runs on the UI thread because this method itself runs off it. The status is reset to
            // offline and red until an RSW reply turns it back to online and lime.
            this.Invoke(new Action<int>((input) =>
            {
                this.btnGyroAutoCal.Visible = false;
                this.ChangeStatuWithTranslate("Read configuration......");
                this.lbConnectStatus.Text = this.OfflineTips.ToString();
                this.pictureBox1.BackColor = Color.Red;
                this.Enabled = false;
            }), 1);
            List<byte> searchAddrs = new List<byte>() {0x02,0x03,0x04,0x1a,0x1f,0x21,0x23,0x24,0x63,0x0e, 0x0f, 0x10, 0x11, 0x6b, 0x01, 0x12, 0x16,0x2d,0x69,0x61,0x6e,0x6f,0x61,0x6e,0x63,0x84,0x8f,0x90,0x91,0x61,0x6e,0x75,0x7f,0x83,0x6f
        };
            // After sorting, addresses are merged so that each read covers its start address and
            // the next three. Worked example: 0x01 starts a read that absorbs 0x02 to 0x04, and
            // 0x0e absorbs 0x0f to 0x11. Then 0x12 starts a new read, because 0x0e + 3 < 0x12.
            // Duplicate addresses end up next to each other and are absorbed the same way.
            searchAddrs.Sort();
            List<ushort> readStartAddrs = new List<ushort>();
            for (int i = 0; i < searchAddrs.Count; i++)
            {
                if (i == 0)
                {
                    readStartAddrs.Add(searchAddrs[i]);
                }
                else
                {
                    if (readStartAddrs[readStartAddrs.Count - 1] + 3 < searchAddrs[i])
                    {
                        readStartAddrs.Add(searchAddrs[i]);
                    }
                }
            }
            for (int i = 0; i < readStartAddrs.Count; i++)
            {
                // Clears the cached value under the two-digit hex key of the start address before
                // it is requested again.
                this.DeviceModel.RemoveKey(readStartAddrs[i].ToString("X2"));
                // "Read configuration" has 18 characters, so the pad adds 6 % (i + 1) dots.
                // Requests 0, 1 and 2 add none, request 3 adds two, request 4 adds one, and from
                // request 6 on it adds six.
                this.ReadReg(readStartAddrs[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }
            this.Invoke(new Action<int>((input) =>
            {
                this.ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // The loop only sends requests, and replies arrive afterwards. Keeping bStatu at 1 for
            // a further 500 ms lets late replies update the controls while their change handlers
            // still see a read in progress.
            Thread.Sleep(500);
            bStatu = 0;
        }

        /// <summary>
        /// Called on the UI thread for every register reply. The value first goes to each child
        /// window that exists and is not disposed, whatever the address. Two switches follow: the
        /// first updates the main settings and the second updates the gyro and LoRa fields. Address
        /// 0x63 is handled by both.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            if (this.formAcc != null && !this.formAcc.IsDisposed)
            {
                this.formAcc.UpdateReg(Addr, sData);
            }
            if (this.formAlarm != null && !this.formAlarm.IsDisposed)
            {
                this.formAlarm.UpdateReg(Addr, sData);
            }
            if (this.frmGyroAutoCalPerms != null && !this.frmGyroAutoCalPerms.IsDisposed)
            {
                this.frmGyroAutoCalPerms.UpdateReg(Addr, sData);
            }
            try
            {
                switch (Addr)
                {
                    case (byte)Reg.RSW:
                        // RSW holds the output-content bit mask. Its reply is also the signal that
                        // the device is responding, so the connection indicator is set here.
                        UpdateRSW(sData);
                        this.lbConnectStatus.Text = this.OnlineTips.ToString();
                        this.pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;
                    case (byte)Reg.RRATE:
                        Console.WriteLine("返回....RRATE=" + sData.ToString("x2"));
                        // Decodes the rate reply. Codes of 11 and above select index code − 2,
                        // capped at the last entry, so 11 selects 9. Lower codes select code − 1,
                        // so 1 selects 0 and 10 also selects 9. A code of 0 or a negative code
                        // selects 0.
                        if (sData >= 11)
                        {
                            this.cmbRate.SelectedIndex = (sData - 2 >= cmbRate.Items.Count ? cmbRate.Items.Count - 1 : sData - 2);
                        }
                        else
                        {
                            this.cmbRate.SelectedIndex = (sData > 0) ? sData - 1 : 0;
                        }
                        break;
                    case 0x1f:
                        // An out-of-range bandwidth index is ignored, and the current selection
                        // stays as it was.
                        if (sData < 0 || sData >= this.cmbBandWidth.Items.Count)
                        {
                            break;
                        }
                        this.cmbBandWidth.SelectedIndex = sData;
                        break;
                    case 0x23:
                        if (sData < 0 || sData >= this.cmbOrient.Items.Count)
                        {
                            break;
                        }
                        this.cmbOrient.SelectedIndex = sData;
                        break;
                    case 0x63:
                        // A value of 0 means automatic gyro calibration is on. This matches
                        // cbGyroAutoCal_Click, which writes 0 when the box is checked.
                        this.cbGyroAutoCal.Checked = sData == 0;
                        break;
                    case 0x7f:
                    case 0x80:
                    case 0x81:
                    case 0x82:
                    case 0x83:
                    case 0x84:
                        {
                            // 0x7f starts a fresh buffer and 0x80 to 0x83 append to it. At 0x84
                            // the 12 bytes are decoded with the system default encoding. The bytes
                            // are taken in arrival order, so a missing or out-of-order reply
                            // changes the resulting id.
                            if (Addr == 0x7f)
                            {
                                this.TempDataArr.Clear();
                                this.TempDataArr.AddRange(BitConverter.GetBytes(sData));
                            }
                            else
                            {
                                this.TempDataArr.AddRange(BitConverter.GetBytes(sData));
                                if (Addr == 0x84)
                                {
                                    string deviceId = System.Text.Encoding.Default.GetString(this.TempDataArr.ToArray());
                                    this.txtDeviceId.Text = deviceId;
                                    // The Tag is replaced with the id read from the device, which
                                    // overwrites the designer tag on this text box.
                                    this.txtDeviceId.Tag = deviceId;
                                }
                            }

                        }
                        break;
                    case 0x6b:
                        // A reply for 0x6b during a read moves bStatu to 2. WriteReg refuses only at 1,
                        // so it sends at 2, but the handlers that check bStatu != 0 still skip.
                        if (bStatu == 1)
                        {
                            bStatu = 2;
                        }
                        break;
                    default:
                        break;

                }
                double gp;
                switch (Addr)
                {
                    case 0x6f:
                        // The value arrives in thousandths, so 1500 is stored as "1.500".
                        gp = (sData / 1000D);
                        GyroParms[0] = gp.ToString("f3");
                        break;
                    case 0x61:
                        gp = (sData / 1000D);
                        GyroParms[1] = gp.ToString("f3");
                        break;
                    case 0x6e:
                        GyroParms[2] = sData.ToString();
                        break;
                    case 0x63:
                        GyroParms[3] = sData.ToString();
                        // The calibration button is shown only for values above 4. ReadParameterTh
                        // hides it at the start of each read pass.
                        this.btnGyroAutoCal.Visible = sData > 4 ? true : false;
                        break;
                    case 0x75:
                        if (this.IsDeveloper)
                        {
                            // The value is padded to four binary digits, and bits 2, 1 and 0 map
                            // to the Z, Y and X boxes. Worked example: 5 becomes "0101", so
                            // checkBox15 and checkBox10 are checked and checkBox14 is cleared. A
                            // value of 16 or more, or a negative one, makes the pad count
                            // negative. The exception that follows is caught below, and the boxes
                            // stay as they were.
                            string strBin = Convert.ToString(sData, 2);
                            strBin = "".PadLeft(4 - strBin.Length, '0') + strBin;
                            this.checkBox15.Checked = strBin.Substring(1, 1) == "1";
                            this.checkBox14.Checked = strBin.Substring(2, 1) == "1";
                            this.checkBox10.Checked = strBin.Substring(3, 1) == "1";
                        }
                        break;
                    case 0x8f:
                        // An air-rate index outside the seven entries falls back to the first
                        // entry.
                        this.cmbAirVelocity.SelectedIndex = sData < 0 || sData >= this.cmbAirVelocity.Items.Count ? 0 : sData;
                        break;
                    case 0x90:
                        this.txtChannel.Text = sData.ToString();
                        break;
                    case 0x91:
                        this.txtUploadInterval.Text = sData.ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("err:" + ex.Message);
            }
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Only keys that parse as a hex byte and values that parse as a decimal short are
            // used; every other update is dropped. Invoke blocks the raising thread until
            // UpdateReg has finished on the UI thread.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out short sData)
                && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out byte reg))
            {
                this.Invoke(new Action<int>((input) =>
                {
                    this.UpdateReg(reg, sData);
                }), 1);
            }
        }

        public void ChangeStatuWithTranslate(string msg)
        {
            // Goes through Invoke so the read thread can call it as well as the UI handlers.
            this.Invoke(new Action<int>((input) =>
            {
                this.statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// Sends three frames in order: a fixed frame to register 0x69 carrying 0x88 and 0xb5, then
        /// the value frame, then a save frame when isSave is set. It returns true as soon as the
        /// frames are sent and does not wait for a reply, so false only ever means a read pass was
        /// in progress.
        /// </summary>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            if (bStatu == 1)
            {
                return false;
            }
            List<byte[]> cmds = new List<byte[]>();
            cmds.Add(new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xb5 });
            // The value is split low byte first. Worked example: 0x0205 is sent as 0x05 followed
            // by 0x02.
            cmds.Add(new byte[] { 0xff, 0xaa, reg, (byte)value, (byte)(value >> 8) });
            if (isSave)
            {
                cmds.Add(new byte[] { 0xff, 0xaa, 0x00, 0x00, 0x00 });
            }
            for (int i = 0; i < cmds.Count; i++)
            {
                this.DeviceModel.SendProtocolData(cmds[i]);
            }
            this.ChangeStatuWithTranslate(strDescribe);
            return true;
        }

        private int ReadReg(ushort Addr, string strDescribe)
        {
            try
            {
                // The address is sent low byte first after the 0x27 command byte. The result comes
                // back later as an OnKeyUpdate event. The 1 or 0 returned only says whether
                // sending threw an exception.
                byte[] tempData = new byte[] { 0xff, 0xaa, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                this.DeviceModel.SendProtocolData(tempData);
                this.ChangeStatuWithTranslate(strDescribe);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (bStatu != 0)
                return;
            this.ChangeStatuWithTranslate(this.SettingTips.ToString());
            // Writes 1 to register 0x00 with a save. Once that is sent, the device model's address
            // and baud rate are switched to 80 and 115200 before the configuration is read again.
            if (WriteReg(0x00, 1, true, this.RestoreSettingTips.ToString()))
            {
                ChangeStatuWithTranslate(this.RestoreSetSuccessTips.ToString());
                this.DeviceModel.SetAddr("80");
                this.DeviceModel.SetSerialPortBaud(115200);
                this.ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(this.RestoreSetFailedTips.ToString());
            }
        }

        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bStatu != 0)
                return;
            this.ChangeStatuWithTranslate(this.SettingTips.ToString());
            // The selected index is written to 0x23 unchanged, which is the same index that
            // UpdateReg selects from a 0x23 reply.
            if (WriteReg(0x23, (short)this.cmbOrient.SelectedIndex, true, this.SetDirectionTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(this.SetDirectionFailedTips.ToString());
            }
        }

        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            // The button stays disabled for as long as the modal calibration dialog is open.
            this.btnAcceleration.Enabled = false;
            FrmAccCal form = new FrmAccCal(new Melvolin.Framework.Control.Modular.AccCal.Entity.AccCalOption { DeviceModel = this.DeviceModel, Protocol = default(ZalneTecProtocol) });
            form.ShowDialog();
            this.btnAcceleration.Enabled = true;
        }

        /// <summary>
        /// Makes sure the acceleration, velocity and magnetism boxes are checked, then writes the
        /// resulting mask once. Setting Checked from code does not raise Click, so no separate
        /// write happens per box.
        /// </summary>
        private void ChechMagnetism()
        {
            if (!checkBox2.Checked)
            {
                checkBox2.Checked = true;
            }
            if (!checkBox3.Checked)
            {
                checkBox3.Checked = true;
            }
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
            }
            this.WriteReg(0x02, this.GetOutput(), true, this.SetReturnContentTips.ToString());
        }

        private void btnMagnitude_Click(object sender, EventArgs e)
        {
            // Calling the shared click handler with a null sender is safe here only because
            // checkBox5 is now checked. That makes the mask non-zero, so the handler never reaches
            // the cast of its sender.
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                checkBox1_Click(null, null);
            }
            // A single calibration window is created and reused until it is disposed. The output
            // content is enforced only when a new window is created.
            if (this.frmCalibration == null || this.frmCalibration.IsDisposed)
            {
                this.ChechMagnetism();
                this.frmCalibration = new FrmCalibration(DeviceModel, default(ZalneTecProtocol));
            }
            this.frmCalibration.Show();
            // Setting TopMost on and then off again brings the window to the front without keeping
            // it above other windows.
            this.frmCalibration.TopMost = true;
            this.frmCalibration.TopMost = false;
        }

        /// <summary>
        /// Builds the register 0x02 mask from the six content boxes. Worked example: checkBox1 and
        /// checkBox5 give 0x0001 | 0x0010 = 0x0011. UpdateRSW reads the same bit layout back.
        /// </summary>
        private short GetOutput()
        {
            short sTemp = 0;
            if (checkBox1.Checked)
                sTemp |= 0x0001;
            if (checkBox2.Checked)
                sTemp |= 0x0002;
            if (checkBox3.Checked)
                sTemp |= 0x0004;
            if (checkBox4.Checked)
                sTemp |= 0x0008;
            if (checkBox5.Checked)
                sTemp |= 0x0010;
            if (checkBox11.Checked)
                sTemp |= 0x0200;
            return sTemp;
        }

        private void UpdateRSW(short sTemp)
        {
            // Bits other than these six are ignored when a reply is decoded.
            checkBox1.Checked = (sTemp & 0x0001) == 1;
            checkBox2.Checked = (sTemp & 0x0002) == 2;
            checkBox3.Checked = (sTemp & 0x0004) == 4;
            checkBox4.Checked = (sTemp & 0x0008) == 8;
            checkBox5.Checked = (sTemp & 0x0010) == 16;
            checkBox11.Checked = (sTemp & 0x0200) == 512;
        }

        /// <summary>
        /// Shared Click handler for the six content boxes. An empty mask is refused, and the
        /// clicked box is re-checked so that at least one bit is always written.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            try
            {
                short sTemp = GetOutput();
                if (sTemp == 0)
                {
                    MessageBox.Show(this.OutputNotNullTips.ToString());
                    ((CheckBox)sender).Checked = true;
                    sTemp = GetOutput();
                }
                if ((sTemp & 0x0800) == 0x0800)
                {
                    sTemp |= 0x0100;
                    UpdateRSW(sTemp);
                }
                // Only this write decides whether the success message is shown. The extra 0x75
                // write below does not change it.
                bool succeeded = WriteReg(0x02, sTemp, true, this.SetReturnContentTips.ToString());

                if (this.IsDeveloper)
                {
                    // In developer mode the per-axis boxes depend on the angle box. Unchecking
                    // angle clears and disables them and writes 0 to register 0x75.
                    if (checkBox4.Checked)
                    {
                        this.checkBox15.Enabled =
                        this.checkBox14.Enabled =
                        this.checkBox10.Enabled = true;
                    }
                    else
                    {
                        this.checkBox15.Checked =
                        this.checkBox14.Checked =
                        this.checkBox10.Checked = false;
                        this.checkBox15.Enabled =
                        this.checkBox14.Enabled =
                        this.checkBox10.Enabled = false;
                        WriteReg(0x75, (short)0, true, this.SetOutputShaftTips.ToString());
                    }
                }
                if (succeeded)
                {
                    this.ChangeStatuWithTranslate(this.SetSuccessTips.ToString());
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnHeight_Click(object sender, EventArgs e)
        {
        }

        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            // Writes 0x08 to register 0x01 with a save. The failed message appears only when a
            // read pass is in progress.
            if (WriteReg(0x01, 0x08, true, this.SetAngleTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetAngleSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(this.SetAngleFailedTips.ToString());
            }
        }

        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ChangeStatuWithTranslate(this.SettingTips.ToString());
            // The selected index goes straight to register 0x1F. During a read pass, WriteReg
            // refuses, and this handler then shows the failed message.
            if (WriteReg(0x1F, (short)cmbBandWidth.SelectedIndex, true, this.SetBandwidthTips.ToString()))
            {
                this.ChangeStatuWithTranslate(this.SetBandwidthSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(this.SetBandwidthFailedTips.ToString());
            }
        }

        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 回传速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the index to a rate code while skipping code 10. Worked example: index 8 sends
            // 9 and index 9 sends 11.
            int sRate = this.cmbRate.SelectedIndex + 1;
            if (this.cmbRate.SelectedIndex >= 9)
            {
                sRate = sRate + 1;
            }
            if (WriteReg(0x03, (short)sRate, true, this.RetrievalRateTips.ToString()))
            {
                ChangeStatuWithTranslate(this.SetSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(this.SetFailedTips.ToString());
            }
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
        }
        bool bolGoTo = true;
        DateTime startTime = DateTime.Now;
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bolGoTo)
            {
                bolGoTo = false;

                bolGoTo = true;
            }
        }

        private void cbGyroAutoCal_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            // The window receives GyroParms only when it is created. The re-read that follows
            // refreshes it through the forwarding in UpdateReg.
            if (this.frmGyroAutoCalPerms == null || this.frmGyroAutoCalPerms.IsDisposed)
            {
                this.frmGyroAutoCalPerms = new Framework.Control.Modular.GyroAutoCalPerms.Controls.FrmGyroAutoCalPerms(GyroParms, new Framework.Control.Modular.GyroAutoCalPerms.Entity.FrmGyroAutoCalPermsOption { DeviceModel = this.DeviceModel, Protocol = default(ZalneTecProtocol) });
            }
            this.frmGyroAutoCalPerms.Show();
            base.ReadParameter();
        }

        /// <summary>
        /// 陀螺仪自动校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbGyroAutoCal_Click(object sender, EventArgs e)
        {
            // Click runs after the box has already toggled, so Checked is the new state. Checked
            // writes 0 (automatic on) and unchecked writes 1.
            if (cbGyroAutoCal.Checked)
            {
                if (WriteReg(0x63, 0, true, this.AutomaticCalibrationTips.ToString()))
                {
                    this.ChangeStatuWithTranslate(this.SetAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(this.SetAutomaticFailedTips.ToString());
                }
            }
            else
            {
                if (WriteReg(0x63, 1, true, this.CancelAutomaticTips.ToString()))
                {
                    this.ChangeStatuWithTranslate(this.CancelAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(this.CancelAutomaticFailedTips.ToString());
                }
            }
        }

        /// <summary>
        /// 输出轴标志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox10_Click(object sender, EventArgs e)
        {
            // Builds the Z, Y, X bits in the same order that UpdateReg decodes them. Worked
            // example: Z and X checked gives "101", which is 5.
            string strBin = (this.checkBox15.Checked ? "1" : "0") + (this.checkBox14.Checked ? "1" : "0") + (this.checkBox10.Checked ? "1" : "0");
            short axisFlags = Convert.ToInt16(strBin, 2);
            WriteReg(0x75, axisFlags, true, this.SetOutputShaftTips.ToString());
        }

        private void AddMouseEvent(Control parentCtrl)
        {
            foreach (Control ctrl in parentCtrl.Controls)
            {
                if (ctrl is Panel||ctrl is GroupBox)
                {
                    this.AddMouseEvent(ctrl);
                }
                else if (ctrl is Label || ctrl is Button || ctrl is TextBox || ctrl is ComboBox || ctrl is CheckBox)
                {
                    if (ctrl.Tag is null || (string)ctrl.Tag == "")
                    {
                        continue;
                    }
                }
            }
        }

        private void UserNormal_Load(object sender, EventArgs e)
        {

        }

        private void readMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the same read pass as the base configurator, which ends in ReadParameterTh.
            this.ReadParameter();
        }

        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            bool succeeded = false;
            List<string> calTimes = new List<string>();
            // The clock is taken 440 ms ahead of the current time. Each register carries two time
            // fields packed as hex digits.
            var dt = DateTime.Now.AddMilliseconds(440);
            calTimes.Add(dt.Month.ToString("X2") + (dt.Year - 2000).ToString("X2"));
            calTimes.Add(dt.Hour.ToString("X2") + dt.Day.ToString("X2"));
            // Worked example: second 30 and minute 5 give "1E05", which is 0x1E05. WriteReg then
            // sends the minute byte 0x05 before 0x1E. Milliseconds fill a whole register, so 999
            // becomes 0x03E7.
            calTimes.Add(dt.Second.ToString("X2") + dt.Minute.ToString("X2"));
            calTimes.Add(dt.Millisecond.ToString("X4"));
            for (int i = 0; i < calTimes.Count; i++)
            {
                // Registers 0x30 to 0x33 are written in order, and the loop stops at the first
                // refused write.
                succeeded = WriteReg((byte)(0x30 + i), Convert.ToInt16(calTimes[i], 16), true, this.CalibrationTimeTips.ToString());
                if (!succeeded)
                {
                    break;
                }
            }
            // A final save frame is sent whether or not the loop finished.
            this.WriteReg(0x00, 0, false, this.SaveTips.ToString());
            if (succeeded)
            {
                this.ChangeStatuWithTranslate(this.CalibrationTimeSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.CalibrationTimeFailedTips.ToString());
            }
        }

        private void btnSetLORA_Click(object sender, EventArgs e)
        {
            // Inputs are checked in order: air rate, channel and interval must be non-empty, then
            // the channel must be 0 to 83 and the interval 1 to 3600. A visible, non-empty device
            // id shown in red text also blocks the write. Each failure shows one message and
            // stops.
            if (this.cmbAirVelocity.Text == string.Empty)
            {
                MessageBox.Show(this.airEmptyTips.ToString());
                return;
            }

            if (this.txtChannel.Text == string.Empty)
            {
                MessageBox.Show(this.ChannelEmptyTips.ToString());
                return;
            }
            if (this.txtUploadInterval.Text == string.Empty)
            {
                MessageBox.Show(this.UploadEmptyTips.ToString());
                return;
            }
            int channel;
            if (!int.TryParse(this.txtChannel.Text, out channel) || channel < 0 || channel > 83)
            {
                MessageBox.Show(this.ChannelScopeTips.ToString());
                return;
            }
            int uploadInterval;
            if (!int.TryParse(this.txtUploadInterval.Text, out uploadInterval) || uploadInterval > 3600 || uploadInterval < 1)
            {
                MessageBox.Show(this.UploadRangeTips.ToString());
                return;
            }
            if (txtDeviceId.Visible && txtDeviceId.Text != string.Empty && txtDeviceId.ForeColor == Color.Red)
            {
                MessageBox.Show(this.DeviceWTTips.ToString());
                return;
            }
            
            // These three writes skip the save frame. A single save follows after them. Only the
            // last write's result reaches succeeded.
            bool succeeded = this.WriteReg(0x8f, (short)this.cmbAirVelocity.SelectedIndex, false, this.SetAirTips.ToString());
            succeeded = this.WriteReg(0x90, short.Parse(this.txtChannel.Text), false, this.SetChannelTips.ToString());
            succeeded = this.WriteReg(0x91, short.Parse(this.txtUploadInterval.Text), false, this.UploadTips.ToString());
            // Only a 12-character id is written. It is upper-cased and encoded with the system
            // default encoding, and each pair of bytes is packed into one register starting at
            // 0x7f. With single-byte characters this uses 0x7f to 0x84, matching how UpdateReg
            // reassembles the id.
            if (txtDeviceId.Visible && txtDeviceId.Text.Length == 12)
            {
                byte[] deviceIdByteArr = System.Text.Encoding.Default.GetBytes(txtDeviceId.Text.ToUpper());
                for (int i = 0; i < deviceIdByteArr.Length / 2; i++)
                {
                    this.WriteReg((byte)(0x7f + i), BitConverter.ToInt16(deviceIdByteArr, i * 2), false, this.DeviceNumberTips.ToString());
                }
                this.WriteReg(0x00, 0, false, this.SaveTips.ToString());
                // After the save, the id path also writes 0x0a to register 0x00, which the status
                // labels as a permanent save.
                this.WriteReg(0x00, 0x0a, false, this.permanentTips.ToString());
            }
            else
            {
                this.WriteReg(0x00, 0, false, this.SaveTips.ToString());
            }
            if (succeeded)
            {
                this.ChangeStatuWithTranslate(this.SetSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(this.SetFailedTips.ToString());
            }
        }


        #region 语言易变量
        /// <summary>
        /// 版本号管理文字
        /// </summary>
        Lang VersionTips = new Lang { ZHCN = "版本号：", EN = "Version：" };
        /// <summary>
        /// 离线文字
        /// </summary>
        Lang OfflineTips = new Lang { ZHCN = "离线", EN = "offline" };
        /// <summary>
        /// 在线文字
        /// </summary>
        Lang OnlineTips = new Lang { ZHCN = "在线", EN = "online" };
        /// <summary>
        /// 保存
        /// </summary>
        Lang SaveTips = new Lang { ZHCN = "保存", EN = "save" };
        /// <summary>
        /// 设置成功
        /// </summary>
        Lang SetSuccessTips = new Lang { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        /// <summary>
        /// 设置失败
        /// </summary>
        Lang SetFailedTips = new Lang { ZHCN = "设置失败！", EN = "Setting failed!" };
        /// <summary>
        /// 正在设置
        /// </summary>
        Lang SettingTips = new Lang { ZHCN = "正在设置......", EN = "Setting......" };

        /// <summary>
        /// 恢复设置
        /// </summary>
        Lang RestoreSettingTips = new Lang { ZHCN = "恢复设置", EN = "Restore setting" };
        /// <summary>
        /// 恢复设置成功
        /// </summary>
        Lang RestoreSetSuccessTips = new Lang { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        /// <summary>
        /// 恢复设置失败
        /// </summary>
        Lang RestoreSetFailedTips = new Lang { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        /// <summary>
        /// 设置安装方向
        /// </summary>
        Lang SetDirectionTips = new Lang { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        /// <summary>
        /// 设置安装方向成功
        /// </summary>
        Lang SetDirectionSuccessTips = new Lang { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        /// <summary>
        /// 设置安装方向失败
        /// </summary>
        Lang SetDirectionFailedTips = new Lang { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };
        /// <summary>
        /// 输出内容不可为空
        /// </summary>
        Lang OutputNotNullTips = new Lang { ZHCN = "输出内容不可为空！", EN = "The output content cannot be empty!" };

        /// <summary>
        /// 设置回传内容
        /// </summary>
        Lang SetReturnContentTips = new Lang { ZHCN = "设置回传内容", EN = "Set the returned content" };
        /// <summary>
        /// 设置输出轴标志
        /// </summary>
        Lang SetOutputShaftTips = new Lang { ZHCN = "设置输出轴标志", EN = "Set Output Shaft Flagt" };

        /// <summary>
        /// 设置角度参考
        /// </summary>
        Lang SetAngleTips = new Lang { ZHCN = "设置角度参考", EN = "Set Angle Reference" };
        /// <summary>
        /// 设置角度参考成功
        /// </summary>
        Lang SetAngleSuccessTips = new Lang { ZHCN = "设置角度参考成功！", EN = "Angle reference set successfully" };
        /// <summary>
        /// 设置角度参考失败
        /// </summary>
        Lang SetAngleFailedTips = new Lang { ZHCN = "设置角度参考失败！", EN = "Failed to set angle reference" };

        /// <summary>
        /// 设置带宽
        /// </summary>
        Lang SetBandwidthTips = new Lang { ZHCN = "设置带宽", EN = "Set bandwidth" };
        /// <summary>
        /// 设置带宽成功
        /// </summary>
        Lang SetBandwidthSuccessTips = new Lang { ZHCN = "设置带宽成功！", EN = "Successfully set bandwidth!" };
        /// <summary>
        /// 设置带宽失败
        /// </summary>
        Lang SetBandwidthFailedTips = new Lang { ZHCN = "设置带宽失败！", EN = "Failed set bandwidth!" };
        /// <summary>
        /// 回传速率
        /// </summary>
        Lang RetrievalRateTips = new Lang { ZHCN = "回传速率", EN = "Retrieval rate" };

        /// <summary>
        /// 陀螺仪自动校准
        /// </summary>
        Lang AutomaticCalibrationTips = new Lang { ZHCN = "陀螺仪自动校准", EN = "Automatic calibration of gyroscope" };
        /// <summary>
        /// 设置陀螺仪自动校准成功
        /// </summary>
        Lang SetAutomaticSuccessTips = new Lang { ZHCN = "设置陀螺仪自动校准成功！", EN = "Automatic calibration of gyroscope" };
        /// <summary>
        /// 设置陀螺仪自动校准失败
        /// </summary>
        Lang SetAutomaticFailedTips = new Lang { ZHCN = "设置陀螺仪自动校准失败！", EN = "Setting automatic calibration of gyroscope failed!" };
        /// <summary>
        /// 取消陀螺仪自动校准
        /// </summary>
        Lang CancelAutomaticTips = new Lang { ZHCN = "取消陀螺仪自动校准", EN = "Cancel automatic calibration of gyroscope" };
        /// <summary>
        /// 取消陀螺仪自动校准成功
        /// </summary>
        Lang CancelAutomaticSuccessTips = new Lang { ZHCN = "取消陀螺仪自动校准成功！", EN = "Cancel automatic calibration of gyroscope" };
        /// <summary>
        /// 取消陀螺仪自动校准失败
        /// </summary>
        Lang CancelAutomaticFailedTips = new Lang { ZHCN = "取消陀螺仪自动校准失败！", EN = "Cancel automatic calibration of gyroscope" };

        /// <summary>
        /// 校准时间
        /// </summary>
        Lang CalibrationTimeTips = new Lang { ZHCN = "校准时间", EN = "Calibration time" };

        /// <summary>
        /// 校准时间成功
        /// </summary>
        Lang CalibrationTimeSuccessTips = new Lang { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!" };

        /// <summary>
        /// 校准时间失败
        /// </summary>
        Lang CalibrationTimeFailedTips = new Lang { ZHCN = "校准时间失败！", EN = "Calibration time Failed!" };

        /// <summary>
        /// 空中速率不可为空
        /// </summary>
        Lang airEmptyTips = new Lang { ZHCN = "空中速率不可为空！", EN = "The air rate not is empty!" };
        /// <summary>
        /// 信道不可为空
        /// </summary>
        Lang ChannelEmptyTips = new Lang { ZHCN = "信道不可为空！", EN = "Channel is not empty!" };
        /// <summary>
        /// 信道取值范围
        /// </summary>
        Lang ChannelScopeTips = new Lang { ZHCN = "信道取值范围：0 ~ 83", EN = "Channel scope: 0 ~ 83" };

        /// <summary>
        /// 设备号wt开头
        /// </summary>
        Lang DeviceWTTips = new Lang { ZHCN = "设备号必须是WT开头长度为12字符串", EN = "Device number must be WT is beginning to 12 string length" };

        /// <summary>
        /// 设置空中速率
        /// </summary>
        Lang SetAirTips = new Lang { ZHCN = "设置空中速率", EN = "Set the air rate" };

        /// <summary>
        /// 设置信道
        /// </summary>
        Lang SetChannelTips = new Lang { ZHCN = "设置信道", EN = "Set the channel" };

        /// <summary>
        /// 上传间隔不可为空
        /// </summary>
        Lang UploadEmptyTips = new Lang { ZHCN = "上传间隔不可为空！", EN = "Upload interval not is empty!" };
        /// <summary>
        /// 上传间隔取值范围
        /// </summary>
        Lang UploadRangeTips = new Lang { ZHCN = "上传间隔取值范围：1 ~ 3600", EN = "Upload interval values range: 1 ~ 3600" };

        /// <summary>
        /// 上传间隔
        /// </summary>
        Lang UploadTips = new Lang { ZHCN = "上传间隔", EN = "Upload interval" };
        /// <summary>
        /// 设备号
        /// </summary>
        Lang DeviceNumberTips = new Lang { ZHCN = "设备号", EN = "Device number" };

        /// <summary>
        /// 永久保存
        /// </summary>
        Lang permanentTips = new Lang { ZHCN = "永久保存", EN = "permanent" };



        #endregion


    }
}
