/*
 * Connects a sensor's register map to this configuration panel, both reading registers into the
 * controls and writing them back. ReadParameterTh requests a fixed list of registers; replies come
 * back as DeviceModel key updates, which DeviceModel_OnKeyUpdate parses and hands to UpdateReg on
 * the UI thread. UpdateReg fills the controls, forwards every register to any open child form, and
 * collects the gyro parameters. Every write goes through WriteReg, which needs the device's "ADDR"
 * value and prefixes each write with a fixed register 0x69 frame. The shared bStatu flag is 1
 * while a read runs, which blocks writes so values shown by the read are not written back. Ready
 * must run before updates arrive, and OnCloseing detaches the handler again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.IxtaNex.Modular.SINDT02.Controls
{
    /// <summary>
    /// 下拉配置器
    /// </summary>
    public partial class SINDT02Configurator : WinformConfigurator
    {
        #region Elements
        /// <summary>
        /// 设备报警器
        /// </summary>
        Melvolin.Framework.Control.Modular.Alarm.Controls.Alarm formAlarm;
        /// <summary>
        /// 磁场校准
        /// </summary>
        Melvolin.Framework.MagCal.Forms.FrmCalibration? frmCalibration;
        /// <summary>
        /// 加速度计校准
        /// </summary>
        Melvolin.Framework.Control.Modular.AccCal.Controls.AccCal? formAcc;
        /// <summary>
        /// 状态
        /// </summary>
        byte bStatu = 0;
        /// <summary>
        /// 陀螺仪磁力计自动校准权限
        /// </summary>
        Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls.FrmGyroAutoCalPerms? frmGyroAutoCalPerms = null;
        #endregion


        #region Form design

        #region Language controller
        #region Fields
        #region Tips
        /// <summary>
        /// 版本号
        /// </summary>
        Lang VersionTips = new() { ZHCN = "版本号：", EN = "Version：" };

        /// <summary>
        /// 线下
        /// </summary>
        Lang OfflineTips = new() { ZHCN = "离线", EN = "offline" };

        /// <summary>
        /// 线上
        /// </summary>
        Lang OnlineTips = new() { ZHCN = "在线", EN = "online" };

        /// <summary>
        /// 保存
        /// </summary>
        Lang SaveTips = new() { ZHCN = "保存", EN = "save" };

        /// <summary>
        /// 设置成功
        /// </summary>
        Lang SetSuccessTips = new() { ZHCN = "设置成功！", EN = "Setting succeeded!" };

        /// <summary>
        /// 设置失败
        /// </summary>
        Lang SetFailedTips = new() { ZHCN = "设置失败！", EN = "Setting failed!" };

        /// <summary>
        /// 正在设置
        /// </summary>
        Lang SettingTips = new() { ZHCN = "正在设置......", EN = "Setting......" };

        #region Reset to default settings
        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        Lang RestoreSettingTips = new() { ZHCN = "恢复设置", EN = "Restore setting" };

        /// <summary>
        /// 恢复出厂设置成功
        /// </summary>
        Lang RestoreSetSuccessTips = new() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };

        /// <summary>
        /// 恢复出厂设置失败
        /// </summary>
        Lang RestoreSetFailedTips = new() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        #endregion

        #region  Set Sleep
        /// <summary>
        /// 设置休眠
        /// </summary>
        Lang SetSleepTips = new() { ZHCN = "设置睡眠", EN = "Set Sleep" };

        /// <summary>
        /// 设置休眠成功
        /// </summary>
        Lang SetSleepSuccessTips = new() { ZHCN = "设置睡眠成功！", EN = "Successfully set sleep!" };

        /// <summary>
        /// 设置休眠失败
        /// </summary>
        Lang SetSleepFailedTips = new() { ZHCN = "设置睡眠失败！", EN = "Failed set sleep!" };
        #endregion

        #region Set direction
        /// <summary>
        /// 设置安装方向
        /// </summary>
        Lang SetDirectionTips = new() { ZHCN = "设置安装方向", EN = "Setting the installation direction" };

        /// <summary>
        /// 设置安装方向成功
        /// </summary>
        Lang SetDirectionSuccessTips = new() { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };

        /// <summary>
        /// 设置安装方向失败
        /// </summary>
        Lang SetDirectionFailedTips = new() { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };
        #endregion

        #region Calibration height
        /// <summary>
        /// 校准高度
        /// </summary>
        Lang CalibrationHeightTips = new() { ZHCN = "校准高度", EN = "Calibration height" };

        /// <summary>
        /// 高度校准成功
        /// </summary>
        Lang CalibrationHeightSuccessTips = new() { ZHCN = "校准高度成功！", EN = "Height calibration succeeded!" };

        /// <summary>
        /// 高度校准失败
        /// </summary>
        Lang CalibrationHeightFailedTips = new() { ZHCN = "校准高度失败！", EN = "Height calibration failed!" };
        #endregion

        #region Set Z Angle Zero
        /// <summary>
        /// 设置Z轴角度置零
        /// </summary>
        Lang SetZaxisTips = new() { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };

        /// <summary>
        /// 设置Z轴角度置零成功
        /// </summary>
        Lang SetZaxisSuccessTips = new() { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };

        /// <summary>
        /// 设置Z轴角度置零失败
        /// </summary>
        Lang SetZaxisFailedTips = new() { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };
        #endregion

        #region Set angle reference
        /// <summary>
        /// 设置角度参考
        /// </summary>
        Lang SetAngleTips = new() { ZHCN = "设置角度参考", EN = "Set Angle Reference" };

        /// <summary>
        /// 设置角度参考成功
        /// </summary>
        Lang SetAngleSuccessTips = new() { ZHCN = "设置角度参考成功！", EN = "Angle reference set successfully" };

        /// <summary>
        /// 设置角度参考失败
        /// </summary>
        Lang SetAngleFailedTips = new() { ZHCN = "设置角度参考失败！", EN = "Failed to set angle reference" };
        #endregion

        #region Set communication rate
        /// <summary>
        /// 设置通讯速率
        /// </summary>
        Lang SetCommunicationTips = new() { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        #endregion

        #region Set device address
        /// <summary>
        /// 不可以为空
        /// </summary>
        Lang IsNotNullTips = new() { ZHCN = "不可为空！", EN = "Cannot be blank!" };

        /// <summary>
        /// 取值范围
        /// </summary>
        Lang ValueRangeTips = new() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };

        /// <summary>
        /// 设备地址
        /// </summary>
        Lang DeviceAddressTips = new() { ZHCN = "设备地址", EN = "Device address" };

        /// <summary>
        /// 更改设备地址成功
        /// </summary>
        Lang DeviceAddressSuccessTips = new() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };

        /// <summary>
        /// 更改设备地址失败
        /// </summary>
        Lang DeviceAddressFailedTips = new() { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };
        #endregion

        #region Calibration time
        /// <summary>
        /// 校准时间
        /// </summary>
        Lang CalibrationTimeTips = new() { ZHCN = "校准时间", EN = "Calibration time" };

        /// <summary>
        /// 校准时间成功
        /// </summary>
        Lang CalibrationTimeSuccessTips = new() { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!" };

        /// <summary>
        /// 校准时间失败
        /// </summary>
        Lang CalibrationTimeFailedTips = new() { ZHCN = "校准时间失败！", EN = "Calibration time Failed!" };


        #endregion
        #endregion
        #endregion

        /// <summary>
        /// 自动计算参数
        /// </summary>
        string[] GyroParms = new string[] { "", "", "", "" };
        #endregion
        #endregion

        #region Form design
        /// <summary>
        /// 开始时间
        /// </summary>
        DateTime startTime = DateTime.Now;
        /// <summary>
        /// 能否进行下一步
        /// </summary>
        bool bolGoTo = true;
        public SINDT02Configurator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化时执行
        /// </summary>
        public override void Ready()
        {
            // Removing before adding keeps exactly one subscription when Ready runs more than
            // once, so each key update reaches UpdateReg once.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            this.DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            //加载版本号
            versionNumberLabel.Text = VersionTips + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        /// <summary>
        /// Detaches the key handler so the device model stops calling into this control after it
        /// closes.
        /// </summary>
        public override void OnCloseing()
        {

            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// 读取参数
        /// </summary>
        public override void ReadParameterTh()
        {
            // While bStatu is 1, WriteReg refuses every write and the orientation and reset
            // handlers return at once, so selections made by UpdateReg during the read are not
            // sent back.
            bStatu = 1;
            // Marks the device offline and disables the whole control for the length of the read;
            // the online state returns only when a reply for register 0x02 reaches UpdateReg.
            Invoke(new Action<int>((int input) =>
            {
                //显示
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                Enabled = false;
            }), 1);

            // Each register here has a case in UpdateReg; a register added here without a case is
            // still read and forwarded to child forms, but none of this control's own fields
            // change.
            List<byte> regs = new List<byte>() { 0x02, 0x04, 0x1A, 0x23, 0x61, 0x6E, 0x6f };
            regs.Sort();

            //生成指令
            List<ushort> sendRegs = new List<ushort>();
            // Keeps a register only when it lies more than 3 above the last kept one: for this
            // list, 0x02, 0x1A, 0x23, 0x61 and 0x6E are kept, while 0x04 (within 3 of 0x02) and
            // 0x6F (within 3 of 0x6E) are skipped.
            for (int i = 0; i < regs.Count; i++)
            {
                if (i == 0)
                {
                    sendRegs.Add(regs[i]);
                }
                else if (sendRegs[sendRegs.Count - 1] + 3 >= regs[i])
                    continue;
                else
                {
                    sendRegs.Add(regs[i]);
                }
            }


            // Set for the duration of the read requests and cleared afterwards; WriteReg sets and
            // clears the same shared flag around its writes.
            DataProcessorContext.AutoReadPause = true;
            for (int i = 0; i < regs.Count; i++)
            {
                // The key is the register as two uppercase hex digits, the same form
                // DeviceModel_OnKeyUpdate parses back into a register number.
                DeviceModel.RemoveKey(regs[i].ToString("X2"));
                // "Read configuration" is 18 characters, so the status gets 18 + 6 % (i + 1) minus
                // 18 dots: for i = 0 to 6 that is 0, 0, 0, 2, 1, 0 and 6 dots.
                this.ReadReg(regs[i], ("Read configuration".PadRight(18 + 6 % (i + 1), '.')));
            }

            DataProcessorContext.AutoReadPause = false;

            Invoke(
                new Action<int>((int input) =>
                {
                    ChangeStatuWithTranslate("Read Configuration Completed");
                    Enabled = true;
                }), 1);
            //读取完成
            Thread.Sleep(500);
            // bStatu is cleared only after the 500 ms pause, so replies arriving in that window
            // still meet the write guards.
            bStatu = 0;
        }

        /// <summary>
        /// 更新指令
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(byte Addr, short sData)
        {
            // Child forms get every register, not only those this control shows, and each only
            // while it exists and is not disposed.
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

            // An out-of-range SelectedIndex throws; the exception is caught and written to the
            // console, and the remaining controls keep their values.
            try
            {
                switch (Addr)
                {
                    // Any value for register 0x02 counts as a reply, so this is what switches the
                    // indicator back to online after a read.
                    case 0x02:
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        System.Console.WriteLine("RSW");
                        break;
                    case 0x04:
                        // Mirrors cmbBaud_SelectedIndexChanged, which writes index + 1: a value of
                        // 3 selects index 2, and 0 or a negative value selects index 0.
                        cmbBaud.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        break;
                    case 0x1A:
                        // A value of 26 shows as "0x1A"; Convert.ToInt32 with base 16 accepts the
                        // "0x" prefix, so btnChange_Click can parse the displayed text back
                        // unchanged.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                    case 0x23:
                        // cmbOrient has two items, so only 0 and 1 are shown; other values leave
                        // the selection as it was.
                        if (sData >= 0 & sData < cmbOrient.Items.Count)
                        {
                            cmbOrient.SelectedIndex = sData;
                        }

                        break;
                }

                // GyroParms is the same array instance that btnGyroAutoCal_Click passes to
                // FrmGyroAutoCalPerms. Registers 0x6F and 0x61 go to slots 0 and 1 as thousandths
                // with three decimals (1500 becomes "1.500"), 0x6E goes to slot 2 as a plain
                // integer, and slot 3 stays empty.
                switch (Addr)
                {
                    case 0x61:
                        GyroParms[1] = (sData / 1000.0).ToString("f3");
                        break;
                    case 0x6E:
                        GyroParms[2] = sData.ToString();
                        break;
                    case 0x6F:
                        GyroParms[0] = (sData / 1000.0).ToString("f3");
                        break;

                }


            }
            catch (Exception e)
            {
                System.Console.WriteLine("err:" + e.Message);
            }
        }

        /// <summary>
        /// 键值更新事件
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Both parses must succeed: the value as a decimal short and the key as a hex byte. A
            // key such as "ADDR" fails the hex parse, and so does a value outside the short range,
            // so both are ignored.
            if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out short sData)
              && byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte reg))
                Invoke(new Action<int>((int input) =>
                {
                    UpdateReg(reg, sData);
                }), 1);
        }

        /// <summary>
        /// 根据语言改变状态栏显示
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Sets the text exactly as given on the UI thread through Invoke; no translation
            // happens here, so callers pass Lang values already turned into strings.
            Invoke(new Action<int>((int input) =>
            {
                statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// 写指令
        /// </summary>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // Refuses every write while a read is in progress.
            if (bStatu == 1) return false;
            byte address = 0;
            // Without a device address stored as a byte, nothing is sent and the method reports
            // failure.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out address))
            {
                DataProcessorContext.AutoReadPause = true;
                List<byte[]> lWrite = new List<byte[]>();
                // Every write is preceded by a write of 0xB588 to register 0x69, all sent in one
                // batch with no reply awaited in between.
                lWrite.Add(Modbus16Utils.GetWrite(address, 0x69, 0xB588));
                lWrite.Add(Modbus16Utils.GetWrite(address, reg, value));
                // With isSave, a write of 0 to register 0x00 follows the value write; callers
                // passing false send that same write themselves afterwards.
                if (isSave)
                    lWrite.Add(Modbus16Utils.GetWrite(address, 0x00, 0x0000));
                for (int i = 0; i < lWrite.Count; i++)
                {
                    DeviceModel.SendProtocolData(lWrite[i]);
                }
                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return false;
            }
            // True means the frames were handed to SendProtocolData, not that the device
            // acknowledged them, so the success messages of the callers reflect sends only.
            return true;
        }

        /// <summary>
        /// 读指令
        /// </summary>
        private int ReadReg(ushort reg, string strDescribe)
        {
            byte address = 0;

            // Returns 1 after sending the read request and 0 when there is no address or the send
            // throws; replies come back later through OnKeyUpdate, not through this return value.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out address))
            {
                try
                {
                    DeviceModel.SendProtocolData(
                        Modbus16Utils.GetRead(address, reg, 4)
                    );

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
        #endregion;

        #region event

        #region In the upper settings panel
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Refused while a read is running.
            if (bStatu != 0) return;
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Writes 1 to register 0x00 without the save step, then after 50 ms sets the host side
            // to address "80" and 9600 baud so later traffic matches, then sends the save write.
            if (WriteReg(0x00, 0x01, false, RestoreSettingTips.ToString()))
            {

                Thread.Sleep(50);
                DeviceModel.SetAddr("80");//蓝牙地址
                DeviceModel.SetSerialPortBaud(9600);//串口波特率
                WriteReg(0x00, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // The read runs on a background thread, so its replies arrive while writes are blocked.
                ReadParameter();
                base.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
        }
        private void btnSleep_Click(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // There is no bStatu check here, but WriteReg refuses while a read runs, so the
            // failure message is shown instead.
            if (WriteReg(0x22, 0x01, true, SetSleepTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
            }
        }
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns while UpdateReg is filling the box during a read, so a value just read is
            // not written straight back.
            if (bStatu != 0) return;
            ChangeStatuWithTranslate(SettingTips.ToString());
            // The selected index is written as the register value, the same mapping UpdateReg uses
            // for register 0x23.
            if (WriteReg(0x23, (Int16)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString()))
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
            // ShowDialog blocks until the calibration form closes, so keeping the button disabled
            // until then prevents a second dialog.
            btnAcceleration.Enabled = false;
            FrmAccCal? form = null;
            form = new FrmAccCal(new AccCalOption()
            {
                DeviceModel = DeviceModel,
                Protocol = ZalneTecProtocol.Modbus
            });

            form.ShowDialog();
            btnAcceleration.Enabled = true;
        }

        private void btnHeight_Click(object sender, EventArgs e)
        {
            // Height calibration, Z-axis zeroing and angle reference all write register 0x01 with
            // save, differing only in the value written: 0x03, 0x04 or 0x08.
            if (WriteReg(0x01, 0x03, true, CalibrationHeightTips.ToString()))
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
            if (WriteReg(0x01, 0x04, true, SetZaxisTips.ToString()))
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
            }
        }

        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            if (WriteReg(0x01, 0x08, true, SetAngleTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAngleSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAngleFailedTips.ToString());
            }
        }
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A blank text, as when no item is selected, sends nothing.
            if (cmbBaud.Text.Trim() != "")
            {
                // Index 0 writes 1, so the register value is always one more than the index;
                // UpdateReg reverses this.
                if (WriteReg(0x04, (Int16)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        // The device gets the new rate first; after 100 ms the host port switches
                        // to the displayed number, and only then is the save write sent at the new
                        // rate. A non-numeric text makes int.Parse throw and ends in the failure
                        // message.
                        Thread.Sleep(100);
                        DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                        WriteReg(0x00, 0, true, SaveTips.ToString());
                        ChangeStatuWithTranslate(SetSuccessTips.ToString());
                        base.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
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

        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == "")
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }

            // Range check in hex: "7F" passes and "80" is rejected. Text that is not valid hex
            // is rejected the same way.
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
            if (iAddr < 0 || iAddr > 0x7F)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte btmpAddr = 0x00;
            // The text has already passed the 0 to 0x7F check, so this parse fits in a byte.
            btmpAddr = Convert.ToByte(tbAddr.Text, 16);
            if (WriteReg(0x1A, btmpAddr, false, DeviceAddressTips.ToString()))
            {
                Thread.Sleep(100);
                // The address is passed as a decimal string, so 0x1A becomes "26".
                DeviceModel.SetAddr(btmpAddr.ToString());//蓝牙地址

                WriteReg(0x00, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                base.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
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

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {


            // Reuses an open permissions form rather than creating a second one.
            if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(GyroParms, new FrmGyroAutoCalPermsOption()
                {
                    DeviceModel = DeviceModel,
                    Protocol = ZalneTecProtocol.Modbus,
                });
            }
            frmGyroAutoCalPerms.Show();

            // Refreshes the registers; since UpdateReg forwards every reply to this form while it
            // is open, the form receives the new values as they arrive.
            ReadParameter();
        }


        #endregion

        private void UserNormal_Load(object sender, EventArgs e)
        {

        }

        private void readMenuItem_Click(object sender, EventArgs e)
        {
            this.ReadParameter();
        }


        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            bool succeeded = false;
            List<string> calTimes = new List<string>();
            // The time sent is 440 ms ahead of the moment of the click.
            DateTime dt = DateTime.Now.AddMilliseconds(440);
            // Each value is two hex digit pairs read back as one 16-bit number: month in the high
            // byte and year minus 2000 in the low byte, then hour and day, then second and minute.
            // Month, hour and second stay below 0x80, so Convert.ToInt16 never turns them
            // negative.
            calTimes.Add(dt.Month.ToString("X2") + (dt.Year - 2000).ToString("X2"));
            calTimes.Add(dt.Hour.ToString("X2") + dt.Day.ToString("X2"));
            calTimes.Add(dt.Second.ToString("X2") + dt.Minute.ToString("X2"));
            // The millisecond takes all four hex digits, 999 becoming "03E7".
            calTimes.Add(dt.Millisecond.ToString("X4"));

            for (int i = 0; i < calTimes.Count; i++)
            {
                // Writes registers 0x30 to 0x33 in order, each with save, and stops at the first
                // write that WriteReg refuses.
                succeeded = WriteReg((byte)(0x30 + i), Convert.ToInt16(calTimes[i], 16), true, CalibrationTimeTips.ToString());
                if (succeeded == false)
                    break;
            }
            // This save write is sent whether or not the loop finished.
            WriteReg(0x00, 0, false, SaveTips.ToString());

            // The result comes from the last write attempted, so one refused write reports failure
            // for the whole set.
            if (succeeded)
            {
                ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
            }
        }
    }
}
