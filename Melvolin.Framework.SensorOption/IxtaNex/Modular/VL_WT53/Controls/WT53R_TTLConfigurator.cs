/*
 * A WinForms panel that reads and writes a sensor's configuration registers through DeviceModel.
 * The menu item starts ReadParameterTh on a background thread. That method sets bStatu to 1,
 * pauses automatic polling and sends read requests. Replies come back as key updates, which
 * DeviceModel_OnKeyUpdate hands to UpdateReg on the UI thread so the values reach the controls.
 * Button clicks and combo box changes write through WriteReg, which sends nothing while bStatu is
 * nonzero, so controls filled during a read do not echo their values back. Ready subscribes to key
 * updates, OnCloseing unsubscribes, and statusLabel is the one progress text both threads write
 * to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.FunctionHint.Controls;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using BackgroundWorker = System.ComponentModel.BackgroundWorker;
using DoWorkEventArgs = System.ComponentModel.DoWorkEventArgs;

namespace Melvolin.IxtaNex.Modular.VL_WT53.Controls
{
    public class WT53R_TTLConfigurator : WinformConfigurator
    {
        /// <summary>
        /// Each Lang holds the Chinese and English wording of one prompt or status message, and the
        /// code uses them only through ToString.
        /// </summary>
        private Lang VersionTips = new Lang() { ZHCN = "版本号：", EN = "Version：" };
        private Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        private Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        private Lang SaveTips = new Lang() { ZHCN = "保存", EN = "save" };
        private Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        private Lang SetFailedTips = new Lang() { ZHCN = "设置失败！", EN = "Setting failed!" };
        private Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        private Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        private Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        private Lang calibrationModuleTips = new Lang() { ZHCN = "校准模块", EN = "The calibration module" };
        private Lang calibrationModuleSuccessTips = new Lang() { ZHCN = "校准模块成功！", EN = "The calibration module success!" };
        private Lang SetCommunicationTips = new Lang() { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        private Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        private Lang ValueRangeTips = new Lang() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        private Lang DeviceAddressTips = new Lang() { ZHCN = "设备地址", EN = "Device address" };
        private Lang DeviceAddressSuccessTips = new Lang() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        private Lang DeviceAddressFailedTips = new Lang() { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };
        private Lang MeasurementModelTips = new Lang() { ZHCN = "测量模式", EN = "Measurement model" };
        private Lang WorkingModeTips = new Lang() { ZHCN = "工作模式", EN = "Working mode" };
        private Lang AppliedTips = new Lang() { ZHCN = "加计校准", EN = "Applied calibration" };
        private Lang performingTips = new Lang() { ZHCN = "正在执行校准。。。。。请稍后！", EN = "Are performing calibration..." };
        private Lang SetAppliedSuccessTips = new Lang() { ZHCN = "设置加计校准成功！", EN = "Set up calibration applied successfully!" };
        private Lang alarmThresholdTips = new Lang() { ZHCN = "报警阈值", EN = "The alarm threshold" };
        private Lang ReturnRateTips = new Lang() { ZHCN = "回传速率", EN = "Return rate" };
        /// <summary>
        /// Read state shared by the read thread and the UI thread: 0 when idle, 1 while
        /// ReadParameterTh runs, and 2 after a work mode reply arrives during a read. Once it is 2,
        /// DeviceModel_OnKeyUpdate stops routing further replies until ReadParameterTh sets it back
        /// to 0.
        /// </summary>
        private byte bStatu;

        /// <summary>
        /// Only the controls are built here; device events are subscribed later in Ready.
        /// </summary>
        public WT53R_TTLConfigurator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 写寄存器
        /// </summary>
        /// <returns>0 成功 8，手册操作中 -1失败</returns>
        private int WriteReg(byte Addr, short sData, bool isSave, string strDescribe)
        {
            // Any nonzero bStatu, meaning a read is in progress, returns 8 and sends nothing;
            // callers treat 8 as a silent cancel and only re-enable their controls.
            if (bStatu != 0) //手册操作中 
            {
                return 8;
            }
            int result = 0;
            // Each frame is addressed to the byte read from the device's "ADDR" key at the moment
            // of the call.
            byte devAddr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out devAddr))
            {
                // Automatic polling is paused while the frames are sent, so polling traffic does
                // not go out between them.
                DataProcessorContext.AutoReadPause = true;
                List<byte[]> tempBytes = new List<byte[]>();

                // Every write is sent as a register 0x69 write of 0xB588 first, then the target
                // register, then an optional zero to register 0x00; this order is the only one
                // used in this class.
                tempBytes.Add(Modbus16Utils.GetWrite(devAddr, 0x69, 0xB588));
                tempBytes.Add(Modbus16Utils.GetWrite(devAddr, Addr, sData));
                if (isSave)
                {
                    tempBytes.Add(Modbus16Utils.GetWrite(devAddr, 0x00, 0x0000));
                }
                // Frames go out one after another with no wait for a reply between them, so the
                // whole write finishes as soon as the last frame is handed to SendProtocolData.
                foreach (byte[] tempByte in tempBytes)
                {
                    DeviceModel.SendProtocolData(tempByte);
                }
                // The status text is the caller's description; the callers show their own success
                // or failure text afterwards.
                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                // -1 is returned without sending anything when the device address cannot be taken
                // from the "ADDR" key. Otherwise the result is always 0, because nothing checks
                // whether a send succeeded.
                return -1;
            }
            return result;
        }

        /// <summary>
        /// Sends one read request and returns without waiting for the reply; the values arrive
        /// later through DeviceModel_OnKeyUpdate. It returns 0 once the request is sent, and -1
        /// when the address key is missing or sending throws. Unlike WriteReg, it neither checks
        /// bStatu nor pauses polling itself, so ReadParameterTh does both around the calls.
        /// </summary>
        private int ReadReg(Byte RegAddr, string strDescribe)
        {

            byte devAddr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out devAddr))
            {
                try
                {
                    // This asks the device for 4 registers starting at RegAddr.
                    byte[] sendBytes = Modbus16Utils.GetRead(devAddr, RegAddr, 4);
                    DeviceModel.SendProtocolData(sendBytes);
                    // Each request overwrites the status label, so only the last description of a
                    // read loop stays visible.
                    ChangeStatuWithTranslate(strDescribe);

                }
                catch (Exception ex)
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
        /// <summary>
        /// 状态栏 进度条改变
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke runs the label update on the UI thread, so this method can be called from
            // worker threads; the int argument is unused.
            this.Invoke(new Action<int>(input =>
            {
                statusLabel.Text = msg;
            }), 1);
        }
        /// <summary>
        /// Removing the handler before adding it keeps a repeated Ready call from subscribing
        /// twice, which would route every key update to UpdateReg twice.
        /// </summary>
        public override void Ready()
        {
            //注册事件
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            // The version text is read once here and is not refreshed when the key changes later.
            versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);

        }
        /// <summary>
        /// Unsubscribing stops key updates from reaching a panel that is closing.
        /// </summary>
        public override void OnCloseing()
        {
            //移除事件
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            // Resuming polling here keeps a panel that is closed during a read from leaving
            // automatic reading paused.
            DataProcessorContext.AutoReadPause = false;
        }
        /// <summary>
        /// The handler can run on a thread other than the UI thread, so the control changes are
        /// wrapped in Invoke. As an example, key "1A" with value "5" parses to register 0x1A with
        /// data 5, and UpdateReg shows it in tbAddr as "0x05".
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            short data;
            byte reg;
            // Key updates reach the form only while a read is in progress; at other times, values
            // the device reports do not change the controls.
            if (bStatu == 1)
            {

                // The key must be a register address in hex and the value a decimal short; if
                // either fails to parse, the update is dropped.
                if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out data) && Byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out reg))
                {
                    // Invoke blocks the calling thread until UpdateReg has finished on the UI
                    // thread.
                    this.Invoke(new Action<int>(input =>
                    {
                        UpdateReg(reg, data);
                    }), 1);
                }
            }
        }

        #region -----读取配置-----
        /// <summary>
        /// This runs on a worker thread: it blocks in Sleep, and every control change in it goes
        /// through Invoke.
        /// </summary>
        public override void ReadParameterTh()
        {
            // bStatu 1 makes WriteReg return 8 while the read runs, so the combo box change
            // handlers fired by UpdateReg do not write the values back to the device.
            bStatu = 1;
            DataProcessorContext.AutoReadPause = true;
            this.Invoke(new Action<int>(input =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();//"离线";
                // The indicator is set to offline before the reads, and only the alarm threshold
                // reply in UpdateReg turns it back to online.
                pictureBox1.BackColor = Color.Red;
                //禁用 UI 界面
                this.Enabled = false;
            }), 1);
            List<byte> regs = new List<byte>() { 0x02, 0x04, 0x1A, 0x36 };
            // Sorting fixes the read order ascending, so the dot count shown for each step follows
            // register order rather than list order.
            regs.Sort();
            // Requests are sent back to back without waiting for the replies, and the replies are
            // applied whenever they arrive.
            for (int i = 0; i < regs.Count; i++)
            {
                // The cached key is removed before each read, so a value reported by
                // DeviceModel_OnKeyUpdate comes from this read and not from an older one.
                DeviceModel.RemoveKey(regs[i].ToString("X2"));
                // The padded width is 18 + 6 % (i + 1): for i = 0..3 that gives 18, 18, 18 and 20,
                // so the status text changes only on the last read.
                ReadReg(regs[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }
            // The panel becomes usable again before bStatu is cleared, so for the next 500 ms any
            // change the user makes is dropped by WriteReg returning 8.
            this.Invoke(new Action<int>(input =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // bStatu stays at 1 for another 500 ms after the reads are sent, so replies that
            // arrive late are still routed to UpdateReg and still block writes.
            System.Threading.Thread.Sleep(500);
            // Clearing bStatu here also covers the case where register 0x38 moved it to 2.
            bStatu = 0;
            // Polling resumes only after the wait, so polling replies do not mix with late read
            // replies.
            DataProcessorContext.AutoReadPause = false;
        }
        #endregion

        /// <summary>
        /// Restores the settings by writing 1 to register 0x00 with the trailing save frame. On
        /// success, the cached address is set to a fixed value before a second, plain write of 0 to
        /// register 0x00. The whole sequence runs on the UI thread, including the sleeps and the
        /// message box, so the panel does not respond until it ends.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            btnDefault.Enabled = false;
            ChangeStatuWithTranslate("...");
            // The panel and the button are disabled first so a second click cannot start another
            // restore while this one runs.
            var result = WriteReg(0x00, 1, true, RestoreSettingTips.ToString());
            if (result == 8)
            {
                this.Enabled = true;
                btnDefault.Enabled = true;
                return;
            }
            if (result == 0)
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());//"恢复设置成功！"
                //更改设备缓存的地址
                DeviceModel.SetAddr("80");
                // A short pause separates the restore frames from the following save.
                System.Threading.Thread.Sleep(50);
                WriteReg(0x00, 0, false, SaveTips.ToString());//"保存"
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());//"恢复设置成功！"


                // The device name is broadcast after the device settings have changed.
                this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                // The message box blocks until the user closes it, and the re-read starts only
                // after that.
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // The panel is read again so the controls show the values that were restored.
                ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());//"恢复设置失败！"
            }
            // The controls are re-enabled on both the success path and the failure path.
            btnDefault.Enabled = true;
            this.Enabled = true;

        }
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void btnFilterSet_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 加计校准
        /// </summary>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            btnAcceleration.Enabled = false;
            WriteReg(0x02, 0x0004, false, calibrationModuleTips.ToString());//"校准模块"
            ChangeStatuWithTranslate(calibrationModuleSuccessTips.ToString());//"校准模块成功！"
            btnAcceleration.Enabled = true;
        }


        private void btnHeight_Click(object sender, EventArgs e)
        {

        }

        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
        }
        private void ckbGyroAutoCal_Click(object sender, EventArgs e)
        {

        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Nothing is written when no item text is selected. The same handler also fires when
        /// UpdateReg sets the index during a read; WriteReg then returns 8 and nothing is sent. For
        /// example, picking the third item writes 3 to register 0x04.
        /// </summary>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                cmbBaud.Enabled = false;
                // The baud list index is stored from 1 upward: index 0 is written as 1. UpdateReg
                // subtracts 1 when it maps the value back.
                var result = WriteReg(0x04, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString());//"设置通讯速率"
                cmbBaud.Enabled = true;
                if (result == 8)
                {
                    return;
                }
                if (result == 0)
                {
                    // The pause comes between the device's baud change and the local port change.
                    System.Threading.Thread.Sleep(100);
                    // The local port is switched to the new baud only after the device has
                    // accepted the change, and the save is then sent at that new rate.
                    DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    WriteReg(0x00, 0, true, SaveTips.ToString());//"保存"
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());//"设置成功！"
                    // The device name is broadcast once the new baud and the save have been sent.
                    this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());//"设置失败！"
                }
            }
        }

        /// <summary>
        /// Changes the device address in two steps: the new value goes to register 0x1A, then the
        /// cached address is updated and a plain write of 0 to register 0x00 follows. Empty text is
        /// refused before any parsing.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());//"不可为空！"
                return;
            }
            // The text is parsed as hex. Text that is not hex, or a value above 0x7F, is rejected.
            int addrValue;
            try
            {
                // Base-16 conversion accepts a leading "0x", so the "0x1A" text that UpdateReg
                // puts in the box parses back to 26. For example, "7F" gives 127 and is accepted,
                // while "80" gives 128 and is refused.
                addrValue = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show(ValueRangeTips.ToString());//"取值范围：0~7F"
                return;
            }
            if (addrValue > 0x7F)
            {
                MessageBox.Show(ValueRangeTips.ToString());//"取值范围：0~7F"
                return;
            }
            byte addr = 0;
            btnChange.Enabled = false;
            // The same text is parsed again as a byte to get the value that is actually sent.
            addr = Convert.ToByte(tbAddr.Text, 16);
            // The address register is written without the trailing save; the save is sent
            // separately after the cached address changes.
            var result = WriteReg(0x1a, addr, false, DeviceAddressTips.ToString());//"设备地址"
            if (result == 8)
            {
                btnChange.Enabled = true;
                return;
            }
            if (result == 0)
            {
                // The pause comes between the address write and the change of the cached address.
                System.Threading.Thread.Sleep(100);
                //更改设备缓存的地址
                DeviceModel.SetAddr(addr.ToString());
                WriteReg(0x00, 0, false, SaveTips.ToString());//"保存"
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());//"更改设备地址成功！"
                this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());//"更改设备地址失败！"
            }
            btnChange.Enabled = true;

        }
        /// <summary>
        /// 更新寄存器缓存
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                switch ((Reg)Addr)
                {
                    //更新报警阈值
                    case Reg.ALARM_Z_AXIS_STATIC_THRESHOLD:
                        // Only a reply for the alarm threshold register switches the indicator to
                        // online; the other registers do not change it.
                        lbConnectStatus.Text = OnlineTips.ToString();//"在线"
                        pictureBox1.BackColor = Color.Lime;
                        txtAlarmValue.Text = sData.ToString();
                        // The console line marks each alarm threshold reply.
                        Console.WriteLine("RSW");
                        break;
                    //更新波特率
                    case Reg.BAUD:
                        // Register values 1 to Items.Count map to indexes 0 to Count-1; values
                        // outside that range leave the selection as it is.
                        if (((sData - 1) <= (cmbBaud.Items.Count - 1)) && ((sData - 1) >= 0))
                        {
                            // cmbBaud has seven items, so register values 1 to 7 are accepted; for
                            // example, 3 selects index 2.
                            cmbBaud.SelectedIndex = sData - 1;
                        }
                        break;
                    //更新回传速率
                    case Reg.RATE:
                        // The rate register is stored as the index itself, from 0 upward, unlike
                        // the baud register.
                        if ((sData <= (cmbRate.Items.Count - 1)) && (sData >= 0))
                        {
                            // cmbRate has ten items, so values 0 to 9 are accepted; for example, 4
                            // selects index 4.
                            cmbRate.SelectedIndex = sData;
                        }
                        break;
                    //更新i2c地址
                    case Reg.ADDR:
                        // X2 pads to at least two hex digits, so 5 shows as "0x05" and 0x50 as
                        // "0x50".
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                }
                switch (Addr)
                {
                    case 0x36:
                        // The measurement mode is stored from 1 upward, like the baud register. A
                        // value of 0 gives index -1, which clears the selection.
                        cmbTestMode.SelectedIndex = sData - 1;
                        break;
                    case 0x38:
                        // Work mode 0x38 is not in the read list, so bStatu reaches 2 only when a
                        // key for that register comes in during a read.
                        cmbWorkMode.SelectedIndex = sData;
                        if (bStatu == 1)
                        {
                            bStatu = 2;
                        }
                        break;
                }

            }
            catch (Exception err)
            {
                // Exceptions from out-of-range indexes are logged and ignored, so one bad register
                // does not stop the others from updating.
                Console.WriteLine("err:" + err.Message);
                // The return leaves the controls as they were, so an exception in the first switch
                // also skips the second one.
                return;
            }
        }


        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
        }



        private void btnCheckTime_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 测量模式改变
        /// </summary>
        private void cmbTestMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Empty text blocks the write, as in the baud handler. For example, picking the second
            // item writes 2 to register 0x36.
            if (cmbTestMode.Text.Trim() != string.Empty)
            {
                cmbTestMode.Enabled = false;
                // The measurement mode is written as index + 1 so that it matches how UpdateReg
                // decodes it.
                var result = WriteReg(0x36, (short)(cmbTestMode.SelectedIndex + 1), true, MeasurementModelTips.ToString());//"测量模式"
                cmbTestMode.Enabled = true;
                if (result == 8)
                {
                    return;
                }
                if (result == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());//"设置成功！"
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());//"设置失败！"
                }
            }
        }
        /// <summary>
        /// 工作模式
        /// </summary>
        private void cmbWorkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, picking the first item writes 0 to register 0x38, which UpdateReg maps
            // back to index 0.
            if (cmbWorkMode.Text.Trim() != string.Empty)
            {
                cmbWorkMode.Enabled = false;
                // The work mode is written as the raw index, from 0 upward.
                var result = WriteReg(0x38, (short)(cmbWorkMode.SelectedIndex), true, WorkingModeTips.ToString());//"工作模式"
                cmbWorkMode.Enabled = true;
                if (result == 8)
                {
                    return;
                }
                if (result == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());//"设置成功！"
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());//"设置失败！"
                }
            }
        }
        /// <summary>
        /// 设置报警阈值
        /// </summary>
        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // A blank box does nothing at all, while text that is not a valid short shows the
            // failure text without sending anything.
            if (txtAlarmValue.Text.Trim() != string.Empty)
            {
                // Text that is not a number or that falls outside -32768 to 32767 is not sent.
                short alarmValue;
                // TryParse without a culture follows the current culture's number format.
                if (!short.TryParse(txtAlarmValue.Text, out alarmValue))
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());//"设置失败！"
                    return;
                }
                btnAlarm.Enabled = false;
                // The register address comes from the Reg enum value cast to a byte, the same
                // value UpdateReg matches when the reply comes back.
                var result = WriteReg((byte)Reg.ALARM_Z_AXIS_STATIC_THRESHOLD, alarmValue, true, alarmThresholdTips.ToString());//"报警阈值"
                btnAlarm.Enabled = true;
                if (result == 8)
                {
                    return;
                }
                if (result == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());//"设置成功！"
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());//"设置失败！"
                }
            }
        }
        /// <summary>
        /// 回传速率
        /// </summary>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike the other combo handlers, this one has no empty-text check, so it writes even
            // when nothing is selected.
            cmbRate.Enabled = false;
            // With no selection, the index is -1 and -1 is what gets written.
            int index = cmbRate.SelectedIndex;
            // As an example, index 3 prints "03", and -1 prints "ffffffff".
            Console.WriteLine("回传=" + index.ToString("x2"));
            var result = WriteReg((byte)Reg.RATE, (short)index, true, ReturnRateTips.ToString());//"回传速率"
            cmbRate.Enabled = true;
            if (result == 8)
            {
                return;
            }
            if (result == 0)
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());//"设置成功！"
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());//"设置失败！"
            }
        }

        /// <summary>
        /// The menu item stays disabled until the read thread finishes, which stops a second read
        /// from overlapping the first. BeginInvoke re-enables it without making the worker wait for
        /// the UI thread.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            toolStripMenuItem2.Enabled = false;
            //读取寄存器
            new System.Threading.Thread(() =>
            {
                ReadParameterTh();
                // The thread is a background thread, so a read still running does not keep the
                // process alive on exit.
                this.BeginInvoke(new Action(() => toolStripMenuItem2.Enabled = true));
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Container for designer components; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies their layout and text from the form's resources, and
        /// attaches every event handler. The item order in cmbBaud, cmbRate, cmbTestMode and
        /// cmbWorkMode decides which register value each choice writes and reads back, so
        /// reordering those resource items changes the values sent to the device.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WT53R_TTLConfigurator));
            this.panel2 = new System.Windows.Forms.Panel();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.btnChange = new System.Windows.Forms.Button();
            this.lblretrieval_rate = new System.Windows.Forms.Label();
            this.cmbRate = new System.Windows.Forms.ComboBox();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new FunctionHintJumpLink();
            this.txtAlarmValue = new System.Windows.Forms.TextBox();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAcceleration = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbTestMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbWorkMode = new System.Windows.Forms.ComboBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new FunctionHintJumpLink();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new FunctionHintJumpLink();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.versionNumberLabel);
            this.panel2.Controls.Add(this.lbConnectStatus);
            this.panel2.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // versionNumberLabel
            // 
            this.versionNumberLabel.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.versionNumberLabel, "versionNumberLabel");
            this.versionNumberLabel.Name = "versionNumberLabel";
            // 
            // lbConnectStatus
            // 
            resources.ApplyResources(this.lbConnectStatus, "lbConnectStatus");
            this.lbConnectStatus.Name = "lbConnectStatus";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            // 
            // cmbBaud
            // 
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            resources.GetString("cmbBaud.Items"),
            resources.GetString("cmbBaud.Items1"),
            resources.GetString("cmbBaud.Items2"),
            resources.GetString("cmbBaud.Items3"),
            resources.GetString("cmbBaud.Items4"),
            resources.GetString("cmbBaud.Items5"),
            resources.GetString("cmbBaud.Items6")});
            resources.ApplyResources(this.cmbBaud, "cmbBaud");
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.SelectedIndexChanged += new System.EventHandler(this.cmbBaud_SelectedIndexChanged);
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // lbldevice_address
            // 
            resources.ApplyResources(this.lbldevice_address, "lbldevice_address");
            this.lbldevice_address.Name = "lbldevice_address";
            // 
            // lblCommunication_rate
            // 
            resources.ApplyResources(this.lblCommunication_rate, "lblCommunication_rate");
            this.lblCommunication_rate.Name = "lblCommunication_rate";
            // 
            // tbAddr
            // 
            resources.ApplyResources(this.tbAddr, "tbAddr");
            this.tbAddr.Name = "tbAddr";
            // 
            // btnChange
            // 
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.Name = "btnChange";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // lblretrieval_rate
            // 
            resources.ApplyResources(this.lblretrieval_rate, "lblretrieval_rate");
            this.lblretrieval_rate.Name = "lblretrieval_rate";
            // 
            // cmbRate
            // 
            this.cmbRate.FormattingEnabled = true;
            this.cmbRate.Items.AddRange(new object[] {
            resources.GetString("cmbRate.Items"),
            resources.GetString("cmbRate.Items1"),
            resources.GetString("cmbRate.Items2"),
            resources.GetString("cmbRate.Items3"),
            resources.GetString("cmbRate.Items4"),
            resources.GetString("cmbRate.Items5"),
            resources.GetString("cmbRate.Items6"),
            resources.GetString("cmbRate.Items7"),
            resources.GetString("cmbRate.Items8"),
            resources.GetString("cmbRate.Items9")});
            resources.ApplyResources(this.cmbRate, "cmbRate");
            this.cmbRate.Name = "cmbRate";
            this.cmbRate.Tag = "OutputRate";
            this.cmbRate.SelectedIndexChanged += new System.EventHandler(this.cmbRate_SelectedIndexChanged);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.functionHintJumpLink1);
            this.gb1.Controls.Add(this.txtAlarmValue);
            this.gb1.Controls.Add(this.btnAlarm);
            this.gb1.Controls.Add(this.label1);
            this.gb1.Controls.Add(this.btnDefault);
            resources.ApplyResources(this.gb1, "gb1");
            this.gb1.Name = "gb1";
            this.gb1.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
            this.functionHintJumpLink1.JumpHint = "系统模块说明";
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/wt53r#system";
            this.functionHintJumpLink1.JumpLinkEnglish = "";
            ((System.Windows.Forms.Control)this.functionHintJumpLink1).Name = "functionHintJumpLink1";
            // 
            // txtAlarmValue
            // 
            resources.ApplyResources(this.txtAlarmValue, "txtAlarmValue");
            this.txtAlarmValue.Name = "txtAlarmValue";
            // 
            // btnAlarm
            // 
            resources.ApplyResources(this.btnAlarm, "btnAlarm");
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.UseVisualStyleBackColor = true;
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnAcceleration
            // 
            resources.ApplyResources(this.btnAcceleration, "btnAcceleration");
            this.btnAcceleration.Name = "btnAcceleration";
            this.btnAcceleration.UseVisualStyleBackColor = true;
            this.btnAcceleration.Click += new System.EventHandler(this.btnAcceleration_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbTestMode
            // 
            this.cmbTestMode.FormattingEnabled = true;
            this.cmbTestMode.Items.AddRange(new object[] {
            resources.GetString("cmbTestMode.Items"),
            resources.GetString("cmbTestMode.Items1"),
            resources.GetString("cmbTestMode.Items2")});
            resources.ApplyResources(this.cmbTestMode, "cmbTestMode");
            this.cmbTestMode.Name = "cmbTestMode";
            this.cmbTestMode.SelectedIndexChanged += new System.EventHandler(this.cmbTestMode_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbWorkMode
            // 
            this.cmbWorkMode.FormattingEnabled = true;
            this.cmbWorkMode.Items.AddRange(new object[] {
            resources.GetString("cmbWorkMode.Items"),
            resources.GetString("cmbWorkMode.Items1"),
            resources.GetString("cmbWorkMode.Items2")});
            resources.ApplyResources(this.cmbWorkMode, "cmbWorkMode");
            this.cmbWorkMode.Name = "cmbWorkMode";
            this.cmbWorkMode.SelectedIndexChanged += new System.EventHandler(this.cmbWorkMode_SelectedIndexChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.functionHintJumpLink3);
            this.gb2.Controls.Add(this.cmbWorkMode);
            this.gb2.Controls.Add(this.label3);
            this.gb2.Controls.Add(this.cmbTestMode);
            this.gb2.Controls.Add(this.label2);
            this.gb2.Controls.Add(this.btnAcceleration);
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // functionHintJumpLink3
            // 
            resources.ApplyResources(this.functionHintJumpLink3, "functionHintJumpLink3");
            this.functionHintJumpLink3.JumpHint = "校准模块说明";
            this.functionHintJumpLink3.JumpLinkChinese = "https://docs.example/wt53r#calibration";
            this.functionHintJumpLink3.JumpLinkEnglish = "";
            ((System.Windows.Forms.Control)this.functionHintJumpLink3).Name = "functionHintJumpLink3";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.functionHintJumpLink2);
            this.groupBox1.Controls.Add(this.btnChange);
            this.groupBox1.Controls.Add(this.tbAddr);
            this.groupBox1.Controls.Add(this.cmbRate);
            this.groupBox1.Controls.Add(this.lbldevice_address);
            this.groupBox1.Controls.Add(this.lblretrieval_rate);
            this.groupBox1.Controls.Add(this.lblCommunication_rate);
            this.groupBox1.Controls.Add(this.cmbBaud);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "通讯模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/wt53r#communication";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            ((System.Windows.Forms.Control)this.functionHintJumpLink2).Name = "functionHintJumpLink2";
            // 
            // WT53R_TTLConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Name = "WT53R_TTLConfigurator";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label versionNumberLabel;
        private System.Windows.Forms.StatusStrip statusStrip;
        /// <summary>
        /// statusLabel is the single text that ChangeStatuWithTranslate writes, whichever thread
        /// calls it.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Label lbldevice_address;
        private System.Windows.Forms.Label lblCommunication_rate;
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Label lblretrieval_rate;
        private System.Windows.Forms.ComboBox cmbRate;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Button btnAcceleration;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTestMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbWorkMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAlarmValue;
        private System.Windows.Forms.Button btnAlarm;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private FunctionHintJumpLink functionHintJumpLink1;
        private FunctionHintJumpLink functionHintJumpLink3;
        private FunctionHintJumpLink functionHintJumpLink2;
    }
}
