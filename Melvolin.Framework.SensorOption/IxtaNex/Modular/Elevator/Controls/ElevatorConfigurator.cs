/*
 * A WinForms configuration panel for a sensor device reached through base.DeviceModel: button,
 * check box and combo-box events become register-write frames, and register read-backs fill the
 * controls again. Every write goes through WriteReg, which refuses while bStatu marks a read in
 * progress and otherwise sends a fixed frame, the data frame and, if asked, a save frame, all
 * starting 0xFF 0xAA. ReadParameterTh sends read requests for a fixed register list. The replies
 * arrive as OnKeyUpdate events, which Ready subscribes and OnCloseing removes.
 * DeviceModel_OnKeyUpdate parses them and UpdateReg applies them on the UI thread. Status text
 * goes through ChangeStatuWithTranslate, using the bilingual Lang fields for messages.
 */
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;

using Melvolin.Framework.Control.Modular.FunctionHint.Controls;

namespace Melvolin.IxtaNex.Modular.Elevator.Controls
{
    /// <summary>
    /// 电梯芯片配置界面
    /// </summary>
    public partial class ElevatorConfigurator : WinformConfigurator
    {
        /// <summary>
        /// 0-空闲1-读取2-写入
        /// </summary>
        private byte bStatu = 0;
        /// <summary>
        /// 睡眠状态
        /// </summary>
        private bool bolSleep = false;

        /// <summary>
        /// 窗体_陀螺仪校准授权窗体
        /// </summary>
        private FrmGyroAutoCalPerms frmGyroAutoCalPerms;

        /// <summary>
        /// 陀螺仪校准参数
        /// </summary>
        string[] GyroParms = new string[] { "", "", "", "", };

        #region 翻译文本

