/*
 * Provides a WinForms panel that reads a fixed set of Modbus registers from a sensor into controls
 * and writes user changes back to the device. ReadParameterTh sends read requests while the shared
 * bStatu flag is nonzero. Replies arrive through DeviceModel.OnKeyUpdate, which Ready subscribes
 * and OnCloseing detaches; DeviceModel_OnKeyUpdate parses each reply and hands it to UpdateReg on
 * the UI thread. Every write goes through WriteReg, which returns 8 without sending while bStatu
 * is nonzero, so controls filled during a read do not echo their values back. The handlers that
 * change the address or baud rate first write the register, then switch the local DeviceModel to
 * the new setting, and only then send the closing save frame.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.IxtaNex.Modular.Elevator485.Controls
{
    public partial class Elevator485Configurator : WinformConfigurator
    {

        /// <summary>
        /// Read state shared by ReadParameterTh, UpdateReg and WriteReg: 0 is idle, 1 is a read in
        /// progress, and 2 is a read in progress after register 0x2f has arrived. Any nonzero value
        /// makes WriteReg return 8.
        /// </summary>
        private byte bStatu = 0;
        /// <summary>
        /// Four display strings for the gyro form, filled by UpdateReg from registers 0x6f, 0x61,
        /// 0x6e and 0x63 in that slot order. The same array instance is passed to
        /// FrmGyroAutoCalPerms.
        /// </summary>
        private string[] GyroParms = { "", "", "", "" };
        /// <summary>
        /// Created on the first button click, and created again only after it has been disposed.
        /// </summary>
        Framework.Control.Modular.GyroAutoCalPerms.Controls.FrmGyroAutoCalPerms frmGyroAutoCalPerms;

        /// <summary>
        /// Each Lang holds a Chinese text and an English text, and the code gets the text it shows
        /// by calling ToString().
        /// </summary>
        private Lang VersionTips = new Lang() { ZHCN = "版本号：", EN = "Version：" };

        #region 连接状态
        private Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        private Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        #endregion

        #region 数据
        private Lang SaveTips = new Lang() { ZHCN = "保存", EN = "save" };
        private Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        private Lang SetFailedTips = new Lang() { ZHCN = "设置失败！", EN = "Setting failed!" };
        #endregion

        #region 恢复出厂设置
        private Lang SettingTips = new Lang() { ZHCN = "正在设置......", EN = "Setting......" };
        private Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        private Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        private Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        #endregion

        #region 设置安装方向
        private Lang SetDirectionTips = new Lang() { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        private Lang SetDirectionSuccessTips = new Lang() { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        private Lang SetDirectionFailedTips = new Lang() { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };
        #endregion

        #region 速度滤波值
        private Lang VelocityFilteringTips = new Lang() { ZHCN = "速度滤波值", EN = "Velocity filtering value" };

        #endregion

        #region 校准高度

        private Lang CalibrationHeightTips = new Lang() { ZHCN = "校准高度", EN = "Calibration height" };
        private Lang CalibrationHeightSuccessTips = new Lang() { ZHCN = "校准高度成功！", EN = "Height calibration succeeded!" };
        private Lang CalibrationHeightFailedTips = new Lang() { ZHCN = "校准高度失败！", EN = "Height calibration failed!" };
        #endregion

        #region 设置Z轴角度置零
        private Lang SetZaxisTips = new Lang() { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        private Lang SetZaxisSuccessTips = new Lang() { ZHCN = "设置Z轴角度置零成功！", EN = "Successfully set Z-axis angle to zero" };
        private Lang SetZaxisFailedTips = new Lang() { ZHCN = "设置Z轴角度置零失败！", EN = "Failed to set Z-axis angle to zero" };
        #endregion

        #region 陀螺仪自动校准
        private Lang AutomaticCalibrationTips = new Lang() { ZHCN = "陀螺仪自动校准", EN = "Automatic calibration of gyroscope" };
        private Lang SetAutomaticSuccessTips = new Lang() { ZHCN = "设置陀螺仪自动校准成功！", EN = "Automatic calibration of gyroscope" };
        private Lang SetAutomaticFailedTips = new Lang() { ZHCN = "设置陀螺仪自动校准失败！", EN = "Setting automatic calibration of gyroscope failed!" };

        private Lang CancelAutomaticTips = new Lang() { ZHCN = "取消陀螺仪自动校准", EN = "Cancel automatic calibration of gyroscope" };
        private Lang CancelAutomaticSuccessTips = new Lang() { ZHCN = "取消陀螺仪自动校准成功！", EN = "Cancel automatic calibration of gyroscope" };
        private Lang CancelAutomaticFailedTips = new Lang() { ZHCN = "取消陀螺仪自动校准失败！", EN = "Cancel automatic calibration of gyroscope" };
        #endregion

        #region 波特率
        private Lang CommunicationRateTips = new Lang() { ZHCN = "通讯速率", EN = "Communication rate" };

        #endregion

        #region 设备地址
        private Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        private Lang ValueRangeTips = new Lang() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };

        private Lang DeviceAddressTips = new Lang() { ZHCN = "设备地址", EN = "Device address" };
        private Lang DeviceAddressSuccessTips = new Lang() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };

        #endregion


        #region 校准时间
        private Lang CalibrationTimeTips = new Lang() { ZHCN = "校准时间", EN = "Calibration time" };
        private Lang CalibrationTimeSuccessTips = new Lang() { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!" };
        private Lang CalibrationTimeFailedTips = new Lang() { ZHCN = "校准时间失败！", EN = "Calibration time Failed!" };
        #endregion

        public Elevator485Configurator()
        {
            InitializeComponent();
        }

        #region 读取/写入寄存器数据
        /// <summary>
        /// Returns 8 when a read is in progress, -1 when no "ADDR" byte is available, and 0 once
        /// the frames are handed to SendProtocolData. A 0 therefore means the frames were sent, not
        /// that the device confirmed them.
        /// </summary>
        private int WriteReg(Byte Addr, Int16 sData, bool isSave, string strDescribe)
        {
            // The busy check comes before anything is sent, so a refused call leaves AutoReadPause
            // and the status label untouched.
            if (bStatu != 0)
            {
                return 8;
            }
            int t = 0;
            byte id;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out id))
            {
                // Raised while the frames go out and lowered after the status update.
                DataProcessorContext.AutoReadPause = true;
                List<byte[]> frames = new List<byte[]> { };
                // Each batch starts with this fixed write to register 0x69, before the write that
                // was asked for.
                frames.Add(Modbus16Utils.GetWrite(id, 0x69, 0xB588));
                frames.Add(Modbus16Utils.GetWrite(id, Addr, sData));
                // With isSave set, a write of 0 to register 0x00 follows in the same batch, the
                // same frame the handlers send on their own with SaveTips.
                if (isSave)
                {
                    frames.Add(Modbus16Utils.GetWrite(id, 0x00, 0x00));
                }
                // The frames are sent in list order: the fixed 0x69 write, the requested write,
                // then the optional save frame.
                for (int i = 0; i < frames.Count; i++)
                {
                    DeviceModel.SendProtocolData(frames[i]);
                }
       
                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return -1;
            }
            return t;
        }

        //读取寄存器
        private int ReadReg(Byte RegAddr, string strDescribe)
        {   
            // Returns -1 when no "ADDR" byte is available or when building or sending the frame
            // throws, and 0 otherwise. ReadParameterTh ignores the result.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out Byte id))
            {
                try
                {
                    // Each call sends one read frame built from the device id, the start register
                    // and 0x04.
                    byte[] cmd = Modbus16Utils.GetRead(id, RegAddr, 0x04);
                    DeviceModel.SendProtocolData(cmd);
                    ChangeStatuWithTranslate(strDescribe);
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// Sets the status label to msg exactly as given; callers pass text already resolved from
        /// Lang or literal English. Invoke runs the update on the control's UI thread and passes an
        /// unused argument of 1.
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            this.Invoke(new Action<int>((input) =>
            {
                this.statusLabel.Text = msg;
            }), 1);
        }

        public override void Ready()
        {
            // Removing the handler before adding it means a repeated Ready call still leaves only
            // one subscription.
            DeviceModel.OnKeyUpdate -= this.DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += this.DeviceModel_OnKeyUpdate;
            //Version number.
            versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        public override void OnCloseing()
        {
            // Also lowers AutoReadPause, so the pause is not left raised after the panel closes.
            DeviceModel.OnKeyUpdate -= this.DeviceModel_OnKeyUpdate;
            DataProcessorContext.AutoReadPause = false;
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // The key is parsed as a hex byte and the value as a decimal Int16; if either parse
            // fails, the update is ignored. For example, key "2F" with value "15" becomes register
            // 0x2F with data 15, which UpdateReg shows in txtFilterValue.
            if (Int16.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out short data) && byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte reg))
            {
                // UpdateReg sets control properties, so it is run through Invoke on the UI thread.
                this.Invoke(new Action<int>((input) =>
                {
                    UpdateReg(reg, data);
                }), 1);

            }
        }

        public override void ReadParameterTh()
        {
            // Set before any read is sent, so WriteReg refuses writes from control events fired
            // while the replies fill the controls.
            bStatu = 1;

            this.Invoke(new Action<int>((input) =>
            {

                // The panel starts hidden behind offline and disabled; a later RSW update in
                // UpdateReg can switch the indicator to online, and a 0x63 value above 4 shows
                // btnGyroAutoCal again.
                btnGyroAutoCal.Visible = false;
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                this.Enabled = false;
            }), 1);

            //Register list
            List<byte> regs = new List<byte>
            {
                0x01,
                //Device address.
                0x1A,
                //Installation direction
                0x23,
                //Gyro Auto Cal
                0x63,
                //Velocity filtering value
                0x2f,
            };

            //Register sorting
            regs.Sort();

            //Read the register.
            for (int i = 0; i < regs.Count; i++)
            {
                // The key is removed in the same two-digit hex form that DeviceModel_OnKeyUpdate
                // parses, before the register is requested.
                DeviceModel.RemoveKey(regs[i].ToString("X2"));
                // 18 + 6 % (i + 1) groups as 18 + (6 % (i + 1)), giving lengths 18, 18, 18, 20, 19
                // for i = 0 to 4. "Read configuration" is 18 characters long, so only the fourth
                // and fifth messages gain dots, two and one.
                ReadReg(regs[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }

            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);

            // Keeps bStatu nonzero for another 500 ms, so control changes made by replies handled
            // in that window still get 8 from WriteReg instead of writing back.
            System.Threading.Thread.Sleep(500);
            bStatu = 0;
        }

        public int get_UserControlHeghit()
        {
            return this.Height;
        }

        /// <summary>
        /// Writes 1 to register 0x00 with the save frame. On success it moves the local DeviceModel
        /// to address "80" and 9600 baud, sends a save over those settings, announces the device
        /// name and reads the configuration again.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            btnDefault.Enabled = false;
            ChangeStatuWithTranslate("...");
            int t = WriteReg(0x00, 0x01, true, RestoreSettingTips.ToString());
            // A busy result re-enables the controls and returns without a status message.
            if (t == 8)
            {
                this.Enabled = true;
                btnDefault.Enabled = true;
                return;
            }
            else if (t == 0)
            {
                ChangeStatuWithTranslate(SettingTips.ToString());
                
                // This runs on the UI thread, so the 50 ms pause blocks the panel before the local
                // address and baud are switched.
                System.Threading.Thread.Sleep(50);
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(9600);
                WriteReg(0x00, 0x00, false, SaveTips.ToString());
                
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                this.ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
            btnDefault.Enabled = true;
            this.Enabled = true;
        }

        /// <summary>
        /// Writes the selected index as the installation direction with a save. When UpdateReg sets
        /// SelectedIndex during a read, this handler also fires, but WriteReg returns 8 and nothing
        /// is sent.
        /// </summary>
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbOrient.Enabled = false;
            int t = WriteReg((byte)Reg.INSTALLDIREC, (Int16)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString());
            cmbOrient.Enabled = true;
            if (t == 8)
            {
                return;
            }
            else if (t == 0)
            {
                ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
            }
        }

        private void btnFilterSet_Click(object sender, EventArgs e)
        {
            // Empty text is ignored. Text that is not an Int16 is reported as a failed setting.
            if (txtFilterValue.Text.Trim() != string.Empty)
            {
                // Int16.TryParse with default styles allows surrounding spaces, so " 12 " writes
                // 12, while "abc" or "40000" shows the failure text.
                if (!Int16.TryParse(txtFilterValue.Text, out short filterValue))
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                    return;
                }
                btnFilterSet.Enabled = false;
                // Register 0x2f is also the one ReadParameterTh reads and UpdateReg shows in
                // txtFilterValue.
                int t = WriteReg(0x2f, filterValue, true, VelocityFilteringTips.ToString());
                btnFilterSet.Enabled = true;
                if (t == 8)
                {
                    return;
                }
                else if (t == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            btnAcceleration.Enabled = false;
            Framework.Control.Modular.AccCal.Forms.FrmAccCal frmAccCal = new Framework.Control.Modular.AccCal.Forms.FrmAccCal(new Framework.Control.Modular.AccCal.Entity.AccCalOption()
            {
                DeviceModel = DeviceModel,
                Protocol = ZalneTecProtocol.MODBUS
            });
            // ShowDialog is modal, so the button stays disabled until the calibration dialog
            // closes.
            frmAccCal.ShowDialog();
            btnAcceleration.Enabled = true;
        }

        private void btnHeight_Click(object sender, EventArgs e)
        {
            btnHeight.Enabled = false;
            // Writes 0x03 to register 0x01 with a save. btnZero_Z_Angle_Click writes 0x04 to the
            // same register.
            int t = WriteReg(0x01, 0x03, true, CalibrationHeightTips.ToString());
            btnHeight.Enabled = true;
            if (t == 8)
            {
                return;
            }
            else if (t == 0)
            {
                ChangeStatuWithTranslate(CalibrationHeightSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationHeightFailedTips.ToString());
            }
        }

        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            btnZero_Z_Angle.Enabled = false;
            int t = WriteReg(0x01, 0x04, true, SetZaxisTips.ToString());
            btnZero_Z_Angle.Enabled = true;
            if (t == 8)
            {
                return;
            }
            else if (t == 0)
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
            }
        }

        /// <summary>
        /// Click is raised after the box toggles, so Checked holds the new state. Setting Checked
        /// from code, as UpdateReg does, does not raise Click and sends nothing.
        /// </summary>
        private void ckbGyroAutoCal_Click(object sender, EventArgs e)
        {
            ckbGyroAutoCal.Enabled = false;
            int t;
            if (ckbGyroAutoCal.Checked == true)
            {
                // Checked writes 0 and unchecked writes 1, the same mapping UpdateReg uses when it
                // reads the register.
                t = WriteReg((byte)Reg.ZGYRO_AUTO_CAL, 0x00, true, AutomaticCalibrationTips.ToString());
                ckbGyroAutoCal.Enabled = true;

                if (t == 8)
                {
                    return;
                }
                else if (t == 0)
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
                t = WriteReg((byte)Reg.ZGYRO_AUTO_CAL, 0x01, true, CancelAutomaticTips.ToString());
                ckbGyroAutoCal.Enabled = true;
                if (t == 8)
                {
                    return;
                }
                else if (t == 0)
                {
                    ChangeStatuWithTranslate(CancelAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(CancelAutomaticFailedTips.ToString());
                }
            }
            
        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms = new Framework.Control.Modular.GyroAutoCalPerms.Controls.FrmGyroAutoCalPerms(GyroParms, new Framework.Control.Modular.GyroAutoCalPerms.Entity.FrmGyroAutoCalPermsOption()
                {
                    DeviceModel = DeviceModel,
                    Protocol = ZalneTecProtocol.MODBUS
                });
            }
            // The same instance is shown again on later clicks, as long as it has not been
            // disposed.
            frmGyroAutoCalPerms.Show();

            // Turning TopMost on for 50 ms and then off brings the form to the front without
            // keeping it above other windows.
            frmGyroAutoCalPerms.TopMost = true;
            System.Threading.Thread.Sleep(50);
            frmGyroAutoCalPerms.TopMost = false;
        }

        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                cmbBaud.Enabled = false;
                // The register holds the index plus one, the inverse of UpdateReg. Index 2 writes
                // 3, and reading 3 selects index 2.
                int t = WriteReg((byte)Reg.BAUD, (Int16)(cmbBaud.SelectedIndex + 1), true, CommunicationRateTips.ToString());
                cmbBaud.Enabled = true;
                if (t == 8)
                {
                    return;
                }
                else if (t == 0)
                {
                    // After the register write, the local serial port is switched to the baud
                    // parsed from the item text, and only then is the extra save frame sent, over
                    // the new rate.
                    System.Threading.Thread.Sleep(100);
                    //Change the baud rate used by the serial port.
                    DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    WriteReg(0x00, 0x00, true, SaveTips.ToString());
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // The text is read as hex, with or without a "0x" prefix, up to 0x7F. Text that is not
            // hex is reported as out of range.
            if (tbAddr.Text == string.Empty)
            {
                HandyControl.Controls.MessageBox.Show(new HandyControl.Data.MessageBoxInfo { Message = IsNotNullTips.ToString(), Button = System.Windows.MessageBoxButton.OK, IconBrushKey = "AccentBrush", IconKey = "AskGeometry" });
                return;
            }

            int addrValue;
            try
            {
                // Convert.ToInt32 with base 16 accepts an optional "0x" prefix. "0x7F" gives 127
                // and passes; "80" gives 128 and is rejected by the range check.
                addrValue = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                addrValue = -1;
            }

            if (addrValue < 0 || addrValue > 127)
            {
                HandyControl.Controls.MessageBox.Show(new HandyControl.Data.MessageBoxInfo { Message = ValueRangeTips.ToString(), Button = System.Windows.MessageBoxButton.OK, IconBrushKey = "AccentBrush", IconKey = "AskGeometry" });
                return;
            }

            byte DevAddr = 0x00;
            btnChange.Enabled = false;
            // The text is parsed again as a byte; after the 0 to 127 check this cannot overflow.
            DevAddr = Convert.ToByte(tbAddr.Text, 16);
            // Written without the save frame, so the only save is sent after the local address
            // changes.
            int t = WriteReg((byte)Reg.Addr, DevAddr, false, DeviceAddressTips.ToString());
            if (t == 8)
            {
                btnChange.Enabled = true;
                return;
            }
            else if (t == 0)
            {
                System.Threading.Thread.Sleep(100);
                // DevAddr.ToString() gives the decimal form, so an entry of "0x50" sets the local
                // address to "80".
                DeviceModel.SetAddr(DevAddr.ToString());
                WriteReg(0x00, 0x00, false, SaveTips.ToString());

                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
            btnChange.Enabled = true;
        }

        /// <summary>
        /// The first switch matches enum registers and the second matches raw addresses. They are
        /// independent, so an address matched by both runs both cases.
        /// </summary>
        public void UpdateReg(Byte Addr, Int16 sData)
        {
            try
            {
                switch ((Reg)Addr)
                {
                    case Reg.RSW:
                        {
                            // When sData.ContainByte(0) is true, the indicator goes green and the
                            // version label is rewritten with a "Ver:" prefix in place of the text
                            // set in Ready.
                            if (sData.ContainByte(0))
                            {
                                lbConnectStatus.Text = OnlineTips.ToString();
                                pictureBox1.BackColor = Color.Lime;
                                //version number.
                                versionNumberLabel.Text = "Ver:" + DeviceModel.GetDeviceData("VersionNumber");
                            }
                            else
                            {
                                lbConnectStatus.Text = OfflineTips.ToString();
                                pictureBox1.BackColor = Color.Red;
                            }
                            break;
                        }
                    case Reg.BAUD:
                        {
                            // Only 1 to Items.Count is accepted; with the seven designer items, 1
                            // selects index 0 and 7 selects index 6, while 0 or 8 leaves the
                            // selection unchanged.
                            int iRegVal = sData - 1;

                            if (iRegVal >= 0 && iRegVal <= cmbBaud.Items.Count - 1)
                            {
                                cmbBaud.SelectedIndex = sData - 1;
                            }
                            break;
                        }
                    case Reg.Addr:
                        {
                            // Shown as hex with a prefix, for example 80 becomes "0x50", which
                            // btnChange_Click parses back to the same value.
                            tbAddr.Text = "0x" + sData.ToString("X2");
                            break;
                        }
                    case Reg.INSTALLDIREC:
                        {
                            // Values outside the item range, with the two designer items anything
                            // other than 0 or 1, leave the selection unchanged.
                            if (sData >= 0 && sData < cmbOrient.Items.Count)
                            {
                                cmbOrient.SelectedIndex = sData;
                            }
                            break;
                        }
                    case Reg.ZGYRO_AUTO_CAL:
                        {
                            if (sData == 0)
                            {
                                ckbGyroAutoCal.Checked = true;
                            }
                            else
                            {
                                ckbGyroAutoCal.Checked = false;
                            }
                            break;
                        }
                }
                switch (Addr)
                {
                    case 0x2f:
                        {
                            txtFilterValue.Text = sData.ToString();
                            // Moves a read in progress from 1 to 2. WriteReg treats both as busy,
                            // and ReadParameterTh resets the flag to 0.
                            if (bStatu == 1)
                            {
                                bStatu = 2;
                            }
                            break;
                        }
                    case 0x6f:
                        {
                            // Scaled by 1/1000 and shown with three decimals, so 1234 becomes
                            // "1.234" and -5 becomes "-0.005".
                            GyroParms[0] = ((Double)(sData) / 1000).ToString("f3");
                            break;
                        }
                    case 0x61:
                        {
                            GyroParms[1] = ((Double)(sData) / 1000).ToString("f3");
                            break;
                        }
                    case 0x6e:
                        {
                            GyroParms[2] = sData.ToString();
                            break;
                        }
                    case 0x63:
                        {
                            GyroParms[3] = sData.ToString();

                            // The button is shown only for values above 4; ReadParameterTh hides
                            // it at the start of every read.
                            btnGyroAutoCal.Visible = sData > 4;
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // Any exception from updating the controls is printed and swallowed, so one bad
                // update does not stop later ones.
                Console.WriteLine("err:" + e.Message);
            }
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the current time, shifted 440 ms ahead, as four words written to registers 48 to
        /// 51, then one save frame.
        /// </summary>
        private void btnCheckTime_Click(object sender, EventArgs e)
        {
            bool written = false;

            //Calibration results.
            List<string> times = new List<string>();

            DateTime date = DateTime.Now.AddMilliseconds(440);
            // Each word joins two values as two-digit hex pairs. Hour 14 and day 9 give "0E" +
            // "09", which becomes 0x0E09, and millisecond 999 becomes "03E7". Every word stays
            // below 0x7FFF, so Convert.ToInt16 does not overflow.
            times.Add(date.Month.ToString("X2") + (date.Year - 2000).ToString("X2"));
            times.Add(date.Hour.ToString("X2") + date.Day.ToString("X2"));
            times.Add(date.Second.ToString("X2") + date.Minute.ToString("X2"));
            times.Add(date.Millisecond.ToString("X4"));


            for (byte j = 0; j < times.Count; j++)
            {
                // The loop stops at the first write that does not return 0. The save frame below
                // is still sent, and success is shown only when every word was written.
                written = WriteReg((byte)(48 + j), Convert.ToInt16(times[j], 16), false, CalibrationTimeTips.ToString()) == 0;
                if (!written) break;
            }
            WriteReg(0x00, 0x00, false, SaveTips.ToString());

            if (written) 
                ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
            else
                ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
        }
    }
}
