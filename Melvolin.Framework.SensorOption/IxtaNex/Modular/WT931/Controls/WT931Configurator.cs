/*
 * Builds a settings panel for a sensor device. It reads the device's configuration registers and
 * writes user changes back through DeviceModel. Ready subscribes DeviceModel_OnKeyUpdate, which
 * parses each hex register key and decimal value and passes them to UpdateReg on the UI thread.
 * UpdateReg forwards each value to any open alarm, calibration or gyro window, then sets the
 * matching combo box, check box or text. Going the other way, click and selection handlers compute
 * a short value and call WriteReg, which sends an unlock frame, the register write and an optional
 * save frame. ReadParameterTh sends one read request per address group and keeps bStatu at 1
 * meanwhile, so WriteReg refuses any writes that incoming values would otherwise trigger.
 */
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.MagCal.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.FunctionHint.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using System.Linq;

namespace Melvolin.IxtaNex.Modular.WT931.Controls
{
    /// <summary>
    /// The base configurator reaches this class through Ready, OnCloseing and ReadParameterTh.
    /// Everything else runs from control events wired in InitializeComponent. bStatu is the state
    /// shared between the reading thread and the UI handlers. UpdateReg also feeds the three
    /// child-window fields.
    /// </summary>
    public class WT931Configurator : WinformConfigurator
    {
        /// <summary>
        /// Item counts of the four D-mode combo boxes, taken once in the constructor, where index n
        /// belongs to cbModeDn. The D1, D2 and D3 handlers write only indices below these counts.
        /// </summary>
        private int[] ModeDCount { get; set; } = new int[4];