        // 版本号：           Version：
        private Lang VersionTips = new Lang { ZHCN = "版本号：", EN = "Version：" };
        // 离线       offline
        private Lang OfflineTips = new Lang { ZHCN = "离线", EN = "offline" };
        // 在线       online
        private Lang OnlineTips = new Lang { ZHCN = "在线", EN = "online" };
        // 恢复设置       Restore setting
        private Lang RestoreSettingTips = new Lang { ZHCN = "恢复设置", EN = "Restore setting" };
        // 恢复设置成功！    Restore settings successfully!
        private Lang RestoreSetSuccessTips = new Lang { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        // 恢复设置失败！    Restore settings failed!
        private Lang RestoreSetFailedTips = new Lang { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        // 设置睡眠       Set Sleep
        private Lang SetSleepTips = new Lang { ZHCN = "设置睡眠", EN = "Set Sleep" };
        // 设置睡眠成功！    Successfully set sleep!
        private Lang SetSleepSuccessTips = new Lang { ZHCN = "设置睡眠成功！", EN = "Successfully set sleep!" };
        // 设置睡眠失败！    Failed set sleep!
        private Lang SetSleepFailedTips = new Lang { ZHCN = "设置睡眠失败！", EN = "Failed set sleep!" };
        // 保存       save
        private Lang SaveTips = new Lang { ZHCN = "保存", EN = "save" };
        // 设置安装方向       Setting the installation direction
        private Lang SetDirectionTips = new Lang { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        // 设置安装方向成功！    Setting installation direction succeeded!
        private Lang SetDirectionSuccessTips = new Lang { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        // 设置安装方向失败！    Setting installation direction failed!
        private Lang SetDirectionFailedTips = new Lang { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };
        // 速度滤波值      Velocity filtering value
        private Lang VelocityFilteringTips = new Lang { ZHCN = "速度滤波值", EN = "Velocity filtering value" };
        // 设置成功！           Setting succeeded!
        private Lang SetSuccessTips = new Lang { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        // 设置失败！           Setting failed!
        private Lang SetFailedTips = new Lang { ZHCN = "设置失败！", EN = "Setting failed!" };
        // 校准高度      Calibration height
        private Lang CalibrationHeightTips = new Lang { ZHCN = "校准高度", EN = "Calibration height" };
        // 校准高度成功！    Height calibration succeeded!
        private Lang CalibrationHeightSuccessTips = new Lang { ZHCN = "校准高度成功！", EN = "Height calibration succeeded!" };
        // 校准高度失败！    Height calibration failed!
        private Lang CalibrationHeightFailedTips = new Lang { ZHCN = "校准高度失败！", EN = "Height calibration failed!" };
        // 设置Z轴角度置零      Set Z-axis angle to zero
        private Lang SetZaxisTips = new Lang { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        // 设置Z轴角度置零成功！    Successfully set Z-axis angle to zero
        private Lang SetZaxisSuccessTips = new Lang { ZHCN = "设置Z轴角度置零成功！", EN = "Successfully set Z-axis angle to zero" };
        // 设置Z轴角度置零失败！    Failed to set Z-axis angle to zero
        private Lang SetZaxisFailedTips = new Lang { ZHCN = "设置Z轴角度置零失败！", EN = "Failed to set Z-axis angle to zero" };
        // 请勾选欧拉角！     Please check the Euler angle!
        private Lang EulerAngleTips = new Lang { ZHCN = "请勾选欧拉角！", EN = "Please check the Euler angle!" };
        // 陀螺仪自动校准                Automatic calibration of gyroscope
        private Lang AutomaticCalibrationTips = new Lang { ZHCN = "陀螺仪自动校准", EN = "Automatic calibration of gyroscope" };
        // 设置陀螺仪自动校准成功！        Automatic calibration of gyroscope
        private Lang SetAutomaticSuccessTips = new Lang { ZHCN = "设置陀螺仪自动校准成功！", EN = "Automatic calibration of gyroscope" };
        // 设置陀螺仪自动校准失败！        Setting automatic calibration of gyroscope failed!
        private Lang SetAutomaticFailedTips = new Lang { ZHCN = "设置陀螺仪自动校准失败！", EN = "Setting automatic calibration of gyroscope failed!" };
        // 取消陀螺仪自动校准        Cancel automatic calibration of gyroscope
        private Lang CancelAutomaticTips = new Lang { ZHCN = "取消陀螺仪自动校准", EN = "Cancel automatic calibration of gyroscope" };
        // 取消陀螺仪自动校准成功！     Cancel automatic calibration of gyroscope
        private Lang CancelAutomaticSuccessTips = new Lang { ZHCN = "取消陀螺仪自动校准成功！", EN = "Cancel automatic calibration of gyroscope" };
        // 取消陀螺仪自动校准失败！     Cancel automatic calibration of gyroscope
        private Lang CancelAutomaticFailedTips = new Lang { ZHCN = "取消陀螺仪自动校准失败！", EN = "Cancel automatic calibration of gyroscope" };
        // 输出内容不可为空！    The output content cannot be empty!
        private Lang ContentIsNullTips = new Lang { ZHCN = "输出内容不可为空！", EN = "The output content cannot be empty!" };
        // 内容    Content
        private Lang ContentTips = new Lang { ZHCN = "内容", EN = "Content" };
        // 通讯速率   Communication rate
        private Lang CommunicationRateTips = new Lang { ZHCN = "通讯速率", EN = "Communication rate" };
        // 回传速率   Retrieval rate
        private Lang RetrievalRateTips = new Lang { ZHCN = "回传速率", EN = "Retrieval rate" };
        // 不可为空！  Cannot be blank!
        private Lang IsNotNullTips = new Lang { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        // 取值范围：0~7F  Value range: 0~7F
        private Lang ValueRangeTips = new Lang { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        // 设备地址  Device address
        private Lang DeviceAddressTips = new Lang { ZHCN = "设备地址", EN = "Device address" };
        // 校准时间  Calibration time
        private Lang CalibrationTimeTips = new Lang { ZHCN = "校准时间", EN = "Calibration time" };
        // 校准时间成功！  Calibration time succeeded!
        private Lang CalibrationTimeSuccessTips = new Lang { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!" };
        // 校准时间失败！   Calibration time Failed!
        private Lang CalibrationTimeFailedTips = new Lang { ZHCN = "校准时间失败！", EN = "Calibration time Failed!" };
        #endregion 翻译文本

        /// <summary>
        /// Builds the controls and hooks their event handlers; the constructor itself does not
        /// touch DeviceModel.
        /// </summary>
        public ElevatorConfigurator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 写寄存器
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        /// <returns></returns>
        private int WriteReg(byte Addr, short sData, bool isSave, string strDescribe)
        {
            // Returns 8 without sending anything while bStatu is non-zero, that is, from the start
            // of ReadParameterTh until its end; every caller treats 8 as busy and returns after
            // re-enabling its control.
            if (bStatu != 0) { return 8; }

            // iStatu is not changed below, so a call that gets past the busy check returns 0.
            int iStatu = 0;

            List<byte[]> listCommand = new List<byte[]>();
            // This fixed five-byte frame goes out ahead of every register write.
            listCommand.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
            // The data word is sent low byte first: Addr 0x03 with sData 0x000B gives FF AA 03 0B
            // 00, and a negative short goes out as its two's-complement bytes.
            listCommand.Add(new byte[] { 0xFF, 0xAA, Addr, (byte)sData, (byte)(sData >> 8) });
            if (isSave)
            {
                // With isSave, a third frame writes zero to register 0x00. This is the same frame
                // that btnCheckTime, btnChange and cmbBaud send as a separate save step.
                listCommand.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
            }
            for (int i = 0; i < listCommand.Count; i++)
            {
                base.DeviceModel.SendProtocolData(listCommand[i], -1);
            }
            // The status shows only the description after the frames are handed to DeviceModel; no
            // reply is awaited here.
            ChangeStatuWithTranslate(strDescribe);

            return iStatu;
        }

        /// <summary>
        /// 读寄存器
        /// </summary>
        /// <param name="Addr"></param>
        private int ReadReg(byte Addr, string strDescribe)
        {
            // A read request is a write to register 0x27 carrying the wanted address as its data
            // word. The high byte is always zero because Addr is a byte.
            byte[] datVar = { 0xFF, 0xAA, 0x27, Addr, (byte)(Addr >> 8) };
            base.DeviceModel.SendProtocolData(datVar, -1);

            ChangeStatuWithTranslate(strDescribe);

            // Always 0; the value itself comes back later through OnKeyUpdate and UpdateReg.
            return 0;
        }

        /// <summary>
        /// 改变操作状态
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke runs the label update on the UI thread and waits for it, so this also works
            // when called from a non-UI thread; the lambda ignores its int argument.
            this.Invoke(new Action<int>((input) =>
            {
                this.statusLabel.Text = msg;
            }), 1);
        }

        public override void Ready()
        {
            // 在这里的实现你的配置界面运行之后的动作
            #region 设备更新事件
            base.DeviceModel.OnKeyUpdate -= new DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
            // Removing the handler first keeps a repeated Ready from subscribing it twice;
            // removing a handler that is not attached does nothing.
            base.DeviceModel.OnKeyUpdate += new DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
            #endregion

            // The version text is read once here from the device data; nothing else in this class
            // refreshes it.
            versionNumberLabel.Text = VersionTips.ToString() + base.DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        /// <summary>
        /// Detaching the handler stops UpdateReg from being invoked on a control that is closing.
        /// </summary>
        public override void OnCloseing()
        {
            // 这里实现窗体关闭的动作
            #region 设备更新事件
            base.DeviceModel.OnKeyUpdate -= new DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
            #endregion
        }

        #region 设备模块
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Both parts must parse: the key as a hex register, so "2F" gives 0x2F, and the value
            // as a decimal short in invariant culture. A key like "1A3" or a value above 32767
            // fails, and the update is dropped silently.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out short data)
                && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out byte reg))
            {
                // UpdateReg sets control properties, so it is marshalled through Invoke.
                this.Invoke(new Action<int>((input) =>
                {
                    UpdateReg(reg, data);
                }), 1);
            }
        }

        #region 配置读取
        /// <summary>
        /// 配置读取
        /// </summary>
        public override void ReadParameterTh()
        {
            // A value of 1 makes WriteReg refuse for the whole read. This includes writes raised
            // when UpdateReg changes combo-box selections.
            bStatu = 1;
            this.Invoke(new Action<int>((input) =>
            {
                // The gyro button stays hidden until register 0x63 reports a value above 4. The
                // indicator is reset to offline and red; only the RSW case in UpdateReg sets it
                // back online.
                btnGyroAutoCal.Visible = false;
                ChangeStatuWithTranslate("Read configuration......");
                this.lbConnectStatus.Text = OfflineTips.ToString();
                this.pictureBox1.BackColor = Color.Red;
                // Disabling the whole control blocks user input until the completion block below.
                this.Enabled = false;
            }), 1);


            #region 读取寄存器
            // After Sort, the requests go out in ascending order: 0x01, 0x1A, 0x23, 0x2F, 0x63.
            List<byte> listReg = new List<byte>() { 0x01, 0x1A, 0x23, 0x63, 0x2F };
            listReg.Sort();

            for (int i = 0; i < listReg.Count; i++)
            {
                // The key string uses the same two-digit uppercase hex form that
                // DeviceModel_OnKeyUpdate parses, so 0x1A becomes "1A".
                this.DeviceModel.RemoveKey(listReg[i].ToString("X2"));
                // The % operator binds before +, so the width is 18, 18, 18, 20 and 19 for i = 0
                // to 4. The 18-character "Read configuration" therefore gets 0, 0, 0, 2 and 1
                // trailing dots.
                ReadReg(listReg[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }
            #endregion

            // This runs right after the requests are sent, not after their replies arrive.
            this.Invoke(new System.Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;

            }), 1);
            // bStatu stays non-zero for these 500 ms, so replies landing in this window that move
            // the combo boxes cannot trigger writes.
            Thread.Sleep(500);
            
            // Clearing bolSleep makes the next sleep click send the sleep command again instead of
            // the save frame.
            bolSleep = false;
            bStatu = 0;
        }
        #endregion

        /// <summary>
        /// Returns the control's current pixel height.
        /// </summary>
        public int get_UserControlHeghit()
        {
            return this.Height;
        }
        #endregion

        #region 系统模块
        /// <summary>
        /// 恢复默认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Both the control and the button are disabled during the restore; both exits below
            // re-enable them.
            this.Enabled = false;
            btnDefault.Enabled = false;

            ChangeStatuWithTranslate("...");

            // Writes 0x0001 to register 0x00, followed by the save frame.
            int Statu = WriteReg(0x00, 0x0001, true, RestoreSettingTips.ToString());
            if (Statu == 8)
            {
                this.Enabled = true;
                btnDefault.Enabled = true;
                return;
            }
            if (Statu == 0)
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                // The address becomes the string "80", the decimal text of 0x50. This is the same
                // decimal form btnChange passes to SetAddr.
                this.DeviceModel.SetAddr(0x50.ToString());
                ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
            btnDefault.Enabled = true;
            this.Enabled = true;
        }
        /// <summary>
        /// 睡眠设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSleep_Click(object sender, EventArgs e)
        {
            btnSleep.Enabled = false;

            // While bolSleep is true, a click sends 0x0000 to register 0x00 without a save frame
            // and leaves bolSleep set. ReadParameterTh is what clears it here.
            if (bolSleep)
            {
                WriteReg(0x00, 0x0000, false, SaveTips.ToString());
                btnSleep.Enabled = true;
                return;
            }

            // The sleep request is 0x0001 to register 0x22, with no save frame.
            int Statu = WriteReg(0x22, 0x0001, false, SetSleepTips.ToString());
            btnSleep.Enabled = true;
            // A busy return leaves bolSleep false, so the next click tries the sleep write again.
            if (Statu == 8)
            {
                return;
            }

            if (Statu == 0)
            {
                ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
            }

            // Set after any non-busy write, so the following click takes the branch above.
            bolSleep = true;
        }
        /// <summary>
        ///  安装方向设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbOrient.Enabled = false;
            // The selected index is written as-is to register 0x23 and saved, so index 1 sends FF
            // AA 23 01 00. Selection changes made by UpdateReg also raise this handler.
            int Statu = WriteReg(0x23, (short)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString());
            cmbOrient.Enabled = true;
            if (Statu == 8)
            {
                return;
            }

            if (Statu == 0)
            {
                ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置速度滤波等级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilterSet_Click(object sender, EventArgs e)
        {
            // Blank text does nothing and leaves the status unchanged.
            if (this.txtFilterValue.Text.Trim() != string.Empty)
            {
                this.btnFilterSet.Enabled = false;
                // Non-numeric or out-of-range text is not sent; the button is re-enabled and
                // nothing is written.
                if (!short.TryParse(this.txtFilterValue.Text, out short filterValue))
                {
                    this.btnFilterSet.Enabled = true;
                    return;
                }
                // A saved write to 0x2F, the register whose read-back in UpdateReg refills this
                // text box.
                int Statu = WriteReg(0x2F, filterValue, true, VelocityFilteringTips.ToString());
                this.btnFilterSet.Enabled = true;
                if (Statu == 8)
                {
                    return;
                }

                if (Statu == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }
        #endregion

        #region 校准模块
        #region 加速度校准
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            btnAcceleration.Enabled = false;
            // Opens a modal dialog on the same DeviceModel; the button stays disabled until the
            // dialog closes.
            FrmAccCal frmAccCal = new FrmAccCal(new AccCalOption()
            {
                DeviceModel = DeviceModel,
                Protocol = ZalneTecProtocol.Normal
            });
            frmAccCal.ShowDialog();
            btnAcceleration.Enabled = true;
        }
        #endregion
        #region 校准高度
        private void btnHeight_Click(object sender, EventArgs e)
        {
            btnHeight.Enabled = false;
            // Sends 0x03 to register 0x01 and saves.
            int Statu = WriteReg(0x01, 0x03, true, CalibrationHeightTips.ToString());
            btnHeight.Enabled = true;
            if (Statu == 8)
            {
                return;
            }

            if (Statu == 0)
            {
                ChangeStatuWithTranslate(CalibrationHeightSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationHeightFailedTips.ToString());
            }
        }

        #endregion 校准高度
        #region Z轴角度归零
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            // Zeroing needs checkBox4, which is bit 3 of the output content word, to be checked.
            // Otherwise a message box is shown and nothing is sent.
            if (checkBox4.Checked == false)
            {
                HandyControl.Controls.MessageBox.Show(new HandyControl.Data.MessageBoxInfo()
                {
                    Message = EulerAngleTips.ToString(),
                    Button = System.Windows.MessageBoxButton.OK,
                    IconBrushKey = "AccentBrush",
                    IconKey = "AskGeometry"
                });
                return;
            }
            btnZero_Z_Angle.Enabled = false;
            // Sends 0x04 to register 0x01, the same register btnHeight writes 0x03 to.
            int Statu = WriteReg(0x01, 0x04, true, SetZaxisTips.ToString());
            btnZero_Z_Angle.Enabled = true;
            if (Statu == 8)
            {
                return;
            }

            if (Statu == 0)
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
            }
        }
        #endregion Z轴角度归零
        #region 陀螺仪自动校准
        private void ckbGyroAutoCal_Click(object sender, EventArgs e)
        {
            // A CheckBox toggles before raising Click, so Checked already holds the new state
            // here.
            this.ckbGyroAutoCal.Enabled = false;
            // 选中
            if (this.ckbGyroAutoCal.Checked == true)
            {
                // Checked maps to 0 and unchecked to 1. This matches the read-back in UpdateReg,
                // which checks the box when the value is 0.
                int iStatu = this.WriteReg(0x63, 0x0000, true, AutomaticCalibrationTips.ToString());
                this.ckbGyroAutoCal.Enabled = true;
                if (iStatu == 8)
                {
                    return;
                }

                if (iStatu == 0)
                {
                    ChangeStatuWithTranslate(SetAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(SetAutomaticFailedTips.ToString());
                }
            }
            // 取消选中
            else
            {
                int iStatu2 = this.WriteReg(0x63, 0x0001, true, CancelAutomaticTips.ToString());
                this.ckbGyroAutoCal.Enabled = true;
                if (iStatu2 == 8)
                {
                    return;
                }

                if (iStatu2 == 0)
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
        #endregion

        #region 校准模块
        #region 陀螺仪自动校准
        /// <summary>
        /// 陀螺仪自动校准授权
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            // One form is reused across clicks; a new one is built only when none exists or the
            // previous one has been disposed.
            if (this.frmGyroAutoCalPerms == null || this.frmGyroAutoCalPerms.IsDisposed)
            {
                // Receives GyroParms, the four strings UpdateReg fills from registers 0x6F, 0x61,
                // 0x6E and 0x63.
                this.frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(this.GyroParms, new FrmGyroAutoCalPermsOption()
                {
                    DeviceModel = base.DeviceModel,
                    Protocol = ZalneTecProtocol.Normal
                });
            }
            // Show is modeless, so this panel stays usable while the form is open.
            this.frmGyroAutoCalPerms.Show();
            // Setting TopMost and clearing it after 50 ms brings the form to the front without
            // leaving it always on top. The sleep blocks the UI thread for that time.
            this.frmGyroAutoCalPerms.TopMost = true;
            Thread.Sleep(50);
            this.frmGyroAutoCalPerms.TopMost = false;
        }
        #endregion
        #endregion

        #region 内容模块
        #region 获取输出内容数值
        /// <summary>
        /// 获取输出内容数值
        /// </summary>
        private short GetOutput()
        {
            // Bit layout: checkBox1 to checkBox9 set bits 0 to 8, checkBox11 sets bit 9,
            // checkBox12 bit 10 and checkBox13 bit 11. For example, checkBox1 plus checkBox4 gives
            // 0x0009.
            short ShortTmp = 0;

            if (checkBox1.Checked == true)
                ShortTmp |= (short)(1 << 0);
            if (checkBox2.Checked == true)
                ShortTmp |= (short)(1 << 1);
            if (checkBox3.Checked == true)
                ShortTmp |= (short)(1 << 2);
            if (checkBox4.Checked == true)
                ShortTmp |= (short)(1 << 3);
            if (checkBox5.Checked == true)
                ShortTmp |= (short)(1 << 4);
            if (checkBox6.Checked == true)
                ShortTmp |= (short)(1 << 5);
            if (checkBox7.Checked == true)
                ShortTmp |= (short)(1 << 6);
            if (checkBox8.Checked == true)
                ShortTmp |= (short)(1 << 7);
            if (checkBox9.Checked == true)
                ShortTmp |= (short)(1 << 8);
            if (checkBox11.Checked == true)
                ShortTmp |= (short)(1 << 9);
            if (checkBox12.Checked == true)
                ShortTmp |= (short)(1 << 10);
            if (checkBox13.Checked == true)
                ShortTmp |= (short)(1 << 11);

            // Bits 12 to 15 are always zero.
            return ShortTmp;
        }
        #endregion

        #region 显示内容数值到CheckBox
        private void UpdateRSW(short sTemp)
        {
            // Exactly the inverse of GetOutput. Setting Checked from code raises CheckedChanged
            // but not Click, so these assignments send no write.
            checkBox1.Checked = (sTemp & (1 << 0)) == (1 << 0);
            checkBox2.Checked = (sTemp & (1 << 1)) == (1 << 1);
            checkBox3.Checked = (sTemp & (1 << 2)) == (1 << 2);
            checkBox4.Checked = (sTemp & (1 << 3)) == (1 << 3);
            checkBox5.Checked = (sTemp & (1 << 4)) == (1 << 4);
            checkBox6.Checked = (sTemp & (1 << 5)) == (1 << 5);
            checkBox7.Checked = (sTemp & (1 << 6)) == (1 << 6);
            checkBox8.Checked = (sTemp & (1 << 7)) == (1 << 7);
            checkBox9.Checked = (sTemp & (1 << 8)) == (1 << 8);
            checkBox11.Checked = (sTemp & (1 << 9)) == (1 << 9);
            checkBox12.Checked = (sTemp & (1 << 10)) == (1 << 10);
            checkBox13.Checked = (sTemp & (1 << 11)) == (1 << 11);
        }
        #endregion

        #region 输出内容修改
        private void checkBox1_Click(object sender, EventArgs e)
        {
            // The group and the clicked box are disabled during the write; the sender has already
            // toggled by the time Click runs.
            gb4.Enabled = false;
            ((CheckBox)sender).Enabled = false;
            try
            {
                short ShortTmp = GetOutput();
                // A word of zero is refused: after the message box, the sender is re-checked, so
                // at least one bit is always set.
                if (ShortTmp == 0)
                {
                    HandyControl.Controls.MessageBox.Show(new HandyControl.Data.MessageBoxInfo()
                    {
                        Message = ContentIsNullTips.ToString(),
                        Button = System.Windows.MessageBoxButton.OK,
                        IconBrushKey = "AccentBrush",
                        IconKey = "AskGeometry"
                    });
                    ((CheckBox)sender).Checked = true;
                    ShortTmp = GetOutput();
                }
                // Bit 11 (checkBox13) forces bit 8 (checkBox9): 0x0800 becomes 0x0900, and
                // UpdateRSW ticks checkBox9 to match.
                if ((ShortTmp & (1 << 11)) == (1 << 11))
                {
                    ShortTmp |= (1 << 8);
                    UpdateRSW(ShortTmp);
                }
                // A saved write of the whole content word to register 0x02.
                int Statu = WriteReg(0x02, ShortTmp, true, ContentTips.ToString());
                ((CheckBox)sender).Enabled = true;
                if (Statu == 8)
                {
                    // On the busy path the group is re-enabled here because the common re-enable
                    // below is skipped.
                    gb4.Enabled = true;
                    return;
                }

                if (Statu == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
            }
            catch (Exception)
            {
            }
            ((CheckBox)sender).Enabled = true;
            // Exceptions in the try block are swallowed, so controls are still re-enabled on any
            // failure.
            gb4.Enabled = true;
        }
        #endregion
        #endregion

        #region 通讯模块

        #region 通讯速率
        /// <summary>
        /// 通讯速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Empty combo text does nothing.
            if (cmbBaud.Text.Trim() != String.Empty)
            {
                cmbBaud.Enabled = false;
                // Sends the index plus one, so index 0 sends 1; the BAUD case in UpdateReg
                // subtracts 1 to map it back.
                int Statu = WriteReg(0x04, (short)(cmbBaud.SelectedIndex + 1), true, CommunicationRateTips.ToString());
                cmbBaud.Enabled = true;
                if (Statu == 8)
                {
                    return;
                }

                if (Statu == 0)
                {
                    // After 100 ms, the local serial port switches to the baud in the combo's
                    // text. The save frame is then sent at the new speed.
                    Thread.Sleep(100);
                    DeviceModel.SetSerialPortBaud(Convert.ToInt32(cmbBaud.Text));
                    WriteReg(0x00, (short)0x0000, true, SaveTips.ToString());
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    // The device name is broadcast again after the port change.
                    base.SendAutomaticNamingDeviceBroadcast(base.DeviceModel.DeviceName);
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }
        #endregion

        #region 回传速率
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbRate.Enabled = false;
            // Adds one, plus one more from index 9: indexes 0 to 8 send 1 to 9, index 9 sends 11
            // and index 10 sends 12, so 10 is never sent.
            int index = cmbRate.SelectedIndex + 1;
            if (cmbRate.SelectedIndex >= 9)
            {
                index += 1;
            }
            // Logs the value in two-digit hex, for example 0b for index 9.
            Console.WriteLine("回传=" + index.ToString("x2"));
            int Statu = WriteReg(0x03, (short)(index), true, RetrievalRateTips.ToString());
            cmbRate.Enabled = true;
            if (Statu == 8)
            {
                return;
            }

            if (Statu == 0)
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
            // Only exactly empty text is rejected here; other text goes on to the hex parse.
            if (this.tbAddr.Text == String.Empty)
            {
                HandyControl.Controls.MessageBox.Show(new HandyControl.Data.MessageBoxInfo()
                {
                    Message = IsNotNullTips.ToString(),
                    Button = System.Windows.MessageBoxButton.OK,
                    IconBrushKey = "AccentBrush",
                    IconKey = "AskGeometry"
                });
                return;
            }
            // The text is parsed as hex, so "7F" and "0x7F" are both accepted; non-hex text gets
            // the range message.
            int addrValue;
            try { addrValue = Convert.ToInt32(tbAddr.Text, 16); }
            catch (Exception) { addrValue = int.MaxValue; }
            // Parse failures become int.MaxValue and so get the range message; 0x00 to 0x7F pass.
            if (addrValue > 0x7F)
            {
                HandyControl.Controls.MessageBox.Show(new HandyControl.Data.MessageBoxInfo()
                {
                    Message = ValueRangeTips.ToString(),
                    Button = System.Windows.MessageBoxButton.OK,
                    IconBrushKey = "AccentBrush",
                    IconKey = "AskGeometry"
                });
                return;
            }

            byte addr = 0x00;
            btnChange.Enabled = false;


            // Parsed again as a byte in base 16, so the value matches the range-checked one.
            addr = Convert.ToByte(tbAddr.Text, 16);

            // Written to 0x1A without a save frame; the save is sent separately below.
            int Statu = WriteReg(0x1A, addr, false, DeviceAddressTips.ToString());
            if (Statu == 8)
            {
                btnChange.Enabled = true;
                return;
            }


            if (Statu == 0)
            {
                // After 100 ms, DeviceModel switches to the new address as decimal text, so 0x50
                // gives "80", before the save frame goes out.
                Thread.Sleep(100);
                this.DeviceModel.SetAddr(addr.ToString());
                WriteReg(0x00, (short)0x0000, false, SaveTips.ToString());
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
                base.SendAutomaticNamingDeviceBroadcast(base.DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }

            this.btnChange.Enabled = true;
        }
        #endregion
        #endregion

        #region 设备模块
        public void UpdateReg(byte Addr, short sData)
        {

            try
            {
                // The first switch maps through the Reg enum and the second through raw addresses;
                // both run for every update.
                switch ((Reg)Addr)
                {
                    // RSW is the only case that marks the device online and turns the indicator
                    // lime.
                    case Reg.RSW:
                        UpdateRSW(sData);
                        this.lbConnectStatus.Text = OnlineTips.ToString();
                        this.pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;

                    case Reg.RRATE:
                        // Reverses the cmbRate mapping: values 1 to 10 select index sData minus 1,
                        // and 11 and up select sData minus 2, clamped to the last item. So both 10
                        // and 11 select index 9, 12 selects 10, and zero or negative selects 0.
                        if (sData >= 11)
                        {
                            this.cmbRate.SelectedIndex = (sData - 2) >= cmbRate.Items.Count ? cmbRate.Items.Count - 1 : (sData - 2);
                        }
                        else
                        {
                            this.cmbRate.SelectedIndex = (sData) <= 0 ? 0 : sData - 1;
                        }
                        Console.WriteLine("RRATE");
                        break;
                    case Reg.BAUD:
                        // Only values 1 to the item count are applied; any other value leaves the
                        // selection unchanged.
                        if (sData - 1 <= (this.cmbBaud.Items.Count - 1) && sData - 1 >= 0)
                            this.cmbBaud.SelectedIndex = sData - 1;
                        break;
                    case Reg.ADDR:
                        // Shown as hex with a 0x prefix, which btnChange's base-16 parse accepts.
                        this.tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                    case Reg.AXIS6:
                        if (sData >= 0 && sData < this.cmbOrient.Items.Count)
                        {
                            this.cmbOrient.SelectedIndex = sData;
                        }
                        break;
                    case Reg.GyroAutoCalibration:
                        // 0 checks the box and any other value unchecks it; setting Checked raises
                        // no Click, so no write follows.
                        this.ckbGyroAutoCal.Checked = sData == 0;
                        break;
                }

                switch (Addr)
                {
                    case 0x2F:
                        this.txtFilterValue.Text = sData.ToString();
                        // The 0x2F reply moves bStatu from 1 to 2. WriteReg still refuses because
                        // the value is non-zero, and ReadParameterTh later resets it to 0.
                        if (bStatu == 0x01)
                        {
                            bStatu = 0x02;
                        }
                        break;

                    case 0x6F:
                        // Divided by 1000 and shown with three decimals in the current culture, so
                        // 1500 gives 1.500.
                        GyroParms[0] = (sData / 1000.0).ToString("f3");
                        break;
                    case 0x61:
                        GyroParms[1] = (sData / 1000.0).ToString("f3");
                        break;
                    case 0x6E:
                        // Stored as the raw decimal value.
                        GyroParms[2] = sData.ToString();
                        break;
                    case 0x63:
                        this.GyroParms[3] = sData.ToString();

                        // Values above 4 show the gyro button; anything up to 4 hides it.
                        if (sData > 4)
                        {
                            btnGyroAutoCal.Visible = true;
                        }
                        else
                        {
                            btnGyroAutoCal.Visible = false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception from a control update is logged, and the rest of that update is
                // dropped.
                Console.WriteLine("err:" + ex.Message);
            }
        }
        #endregion

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnCheckTime_Click(object sender, EventArgs e)
        {
            bool result = false;

            List<string> listData = new List<string>();
            // 440 ms is added to the clock before the fields are taken.
            DateTime now = DateTime.Now.AddMilliseconds(440);
            // Each string packs two fields as hex bytes, high then low, and WriteReg then sends
            // the low byte first. For example, hour 14 and day 9 give "0E09", which is 0x0E09 and
            // is sent as 09 then 0E.
            listData.Add(now.Month.ToString("X2") + (now.Year - 2000).ToString("X2"));
            listData.Add(now.Hour.ToString("X2") + now.Day.ToString("X2"));
            listData.Add(now.Second.ToString("X2") + now.Minute.ToString("X2"));
            // Milliseconds fill a whole word, so 999 gives 03E7.
            listData.Add(now.Millisecond.ToString("X4"));

            for (byte i = 0; i < listData.Count; i++)
            {
                // The four words go to registers 0x30 to 0x33 without save frames; a busy return
                // of 8 stops the loop.
                result = this.WriteReg((byte)(0x30 + i), Convert.ToInt16(listData[i], 16), false, CalibrationTimeTips.ToString()) == 0;
                if (result == false) { break; }
            }
            // The save frame is sent even when the loop stopped early.
            WriteReg(0x00, (short)0x0000, false, SaveTips.ToString());

            if (result)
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
