/*
 * A Windows Forms configurator panel for a sensor driven over Modbus through DeviceModel. It reads
 * the device's configuration registers, shows their values in the controls, and turns each control
 * change into register writes. ReadParameterTh sets bStatu to 1 and queues reads for a fixed
 * register list. Replies arrive through DeviceModel_OnKeyUpdate, which parses the hex key and the
 * decimal value and hands them to UpdateReg on the UI thread; UpdateReg passes every value to any
 * open child window and then updates the matching control. Writes go through WriteReg, which
 * refuses to send while bStatu is 1, can put an unlock write to register 105 first and can add a
 * save write to register 0 at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Control.Modular.AccCal.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.MagCal.Forms;
using System.Timers;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using System.Windows.Forms.Integration;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;

namespace Melvolin.IxtaNex.Modular.WT645_485.Controls
{
    public partial class WT645_485Configurator : WinformConfigurator
    {
        /// <summary>
        /// Item counts of the four D-port mode combo boxes, taken in the constructor after the
        /// developer-only D1 item is added; the D1 to D3 handlers only write indexes below these
        /// counts.
        /// </summary>
        private int[] ModeDCount { get; set; } = new int[4];

        /// <summary>
        /// 报警窗口
        /// </summary>
        Melvolin.Framework.Control.Modular.Alarm.Controls.Alarm formAlarm;
        /// <summary>
        /// 校准窗口
        /// </summary>
        FrmCalibration frmCalibration;

        /// <summary>
        /// 加速度计校准窗口
        /// </summary>
        AccCal formAcc;
        /// <summary>
        /// 数据读取状态
        /// </summary>
        byte bStatu = 0;

        /// <summary>
        /// 陀螺仪自动校准窗口
        /// </summary>
        FrmGyroAutoCalPerms frmGyroAutoCalPerms;

        /// <summary>
        /// Gyro auto-calibration values in text form, filled by UpdateReg from registers 111, 97,
        /// 110 and 99 in that slot order, and passed to the gyro auto-calibration window when it is
        /// created.
        /// </summary>
        private string[] GyroParms = new string[] { "", "", "", "" };
        /// <summary>
        /// 更新的时间
        /// </summary>
        DateTime startTime = DateTime.Now;

        bool bolGoTo = true;

        public WT645_485Configurator()
        {
            // The designer must build the controls first, because every following line edits their
            // item lists or visibility.
            InitializeComponent();
            // Drops the tenth output-rate entry. From here on cmbRate indexes no longer match
            // register values one to one, and both cmbRate_SelectedIndexChanged and the register 3
            // case in UpdateReg depend on this shift.
            cmbRate.Items.RemoveAt(9);
            // In developer mode D1 gets an extra choice. It is added before the counts below are
            // taken, so ModeDCount[1] includes it.
            if (IsDeveloper)
            {
                cbModeD1.Items.Add("CLR");
            }
            // Captured once here; the D-port handlers compare against these values and never
            // against the live item counts.
            ModeDCount[0] = cbModeD0.Items.Count;
            ModeDCount[1] = cbModeD1.Items.Count;
            ModeDCount[2] = cbModeD2.Items.Count;
            ModeDCount[3] = cbModeD3.Items.Count;
            // The three axis check boxes are bit flags of register 117 and can only be seen in
            // developer mode; UpdateReg and checkBox1_Click also touch them only when IsDeveloper
            // is set.
            checkBox10.Visible = IsDeveloper;
            checkBox14.Visible = IsDeveloper;
            checkBox15.Visible = IsDeveloper;
            // Runs after InitializeComponent so that the recursive walk finds every child control.
            AddMouseEvent(this);
            versionNumberLabel.Text = "";
            // The LoRa group, the output-content group and the sleep button are built by the
            // designer but hidden on this panel.
            groupBox1.Visible = false;
            gb4.Visible = false;
            btnSleep.Visible = false;      
            // The designer's eight air-rate entries are replaced by these seven. The register 143
            // case in UpdateReg treats any value outside 0 to 6 as index 0.
            cmbAirVelocity.Items.Clear();
            cmbAirVelocity.Items.Add("300");
            cmbAirVelocity.Items.Add("1200");
            cmbAirVelocity.Items.Add("2400");
            cmbAirVelocity.Items.Add("9600");
            cmbAirVelocity.Items.Add("19200");
            cmbAirVelocity.Items.Add("38400");
            cmbAirVelocity.Items.Add("62500");

        }

        /// <summary>
        /// Paired Chinese and English texts. Their ToString result is what the status bar and the
        /// message boxes show.
        /// </summary>
        private Lang VersionTips = new Lang() { ZHCN = "版本号：", EN = "Version：" };
        private Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        private Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        private Lang SaveTips = new Lang() { ZHCN = "保存", EN = "save" };
        private Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        private Lang SetFailedTips = new Lang() { ZHCN = "设置失败！", EN = "Setting failed!" };
        private Lang SettingTips = new Lang() { ZHCN = "正在设置......", EN = "Setting......" };
        private Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        private Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        private Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        private Lang SetSleepTips = new Lang() { ZHCN = "设置睡眠", EN = "Set Sleep" };
        private Lang SetSleepSuccessTips = new Lang() { ZHCN = "设置睡眠成功！", EN = "Successfully set sleep!" };
        private Lang SetSleepFailedTips = new Lang() { ZHCN = "设置睡眠失败！", EN = "Failed set sleep!" };
        private Lang SetAlgorithmTips = new Lang() { ZHCN = "设置算法", EN = "Set Algorithm" };
        private Lang SetAlgorithmSuccessTips = new Lang() { ZHCN = "设置算法成功！", EN = "Setting algorithm succeeded!" };
        private Lang SetAlgorithmFailedTips = new Lang() { ZHCN = "设置算法失败！", EN = "Setting algorithm failed!" };
        private Lang SetDirectionTips = new Lang() { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        private Lang SetDirectionSuccessTips = new Lang() { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        private Lang SetDirectionFailedTips = new Lang() { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };
        private Lang OutputNotNullTips = new Lang() { ZHCN = "输出内容不可为空！", EN = "The output content cannot be empty!" };
        private Lang SetReturnContentTips = new Lang() { ZHCN = "设置回传内容", EN = "Set the returned content" };
        private Lang SetOutputShaftTips = new Lang() { ZHCN = "设置输出轴标志", EN = "Set Output Shaft Flagt" };
        private Lang CalibrationHeightTips = new Lang() { ZHCN = "校准高度", EN = "Calibration height" };
        private Lang CalibrationHeightSuccessTips = new Lang() { ZHCN = "校准高度成功！", EN = "Height calibration succeeded!" };
        private Lang CalibrationHeightFailedTips = new Lang() { ZHCN = "校准高度失败！", EN = "Height calibration failed!" };
        private Lang SetZaxisTips = new Lang() { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        private Lang SetZaxisSuccessTips = new Lang() { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        private Lang SetZaxisFailedTips = new Lang() { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };
        private Lang SetAngleTips = new Lang() { ZHCN = "设置角度参考", EN = "Set Angle Reference" };
        private Lang SetAngleSuccessTips = new Lang() { ZHCN = "设置角度参考成功！", EN = "Angle reference set successfully" };
        private Lang SetAngleFailedTips = new Lang() { ZHCN = "设置角度参考失败！", EN = "Failed to set angle reference" };
        private Lang SetBandwidthTips = new Lang() { ZHCN = "设置带宽", EN = "Set bandwidth" };
        private Lang SetBandwidthSuccessTips = new Lang() { ZHCN = "设置带宽成功！", EN = "Successfully set bandwidth!" };
        private Lang SetBandwidthFailedTips = new Lang() { ZHCN = "设置带宽失败！", EN = "Failed set bandwidth!" };
        private Lang SetGPSTimeTips = new Lang() { ZHCN = "设置GPS时区", EN = "Set GPS time zone" };
        private Lang SetGPSTimeSuccessTips = new Lang() { ZHCN = "设置GPS时区成功！", EN = "Successfully set GPS time zone!" };
        private Lang SetGPSTimeFailedTips = new Lang() { ZHCN = "设置GPS时区失败！", EN = "Failed set GPS time zone!" };
        private Lang SetCommunicationTips = new Lang() { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        private Lang RetrievalRateTips = new Lang() { ZHCN = "回传速率", EN = "Retrieval rate" };
        private Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        private Lang ValueRangeTips = new Lang() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        private Lang DeviceAddressTips = new Lang() { ZHCN = "设备地址", EN = "Device address" };
        private Lang DeviceAddressSuccessTips = new Lang() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        private Lang DeviceAddressFailedTips = new Lang() { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };
        private Lang D0ModeTips = new Lang() { ZHCN = "D0 模式", EN = "D0 mode" };
        private Lang D1ModeTips = new Lang() { ZHCN = "D1 模式", EN = "D1 mode" };
        private Lang D2ModeTips = new Lang() { ZHCN = "D2 模式", EN = "D2 mode" };
        private Lang D3ModeTips = new Lang() { ZHCN = "D3 模式", EN = "D3 mode" };
        private Lang AutomaticCalibrationTips = new Lang() { ZHCN = "陀螺仪自动校准", EN = "Automatic calibration of gyroscope" };
        private Lang SetAutomaticSuccessTips = new Lang() { ZHCN = "设置陀螺仪自动校准成功！", EN = "Automatic calibration of gyroscope" };
        private Lang SetAutomaticFailedTips = new Lang() { ZHCN = "设置陀螺仪自动校准失败！", EN = "Setting automatic calibration of gyroscope failed!" };
        private Lang CancelAutomaticTips = new Lang() { ZHCN = "取消陀螺仪自动校准", EN = "Cancel automatic calibration of gyroscope" };
        private Lang CancelAutomaticSuccessTips = new Lang() { ZHCN = "取消陀螺仪自动校准成功！", EN = "Cancel automatic calibration of gyroscope" };
        private Lang CancelAutomaticFailedTips = new Lang() { ZHCN = "取消陀螺仪自动校准失败！", EN = "Cancel automatic calibration of gyroscope" };
        private Lang CalibrationTimeTips = new Lang() { ZHCN = "校准时间", EN = "Calibration time" };
        private Lang CalibrationTimeSuccessTips = new Lang() { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!" };
        private Lang CalibrationTimeFailedTips = new Lang() { ZHCN = "校准时间失败！", EN = "Calibration time Failed!" };
        private Lang CoefficientEmptyTips = new Lang() { ZHCN = "光纤陀螺仪温补系数不可为空！", EN = "Coefficient of fiber optic gyroscope removing not is empty!" };
        private Lang FiberOpticTips = new Lang() { ZHCN = "光纤陀螺仪温补系数", EN = "Fiber optic gyroscope removing coefficient" };
        private Lang FiberOpticSuccessTips = new Lang() { ZHCN = "设置光纤陀螺仪温补系数成功", EN = "Set the fiber optic gyroscope removing coefficient of success" };
        private Lang FiberOpticFailureTips = new Lang() { ZHCN = "设置光纤陀螺仪温补系数失败！", EN = "Set the fiber optic gyroscope removing coefficient of failure!" };
        private Lang coefficientXEmptyTips = new Lang() { ZHCN = "加速度X系数不可为空！", EN = "The acceleration coefficient X not is empty!" };
        private Lang coefficientYEmptyTips = new Lang() { ZHCN = "加速度Y系数不可为空！", EN = "Acceleration coefficient Y not is empty!" };
        private Lang coefficientZEmptyTips = new Lang() { ZHCN = "加速度Z系数不可为空！", EN = "The acceleration coefficient of Z not is empty!" };
        private Lang AngularCoefficientXTips = new Lang() { ZHCN = "角速度X系数不可为空！", EN = "Angular velocity coefficient X not is empty!" };
        private Lang AngularCoefficientYTips = new Lang() { ZHCN = "角速度Y系数不可为空！", EN = "Angular velocity coefficient Y not is empty!" };
        private Lang AngularCoefficientZTips = new Lang() { ZHCN = "角速度Z系数不可为空！", EN = "Angular velocity coefficient of Z not is empty!" };

        private Lang coefficientXTips = new Lang() { ZHCN = "加速度X系数系数", EN = "The acceleration coefficient X factor" };
        private Lang coefficientYTips = new Lang() { ZHCN = "加速度Y系数系数", EN = "The acceleration coefficient Y factor" };
        private Lang coefficientZTips = new Lang() { ZHCN = "加速度Z系数系数", EN = "The acceleration coefficient Z factor" };
        private Lang AngularXTips = new Lang() { ZHCN = "角速度X系数系数", EN = "Angular velocity coefficient coefficient of X" };
        private Lang AngularYTips = new Lang() { ZHCN = "角速度Y系数系数", EN = "Angular velocity coefficient coefficient of Y" };
        private Lang AngularZTips = new Lang() { ZHCN = "角速度Z系数系数", EN = "Angular velocity coefficient coefficient of Z" };
        private Lang coefficientXSuccessTips = new Lang() { ZHCN = "设置加速度X系数成功！", EN = "Set the acceleration coefficient X success!" };
        private Lang coefficientYSuccessTips = new Lang() { ZHCN = "设置加速度Y系数成功！", EN = "Set the acceleration coefficient Y success!" };
        private Lang coefficientZSuccessTips = new Lang() { ZHCN = "设置加速度Z系数成功！", EN = "Set the acceleration coefficient Z success!" };
        private Lang angularXSuccessTips = new Lang() { ZHCN = "设置角速度X系数成功！", EN = "Set the angular velocity coefficient X success!" };
        private Lang angularYSuccessTips = new Lang() { ZHCN = "设置角速度Y系数成功！", EN = "Set the angular velocity coefficient Y success!" };
        private Lang angularZSuccessTips = new Lang() { ZHCN = "设置角速度Z系数成功！", EN = "Set the angular velocity coefficient Z success!" };
        private Lang coefficientXFailedTips = new Lang() { ZHCN = "设置加速度X系数失败！", EN = "Set the acceleration coefficient X failed!" };
        private Lang coefficientYFailedTips = new Lang() { ZHCN = "设置加速度Y系数失败！", EN = "Set the acceleration coefficient Y failed!" };
        private Lang coefficientZFailedTips = new Lang() { ZHCN = "设置加速度Z系数失败！", EN = "Set the acceleration coefficient Z failed!" };
        private Lang angularXFailedTips = new Lang() { ZHCN = "设置角速度X系数失败！", EN = "Set the angular velocity coefficient X failed!" };
        private Lang angularYFailedTips = new Lang() { ZHCN = "设置角速度Y系数失败！", EN = "Set the angular velocity coefficient Y failed!" };
        private Lang angularZFailedTips = new Lang() { ZHCN = "设置角速度Z系数失败！", EN = "Set the angular velocity coefficient Z failed!" };

        /// <summary>
        /// Removing the handler before adding it keeps a single subscription even if Ready is
        /// called more than once, so each key update reaches UpdateReg only once.
        /// </summary>
        public override void Ready()
        {
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            // Shows the version number already stored in DeviceModel; Ready does not read it from
            // the device.
            versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(WT645_SensorKey.VersionNumber);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void OnCloseing()
        {
            // Detaches the key-update handler so that closing the panel stops further Invoke calls
            // into its controls.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// 读取配置参数线程
        /// </summary>
        public override void ReadParameterTh()
        {
            // Status 1 marks a read in progress: WriteReg refuses all writes, and the handlers
            // that check for a non-zero bStatu ignore the control changes that UpdateReg makes.
            bStatu = 1;
            // Runs on the UI thread. The integer argument is only there to fit Action<int> and is
            // ignored. The panel shows offline and is disabled until the read finishes and the
            // register 2 reply turns the indicator green.
            Invoke(new Action<int>((input) =>
            {
                btnGyroAutoCal.Visible = false;
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                Enabled = false;
            }), 1);
            // The list holds 32 entries with repeats (99, 110 and 111 twice each). After sorting,
            // the repeats sit next to each other and each copy gets its own read request.
            List<byte> regList = new List<byte>()
            {
                2, 3, 4, 26, 31, 33, 35, 36,
                99, 14, 15, 16, 17, 107, 1, 18,
                22, 45, 105, 97, 110, 111, 110, 99,
                132, 143, 144, 145, 117, 127, 131, 111
            };
            // Sorting lets the grouping below walk the registers in ascending order.
            regList.Sort();
            //按照第一个寄存器进行分组
            List<ushort> regFirstList = new List<ushort>();
            // Starts a new group whenever a register lies more than 3 above the start of the
            // current group. Example: sorted 1,2,3,4,14,15,16,17,18 gives group starts 1, 14 and
            // 18, because 18 > 14 + 3.
            for (int i = 0; i < regList.Count; i++)
            {
                if (i == 0)
                {
                    regFirstList.Add(regList[i]);
                    continue;
                }
                if (regFirstList[regFirstList.Count - 1] + 3 < regList[i])
                {
                    regFirstList.Add(regList[i]);
                }
            }
            // Automatic polling is paused for the whole batch so that its traffic does not mix
            // with these read requests.
            DataProcessorContext.AutoReadPause = true;
                for (int i = 0; i < regList.Count; i++)
                {
                    // Removing the cached key, in the same two-digit hex form that
                    // DeviceModel_OnKeyUpdate parses (107 gives "6B"), means a value can only
                    // reappear through a new reply.
                    DeviceModel.RemoveKey(regList[i].ToString("X2"));
                    // The dot padding only makes the status text change between requests. 18 is
                    // the length of the text, and 6 % (i + 1) adds 0 dots for i = 0 to 2, 2 dots
                    // for i = 3, 1 for i = 4, 0 for i = 5 and 6 dots from i = 6 on.
                    ReadReg(regList[i], "Read configuration".PadRight(18 + (6 % (i + 1)), '.'));
                }
            DataProcessorContext.AutoReadPause = false;
            // Re-enables the panel once all requests have been sent. Replies can still arrive
            // after this point.
            Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
            
                Enabled = true;
            }), 1);
            // The half-second wait keeps bStatu non-zero while late replies set controls, so
            // handlers that check bStatu do not write those values back.
            Thread.Sleep(500);
            bStatu = 0;
        }

        /// <summary>
        /// Called on the UI thread with a register number and its signed 16-bit value. Any open
        /// accelerometer, alarm or gyro auto-calibration window is updated first; after that, two
        /// switches set the controls. Register 99 appears in both switches.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            if (formAcc != null && !formAcc.IsDisposed)
            {
                //调用更加速度计校准窗口更新的数据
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

            // An exception from any control update is only written to the console, so one bad
            // value cannot break the update loop that calls this method.
            try
            {
                switch (Addr)
                {
                    // Register 2 is the output-content bit mask. A reply for it is also taken as
                    // proof that the device is online, so the indicator turns green.
                    case 2:
                        UpdateRSW(sData);
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;
                    case 3:
                        Console.WriteLine("返回....RRATE=" + sData.ToString("x2"));
                        // Undoes the shift made by removing item 9 in the constructor. Values of
                        // 11 and above map to index sData - 2, capped at the last index (11 gives
                        // 9, 12 gives 10); lower values map to sData - 1, and 0 or negative values
                        // map to 0 (5 gives 4).
                        if (sData >= 11)
                        {
                            cmbRate.SelectedIndex = (sData - 2) >= cmbRate.Items.Count ? cmbRate.Items.Count - 1 : sData - 2;
                        }
                        else
                        {
                            cmbRate.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        }
                        break;
                    case 4:
                        // The baud register counts from 1, so the value 1 selects the first entry;
                        // 0 or negative values also select it.
                        cmbBaud.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        break;
                    case 26:
                        // Shown as 0x-prefixed hex, which is the form btnChange_Click parses back
                        // with base 16.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                    case 14:
                        // Mode registers 14 to 17 map directly to item indexes; out-of-range
                        // values leave the current selection as it is.
                        if (sData >= 0 && sData < cbModeD0.Items.Count){ cbModeD0.SelectedIndex = sData; }
                        break;
                    case 15:
                        if (sData >= 0 && sData < cbModeD1.Items.Count) { cbModeD1.SelectedIndex = sData; }
                        break;
                    case 16:
                        if (sData >= 0 && sData < cbModeD2.Items.Count) { cbModeD2.SelectedIndex = sData; }
                        break;
                    case 17:
                        if (sData >= 0 && sData < cbModeD3.Items.Count) {cbModeD3.SelectedIndex = sData;}
                        break;
                    case 35:
                        if (sData >= 0 && sData < cmbOrient.Items.Count)
                        {
                            cmbOrient.SelectedIndex = sData;
                        }
                        break;
                    case 36:
                        if (sData >= 0 && sData < cmbAlgrithm.Items.Count)
                        {
                            cmbAlgrithm.SelectedIndex = sData;
                        }
                        break;
                    case 107:
                        if (sData >= 0 && sData < cmbGps_Time_Zone.Items.Count)
                            cmbGps_Time_Zone.SelectedIndex = sData;

                        // Register 107 moves a running read from status 1 to status 2. WriteReg
                        // accepts writes again from then on, while the handlers that check for a
                        // non-zero bStatu still ignore changes until ReadParameterTh resets it to
                        // 0.
                        if (bStatu == 1)
                        {
                            bStatu = 2;
                        }
                        break;
                    case 31:
                        if (sData >= 0 && sData < cmbBandWidth.Items.Count)
                        {
                            cmbBandWidth.SelectedIndex = sData;
                        }
                        break;
                    case 99:
                        // 0 means auto-calibration is on, the inverse of what one might expect;
                        // cbGyroAutoCal_Click writes 0 when checked and 1 when unchecked.
                        cbGyroAutoCal.Checked = (sData == 0);
                        break;
                    default:
                        break;
                }
                switch (Addr)
                {
                    case 111:
                        // Registers 111 and 97 are shown in thousandths with three decimals: 1500
                        // becomes "1.500".
                        GyroParms[0] = (sData / 1000.0D).ToString("f3");
                        break;
                    case 97:
                        GyroParms[1] = (sData / 1000.0D).ToString("f3");
                        break;
                    case 110:
                        GyroParms[2] = sData.ToString();
                        break;
                    case 99:
                        GyroParms[3] = sData.ToString();
                        // The gyro calibration button appears only when register 99 holds a value
                        // above 4, and ReadParameterTh hides it at the start of each read.
                        btnGyroAutoCal.Visible = sData > 4;
                        break;
                    case 117:
                        //光纤陀螺仪
                        if (IsDeveloper)
                        {
                            // Pads the binary form to four digits and reads the lower three as the
                            // Z, Y and X flags, matching checkBox10_Click. Example: 5 gives "101",
                            // then "0101", so Z and X are checked and Y is not. Values of 16 or
                            // more have more than four digits, PadLeft then gets a negative width
                            // and throws, and the catch below logs it.
                            var bits = Convert.ToString(sData,2);
                            bits = "".PadLeft(4 - bits.Length, '0') + bits;
                            checkBox15.Checked = bits.Substring(1, 1) == "1";
                            checkBox14.Checked = bits.Substring(2, 1) == "1";
                            checkBox10.Checked = bits.Substring(3, 1) == "1";
                        }                      
                        break;
                    case 143:
                        // Values outside the seven entries set by the constructor fall back to the
                        // first entry.
                        cmbAirVelocity.SelectedIndex = (sData < 0 || sData >= cmbAirVelocity.Items.Count) ? 0 : sData;
                        break;
                    case 144:
                        txtChannel.Text = sData.ToString();
                        break;
                    case 145:
                        txtUploadInterval.Text = sData.ToString();
                        break;
                    case 132:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("err:" + e.Message);
            }
        }

        /// <summary>
        /// 数据状态更新委托
        /// </summary>
        /// <param name="deviceModel"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            //如果更新数据转换可以成功
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out short data)
                && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out byte reg))
            {
                //更新数据显示
                Invoke(new Action<int>((input) => { UpdateReg(reg, data); }), 1);
            }
        }

        /// <summary>
        /// 改变状态
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Uses Invoke so that it can be called from ReadParameterTh's background thread as
            // well as from the UI thread.
            Invoke(new Action<int>((input) =>
            {
                statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="reg">寄存器地址</param>
        /// <param name="value">数据</param>
        /// <param name="isSave">是否保存</param>
        /// <param name="strDescribe">描述</param>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe, bool IsUnlock = true)
        {
            // Writes are refused only while a read is at status 1. Status 2, reached once register
            // 107 arrives, lets writes through.
            if (bStatu == 1)
            {
                return false;
            }
            // Without an ADDR entry in DeviceModel no frame can be addressed, so nothing is sent
            // and the caller gets false.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out byte addr))
            {
                // Polling is paused only while the frames are queued. The result depends only on
                // the busy check and the address lookup, not on any device reply.
                DataProcessorContext.AutoReadPause = true;
                List<byte[]> cmds = new List<byte[]>();
                if (IsUnlock)
                {
                    // The unlock frame goes first, so the value write that follows is accepted.
                    // Callers that write several registers in a row pass false after the first
                    // write.
                    cmds.Add(Modbus16Utils.GetWrite(addr, 105, 0xB588));
                }
                cmds.Add(Modbus16Utils.GetWrite(addr, reg, value));
                if (isSave)
                {
                    // Writing 0 to register 0 comes last, after the value, and stores the change
                    // on the device.
                    cmds.Add(Modbus16Utils.GetWrite(addr, 0, 0x0000));
                }
                for (int i = 0; i < cmds.Count; i++)
                {
                    DeviceModel.SendProtocolData(cmds[i]);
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
        /// 发送 查询指令
        /// </summary>
        /// <param name="reg">寄存器地址</param>
        /// <param name="strDescribe">描述</param>
        /// <returns></returns>
        private int ReadReg(ushort reg, string strDescribe)
        {
            if (DeviceModel.GetDeviceDataToByte("ADDR", out byte addr))
            {
                try
                {
                    // Every request asks for four consecutive registers from reg, so one request
                    // can bring back several keys.
                    var cmd = Modbus16Utils.GetRead(addr, reg, 4);
                    DeviceModel.SendProtocolData(cmd);                    
                    ChangeStatuWithTranslate(strDescribe);
                }
                catch (Exception)
                {
                    // 0 is returned for a missing address and for an exception while building or
                    // sending the request; 1 only means the request was sent.
                    return 0;
                }
            }
            else
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 默认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Ignored while a read is running or finishing.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Register 0 receives 1 without a save; the handler only goes on if WriteReg accepted
            // it.
            if (WriteReg(0, 1, false, RestoreSettingTips.ToString(), true))
            {
                // After the reset the panel switches its own address and baud to the values it
                // expects from the device, and then sends the save under those settings.
                Thread.Sleep(50);
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(9600);
                WriteReg(0, 0, false, SaveTips.ToString(), true);
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // The read runs on a background thread, so its replies arrive while writes are blocked.
                ReadParameter();
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置睡眠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSleep_Click(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Register 34 set to 1, with save.
            if (WriteReg(34, 0x0001, true, SetSleepTips.ToString(), true))
            {
                ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
            }
        }

        /// <summary>
        /// 报警设置界面打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // One alarm window at a time: a new one is created only if none exists or the old one
            // was closed and disposed, so UpdateReg keeps sending register values to the current
            // window.
            if (formAlarm == null || formAlarm.IsDisposed)
            {
                formAlarm = new Melvolin.Framework.Control.Modular.Alarm.Controls.Alarm(new AlarmOption() {DeviceModel = DeviceModel, Protocol = ZalneTecProtocol.Modbus });
            }
            formAlarm.Show();
        }

        /// <summary>
        /// 算法切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler does not check bStatu. A selection made by UpdateReg while bStatu is 1
            // is refused by WriteReg and shows the failure text; at status 2 it is written back.
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg(36, (short)cmbAlgrithm.SelectedIndex, true, SetAlgorithmTips.ToString(), true))
            {
                ChangeStatuWithTranslate(SetAlgorithmSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAlgorithmFailedTips.ToString());
            }
            // Z-angle zeroing is only enabled for the second algorithm entry, index 1, whatever
            // the write result.
            btnZero_Z_Angle.Enabled = (cmbAlgrithm.SelectedIndex == 1);
        }

        /// <summary>
        /// 方向修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped during a read so that values set by UpdateReg are not written straight back.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg(35, (short)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString(), true))
            {
                ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
            }
        }

        /// <summary>
        /// 加速度标定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the modal dialog is open, so the dialog cannot be
            // opened twice.
            btnAcceleration.Enabled = false;
            FrmAccCal frm = new FrmAccCal(new AccCalOption() { DeviceModel = DeviceModel, Protocol = ZalneTecProtocol.Modbus });
            frm.ShowDialog();
            btnAcceleration.Enabled = true;
        }

        /// <summary>
        /// 调整加速度、磁场、角度数据输出
        /// </summary>
        private void ChechMagnetism()
        {
            // Only the count of this list is used: it is non-empty when at least one of the
            // acceleration, angular-velocity or magnetic-field boxes had to be turned on.
            List<string> regList = new List<string>();
            if (!checkBox2.Checked)
            {
                checkBox2.Checked = true;
                regList.Add("2");
            }
            if (!checkBox3.Checked)
            {
                checkBox3.Checked = true;
                regList.Add("3");
            }
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                regList.Add("5");
            }

            if (regList.Count > 0)
            {
                // Rewrites the output mask. Because a box was just checked, the mask cannot be
                // zero, so the null sender is never cast in checkBox1_Click.
                checkBox1_Click(null, null);
            }
        }

        /// <summary>
        /// 磁场标定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMagnitude_Click(object sender, EventArgs e)
        {
            // The magnetic-field output is turned on and written before the calibration window
            // opens, even when the window already exists.
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                checkBox1_Click(null, null);
            }
            if (frmCalibration == null || frmCalibration.IsDisposed)
            {
                // Only when a new window is created are the acceleration and angular-velocity
                // outputs also forced on.
                ChechMagnetism();
                frmCalibration = new FrmCalibration(DeviceModel, ZalneTecProtocol.Modbus);
            }
            frmCalibration.Show();

            // Setting TopMost and clearing it again brings an existing window to the front without
            // keeping it above other windows.
            frmCalibration.TopMost = true;
            frmCalibration.TopMost = false;
        }

        /// <summary>
        /// 获取sRSW寄存器值
        /// </summary>
        /// <returns></returns>
        private short GetOutput()
        {
            // Builds the register 2 mask from the check boxes. Boxes 1 to 8 set bits 0 to 7, box 9
            // bit 8, box 11 bit 9, box 12 bit 10 and box 13 bit 11. Example: boxes 2 and 4 give
            // 0x000A. The developer-only axis boxes are not part of this mask.
            short sRSW = 0;
            if (checkBox1.Checked)
            {
                sRSW |= 0x0001;//bit0
            }
            if (checkBox2.Checked)
            {
                sRSW |= 0x0002;//bit1
            }
            if (checkBox3.Checked)
            {
                sRSW |= 0x0004;//bit2
            }
            if (checkBox4.Checked)
            {
                sRSW |= 0x0008;
            }
            if (checkBox5.Checked)
            {
                sRSW |= 0x0010;
            }
            if (checkBox6.Checked)
            {
                sRSW |= 0x0020;
            }
            if (checkBox7.Checked)
            {
                sRSW |= 0x0040;
            }
            if (checkBox8.Checked)
            {
                sRSW |= 0x0080;
            }
            if (checkBox9.Checked)
            {
                sRSW |= 0x0100;
            }
            if (checkBox11.Checked)
            {
                sRSW |= 0x0200;
            }
            if (checkBox12.Checked)
            {
                sRSW |= 0x0400;
            }
            if (checkBox13.Checked)
            {
                sRSW |= 0x0800;
            }
            return sRSW;
        }
        /// <summary>
        /// 点击时输出
        /// </summary>
        /// <param name="sTemp"></param>
        private void UpdateRSW(short sTemp)
        {               
            // The exact inverse of GetOutput, so a value read from register 2 and a value written
            // by checkBox1_Click use the same bit layout.
            checkBox1.Checked = ((sTemp & 0x0001) == 0x0001);//bit0
            checkBox2.Checked = ((sTemp & 0x0002) == 0x0002);//bit1
            checkBox3.Checked = ((sTemp & 0x0004) == 0x0004);//bit2
            checkBox4.Checked = ((sTemp & 0x0008) == 0x0008);
            checkBox5.Checked = ((sTemp & 0x0010) == 0x0010);
            checkBox6.Checked = ((sTemp & 0x0020) == 0x0020);
            checkBox7.Checked = ((sTemp & 0x0040) == 0x0040);
            checkBox8.Checked = ((sTemp & 0x0080) == 0x0080);
            checkBox9.Checked = ((sTemp & 0x0100) == 0x0100);
            checkBox11.Checked = ((sTemp & 0x0200) == 0x0200);
            checkBox12.Checked = ((sTemp & 0x0400) == 0x0400);
            checkBox13.Checked = ((sTemp & 0x0800) == 0x0800);
            if (IsDeveloper)
            {
                var e = sTemp.ToString("x4");
                string b1 = Convert.ToString(Convert.ToByte("0" + e.Substring(0, 1), 16), 2);
            }           
        }

        /// <summary>
        /// 返回内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            try
            {                
                // Shared Click handler for all output-content boxes except the three axis boxes;
                // it writes the whole mask and not just the box that was clicked.
                short sRetun = GetOutput();
                // A mask of zero is not allowed. The message is shown and the clicked box is
                // checked again, so at least that bit is sent.
                if (sRetun == 0)
                {
                    MessageBox.Show(OutputNotNullTips.ToString());
                    ((CheckBox)sender).Checked = true;
                    sRetun = GetOutput();
                }
                // Bit 11 always brings bit 8 with it, and the boxes are refreshed to show this.
                // Example: 0x0808 becomes 0x0908, so box 9 appears checked.
                if ((sRetun & 0x800) == 0x800)
                {
                    sRetun |= 0x100;
                    UpdateRSW(sRetun);
                }
                // Register 2 is written with save. The result is kept so that the developer block
                // below still runs when the write is refused.
                var succeeded = WriteReg(2, sRetun, true, SetReturnContentTips.ToString(), true);
                //光纤输出
                if (IsDeveloper)
                {
                    // The three axis boxes are only usable while the angle output (bit 3) is on.
                    // Turning it off clears them and writes 0 to register 117.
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
                if (succeeded)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 高度标定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHeight_Click(object sender, EventArgs e)
        {
            // Register 1 takes command codes with save: 3 here, 4 for Z-angle zeroing and 8 for
            // the angle reference, each in its own handler.
            if (WriteReg(1, 0x0003, true, CalibrationHeightTips.ToString(), true))// 高度标定
            {
                ChangeStatuWithTranslate(CalibrationHeightSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationHeightFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置z置零
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            if (WriteReg(1, 0x0004, true, SetZaxisTips.ToString(), true))
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
            }
        }

        /// <summary>
        /// 角度参考校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            if (WriteReg(1, 0x0008, true, SetAngleTips.ToString(), true))
            {
                ChangeStatuWithTranslate(SetAngleSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAngleFailedTips.ToString());
            }
        }

        /// <summary>
        /// 带宽设置带宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the algorithm handler, this does not check bStatu; selections from a read
            // depend on WriteReg's busy check.
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg(31, (short)cmbBandWidth.SelectedIndex, true, SetBandwidthTips.ToString(), true))
            {
                ChangeStatuWithTranslate(SetBandwidthSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetBandwidthFailedTips.ToString());
            }
        }

        /// <summary>
        /// GPS时区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Blocks the UI thread for one second before the write, and the cast to byte leaves
            // the index unchanged for all 25 entries.
            Thread.Sleep(1000);
            if (WriteReg(107, (byte)cmbGps_Time_Zone.SelectedIndex, true, SetGPSTimeTips.ToString(), true))
            {
                ChangeStatuWithTranslate(SetGPSTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetGPSTimeFailedTips.ToString());
            }
        }

        /// <summary>
        /// 波特率设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 设置rs485波特率
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                // Register 4 takes the index plus 1, the inverse of the register 4 case in
                // UpdateReg.
                if (WriteReg(4, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString(), true))
                {
                    try
                    {
                        // After a short pause the local port switches to the new baud before the
                        // save write, so the save is sent at the new rate. Text that cannot be
                        // parsed as an integer raises an exception and shows the failure text.
                        Thread.Sleep(100);
                        DeviceModel.SetSerialPortBaud(int.Parse(this.cmbBaud.Text));
                        WriteReg(0, 0, true, SaveTips.ToString(), true);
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

        /// <summary>
        /// 回传速率设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the index to a register value, skipping the value removed in the constructor.
            // Index 8 gives 9, index 9 gives 11 and index 10 gives 12.
            int iRate = cmbRate.SelectedIndex + 1;
            if (cmbRate.SelectedIndex >= 9)
            {
                iRate += 1;
            }
            if (WriteReg(3, (short)iRate, true, RetrievalRateTips.ToString(), true))
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置设备地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // 修改设备地址
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            int iAddr;
            try
            {
                iAddr = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                iAddr = -1;
            }
            // Only 0x00 to 0x7F is accepted. Example: "7F" gives 127 and passes, "80" gives 128
            // and is rejected, and text that is not hex becomes -1 and is rejected.
            if (iAddr < 0 || iAddr > 127)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte data = Convert.ToByte(tbAddr.Text, 16);
            // The new address is written without a save, because the device answers at the new
            // address from here on.
            if (WriteReg(26, data, false, DeviceAddressTips.ToString(), true))
            {
                Thread.Sleep(100);
                // DeviceModel is switched to the decimal form of the new address (0x7F gives
                // "127") before the save, so the save frame is addressed to the new address.
                DeviceModel.SetAddr(data.ToString());
                WriteReg(0, 0, false, SaveTips.ToString(), true);
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
            }
        }

        /// <summary>
        /// D0口模式切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode registers 14 to 17 take the selected index directly, the inverse of their cases
            // in UpdateReg.
            if (WriteReg(14, (short)cbModeD0.SelectedIndex, true, D0ModeTips.ToString(), true))
            {
                ChangeStatuWithTranslate("D0 Mode Set OK!");
            }
            else
            {
                ChangeStatuWithTranslate("D0 Mode Set Error!");
            }
        }

        /// <summary>
        /// d1口模式切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only indexes below the count taken in the constructor are written; that count
            // includes the developer-only D1 entry.
            if (cbModeD1.SelectedIndex < ModeDCount[1])
            {
                if (WriteReg(15, (short)cbModeD1.SelectedIndex, true, D1ModeTips.ToString(), true))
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
        /// d2口模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD2.SelectedIndex < ModeDCount[2])
            {
                if (WriteReg(16, (short)cbModeD2.SelectedIndex, true, D2ModeTips.ToString(), true))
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
        /// d3口模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD3.SelectedIndex < ModeDCount[3])
            {
                if (WriteReg(17, (short)cbModeD3.SelectedIndex, true, D3ModeTips.ToString(), true))
                {
                    ChangeStatuWithTranslate("D3 Mode Set OK!");
                }
                else
                {
                    ChangeStatuWithTranslate("D3 Mode Set Error!");
                }
            }
        }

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

        /// <summary>
        /// 陀螺仪自动校准状态切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbGyroAutoCal_CheckedChanged(object sender, EventArgs e)
        {
            // Gives the calibration group room for its auto-calibration control when checked and
            // shrinks it when not, then stacks the groups below it with 3-pixel gaps in the order
            // gb3, gb5, gb4, gb6. Example: gb2.Top 100 and checked gives gb3.Top 230.
            gb2.Height = cbGyroAutoCal.Checked ? 127 : 66;
            gb3.Top = gb2.Top + gb2.Height + 3;
            gb5.Top = gb3.Top + gb3.Height + 3;
            gb4.Top = gb5.Top + gb5.Height + 3;
            gb6.Top = gb4.Top + gb4.Height + 3;
        }

        /// <summary>
        /// 陀螺仪自动校准界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            // The window gets the GyroParms array as UpdateReg last filled it, and only when it is
            // created; an existing window is simply shown again.
            if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(GyroParms, new FrmGyroAutoCalPermsOption() { DeviceModel = DeviceModel, Protocol = ZalneTecProtocol.Modbus });
            }
            frmGyroAutoCalPerms.Show();
            // A new read follows so that UpdateReg sends fresh gyro values to the open window.
            ReadParameter();
        }

        /// <summary>
        /// 陀螺仪自动校准状态切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbGyroAutoCal_Click(object sender, EventArgs e)
        {
            // The Click event fires after Checked has already toggled, so the new state decides
            // the value: 0 switches auto-calibration on and 1 switches it off, as the register 99
            // case in UpdateReg expects.
            if (cbGyroAutoCal.Checked)
            {
                if (WriteReg(99, 0x0000, true, AutomaticCalibrationTips.ToString()))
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
                if (WriteReg(99, 0x0001, true, CancelAutomaticTips.ToString()))
                {
                    ChangeStatuWithTranslate(CancelAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(CancelAutomaticFailedTips.ToString());
                }
            }
        }
        /// <summary>
        /// 光纤切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox10_Click(object sender, EventArgs e)
        {
            // Joins the Z, Y and X flags into a 3-bit number, the layout the register 117 case in
            // UpdateReg reads. Example: Z and X on, Y off gives "101", which is 5.
            var value = Convert.ToInt16("" + (checkBox15.Checked ? "1" : "0") + (checkBox14.Checked ? "1" : "0") + (checkBox10.Checked ? "1" : "0"), 2);         
            WriteReg(117, value,true, SetOutputShaftTips.ToString());
        }

        /// <summary>
        /// 添加鼠标事件
        /// </summary>
        /// <param name="parentCtrl"></param>
        private void AddMouseEvent(Control parentCtrl)
        {
            // Walks the control tree depth-first. It goes down into Panel and GroupBox containers
            // and stops at labels, buttons, text boxes, combo boxes and check boxes that have a
            // Tag.
            foreach (Control control in parentCtrl.Controls)
            {
                if (control is Panel || control is GroupBox)
                {
                    AddMouseEvent(control);
                }
                else if (control is Label || control is Button || control is TextBox || control is ComboBox || control is CheckBox)
                {
                    if (control.Tag != null)
                    {
                    }
                }
            }
        }

        private void UserNormal_Load(object sender, EventArgs e)
        {

        }

        private void readMenuItem_Click(object sender, EventArgs e)
        {
            ReadParameter();
        }

        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            bool flag = false;
            List<string> timeS = new List<string>();
            // The 440 ms added to the current time is part of the timestamp sent to the device.
            DateTime time = DateTime.Now.AddMilliseconds(440);
            // Each word is two hex bytes joined as text and then parsed as one value. Example:
            // hour 14 and day 9 give "0E09", which is 0x0E09. Every high byte stays below 0x80, so
            // Convert.ToInt16 cannot overflow.
            timeS.Add(time.Month.ToString("X2") + (time.Year - 2000).ToString("X2"));
            timeS.Add(time.Hour.ToString("X2") + time.Day.ToString("X2"));
            timeS.Add(time.Second.ToString("X2") + time.Minute.ToString("X2"));
            timeS.Add(time.Millisecond.ToString("X4"));
            for (int i = 0; i < timeS.Count; i++)
            {
                // Registers 48 to 51 are written in order, each with its own save, and the loop
                // stops at the first refused write.
                flag = WriteReg((byte)(48 + i), Convert.ToInt16(timeS[i], 16), true, CalibrationTimeTips.ToString());
                if (!flag)
                {
                    break;
                }
            }
            // A final save is sent even after a failure; the status text depends only on the
            // loop's last result.
            WriteReg(0, 0, false, SaveTips.ToString());
            if (flag)
            {
                ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
            }
        }

        private void btnCoefficientSet_Click(object sender, EventArgs e)
        {
            // The temperature coefficient is required before anything is checked or sent.
            if (txtTepm.Text == string.Empty)
            {
                MessageBox.Show(CoefficientEmptyTips.ToString());
                return;
            }

            byte[] coefficientBytes;

            // Non-numeric text in any filled box stops the sequence before anything is written.
            foreach (Control box in new Control[] { txtTepm, txtAccFactorX, txtAccFactorY, txtAccFactorZ, txtAngularX, txtAngularY, txtAngularZ })
            {
                if (box.Text != string.Empty && !int.TryParse(box.Text, out _))
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                    return;
                }
            }
            // Each 32-bit coefficient is split into two 16-bit halves, low half first on a
            // little-endian machine. Example: 70000 is 0x00011170, so 0x1170 goes to register 63
            // and 0x0001 to 64.
            coefficientBytes = BitConverter.GetBytes(int.Parse(txtTepm.Text));
            // Only this first write sends the unlock frame; every later write in the sequence
            // passes false for IsUnlock.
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

            // An empty box stops the sequence here. Pairs written before it stay unsaved, because
            // only the last write, to register 76, has the save flag.
            if (txtAccFactorX.Text == string.Empty)
            {
                MessageBox.Show(coefficientXEmptyTips.ToString());
                return;
            }
            // Registers 65 to 76 take the six remaining coefficients as low/high pairs in the
            // order acceleration X, Y, Z, then angular X, Y, Z. Only the result of the low-half
            // write decides success or failure.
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
            if (txtAccFactorY.Text == string.Empty)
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
            if (txtAccFactorZ.Text == string.Empty)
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

            if (txtAngularX.Text == string.Empty)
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
            if (txtAngularY.Text == string.Empty)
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
            if (txtAngularZ.Text == string.Empty)
            {
                MessageBox.Show(AngularCoefficientZTips.ToString());
                return;
            }
            coefficientBytes = BitConverter.GetBytes(int.Parse(txtAngularZ.Text));
            if (WriteReg(75, BitConverter.ToInt16(coefficientBytes, 0), false, AngularZTips.ToString(), false))
            {
                // The high half of the last coefficient is the only write in the sequence with the
                // save flag set, so it also stores all the values written before it.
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