        #region 已翻译
        /// <summary>
        /// Two-language message texts. Each use turns one into a string with ToString before it
        /// goes to the status bar, a message box or WriteReg's description.
        /// </summary>
        private Lang VersionTips = new Lang { ZHCN = "版本号：", EN = "Version：", };
        private Lang OfflineTips = new Lang { ZHCN = "离线", EN = "offline", };
        private Lang OnlineTips = new Lang { ZHCN = "在线", EN = "online", };
        private Lang SaveTips = new Lang { ZHCN = "保存", EN = "save", };
        private Lang SetSuccessTips = new Lang { ZHCN = "设置成功！", EN = "Setting succeeded!", };
        private Lang SetFailedTips = new Lang { ZHCN = "设置失败！", EN = "Setting failed!", };
        private Lang SettingTips = new Lang { ZHCN = "正在设置......", EN = "Setting......", };
        private Lang RestoreSettingTips = new Lang { ZHCN = "恢复设置", EN = "Restore setting", };
        private Lang RestoreSetSuccessTips = new Lang { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!", };
        private Lang RestoreSetFailedTips = new Lang { ZHCN = "恢复设置失败！", EN = "Restore settings failed!", };
        private Lang SetSleepTips = new Lang { ZHCN = "设置睡眠", EN = "Set Sleep", };
        private Lang SetSleepSuccessTips = new Lang { ZHCN = "设置睡眠成功！", EN = "Successfully set sleep!", };
        private Lang SetSleepFailedTips = new Lang { ZHCN = "设置睡眠失败！", EN = "Failed set sleep!", };
        private Lang SetAlgorithmTips = new Lang { ZHCN = "设置算法", EN = "Set Algorithm", };
        private Lang SetAlgorithmSuccessTips = new Lang { ZHCN = "设置算法成功！", EN = "Setting algorithm succeeded!", };
        private Lang SetAlgorithmFailedTips = new Lang { ZHCN = "设置算法失败！", EN = "Setting algorithm failed!", };
        private Lang SetDirectionTips = new Lang { ZHCN = "设置安装方向", EN = "Setting the installation direction", };
        private Lang SetDirectionSuccessTips = new Lang { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!", };
        private Lang SetDirectionFailedTips = new Lang { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!", };
        private Lang OutputNotNullTips = new Lang { ZHCN = "输出内容不可为空！", EN = "The output content cannot be empty!", };
        private Lang SetReturnContentTips = new Lang { ZHCN = "设置回传内容", EN = "Set the returned content", };
        private Lang SetOutputShaftTips = new Lang { ZHCN = "设置输出轴标志", EN = "Set Output Shaft Flagt", };
        private Lang CalibrationHeightTips = new Lang { ZHCN = "校准高度", EN = "Calibration height", };
        private Lang CalibrationHeightSuccessTips = new Lang { ZHCN = "校准高度成功！", EN = "Height calibration succeeded!", };
        private Lang CalibrationHeightFailedTips = new Lang { ZHCN = "校准高度失败！", EN = "Height calibration failed!", };
        private Lang SetZaxisTips = new Lang { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero", };
        private Lang SetZaxisSuccessTips = new Lang { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero", };
        private Lang SetZaxisFailedTips = new Lang { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero", };
        private Lang SetAngleTips = new Lang { ZHCN = "设置角度参考", EN = "Set Angle Reference", };
        private Lang SetAngleSuccessTips = new Lang { ZHCN = "设置角度参考成功！", EN = "Angle reference set successfully", };
        private Lang SetAngleFailedTips = new Lang { ZHCN = "设置角度参考失败！", EN = "Failed to set angle reference", };
        private Lang SetBandwidthTips = new Lang { ZHCN = "设置带宽", EN = "Set bandwidth", };
        private Lang SetBandwidthSuccessTips = new Lang { ZHCN = "设置带宽成功！", EN = "Successfully set bandwidth!", };
        private Lang SetBandwidthFailedTips = new Lang { ZHCN = "设置带宽失败！", EN = "Failed set bandwidth!", };
        private Lang SetGPSTimeTips = new Lang { ZHCN = "设置GPS时区", EN = "Set GPS time zone", };
        private Lang SetGPSTimeSuccessTips = new Lang { ZHCN = "设置GPS时区成功！", EN = "Successfully set GPS time zone!", };
        private Lang SetGPSTimeFailedTips = new Lang { ZHCN = "设置GPS时区失败！", EN = "Failed set GPS time zone!", };
        private Lang SetCommunicationTips = new Lang { ZHCN = "设置通讯速率", EN = "Set communication rate", };
        private Lang RetrievalRateTips = new Lang { ZHCN = "回传速率", EN = "Retrieval rate", };
        private Lang IsNotNullTips = new Lang { ZHCN = "不可为空！", EN = "Cannot be blank!", };
        private Lang ValueRangeTips = new Lang { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F", };
        private Lang DeviceAddressTips = new Lang { ZHCN = "设备地址", EN = "Device address", };
        private Lang DeviceAddressSuccessTips = new Lang { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!", };
        private Lang DeviceAddressFailedTips = new Lang { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!", };
        private Lang D0ModeTips = new Lang { ZHCN = "D0 模式", EN = "D0 mode", };
        private Lang D1ModeTips = new Lang { ZHCN = "D1 模式", EN = "D1 mode", };
        private Lang D2ModeTips = new Lang { ZHCN = "D2 模式", EN = "D2 mode", };
        private Lang D3ModeTips = new Lang { ZHCN = "D3 模式", EN = "D3 mode", };
        private Lang AutomaticCalibrationTips = new Lang { ZHCN = "陀螺仪自动校准", EN = "Automatic calibration of gyroscope", };
        private Lang SetAutomaticSuccessTips = new Lang { ZHCN = "设置陀螺仪自动校准成功！", EN = "Automatic calibration of gyroscope", };
        private Lang SetAutomaticFailedTips = new Lang { ZHCN = "设置陀螺仪自动校准失败！", EN = "Setting automatic calibration of gyroscope failed!", };
        private Lang CancelAutomaticTips = new Lang { ZHCN = "取消陀螺仪自动校准", EN = "Cancel automatic calibration of gyroscope", };
        private Lang CancelAutomaticSuccessTips = new Lang { ZHCN = "取消陀螺仪自动校准成功！", EN = "Cancel automatic calibration of gyroscope", };
        private Lang CancelAutomaticFailedTips = new Lang { ZHCN = "取消陀螺仪自动校准失败！", EN = "Cancel automatic calibration of gyroscope", };
        private Lang CalibrationTimeTips = new Lang { ZHCN = "校准时间", EN = "Calibration time", };
        private Lang CalibrationTimeSuccessTips = new Lang { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!", };
        private Lang CalibrationTimeFailedTips = new Lang { ZHCN = "校准时间失败！", EN = "Calibration time Failed!", };
        #endregion

        #region 私有变量
        /// <summary>
        /// Created on the first btnAlarm click, and created again only after the old window has
        /// been disposed. While it is open, UpdateReg passes every register value to it.
        /// </summary>
        private Alarm formAlarm;
        /// <summary>
        /// Recreated only when null or disposed. ChechMagnetism runs only on that creation path,
        /// not when an existing window is shown again.
        /// </summary>
        private FrmCalibration frmCalibration = null; //磁场校准窗口
        private AccCal formAcc = null;//加计校准窗口

        /// <summary>
        /// Read flow: ReadParameterTh sets this to 1 and WriteReg refuses to write while it is 1. A
        /// reply for register 0x6B moves it to 2, and it returns to 0 500 ms after the read loop
        /// ends. Handlers that check for a nonzero value also stay idle while it is 2.
        /// </summary>
        private byte bStatu = 0;//0:空闲，1:其它操作进行中，2:读写配置命令中
        /// <summary>
        /// Created on the first btnGyroAutoCal click and reused while it is open. UpdateReg feeds
        /// it each register update.
        /// </summary>
        private FrmGyroAutoCalPerms frmGyroAutoCalPerms;
        /// <summary>
        /// Display texts for four gyro registers: [0] from 0x6F, [1] from 0x61, [2] from 0x6E and
        /// [3] from 0x63. Each starts empty and stays empty until the matching reply arrives.
        /// </summary>
        private string[] GyroParms = new string[] { "", "", "", "" };
        private DateTime startTime = DateTime.Now;
        private bool bolGoTo = true;
        #endregion


        /// <summary>
        /// Order matters here. InitializeComponent must run first so the controls exist, and the
        /// D-mode counts must be taken after the developer item has been added.
        /// </summary>
        public WT931Configurator()
        {
            InitializeComponent();
            // Removes the tenth rate entry. The index-to-register mapping in
            // cmbRate_SelectedIndexChanged and UpdateReg depends on this entry being gone.
            cmbRate.Items.RemoveAt(9);
            // Developers get a fifth D1 item, "CLR", after the four from the designer. Its index 4
            // then becomes a writable value for register 0x0F.
            if (IsDeveloper)
            {
                cbModeD1.Items.Add("CLR");
            }
            // Records the item counts after the developer-only "CLR" entry has been added, so the
            // D1 count includes that entry.
            ModeDCount[0] = cbModeD0.Items.Count;
            ModeDCount[1] = cbModeD1.Items.Count;
            ModeDCount[2] = cbModeD2.Items.Count;
            ModeDCount[3] = cbModeD3.Items.Count;
            // The three axis check boxes belong to register 0x75 and are shown only to developers.
            // UpdateReg also fills them only for developers.
            this.checkBox10.Visible = IsDeveloper;
            this.checkBox14.Visible = IsDeveloper;
            this.checkBox15.Visible = IsDeveloper;
            // Walks the control tree and enters only Panel and GroupBox children. The menu strip
            // and status strip are not entered.
            AddMouseEvent(this);
            // Cleared here and filled by Ready once a device model is attached.
            this.versionNumberLabel.Text = "";
            // The group holding air velocity, channel and upload interval is hidden, but UpdateReg
            // still fills its controls from registers 0x8F, 0x90 and 0x91.
            this.groupBox1.Visible = false;
            // Replaces the designer's eight items with seven, so register 0x8F values 0 to 6
            // select an item.
            cmbAirVelocity.Items.Clear();
            cmbAirVelocity.Items.Add("300");
            cmbAirVelocity.Items.Add("1200");
            cmbAirVelocity.Items.Add("2400");
            cmbAirVelocity.Items.Add("9600");
            cmbAirVelocity.Items.Add("19200");
            cmbAirVelocity.Items.Add("38400");
            cmbAirVelocity.Items.Add("62500");

        }

        #region 重写函数

        /// <summary>
         /// 准备工作
         /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it keeps a repeated Ready call from subscribing
            // twice.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            // The version is shown once per Ready call, and UpdateReg does not refresh it later.
            versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);

        }

        /// <summary>
        /// 监听设备数据(假设变更)
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // The value must fit a short. For example, 40000 is above 32767, so the parse fails
            // and the update is dropped. Key "6B" parses as 0x6B, while "6G" fails.
            byte reg;
            short data;
            // The key is a register address in hex and the value is a decimal short. Updates that
            // fail either parse are ignored.
            if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out data)
                && byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out reg))
            {
                // The update is marshalled onto the UI thread, because this event and
                // ReadParameterTh can run off it.
                this.Invoke(new Action<int>((input) =>
                {
                    // Control.Invoke blocks the calling thread until UpdateReg has returned on the
                    // UI thread, so each update is fully applied before the caller goes on.
                    UpdateReg(reg, data);
                }), 1);
            }
        }

        /// <summary>
        /// Shows msg exactly as given. Callers translate first by calling ToString on a Lang field,
        /// or they pass fixed English text. Called from the UI thread, Control.Invoke runs the
        /// delegate directly.
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Status text is always set through Invoke, so callers on any thread can use it.
            this.Invoke(new Action<int>((input) =>
            {
                this.statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// 在关闭窗口前执行
        /// </summary>
        public override void OnCloseing()
        {
            // Unsubscribes so a closed panel no longer receives device updates.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// 读取参数线程
        /// </summary>
        public override void ReadParameterTh()
        {
            //开启读取状态
            //读取中禁用窗口
            this.bStatu = 1;
            this.Invoke(new Action<int>((input) =>
            {
                // Hidden until a 0x63 reply above 4 shows it again in UpdateReg.
                this.btnGyroAutoCal.Visible = false;
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                // Disabling the whole control blocks user input to every child control until the
                // loop below has sent all requests.
                this.Enabled = false;
            }), 1);
            //删除重复的地址
            List<byte> readRegList = new List<byte>() {
                0x02,//返回内容
                0x03,//回传速率
                0x04,//波特率
                0x1A,//地址
                0x1F,//带宽
                0x21,
                0x23,//安装方向
                0x24,//算法
                0x63,//陀螺自动校准
                0x0E,//D0 模式
                0x0F,//D1 模式
                0x10,//D2 模式
                0x11,//D3 模式
                0x6B,//GPS时区
                0x01,
                0x12,
                0x16,
                0x2D,
                0x69,
                0x61,
                0x6E,
                0x6F,
                0x61,
                0x6E,
                0x63,
                0x84,
                0x8F,
                0x90,
                0x91,
                0x61,
                0x6E,
                0x75,//输出轴标志
                0x7F,
                0x83,
                0x6F
            };
            // Sorting puts the addresses in ascending order so the filter below can compare each
            // one only with the last address it kept. Duplicates such as 0x61, 0x6E and 0x63 then
            // sit next to each other.
            readRegList.Sort();
            List<UInt16> regAddrList = new List<ushort>();
            // With the list above, 15 addresses survive: 0x01, 0x0E, 0x12, 0x16, 0x1A, 0x1F, 0x23,
            // 0x2D, 0x61, 0x69, 0x6E, 0x75, 0x7F, 0x83 and 0x8F. UpdateReg handles 0x02, 0x03,
            // 0x04, 0x24, 0x63, 0x6B, 0x84, 0x90 and 0x91, but none of them is requested by its
            // own address.
            for (int i = 0; i < readRegList.Count; i++)
            {
                if (i == 0)
                {
                    regAddrList.Add(readRegList[i]);
                    continue;
                }
                // An address is kept only when it is more than 3 above the last kept one. For
                // example, 0x01 is kept and 0x02, 0x03 and 0x04 are dropped. 0x0E is kept, 0x0F to
                // 0x11 are dropped, and 0x12 is kept because 0x0E + 3 = 0x11 < 0x12. Later, 0x1F
                // is kept but 0x21 is dropped, since 0x1F + 3 = 0x22 is not below 0x21. A repeated
                // address is never kept twice.
                if (regAddrList[regAddrList.Count - 1] + 3 < (readRegList[i]))
                {
                    regAddrList.Add(readRegList[i]);
                }
            }
            // All 15 requests go out back to back, with no wait for replies. For i = 5 the padding
            // is 18 again. From i = 6 on, 6 % (i + 1) is 6, so the text is 24 characters.
            for (int i = 0; i < regAddrList.Count; i++)
            {
                // Drops the stored value for this address before the read request goes out.
                DeviceModel.RemoveKey(regAddrList[i].ToString("X2"));
                // The dot padding changes with i so that successive status texts differ. The width
                // is 18 + 6 % (i + 1): i = 0, 1 and 2 give 18 characters, i = 3 gives 20, and i =
                // 4 gives 19.
                ReadReg(regAddrList[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }

            // Runs as soon as the last request has been sent, so the panel is enabled again while
            // replies may still be arriving.
            this.Invoke(new Action<int>((input) =>
            {
                // ChangeStatuWithTranslate calls Invoke again. On the UI thread Control.Invoke
                // runs the delegate at once, so this nesting does not wait on itself.
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // The 500 ms wait keeps the busy state set while replies are still arriving. Combo
            // boxes updated from those replies raise their change handlers, and the state check
            // stops those handlers from writing the values straight back.
            Thread.Sleep(500);
            //关闭读取状态
            this.bStatu = 0;
        }
        #endregion

        #region 功能函数
        /// <summary>
        /// 更新寄存器状态(可根据项目进行修改)
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            // Open child windows receive every register update before this panel handles it.
            if ((this.formAcc != null) && (!this.formAcc.IsDisposed))
            {
                // Child windows get the raw value before any of the checks below, including values
                // for addresses this panel ignores.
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


            // An exception in one update goes to the console, and the rest of that update is
            // skipped. The next update is handled normally.
            try
            {
                // Setting SelectedIndex here raises SelectedIndexChanged when the index actually
                // changes, so the write handlers run with the device's value. WriteReg refuses
                // those writes while bStatu is 1, and cmbOrient's handler also returns while
                // bStatu is 2. Assigning Checked does not raise Click.
                switch (Addr)
                {
                    case 0x02:
                        //返回内容
                        this.UpdateRSW(sData);
                        // A reply for register 0x02 is what marks the device online.
                        // ReadParameterTh shows it as offline until then.
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;
                    case 0x03:
                        //回传速率
                        Console.WriteLine("返回....RRATE=" + sData.ToString("x2"));

                        if (sData >= 0x0B)
                        {
                            // Inverse of the mapping in cmbRate_SelectedIndexChanged. Register
                            // values from 0x0B upward map to index value − 2, because 0x0A has no
                            // entry in the list. Values past the end are clamped to the last item.
                            // For example, 0x0B maps to index 9.
                            cmbRate.SelectedIndex = sData - 0x02 >= (cmbRate.Items.Count) ? cmbRate.Items.Count - 1 : sData - 0x02;
                        }
                        else
                        {
                            // Values below 0x0B map to index value − 1, and 0 falls back to index
                            // 0. For example, 0x06 maps to index 5.
                            cmbRate.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        }
                        break;
                    // Register value n selects index n − 1, the inverse of
                    // cmbBaud_SelectedIndexChanged, which writes index + 1. Zero and negative
                    // values select index 0. A value of 10 or more is past the nine items, so the
                    // SelectedIndex setter throws and the catch below skips the update.
                    case 0x04:
                        //波特率
                        cmbBaud.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        break;
                    // Two uppercase hex digits with a 0x prefix, so 26 shows as "0x1A".
                    // btnChange_Click reads the text back in base 16, which accepts that prefix.
                    case 0x1A:
                        //设备地址
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                    // The D-mode cases accept only indices the combo box has. An out-of-range
                    // value leaves the current selection as it is.
                    case 0x0E:
                        //0 模式
                        if (sData >= 0 && sData < cbModeD0.Items.Count)
                        {
                            cbModeD0.SelectedIndex = sData;
                        }
                        break;
                    case 0x0F:
                        //1 模式
                        if (sData >= 0 && sData < cbModeD1.Items.Count)
                        {
                            cbModeD1.SelectedIndex = sData;
                        }
                        break;
                    case 0x10:
                        //2 模式
                        if (sData >= 0 && sData < cbModeD2.Items.Count)
                        {
                            cbModeD2.SelectedIndex = sData;
                        }
                        break;
                    case 0x11:
                        //3 模式
                        if (sData >= 0 && sData < cbModeD3.Items.Count)
                        {
                            cbModeD3.SelectedIndex = sData;
                        }
                        break;
                    // The register value is the bandwidth index itself, 0 to 6 for the seven
                    // designer items.
                    case 0x1F:
                        //带宽
                        if (sData >= 0 && sData < cmbBandWidth.Items.Count)
                        {
                            cmbBandWidth.SelectedIndex = sData;
                        }
                        break;
                    // The register value is the direction index itself. The designer gives two
                    // items, so only 0 and 1 are shown.
                    case 0x23:
                        //安装方向
                        if (sData >= 0 && sData < cmbOrient.Items.Count)
                        {
                            cmbOrient.SelectedIndex = sData;
                        }
                        break;

                    // The register value is the algorithm index, 0 or 1 with the designer's two
                    // items. A change raises cmbAlgrithm_SelectedIndexChanged, which also enables
                    // or disables btnZero_Z_Angle.
                    case 0x24:
                        //算法
                        if (sData >= 0 && sData < cmbAlgrithm.Items.Count)
                        {
                            cmbAlgrithm.SelectedIndex = sData;
                        }
                        break;
                    // The register value is the time-zone index, 0 to 24 for the 25 items.
                    case 0x6B:
                        //回传模式 数据回传时区
                        if (sData >= 0 && sData < cmbGps_Time_Zone.Items.Count)
                        {
                            cmbGps_Time_Zone.SelectedIndex = sData;
                        }
                        // 0x6B is the marker that moves the read state from 1 to 2.
                        if (bStatu == 1)
                        {
                            bStatu = 2;
                        }
                        break;
                    case 0x63:
                        // The box is checked when the register is 0, which the comment below
                        // describes as automatic mode. cbGyroAutoCal_Click writes 0 when checked
                        // and 1 when unchecked.
                        cbGyroAutoCal.Checked = sData == 0;
                        break;
                    // This case acts for developers only. A value above 15 or below 0 gives more
                    // than four binary digits, so PadLeft gets a negative width and throws, and
                    // the catch below skips the rest of the update.
                    case 0x75:
                        if (IsDeveloper)
                        {
                            //输出轴标志
                            string bits = Convert.ToString(sData, 2);
                            // Left-pads the value to 4 binary digits. Characters 1, 2 and 3 are
                            // bits 2, 1 and 0. For example, 5 becomes "0101", which checks
                            // checkBox15 and checkBox10 and clears checkBox14.
                            bits = "".PadLeft(4 - bits.Length, '0') + bits;
                            checkBox15.Checked = bits.Substring(1, 1) == "1";
                            checkBox14.Checked = bits.Substring(2, 1) == "1";
                            checkBox10.Checked = bits.Substring(3, 1) == "1";
                        }
                        break;
                    case 0x8F:
                        // Out-of-range values select the first item.
                        cmbAirVelocity.SelectedIndex = (sData < 0 || sData >= cmbAirVelocity.Items.Count) ? 0 : sData;
                        break;
                    // Channel and upload interval appear as plain decimal text in the hidden
                    // group.
                    case 0x90:
                        txtChannel.Text = sData.ToString();
                        break;
                    case 0x91:
                        txtUploadInterval.Text = sData.ToString();
                        break;
                    // Accepted without changing any control.
                    case 0x84:
                        //deviceId
                        break;

                }
                // A second switch is needed because 0x63 also has a case above, and one switch
                // cannot hold the same label twice.
                switch (Addr)
                {
                    case 0x6F:// 陀螺仪零小偏（-4095~4095，代表-4.095 ~ +4.095 °/S）。
                        // The raw value is shown divided by 1000 with 3 decimals. For example,
                        // 1234 becomes "1.234".
                        GyroParms[0] = (sData / 1000.0).ToString("f3");
                        break;
                    // Shown as the value divided by 1000 with three decimals, the same as 0x6F, so
                    // 500 becomes "0.500". Values above 32767 never arrive here, because the
                    // update is parsed as a short.
                    case 0x61://陀螺仪静态滤波系数（0~65535，越大越平稳但响应太迟）
                        GyroParms[1] = (sData / 1000.0).ToString("f3");
                        break;
                    // Shown as the raw integer, so 2000 stays "2000".
                    case 0x6E://静止检查使能时间（0~65535，设置静止状态的检测时间，单位ms）
                        GyroParms[2] = sData.ToString();
                        break;
                    // GyroParms[3] holds the raw switch value as text, so 0 shows as "0".
                    case 0x63://自动校准开关（0-自动，非0-禁止）
                        GyroParms[3] = sData.ToString();
                        // The parameter button is shown only for register values above 4.
                        btnGyroAutoCal.Visible = sData > 0x04;//陀螺自动校准按钮
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("err:" + ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// 解锁后写寄存器，可选保存
        /// </summary>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            {
                // Writes are refused only during state 1. State 2 still lets writes through here.
                if (bStatu == 1)
                {
                    return false;
                }
                // Each frame is 0xFF, 0xAA, the register, then the value with its low byte first.
                // For example, register 0x24 with value 0x0102 sends FF AA 24 02 01. The unlock
                // frame always comes first and the save frame last.
                List<byte[]> buffs = new List<byte[]>();
                //解锁
                buffs.Add(new byte[] { 0xff, 0xAA, 0x69, 0x88, 0xB5 });
                //写寄存器
                buffs.Add(new byte[] { 0xff, 0xAA, reg, (byte)value, (byte)(value >> 8) });
                // With isSave false, only the unlock frame and the write go out. Callers that need
                // a later save send a separate write to register 0x00.
                if (isSave)
                {
                    //保存
                    buffs.Add(new byte[] { 0xff, 0xAA, 0x00, 0x00, 0x00 });
                }
                // Frames go to DeviceModel one after another in list order. No reply is read here,
                // so true only means that the frames were passed on.
                for (int i = 0; i < buffs.Count; i++)
                {
                    DeviceModel.SendProtocolData(buffs[i], -1);
                }
                // The description stays in the status bar until the caller, or a later call,
                // replaces it.
                ChangeStatuWithTranslate(strDescribe);
                return true;
            }
        }
        /// <summary>
        /// Sends one read request and returns 1, or returns 0 if building or sending the frame
        /// throws. For example, address 0x6E sends FF AA 27 6E 00. No caller in this class uses the
        /// return value, and register values reach UpdateReg here only through
        /// DeviceModel_OnKeyUpdate.
        /// </summary>
        private int ReadReg(ushort Addr, string strDescribe)
        {
            try
            {
                // Read request: command 0x27, followed by the register address, low byte first.
                byte[] buff = new byte[] { 0xff, 0xAA, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                DeviceModel.SendProtocolData(buff, -1);
                ChangeStatuWithTranslate(strDescribe);
                return 1;
            }
            catch (Exception)
            { return 0; }
        }
        #region 事件函数

        #region AAA

        /// <summary>
        /// 默认值按钮的单击事件
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // This handler checks bStatu itself, so a reset is refused in both state 1 and state
            // 2, until the read loop has finished and its 500 ms wait is over.
            if (bStatu != 0)
                return;
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Writes 1 to register 0x00, then sends the save frame, which writes 0 to the same
            // register.
            if (WriteReg(0x00, 0x0001, true, RestoreSettingTips.ToString()))
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                // After the restore the host port is set to 9600 before the parameters are read
                // again.
                DeviceModel.SetSerialPortBaud(9600);
                ReadParameter();
                //发送广播
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
        }

        /// <summary>
        /// 休眠按钮的单击事件
        /// </summary>
        private void btnSleep_Click(object sender, EventArgs e)
        {
            // This handler has no bStatu check of its own, so only WriteReg's state-1 refusal
            // applies. The value is written without a save frame.
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg(0x22, 1, false, SetSleepTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
            }
            else ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
        }

        /// <summary>
        /// 报警值按钮的单击事件
        /// </summary>
        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // Only one alarm window is kept. Clicking again while it is open just shows it again.
            if (formAlarm == null || formAlarm.IsDisposed)
            {
                formAlarm = new Alarm(new AlarmOption
                {
                    DeviceModel = DeviceModel,
                    Protocol = ZalneTecProtocol.Normal,
                });
            }
            formAlarm.Show();
        }
        /// <summary>
        /// 算法下拉框的选中改变事件(RSW -> Alg)
        /// </summary>
        private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // There is no bStatu check here. During a read, WriteReg refuses the write while
            // bStatu is 1, but the button state below is still updated.
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg(0x24, (short)cmbAlgrithm.SelectedIndex, true, SetAlgorithmTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAlgorithmSuccessTips.ToString());
            }
            else ChangeStatuWithTranslate(SetAlgorithmFailedTips.ToString());
            // Z-angle zeroing is enabled only when the algorithm index is not 0.
            if (cmbAlgrithm.SelectedIndex == 0)
                btnZero_Z_Angle.Enabled = false;
            else
                btnZero_Z_Angle.Enabled = true;
        }
        /// <summary>
        /// 方向下拉框的选中内容改变事件
        /// </summary>
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns for any nonzero bStatu, so a direction value that arrives from the device
            // during a read is not written back.
            if (bStatu != 0)
                return;
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg(0x23, (short)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString()))
            {
                ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
            }
            else ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
        }

        #region 校准
        /// <summary>
        /// 加速度校准按钮的单击事件
        /// </summary>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks this handler until the dialog closes. Each click creates a new
            // dialog.
            btnAcceleration.Enabled = false;
            FrmAccCal frmAccCal = new FrmAccCal(new AccCalOption
            {
                DeviceModel = DeviceModel,
                Protocol = ZalneTecProtocol.Normal,
            });
            // The button stays disabled until the modal calibration dialog closes.
            frmAccCal.ShowDialog();
            btnAcceleration.Enabled = true;
        }

        /// <summary>
        /// Setting Checked in code does not raise Click, so checkBox1_Click does not run for these
        /// boxes, and the output register is written directly below. For example, if only the angle
        /// box was checked before, the value written is 0x0008 | 0x0002 | 0x0004 | 0x0010 = 0x001E.
        /// </summary>
        private void ChechMagnetism()
        {
            // Checks acceleration, velocity and magnetism output if any is off, then writes the
            // output mask. The list is filled but not read.
            List<string> list = new List<string>();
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
            WriteReg(0x02, GetOutput(), true, SetReturnContentTips.ToString());
        }
        /// <summary>
        /// 磁场校准按钮的单击事件
        /// </summary>
        private void btnMagnitude_Click(object sender, EventArgs e)
        {
            // Turns magnetism output on and writes the output register before the calibration
            // window opens.
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                // sender is null here. checkBox5 has just been checked, though, so GetOutput
                // includes bit 0x0010, sValue is not 0, and the cast of sender is never reached.
                checkBox1_Click(null, null);
            }
            if (frmCalibration == null || frmCalibration.IsDisposed)
            {
                ChechMagnetism();
                frmCalibration = new FrmCalibration(DeviceModel, ZalneTecProtocol.Normal);
            }
            frmCalibration.Show();
            // Setting TopMost to true and then back to false brings the window to the front
            // without leaving it pinned on top.
            frmCalibration.TopMost = true;
            frmCalibration.TopMost = false;
        }
        #endregion
        /// <summary>
        /// For example, with time, angle and quaternion checked the result is 0x0001 | 0x0008 |
        /// 0x0200 = 0x0209. The largest possible result, 0x0FFF, fits easily in a short.
        /// </summary>
        private short GetOutput()
        {
            // Bit layout: 0x0001 is time, and each following box takes the next bit, up to 0x0800
            // for GPS raw data. checkBox10, checkBox14 and checkBox15 are not part of this
            // register.
            short sTemp = 0;
            if (checkBox1.Checked) //时间
                sTemp |= 0x0001;
            if (checkBox2.Checked) //加速度
                sTemp |= 0x0002;
            if (checkBox3.Checked) //速度
                sTemp |= 0x0004;
            if (checkBox4.Checked) //角度
                sTemp |= 0x0008;
            if (checkBox5.Checked) //磁场
                sTemp |= 0x0010;
            if (checkBox6.Checked) //端口状态
                sTemp |= 0x0020;
            if (checkBox7.Checked) //气压高度
                sTemp |= 0x0040;
            if (checkBox8.Checked) //经度纬度
                sTemp |= 0x0080;
            if (checkBox9.Checked) //地速航向角
                sTemp |= 0x0100;
            if (checkBox11.Checked) //四元数
                sTemp |= 0x0200;
            if (checkBox12.Checked) //定位精度
                sTemp |= 0x0400;
            if (checkBox13.Checked) //GPS原始数据
                sTemp |= 0x0800;
            return sTemp;
        }
        /// <summary>
        /// For example, 0x0052 checks checkBox2 (0x0002), checkBox5 (0x0010) and checkBox7 (0x0040)
        /// and clears every other output box.
        /// </summary>
        private void UpdateRSW(Int16 sTemp)
        {
            // Each bit of the output register maps to one check box. This is the inverse of
            // GetOutput.
            checkBox1.Checked = ((sTemp & 0x0001) == 0x0001); //时间
            checkBox2.Checked = ((sTemp & 0x0002) == 0x0002); //加速度
            checkBox3.Checked = ((sTemp & 0x0004) == 0x0004); //速度
            checkBox4.Checked = ((sTemp & 0x0008) == 0x0008); //角度
            checkBox5.Checked = ((sTemp & 0x0010) == 0x0010); //磁场
            checkBox6.Checked = ((sTemp & 0x0020) == 0x0020); //端口状态
            checkBox7.Checked = ((sTemp & 0x0040) == 0x0040);
            checkBox8.Checked = ((sTemp & 0x0080) == 0x0080); //经度纬度
            checkBox9.Checked = ((sTemp & 0x0100) == 0x0100); //地速航向角
            checkBox11.Checked = ((sTemp & 0x0200) == 0x0200);///四元数
            checkBox12.Checked = ((sTemp & 0x0400) == 0x0400);//定位精度
            checkBox13.Checked = ((sTemp & 0x0800) == 0x0800);//GPS原始数据
            if (IsDeveloper)
            {
                //输出轴标志在输出内容中
                string hex = sTemp.ToString("x4");
                var bits = Convert.ToString(Convert.ToByte("0" + hex.Substring(0, 1), 16), 2);
            }

        }
        /// <summary>
        /// 返回内容方框的选中内容改变事件
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            // This Click handler is shared by checkBox1 to checkBox9 and checkBox11 to checkBox13.
            // A CheckBox toggles Checked before it raises Click, so GetOutput already sees the new
            // state.
            try
            {
                //是否可以多选
                short sValue = GetOutput();
                // An all-clear selection is refused: the box just clicked is checked again before
                // the write. sender must be a CheckBox here, because a cast of null throws and the
                // catch below swallows the whole write.
                if (sValue == 0)
                {
                    MessageBox.Show(OutputNotNullTips.ToString());
                    ((CheckBox)sender).Checked = true;
                    sValue = GetOutput();
                }
                // Whenever GPS raw data (0x0800) is selected, bit 0x0100 is forced on as well.
                // UpdateRSW then shows that forced bit in the check boxes before the value is
                // written.
                if ((sValue & 0x0800) == 0x0800)
                {
                    // For example, GPS raw data plus time gives 0x0801. That becomes 0x0901, and
                    // checkBox9 is checked on screen as well.
                    sValue |= 0x0100;
                    UpdateRSW(sValue);
                }
                // If the write is refused, the boxes keep the state the user clicked, and only the
                // success text is missing.
                bool bStatue = WriteReg(0x02, sValue, true, SetReturnContentTips.ToString());
                if (IsDeveloper)
                {
                    // For developers, turning angle output off clears and locks the three axis
                    // boxes and writes 0 to register 0x75. Turning it back on only unlocks them.
                    // Register 0x75 is not written again until one of them is clicked.
                    if (sender == checkBox4)
                    {
                        if (checkBox4.Checked) //角度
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
                            WriteReg(0x75, 0, true, SetOutputShaftTips.ToString());
                        }
                    }
                }
                // Only the first write decides whether success is shown. The result of the 0x75
                // write is not checked.
                if (bStatue)
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 高度校准按钮的单击事件
        /// </summary>
        private void btnHeight_Click(object sender, EventArgs e)
        {
            // Height calibration, Z zeroing and angle reference all write register 0x01, with the
            // values 3, 4 and 8. None of these handlers checks bStatu itself.
            if (WriteReg(0x01, 3, true, CalibrationHeightTips.ToString()))
            {
                ChangeStatuWithTranslate(CalibrationHeightSuccessTips.ToString());
            }
            else ChangeStatuWithTranslate(CalibrationHeightFailedTips.ToString());
        }

        /// <summary>
        /// 置零Z角度按钮的单击事件
        /// </summary>
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            if (WriteReg(0x01, 4, true, SetZaxisTips.ToString()))
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
        }

        /// <summary>
        /// 设置角度参考按钮的单击事件
        /// </summary>
        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            if (WriteReg(0x01, 8, true, SetAngleTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAngleSuccessTips.ToString());
            }
            else ChangeStatuWithTranslate(SetAngleFailedTips.ToString());
        }

        /// <summary>
        /// X （带宽）下拉框的选中内容改变事件
        /// </summary>
        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index, 0 to 6, is written to register 0x1F as it is, and UpdateReg maps the
            // value straight back to the index.
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg(0x1F, (short)cmbBandWidth.SelectedIndex, true, SetBandwidthTips.ToString()))
            {
                ChangeStatuWithTranslate(SetBandwidthSuccessTips.ToString());
            }
            else ChangeStatuWithTranslate(SetBandwidthFailedTips.ToString());
        }

        /// <summary>
        /// 数据回传的时区 GPS（时区）下拉框的选中内容改变事件
        /// </summary>
        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The one-second wait runs on the UI thread, so the panel does not respond during it.
            // The index, 0 to 24 for the 25 items, is cast to byte before it is written.
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Waits one second before writing the time zone.
            Thread.Sleep(1000);
            if (WriteReg(0x6B, (byte)cmbGps_Time_Zone.SelectedIndex, true, SetGPSTimeTips.ToString()))
            {
                ChangeStatuWithTranslate(SetGPSTimeSuccessTips.ToString());
            }
            else ChangeStatuWithTranslate(SetGPSTimeFailedTips.ToString());
        }

        /// <summary>
        /// 通讯速率/波特率 （BAUD）下拉表
        /// </summary>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, index 3 writes 4 to register 0x04. The host port then switches to the
            // number in the item text, and a write of 0 to register 0x00 with save follows at that
            // rate.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                // The new baud register value is sent at the old host baud rate.
                if (WriteReg(0x04, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        // After a short pause the host port switches to the chosen rate. The save
                        // frame that follows is then sent at the new speed.
                        Thread.Sleep(100);
                        // int.Parse needs the item text to be a plain number. A parse failure
                        // lands in the catch below and reports a failed setting.
                        DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                        WriteReg(0x00, 0, true, SaveTips.ToString());
                        ChangeStatuWithTranslate(SetSuccessTips.ToString());
                        //发送广播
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
        /// <summary>
        /// 回传速率下拉框的选中内容改变事件
        /// </summary>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The register value is index + 1, and register value 0x0A is skipped to match the
            // item removed in the constructor. For example, index 8 writes 9, and index 9 writes
            // 11 (0x0B).
            short value = (byte)(cmbRate.SelectedIndex + 1);
            if (cmbRate.SelectedIndex >= 0x09)
            {
                value++;
            }
            // Index 12, the last of the 13 items left after the constructor, writes 13 + 1 = 14
            // (0x0E). All written values fall in 1 to 9 and 11 to 14.
            if (WriteReg(0x03, value, true, RetrievalRateTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else ChangeStatuWithTranslate(SetFailedTips.ToString());
        }

        /// <summary>
        /// 更改设置/更改设备地址 画面更换按钮的单击事件
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // Empty text gets one message. Text that is not hex, or that is above 0x7F, gets the
            // range message, because ParseAddr returns int.MaxValue for text it cannot read. For
            // example, "7F" is accepted as 127, "80" is refused as 128, and "0x1A", the form
            // UpdateReg shows, is accepted as 26.
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
            }
            else if (ParseAddr(tbAddr.Text) > 0x7F)
            {
                MessageBox.Show(ValueRangeTips.ToString());
            }
            else
            {
                byte result = 0;
                result = Convert.ToByte(tbAddr.Text, 16);//8位16进制对应的一个数值型

                if (WriteReg(0x1A, result, true, DeviceAddressTips.ToString()))
                {
                    Thread.Sleep(100);
                    // The address is saved with a separate save write after a 100 ms pause.
                    WriteReg(0x00, 0, false, SaveTips.ToString());
                    ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
                }
            }
        }

        /// <summary>
        /// Parses in base 16 and turns any failure into int.MaxValue, so the caller needs only one
        /// range comparison.
        /// </summary>
        private static int ParseAddr(string text)
        {
            try
            {
                return Convert.ToInt32(text, 16);
            }
            catch (Exception)
            {
                return int.MaxValue;
            }
        }

        /// <summary>
        /// 0模式下拉表
        /// </summary>
        private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // D0 is written without the count check that the other three modes use.
            if (WriteReg(0x0E, (short)cbModeD0.SelectedIndex, true, D0ModeTips.ToString()))
            {
                ChangeStatuWithTranslate("D0 Mode Set OK!");
            }
            else ChangeStatuWithTranslate("D0 Mode Set Error!");
        }

        /// <summary>
        /// 1模式下拉表
        /// </summary>
        private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only indices below the recorded item count are written.
            if (cbModeD1.SelectedIndex < ModeDCount[1])
            {
                if (WriteReg(0x0F, (short)cbModeD1.SelectedIndex, true, D1ModeTips.ToString()))
                {
                    ChangeStatuWithTranslate("D1 Mode Set OK!");
                }
                else
                    ChangeStatuWithTranslate("D1 Mode Set Error!");
            }
        }

        /// <summary>
        /// 2模式下拉表
        /// </summary>
        private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD2.SelectedIndex < ModeDCount[2])
            {
                if (WriteReg(0x10, (short)cbModeD2.SelectedIndex, true, D2ModeTips.ToString()))
                {
                    ChangeStatuWithTranslate("D2 Mode Set OK!");
                }
                else ChangeStatuWithTranslate("D2 Mode Set Error!");
            }
        }

