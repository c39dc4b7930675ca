/*
 * A configuration panel for a sensor connected through DeviceModel: it requests register values,
 * shows the replies in its controls, and writes a register whenever the user changes a control.
 * Reads are sent with ReadReg, and replies come back through the OnKeyUpdate event.
 * DeviceModel_OnKeyUpdate moves each reply onto the UI thread, where UpdateReg maps the register
 * to a control or to one of the shared parameter arrays. Writes go through WriteReg, which sends
 * an unlock frame, the value frame and an optional save frame. The bStatu flag is shared by all of
 * this: while a parameter read sets it to 1, writes are refused, so controls filled by replies are
 * not sent back to the device. Ready must run before replies can arrive, and OnCloseing detaches
 * the handler again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.IxtaNex.Modular.HWT9073CAN.Controls
{
    public partial class HWT9073CANConfigurator : WinformConfigurator
    {
        /// <summary>
        /// The alarm window. While this is non-null, UpdateReg passes every register it receives on
        /// to this window. btnAlarm_Click reuses the window while it is still open.
        /// </summary>
        private Framework.Control.Modular.Alarm.Controls.Alarm formAlarm;
        /// <summary>
        /// The magnetic calibration window. btnMagnitude_Click creates it again only when it is
        /// null or has been disposed.
        /// </summary>
        Framework.MagCal.Forms.FrmCalibration frmCalibration;
        /// <summary>
        /// 1：正在读取参数
        /// </summary>
        Byte bStatu = 0;
        const string ModularName = "Modbus";
        /// <summary>
        /// The advanced settings window. button3_Click creates it with the GyroParms array, so it
        /// sees the same array instance that UpdateReg keeps filling.
        /// </summary>
        private FrmHWT9073CANAdvanced frmAdvanced;
        /// <summary>
        /// The modal message dialog used by the manual calibration and zero-bias flows. It is
        /// assigned just before ShowDialog and set back to null after disposal. CountProcess
        /// reaches it from a worker thread through Invoke.
        /// </summary>
        private FrmMsg frmMsg;
        /// <summary>
        /// The gyro auto-calibration window. It is built around GyroParms2, and while it is open it
        /// also receives every register through UpdateReg.
        /// </summary>
        private Framework.Control.Modular.GyroAutoCalPerms.Controls.FrmGyroAutoCalPerms frmGyroAutoCalPerms;

        /// <summary>
        /// This flag is static, so it is shared by every instance for the life of the process. Once
        /// GetStringToDouble has needed a comma as the decimal separator, every later input has '.'
        /// replaced with ',' before its first parse attempt.
        /// </summary>
        static bool _isFrance = false;
        /// <summary>
        /// Keeps the CountProcess polling loop alive. btnAutoZero_Click sets it before queueing the
        /// worker and clears it once the waiting dialog closes.
        /// </summary>
        bool bolReadThread;

        /// <summary>
        /// Each Lang pairs Chinese and English text. The code only ever uses these through
        /// ToString() or string interpolation, to fill labels, status text and message boxes.
        /// </summary>
        Lang VersionTips = new Lang() { ZHCN = "版本号：", EN = "Version：" };
        Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        Lang SaveTips = new Lang() { ZHCN = "保存",       EN = "save" };
        Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        Lang SetFailedTips = new Lang() { ZHCN = "设置失败！", EN = "Setting failed!" };
        Lang SettingTips = new Lang() { ZHCN = "正在设置......", EN = "Setting......" };
        Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        Lang SetSleepTips = new Lang() { ZHCN = "设置睡眠", EN = "Set Sleep" };
        Lang SetSleepSuccessTips = new Lang() { ZHCN = "设置睡眠成功！", EN = "Successfully set sleep!" };
        Lang SetSleepFailedTips = new Lang() { ZHCN = "设置睡眠失败！", EN = "Failed set sleep!" };
        Lang SetAlgorithmTips = new Lang() { ZHCN = "设置算法", EN = "Set Algorithm" };
        Lang SetAlgorithmSuccessTips = new Lang() { ZHCN = "设置算法成功！", EN = "Setting algorithm succeeded!" };
        Lang SetAlgorithmFailedTips = new Lang() { ZHCN = "设置算法失败！", EN = "Setting algorithm failed!" };
        Lang SetDirectionTips = new Lang() { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        Lang SetDirectionSuccessTips = new Lang() { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        Lang SetDirectionFailedTips = new Lang() { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };
        Lang OutputNotNullTips = new Lang() { ZHCN = "输出内容不可为空！", EN = "The output content cannot be empty!" };
        Lang SetReturnContentTips = new Lang() { ZHCN = "设置回传内容", EN = "Set the returned content" };
        Lang SetOutputShaftTips = new Lang() { ZHCN = "设置输出轴标志", EN = "Set Output Shaft Flagt" };
        Lang CalibrationHeightTips = new Lang() { ZHCN = "校准高度", EN = "Calibration height" };
        Lang CalibrationHeightSuccessTips = new Lang() { ZHCN = "校准高度成功！", EN = "Height calibration succeeded!" };
        Lang CalibrationHeightFailedTips = new Lang() { ZHCN = "校准高度失败！", EN = "Height calibration failed!" };
        Lang SetZaxisTips = new Lang() { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        Lang SetZaxisSuccessTips = new Lang() { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        Lang SetZaxisFailedTips = new Lang() { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };
        Lang SetAngleTips = new Lang() { ZHCN = "设置角度参考", EN = "Set Angle Reference" };
        Lang SetAngleSuccessTips = new Lang() { ZHCN = "设置角度参考成功！", EN = "Angle reference set successfully" };
        Lang SetAngleFailedTips = new Lang() { ZHCN = "设置角度参考失败！", EN = "Failed to set angle reference" };
        Lang SetBandwidthTips = new Lang() { ZHCN = "设置带宽", EN = "Set bandwidth" };
        Lang SetBandwidthSuccessTips = new Lang() { ZHCN = "设置带宽成功！", EN = "Successfully set bandwidth!" };
        Lang SetBandwidthFailedTips = new Lang() { ZHCN = "设置带宽失败！", EN = "Failed set bandwidth!" };
        Lang SetGPSTimeTips = new Lang() { ZHCN = "设置GPS时区", EN = "Set GPS time zone" };
        Lang SetGPSTimeSuccessTips = new Lang() { ZHCN = "设置GPS时区成功！", EN = "Successfully set GPS time zone!" };
        Lang SetGPSTimeFailedTips = new Lang() { ZHCN = "设置GPS时区失败！", EN = "Failed set GPS time zone!" };
        Lang SetCommunicationTips = new Lang() { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        /// <summary>
        /// Status text for the output-rate write in cmbRate_SelectedIndexChanged, which reports
        /// success with the generic SetSuccessTips.
        /// </summary>
        Lang RetrievalRateTips = new Lang() { ZHCN = "回传速率", EN = "Retrieval rate" };
        Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        /// <summary>
        /// btnChange_Click shows this text when the hex address does not parse or is above 0x7F.
        /// </summary>
        Lang ValueRangeTips = new Lang() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        Lang DeviceAddressTips = new Lang() { ZHCN = "设备地址", EN = "Device address" };
        Lang DeviceAddressSuccessTips = new Lang() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        Lang DeviceAddressFailedTips = new Lang() { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };
        Lang D0ModeTips = new Lang() { ZHCN = "D0 模式", EN = "D0 mode" };
        Lang D1ModeTips = new Lang() { ZHCN = "D1 模式", EN = "D1 mode" };
        Lang D2ModeTips = new Lang() { ZHCN = "D2 模式", EN = "D2 mode" };
        Lang D3ModeTips = new Lang() { ZHCN = "D3 模式", EN = "D3 mode" };
        Lang AutomaticCalibrationTips = new Lang() { ZHCN = "陀螺仪自动校准", EN = "Automatic calibration of gyroscope" };
        Lang SetAutomaticSuccessTips = new Lang() { ZHCN = "设置陀螺仪自动校准成功！", EN = "Automatic calibration of gyroscope" };
        Lang SetAutomaticFailedTips = new Lang() { ZHCN = "设置陀螺仪自动校准失败！", EN = "Setting automatic calibration of gyroscope failed!" };
        Lang CancelAutomaticTips = new Lang() { ZHCN = "取消陀螺仪自动校准", EN = "Cancel automatic calibration of gyroscope" };
        Lang CancelAutomaticSuccessTips = new Lang() { ZHCN = "取消陀螺仪自动校准成功！", EN = "Cancel automatic calibration of gyroscope" };
        Lang CancelAutomaticFailedTips = new Lang() { ZHCN = "取消陀螺仪自动校准失败！", EN = "Cancel automatic calibration of gyroscope" };
        Lang CalibrationTimeTips = new Lang() { ZHCN = "校准时间", EN = "Calibration time" };
        Lang CalibrationTimeSuccessTips = new Lang() { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!" };
        Lang CalibrationTimeFailedTips = new Lang() { ZHCN = "校准时间失败！", EN = "Calibration time Failed!" };
        Lang Width0Tips = new Lang() { ZHCN = "脉宽 0", EN = "Pulse width 0" };
        Lang Width1Tips = new Lang() { ZHCN = "脉宽 1", EN = "Pulse width 1" };
        Lang Width2Tips = new Lang() { ZHCN = "脉宽 2", EN = "Pulse width 2" };
        Lang Width3Tips = new Lang() { ZHCN = "脉宽 3", EN = "Pulse width 3" };
        Lang Cycle0Tips = new Lang() { ZHCN = "周期 0", EN = "Cycle 0" };
        Lang Cycle1Tips = new Lang() { ZHCN = "周期 1", EN = "Cycle 1" };
        Lang Cycle2Tips = new Lang() { ZHCN = "周期 2", EN = "Cycle 2" };
        Lang Cycle3Tips = new Lang() { ZHCN = "周期 3", EN = "Cycle 3" };
        Lang SetRangeTips = new Lang() { ZHCN = "设置量程", EN = "Set range" };
        Lang SetRangeSuccessTips = new Lang() { ZHCN = "设置量程成功！", EN = "Set the range successfully!" };
        Lang SetRangeFailedTips = new Lang() { ZHCN = "设置量程失败！", EN = "Set the range failed!" };
        /// <summary>
        /// Shown for confirmation both before manual range calibration and before writing a
        /// calibration factor. Only OK continues.
        /// </summary>
        Lang LostWarningTips = new Lang() { ZHCN = "出厂已用仪器标定，手动标定将会丢失已有标定的参数！", EN = "The factory has to use instrument calibration, the parameters of the manual will be lost for calibration!" };
        Lang promptTips = new Lang() { ZHCN = "提示", EN = "prompt" };
        Lang DetermineTips = new Lang() { ZHCN = "确定", EN = "Determine" };
        Lang CancelTips = new Lang() { ZHCN = "取消", EN = "Cancel" };
        Lang CalibrationRange1Tips = new Lang() { ZHCN = "请靠墙体转动“标定量程”，然后回到原位。", EN = "Please turn the “calibration range” against the wall and return to the original position." };
        Lang CalibrationRangeTips = new Lang() { ZHCN = "标定量程", EN = "Calibration range" };
        Lang CalibrationTips = new Lang() { ZHCN = "标定", EN = "Calibration" };
        /// <summary>
        /// btnManual_Click concatenates this text, then cmbRange.Text, then CalibrationRange3Tips
        /// into one instruction.
        /// </summary>
        Lang CalibrationRange2Tips = new Lang() { ZHCN = "请靠墙体转动“标定量程(", EN = "Please turn the “calibration range” against the wall（" };
        Lang CalibrationRange3Tips = new Lang() { ZHCN = ")”，然后回到原位。", EN = "）”And then return to the original position." };
        Lang CalibrationEndTips = new Lang() { ZHCN = "标定结束", EN = "Calibration end" };
        Lang FactorRangeTips = new Lang() { ZHCN = "范围最大2！", EN = "Range Up to 2" };
        Lang SystemPromptTips = new Lang() { ZHCN = "系统提示", EN = "System prompt" };
        Lang CalibrationFactorsTips = new Lang() { ZHCN = "标定因素", EN = "Calibration factors" };
        Lang SetFactorSuccessTips = new Lang() { ZHCN = "设置标定因素成功！", EN = "Successfully set calibration factor！" };
        Lang SetFactorFaildTips = new Lang() { ZHCN = "设置标定因素失败！", EN = "Failed set calibration factor！" };
        Lang ZeroOffsetTips = new Lang() { ZHCN = "零偏获取中......", EN = "Zero offset acquisition in progress......" };
        Lang ObtainZeroTips = new Lang() { ZHCN = "获取零偏", EN = "Obtain zero bias" };
        Lang WaitingTimeTips = new Lang() { ZHCN = "等待时间", EN = "Waiting time" };
        Lang UnableWaitingTimeTips = new Lang() { ZHCN = "无法获取等待时间！", EN = "Unable to get the waiting time!" };
        /// <summary>
        /// btnAutoZero_Click puts this text before the total number of waiting seconds and
        /// SecondsTips after it.
        /// </summary>
        Lang ExpectedThatTips = new Lang() { ZHCN = "零偏获取中，请勿移动，预计需要", EN = "Zero offset acquisition in progress, please do not move, it is expected that" };
        Lang SecondsTips = new Lang() { ZHCN = "秒！", EN = "Seconds!" };
        Lang KeepWaitingTips = new Lang() { ZHCN = "零偏获取中,请继续等待......", EN = "Zero offset acquisition in progress, please continue to wait......" };
        Lang ZeroSuccessTips = new Lang() { ZHCN = "零偏获取成功！", EN = "Zero offset obtained successfully!" };
        Lang ZeroFailedTips = new Lang() { ZHCN = "零偏获取失败！", EN = "Zero offset obtained faileld!" };
        Lang ZeroBiasStateTips = new Lang() { ZHCN = "零偏状态", EN = "Zero bias state" };

        /// <summary>
        /// Holds the last mode value received for ports D0 to D3, indexed by port number. UpdateReg
        /// stores it even when it falls outside the matching combo box's item range.
        /// </summary>
        int[] ModeDCount { get; set; } = new int[4];

        /// <summary>
        /// Two flags, both cleared at the start of every parameter read. Index 0 is set when the
        /// ANGLRST register arrives.
        /// </summary>
        bool[] bolCFactors = new bool[2];
        /// <summary>
        /// Eight display strings. UpdateReg fills entries 0 to 5 from the stabilisation delay,
        /// error delay and auto-zero registers. Values divided by 1000 are shown with three
        /// decimals, and the others are shown raw.
        /// </summary>
        string[] GyroParms = new string[] { "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Eight display strings. UpdateReg fills entries 0 to 3 from ABXX, ABYY, ABZZ and
        /// Gyro_Auto_Cal. The array is handed to FrmGyroAutoCalPerms when that window is created.
        /// </summary>
        string[] GyroParms2 = new string[] { "", "", "", "", "", "", "", "" };
        /// <summary>
        /// The last BIASSTATE value received. -1 means none has arrived since btnAutoZero_Click
        /// reset it, and 0 is what that flow and CountProcess treat as success.
        /// </summary>
        int readStatu = -1;
        /// <summary>
        /// Index 0 holds the raw ERRDELAY2 value and index 1 the raw AutoZeroBiasNoMoveRange value.
        /// Their sum is the number of seconds btnAutoZero_Click waits, and a sum of zero stops that
        /// flow. Both keep whatever value was received last.
        /// </summary>
        int[] ErrDelayTimes = new int[2];

        /// <summary>
        /// Status text passed to WriteReg when the output-content mask is written.
        /// </summary>
        Lang contentTips = new Lang() { ZHCN = "内容", EN = "content" };

        /// <summary>
        /// Only builds the controls. Subscribing to device updates is left to Ready, because
        /// DeviceModel is used there.
        /// </summary>
        public HWT9073CANConfigurator() : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Subscribes to register updates and shows the version number stored in the device data.
        /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it keeps exactly one subscription, even if Ready
            // runs more than once, so each reply reaches UpdateReg only once.
            this.DeviceModel.OnKeyUpdate -= new Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
            this.DeviceModel.OnKeyUpdate += new Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
            // Combines the localized "Version" prefix with whatever value the model holds for
            // VersionNumber when Ready runs.
            this.versionNumberLabel.Text = $"{this.VersionTips}{this.DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber)}";
        }

        /// <summary>
        /// Detaches the update handler, so a closed panel no longer receives replies to Invoke onto
        /// its controls.
        /// </summary>
        public override void OnCloseing()
        {
            this.DeviceModel.OnKeyUpdate -= new Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
        } 
        /// <summary>
        /// Bridges the model's update event to UpdateReg. The key must be a register address in hex
        /// and the value a decimal short. For example, key "1A" with value "80" becomes register
        /// 0x1A with data 80. A key such as "100" does not fit in a byte and fails to parse, and
        /// any pair that fails either parse is dropped without notice.
        /// </summary>
        void  DeviceModel_OnKeyUpdate(Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel, string key, string value)
        {
            Byte reg;
            short data;
            if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out data)
                    && Byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out reg))
            {
                // Invoke runs UpdateReg on the UI thread and blocks the calling thread until it
                // finishes. The int argument 1 only satisfies the Action<int> signature.
                Invoke(new Action<int>((input) =>
                {
                    UpdateReg(reg, data);
                }), 1);
            }

        }

        /// <summary>
        /// Reads the full configuration in one batch. It touches controls only through Invoke and
        /// sleeps between steps. While it runs, bStatu is 1 and WriteReg refuses every write. The
        /// panel is also disabled and shown as offline. It stays offline until an RSW reply arrives
        /// in UpdateReg and marks it online.
        /// </summary>
        public override void ReadParameterTh ()
        {
            // Setting 1 here stops the SelectedIndexChanged and ValueChanged handlers, which fire
            // as UpdateReg fills controls, from writing the same values back to the device.
            bStatu = 1;
            bolCFactors[0] = false;
            bolCFactors[1] = false;
            // Pauses the context's automatic reading for the length of this batch. The pause is
            // lifted at the end, after the final delay.
            DataProcessorContext.AutoReadPause = true;
            Invoke(new Action<int>((input) =>
            {
                btnGyroAutoCal.Visible = false;
                ChangeStatu("Read configuration......");
                lbConnectStatus.Text = this.OfflineTips.ToString();
                pictureBox1.BackColor = System.Drawing.Color.Red;
                // Disables the whole panel until the batch completes, so the user cannot change
                // controls while replies are still coming in.
                this.Enabled = false;
            }), 1);
            //波特率，回传速率,设备地址
            List< Byte> readRegList = new List<Byte>() { 
                0x02, 0x03, 0x04, 0x1A, 0x1F, 0x21, 0x23, 0x24, 0x63,
                0x0E, 0x0F, 0x10, 0x11, 0x6B, 0x01, 0x12, 0x16, 0x2D,
                0x69, 0x61, 0x6E, 0x6F, 0x61, 0x6E, 0x63, 0x84, 0x8F,
                0x90, 0x91, 0x61, 0x6E, 0x75, 0x7F, 0x83, 0x6F, 0x01,
                0x1A, 0x1F, 0x23, 0x0E, 0x12, 0x16, 0x2D, 0x69, 0x6C,
                0x63, 0x61, 0x6E, 0x07, 0x18, 0x16, 0x18, 0x10, 0x12,
                0x14, 0x70
            };
            // Sorting puts the registers in ascending order and places duplicates next to each
            // other. The collapsing loop below depends on both.
            readRegList.Sort();
            //有序数据集
            List<ushort> regList = new List<ushort>();
            // Keeps the first register, and then only registers more than 2 above the last one
            // kept. Tracing the sorted list: 0x01 is kept, 0x01, 0x02 and 0x03 are skipped (3 is
            // not below 3), 0x04 is kept, 0x07 is kept, 0x0E is kept, 0x0F and 0x10 are skipped,
            // and 0x11 is kept. Duplicates always fall away.
            for (int i = 0; i < readRegList.Count; i++)
            {
                if(i== 0)
                {
                    regList.Add((ushort)readRegList[i]);
                }
                else if (regList[regList.Count-1]+2< readRegList[i])
                {
                    regList.Add((ushort)readRegList[i]);
                }
            }
            // Sends one read per kept register. Before each read, it clears the model's entry
            // under the same two-digit hex key format that DeviceModel_OnKeyUpdate parses.
            for (int j = 0; j < regList.Count; j++)
            {
                this.DeviceModel.RemoveKey(regList[j].ToString("X2"));
                // The dot padding only varies the status text. The length is 18 + 6 % (j + 1): j =
                // 0 to 2 gives 18 (no dots), j = 3 gives 20, j = 4 gives 19, j = 5 gives 18, and
                // from j = 6 on it is 24, which is six dots.
                ReadReg(regList[j], "Read configuration".PadRight((18 + 6 % (j + 1)), '.'));
            }

            // Re-enables the panel before the pause ends, while bStatu still blocks writes.
            Invoke(new Action<int>((input) =>  {   ChangeStatu("Read Configuration Completed"); this.Enabled = true; }), 1);
            // Replies that are still arriving during this 500 ms are applied while writes remain
            // refused. After that, auto-reading resumes and bStatu returns to 0.
            System.Threading.Thread.Sleep(500);
            DataProcessorContext.AutoReadPause = false;
            bStatu = 0;
        }

       
        /// <summary>
        /// Always runs on the UI thread, through Invoke. It first forwards the register to any open
        /// alarm or gyro window. Then two switches run one after the other: one on the Reg enum and
        /// one on the raw byte, so one address can match a case in each. Setting a control here
        /// fires its change handler, which WriteReg blocks only while bStatu is 1. Any exception,
        /// such as a negative value assigned to a NumericUpDown, is written to the console, and the
        /// rest of this call is skipped.
        /// </summary>
        public void UpdateReg(Byte Addr, Int16 sData)
        {
            if(this.formAlarm != null) 
            {
                this.formAlarm.UpdateReg(Addr, sData);
            }
            if (frmGyroAutoCalPerms != null && !frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms.UpdateReg(Addr, sData);
            }
            try
            {
                switch ((Reg)Addr)
                {
                    // The RSW value is the output-content mask. Receiving it is also what switches
                    // the connection indicator to online.
                    case Reg.RSW:
                        UpdateRSW(sData);
                        lbConnectStatus.Text = this.OnlineTips.ToString();
                        pictureBox1.BackColor = System.Drawing.Color.Lime;
                        break;
                    // Mirrors cmbRate_SelectedIndexChanged. A value of 14 selects the last entry,
                    // and any other value from 1 upward selects index value minus one. For
                    // example, 5 selects index 4. A value of 0 or below leaves the selection
                    // unchanged.
                    case Reg.RRATE:
                        Console.WriteLine("返回...."+$"RRATE={sData:x2}");
                        if (sData > 0 && sData <= 14)
                        {
                            cmbRate.SelectedIndex = sData==14? cmbRate.Items.Count-1 : sData - 1;
                        }
                        break;
                    case Reg.BAUD:
                        // A value of zero or below selects index 0. Any positive value is used
                        // directly as the combo box index.
                        cmbBaud.SelectedIndex = sData > 0 ? sData : 0;
                        break;
                    case Reg.ADDR:
                        // Shown as "0x" followed by two hex digits of the low byte, for example 80
                        // becomes "0x50". Convert.ToInt32 with base 16 accepts the "0x" prefix, so
                        // btnChange_Click can parse this text back.
                        tbAddr.Text = "0x" + ((Byte)sData).ToString("X2");
                        break;

                    // The mode is stored before the range check, so an out-of-range value is still
                    // kept in ModeDCount while the combo box keeps its old selection.
                    case Reg.Port0Mode:
                        ModeDCount[0] = sData;
                        if (sData >= 0 &&sData < this.cbModeD0.Items.Count)
                        {
                            this.cbModeD0.SelectedIndex = sData;
                        }
                        break;
                    case Reg.Port1Mode:
                        ModeDCount[1] = sData;

                        if (sData >= 0 && sData < this.cbModeD1.Items.Count)
                        {
                            this.cbModeD1.SelectedIndex = sData;
                        }
                        break;
                    case Reg.Port2Mode:
                        ModeDCount[2] = sData;
                        if (sData >= 0 && sData < this.cbModeD2.Items.Count)
                        {
                            this.cbModeD2.SelectedIndex = sData;
                        }
                        break;
                    case Reg.Port3Mode:
                        ModeDCount[3] = sData;
                        if (sData >= 0 && sData < this.cbModeD3.Items.Count)
                        {
                            this.cbModeD3.SelectedIndex = sData;
                        }
                        break;
                    // Pulse widths fill numPWMH0 to numPWMH3. Setting Value fires their
                    // ValueChanged handlers, which move the matching slider and attempt a write.
                    case Reg.Port0PWMLen:
                        numPWMH0.Value = sData;
                        break;
                    case Reg.Port1PWMLen:
                        numPWMH1.Value = sData;
                        break;
                    case Reg.Port2PWMLen:
                        numPWMH2.Value = sData;
                        break;
                    case Reg.Port3PWMLen:
                        numPWMH3.Value = sData;
                        break;
                    // Periods fill numPWMT0 to numPWMT3. Their handlers set the matching slider's
                    // maximum, so a period reply resizes the slider range.
                    case Reg.Port0PWMFreq:
                        numPWMT0.Value = sData;
                        break;
                    case Reg.Port1PWMFreq:
                        numPWMT1.Value = sData;
                        break;
                    case Reg.Port2PWMFreq:
                        numPWMT2.Value = sData;
                        break;
                    case Reg.Port3PWMFreq:
                        numPWMT3.Value = sData;
                        break;


                    case Reg.DIRECTION:


                        if (sData >= 0 && sData < this.cmbOrient.Items.Count)
                        {
                            this.cmbOrient.SelectedIndex = sData;
                        }
                        break;
                    // The same rule as cmbAlgrithm_SelectedIndexChanged: Z-axis zeroing is offered
                    // only when algorithm index 0 is not selected.
                    case Reg.ALG:
                        if (sData >= 0 && sData < this.cmbAlgrithm.Items.Count)
                        {
                            this.cmbAlgrithm.SelectedIndex = sData;

                            if (cmbAlgrithm.SelectedIndex == 0)
                            {
                                btnZero_Z_Angle.Enabled = false;
                            }
                            else
                            {
                                btnZero_Z_Angle.Enabled = true;
                            }
                        }
                        break;
                    // The sense is inverted: 0 means auto-calibration is on, matching the 0 that
                    // ckbGyroAutoCal_Click writes when the box is checked.
                    case Reg.GyroAutoCalibration:  //陀螺仪自动校准
                        ckbGyroAutoCal.Checked = (sData == 0);
                        break;

                    case Reg.BandWidth:
                        if (sData >= 0 && sData < this.cmbBandWidth.Items.Count)
                        {
                            this.cmbBandWidth.SelectedIndex = sData;
                        }
                        break;
                    // Moves bStatu from 1 to 2 when this register arrives during a read. WriteReg
                    // checks only for 1, so writes are accepted again from this point, while
                    // checkConext_Click still refuses any non-zero value.
                    case Reg.GPSCONFIG:
                        if (sData >= 0 && sData < this.cmbGps_Time_Zone.Items.Count)
                        {
                            this.cmbGps_Time_Zone.SelectedIndex = sData;
                        }
                        if (bStatu == 1) { bStatu = 2; }
                        break;
                }
                // Compares the raw byte against the fully qualified enum values. This runs whether
                // or not the first switch matched.
                switch (Addr)
                {
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.ABXX:
                        // Divided by 1000 and formatted with three decimals, for example 1500
                        // becomes "1.500". ABZZ below is stored raw.
                        this.GyroParms2[0] = ((double)sData / 1000).ToString("f3");
                        break;
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.ABYY:
                        this.GyroParms2[1] = ((double)sData / 1000).ToString("f3");
                        break;
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.ABZZ:
                        this.GyroParms2[2] = ((double)sData).ToString();
                        break;
                    // Besides storing the raw value, this shows the gyro auto-calibration button
                    // only when the value is above 4.
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.Gyro_Auto_Cal:
                        this.GyroParms2[3] = ((double)sData).ToString();
                        this.btnGyroAutoCal.Visible = sData>0x04? true: false;
                        break;
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.ANGLRST:
                        if (!bolCFactors[0])
                        {
                            bolCFactors[0] = true;
                        }
                        break;
                    // The reverse of cmbRange_SelectedIndexChanged: 360, 720, 1080 and 2160 select
                    // indexes 0 to 3. Any other value leaves the selection unchanged.
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.RANGE:
                        switch (sData)
                        {
                            case 360: this.cmbRange.SelectedIndex = 0; break;
                            case 720: this.cmbRange.SelectedIndex = 1; break;
                            case 1080: this.cmbRange.SelectedIndex = 2; break;
                            case 2160: this.cmbRange.SelectedIndex = 3; break;
                            default: break;
                        }
                        break;
                    // Stored as the factor times 10000, for example 12345 is shown as "1.23450".
                    // button1_Click performs the inverse scaling.
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.CFACTORS:
                        this.txtCFactors.Text = ((double)sData / 10000).ToString("f5");
                        break;
                    // Polled by CountProcess during the zero-bias flow. A value of 0 ends the wait
                    // with success.
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.BIASSTATE:
                        readStatu = sData;
                        break;

                    // The stabilisation and error delay registers fill GyroParms entries 0 to 3.
                    // Entries ending in 1 are divided by 1000, and entries ending in 2 are kept
                    // raw.
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.STABDELAY1:
                        GyroParms[0] = ((double)sData / 1000).ToString("f3");
                        break;
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.STABDELAY2:
                        GyroParms[1] = ((double)sData).ToString();
                        break;
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.ERRDELAY1:
                        GyroParms[2] = ((double)sData / 1000).ToString("f3");
                        break;
                    // Also stored as a plain integer in ErrDelayTimes[0], which btnAutoZero_Click
                    // adds to ErrDelayTimes[1] to get the waiting time in seconds.
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.ERRDELAY2:
                        {
                            GyroParms[3] = ((double)sData).ToString();
                            ErrDelayTimes[0] = sData;
                        }
                        break;
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.AutoZeroBiasStability:
                        GyroParms[4] = ((double)sData / 1000).ToString("f3");
                        break;
                    // Stored raw as GyroParms entry 5, and also as ErrDelayTimes[1] for the
                    // zero-bias wait.
                    case (Byte)Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum.Reg.AutoZeroBiasNoMoveRange:
                        GyroParms[5] = ((double)sData).ToString();
                        ErrDelayTimes[1] = sData;
                        break;
                }

            }
            catch(Exception ex) {
                // Only logged. The controls keep the values they had before the failing
                // assignment.
                Console.WriteLine($"err:{ex.Message}");
            }
        }

        /// <summary>
        /// Always goes through Invoke. That marshals the call when it comes from a worker thread,
        /// and runs it directly when already on the UI thread.
        /// </summary>
        public void ChangeStatu(string msg)
        {
            Invoke(new Action(() => { this.statusLabel.Text = msg; }));
        }
        /// <summary>
        /// Refuses immediately and returns false while bStatu is 1, sending nothing. Otherwise it
        /// sends the fixed unlock frame, then the value frame, then a save frame when isSave is
        /// set. It returns true once the frames are handed to SendProtocolData. No reply is
        /// awaited, so true means the frames were sent, not that the device accepted them.
        /// </summary>
        private bool WriteReg(Byte reg, short value, bool isSave, string strDescribe)
        {
            if (bStatu == 1)
            {
                return false;
            }
            //构建指令 
            List<Byte[]> frames = new List<Byte[]>();
            frames.Add(new Byte[] { 0xff, 0xaa, 0X69, 0X88, 0Xb5 });
            // The value goes out low byte first. For example, register 0x03 with value 6 gives FF
            // AA 03 06 00, and value 2160 (0x0870) is sent as 70 then 08.
            frames.Add(new Byte[] { 0Xff, 0Xaa, reg, (Byte)value, (Byte)(value >> 8) });
            if (isSave)
            {
                // This is the frame that WriteReg(0x00, 0x00, ...) also produces. btnChange_Click
                // and calTimeMenuItem_Click rely on that to send a save on its own.
                frames.Add(new Byte[] { 0Xff, 0Xaa, 0X00, 0X00, 0X00 });
            }
            //数据发送
            for (int i = 0; i < frames.Count; i++)
            {
                this.DeviceModel.SendProtocolData(frames[i],-1);
            }
            ChangeStatu(strDescribe);
            return true;
        }

        /// <summary>
        /// Sends a read request with command byte 0x27 and the address low byte first, for example
        /// 0x6E gives FF AA 27 6E 00. The reply comes back later through OnKeyUpdate. The method
        /// returns 1 once the request is sent, or 0 if sending throws. Unlike WriteReg, it is not
        /// blocked by bStatu.
        /// </summary>
        private int ReadReg(UInt16 Addr, string strDescribe)
        {
            try
            {
                Byte[] readFrame = { 0xff, 0xaa, 0x27, (Byte)Addr, (Byte)(Addr >> 8) };
                this.DeviceModel.SendProtocolData(readFrame, -1);
                ChangeStatu(strDescribe);
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault_Click(object sender, EventArgs e)
        {   
            // Disables the whole panel, then writes value 1 to register 0 with a save.
            this.Enabled = false;
            btnDefault.Enabled = false;
            ChangeStatu(SettingTips.ToString());
          
            var bolStatu = WriteReg(0, 1, true, RestoreSettingTips.ToString());
            btnDefault.Enabled = true;
            // When the write is refused because a read is in progress, the panel is re-enabled and
            // nothing else happens.
            if (!bolStatu) { this.Enabled = true; return; }
            if (bolStatu)
            {
                ChangeStatu(RestoreSetSuccessTips.ToString());
                // After the reset, the host side is switched to 230400 baud and address "80". The
                // device name is rebuilt from the current port name with "230400" and ",50"
                // appended.
                this.DeviceModel.DeviceName = this.DeviceModel.CoreConnect.Config.SerialPortConfig.PortName + "," + "230400" + ",50";
                this.DeviceModel.SetAddr("80");
                this.DeviceModel.SetSerialPortBaud(230400);
            }
            else { ChangeStatu(RestoreSetFailedTips.ToString()); }
            this.Enabled = true;
            // Reads every register again, so the controls show the values after the reset.
            this.ReadParameter();
        }

        /// <summary>
        /// 设置进入睡眠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSleep_Click(object sender, EventArgs e)
        {
            btnSleep.Enabled = false;
            
            // Value 1 to register 0x22, sent without a save frame.
            var bolStatu = WriteReg(0x22, 0x01, false, SetSleepTips.ToString());
            btnSleep.Enabled = true;
            if (!bolStatu) { return; }
            if (bolStatu) { ChangeStatu(SetSleepSuccessTips.ToString()); } else { ChangeStatu(SetSleepFailedTips.ToString()); }
        }

        /// <summary>
        /// 打开防盗设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // If the alarm window is still open, toggling TopMost brings it to the front without
            // keeping it above other windows. No second window is created.
            if(formAlarm != null && !formAlarm.IsDisposed)
            {
                formAlarm.TopMost = true;
                formAlarm.TopMost = false;
                return;
            }
            formAlarm = new Framework.Control.Modular.Alarm.Controls.Alarm((new Framework.Control.Modular.AccCal.Entity.AlarmOption()
            {
                Protocol = ZalneTecProtocol.HexAAA55,
                DeviceModel = this.DeviceModel
            }));
            formAlarm.Show();
        }

        /// <summary>
        /// 更改算法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the selected algorithm index to register 0x24 with a save. This handler also
            // fires when UpdateReg sets the index, and during a read WriteReg refuses it.
            cmbAlgrithm.Enabled = false;
           
            var sbStatu = WriteReg(0x24, (short)cmbAlgrithm.SelectedIndex, true, SetAlgorithmTips.ToString());
            cmbAlgrithm.Enabled = true;
            if (!sbStatu) { return; }
            if (sbStatu)
            {
                ChangeStatu(SetAlgorithmSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetAlgorithmFailedTips.ToString());
            }
            // Only reached after an accepted write. During reads, UpdateReg applies the same
            // enable rule.
            if (cmbAlgrithm.SelectedIndex == 0)
            {
                btnZero_Z_Angle.Enabled = false;
            }
            else
            {
                btnZero_Z_Angle.Enabled = true;
            }
        }

        /// <summary>
        /// 更改安装方向
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbOrient.Enabled = false;

            // Writes the selected installation direction index to register 0x23 with a save.
            var sbStatu = WriteReg(0x23, (short)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString());
            cmbOrient.Enabled = true;
            if (!sbStatu) { return; }
            if (sbStatu)
            {
                ChangeStatu(SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetDirectionFailedTips.ToString());
            }
        }

        /// <summary>
        /// 加速度校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            // The acceleration calibration dialog is modal, and the button stays disabled until it
            // closes.
            btnAcceleration.Enabled = false;
            AccCalOption option = new AccCalOption()
            {
                DeviceModel = this.DeviceModel,
                Protocol = ZalneTecProtocol.HexAAA55
            };
      
            Melvolin.Framework.Control.Modular.AccCal.Forms.FrmAccCal frmAccCal =new Melvolin.Framework.Control.Modular.AccCal.Forms.FrmAccCal(option);
            frmAccCal.ShowDialog();
            btnAcceleration.Enabled = true;
        }

        /// <summary>
        /// 磁场校准
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMagnitude_Click(object sender, EventArgs e)
        {
            // The magnetic calibration window uses the Melvolin5702 protocol, while the alarm,
            // acceleration and gyro windows use HexAAA55.
            if (frmCalibration == null || frmCalibration.IsDisposed)
            {
                frmCalibration = new Framework.MagCal.Forms.FrmCalibration(this.DeviceModel,  ZalneTecProtocol.Melvolin5702);
            }
            frmCalibration.Show();
            // Raising TopMost and then dropping it brings the window to the front without pinning
            // it there.
            frmCalibration.TopMost = true;
            frmCalibration.TopMost = false;
        }

        /// <summary>
        /// 校准高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHeight_Click(object sender, EventArgs e)
        {
            
            btnHeight.Enabled = false;
            // Register 0x01 acts as a command register. This handler sends 3, Z-axis zeroing sends
            // 4 and angle reference sends 8, each followed by a save.
            var bolStatu = WriteReg(0x01, 3, true, CalibrationHeightTips.ToString());
            btnHeight.Enabled = true;
            if (!bolStatu) { return; }
            if (bolStatu) { ChangeStatu(CalibrationHeightSuccessTips.ToString()); } else { ChangeStatu(CalibrationHeightFailedTips.ToString()); }
        }

        /// <summary>
        /// Z轴清零
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            btnZero_Z_Angle.Enabled = false;  
            var bolStatu = WriteReg(0x01, 4, true, SetZaxisTips.ToString());
            btnZero_Z_Angle.Enabled = true;
            if (!bolStatu) { return; }
            if (bolStatu)
            {
                ChangeStatu(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetZaxisFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置输出角度参考
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            btnSet_Angle_Ref.Enabled = false;  
            var bolStatu = WriteReg(0x01, 8, true, SetAngleTips.ToString());
            btnSet_Angle_Ref.Enabled = true;

            if (!bolStatu) { return; }
            if (bolStatu)
            {
                ChangeStatu(SetAngleSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetAngleFailedTips.ToString());
            }

        }


        /// <summary>
        /// 陀螺仪自动校准 
        /// 0x0000自动校准/0x0001取消自动校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckbGyroAutoCal_Click(object sender, EventArgs e)
        {
            // By the time Click fires, Checked already holds the new state. Checked writes 0
            // (auto-calibration on) and unchecked writes 1 to register 0x63. If the write is
            // refused, the box keeps showing the new state.
            ckbGyroAutoCal.Enabled = false;
            bool bolStatu;
            if (ckbGyroAutoCal.Checked)  //自动校准
            {
                bolStatu = WriteReg(0x63, 0, true, AutomaticCalibrationTips.ToString());
                ckbGyroAutoCal.Enabled = true;
                if (!bolStatu) { return; }
                if (bolStatu)
                {
                    ChangeStatu(SetAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatu(SetAutomaticFailedTips.ToString());
                }
            }
            else   //关闭自动校准
            {
                bolStatu = WriteReg(0x63, 1, true, CancelAutomaticTips.ToString());
                ckbGyroAutoCal.Enabled = true;
                if (!bolStatu) { return; }
                if (bolStatu)
                {
                    ChangeStatu(CancelAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatu(CancelAutomaticFailedTips.ToString());
                }
            }
        }

        /// <summary>
        /// 更改带宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbBandWidth.Enabled = false;
            // Writes the selected bandwidth index to register 0x1F with a save.
            var sbStatu = WriteReg(0x1f, (short)cmbBandWidth.SelectedIndex, true, SetBandwidthTips.ToString());
            cmbBandWidth.Enabled = true;
            if (!sbStatu) { return; }
            if (sbStatu)
            {
                ChangeStatu(SetBandwidthSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetBandwidthFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置GPS时区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbGps_Time_Zone.Enabled = false;
            // Writes the selected time-zone index to register 0x6B with a save. The index is cast
            // to a byte first.
            var sbStatu = WriteReg(0x6b, (byte)cmbGps_Time_Zone.SelectedIndex, true, SetGPSTimeTips.ToString());
            cmbGps_Time_Zone.Enabled = true;
            if (!sbStatu) { return; }
            if (sbStatu)
            {
                ChangeStatu(SetGPSTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetGPSTimeFailedTips.ToString());
            }
        }

        /// <summary>
        /// 更改回传速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the RRATE case in UpdateReg: the index plus one is written, except that the
            // last entry writes 14. For example, index 4 writes 5, and index 11 of the twelve
            // entries writes 14. The combo box stays enabled throughout.
            int index = cmbRate.SelectedIndex+1;
            if (cmbRate.SelectedIndex== cmbRate.Items.Count-1)
            {
                index = 14;
            }
            Console.WriteLine("回传=" + index.ToString("x2"));
            var sbStatu = WriteReg(0x03, (short)index, true, RetrievalRateTips.ToString());
            if (!sbStatu) { return; }
            if (sbStatu)
            {
                ChangeStatu(SetSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetFailedTips.ToString());
            }
        }

        /// <summary>
        /// 更改通讯速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while the combo box text is blank. After an accepted write with save, the
            // connection is reopened. If ReopEn throws, the change is reported as failed.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                if (WriteReg(0x04, (short)cmbBaud.SelectedIndex, true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        this.DeviceModel.ReOpen();
                        ChangeStatu(SetSuccessTips.ToString());
                    }
                    catch
                    {
                        ChangeStatu(SetFailedTips.ToString());
                    }
                }
                else
                {
                    ChangeStatu(SetFailedTips.ToString());

                }
            }
        }

        /// <summary>
        /// 更改设备地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == string.Empty)
            {
                System.Windows.MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            // The text is read as hexadecimal. Text that does not parse, or anything above 0x7F, is
            // refused before writing.
            int iAddr;
            try
            {
                // Hex parsing also accepts the "0x" prefix that UpdateReg puts in the box.
                iAddr = System.Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            if (iAddr > 0x7F)
            {
                System.Windows.MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            Byte nAddr = 0X00;
            // Parses the same text again as a byte. The checks above have already limited it to 0
            // to 0x7F.
            nAddr = System.Convert.ToByte(tbAddr.Text, 16);
        
            if (WriteReg(0x1a, nAddr, true, DeviceAddressTips.ToString()))
            {
                // The short pause lets the write take effect before the host switches to the new
                // address. The save frame is then sent separately, after its unlock frame but
                // without a trailing save.
                System.Threading.Thread.Sleep(100);
                // SetAddr receives the address as a decimal string, for example 0x50 becomes "80".
                this.DeviceModel.SetAddr((nAddr&0xFF).ToString());
                WriteReg(0x00, 0x00, false, SaveTips.ToString());
                ChangeStatu(DeviceAddressSuccessTips.ToString());
                // Announces the device name as it stands after the address change.
                this.SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatu(DeviceAddressFailedTips.ToString());
            }
        }

        /// <summary>
        /// IO配置D0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbModeD0.Enabled = false;
            // Ports D0 to D3 write their mode index to registers 0x0E, 0x0F, 0x10 and 0x11, each
            // with a save.
            var iStatu = WriteReg(0x0e, (short)cbModeD0.SelectedIndex, true, D0ModeTips.ToString());
            cbModeD0.Enabled = true;
            if (!iStatu) { return; }
            if (iStatu) { ChangeStatu("D0 Mode Set OK!"); } else { ChangeStatu("D0 Mode Set Error!"); }
        }


        /// <summary>
        /// IO配置D1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbModeD1.Enabled = false;
            var iStatu = WriteReg(0x0f, (short)cbModeD1.SelectedIndex, true, D1ModeTips.ToString());
            cbModeD1.Enabled = true;
            if (!iStatu) { return; }
            if (iStatu) { ChangeStatu("D1 Mode Set OK!"); } else { ChangeStatu("D1 Mode Set Error!"); }
        }

        /// <summary>
        /// IO配置D2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbModeD2.Enabled = false;
            var iStatu = WriteReg(0x10, (short)cbModeD2.SelectedIndex, true, D2ModeTips.ToString());
            cbModeD2.Enabled = true;
            if (!iStatu) { return; }
            if (iStatu) { ChangeStatu("D2 Mode Set OK!"); } else { ChangeStatu("D2 Mode Set Error!"); }
        }

        /// <summary>
        /// IO配置D3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbModeD3.Enabled = false;
            var iStatu = WriteReg(0x11, (short)cbModeD3.SelectedIndex, true, D3ModeTips.ToString());
            cbModeD3.Enabled = true;
            if (!iStatu) { return; }
            if (iStatu) { ChangeStatu("D3 Mode Set OK!"); } else { ChangeStatu("D3 Mode Set Error!"); }
        }

        /// <summary>
        ///  PWM输出高电平时间 D0脉宽    
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numPWMH0_ValueChanged(object sender, EventArgs e)
        {
           
            try
            {
                numPWMH0.Enabled = false;
                 // The slider position follows the pulse width, held at the slider's maximum (the
                 // period). Value is written, not Text, which still holds the previous number when
                 // Value is set in code.
                 trackBar1.Value = (int)Math.Min(numPWMH0.Value, trackBar1.Maximum);
                // Widths for D0 to D3 go to registers 0x12 to 0x15. The NumericUpDown allows up to
                // 65535, but a value above 32767 makes the decimal-to-short cast throw, and the
                // empty catch ends the handler before anything is written.
                var iStatu = WriteReg(0x12, (short)(sender as NumericUpDown).Value, true, Width0Tips.ToString());
                numPWMH0.Enabled = true;
                if (!iStatu) { return; }
                if (iStatu) { ChangeStatu("D0 Pulse Wide Set OK!"); } else { ChangeStatu("D0 Pulse Wide Set Error!"); }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// PWM输出高电平时间 D1脉宽    
        /// </summary>    
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numPWMH1_ValueChanged(object sender, EventArgs e)
        {
          
            try
            {
                numPWMH1.Enabled = false;
                 trackBar2.Value = (int)Math.Min(numPWMH1.Value, trackBar2.Maximum);
                var iStatu = WriteReg(0x13, (short)(sender as NumericUpDown).Value, true, Width1Tips.ToString());
                numPWMH1.Enabled = true;
                if (!iStatu) { return; }
                if (iStatu) { ChangeStatu("D1 Pulse Wide Set OK!"); } else { ChangeStatu("D1 Pulse Wide Set Error!"); }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// PWM输出高电平时间 D2脉宽    
        /// </summary>    
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numPWMH2_ValueChanged(object sender, EventArgs e)
        {
           
            try
            {
                numPWMH2.Enabled = false;
                 trackBar3.Value = (int)Math.Min(numPWMH2.Value, trackBar3.Maximum);
                var iStatu = WriteReg(0x14, (short)(sender as NumericUpDown).Value, true, Width2Tips.ToString());
                numPWMH2.Enabled = true;
                if (!iStatu) { return; }
                if (iStatu) { ChangeStatu("D2 Pulse Wide Set OK!"); } else { ChangeStatu("D2 Pulse Wide Set Error!"); }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// PWM输出高电平时间 D3脉宽    
        /// </summary>    
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numPWMH3_ValueChanged(object sender, EventArgs e)
        {
           
            try
            {
                numPWMH3.Enabled = false;
                 trackBar4.Value = (int)Math.Min(numPWMH3.Value, trackBar4.Maximum);
                var iStatu = WriteReg(0x15, (short)(sender as NumericUpDown).Value, true, Width3Tips.ToString());
                numPWMH3.Enabled = true;
                if (!iStatu) { return; }
                if (iStatu) { ChangeStatu("D3 Pulse Wide Set OK!"); } else { ChangeStatu("D3 Pulse Wide Set Error!"); }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// PWM周期 D0周期   
        /// </summary>   
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numPWMT0_ValueChanged(object sender, EventArgs e)
        {
           
            try
            {
                numPWMT0.Enabled = false;
                // The period becomes the slider maximum, so the slider covers 0 to the period. The
                // period is written to registers 0x16 to 0x19 for D0 to D3. The same short cast
                // limit applies as for the widths.
                trackBar1.Maximum = (int)numPWMT0.Value;
                var iStatu = WriteReg(0x16, (short)(sender as NumericUpDown).Value, true, Cycle0Tips.ToString());
                numPWMT0.Enabled = true;
                if (!iStatu) { return; }
                if (iStatu) { ChangeStatu("D0 Period Set OK!"); } else { ChangeStatu("D0 Period Set Error!"); }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// PWM周期 D1周期
        /// </summary>   
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numPWMT1_ValueChanged(object sender, EventArgs e)
        {
            
            try
            {
                numPWMT1.Enabled = false;
                trackBar2.Maximum = (int)numPWMT1.Value;
                var iStatu = WriteReg(0x17, (short)(sender as NumericUpDown).Value, true, Cycle1Tips.ToString());
                numPWMT1.Enabled = true;
                if (!iStatu) { return; }
                if (iStatu) { ChangeStatu("D1 Period Set OK!"); } else { ChangeStatu("D1 Period Set Error!"); }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// PWM周期 D2周期
        /// </summary>   
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numPWMT2_ValueChanged(object sender, EventArgs e)
        {
           
            try
            {
                numPWMT2.Enabled = false;
                trackBar3.Maximum = (int)numPWMT2.Value;
                var iStatu = WriteReg(0x18, (short)(sender as NumericUpDown).Value, true, Cycle2Tips.ToString());
                numPWMT2.Enabled = true;
                if (!iStatu) { return; }
                if (iStatu) { ChangeStatu("D2  Period Set OK!"); } else { ChangeStatu("D2  Period Set Error!"); }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// PWM周期 D3周期
        /// </summary>   
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numPWMT3_ValueChanged(object sender, EventArgs e)
        {
            
            try
            {
                numPWMT3.Enabled = false;
                trackBar4.Maximum = (int)numPWMT3.Value;
                var iStatu = WriteReg(0x19, (short)(sender as NumericUpDown).Value, true, Cycle3Tips.ToString());
                numPWMT3.Enabled = true;
                if (!iStatu) { return; }
                if (iStatu) { ChangeStatu("D3  Period Set OK!"); } else { ChangeStatu("D3  Period Set Error!"); }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Setting Value raises ValueChanged, so dragging a slider goes through the same write path
        /// as typing a width.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            numPWMH0.Value = trackBar1.Value;
        }

        private void trackBar2_Scroll(object sender, EventArgs e)
        {
            numPWMH1.Value = trackBar2.Value;
        }

        private void trackBar3_Scroll(object sender, EventArgs e)
        {
            numPWMH2.Value = trackBar3.Value;
        }

        private void trackBar4_Scroll(object sender, EventArgs e)
        {
            numPWMH3.Value = trackBar4.Value;
        }

        /// <summary>
        /// Returns the control's current height in pixels.
        /// </summary>
        public int get_UserControlHeghit()
        {
            return this.Height;
        }

        private void chkPortView_CheckedChanged(object sender, EventArgs e)
        {
            // The port and PWM group is visible only while this box is checked.
            gb6.Visible = chkPortView.Checked;
        }

        /// <summary>
        /// Lets backspace (character 8) through. Any other key that is not a hex digit, compared
        /// after ToUpper so lowercase is accepted, is marked handled and never reaches the box.
        /// </summary>
        private void tbAddr_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
                return;

            string content = "0123456789ABCDEF";
            if (!content.Contains(e.KeyChar.ToString().ToUpper()))
            {
                e.Handled = true;
            }
        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            // Creates the window only when none exists or the old one was disposed. It is built
            // around the GyroParms2 array instance.
            if(frmGyroAutoCalPerms== null || frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms = new Framework.Control.Modular.GyroAutoCalPerms.Controls.FrmGyroAutoCalPerms(GyroParms2, new Framework.Control.Modular.GyroAutoCalPerms.Entity.FrmGyroAutoCalPermsOption()
                {
                    Protocol = ZalneTecProtocol.HexAAA55,
                    DeviceModel = this.DeviceModel
                });
            }
            frmGyroAutoCalPerms .Show();
            frmGyroAutoCalPerms.TopMost = true;
            // The 50 ms sleep blocks the UI thread between raising and dropping TopMost.
            Thread.Sleep(50);
            frmGyroAutoCalPerms.TopMost = false;
        }

        /// <summary>
        /// Requests registers 0x10 and 0x14, sleeping 100 ms on the UI thread after each request.
        /// It then opens or re-shows the advanced window with the GyroParms array. btnGyroAutoCal,
        /// not this button, is disabled during these steps.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            btnGyroAutoCal.Enabled = false;
            ChangeStatu("......");
            ReadReg(0x10,"");
            Thread.Sleep(100);
            ReadReg(0x14, "");
            Thread.Sleep(100);
            if (frmAdvanced == null || frmAdvanced.IsDisposed)
            {
                frmAdvanced = new FrmHWT9073CANAdvanced(GyroParms, "", this.DeviceModel);
            }
            frmAdvanced.Show();
            frmAdvanced.TopMost = true;
            Thread.Sleep(50);
            frmAdvanced.TopMost = false;
            ChangeStatu("......");
            btnGyroAutoCal.Enabled = true;
        }

        private void cmbRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbRange.Enabled = false;

            Int16 iRange = 0;
            // Indexes 0 to 3 map to 360, 720, 1080 and 2160, the same values UpdateReg maps back.
            // Any other index, such as -1, leaves 0, which is then written to register 0x18.
            switch (cmbRange.SelectedIndex)
            {
                case 0: iRange = 360; break;
                case 1: iRange = 720; break;
                case 2: iRange = 1080; break;
                case 3: iRange = 2160; break;
                default: break;
            }
            var sbStatu = WriteReg(0x18, iRange, true, SetRangeTips.ToString());
            cmbRange.Enabled = true;
            if (!sbStatu) { return; }
            if (sbStatu)
            {
                ChangeStatu(SetRangeSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetRangeFailedTips.ToString());
            }
        }

        /// <summary>
        /// Manual calibration runs only after the user confirms with OK. It writes 0 to register
        /// 0x19, waits 300 ms, then writes 3 to register 0x0E, both without a save. A modal
        /// instruction dialog follows. When it closes, 0 is written to register 0x0E with a save to
        /// end calibration.
        /// </summary>
        private void btnManual_Click(object sender, EventArgs e)
        {
            btnManual.Enabled = false;
            if (System.Windows.MessageBox.Show(LostWarningTips.ToString(), promptTips.ToString(), MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                btnManual.Enabled = true;
                return;
            }

            ChangeStatu(CalibrationRange1Tips.ToString());
            WriteReg(0x19, 0x00, false, CalibrationRangeTips.ToString());
            Thread.Sleep(300);
            WriteReg(0x0e, 0x03, false, CalibrationTips.ToString());
            // The message is joined from the two text halves around the current range text. That
            // joined string is then used as the format string, with the range text as its
            // argument.
            var strTmp =string.Format(CalibrationRange2Tips.ToString() + cmbRange.Text + CalibrationRange3Tips.ToString()  , cmbRange.Text);
            frmMsg = new FrmMsg(strTmp, System.Drawing.Color.Black, CalibrationEndTips.ToString(), 0, "");
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            frmMsg = null;
            WriteReg(0x0e, 0x00, true, CalibrationEndTips.ToString());
            ChangeStatu(CalibrationEndTips.ToString());
            btnManual.Enabled = true;
        }
        /// <summary>
        /// Accepts only digits, '.' and '-'. Empty or other input returns 0. It first tries the
        /// current culture, and if that fails it swaps '.' for ',' and tries once more. For
        /// example, "1.5" under a culture with a comma decimal fails, then parses as "1,5" and sets
        /// _isFrance. Text such as "-" fails both times and returns 0.
        /// </summary>
        public static double GetStringToDouble(string strVal)
        {
            double result = 0;
            //校验字符串是否合法
            string strTmp = strVal.Trim();
            bool isAllow = true;

            if (strTmp.Length > 0)
            {
                for (int i = 0; i < strTmp.Length; i++)
                {
                    if ("0123456789.-".Contains(strTmp.Substring(i, 1)) == false)
                    {
                        isAllow = false;
                        break;
                    }
                }
            }
            else
            {
                isAllow = false;
            }

            if (isAllow)
            {
                if (_isFrance) { strTmp = strTmp.Replace(".", ","); }

                for (int i = 0; i < 2; i++)
                {
                    if (double.TryParse(strTmp, out result))
                    {
                        if (i == 1) { _isFrance = true; }
                        break;
                    }
                    else
                    {
                        strTmp = strTmp.Replace(".", ",");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Does nothing for empty text. The text is parsed with the current culture's rules,
        /// range-checked, scaled by 10000, confirmed by the user, and then written to register 0x16
        /// with a save.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txtCFactors.Text == string.Empty)
            {
                return;
            }
            // The factor is limited to 2, so 2 × 10000 = 20000 still fits in Int16, and below
            // by the Int16 range.
            double factor = double.Parse(txtCFactors.Text);
            if (factor > 2 || factor * 10000 < short.MinValue)
            {
                System.Windows.MessageBox.Show(FactorRangeTips.ToString());
                return;
            }
            // The cast truncates toward zero: 1.23456 × 10000 = 12345.6 becomes 12345, which
            // UpdateReg would show as "1.23450".
            Int16 nData = (Int16)(factor * 10000);
            if (System.Windows.Forms.MessageBox.Show(LostWarningTips.ToString(), SystemPromptTips.ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            button1.Enabled = false;
            var iStatu = WriteReg(0x16, nData, true, CalibrationFactorsTips.ToString());
            button1.Enabled = true;
            if (!iStatu) { return; }
            if (iStatu) { ChangeStatu(SetFactorSuccessTips.ToString()); } else { ChangeStatu(SetFactorFaildTips.ToString()); }
        }

        /// <summary>
        /// Waits without freezing the UI. DoEvents processes pending messages, including the Invoke
        /// calls from DeviceModel_OnKeyUpdate, so replies can update fields during the wait.
        /// Thread.Sleep(10) keeps the loop from spinning.
        /// </summary>
        private void SleepWithEvents(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Starts zero-bias acquisition. It clears readStatu, writes 1 to register 0x0E without a
        /// save, and requests the two delay registers with a 100 ms pumped wait after each. If the
        /// delays add up to zero, it stops there. Otherwise it polls on a worker thread while a
        /// timed dialog is shown, and finally reports success only when readStatu is 0.
        /// </summary>
        private void btnAutoZero_Click(object sender, EventArgs e)
        {
            btnAutoZero.Enabled = false;
            ChangeStatu(ZeroOffsetTips.ToString());
            readStatu = -1;
            WriteReg(0x0e, 0x01, false, ObtainZeroTips.ToString());
            ReadReg(0x11, WaitingTimeTips.ToString());
            SleepWithEvents(100);
            ReadReg(0x13, WaitingTimeTips.ToString());
            SleepWithEvents(100);
            // The sum relies on the ERRDELAY2 and AutoZeroBiasNoMoveRange replies having been
            // handled during SleepWithEvents. Otherwise it uses whatever values were stored last.
            if (ErrDelayTimes[0] + ErrDelayTimes[1] == 0)
            {
                ChangeStatu(UnableWaitingTimeTips.ToString());
                btnAutoZero.Enabled = true;
                return;
            }
            bolReadThread = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.CountProcess));
            Console.WriteLine(ErrDelayTimes);
            string strMessage = string.Format(ExpectedThatTips.ToString()+(ErrDelayTimes[0] + ErrDelayTimes[1]).ToString("f0") + SecondsTips.ToString(), (ErrDelayTimes[0] + ErrDelayTimes[1]).ToString("f0"));
            strMessage += "|" + KeepWaitingTips.ToString();
            // The dialog's duration is the sum of the delays plus 3, in milliseconds. For example,
            // delays of 5 and 10 give 18000.
            frmMsg = new FrmMsg(strMessage, System.Drawing.Color.Black, "", (ErrDelayTimes[0] + ErrDelayTimes[1] + 3) * 1000, "");
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            frmMsg = null;
            // Clearing the flag makes CountProcess leave its loop on its next check, at most about
            // a second later.
            bolReadThread = false;
            ChangeStatu(readStatu == 0 ? this.ZeroSuccessTips.ToString() : ZeroFailedTips.ToString());
            btnAutoZero.Enabled = true;
        }

       
        /// <summary>
        /// Runs on a thread-pool thread. Once readStatu reaches 0, it tells the dialog about
        /// success with a 3000 value through Invoke and stops. Otherwise it requests register 0x0E,
        /// which holds the bias state, once per second until bolReadThread is cleared.
        /// </summary>
        void CountProcess(object state)
        {
            while (bolReadThread)
            {
                if (readStatu == 0)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        frmMsg.changeStatu(ZeroSuccessTips.ToString(), 3000);
                    }));
                    return;
                }
                ReadReg(0x0e, ZeroBiasStateTips.ToString());
                Thread.Sleep(1000);
            }
        }

        private void readMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the same full register read used when the panel loads parameters.
            ReadParameter();
        }

        /// <summary>
        /// Writes the PC clock, taken 440 ms ahead of now, to registers 0x30 to 0x33. Each value is
        /// two hex-formatted fields joined as a 16-bit number, and WriteReg sends the low byte
        /// first. For example, hour 14 with day 9 gives "0E09", sent as 09 then 0E. Milliseconds
        /// fill a whole register. The loop stops at the first refused write.
        /// </summary>
        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            bool bolStatu = false;
            List<string> calList = new List<string>();
            DateTime tm = DateTime.Now.AddMilliseconds(440);
            calList.Add(tm.Month.ToString("X2") + (tm.Year - 2000).ToString("X2"));
            calList.Add(tm.Hour.ToString("X2") + tm.Day.ToString("X2"));
            calList.Add(tm.Second.ToString("X2") + tm.Minute.ToString("X2"));
            calList.Add(tm.Millisecond.ToString("X4"));
            for (int i = 0; i < calList.Count; i++)
            {
                bolStatu = WriteReg((byte)(0x30 + i), System.Convert.ToInt16(calList[i], 16), true, CalibrationTimeTips.ToString());
                if(bolStatu == false)
                {
                    break;
                }
            }
            // A final save is sent whether or not the loop completed. The reported result only
            // reflects the last write attempted.
            WriteReg(0x00, 0x00, false, SaveTips.ToString());
            if (bolStatu)
            {
                ChangeStatu(CalibrationTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(CalibrationTimeFailedTips.ToString());
            }
        }

        /// <summary>
        /// Shared by all five output checkboxes. It is ignored whenever bStatu is not 0, which
        /// includes the state 2 set after the GPSCONFIG reply. An empty mask shows a warning and
        /// re-checks the clicked box, so at least one output stays selected. The mask is written to
        /// register 0x02 with a save.
        /// </summary>
        private void checkConext_Click(object sender, EventArgs e)
        {
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatu(SettingTips.ToString());
            try{
                Int16 sTemp = GetOutput();
                if(sTemp==0)
                {
                    System.Windows.MessageBox.Show(OutputNotNullTips.ToString());
                    ((System.Windows.Forms.CheckBox)sender).Checked =true;
                    sTemp = GetOutput();
                }
                if ((sTemp & 0x800) == 0x800)
                {
                    sTemp |= 0x100;
                    UpdateRSW(sTemp);
                }
                WriteReg(0x02, sTemp, true, contentTips.ToString());
                ChangeStatu(SettingTips.ToString());
            }
            catch (Exception) { 
            
            }
        }

     
        /// <summary>
        /// Decodes the output mask: bit 0x01 is time, 0x02 acceleration, 0x04 angular velocity,
        /// 0x08 Euler angle and 0x10 magnetism. For example, 0x0E checks acceleration, angular
        /// velocity and Euler angle. Higher bits are ignored. Setting Checked in code does not
        /// raise Click, so decoding a reply never triggers checkConext_Click.
        /// </summary>
        private void UpdateRSW(Int16 sTemp)
        {
            this.checkTime.Checked = ((sTemp & 0x01) == 0x01);
            this.checkAcceleration.Checked = ((sTemp & 0x02) == 0x02);
            this.checkangular_velocity.Checked = ((sTemp & 0x04) == 0x04);
            this.checkEuler_angle.Checked = ((sTemp & 0x08) == 0x08);
            this.checkMagnetism.Checked = ((sTemp & 0x10) == 0x10);
        }

        /// <summary>
        /// The inverse of UpdateRSW. Each checked box ORs in its bit, so time plus Euler angle
        /// gives 0x09, and no boxes gives 0.
        /// </summary>
        private Int16 GetOutput()
        {
            Int16 iRSW = 0;
            if (this.checkTime.Checked)
            {
                iRSW |= 0x01;
            }
            if (this.checkAcceleration.Checked)
            {
                iRSW |= 0x02;
            }
            if (this.checkangular_velocity.Checked)
            {
                iRSW |= 0x04;
            }
            if (this.checkEuler_angle.Checked)
            {
                iRSW |= 0x08;
            }
            if (this.checkMagnetism.Checked)
            {
                iRSW |= 0x10;
            }
            return iRSW;

        }
    }
}
