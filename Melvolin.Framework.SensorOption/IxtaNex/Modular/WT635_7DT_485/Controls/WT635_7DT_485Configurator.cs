/*
 * Configures a sensor over Modbus from a WinForms panel. Handlers turn user edits into register
 * writes, and device replies are turned back into control states. Every write goes through
 * WriteReg, which sends an unlock frame, the value and an optional save frame to the address
 * cached under the ADDR key. ReadParameterTh sends one read request per register of interest, and
 * the replies arrive as OnKeyUpdate events keyed by the register number in hex, which
 * DeviceModel_OnKeyUpdate hands to UpdateReg on the UI thread. The shared bStatu field blocks
 * writes while a read pass runs, so control changes that UpdateReg makes during that pass are not
 * sent back; Ready attaches the reply handler and OnCloseing detaches it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.MagCal.Forms;

namespace Melvolin.IxtaNex.Modular.WT635_7DT_485.Controls
{
    /// <summary>
    /// WT635_7DT_485配置器
    /// </summary>
    public partial class WT635_7DT_485Configurator : WinformConfigurator
    {
        /// <summary>
        /// Read-pass state. It is 0 when idle and 1 while ReadParameterTh is sending reads;
        /// WriteReg refuses every write while it is 1. It becomes 2 when the GPS time zone reply
        /// arrives during a pass, and ReadParameterTh sets it back to 0 half a second after its
        /// last request.
        /// </summary>
        private Byte bStatu = 0;

        public WT635_7DT_485Configurator()
        {
            InitializeComponent();

            // Drops the tenth output-rate entry and leaves eleven. The code shift for rate codes
            // from 11 up in UpdateReg and the extra increment in cmbRate_SelectedIndexChanged both
            // account for this gap.
            cmbRate.Items.RemoveAt(9);

            if (IsDeveloper)
            {
                // Developer builds get one more D1 choice. It is added before the counts below are
                // taken, so ModeDCount[1] includes it.
                cbModeD1.Items.Add("CLR");
            }

            // ModeDCount records each D-mode list length once the constructor has finished adding
            // items. The D1 to D3 handlers only write an index below these counts.
            ModeDCount[0] = cbModeD0.Items.Count;
            ModeDCount[1] = cbModeD1.Items.Count;
            ModeDCount[2] = cbModeD2.Items.Count;
            ModeDCount[3] = cbModeD3.Items.Count;

            // The three axis boxes are shown only to developers. UpdateReg fills them from
            // register 117, and checkBox10_Click writes them back to the same register.
            checkBox10.Visible = IsDeveloper;
            checkBox14.Visible = IsDeveloper;
            checkBox15.Visible = IsDeveloper;
            AddMouseEvent(this);
            versionNumberLabel.Text = "";
            // The LoRa group, the output-content group and the sleep button stay hidden. UpdateRSW
            // still sets gb4's boxes and GetOutput still reads them.
            this.groupBox1.Visible = false;
            this.gb4.Visible = false;
            this.btnSleep.Visible = false;

            // Replaces the designer list with seven fixed entries. UpdateReg selects among them by
            // the index read from register 143 and falls back to the first entry when that index
            // is out of range.
            cmbAirVelocity.Items.Clear();
            cmbAirVelocity.Items.Add("300");
            cmbAirVelocity.Items.Add("1200");
            cmbAirVelocity.Items.Add("2400");
            cmbAirVelocity.Items.Add("9600");
            cmbAirVelocity.Items.Add("19200");
            cmbAirVelocity.Items.Add("38400");
            cmbAirVelocity.Items.Add("62500");
        }

        public override void Ready()
        {
            // Detaching before attaching keeps a single subscription if Ready runs more than once.
            // OnCloseing removes the subscription again.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;

            // The version is read once here from the VersionNumber key. UpdateReg never touches
            // this label afterwards.
            versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(WT645_SensorKey.VersionNumber);
        }

        public override void OnCloseing()
        {
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// Requests every configuration register one at a time while the panel is disabled. bStatu
        /// stays at 1 during this, so the control changes that UpdateReg makes from the replies
        /// cannot write back to the device.
        /// </summary>
        public override void ReadParameterTh()
        {
            bStatu = 1;

            // Invoke runs these UI changes on the control's thread and waits for them. The panel
            // shows offline and stays disabled until the pass ends, and the indicator turns green
            // again only when an RSW reply arrives. The gyro parameter button stays hidden until
            // register 99 reports a value above 4.
            Invoke(new Action<int>((input) =>
            {
                btnGyroAutoCal.Visible = false;

                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                Enabled = false;
            }), 1);

            // Named registers from the Reg enum are mixed with plain numbers, including those
            // handled by UpdateReg's second switch (97, 99, 110, 111, 117, 143 to 145). 110 and
            // 111 are listed twice, and each occurrence sends its own request.
            var Regs = new List<Byte>() {
                (byte)Reg.RSW,
                (byte)Reg.RRATE,
                (byte)Reg.BAUD,
                (byte)Reg.ADDR,
                (byte)Reg.BANDWIDTH,
                33,
                (byte)Reg.ORIENT,
                (byte)Reg.ALGORITHM,
                (byte)Reg.GYRO_STABILIZATION_TIME,

                (byte)Reg.D0MODE,
                (byte)Reg.D1MODE,
                (byte)Reg.D2MODE,
                (byte)Reg.D3MODE,
                (byte)Reg.GPS_UTIS_ZONE,

                1,
                18,
                22,
                45,
                105,
                97,
                110,
                111,
                110,
                99,
                132,
                143,
                144,
                145,
                117,
                127,
                131,
                111
            };


            Regs.Sort();
            List<ushort> newRegs = new List<ushort>();
            for (int i = 0; i < Regs.Count; i++)
            {
                if (i == 0)
                {
                    newRegs.Add(Regs[i]);
                    continue;
                }

                if (newRegs[newRegs.Count - 1] + 3 < Regs[i])
                {
                    newRegs.Add(Regs[i]);
                    continue;
                }
            }

            // AutoReadPause is held only while the requests are being sent and is cleared right
            // after the last one. It is not held until the replies come in.
            DataProcessorContext.AutoReadPause = true;
            for (int i = 0; i < Regs.Count; i++)
            {
                // Drops the cached value stored under the register's two-digit uppercase hex key.
                // For example, register 97 becomes "61", which is the same key form that
                // DeviceModel_OnKeyUpdate parses back into a register number.
                DeviceModel.RemoveKey(Regs[i].ToString("X2"));
                // The status text gets a varying number of trailing dots. "Read configuration" is
                // 18 characters, and 6 % (i + 1) adds 0, 0, 0, 2, 1 and 0 dots for i = 0 to 5,
                // then 6 dots for every later request.
                ReadReg(Regs[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }
            DataProcessorContext.AutoReadPause = false;

            Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                Enabled = true;
            }), 1);

            // Keeps bStatu set for another 500 ms after the last request. While it is still 1,
            // control changes from late replies cannot trigger writes; once the time zone reply
            // has moved it to 2, WriteReg no longer refuses them.
            System.Threading.Thread.Sleep(500);
            bStatu = 0;
        }

        /// <summary>
        /// Applies one register value to the UI. Open accelerometer, alarm and gyro-parameter
        /// windows receive every value first. The first switch then handles registers named in Reg,
        /// and the second handles plain register numbers. It sets controls, so it has to run on the
        /// UI thread, which DeviceModel_OnKeyUpdate arranges through Invoke.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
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

                var reg = (Reg)Addr;

                switch (reg)
                {
                    case Reg.RSW:
                        // RSW is unpacked into the output checkboxes, and any RSW reply also marks
                        // the device online.
                        UpdateRSW(sData);
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;
                    case Reg.RRATE:
                        Console.WriteLine("返回....RRATE=" + sData.ToString("x2"));
                        // Rate codes map onto the eleven remaining items. Codes 1 to 10 go to
                        // index 0 to 9, and 0 goes to index 0. From 11 up the code loses 2, so 11
                        // gives 9 and 12 gives 10, and anything larger is clamped to index 10.
                        if (sData >= 11)
                        {
                            cmbRate.SelectedIndex = sData - 2 >= cmbRate.Items.Count ? cmbRate.Items.Count - 1 : sData - 2;
                        }
                        else
                        {
                            cmbRate.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        }
                        break;
                    case Reg.BAUD:
                        // Baud code n selects item n-1, and code 0 or below selects the first
                        // item. cmbBaud_SelectedIndexChanged writes index+1 back.
                        cmbBaud.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        break;
                    case Reg.ADDR:
                        // The address is shown as 0x-prefixed two-digit hex, so 80 shows as 0x50.
                        // btnChange_Click parses the text in base 16, which accepts this prefix.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;

                    case Reg.D0MODE:
                        // The D-mode, band width, orientation and algorithm values are applied
                        // only when they index an existing item. Any other value leaves the
                        // current selection unchanged.
                        if (sData >= 0 && sData < cbModeD0.Items.Count)
                        {
                            cbModeD0.SelectedIndex = sData;
                        }
                        break;
                    case Reg.D1MODE:
                        if (sData >= 0 && sData < cbModeD1.Items.Count)
                        {
                            cbModeD1.SelectedIndex = sData;
                        }
                        break;
                    case Reg.D2MODE:
                        if (sData >= 0 && sData < cbModeD2.Items.Count)
                        {
                            cbModeD2.SelectedIndex = sData;
                        }
                        break;
                    case Reg.D3MODE:
                        if (sData >= 0 && sData < cbModeD3.Items.Count)
                        {
                            cbModeD3.SelectedIndex = sData;
                        }
                        break;
                    case Reg.GPS_UTIS_ZONE:
                        if (sData >= 0 && sData < cmbGps_Time_Zone.Items.Count)
                        {
                            cmbGps_Time_Zone.SelectedIndex = sData;
                        }
                        // A time zone reply during a read pass moves bStatu from 1 to 2. From then
                        // on WriteReg sends again, before ReadParameterTh resets bStatu to 0.
                        if (bStatu == 1)
                        {
                            bStatu = 2;
                        }
                        break;
                    case Reg.BANDWIDTH:
                        if (sData >= 0 && sData < cmbBandWidth.Items.Count)
                        {
                            cmbBandWidth.SelectedIndex = sData;
                        }
                        break;

                    case Reg.ORIENT:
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
                    case Reg.GYRO_STABILIZATION_TIME:
                        // Zero means automatic calibration is on. cbGyroAutoCal_Click writes 0
                        // when the box is checked and 1 when it is unchecked. Setting Checked here
                        // also resizes the group through cbGyroAutoCal_CheckedChanged.
                        cbGyroAutoCal.Checked = sData == 0;
                        break;
                    default:
                        break;
                }

                // This is a second switch because register 99 also has a case in the first one
                // (GYRO_STABILIZATION_TIME), and both must run.
                switch (Addr)
                {
                    // Gyro parameters are kept as text for the gyro window. Registers 111 and 97
                    // are scaled by 1/1000 with three decimals, so 1500 becomes "1.500". Registers
                    // 110 and 99 are kept as whole numbers.
                    case 111:
                        GyroParms[0] = (sData / 1000d).ToString("f3");
                        break;
                    case 97:
                        GyroParms[1] = (sData / 1000d).ToString("f3");
                        break;
                    case 110:
                        GyroParms[2] = sData.ToString();
                        break;
                    case 99:
                        GyroParms[3] = sData.ToString();
                        btnGyroAutoCal.Visible = sData > 4;
                        break;
                    case 117:
                        if (IsDeveloper)
                        {
                            // The value is written in binary and left-padded to four digits, so
                            // digits 1 to 3 are bits 2, 1 and 0. For example, value 5 gives
                            // "0101", which checks checkBox15 and checkBox10 and clears
                            // checkBox14.
                            var bits = Convert.ToString(sData, 2);
                            bits = "".PadLeft(4 - bits.Length, '0') + bits;
                            checkBox15.Checked = bits.Substring(1, 1) == "1";
                            checkBox14.Checked = bits.Substring(2, 1) == "1";
                            checkBox10.Checked = bits.Substring(3, 1) == "1";
                        }
                        break;
                    case 143:
                        // Unlike the cases in the first switch, an out-of-range index here falls
                        // back to the first item instead of keeping the old selection.
                        cmbAirVelocity.SelectedIndex = sData < 0 || sData >= cmbAirVelocity.Items.Count ? 0 : sData;
                        break;
                    case 144:
                        txtChannel.Text = sData.ToString();
                        break;
                    case 145:
                        txtUploadInterval.Text = sData.ToString();
                        break;
                    case 132:
                        break;
                }
            }
            catch (Exception ex)
            {

                // Exceptions from either switch are only written to the console. This includes
                // exceptions from selection-change handlers that run synchronously when a control
                // is set above.
                Console.WriteLine("err:" + ex.Message);
            }
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // An update is applied only when the value parses as a decimal short and the key as a
            // hex byte. Named keys such as "ADDR" are not valid hex and are ignored here.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var iData)
                && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out var iReg))
            {
                // Invoke blocks the raising thread until UpdateReg has run on the UI thread.
                Invoke(new Action<int>((input) =>
                {
                    UpdateReg(iReg, iData);
                }), 1);
            }
        }

        public void ChangeStatuWithTranslate(string msg)
        {
            // Sets the status text on the UI thread and waits for it. The message is shown exactly
            // as passed in.
            Invoke(new Action<int>((input) =>
            {
                statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// Sends up to three Modbus frames to the address cached under ADDR, in this order: an
        /// unlock frame to register 105 unless IsUnlock is false, the value itself, and a save
        /// frame writing 0 to register 0 when isSave is true. It returns false during a read pass
        /// or when no address is cached. It returns true once the frames are handed to
        /// SendProtocolData, without waiting for any answer from the device.
        /// </summary>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe, bool IsUnlock = true)
        {
            if (bStatu == 1)
            {
                return false;
            }

            if (DeviceModel.GetDeviceDataToByte("ADDR", out byte addr))
            {
                // AutoReadPause is held only while the frames are sent and is cleared afterwards.
                DataProcessorContext.AutoReadPause = true;

                List<byte[]> listProtocol = new List<byte[]>();

                if (IsUnlock)
                {
                    listProtocol.Add(Modbus16Utils.GetWrite(addr, 105, 0xB588));
                }

                listProtocol.Add(Modbus16Utils.GetWrite(addr, reg, value));

                if (isSave)
                {
                    listProtocol.Add(Modbus16Utils.GetWrite(addr, 0, 0));
                }

                for (int i = 0; i < listProtocol.Count; i++)
                {
                    DeviceModel.SendProtocolData(listProtocol[i]);
                }

                ChangeStatuWithTranslate(strDescribe);

                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends one read request starting at reg to the cached address and returns 1. It returns 0
        /// when no address is cached or when building or sending the frame throws. ReadParameterTh
        /// ignores the result, and the values arrive later through OnKeyUpdate.
        /// </summary>
        private int ReadReg(ushort reg, string strDescribe)
        {
            if (DeviceModel.GetDeviceDataToByte("ADDR", out byte addr))
            {
                try
                {
                    byte[] protocol = Modbus16Utils.GetRead(addr, reg, 4);
                    DeviceModel.SendProtocolData(protocol);
                    ChangeStatuWithTranslate(strDescribe);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }

            return 1;
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Does nothing during a read pass, and also while bStatu is 2.
            if (bStatu != 0)
            {
                return;
            }

            ChangeStatuWithTranslate(SettingTips.ToString());

            // Writes 1 to register 0 without saving. On success the connection switches to address
            // "80" at 9600 baud, the save frame is sent over those new settings, and then the
            // parameters are read again.
            if (WriteReg(0, 1, false, RestoreSettingTips.ToString()))
            {
                System.Threading.Thread.Sleep(50);
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(9600);
                WriteReg(0, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                ReadParameter();
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                return;
            }

            ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
        }

        private void btnSleep_Click(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());

            // Writes 1 to register 34 with a save. The constructor hides this button.
            if (WriteReg(34, 1, true, SetSleepTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
                return;
            }

            ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
        }

        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // One alarm window is kept and reused until it is disposed. While it is open it
            // receives every register value through UpdateReg.
            if (formAlarm == null || formAlarm.IsDisposed)
            {
                formAlarm = new Alarm(new AlarmOption()
                {
                    DeviceModel = this.DeviceModel,
                    Protocol = ZalneTecProtocol.Modbus16
                });
            }

            formAlarm.Show();
        }

        private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());

            // Writes the chosen index to register 36 with a save. During a read pass WriteReg
            // refuses, so the failure text appears, yet the Z-zero button state below still
            // follows the selection.
            if (WriteReg(36, (short)(cmbAlgrithm.SelectedIndex), true, SetAlgorithmTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAlgorithmSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAlgorithmFailedTips.ToString());
            }

            // Z-axis zeroing is enabled only when the second algorithm entry is selected.
            btnZero_Z_Angle.Enabled = cmbAlgrithm.SelectedIndex == 1;
        }

        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early whenever bStatu is not idle, so selections made by UpdateReg during a
            // read pass send nothing and report nothing.
            if (bStatu != 0)
            {
                return;
            }

            ChangeStatuWithTranslate(SettingTips.ToString());

            if (WriteReg(35, (short)(cmbOrient.SelectedIndex), true, SetDirectionTips.ToString()))
            {
                ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
            }
        }

        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the modal calibration dialog is open, because
            // ShowDialog returns only when that dialog closes.
            btnAcceleration.Enabled = false;
            FrmAccCal frmAccCal = new FrmAccCal(new AccCalOption()
            {
                DeviceModel = this.DeviceModel,
                Protocol = ZalneTecProtocol.Modbus16
            });

            frmAccCal.ShowDialog();
            btnAcceleration.Enabled = true;
        }

        /// <summary>
        /// Makes sure the boxes for output bits 0x02, 0x04 and 0x10 are checked. Only if at least
        /// one of them had to be turned on does it write the new mask to register 2 with a save.
        /// </summary>
        private void ChechMagnetism()
        {
            List<String> list = new List<string>();

            if (!checkBox2.Checked)
            {
                checkBox2.Checked = true;
                list.Add("2");
            }

            if (!checkBox3.Checked)
            {
                checkBox3.Checked = true;
                list.Add("3");
            }

            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                list.Add("5");
            }

            if (list.Count > 0)
            {
                WriteReg(2, GetOutput(), true, SetReturnContentTips.ToString());
            }
        }

        private void btnMagnitude_Click(object sender, EventArgs e)
        {
            // Turning on bit 0x10 goes through checkBox1_Click with a null sender. That sender is
            // never cast, because the mask cannot be zero once checkBox5 is checked.
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                checkBox1_Click(null, null);
            }

            if (frmCalibration == null || frmCalibration.IsDisposed)
            {
                // The other output bits are enforced only when a new calibration window is
                // created, not when an existing one is shown again.
                ChechMagnetism();

                frmCalibration = new FrmCalibration(DeviceModel, ZalneTecProtocol.Modbus16);
            }

            frmCalibration.Show();
            // Setting TopMost on and then off brings an existing window to the front without
            // leaving it always on top.
            frmCalibration.TopMost = true;
            frmCalibration.TopMost = false;
        }

        /// <summary>
        /// Packs the twelve output checkboxes into the register 2 mask, one bit each. checkBox1 to
        /// checkBox8 give 0x01 to 0x80, and checkBox9, 11, 12 and 13 give 0x100 to 0x800.
        /// checkBox10, 14 and 15 are not part of it. For example, checkBox1 and checkBox5 checked
        /// gives 0x11 = 17.
        /// </summary>
        private Int16 GetOutput()
        {
            Int16 sValue = 0;

            if (checkBox1.Checked == true)
            {
                sValue |= 0x01;
            }

            if (checkBox2.Checked == true)
            {
                sValue |= 0x02;
            }

            if (checkBox3.Checked == true)
            {
                sValue |= 0x04;
            }

            if (checkBox4.Checked == true)
            {
                sValue |= 0x08;
            }

            if (checkBox5.Checked == true)
            {
                sValue |= 0x10;
            }

            if (checkBox6.Checked == true)
            {
                sValue |= 0x20;
            }

            if (checkBox7.Checked == true)
            {
                sValue |= 0x40;
            }

            if (checkBox8.Checked == true)
            {
                sValue |= 0x80;
            }

            if (checkBox9.Checked == true)
            {
                sValue |= 0x100;
            }

            if (checkBox11.Checked == true)
            {
                sValue |= 0x200;
            }

            if (checkBox12.Checked == true)
            {
                sValue |= 0x400;
            }

            if (checkBox13.Checked == true)
            {
                sValue |= 0x800;
            }

            return sValue;
        }

        /// <summary>
        /// Inverse of GetOutput: each output checkbox is set from its own bit, so
        /// UpdateRSW(GetOutput()) leaves the boxes unchanged. Bits above 0x800 are ignored.
        /// </summary>
        private void UpdateRSW(Int16 sTemp)
        {
            checkBox1.Checked = (sTemp & 0x01) == 0x01;
            checkBox2.Checked = (sTemp & 0x02) == 0x02;
            checkBox3.Checked = (sTemp & 0x04) == 0x04;
            checkBox4.Checked = (sTemp & 0x08) == 0x08;
            checkBox5.Checked = (sTemp & 0x10) == 0x10;
            checkBox6.Checked = (sTemp & 0x20) == 0x20;
            checkBox7.Checked = (sTemp & 0x40) == 0x40;
            checkBox8.Checked = (sTemp & 0x80) == 0x80;
            checkBox9.Checked = (sTemp & 0x100) == 0x100;
            checkBox11.Checked = (sTemp & 0x200) == 0x200;
            checkBox12.Checked = (sTemp & 0x400) == 0x400;
            checkBox13.Checked = (sTemp & 0x800) == 0x800;
        }

        /// <summary>
        /// Shared click handler for the output boxes; it writes the current mask to register 2 with
        /// a save. An empty mask is refused by re-checking the clicked box. When bit 0x800 is set,
        /// bit 0x100 is forced on as well, so 0x800 becomes 0x900 and checkBox9 is ticked.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)//主动上传
        {
            try
            {
                Int16 output = GetOutput();

                if (output == 0)
                {
                    MessageBox.Show(OutputNotNullTips.ToString());
                    ((CheckBox)sender).Checked = true;
                    output = GetOutput();
                }

                if ((output & 0x800) == 0x800)
                {
                    output = (short)(output | 0x100);
                    UpdateRSW(output);
                }

                var iResult = WriteReg(2, output, true, SetReturnContentTips.ToString());

                // For developers the axis boxes follow checkBox4. They are usable only while it is
                // checked; unchecking it clears them and writes 0 to register 117.
                if (IsDeveloper)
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
                        WriteReg(117, 0, true, SetOutputShaftTips.ToString());
                    }
                }

                // Only success is reported. A refused write leaves the previous status text in
                // place.
                if (iResult)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
            }
            catch (Exception)
            {

            }
        }

        private void btnHeight_Click(object sender, EventArgs e)//校准高度
        {
            // Height calibration, Z-angle zeroing and angle reference all write to register 1,
            // with the values 3, 4 and 8 respectively, each followed by a save.
            if (WriteReg(1, 3, true, CalibrationHeightTips.ToString()))
            {
                ChangeStatuWithTranslate(CalibrationHeightSuccessTips.ToString());
                return;
            }

            ChangeStatuWithTranslate(CalibrationHeightFailedTips.ToString());
        }

        private void btnZero_Z_Angle_Click(object sender, EventArgs e)//设置Z轴角度置零
        {
            if (WriteReg(1, 4, true, SetZaxisTips.ToString()))
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
                return;
            }

            ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
        }

        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)//设置角度参考
        {
            if (WriteReg(1, 8, true, SetAngleTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAngleSuccessTips.ToString());
                return;
            }

            ChangeStatuWithTranslate(SetAngleFailedTips.ToString());
        }


        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Writes the band-width index to register 31 with a save.
            if (WriteReg(31, (short)(cmbBandWidth.SelectedIndex), true, SetBandwidthTips.ToString()))
            {
                ChangeStatuWithTranslate(SetBandwidthSuccessTips.ToString());
                return;
            }

            ChangeStatuWithTranslate(SetBandwidthFailedTips.ToString());
        }

        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // The UI thread sleeps for one second before the write, so the panel does not respond
            // during that time. The index is then cast to byte and written to register 107.
            System.Threading.Thread.Sleep(1000);
            if (WriteReg(107, (byte)(cmbGps_Time_Zone.SelectedIndex), true, SetGPSTimeTips.ToString()))
            {
                ChangeStatuWithTranslate(SetGPSTimeSuccessTips.ToString());
                return;
            }

            ChangeStatuWithTranslate(SetGPSTimeFailedTips.ToString());
        }

        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes baud index+1 to register 4. On success the local port switches to the baud
            // parsed from the item text, and a second save frame is sent at the new rate. If that
            // text is not numeric, int.Parse throws and the failure text is shown.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                if (WriteReg(4, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        System.Threading.Thread.Sleep(100);
                        DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                        WriteReg(0, 0, true, SaveTips.ToString());
                        ChangeStatuWithTranslate(SetSuccessTips.ToString());
                        SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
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

        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 to 8 writes codes 1 to 9. From index 9 one more is added, so index 9 writes
            // 11 and index 10 writes 12, matching the entry the constructor removed.
            var iRate = cmbRate.SelectedIndex + 1;
            if (cmbRate.SelectedIndex >= 9)
            {
                iRate++;
            }
            if (WriteReg(3, (short)(iRate), true, RetrievalRateTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
                return;
            }
            ChangeStatuWithTranslate(SetFailedTips.ToString());
        }

        private void btnChange_Click(object sender, EventArgs e)//地址修改
        {
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }

            // Accepts hex with or without a 0x prefix. Non-hex text, or a value above 0x7F (127),
            // shows the range message and sends nothing.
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

            if (iAddr > 127)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }

            byte bAddr = Convert.ToByte(tbAddr.Text, 16);
            // The new address is written without a save. The connection then switches to it so the
            // save reaches the device under the new address. The earlier checks limit input to hex
            // 0..7F and refuse non-hex text.
            if (WriteReg(0x1A, bAddr, false, DeviceAddressTips.ToString()))
            {
                System.Threading.Thread.Sleep(100);
                // SetAddr gets the address as a decimal string. For example, input 0x50 gives byte
                // 80 and the string "80".
                DeviceModel.SetAddr(bAddr.ToString());
                WriteReg(0, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                return;
            }

            ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
        }

        private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the D0 selection to register 14 with a save. D1, D2 and D3 use registers 15,
            // 16 and 17 in the same way.
            if (WriteReg(14, (short)(cbModeD0.SelectedIndex), true, D0ModeTips.ToString()))
            {
                ChangeStatuWithTranslate("D0 Mode Set OK!");
                return;
            }

            ChangeStatuWithTranslate("D0 Mode Set Error!");
        }

        private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes only when the index is below the count recorded in the constructor, and that
            // count already includes the developer-only item.
            if (cbModeD1.SelectedIndex < ModeDCount[1])
            {
                if (WriteReg(15, (short)cbModeD1.SelectedIndex, true, D1ModeTips.ToString()))
                {
                    ChangeStatuWithTranslate("D1 Mode Set OK!");
                    return;
                }

                ChangeStatuWithTranslate("D1 Mode Set Error!");
            }
        }

        private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD2.SelectedIndex < ModeDCount[2])
            {
                if (WriteReg(16, (short)cbModeD2.SelectedIndex, true, D2ModeTips.ToString()))
                {
                    ChangeStatuWithTranslate("D2 Mode Set OK!");
                    return;
                }

                ChangeStatuWithTranslate("D2 Mode Set Error!");
            }
        }

        private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD3.SelectedIndex < ModeDCount[3])
            {
                if (WriteReg(17, (short)(cbModeD3.SelectedIndex), true, D3ModeTips.ToString()))
                {
                    ChangeStatuWithTranslate("D3 Mode Set OK!");
                    return;
                }

                ChangeStatuWithTranslate("D3 Mode Set Error!");
            }
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        private void cbGyroAutoCal_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the calibration group to 127 pixels high when automatic calibration is on and
            // 66 otherwise. It then restacks gb3, gb5, gb4 and gb6, in that order, below it with
            // 3-pixel gaps. It also runs when UpdateReg sets the box from a reply.
            gb2.Height = cbGyroAutoCal.Checked ? 127 : 66;

            gb3.Top = gb2.Top + gb2.Height + 3;
            gb5.Top = gb3.Top + gb3.Height + 3;
            gb4.Top = gb5.Top + gb5.Height + 3;
            gb6.Top = gb4.Top + gb4.Height + 3;
        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            // The window is created with the GyroParms array that UpdateReg fills, and it is
            // reused until disposed. ReadParameter is called afterwards; while the window is open,
            // UpdateReg passes every register value to it.
            if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(GyroParms, new FrmGyroAutoCalPermsOption()
                {
                    DeviceModel = this.DeviceModel,
                    Protocol = ZalneTecProtocol.Modbus16
                });
            }

            frmGyroAutoCalPerms.Show();

            ReadParameter();
        }

        private void cbGyroAutoCal_Click(object sender, EventArgs e)
        {
            // Checked writes 0 to the gyro stabilization register and unchecked writes 1.
            // UpdateReg reads the same register back as checked when it is 0.
            if (cbGyroAutoCal.Checked)
            {
                if (WriteReg((byte)Reg.GYRO_STABILIZATION_TIME, 0, true, AutomaticCalibrationTips.ToString()))
                {
                    ChangeStatuWithTranslate(SetAutomaticSuccessTips.ToString());
                    return;
                }
                else
                {
                    ChangeStatuWithTranslate(SetAutomaticFailedTips.ToString());
                    return;
                }
            }

            if (WriteReg((byte)Reg.GYRO_STABILIZATION_TIME, 1, true, CancelAutomaticTips.ToString()))
            {
                ChangeStatuWithTranslate(CancelAutomaticSuccessTips.ToString());
                return;
            }

            ChangeStatuWithTranslate(CancelAutomaticFailedTips.ToString());
        }

        private void checkBox10_Click(object sender, EventArgs e)
        {
            // Builds a three-bit value from checkBox15, checkBox14 and checkBox10, high bit to
            // low, and writes it to register 117 (0x75). For example, 15 and 10 checked gives
            // "101" = 5.
            string bits = (checkBox15.Checked ? "1" : "0") + (checkBox14.Checked ? "1" : "0") + (checkBox10.Checked ? "1" : "0");

            Int16 itemp = Convert.ToInt16(bits, 2);

            WriteReg((byte)0x75, itemp, true, SetOutputShaftTips.ToString());
        }

        private void AddMouseEvent(Control parentCtrl)
        {
            foreach (Control item in parentCtrl.Controls)
            {
                if (item is Panel || item is GroupBox)
                {
                    AddMouseEvent(item);
                    continue;
                }
            }
        }

        private void UserNormal_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 读取指令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readMenuItem_Click(object sender, EventArgs e)
        {
            ReadParameter();
        }

        /// <summary>
        /// 发送时间校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            // Writes the current time, 440 ms ahead, into registers 48 to 51, two fields per
            // register as hex digit pairs. The pairs are month with year minus 2000, hour with
            // day, and second with minute, followed by milliseconds as four hex digits. For
            // example, second 30 and minute 5 give "1E05", which is written as 7685. The loop
            // stops at the first refused write.
            var ret = false;
            var regList = new List<string>();
            var dt = DateTime.Now.AddMilliseconds(440);
            regList.Add(dt.Month.ToString("X2") + (dt.Year - 2000).ToString("X2"));
            regList.Add(dt.Hour.ToString("X2") + dt.Day.ToString("X2"));
            regList.Add(dt.Second.ToString("X2") + dt.Minute.ToString("X2"));
            regList.Add(dt.Millisecond.ToString("X4"));
            for (int i = 0; i < regList.Count; i++)
            {
                ret = WriteReg((byte)(48 + i), Convert.ToInt16(regList[i], 16), true, CalibrationTimeTips.ToString());
                if (ret == false)
                {
                    break;
                }
            }

            // A save frame is sent even when an earlier write was refused. Each register write
            // above also carried its own save.
            WriteReg(0, 0x00, false, SaveTips.ToString());

            if (ret)
            {
                ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
                return;
            }

            ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
        }

        /// <summary>
        /// 设置温补系数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCoefficientSet_Click(object sender, EventArgs e)
        {
            // If any filled-in box is not a whole number that fits an int, the whole set is
            // rejected before anything is sent. Empty boxes are checked one at a time further
            // down.
            foreach (var txt in new Control[] { txtTepm, txtAccFactorX, txtAccFactorY, txtAccFactorZ, txtAngularX, txtAngularY, txtAngularZ })
            {
                if (txt.Text != String.Empty && !int.TryParse(txt.Text, out _))
                {
                    MessageBox.Show(ValueRangeTips.ToString());
                    return;
                }
            }

            if (txtTepm.Text == String.Empty)
            {
                MessageBox.Show(CoefficientEmptyTips.ToString());
                return;
            }
            // Each coefficient is a 32-bit int split into two registers: the low 16 bits go to the
            // odd register and the high 16 bits to the next one. BitConverter uses machine byte
            // order, so this assumes little-endian. Example: 70000 = 0x00011170 gives low 4464
            // (0x1170) and high 1.
            var coefficientBytes = BitConverter.GetBytes(int.Parse(txtTepm.Text));
            // Only this first write sends the unlock frame; the other thirteen pass IsUnlock
            // false. Only the last write, to register 76, carries the save frame.
            if (WriteReg(63, BitConverter.ToInt16(coefficientBytes, 0), false, FiberOpticTips.ToString()))
            {
                WriteReg(64, BitConverter.ToInt16(coefficientBytes, 2), false, FiberOpticTips.ToString(), false);
                ChangeStatuWithTranslate(FiberOpticSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(FiberOpticFailureTips.ToString());
                return;
            }

            // An empty field stops the method here, after the earlier pairs have already been sent
            // but before any save frame.
            if (txtAccFactorX.Text == String.Empty)
            {
                MessageBox.Show(coefficientXEmptyTips.ToString());
                return;
            }
            coefficientBytes = BitConverter.GetBytes(int.Parse(txtAccFactorX.Text));
            if (WriteReg(65, BitConverter.ToInt16(coefficientBytes, 0), false, coefficientXTips.ToString(), false))
            {
                WriteReg(66, BitConverter.ToInt16(coefficientBytes, 2), false, coefficientXTips.ToString(), false);
                ChangeStatuWithTranslate(coefficientXSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(coefficientXFailedTips.ToString());
                return;
            }

            if (txtAccFactorY.Text == String.Empty)
            {
                MessageBox.Show(coefficientYEmptyTips.ToString());
                return;
            }
            coefficientBytes = BitConverter.GetBytes(int.Parse(txtAccFactorY.Text));
            if (WriteReg(67, BitConverter.ToInt16(coefficientBytes, 0), false, coefficientYTips.ToString(), false))
            {
                WriteReg(68, BitConverter.ToInt16(coefficientBytes, 2), false, coefficientYTips.ToString(), false);
                ChangeStatuWithTranslate(coefficientYSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(coefficientYFailedTips.ToString());
                return;
            }

            if (txtAccFactorZ.Text == String.Empty)
            {
                MessageBox.Show(coefficientZEmptyTips.ToString());
                return;
            }
            coefficientBytes = BitConverter.GetBytes(int.Parse(txtAccFactorZ.Text));
            if (WriteReg(69, BitConverter.ToInt16(coefficientBytes, 0), false, coefficientZTips.ToString(), false))
            {
                WriteReg(70, BitConverter.ToInt16(coefficientBytes, 2), false, coefficientZTips.ToString(), false);
                ChangeStatuWithTranslate(coefficientZSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(coefficientZFailedTips.ToString());
                return;
            }

            if (txtAngularX.Text == String.Empty)
            {
                MessageBox.Show(AngularCoefficientXTips.ToString());
                return;
            }
            coefficientBytes = BitConverter.GetBytes(int.Parse(txtAngularX.Text));
            if (WriteReg(71, BitConverter.ToInt16(coefficientBytes, 0), false, AngularXTips.ToString(), false))
            {
                WriteReg(72, BitConverter.ToInt16(coefficientBytes, 2), false, AngularXTips.ToString(), false);
                ChangeStatuWithTranslate(angularXSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(angularXFailedTips.ToString());
                return;
            }

            if (txtAngularY.Text == String.Empty)
            {
                MessageBox.Show(AngularCoefficientYTips.ToString());
                return;
            }
            coefficientBytes = BitConverter.GetBytes(int.Parse(txtAngularY.Text));
            if (WriteReg(73, BitConverter.ToInt16(coefficientBytes, 0), false, AngularYTips.ToString(), false))
            {
                WriteReg(74, BitConverter.ToInt16(coefficientBytes, 2), false, AngularYTips.ToString(), false);
                ChangeStatuWithTranslate(angularYSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(angularYFailedTips.ToString());
                return;
            }

            if (txtAngularZ.Text == String.Empty)
            {
                MessageBox.Show(AngularCoefficientZTips.ToString());
                return;
            }
            coefficientBytes = BitConverter.GetBytes(int.Parse(txtAngularZ.Text));
            if (WriteReg(75, BitConverter.ToInt16(coefficientBytes, 0), false, AngularZTips.ToString(), false))
            {
                WriteReg(76, BitConverter.ToInt16(coefficientBytes, 2), true, AngularZTips.ToString(), false);
                ChangeStatuWithTranslate(angularZSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(angularZFailedTips.ToString());
            }
        }
    }
}