        /// <summary>
        /// 3模式下拉表
        /// </summary>
        private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD3.SelectedIndex < ModeDCount[3])
            {
                if (WriteReg(0x11, (short)cbModeD3.SelectedIndex, true, D3ModeTips.ToString()))
                {
                    ChangeStatuWithTranslate("D3 Mode Set OK!");
                }
                else ChangeStatuWithTranslate("D3 Mode Set Error!");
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

        private void cbGyroAutoCal_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The gyro window is created once and reused while it is open. TopMost is left true here,
        /// unlike the magnetic calibration window.
        /// </summary>
        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(GyroParms, new FrmGyroAutoCalPermsOption()
                {
                    DeviceModel = DeviceModel,
                    Protocol = ZalneTecProtocol.Normal,
                });
            }
            this.frmGyroAutoCalPerms.Show();
            // Starts a new parameter read after opening the window, so the values it shows come
            // from the device.
            this.ReadParameter();//读取参数
            this.frmGyroAutoCalPerms.TopMost = true;
        }
        /// <summary>
        /// 陀螺仪自动校准
        /// </summary>
        private void cbGyroAutoCal_Click(object sender, EventArgs e)
        {
            // This handler is wired to Click, not CheckedChanged, so the Checked assignment in
            // UpdateReg does not cause a write. A CheckBox flips Checked before it raises Click,
            // so this test sees the new state.
            if (cbGyroAutoCal.Checked)//选中使能
            {
                if (WriteReg(0x63, 0, true, AutomaticCalibrationTips.ToString()))
                {
                    ChangeStatuWithTranslate(SetAutomaticSuccessTips.ToString());
                }
                else ChangeStatuWithTranslate(SetAutomaticFailedTips.ToString());
            }
            else
            {
                if (WriteReg(0x63, 1, true, CancelAutomaticTips.ToString()))
                {
                    ChangeStatuWithTranslate(CancelAutomaticSuccessTips.ToString());
                }
                else
                    ChangeStatuWithTranslate(CancelAutomaticFailedTips.ToString());
            }
        }

        /// <summary>
        /// Shared by checkBox10, checkBox14 and checkBox15. The value is 0 to 7, and UpdateReg's
        /// 0x75 case reads it back in the same bit order. WriteReg's state-1 refusal is the only
        /// bStatu check.
        /// </summary>
        private void checkBox10_Click(object sender, EventArgs e)
        {
            // Builds a 3-bit value from the check boxes, with checkBox15 as bit 2 and checkBox10
            // as bit 0. For example, with checkBox15 and checkBox10 checked, "101" gives 5.
            short value = Convert.ToInt16(((checkBox15.Checked ? "1" : "0")//out2
                                        + (checkBox14.Checked ? "1" : "0")//out1
                                        + (checkBox10.Checked ? "1" : "0")), 2);//out0
            WriteReg(0x75, value, true, SetOutputShaftTips.ToString());
        }
        /// <summary>
        /// Recursion follows the nesting of panels and group boxes. Here that is one level: the gb
        /// groups, panel2 and groupBox1.
        /// </summary>
        private void AddMouseEvent(Control parentCtrl)
        {
            foreach (Control ctrl in parentCtrl.Controls)
            {
                if (ctrl is Panel || ctrl is GroupBox)
                {
                    AddMouseEvent(ctrl);
                    continue;
                }
                else if ((ctrl is Label) ||
                         (ctrl is Button) ||
                         (ctrl is TextBox) ||
                         (ctrl is ComboBox) ||
                         (ctrl is CheckBox))//默认认为CheckBox拥有上述事件
                {
                    // The tag is read but not used.
                    object value = ctrl.Tag;
                }
            }
        }

        private void UserNormal_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region 菜单项
        /// <summary>
        /// Wired to toolStripMenuItem2 in InitializeComponent.
        /// </summary>
        private void readMenuItem_Click(object sender, EventArgs e)
        {
            ReadParameter();
        }
        #endregion

        /// <summary>
        /// 校准时间
        /// </summary>
        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            // isOk stays false unless a write succeeds, so if the first word is refused, failure
            // is reported.
            bool isOk = false;
            List<string> timeWords = new List<string>();
            // Adds 440 ms so the time written is closer to the moment the frames reach the device.
            DateTime dt = DateTime.Now.AddMilliseconds(440);
            //月 年 小时 日 秒 分 毫秒 未占用
            timeWords.Add(dt.Month.ToString("X2") + (dt.Year - 2000).ToString("X2"));
            // Each word puts the first value in the high byte and the second in the low byte. For
            // example, hour 14 and day 5 give "0E05", which is 0x0E05, and WriteReg sends the low
            // byte 0x05 first, then 0x0E.
            timeWords.Add(dt.Hour.ToString("X2") + dt.Day.ToString("X2"));
            timeWords.Add(dt.Second.ToString("X2") + dt.Minute.ToString("X2"));
            // Milliseconds fill a whole word, so 999 gives "03E7".
            timeWords.Add(dt.Millisecond.ToString("X4"));
            // isSave is true, so each word write carries its own save frame.
            for (int i = 0; i < timeWords.Count; i++)
            {
                // The four words go to registers 0x30 to 0x33 in order, and the loop stops at the
                // first refused write.
                isOk = WriteReg((byte)(0x30 + i), Convert.ToInt16(timeWords[i], 16), true, CalibrationTimeTips.ToString());
                if (!isOk)
                    break;
            }
            // Sent after the loop whether or not the time writes succeeded. With isSave false,
            // this is the unlock frame plus a write of 0 to register 0x00.
            WriteReg(0x00, 0, false, SaveTips.ToString());
            if (isOk)
            {
                ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
            }
            else ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
        }

        #region Resource
