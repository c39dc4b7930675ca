/*
 * Runs a Windows Forms panel that reads a sensor's registers, shows their values in controls and
 * writes user changes back as fixed five-byte frames. A read pass in ReadParameterTh clears cached
 * keys and sends one read frame per register. DeviceModel then raises OnKeyUpdate, and
 * DeviceModel_OnKeyUpdate parses the hex key and decimal value and passes them to UpdateReg on the
 * UI thread. UpdateReg sets the controls and forwards the value to any open child dialogs. Control
 * events call WriteReg, which sends through DeviceModel.SendProtocolData, and the shared bStatu
 * flag makes WriteReg refuse while a read is running. Ready subscribes to OnKeyUpdate and
 * OnCloseing unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.MagCal.Forms;

namespace Melvolin.IxtaNex.Modular.HWT905CAN.Controls
{
    /// <summary>
    /// 用户界面,用户界面读取加速度、角度、磁场、角速度、
    /// </summary>
    /// <ClassDate>2019/3/18</ClassDate>
    public class HWT905CANConfigurator : WinformConfigurator
    {
        #region BaseUi
        
        /// <summary>
        /// 更新寄存器状态
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        /// <param name="sData">值</param>
        public void UpdateReg(byte Addr, short sData)
        {
            // Open child dialogs get every register update first, even ones this panel ignores. A
            // disposed form is skipped.
            if (formAcc != null && !formAcc.IsDisposed)
            {
                formAcc.UpdateReg(Addr, sData);
            }

            // formAlarm is created only by btnAlarm_Click and frmGyroAutoCalPerms only by
            // btnGyroAutoCal_Click, so until those run these checks are false and nothing is
            // forwarded.
            if (formAlarm != null && !formAlarm.IsDisposed)
            {
                formAlarm.UpdateReg(Addr, sData);
            }

            if (frmGyroAutoCalPerms != null && !frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms.UpdateReg(Addr, sData);
            }

            // Both switches share this one try block. If a control update throws, for example when
            // SelectedIndex is set outside the item list, the rest of the handling for this
            // register is skipped and the catch below prints the message.
            try
            {
                // The enum cast does not check that Addr is a defined Reg value. An address with
                // no matching case passes through this switch untouched and is tried again by raw
                // value in the second switch.
                switch ((Reg)Addr)
                {
                    // ReadParameterTh shows the offline text and a red indicator before it sends
                    // any reads, and RSW is in its address list. An RSW reply is therefore what
                    // turns the indicator green and the label to the online text.
                    case Reg.RSW:
                        // UpdateRSW only sets Checked. The output checkboxes send their writes
                        // from Click handlers, and checkBox4's CheckedChanged handler is empty, so
                        // mirroring the register here sends nothing back to the device.
                        UpdateRSW(sData);
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;
                    // This mirrors cmbRate_SelectedIndexChanged, which writes index + 1 and skips
                    // register value 11. A read of 11 or more maps to value - 2, so 11 gives index
                    // 9, clamped to the last item. Below 11 it maps to value - 1, so 9 gives index
                    // 8. Zero or negative gives index 0.
                    case Reg.RRATE:
                        
                        // The x2 format prints lowercase hex with at least two digits, so a reply
                        // of 11 is logged as 0b.
                        Console.WriteLine("返回....RRATE="+sData.ToString("x2"));
                        if(sData >= 11)
                        {
                            this.cmbRate.SelectedIndex = (sData - 2) >= this.cmbRate.Items.Count ? this.cmbRate.Items.Count-1 : (sData - 2);
                        }
                        else
                        {
                            this.cmbRate.SelectedIndex = sData <= 0 ? 0 : (sData-1);
                        }
                        break;
                    case Reg.BAUD:
                        // Baud uses the register value as the index with no offset, which matches
                        // cmbBaud_SelectedIndexChanged writing the index itself. Zero or negative
                        // values select the first item. A value at or past the item count makes
                        // the SelectedIndex setter throw, and the outer catch absorbs it.
                        this.cmbBaud.SelectedIndex = sData <= 0 ? 0 : sData;
                        break;
                    case Reg.READADDR:
                        // The address is shown as uppercase hex with a 0x prefix, so 26 is shown
                        // as 0x1A. btnChange_Click parses this text back in base 16.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                    case Reg.D0MODE:
                        // For this case and the other index-mapped settings below (D1 to D3,
                        // bandwidth, orientation, algorithm and time zone), an out-of-range value
                        // leaves the current selection as it is instead of throwing. Setting
                        // SelectedIndex raises the matching SelectedIndexChanged handler, and
                        // WriteReg refuses that handler's write while bStatu is 1.
                        if (sData >= 0 && sData < cbModeD0.Items.Count)
                        {
                            this.cbModeD0.SelectedIndex = sData;
                        }
                        break;
                    case Reg.D1MODE:
                        // In developer mode cbModeD1 has the extra CLR item, so the accepted range
                        // here is one larger than for D0, D2 and D3, which each have four designer
                        // items.
                        if (sData >= 0 && sData < cbModeD1.Items.Count)
                        {
                            this.cbModeD1.SelectedIndex = sData;
                        }
                        break;
                    case Reg.D2MODE:
                        if (sData >= 0 && sData < cbModeD2.Items.Count)
                        {
                            this.cbModeD2.SelectedIndex = sData;
                        }
                        break;
                    case Reg.D3MODE:
                        if (sData >= 0 && sData < cbModeD3.Items.Count)
                        {
                            this.cbModeD3.SelectedIndex = sData;
                        }
                        break;
                    case Reg.BANDWIDTH:
                        if (sData >= 0 && sData < cmbBandWidth.Items.Count)
                        {
                            this.cmbBandWidth.SelectedIndex = sData;
                        }
                        break;
                    case Reg.AXIS6:
                        if (sData >= 0 && sData < cmbOrient.Items.Count)
                        {
                            // cmbOrient_SelectedIndexChanged returns early unless bStatu is 0, so
                            // a selection made here during a read never reaches WriteReg.
                            this.cmbOrient.SelectedIndex = sData;
                        }
                        break;
                    case Reg.ALGORITHM:
                        if (sData >= 0 && sData < cmbAlgrithm.Items.Count)
                        {
                            // cmbAlgrithm_SelectedIndexChanged sets btnZero_Z_Angle.Enabled after
                            // its write attempt. A selection made here therefore updates that
                            // button even when the write is refused.
                            this.cmbAlgrithm.SelectedIndex = sData;
                        }
                        break;
                    case Reg.TIMEZONE:
                        if (sData >= 0 && sData < cmbGps_Time_Zone.Items.Count)
                        {
                            // Setting the zone here runs cmbGps_Time_Zone_SelectedIndexChanged on
                            // the UI thread, and that handler sleeps for one second before it
                            // tries to write.
                            this.cmbGps_Time_Zone.SelectedIndex = sData;
                        }
                        // A reply to the time zone read moves the state from read to set. Only
                        // state 1 blocks WriteReg.
                        if (bStatu == 1) bStatu = 2;
                        break;
                    //陀螺仪自动校准
                    case Reg.GYROAUTOCALNORMALIZATION:
                        // Zero in this register means auto calibration is on. cbGyroAutoCal_Click
                        // writes 0 to enable it and 1 to disable it.
                        cbGyroAutoCal.Checked = sData == 0;
                        break;
                    //陀+螺仪自动校准
                    case Reg.GYROAUTOCALTIMELIMIT:
                        break;
                    case Reg.GYROAUTOCALMAXTIME:
                        break;
                    case Reg.GYROAUTOCALMINTIME:
                        break;
                }

                #region LORA 特殊寄存器

                // This second pass uses the raw address, so registers handled in the switch above
                // can also update GyroParms and the LORA controls.
                switch (Addr)
                {
                    #region 陀螺仪自动校准
                    // The case order fixes which slot of GyroParms holds which value: 0 is the
                    // time limit, 1 the maximum time, 2 the minimum time and 3 the normalization
                    // value.
                    case (byte)Reg.GYROAUTOCALTIMELIMIT:
                        // The two time limits are shown in thousandths. A register value of 1500
                        // becomes "1.500". The other two parameters are kept as raw integers.
                        GyroParms[0] = (sData / 1000d).ToString("f3");
                        break;
                    case (byte)Reg.GYROAUTOCALMAXTIME:
                        GyroParms[1] = (sData / 1000d).ToString("f3");
                        break;
                    case (byte)Reg.GYROAUTOCALMINTIME:
                        GyroParms[2] = sData.ToString();
                        break;
                    case (byte)Reg.GYROAUTOCALNORMALIZATION:
                        GyroParms[3] = sData.ToString();
                        // The settings button is shown only when the normalization register is
                        // above 4.
                        this.btnGyroAutoCal.Visible = sData > 4;
                        break;
                    #endregion 陀螺仪自动校准

                    // The value is padded to four binary digits. Digits 1 to 3 (bits 2, 1 and 0)
                    // drive checkBox15, checkBox14 and checkBox10, the same order checkBox10_Click
                    // packs them in. For example, 5 gives "0101": 15 on, 14 off, 10 on. A value of
                    // 16 or more makes PadLeft throw, and the catch below absorbs it.
                    case (byte)Reg.PROPERTY:
                        // The PROPERTY bits are applied only in developer mode, the same condition
                        // under which the constructor makes checkBox10, checkBox14 and checkBox15
                        // visible.
                        if (IsDeveloper)
                        {
                            string strData = Convert.ToString(sData, 2);
                            // Convert.ToString turns a negative short into sixteen binary digits.
                            // Negative values therefore also give a negative pad count and end in
                            // the catch.
                            strData = "".PadLeft(4 - strData.Length, '0') + strData;
                            checkBox15.Checked = strData.Substring(1, 1) == "1";
                            checkBox14.Checked = strData.Substring(2, 1) == "1";
                            checkBox10.Checked = strData.Substring(3, 1) == "1";
                        }
                        break;
                    case (byte)Reg.AIRVELOCITY:
                        // Unlike the other combo boxes, an out-of-range air velocity selects index
                        // 0 instead of keeping the current item. The constructor leaves seven
                        // entries, so a value of 3 selects 9600 and a value of 9 falls back to
                        // 300.
                        this.cmbAirVelocity.SelectedIndex = sData < 0 || sData >= cmbAirVelocity.Items.Count ? 0 : sData;
                        break;
                    case (byte)Reg.CHANNEL:
                        // Channel and upload interval are shown as plain decimal text. The
                        // constructor hides their group box, so the user does not see these
                        // updates.
                        this.txtChannel.Text = sData.ToString();
                        break;
                    case (byte)Reg.UPLINKTIMEINTERVAL:
                        this.txtUploadInterval.Text = sData.ToString();
                        break;
                    case (byte)Reg.RETURN:
                        
                        break;
                    default:
                        
                        break;
                        #endregion LORA 特殊寄存器
                }
            }
            catch(Exception e)
            {
                // Only the message is logged. The exception is not rethrown, so the Invoke call in
                // DeviceModel_OnKeyUpdate returns normally.
                Console.WriteLine("err:"+e.Message);
            }
        }

        #endregion BaseUi

        #region 组件

        /// <summary>
        /// formAlarm, frmCalibration and frmGyroAutoCalPerms are each created on the first click of
        /// their button. Each is reused until it is disposed, and the next click after that builds
        /// a new one.
        /// </summary>
        private Alarm formAlarm;
        private FrmCalibration frmCalibration;
        private AccCal formAcc;
        private FrmGyroAutoCalPerms frmGyroAutoCalPerms;

        #endregion 组件

        #region UI界面

        /// <summary>
        /// 0 means idle, 1 means reading (WriteReg refuses), and 2 means setting.
        /// </summary>
        private byte bStatu; //0:空闲, 1:读取, 2:设置

        /// <summary>
        /// Holds the item count of each D-mode combo box as captured in the constructor. The D1 to
        /// D3 handlers write only when the selected index is below the matching entry.
        /// </summary>
        private int[] ModeDCount
        {
            get; set;
        } = new int[4];


        #endregion UI界面


        #region Ui界面事件
        /// <summary>
        /// Owns designer components such as timer1 and is disposed in Dispose.
        /// </summary>
        System.ComponentModel.IContainer components;
        private GroupBox gb1;
        private ComboBox cmbOrient;
        private Button btnDefault;
        private Button btnAlarm;
        private Button btnSleep;
        private ComboBox cmbAlgrithm;
        private Label lblAlgrithm;
        private Label lblOrient;
        private GroupBox gb2;
        private Button btnAcceleration;
        private Button btnMagnitude;
        private Button btnHeight;
        private Button btnSet_Angle_Ref;
        private Button btnZero_Z_Angle;
        private GroupBox gb3;
        private ComboBox cmbGps_Time_Zone;
        private Label lblGps_Time_Zone;
        private ComboBox cmbBandWidth;
        private Label lblBandWidth;
        private GroupBox gb4;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private CheckBox checkBox5;
        private CheckBox checkBox6;
        private CheckBox checkBox7;
        private CheckBox checkBox8;
        private CheckBox checkBox9;
        private CheckBox checkBox13;
        private CheckBox checkBox11;
        private CheckBox checkBox12;
        private GroupBox gb5;
        private Label lblCommunication_rate;
        private Button btnChange;
        private TextBox tbAddr;
        private Label lbldevice_address;
        private ComboBox cmbBaud;
        private Label lblretrieval_rate;
        private ComboBox cmbRate;
        private GroupBox gb6;
        private ComboBox cbModeD0;
        private Label label22;
        private Label label25;
        private Label label28;
        private Label label31;
        private ComboBox cbModeD1;
        private ComboBox cbModeD2;
        private ComboBox cbModeD3;
        private PictureBox pictureBox1;
        private Label lbConnectStatus;
        private Panel panel2;
        private System.Windows.Forms.Timer timer1;
        private CheckBox cbGyroAutoCal;
        private Button btnGyroAutoCal;
        private CheckBox checkBox15;
        private CheckBox checkBox14;
        private CheckBox checkBox10;
        private GroupBox groupBox1;
        private Label label4;
        private TextBox txtUploadInterval;
        private Label label3;
        private TextBox txtChannel;
        private Label label2;
        private ComboBox cmbAirVelocity;
        private Label label1;
        private Button btnSetLORA;
        private TextBox txtDeviceId;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink3;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink4;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink5;

        #endregion Ui界面事件

        #region Language


        /// <summary>
        /// Each Lang holds a Chinese and an English text. The code turns them into strings with
        /// ToString, or by concatenation as in Ready.
        /// </summary>
        Lang VersionTips = new Lang() { ZHCN = "版本号：", EN = "Version：" };
        Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        Lang SaveTips = new Lang() { ZHCN = "保存", EN = "save" };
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
        Lang RetrievalRateTips = new Lang() { ZHCN = "回传速率", EN = "Retrieval rate" };

        Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        /// <summary>
        /// btnChange_Click shows this message both for text that is not hex and for values above
        /// 0x7F.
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
        private MenuStrip menuStrip1;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem1;
        private Label versionNumberLabel;

        #endregion Language

        /// <summary>
        /// Holds the four gyro auto calibration values as display text. UpdateReg fills the slots
        /// as replies arrive, and btnGyroAutoCal_Click passes this array to FrmGyroAutoCalPerms
        /// when it creates that form.
        /// </summary>
        private string[] GyroParms = new string[] { "", "", "", "" };

        #region Ui界面
        public HWT905CANConfigurator()
        {
            // InitializeComponent has to run first, because every line below changes controls that
            // it creates.
            InitializeComponent();
            // Item 9 is removed before the rate mapping is used. Both the write offset and the
            // read offset assume the list without it.
            cmbRate.Items.RemoveAt(9);
            // IsDeveloper decides both the extra CLR item and whether the three axis checkboxes
            // are visible. UpdateReg and checkBox1_Click test it again when they run.
            if (IsDeveloper)
            {
                cbModeD1.Items.Add("CLR");
            }
            // The counts are captured after the optional "CLR" item is added, so the D1 limit
            // includes it.
            ModeDCount[0] = cbModeD0.Items.Count;
            ModeDCount[1] = cbModeD1.Items.Count;
            ModeDCount[2] = cbModeD2.Items.Count;
            ModeDCount[3] = cbModeD3.Items.Count;

            checkBox10.Visible = IsDeveloper;
            checkBox14.Visible = IsDeveloper;
            checkBox15.Visible = IsDeveloper;

            //添加事件
            AddMouseEvent(this);
            this.versionNumberLabel.Text = "";
            // The LORA group, the sleep button and the alarm button start hidden. Their handlers
            // stay wired, and UpdateReg still fills the hidden LORA fields.
            groupBox1.Visible = false;
            btnSleep.Visible = false;
            this.btnAlarm.Visible = false; //10 代协议不支持
            // The designer's eight air velocity items are replaced by seven rates. UpdateReg
            // treats the AIRVELOCITY register as an index into this new list, so 0 selects 300 and
            // 6 selects 62500.
            this.cmbAirVelocity.Items.Clear();
            this.cmbAirVelocity.Items.Add("300");
            this.cmbAirVelocity.Items.Add("1200");
            this.cmbAirVelocity.Items.Add("2400");
            this.cmbAirVelocity.Items.Add("9600");
            this.cmbAirVelocity.Items.Add("19200");
            this.cmbAirVelocity.Items.Add("38400");
            this.cmbAirVelocity.Items.Add("62500");
        }

        
        /// <summary>
        /// 系统加载完成
        /// </summary>
        public override void Ready()
        {
            // The handler is removed before it is added, so calling Ready more than once does not
            // subscribe twice.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            // The version text is VersionTips followed by the VersionNumber value that DeviceModel
            // holds. It is fetched once for each call to Ready.
            versionNumberLabel.Text = VersionTips + DeviceModel.GetDeviceData(Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.VersionNumber);
        }
        /// <summary>
        /// 系统关闭中
        /// </summary>
        public override void OnCloseing()
        {
            // Detaching here stops DeviceModel from calling into this panel, and through Invoke
            // into its controls, while the panel is closing.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }
        #endregion

        
        /// <summary>
        /// 读取设备配置
        /// </summary>
        public override void ReadParameterTh()
        {
            // Read mode is flagged before any reply can arrive, so the SelectedIndexChanged
            // handlers fired by UpdateReg are refused by WriteReg instead of writing the read
            // values back to the device.
            bStatu = 1;

            // Invoke runs this block on the UI thread and waits for it to finish. The whole panel
            // is disabled for the read. The indicator shows offline until an RSW reply arrives,
            // and the gyro settings button stays hidden until a normalization value above 4 comes
            // back.
            Invoke(new Action<int>(input =>
            {
                this.btnGyroAutoCal.Visible = false;
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                Enabled = false;
            }), 1);

            // These are register addresses, sorted before sending. Duplicates are read twice,
            // because nothing removes them.
            var AddrList = new List<byte>() { (byte)Reg.RSW, (byte)Reg.RRATE, (byte)Reg.BAUD, (byte)Reg.READADDR, (byte)Reg.BANDWIDTH, 0x21, (byte)Reg.AXIS6, (byte)Reg.ALGORITHM, (byte)Reg.GYROAUTOCALNORMALIZATION,
                (byte)Reg.D0MODE, (byte)Reg.D1MODE, (byte)Reg.D2MODE, (byte)Reg.D3MODE, (byte)Reg.TIMEZONE, (byte)Reg.CalSW, 0x12, 0x16, 0x2D, 0x69,
                (byte)Reg.GYROAUTOCALMAXTIME, (byte)Reg.GYROAUTOCALMINTIME, (byte)Reg.GYROAUTOCALNORMALIZATION, (byte)Reg.RETURN,
                //LORA
                (byte)Reg.AIRVELOCITY,(byte)Reg.CHANNEL, (byte)Reg.UPLINKTIMEINTERVAL,
                (byte)Reg.PROPERTY, 0x7F, 0x83
            };
            // The sort is numeric on the byte values, so the read frames go out in ascending
            // address order.
            AddrList.Sort();


            #region 生成批量读取寄存器列表
            // Groups the sorted addresses into block starts. An address starts a new block only
            // when it is more than three past the last start. For example, sorted addresses 3, 4,
            // 7 and 8 give starts 3 and 7, because 3 + 3 = 6 is not below 4 but is below 7.
            List<ushort> regAddrList = new List<ushort>();

            for (int i = 0; i < AddrList.Count; i++)
            {
                if (i == 0)
                {
                    regAddrList.Add(AddrList[i]);
                }
                else if ((regAddrList[regAddrList.Count - 1] + 3) < AddrList[i])
                {
                    regAddrList.Add(AddrList[i]);
                }
            }
            #endregion 生成批量读取寄存器列表

            // Each cached key is removed before its read, so the reply is seen as a fresh update.
            // Keys are two-digit uppercase hex, the form DeviceModel_OnKeyUpdate parses back. The
            // status text grows by 6 % (i + 1) dots, for example 18 dots for i = 0..2, then 20 for
            // i = 3 and 19 for i = 4.
            for (int i = 0; i < AddrList.Count; i++)
            {
                DeviceModel.RemoveKey(AddrList[i].ToString("X2"));
                // ReadReg takes a ushort, and a byte address widens to it with a high byte of 0.
                // Each frame therefore carries the address in its low byte.
                ReadReg(AddrList[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }

            // Replies are not awaited. The panel is enabled again as soon as the last read frame
            // has been handed to DeviceModel, while replies are still coming in through
            // OnKeyUpdate.
            Invoke(new Action<int>(input => {
                
                ChangeStatuWithTranslate("Read Configuration Completed");
                Enabled = true;
            }), 1);

            // The flag stays at read mode for another 500 ms, so late replies still populate the
            // controls without being written back.
            Thread.Sleep(500);
            bStatu = 0;
        }


        #region 方法

        /// <summary>
        /// Shows the text exactly as given, through Invoke, so worker code such as ReadParameterTh
        /// can call it. The call waits until the UI thread has applied the text.
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            Invoke(new Action<int>(input =>
            {
                this.statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// 修改寄存器
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="value"></param>
        /// <param name="isSave"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // A refused call sends nothing and leaves the status text alone, so the user sees
            // whatever failure message the caller shows next.
            if (bStatu == 1)
            {
                return false;
            }
            List<byte[]> sendData = new List<byte[]>();
            // The same fixed five-byte frame goes out before every register write, whether or not
            // a save frame follows.
            sendData.Add(new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xb5 });
            // The value goes out low byte first. For example, writing 0x0318 to register 0x30
            // sends ff aa 30 18 03.
            sendData.Add(new byte[] { 0xff, 0xaa, reg, (byte)value, (byte)(value >> 8) });
            if (isSave)
            {
                // With isSave, a third frame addresses register 0x00 with value 0. Without it,
                // only the first two frames are sent.
                sendData.Add(new byte[] { 0xff, 0xaa, 0x00, 0x00, 0x00 });
            }
            for (int i = 0; i < sendData.Count; i++)
            {
                // The frames are sent back to back and no reply is awaited. A result of true only
                // means the frames were handed to SendProtocolData, not that the device accepted
                // them.
                DeviceModel.SendProtocolData(sendData[i]);
            }
            ChangeStatuWithTranslate(strDescribe);
            return true;
        }


        /// <summary>
        /// 读取寄存器配置,在子线程中发送
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        /// <param name="strDescribe">日志</param>
        /// <returns></returns>
        private int ReadReg(ushort Addr, string strDescribe)
        {
            try
            {
                // A read request is register 0x27 followed by the wanted address, low byte first,
                // so reading 0x2D sends ff aa 27 2d 00. The value does not come back from this
                // method; it arrives later through OnKeyUpdate.
                var sendData = new byte[] { 0xff, 0xaa, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                DeviceModel.SendProtocolData(sendData);
                ChangeStatuWithTranslate(strDescribe);
            }
            catch (Exception)
            {
                // An exception from sending or from the status update returns 0 and skips the
                // status text. A normal run returns 1.
                return 0;
            }
            return 1;
        }
        #endregion

        /// <summary>
        /// 设备发生变化处理事件
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // The value must be a decimal integer within short range, such as -3 or 1500. Anything
            // else, such as 1.5 or a number above 32767, is dropped without a message.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture,out short data)
                )
            {

                // Keys are parsed as hex, matching the X2 keys that ReadParameterTh removes. For
                // example, 1A gives register 26, and a key above FF fails to parse and is dropped.
                if (byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out byte reg))
                {
                    // Invoke moves UpdateReg onto the UI thread and blocks the thread that raised
                    // the event until the update has finished.
                    Invoke(new Action<int>(input =>
                    {
                        UpdateReg(reg, data);
                    }), 1);
                }
            }
        }

        #region Ui界面事件

        /// <summary>
        /// 恢复默认值
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Restoring is refused unless the panel is idle, so a click during a read pass does
            // nothing.
            if (bStatu != 0)
            {
                return;
            }

            ChangeStatuWithTranslate(SettingTips.ToString());
            // A value of 1 in SAVE restores the defaults. The host then moves to the address and
            // baud rate used after a reset, before the save, so that the save and the re-read
            // reach the device.
            if (WriteReg((byte)Reg.SAVE, 0x0001, false, RestoreSettingTips.ToString()))
            {
                // The 50 ms pause sits between the restore frame and the host's own change of
                // address and baud rate.
                Thread.Sleep(50);
                //更改波特率和地址
                this.DeviceModel.SetAddr("80");
                this.DeviceModel.SetSerialPortBaud(9600);
                WriteReg((byte)Reg.SAVE, 0x0000, false, SaveTips.ToString());


                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                // MessageBox.Show is modal, so the re-read that follows starts only after the user
                // closes the message.
                System.Windows.Forms.MessageBox.Show(RestoreSetSuccessTips.ToString());
                //更新配置信息
                ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置睡眠
        /// </summary>
        private void btnSleep_Click(object sender, EventArgs e)
        {
            // Sleep is written once with no save frame. The result only chooses which status
            // message is shown.
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg((byte)Reg.Sleep, 0x0001, false, SetSleepTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
            }
        }

        /// <summary>
        /// 报警输出设置
        /// </summary>
        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // The alarm form is built with the N922 protocol and this panel's DeviceModel. It is
            // shown modeless, and UpdateReg forwards replies to it while it is open.
            if (formAlarm == null || formAlarm.IsDisposed)
            {
                formAlarm = new Alarm(new AlarmOption() { DeviceModel = this.DeviceModel, Protocol = ZalneTecProtocol.N922 });
            }
            formAlarm.Show();
        }

        /// <summary>
        /// 算法选择
        /// </summary>
        private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // The combo index is written as the register value and saved. Unlike cmbOrient, this
            // handler has no bStatu check of its own and depends on WriteReg refusing writes
            // during reads.
            if (WriteReg((byte)Reg.ALGORITHM, (short)cmbAlgrithm.SelectedIndex, true, SetAlgorithmTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAlgorithmSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAlgorithmFailedTips.ToString());
            }
            // Z-axis zeroing is offered only for algorithm index 1.
            btnZero_Z_Angle.Enabled = cmbAlgrithm.SelectedIndex == 1;
        }

        /// <summary>
        /// 安装方向
        /// </summary>
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler is skipped unless the panel is idle, so selections made while reading
            // or setting are not written.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg((byte)Reg.AXIS6, (short)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString()))
            {
                ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
            }
        }

        /// <summary>
        /// 加速度校准
        /// </summary>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the modal calibration dialog is open, so it cannot
            // be clicked twice.
            btnAcceleration.Enabled = false;
            // Each click builds a new FrmAccCal with the N922 protocol and keeps it only in a
            // local variable, so UpdateReg never forwards replies to it.
            FrmAccCal acc = new FrmAccCal(new AccCalOption()
            {
                DeviceModel = this.DeviceModel,
                Protocol = ZalneTecProtocol.N922
            });
            acc.ShowDialog();
            btnAcceleration.Enabled = true;
        }

        /// <summary>
        /// Makes sure boxes 2, 3 and 5 are checked and records each one it had to change. The RSW
        /// mask is written with save only when at least one box changed, so an unchanged selection
        /// causes no write.
        /// </summary>
        private void ChechMagnetism()
        {
            List<string> lstLog = new List<string>();
            if (!checkBox2.Checked)
            {
                checkBox2.Checked = true;
                lstLog.Add("2");
            }
            if (!checkBox3.Checked)
            {
                checkBox3.Checked = true;
                lstLog.Add("3");
            }
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                lstLog.Add("5");
            }
            if (lstLog.Count > 0)
            {
                // GetOutput already includes the boxes that were just checked, so the written mask
                // has 0x02, 0x04 and 0x10 set.
                WriteReg((byte)Reg.RSW, GetOutput(), true, SetReturnContentTips.ToString());
            }
        }

        /// <summary>
        /// 磁场校准
        /// </summary>
        private void btnMagnitude_Click(object sender, EventArgs e)
        {

            // Checking the box in code does not raise Click, so the output write is run by hand.
            // On the first open, ChechMagnetism also turns on boxes 2, 3 and 5 before the
            // calibration form is created.
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                // sender is null here, but checkBox1_Click casts sender only when the mask is
                // zero, and checkBox5 has just set 0x10.
                checkBox1_Click(null, null);
            }
            if (frmCalibration == null || frmCalibration.IsDisposed)
            {
                this.ChechMagnetism();
                // The calibration form is modeless and kept in frmCalibration. A second click
                // while it is open only shows it again and does not run ChechMagnetism again.
                frmCalibration = new FrmCalibration(this.DeviceModel, ZalneTecProtocol.N922);
            }
            frmCalibration.Show();
        }

        /// <summary>
        /// 获取输出内容值
        /// </summary>
        private short GetOutput()
        {
            // Packs the checkboxes into the RSW mask. Boxes 1 to 9 are bits 0 to 8, and boxes 11,
            // 12 and 13 are 0x200, 0x400 and 0x800. For example, boxes 2, 3 and 4 give 0x02 | 0x04
            // | 0x08 = 0x0E.
            short iValue = 0;
            if (checkBox1.Checked)
            {
                iValue |= 0x01;
            }
            if (checkBox2.Checked)
            {
                iValue |= 0x02;
            }
            if (checkBox3.Checked)
            {
                iValue |= 0x04;
            }
            if (checkBox4.Checked)
            {
                iValue |= 0x08;
            }
            if (checkBox5.Checked)
            {
                iValue |= 0x10;
            }
            if (checkBox6.Checked)
            {
                iValue |= 0x20;
            }
            if (checkBox7.Checked)
            {
                iValue |= 0x40;
            }
            if (checkBox8.Checked)
            {
                iValue |= 0x80;
            }
            if (checkBox9.Checked)
            {
                iValue |= 0x100;
            }
            if (checkBox11.Checked)
            {
                iValue |= 0x200;
            }
            if (checkBox12.Checked)
            {
                iValue |= 0x400;
            }
            if (checkBox13.Checked)
            {
                iValue |= 0x800;
            }
            return iValue;
        }

        /// <summary>
        /// 更新输出内容状态
        /// </summary>
        private void UpdateRSW(short sTemp)
        {
            // Reverses GetOutput with the same bit order, and bits above 0x800 are ignored. For
            // example, a value of 0x0E checks boxes 2, 3 and 4 and clears all the others.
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

            #region 陀螺仪自动校准
            if (IsDeveloper)
            {
                string hex = sTemp.ToString("x4");
                string bits = Convert.ToString(Convert.ToByte("0" + hex.Substring(0, 1), 16), 2);
            }
            #endregion 陀螺仪自动校准
        }

        /// <summary>
        /// 输出内容辅助函数
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            // Any exception in this handler is swallowed without a message, so a failure leaves
            // the status text unchanged.
            try
            {
                // The output content may never be empty. If clearing this box leaves no bits set,
                // the box is re-checked and the mask is rebuilt before writing.
                short iValue = GetOutput();
                if (iValue == 0)
                {
                    System.Windows.Forms.MessageBox.Show(OutputNotNullTips.ToString());
                    ((CheckBox)sender).Checked = true;
                    iValue = GetOutput();
                }
                // Selecting 0x800 also forces 0x100 on. The checkboxes are refreshed so that they
                // match what gets written.
                if ((iValue & 0x800) == 0x800)
                {
                    iValue |= 0x100;
                    UpdateRSW(iValue);
                }
                // The RSW write is saved, and its result alone decides whether the success message
                // below is shown. The PROPERTY write that may follow has no effect on that
                // message.
                bool bl = WriteReg((byte)Reg.RSW, iValue, true, SetReturnContentTips.ToString());

                // Clearing checkBox4 also clears and disables the three axis flags and writes 0 to
                // PROPERTY, so those flags are never left set without it.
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
                        WriteReg((byte)Reg.PROPERTY, 0, true, SetOutputShaftTips.ToString());
                    }
                }

                if (bl)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 高度清零
        /// </summary>
        private void btnHeight_Click(object sender, EventArgs e)
        {
            // The three calibration buttons differ only in the value they write to CalSW with
            // save: 3 here, 4 for Z zeroing and 8 for the angle reference.
            if (WriteReg((byte)Reg.CalSW, 0x0003, true, CalibrationHeightTips.ToString()))
            {
                ChangeStatuWithTranslate(CalibrationHeightSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationHeightFailedTips.ToString());
            }
        }

        /// <summary>
        /// Z轴角度清零
        /// </summary>
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            if (WriteReg((byte)Reg.CalSW, 0x0004, true, SetZaxisTips.ToString()))
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置角度参考
        /// </summary>
        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            if (WriteReg((byte)Reg.CalSW, 0x0008, true, SetAngleTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAngleSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAngleFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置带宽
        /// </summary>
        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // The bandwidth index is written unchanged, so the item order must match the register
            // values that UpdateReg maps back by index.
            if (WriteReg((byte)Reg.BANDWIDTH, (short)cmbBandWidth.SelectedIndex, true, SetBandwidthTips.ToString()))
            {
                ChangeStatuWithTranslate(SetBandwidthSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetBandwidthFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置GPS时区
        /// </summary>
        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            Thread.Sleep(1000);
            // The index is narrowed to a byte before it widens to short. With the 25 designer
            // items, the written value is between 0 and 24.
            if (WriteReg((byte)Reg.TIMEZONE, (byte)cmbGps_Time_Zone.SelectedIndex, true, SetGPSTimeTips.ToString()))
            {
                ChangeStatuWithTranslate(SetGPSTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetGPSTimeFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置波特率
        /// </summary>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is written while the box shows no text.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                // After the baud index is written, the port is reopened so the host follows the
                // device to the new rate. A failure to reopen is reported as a failed setting.
                if (WriteReg((byte)Reg.BAUD, (short)cmbBaud.SelectedIndex, true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        this.DeviceModel.ReOpen();
                        ChangeStatuWithTranslate(SetSuccessTips.ToString());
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
        /// 设置回传速率
        /// </summary>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The register value is index + 1, with 10 skipped for the items after the ninth.
            // Index 8 writes 9, and index 9 writes 11. UpdateReg applies the inverse mapping, so
            // keep the two in step.
            int value = cmbRate.SelectedIndex + 1;
            if (cmbRate.SelectedIndex >= 9)
            {
                value++;
            }
            if (WriteReg((byte)Reg.RRATE, (short)value, true, RetrievalRateTips.ToString()))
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
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            // The address is hex text in the range 0 to 0x7F. Non-hex text is rejected with the
            // range message.
            int bTemp;
            try
            {
                // Convert.ToInt32 with base 16 accepts an optional 0x prefix, so the text that
                // UpdateReg shows can be submitted unchanged.
                bTemp = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (FormatException)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            if (bTemp > 0x7F)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte bAddr = 0x00;
            bAddr = Convert.ToByte(tbAddr.Text, 16);
            // The new address is written without saving. After a 100 ms pause, the host switches
            // to the new address, and only then is the save sent, so the save reaches the device
            // at its new address.
            if (WriteReg((byte)Reg.READADDR, bAddr, false, DeviceAddressTips.ToString()))
            {
                Thread.Sleep(100);
                // SetAddr gets the address as decimal text. For example, input 1A becomes byte 26
                // and then the string 26.
                DeviceModel.SetAddr(bAddr.ToString());
                WriteReg((byte)Reg.SAVE, 0x0000, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
            }
        }

        /// <summary>
        /// D0模式
        /// </summary>
        private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // D0 writes whatever index is selected, while the D1 to D3 handlers first compare the
            // index against ModeDCount.
            if (WriteReg((byte)Reg.D0MODE, (short)cbModeD0.SelectedIndex, true, D0ModeTips.ToString()))
            {
                ChangeStatuWithTranslate("D0 Mode Set OK!");
            }
            else
            {
                ChangeStatuWithTranslate("D0 Mode Set Error!");
            }
        }

        /// <summary>
        /// D1模式
        /// </summary>
        private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD1.SelectedIndex < this.ModeDCount[1])
            {
                if (WriteReg((byte)Reg.D1MODE, (short)cbModeD1.SelectedIndex, true, D1ModeTips.ToString()))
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
        /// D2模式
        /// </summary>
        private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD2.SelectedIndex < this.ModeDCount[2])
            {
                if (WriteReg((byte)Reg.D2MODE, (short)cbModeD2.SelectedIndex, true, D2ModeTips.ToString()))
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
        /// D3模式
        /// </summary>
        private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD3.SelectedIndex < this.ModeDCount[3])
            {
                if (WriteReg((byte)Reg.D3MODE, (short)cbModeD3.SelectedIndex, true, D3ModeTips.ToString()))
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
        bool bolGoTo = true;
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bolGoTo)
            {
                bolGoTo = false;
                bolGoTo = true;
            }
        }
        #endregion

        //陀螺仪自动校准复选框事件,切换时界面发生变化
        private void cbGyroAutoCal_CheckedChanged(object sender, EventArgs e)
        {
            // The groups are restacked below gb2 with a 3-pixel gap whenever its height changes.
            // Keep the order gb3, gb5, gb4, gb6 here if the layout changes.
            this.gb2.Height = cbGyroAutoCal.Checked ? 127 : 66;
            // Worked example: with gb2.Top at 30 and the box checked, gb2 is 127 high, so gb3.Top
            // becomes 30 + 127 + 3 = 160.
            this.gb3.Top = this.gb2.Top + this.gb2.Height + 3;
            this.gb5.Top = this.gb3.Top + this.gb3.Height + 3;
            this.gb4.Top = this.gb5.Top + this.gb5.Height + 3;
            this.gb6.Top = this.gb4.Top + this.gb4.Height + 3;
        }
        //陀螺仪自动校准设置按钮
        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            // The form is built once with GyroParms and the N922 protocol, then reused until it is
            // disposed.
            if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(GyroParms, new FrmGyroAutoCalPermsOption()
                {
                    DeviceModel = this.DeviceModel,
                    Protocol = ZalneTecProtocol.N922
                });
            }
            // The parameters are read again after the form opens, and UpdateReg forwards the
            // replies to it.
            frmGyroAutoCalPerms.Show();
            ReadParameter();
        }
        //陀螺仪自动校准开关
        private void cbGyroAutoCal_Click(object sender, EventArgs e)
        {
            // A CheckBox toggles Checked before it raises Click, so this handler reads the new
            // state. cbGyroAutoCal_CheckedChanged has already resized the layout by the time this
            // runs.
            if (cbGyroAutoCal.Checked)
            {
                if (WriteReg((byte)Reg.GYROAUTOCALNORMALIZATION, 0, true, AutomaticCalibrationTips.ToString()))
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
                if (WriteReg((byte)Reg.GYROAUTOCALNORMALIZATION, 1, true, CancelAutomaticTips.ToString()))
                {
                    ChangeStatuWithTranslate(CancelAutomaticSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(CancelAutomaticFailedTips.ToString());
                }
            }
        }
        private void checkBox10_Click(object sender, EventArgs e)
        {
            // The bits are packed as checkBox15, checkBox14, checkBox10, from high to low. "101"
            // writes 5, which UpdateReg reads back through its PROPERTY case.
            string strData = (checkBox15.Checked ? "1" : "0") +
                (checkBox14.Checked ? "1" : "0") +
                (checkBox10.Checked ? "1" : "0");
            // Convert.ToInt16 with base 2 turns the three digits into a value from 0 to 7, so
            // clearing all three boxes writes 0.
            short sData = Convert.ToInt16(strData, 2);
            WriteReg((byte)Reg.PROPERTY, sData, true, SetOutputShaftTips.ToString());
        }

        //添加鼠标右键事件
        private void AddMouseEvent(Control parentCtrl)
        {
            // Recurses depth first into every Panel and GroupBox, and passes over all other
            // controls.
            foreach (Control item in parentCtrl.Controls)
            {
                //父级菜单不设置事件，递归循环子菜单进行事件设置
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
        /// 单次读取
        /// </summary>
        private void readMenuItem_Click(object sender, EventArgs e)
        {
            // Starts one read pass. The same call runs after a restore and when the gyro settings
            // form opens.
            this.ReadParameter();
        }

        private System.DateTime startTime = DateTime.Now;
        //校准时间
        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            // The clock is sent 440 ms ahead, to cover the time taken to send it. Each register
            // packs two fields, with the first in the high byte. For example, March 2024 gives
            // "0318", which is written as 0x0318 to 0x30. Hour and day go to 0x31, second and
            // minute to 0x32, and milliseconds to 0x33. Writing stops at the first refusal, but
            // the save is still sent.
            bool bl = false;
            List<string> lstStr = new List<string>();
            DateTime now = DateTime.Now.AddMilliseconds(440);
            lstStr.Add(now.Month.ToString("X2") + (now.Year - 2000).ToString("X2"));
            lstStr.Add(now.Hour.ToString("X2") + now.Day.ToString("X2"));
            lstStr.Add(now.Second.ToString("X2") + now.Minute.ToString("X2"));
            // Milliseconds fill a whole register as four hex digits. For example, 999 becomes 03E7
            // and is written as 0x03E7.
            lstStr.Add(now.Millisecond.ToString("X4"));
            for (int i = 0; i < lstStr.Count; i++)
            {
                // Each of the four writes carries its own save frame. Convert.ToInt16 parses the
                // four hex digits, and the high byte is at most 0x17, which comes from the hour.
                bl = WriteReg((byte)(0x30 + i), Convert.ToInt16(lstStr[i], 16), true, CalibrationTimeTips.ToString());
                if (!bl)
                {
                    break;
                }
            }
            WriteReg((byte)Reg.SAVE, 0x0000, false, SaveTips.ToString());
            if (bl)
            {
                ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
            }
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container, which holds timer1, is disposed only when disposing is
            // true, before the base class releases the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWT905CANConfigurator));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.cmbOrient = new System.Windows.Forms.ComboBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.btnSleep = new System.Windows.Forms.Button();
            this.cmbAlgrithm = new System.Windows.Forms.ComboBox();
            this.lblAlgrithm = new System.Windows.Forms.Label();
            this.lblOrient = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.btnGyroAutoCal = new System.Windows.Forms.Button();
            this.cbGyroAutoCal = new System.Windows.Forms.CheckBox();
            this.btnAcceleration = new System.Windows.Forms.Button();
            this.btnMagnitude = new System.Windows.Forms.Button();
            this.btnSet_Angle_Ref = new System.Windows.Forms.Button();
            this.btnZero_Z_Angle = new System.Windows.Forms.Button();
            this.btnHeight = new System.Windows.Forms.Button();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.cmbGps_Time_Zone = new System.Windows.Forms.ComboBox();
            this.lblGps_Time_Zone = new System.Windows.Forms.Label();
            this.cmbBandWidth = new System.Windows.Forms.ComboBox();
            this.lblBandWidth = new System.Windows.Forms.Label();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink4 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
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
            this.functionHintJumpLink5 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.lblretrieval_rate = new System.Windows.Forms.Label();
            this.cmbRate = new System.Windows.Forms.ComboBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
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
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/manual#vBvhO";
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
            this.gb2.Controls.Add(this.btnSet_Angle_Ref);
            this.gb2.Controls.Add(this.btnZero_Z_Angle);
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "校准模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/manual#vmDP0";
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
            // btnHeight
            // 
            resources.ApplyResources(this.btnHeight, "btnHeight");
            this.btnHeight.Name = "btnHeight";
            this.btnHeight.Tag = "ResetHeight";
            this.btnHeight.UseVisualStyleBackColor = true;
            this.btnHeight.Click += new System.EventHandler(this.btnHeight_Click);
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
            this.functionHintJumpLink3.JumpLinkChinese = "https://docs.example/manual#I4l1n";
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
            this.gb4.Controls.Add(this.functionHintJumpLink4);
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
            // functionHintJumpLink4
            // 
            resources.ApplyResources(this.functionHintJumpLink4, "functionHintJumpLink4");
            this.functionHintJumpLink4.JumpHint = "内容模块说明";
            this.functionHintJumpLink4.JumpLinkChinese = "https://docs.example/manual#z61X6";
            this.functionHintJumpLink4.JumpLinkEnglish = "";
            this.functionHintJumpLink4.Name = "functionHintJumpLink4";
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
            this.gb5.Controls.Add(this.functionHintJumpLink5);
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
            // functionHintJumpLink5
            // 
            resources.ApplyResources(this.functionHintJumpLink5, "functionHintJumpLink5");
            this.functionHintJumpLink5.JumpHint = "通讯模块说明";
            this.functionHintJumpLink5.JumpLinkChinese = "https://docs.example/manual#GKWC7";
            this.functionHintJumpLink5.JumpLinkEnglish = "";
            this.functionHintJumpLink5.Name = "functionHintJumpLink5";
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
            resources.GetString("cmbBaud.Items8"),
            resources.GetString("cmbBaud.Items9"),
            resources.GetString("cmbBaud.Items10"),
            resources.GetString("cmbBaud.Items11"),
            resources.GetString("cmbBaud.Items12"),
            resources.GetString("cmbBaud.Items13"),
            resources.GetString("cmbBaud.Items14")});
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
            resources.GetString("cmbRate.Items11")});
            this.cmbRate.Name = "cmbRate";
            this.cmbRate.Tag = "OutputRate";
            this.cmbRate.SelectedIndexChanged += new System.EventHandler(this.cmbRate_SelectedIndexChanged);
            // 
            // gb6
            // 
            resources.ApplyResources(this.gb6, "gb6");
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
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem1});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.readMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new System.EventHandler(this.calTimeMenuItem_Click);
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Name = "statusStrip";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            // 
            // HWT905CANConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb6);
            this.Controls.Add(this.btnHeight);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "HWT905CANConfigurator";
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
    }
}