/// <summary>
/// Holds timer1, which InitializeComponent creates with this container, so Dispose also releases
/// the timer.
/// </summary>
private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components are released only on an explicit Dispose, not from a finalizer, where
            // disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Melvolin.IxtaNex.Modular.WT931.Controls.WT931Configurator));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new FunctionHintJumpLink();
            this.cmbOrient = new System.Windows.Forms.ComboBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.btnSleep = new System.Windows.Forms.Button();
            this.cmbAlgrithm = new System.Windows.Forms.ComboBox();
            this.lblAlgrithm = new System.Windows.Forms.Label();
            this.lblOrient = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new FunctionHintJumpLink();
            this.btnGyroAutoCal = new System.Windows.Forms.Button();
            this.cbGyroAutoCal = new System.Windows.Forms.CheckBox();
            this.btnAcceleration = new System.Windows.Forms.Button();
            this.btnMagnitude = new System.Windows.Forms.Button();
            this.btnHeight = new System.Windows.Forms.Button();
            this.btnSet_Angle_Ref = new System.Windows.Forms.Button();
            this.btnZero_Z_Angle = new System.Windows.Forms.Button();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new FunctionHintJumpLink();
            this.cmbGps_Time_Zone = new System.Windows.Forms.ComboBox();
            this.lblGps_Time_Zone = new System.Windows.Forms.Label();
            this.cmbBandWidth = new System.Windows.Forms.ComboBox();
            this.lblBandWidth = new System.Windows.Forms.Label();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink5 = new FunctionHintJumpLink();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink4 = new FunctionHintJumpLink();
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.lblretrieval_rate = new System.Windows.Forms.Label();
            this.cmbRate = new System.Windows.Forms.ComboBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink6 = new FunctionHintJumpLink();
            this.cbModeD0 = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.cbModeD1 = new System.Windows.Forms.ComboBox();
            this.cbModeD2 = new System.Windows.Forms.ComboBox();
            this.cbModeD3 = new System.Windows.Forms.ComboBox();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSetLORA = new System.Windows.Forms.Button();
            this.txtDeviceId = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUploadInterval = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtChannel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbAirVelocity = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb6.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb1
            // 
            resources.ApplyResources(this.gb1, "gb1");
            this.gb1.Controls.Add(this.functionHintJumpLink1);
            this.gb1.Controls.Add(this.cmbOrient);
            this.gb1.Controls.Add(this.btnDefault);
            this.gb1.Controls.Add(this.btnAlarm);
            this.gb1.Controls.Add(this.btnSleep);
            this.gb1.Controls.Add(this.cmbAlgrithm);
            this.gb1.Controls.Add(this.lblAlgrithm);
            this.gb1.Controls.Add(this.lblOrient);
            this.gb1.Name = "gb1";
            this.gb1.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
            this.functionHintJumpLink1.JumpHint = "系统模块说明";
            this.functionHintJumpLink1.JumpLinkChinese = "https://manual.example/sensor-config#vBvhO";
            this.functionHintJumpLink1.JumpLinkEnglish = "";
            this.functionHintJumpLink1.Name = "functionHintJumpLink1";
            // 
            // cmbOrient
            // 
            resources.ApplyResources(this.cmbOrient, "cmbOrient");
            this.cmbOrient.FormattingEnabled = true;
            this.cmbOrient.Items.AddRange(new object[] {
            resources.GetString("cmbOrient.Items"),
            resources.GetString("cmbOrient.Items1")});
            this.cmbOrient.Name = "cmbOrient";
            this.cmbOrient.Tag = "InstallDirection";
            this.cmbOrient.SelectedIndexChanged += new System.EventHandler(this.cmbOrient_SelectedIndexChanged);
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Tag = "Reset";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnAlarm
            // 
            resources.ApplyResources(this.btnAlarm, "btnAlarm");
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.Tag = "Alarm";
            this.btnAlarm.UseVisualStyleBackColor = true;
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // btnSleep
            // 
            resources.ApplyResources(this.btnSleep, "btnSleep");
            this.btnSleep.Name = "btnSleep";
            this.btnSleep.Tag = "Sleep";
            this.btnSleep.UseVisualStyleBackColor = true;
            this.btnSleep.Click += new System.EventHandler(this.btnSleep_Click);
            // 
            // cmbAlgrithm
            // 
            resources.ApplyResources(this.cmbAlgrithm, "cmbAlgrithm");
            this.cmbAlgrithm.FormattingEnabled = true;
            this.cmbAlgrithm.Items.AddRange(new object[] {
            resources.GetString("cmbAlgrithm.Items"),
            resources.GetString("cmbAlgrithm.Items1")});
            this.cmbAlgrithm.Name = "cmbAlgrithm";
            this.cmbAlgrithm.Tag = "Algrithm";
            this.cmbAlgrithm.SelectedIndexChanged += new System.EventHandler(this.cmbAlgrithm_SelectedIndexChanged);
            // 
            // lblAlgrithm
            // 
            resources.ApplyResources(this.lblAlgrithm, "lblAlgrithm");
            this.lblAlgrithm.Name = "lblAlgrithm";
            this.lblAlgrithm.Tag = "Algrithm";
            // 
            // lblOrient
            // 
            resources.ApplyResources(this.lblOrient, "lblOrient");
            this.lblOrient.Name = "lblOrient";
            this.lblOrient.Tag = "InstallDirection";
            // 
            // gb2
            // 
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Controls.Add(this.functionHintJumpLink2);
            this.gb2.Controls.Add(this.btnGyroAutoCal);
            this.gb2.Controls.Add(this.cbGyroAutoCal);
            this.gb2.Controls.Add(this.btnAcceleration);
            this.gb2.Controls.Add(this.btnMagnitude);
            this.gb2.Controls.Add(this.btnHeight);
            this.gb2.Controls.Add(this.btnSet_Angle_Ref);
            this.gb2.Controls.Add(this.btnZero_Z_Angle);
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "校准模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://manual.example/sensor-config#vmDP0";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            this.functionHintJumpLink2.Name = "functionHintJumpLink2";
            // 
            // btnGyroAutoCal
            // 
            resources.ApplyResources(this.btnGyroAutoCal, "btnGyroAutoCal");
            this.btnGyroAutoCal.Name = "btnGyroAutoCal";
            this.btnGyroAutoCal.Tag = "GyroStabilizationTime";
            this.btnGyroAutoCal.UseVisualStyleBackColor = true;
            this.btnGyroAutoCal.Click += new System.EventHandler(this.btnGyroAutoCal_Click);
            // 
            // cbGyroAutoCal
            // 
            resources.ApplyResources(this.cbGyroAutoCal, "cbGyroAutoCal");
            this.cbGyroAutoCal.Name = "cbGyroAutoCal";
            this.cbGyroAutoCal.Tag = "GyroAutoCalibration";
            this.cbGyroAutoCal.UseVisualStyleBackColor = true;
            this.cbGyroAutoCal.CheckedChanged += new System.EventHandler(this.cbGyroAutoCal_CheckedChanged);
            this.cbGyroAutoCal.Click += new System.EventHandler(this.cbGyroAutoCal_Click);
            // 
            // btnAcceleration
            // 
            resources.ApplyResources(this.btnAcceleration, "btnAcceleration");
            this.btnAcceleration.Name = "btnAcceleration";
            this.btnAcceleration.Tag = "Accelration";
            this.btnAcceleration.UseVisualStyleBackColor = true;
            this.btnAcceleration.Click += new System.EventHandler(this.btnAcceleration_Click);
            // 
            // btnMagnitude
            // 
            resources.ApplyResources(this.btnMagnitude, "btnMagnitude");
            this.btnMagnitude.Name = "btnMagnitude";
            this.btnMagnitude.Tag = "MagneticFiled";
            this.btnMagnitude.UseVisualStyleBackColor = true;
            this.btnMagnitude.Click += new System.EventHandler(this.btnMagnitude_Click);
            // 
            // btnHeight
            // 
            resources.ApplyResources(this.btnHeight, "btnHeight");
            this.btnHeight.Name = "btnHeight";
            this.btnHeight.Tag = "ResetHeight";
            this.btnHeight.UseVisualStyleBackColor = true;
            this.btnHeight.Click += new System.EventHandler(this.btnHeight_Click);
            // 
            // btnSet_Angle_Ref
            // 
            resources.ApplyResources(this.btnSet_Angle_Ref, "btnSet_Angle_Ref");
            this.btnSet_Angle_Ref.Name = "btnSet_Angle_Ref";
            this.btnSet_Angle_Ref.Tag = "AngleReference";
            this.btnSet_Angle_Ref.UseVisualStyleBackColor = true;
            this.btnSet_Angle_Ref.Click += new System.EventHandler(this.btnSet_Angle_Ref_Click);
            // 
            // btnZero_Z_Angle
            // 
            resources.ApplyResources(this.btnZero_Z_Angle, "btnZero_Z_Angle");
            this.btnZero_Z_Angle.Name = "btnZero_Z_Angle";
            this.btnZero_Z_Angle.Tag = "ResetZaxisAngle";
            this.btnZero_Z_Angle.UseVisualStyleBackColor = true;
            this.btnZero_Z_Angle.Click += new System.EventHandler(this.btnZero_Z_Angle_Click);
            // 
            // gb3
            // 
            resources.ApplyResources(this.gb3, "gb3");
            this.gb3.Controls.Add(this.functionHintJumpLink3);
            this.gb3.Controls.Add(this.cmbGps_Time_Zone);
            this.gb3.Controls.Add(this.lblGps_Time_Zone);
            this.gb3.Controls.Add(this.cmbBandWidth);
            this.gb3.Controls.Add(this.lblBandWidth);
            this.gb3.Name = "gb3";
            this.gb3.TabStop = false;
            // 
            // functionHintJumpLink3
            // 
            resources.ApplyResources(this.functionHintJumpLink3, "functionHintJumpLink3");
            this.functionHintJumpLink3.JumpHint = "范围模块说明";
            this.functionHintJumpLink3.JumpLinkChinese = "https://manual.example/sensor-config#I4l1n";
            this.functionHintJumpLink3.JumpLinkEnglish = "";
            this.functionHintJumpLink3.Name = "functionHintJumpLink3";
            // 
            // cmbGps_Time_Zone
            // 
            resources.ApplyResources(this.cmbGps_Time_Zone, "cmbGps_Time_Zone");
            this.cmbGps_Time_Zone.FormattingEnabled = true;
            this.cmbGps_Time_Zone.Items.AddRange(new object[] {
            resources.GetString("cmbGps_Time_Zone.Items"),
            resources.GetString("cmbGps_Time_Zone.Items1"),
            resources.GetString("cmbGps_Time_Zone.Items2"),
            resources.GetString("cmbGps_Time_Zone.Items3"),
            resources.GetString("cmbGps_Time_Zone.Items4"),
            resources.GetString("cmbGps_Time_Zone.Items5"),
            resources.GetString("cmbGps_Time_Zone.Items6"),
            resources.GetString("cmbGps_Time_Zone.Items7"),
            resources.GetString("cmbGps_Time_Zone.Items8"),
            resources.GetString("cmbGps_Time_Zone.Items9"),
            resources.GetString("cmbGps_Time_Zone.Items10"),
            resources.GetString("cmbGps_Time_Zone.Items11"),
            resources.GetString("cmbGps_Time_Zone.Items12"),
            resources.GetString("cmbGps_Time_Zone.Items13"),
            resources.GetString("cmbGps_Time_Zone.Items14"),
            resources.GetString("cmbGps_Time_Zone.Items15"),
            resources.GetString("cmbGps_Time_Zone.Items16"),
            resources.GetString("cmbGps_Time_Zone.Items17"),
            resources.GetString("cmbGps_Time_Zone.Items18"),
            resources.GetString("cmbGps_Time_Zone.Items19"),
            resources.GetString("cmbGps_Time_Zone.Items20"),
            resources.GetString("cmbGps_Time_Zone.Items21"),
            resources.GetString("cmbGps_Time_Zone.Items22"),
            resources.GetString("cmbGps_Time_Zone.Items23"),
            resources.GetString("cmbGps_Time_Zone.Items24")});
            this.cmbGps_Time_Zone.Name = "cmbGps_Time_Zone";
            this.cmbGps_Time_Zone.Tag = "GPSTimeZone";
            this.cmbGps_Time_Zone.SelectedIndexChanged += new System.EventHandler(this.cmbGps_Time_Zone_SelectedIndexChanged);
            // 
            // lblGps_Time_Zone
            // 
            resources.ApplyResources(this.lblGps_Time_Zone, "lblGps_Time_Zone");
            this.lblGps_Time_Zone.Name = "lblGps_Time_Zone";
            this.lblGps_Time_Zone.Tag = "GPSTimeZone";
            // 
            // cmbBandWidth
            // 
            resources.ApplyResources(this.cmbBandWidth, "cmbBandWidth");
            this.cmbBandWidth.FormattingEnabled = true;
            this.cmbBandWidth.Items.AddRange(new object[] {
            resources.GetString("cmbBandWidth.Items"),
            resources.GetString("cmbBandWidth.Items1"),
            resources.GetString("cmbBandWidth.Items2"),
            resources.GetString("cmbBandWidth.Items3"),
            resources.GetString("cmbBandWidth.Items4"),
            resources.GetString("cmbBandWidth.Items5"),
            resources.GetString("cmbBandWidth.Items6")});
            this.cmbBandWidth.Name = "cmbBandWidth";
            this.cmbBandWidth.Tag = "BandWidth";
            this.cmbBandWidth.SelectedIndexChanged += new System.EventHandler(this.cmbBandWidth_SelectedIndexChanged);
            // 
            // lblBandWidth
            // 
            resources.ApplyResources(this.lblBandWidth, "lblBandWidth");
            this.lblBandWidth.Name = "lblBandWidth";
            this.lblBandWidth.Tag = "BandWidth";
            // 
            // gb4
            // 
            resources.ApplyResources(this.gb4, "gb4");
            this.gb4.Controls.Add(this.functionHintJumpLink5);
            this.gb4.Controls.Add(this.checkBox15);
            this.gb4.Controls.Add(this.checkBox14);
            this.gb4.Controls.Add(this.checkBox10);
            this.gb4.Controls.Add(this.checkBox1);
            this.gb4.Controls.Add(this.checkBox2);
            this.gb4.Controls.Add(this.checkBox3);
            this.gb4.Controls.Add(this.checkBox4);
            this.gb4.Controls.Add(this.checkBox5);
            this.gb4.Controls.Add(this.checkBox6);
            this.gb4.Controls.Add(this.checkBox7);
            this.gb4.Controls.Add(this.checkBox8);
            this.gb4.Controls.Add(this.checkBox9);
            this.gb4.Controls.Add(this.checkBox13);
            this.gb4.Controls.Add(this.checkBox11);
            this.gb4.Controls.Add(this.checkBox12);
            this.gb4.Name = "gb4";
            this.gb4.TabStop = false;
            // 
            // functionHintJumpLink5
            // 
            resources.ApplyResources(this.functionHintJumpLink5, "functionHintJumpLink5");
            this.functionHintJumpLink5.JumpHint = "内容模块说明";
            this.functionHintJumpLink5.JumpLinkChinese = "https://manual.example/sensor-config#z61X6";
            this.functionHintJumpLink5.JumpLinkEnglish = "";
            this.functionHintJumpLink5.Name = "functionHintJumpLink5";
            // 
            // checkBox15
            // 
            resources.ApplyResources(this.checkBox15, "checkBox15");
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Tag = "CheckAngleZ";
            this.checkBox15.UseVisualStyleBackColor = true;
            this.checkBox15.Click += new System.EventHandler(this.checkBox10_Click);
            // 
            // checkBox14
            // 
            resources.ApplyResources(this.checkBox14, "checkBox14");
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Tag = "CheckAngleY";
            this.checkBox14.UseVisualStyleBackColor = true;
            this.checkBox14.Click += new System.EventHandler(this.checkBox10_Click);
            // 
            // checkBox10
            // 
            resources.ApplyResources(this.checkBox10, "checkBox10");
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Tag = "CheckAngleX";
            this.checkBox10.UseVisualStyleBackColor = true;
            this.checkBox10.Click += new System.EventHandler(this.checkBox10_Click);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Tag = "CheckTime";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Tag = "CheckAcceleration";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Tag = "CheckVelocity";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Tag = "CheckAngle";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            this.checkBox4.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Tag = "CheckMagnetism";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Tag = "CheckPort";
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox7
            // 
            resources.ApplyResources(this.checkBox7, "checkBox7");
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Tag = "CheckPressure";
            this.checkBox7.UseVisualStyleBackColor = true;
            this.checkBox7.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox8
            // 
            resources.ApplyResources(this.checkBox8, "checkBox8");
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Tag = "CheckLocation";
            this.checkBox8.UseVisualStyleBackColor = true;
            this.checkBox8.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox9
            // 
            resources.ApplyResources(this.checkBox9, "checkBox9");
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Tag = "CheckPDOP";
            this.checkBox9.UseVisualStyleBackColor = true;
            this.checkBox9.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox13
            // 
            resources.ApplyResources(this.checkBox13, "checkBox13");
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Tag = "CheckGPSOriginal";
            this.checkBox13.UseVisualStyleBackColor = true;
            this.checkBox13.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox11
            // 
            resources.ApplyResources(this.checkBox11, "checkBox11");
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Tag = "CheckQuaternion";
            this.checkBox11.UseVisualStyleBackColor = true;
            this.checkBox11.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox12
            // 
            resources.ApplyResources(this.checkBox12, "checkBox12");
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Tag = "CheckPositioningAccuracy";
            this.checkBox12.UseVisualStyleBackColor = true;
            this.checkBox12.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // gb5
            // 
            resources.ApplyResources(this.gb5, "gb5");
            this.gb5.Controls.Add(this.functionHintJumpLink4);
            this.gb5.Controls.Add(this.lblCommunication_rate);
            this.gb5.Controls.Add(this.btnChange);
            this.gb5.Controls.Add(this.tbAddr);
            this.gb5.Controls.Add(this.lbldevice_address);
            this.gb5.Controls.Add(this.cmbBaud);
            this.gb5.Controls.Add(this.lblretrieval_rate);
            this.gb5.Controls.Add(this.cmbRate);
            this.gb5.Name = "gb5";
            this.gb5.TabStop = false;
            // 
            // functionHintJumpLink4
            // 
            resources.ApplyResources(this.functionHintJumpLink4, "functionHintJumpLink4");
            this.functionHintJumpLink4.JumpHint = "通讯模块说明";
            this.functionHintJumpLink4.JumpLinkChinese = "https://manual.example/sensor-config#GKWC7";
            this.functionHintJumpLink4.JumpLinkEnglish = "";
            this.functionHintJumpLink4.Name = "functionHintJumpLink4";
            // 
            // lblCommunication_rate
            // 
            resources.ApplyResources(this.lblCommunication_rate, "lblCommunication_rate");
            this.lblCommunication_rate.Name = "lblCommunication_rate";
            this.lblCommunication_rate.Tag = "BaudRate";
            // 
            // btnChange
            // 
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.Name = "btnChange";
            this.btnChange.Tag = "DeviceAddr";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // tbAddr
            // 
            resources.ApplyResources(this.tbAddr, "tbAddr");
            this.tbAddr.Name = "tbAddr";
            this.tbAddr.Tag = "DeviceAddr";
            // 
            // lbldevice_address
            // 
            resources.ApplyResources(this.lbldevice_address, "lbldevice_address");
            this.lbldevice_address.Name = "lbldevice_address";
            this.lbldevice_address.Tag = "DeviceAddr";
            // 
            // cmbBaud
            // 
            resources.ApplyResources(this.cmbBaud, "cmbBaud");
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            resources.GetString("cmbBaud.Items"),
            resources.GetString("cmbBaud.Items1"),
            resources.GetString("cmbBaud.Items2"),
            resources.GetString("cmbBaud.Items3"),
            resources.GetString("cmbBaud.Items4"),
            resources.GetString("cmbBaud.Items5"),
            resources.GetString("cmbBaud.Items6"),
            resources.GetString("cmbBaud.Items7"),
            resources.GetString("cmbBaud.Items8")});
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Tag = "BaudRate";
            this.cmbBaud.SelectedIndexChanged += new System.EventHandler(this.cmbBaud_SelectedIndexChanged);
            // 
            // lblretrieval_rate
            // 
            resources.ApplyResources(this.lblretrieval_rate, "lblretrieval_rate");
            this.lblretrieval_rate.Name = "lblretrieval_rate";
            this.lblretrieval_rate.Tag = "OutputRate";
            // 
            // cmbRate
            // 
            resources.ApplyResources(this.cmbRate, "cmbRate");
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
            resources.GetString("cmbRate.Items9"),
            resources.GetString("cmbRate.Items10"),
            resources.GetString("cmbRate.Items11"),
            resources.GetString("cmbRate.Items12"),
            resources.GetString("cmbRate.Items13")});
            this.cmbRate.Name = "cmbRate";
            this.cmbRate.Tag = "OutputRate";
            this.cmbRate.SelectedIndexChanged += new System.EventHandler(this.cmbRate_SelectedIndexChanged);
            // 
            // gb6
            // 
            resources.ApplyResources(this.gb6, "gb6");
            this.gb6.Controls.Add(this.functionHintJumpLink6);
            this.gb6.Controls.Add(this.cbModeD0);
            this.gb6.Controls.Add(this.label22);
            this.gb6.Controls.Add(this.label25);
            this.gb6.Controls.Add(this.label28);
            this.gb6.Controls.Add(this.label31);
            this.gb6.Controls.Add(this.cbModeD1);
            this.gb6.Controls.Add(this.cbModeD2);
            this.gb6.Controls.Add(this.cbModeD3);
            this.gb6.Name = "gb6";
            this.gb6.TabStop = false;
            // 
            // functionHintJumpLink6
            // 
            resources.ApplyResources(this.functionHintJumpLink6, "functionHintJumpLink6");
            this.functionHintJumpLink6.JumpHint = "接口模块说明";
            this.functionHintJumpLink6.JumpLinkChinese = "https://manual.example/sensor-config#JMX9Z";
            this.functionHintJumpLink6.JumpLinkEnglish = "";
            this.functionHintJumpLink6.Name = "functionHintJumpLink6";
            // 
            // cbModeD0
            // 
            resources.ApplyResources(this.cbModeD0, "cbModeD0");
            this.cbModeD0.FormattingEnabled = true;
            this.cbModeD0.Items.AddRange(new object[] {
            resources.GetString("cbModeD0.Items"),
            resources.GetString("cbModeD0.Items1"),
            resources.GetString("cbModeD0.Items2"),
            resources.GetString("cbModeD0.Items3")});
            this.cbModeD0.Name = "cbModeD0";
            this.cbModeD0.Tag = "D0Model";
            this.cbModeD0.SelectedIndexChanged += new System.EventHandler(this.cbModeD0_SelectedIndexChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.label22.Tag = "D0Model";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.label25.Tag = "D1Model";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.label28.Tag = "D2Model";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            this.label31.Tag = "D3Model";
            // 
            // cbModeD1
            // 
            resources.ApplyResources(this.cbModeD1, "cbModeD1");
            this.cbModeD1.FormattingEnabled = true;
            this.cbModeD1.Items.AddRange(new object[] {
            resources.GetString("cbModeD1.Items"),
            resources.GetString("cbModeD1.Items1"),
            resources.GetString("cbModeD1.Items2"),
            resources.GetString("cbModeD1.Items3")});
            this.cbModeD1.Name = "cbModeD1";
            this.cbModeD1.Tag = "D1Model";
            this.cbModeD1.SelectedIndexChanged += new System.EventHandler(this.cbModeD1_SelectedIndexChanged);
            // 
            // cbModeD2
            // 
            resources.ApplyResources(this.cbModeD2, "cbModeD2");
            this.cbModeD2.FormattingEnabled = true;
            this.cbModeD2.Items.AddRange(new object[] {
            resources.GetString("cbModeD2.Items"),
            resources.GetString("cbModeD2.Items1"),
            resources.GetString("cbModeD2.Items2"),
            resources.GetString("cbModeD2.Items3")});
            this.cbModeD2.Name = "cbModeD2";
            this.cbModeD2.Tag = "D2Model";
            this.cbModeD2.SelectedIndexChanged += new System.EventHandler(this.cbModeD2_SelectedIndexChanged);
            // 
            // cbModeD3
            // 
            resources.ApplyResources(this.cbModeD3, "cbModeD3");
            this.cbModeD3.FormattingEnabled = true;
            this.cbModeD3.Items.AddRange(new object[] {
            resources.GetString("cbModeD3.Items"),
            resources.GetString("cbModeD3.Items1"),
            resources.GetString("cbModeD3.Items2"),
            resources.GetString("cbModeD3.Items3")});
            this.cbModeD3.Name = "cbModeD3";
            this.cbModeD3.Tag = "D3Model";
            this.cbModeD3.SelectedIndexChanged += new System.EventHandler(this.cbModeD3_SelectedIndexChanged);
            // 
            // lbConnectStatus
            // 
            resources.ApplyResources(this.lbConnectStatus, "lbConnectStatus");
            this.lbConnectStatus.Name = "lbConnectStatus";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.versionNumberLabel);
            this.panel2.Controls.Add(this.lbConnectStatus);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Name = "panel2";
            // 
            // versionNumberLabel
            // 
            resources.ApplyResources(this.versionNumberLabel, "versionNumberLabel");
            this.versionNumberLabel.ForeColor = System.Drawing.Color.Blue;
            this.versionNumberLabel.Name = "versionNumberLabel";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Red;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnSetLORA);
            this.groupBox1.Controls.Add(this.txtDeviceId);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtUploadInterval);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtChannel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbAirVelocity);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnSetLORA
            // 
            resources.ApplyResources(this.btnSetLORA, "btnSetLORA");
            this.btnSetLORA.Name = "btnSetLORA";
            this.btnSetLORA.Tag = "LORA SET";
            this.btnSetLORA.UseVisualStyleBackColor = true;
            // 
            // txtDeviceId
            // 
            resources.ApplyResources(this.txtDeviceId, "txtDeviceId");
            this.txtDeviceId.Name = "txtDeviceId";
            this.txtDeviceId.Tag = "Device Id";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.Tag = "Device Id";
            // 
            // txtUploadInterval
            // 
            resources.ApplyResources(this.txtUploadInterval, "txtUploadInterval");
            this.txtUploadInterval.Name = "txtUploadInterval";
            this.txtUploadInterval.Tag = "Upload Interval";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Tag = "Upload Interval";
            // 
            // txtChannel
            // 
            resources.ApplyResources(this.txtChannel, "txtChannel");
            this.txtChannel.Name = "txtChannel";
            this.txtChannel.Tag = "Channel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Tag = "Channel";
            // 
            // cmbAirVelocity
            // 
            resources.ApplyResources(this.cmbAirVelocity, "cmbAirVelocity");
            this.cmbAirVelocity.FormattingEnabled = true;
            this.cmbAirVelocity.Items.AddRange(new object[] {
            resources.GetString("cmbAirVelocity.Items"),
            resources.GetString("cmbAirVelocity.Items1"),
            resources.GetString("cmbAirVelocity.Items2"),
            resources.GetString("cmbAirVelocity.Items3"),
            resources.GetString("cmbAirVelocity.Items4"),
            resources.GetString("cmbAirVelocity.Items5"),
            resources.GetString("cmbAirVelocity.Items6"),
            resources.GetString("cmbAirVelocity.Items7")});
            this.cmbAirVelocity.Name = "cmbAirVelocity";
            this.cmbAirVelocity.Tag = "Air velocity";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Tag = "Air velocity";
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem1});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.readMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.calTimeMenuItem_Click);
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Name = "statusStrip";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // WT931Configurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb6);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "WT931Configurator";
            this.Load += new System.EventHandler(this.UserNormal_Load);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.ComboBox cmbOrient;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnAlarm;
        private System.Windows.Forms.Button btnSleep;
        private System.Windows.Forms.ComboBox cmbAlgrithm;
        private System.Windows.Forms.Label lblAlgrithm;
        private System.Windows.Forms.Label lblOrient;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Button btnAcceleration;
        private System.Windows.Forms.Button btnMagnitude;
        private System.Windows.Forms.Button btnHeight;
        private System.Windows.Forms.Button btnSet_Angle_Ref;
        private System.Windows.Forms.Button btnZero_Z_Angle;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.ComboBox cmbGps_Time_Zone;
        private System.Windows.Forms.Label lblGps_Time_Zone;
        private System.Windows.Forms.ComboBox cmbBandWidth;
        private System.Windows.Forms.Label lblBandWidth;
        private System.Windows.Forms.GroupBox gb4;
        /// <summary>
        /// checkBox1 to checkBox9 and checkBox11 to checkBox13 are bits 0x0001 to 0x0800 of
        /// register 0x02, in that order.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.CheckBox checkBox12;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.Label lblCommunication_rate;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Label lbldevice_address;
        /// <summary>
        /// Nine items. Index + 1 is the register 0x04 value, and the item text is parsed as the
        /// host baud rate.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.Label lblretrieval_rate;
        /// <summary>
        /// 14 designer items, which become 13 after the constructor removes one.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbRate;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.ComboBox cbModeD0;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cbModeD1;
        private System.Windows.Forms.ComboBox cbModeD2;
        private System.Windows.Forms.ComboBox cbModeD3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox cbGyroAutoCal;
        private System.Windows.Forms.Button btnGyroAutoCal;
        /// <summary>
        /// checkBox15, checkBox14 and checkBox10 are bits 2, 1 and 0 of register 0x75, separate
        /// from the output mask.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox15;
        private System.Windows.Forms.CheckBox checkBox14;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.Label versionNumberLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtUploadInterval;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtChannel;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The constructor replaces the eight designer items with seven.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbAirVelocity;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSetLORA;
        private System.Windows.Forms.TextBox txtDeviceId;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        /// <summary>
        /// Menu item that starts a parameter read through readMenuItem_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        /// <summary>
        /// Menu item that writes the PC clock to registers 0x30 to 0x33 through
        /// calTimeMenuItem_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        /// <summary>
        /// Help links for the six groups. Each gets a hint text and link targets in
        /// InitializeComponent.
        /// </summary>
        private FunctionHintJumpLink functionHintJumpLink1;
        private FunctionHintJumpLink functionHintJumpLink2;
        private FunctionHintJumpLink functionHintJumpLink3;
        private FunctionHintJumpLink functionHintJumpLink5;
        private FunctionHintJumpLink functionHintJumpLink4;
        private FunctionHintJumpLink functionHintJumpLink6;

        #endregion
    }
}
