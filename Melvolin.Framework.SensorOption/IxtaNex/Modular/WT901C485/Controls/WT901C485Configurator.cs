/*
 * Provides a Windows Forms panel that configures a sensor over Modbus. It reads a fixed set of
 * registers into combo boxes, check boxes and text boxes, and writes a register whenever the user
 * changes one of them. Reads go out through ReadReg from ReadParameterTh. Replies come back as
 * key/value pairs on the device model's OnKeyUpdate event, which DeviceModel_OnKeyUpdate parses
 * and hands to UpdateReg on the UI thread. Every write goes through WriteReg, and the shared
 * bStatu field keeps read-back values, which fire the same change handlers as user edits, from
 * being written straight back. Register replies reach the panel only between Ready, which
 * subscribes to the event, and OnCloseing, which removes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.MagCal.Forms;

namespace Melvolin.IxtaNex.Modular.WT901C485.Controls;

public class WT901C485Configurator : WinformConfigurator
{
    /// <summary>
    /// Forwarding target in UpdateReg. It receives register values only while it is non-null and
    /// not disposed.
    /// </summary>
    private Framework.Control.Modular.AccCal.Controls.AccCal formAcc;

    /// <summary>
    /// Read state shared by ReadParameterTh, UpdateReg, WriteReg and several handlers. It is 0 when
    /// idle, 1 while reads are queued and for 500 ms after, and 2 once a GPSODR reply arrives
    /// during a read. WriteReg blocks only 1, while btnDefault_Click and
    /// cmbOrient_SelectedIndexChanged also block 2.
    /// </summary>
    private byte bStatu;

    /// <summary>
    /// Created on first use by btnAlarm_Click and recreated only after it is disposed. UpdateReg
    /// forwards register values to it while it is open.
    /// </summary>
    private Framework.Control.Modular.Alarm.Controls.Alarm formAlarm;

    /// <summary>
    /// Magnetometer calibration window. btnMagnitude_Click reuses it until it is disposed and
    /// forces the magnetism output boxes on only when it builds a new one.
    /// </summary>
    private FrmCalibration frmCalibration;

    /// <summary>
    /// Created by btnGyroAutoCal_Click with the GyroParms array, and fed register values by
    /// UpdateReg while it is open.
    /// </summary>
    private FrmGyroAutoCalPerms frmGyroAutoCalPerms;

    private IContainer components;

    private GroupBox gb1;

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

    /// <summary>
    /// Item counts of the four D-mode combo boxes, indexed 0 to 3. The D1 to D3 handlers compare
    /// the selected index against their entry before writing.
    /// </summary>
    private int[] ModeDCount { get; set; } = new int[4];

    /// <summary>
    /// Each Lang value carries a Chinese and an English text. The handlers pass its ToString() to
    /// the status strip or a message box, so Lang decides which text is shown.
    /// </summary>
    private Lang VersionTips { get; } = new Lang
    {
        ZHCN = "版本号：",
        EN = "Version："
    };

    private Lang OfflineTips { get; } = new Lang
    {
        ZHCN = "离线",
        EN = "offline"
    };

    private Lang OnlineTips { get; } = new Lang
    {
        ZHCN = "在线",
        EN = "online"
    };

    private Lang SaveTips { get; } = new Lang
    {
        ZHCN = "保存",
        EN = "save"
    };

    private Lang SetSuccessTips { get; } = new Lang
    {
        ZHCN = "设置成功！",
        EN = "Setting succeeded!"
    };

    private Lang SetFailedTips { get; } = new Lang
    {
        ZHCN = "设置失败！",
        EN = "Setting failed!"
    };

    private Lang SettingTips { get; } = new Lang
    {
        ZHCN = "正在设置......",
        EN = "Setting......"
    };

    private Lang RestoreSettingTips { get; } = new Lang
    {
        ZHCN = "恢复设置",
        EN = "Restore setting"
    };

    private Lang RestoreSetSuccessTips { get; } = new Lang
    {
        ZHCN = "恢复设置成功！",
        EN = "Restore settings successfully!"
    };

    private Lang RestoreSetFailedTips { get; } = new Lang
    {
        ZHCN = "恢复设置失败！",
        EN = "Restore settings failed!"
    };

    private Lang SetSleepTips { get; } = new Lang
    {
        ZHCN = "设置睡眠",
        EN = "Set Sleep"
    };

    private Lang SetSleepSuccessTips { get; } = new Lang
    {
        ZHCN = "设置睡眠成功！",
        EN = "Successfully set sleep!"
    };

    private Lang SetSleepFailedTips { get; } = new Lang
    {
        ZHCN = "设置睡眠失败！",
        EN = "Failed set sleep!"
    };

    private Lang SetAlgorithmTips { get; } = new Lang
    {
        ZHCN = "设置算法",
        EN = "Set Algorithm"
    };

    private Lang SetAlgorithmSuccessTips { get; } = new Lang
    {
        ZHCN = "设置算法成功！",
        EN = "Setting algorithm succeeded!"
    };

    private Lang SetAlgorithmFailedTips { get; } = new Lang
    {
        ZHCN = "设置算法失败！",
        EN = "Setting algorithm failed!"
    };

    private Lang SetDirectionTips { get; } = new Lang
    {
        ZHCN = "设置安装方向",
        EN = "Setting the installation direction"
    };

    private Lang SetDirectionSuccessTips { get; } = new Lang
    {
        ZHCN = "设置安装方向成功！",
        EN = "Setting installation direction succeeded!"
    };

    private Lang SetDirectionFailedTips { get; } = new Lang
    {
        ZHCN = "设置安装方向失败！",
        EN = "Setting installation direction failed!"
    };

    private Lang OutputNotNullTips { get; } = new Lang
    {
        ZHCN = "输出内容不可为空！",
        EN = "The output content cannot be empty!"
    };

    private Lang SetReturnContentTips { get; } = new Lang
    {
        ZHCN = "设置回传内容",
        EN = "Set the returned content"
    };

    private Lang SetOutputShaftTips { get; } = new Lang
    {
        ZHCN = "设置输出轴标志",
        EN = "Set Output Shaft Flagt"
    };

    private Lang CalibrationHeightTips { get; } = new Lang
    {
        ZHCN = "校准高度",
        EN = "Calibration height"
    };

    private Lang CalibrationHeightSuccessTips { get; } = new Lang
    {
        ZHCN = "校准高度成功！",
        EN = "Height calibration succeeded!"
    };

    private Lang CalibrationHeightFailedTips { get; } = new Lang
    {
        ZHCN = "校准高度失败！",
        EN = "Height calibration failed!"
    };

    private Lang SetZaxisTips { get; } = new Lang
    {
        ZHCN = "设置Z轴角度置零",
        EN = "Set Z-axis angle to zero"
    };

    private Lang SetZaxisSuccessTips { get; } = new Lang
    {
        ZHCN = "设置Z轴角度置零成功!",
        EN = "Successfully set Z-axis angle to zero"
    };

    private Lang SetZaxisFailedTips { get; } = new Lang
    {
        ZHCN = "设置Z轴角度置零失败!",
        EN = "Failed to set Z-axis angle to zero"
    };

    private Lang SetAngleTips { get; } = new Lang
    {
        ZHCN = "设置角度参考",
        EN = "Set Angle Reference"
    };

    private Lang SetAngleSuccessTips { get; } = new Lang
    {
        ZHCN = "设置角度参考成功！",
        EN = "Angle reference set successfully"
    };

    private Lang SetAngleFailedTips { get; } = new Lang
    {
        ZHCN = "设置角度参考失败！",
        EN = "Failed to set angle reference"
    };

    private Lang SetBandwidthTips { get; } = new Lang
    {
        ZHCN = "设置带宽",
        EN = "Set bandwidth"
    };

    private Lang SetBandwidthSuccessTips { get; } = new Lang
    {
        ZHCN = "设置带宽成功！",
        EN = "Successfully set bandwidth!"
    };

    private Lang SetBandwidthFailedTips { get; } = new Lang
    {
        ZHCN = "设置带宽失败！",
        EN = "Failed set bandwidth!"
    };

    private Lang SetGPSTimeTips { get; } = new Lang
    {
        ZHCN = "设置GPS时区",
        EN = "Set GPS time zone"
    };

    private Lang SetGPSTimeSuccessTips { get; } = new Lang
    {
        ZHCN = "设置GPS时区成功！",
        EN = "Successfully set GPS time zone!"
    };

    private Lang SetGPSTimeFailedTips { get; } = new Lang
    {
        ZHCN = "设置GPS时区失败！",
        EN = "Failed set GPS time zone!"
    };

    private Lang SetCommunicationTips { get; } = new Lang
    {
        ZHCN = "设置通讯速率",
        EN = "Set communication rate"
    };

    private Lang RetrievalRateTips { get; } = new Lang
    {
        ZHCN = "回传速率",
        EN = "Retrieval rate"
    };

    private Lang IsNotNullTips { get; } = new Lang
    {
        ZHCN = "不可为空！",
        EN = "Cannot be blank!"
    };

    private Lang ValueRangeTips { get; } = new Lang
    {
        ZHCN = "取值范围：0~7F",
        EN = "Value range: 0~7F"
    };

    private Lang DeviceAddressTips { get; } = new Lang
    {
        ZHCN = "设备地址",
        EN = "Device address"
    };

    private Lang DeviceAddressSuccessTips { get; } = new Lang
    {
        ZHCN = "更改设备地址成功！",
        EN = "Successfully changed the device address!"
    };

    private Lang DeviceAddressFailedTips { get; } = new Lang
    {
        ZHCN = "更改设备地址失败！",
        EN = "Failed changed the device address!"
    };

    private Lang D0ModeTips { get; } = new Lang
    {
        ZHCN = "D0 模式",
        EN = "D0 mode"
    };

    private Lang D1ModeTips { get; } = new Lang
    {
        ZHCN = "D1 模式",
        EN = "D1 mode"
    };

    private Lang D2ModeTips { get; } = new Lang
    {
        ZHCN = "D2 模式",
        EN = "D2 mode"
    };

    private Lang D3ModeTips { get; } = new Lang
    {
        ZHCN = "D3 模式",
        EN = "D3 mode"
    };

    private Lang AutomaticCalibrationTips { get; } = new Lang
    {
        ZHCN = "陀螺仪自动校准",
        EN = "Automatic calibration of gyroscope"
    };

    private Lang SetAutomaticSuccessTips { get; } = new Lang
    {
        ZHCN = "设置陀螺仪自动校准成功！",
        EN = "Automatic calibration of gyroscope"
    };

    private Lang SetAutomaticFailedTips { get; } = new Lang
    {
        ZHCN = "设置陀螺仪自动校准失败！",
        EN = "Setting automatic calibration of gyroscope failed!"
    };

    private Lang CancelAutomaticTips { get; } = new Lang
    {
        ZHCN = "取消陀螺仪自动校准",
        EN = "Cancel automatic calibration of gyroscope"
    };

    private Lang CancelAutomaticSuccessTips { get; } = new Lang
    {
        ZHCN = "取消陀螺仪自动校准成功！",
        EN = "Cancel automatic calibration of gyroscope"
    };

    private Lang CancelAutomaticFailedTips { get; } = new Lang
    {
        ZHCN = "取消陀螺仪自动校准失败！",
        EN = "Cancel automatic calibration of gyroscope"
    };

    private Lang CalibrationTimeTips { get; } = new Lang
    {
        ZHCN = "校准时间",
        EN = "Calibration time"
    };

    private Lang CalibrationTimeSuccessTips { get; } = new Lang
    {
        ZHCN = "校准时间成功！",
        EN = "Calibration time succeeded!"
    };

    private Lang CalibrationTimeFailedTips { get; } = new Lang
    {
        ZHCN = "校准时间失败！",
        EN = "Calibration time Failed!"
    };

    /// <summary>
    /// Gyro auto-calibration values as text, indexes 0 to 3, filled by UpdateReg from four
    /// registers and handed to FrmGyroAutoCalPerms. An entry stays an empty string until its
    /// register has been read.
    /// </summary>
    private string[] GyroParms = new string[4] { "", "", "", "" };

    private DateTime startTime = DateTime.Now;

    private bool bolGoTo = true;

    private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;

    private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;

    private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink3;

    private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink4;

    private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink5;

    private ComboBox cmbOrient;

    private Button btnDefault;

    private Button btnAlarm;

    private Button btnSleep;

    private ComboBox cmbAlgrithm;

    private Label lblAlgrithm;

    private Label lblOrient;

    private Label versionNumberLabel;

    private GroupBox groupBox1;

    private Button btnSetLORA;

    private TextBox txtDeviceId;

    private Label label4;

    private TextBox txtUploadInterval;

    private Label label3;

    private TextBox txtChannel;

    private Label label2;

    private ComboBox cmbAirVelocity;

    private Label label1;

    private MenuStrip menuStrip1;

    private StatusStrip statusStrip;

    private ToolStripStatusLabel statusLabel;

    private ToolStripMenuItem toolStripMenuItem2;

    private ToolStripMenuItem toolStripMenuItem1;

    /// <summary>
    /// Prepares the panel before any device traffic. It trims cmbRate, records the D-mode item
    /// counts, shows the developer-only controls and hides groupBox1, gb4 and btnSleep.
    /// </summary>
    public WT901C485Configurator()
    {
        InitializeComponent();
        // Removing this item shifts the later indexes. The rate mapping in UpdateReg and
        // cmbRate_SelectedIndexChanged depends on it.
        cmbRate.Items.RemoveAt(9);
        if (IsDeveloper)
        {
            cbModeD1.Items.Add("CLR");
        }
        // Counts are taken after the optional developer item is added, so they include it.
        ModeDCount[0] = cbModeD0.Items.Count;
        ModeDCount[1] = cbModeD1.Items.Count;
        ModeDCount[2] = cbModeD2.Items.Count;
        ModeDCount[3] = cbModeD3.Items.Count;
        // The three axis boxes encode register 117 and are shown only in developer mode.
        // checkBox1_Click enables them only while checkBox4 is checked.
        checkBox10.Visible = IsDeveloper;
        checkBox14.Visible = IsDeveloper;
        checkBox15.Visible = IsDeveloper;
        AddMouseEvent(this);
        versionNumberLabel.Text = "";
        // gb4 is hidden, but cbGyroAutoCal_CheckedChanged still places gb6 below gb4's top plus
        // its height, so the hidden box keeps its space in that layout.
        groupBox1.Visible = false;
        gb4.Visible = false;
        btnSleep.Visible = false;
        // The eight designer entries are replaced with seven, so UpdateReg accepts AIRVELOCITY
        // values 0 to 6 and maps any other value to index 0.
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
    /// Register replies reach UpdateReg only after this method has subscribed
    /// DeviceModel_OnKeyUpdate.
    /// </summary>
    public override void Ready()
    {
        // Removing before adding keeps a single subscription if Ready runs more than once.
        base.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        base.DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
        // The version text comes from the device model's VersionNumber value at the moment Ready
        // runs. UpdateReg never refreshes this label.
        versionNumberLabel.Text = VersionTips.ToString() + base.DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
    }

    /// <summary>
    /// After this, OnKeyUpdate replies no longer reach UpdateReg, so the child windows also stop
    /// receiving values forwarded from this panel.
    /// </summary>
    public override void OnCloseing()
    {
        base.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
    }

    /// <summary>
    /// Reads the listed registers back into the panel. While bStatu is 1, WriteReg refuses every
    /// write, so the SelectedIndexChanged handlers that UpdateReg sets off do not write the values
    /// back.
    /// </summary>
    public override void ReadParameterTh()
    {
        // Set before the first request goes out, so that handlers fired by the earliest replies
        // already see a read in progress.
        bStatu = 1;
        // UI changes go through Invoke.
        Invoke((Action)delegate
        {
            // Hidden here so that its visibility reflects only the register 99 reply handled by
            // UpdateReg during this read.
            btnGyroAutoCal.Visible = false;
            ChangeStatuWithTranslate("Read configuration......");
            // The connection status resets to offline. Only an RSW reply handled in UpdateReg
            // turns it back to online and green, so a device that never answers stays shown as
            // offline.
            lbConnectStatus.Text = OfflineTips.ToString();
            pictureBox1.BackColor = Color.Red;
            // The panel stays disabled while requests are queued, so the user cannot start writes
            // before "Read Configuration Completed" is shown.
            base.Enabled = false;
        });
        // Each entry starts a four-register read in ReadReg, so one request also covers the three
        // registers that follow it.
        List<byte> readRegList = new List<byte>
        {
            2,
            3,
            4,
            26,
            31,
            33,
            35,
            36,
            99,
            14,
            15,
            16,
            17,
            107,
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
        // The list is sorted, and values that appear twice in it are read once per entry.
        readRegList.Sort();
        List<ushort> regAddrList = new List<ushort>();
        for (int i = 0; i < readRegList.Count; i++)
        {
            if (i == 0)
            {
                regAddrList.Add(readRegList[i]);
            }
            else if (regAddrList[regAddrList.Count - 1] + 3 < readRegList[i])
            {
                regAddrList.Add(readRegList[i]);
            }
        }
        // Automatic reading stays paused while the read requests are queued and resumes once they
        // are all sent.
        DataProcessorContext.AutoReadPause = true;
        // After the Sort, requests go out in ascending register order. A ReadReg result of 0 is
        // not checked, and the loop goes on to the next entry.
        for (int j = 0; j < readRegList.Count; j++)
        {
            // Drops the cached value under the register's two-digit hex key (26 becomes "1A").
            // DeviceModel_OnKeyUpdate parses keys in this same hex form.
            base.DeviceModel.RemoveKey(readRegList[j].ToString("X2"));
            // The status text is padded with dots to 18 + 6 % (j + 1) characters. "Read
            // configuration" is already 18 characters, so j = 0 adds none, j = 3 pads to 20 and j
            // = 4 pads to 19.
            ReadReg((ushort)readRegList[j], "Read configuration".PadRight(18 + 6 % (j + 1), '.'));
        }
        DataProcessorContext.AutoReadPause = false;
        Invoke((Action)delegate
        {
            ChangeStatuWithTranslate("Read Configuration Completed");
            base.Enabled = true;
        });
        // bStatu stays 1 for another 500 ms, so replies that still arrive and change combo boxes
        // cannot trigger writes through WriteReg.
        Thread.Sleep(500);
        // Returning to 0 ends the read. From here every handler may write, including those with
        // their own bStatu != 0 check.
        bStatu = 0;
    }

    /// <summary>
    /// Runs on the UI thread through the Invoke in DeviceModel_OnKeyUpdate and maps one register
    /// value onto the panel. Setting SelectedIndex or Checked here raises SelectedIndexChanged and
    /// CheckedChanged, but not Click, so check box writes never start from a read-back value.
    /// </summary>
    public void UpdateReg(byte Addr, short sData)
    {
        // Register updates are also forwarded to child forms that are still open.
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
        // Any exception is written to the console, and the rest of this update is skipped,
        // including the second switch.
        try
        {
            // The first switch matches Reg members and the second matches byte values cast from
            // Reg, so one address can be handled by both.
            switch ((Reg)Addr)
            {
            // UpdateRSW sets the output-content boxes without raising their Click handlers, so
            // this reply does not rewrite register 2.
            case Reg.RSW:
                UpdateRSW(sData);
                lbConnectStatus.Text = OnlineTips.ToString();
                pictureBox1.BackColor = Color.Lime;
                Console.WriteLine("RSW");
                break;
            case Reg.RRATE:
                Console.WriteLine("返回....RRATE=" + sData.ToString("x2"));
                // This is the inverse of cmbRate_SelectedIndexChanged. Device values from 11 up
                // map to index value - 2, so 11 gives index 9, and results past the last item are
                // clamped. Lower values map to value - 1, so 5 gives 4, and 0 gives 0.
                if (sData >= 11)
                {
                    cmbRate.SelectedIndex = ((sData - 2 >= cmbRate.Items.Count) ? (cmbRate.Items.Count - 1) : (sData - 2));
                }
                else
                {
                    cmbRate.SelectedIndex = ((sData > 0) ? (sData - 1) : 0);
                }
                break;
            case Reg.BAUD:
                // Device baud code is index + 1, matching the write in
                // cmbBaud_SelectedIndexChanged. A code of 0 selects the first entry.
                cmbBaud.SelectedIndex = ((sData > 0) ? (sData - 1) : 0);
                break;
            // Shown as 0x-prefixed hex, so 80 becomes "0x50". btnChange_Click reads the text back
            // with Convert.ToInt32 in base 16, which accepts that prefix.
            case Reg.ADDR:
                tbAddr.Text = "0x" + sData.ToString("X2");
                break;
            // A value outside the current item range is ignored and leaves the previous selection
            // in place. The same bound check guards the other combo box cases below.
            case Reg.D0MODE:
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
            case Reg.GPSODR:
                if (sData >= 0 && sData < cmbGps_Time_Zone.Items.Count)
                {
                    cmbGps_Time_Zone.SelectedIndex = sData;
                }
                // GPSODR moves bStatu from 1 (reading) to 2. Only 0 lets the handlers that check
                // bStatu != 0 write.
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
            case Reg.InstallDirection:
                if (sData >= 0 && sData < cmbOrient.Items.Count)
                {
                    cmbOrient.SelectedIndex = sData;
                }
                break;
            case Reg.Algrithm:
                if (sData >= 0 && sData < cmbAlgrithm.Items.Count)
                {
                    cmbAlgrithm.SelectedIndex = sData;
                }
                break;
            case Reg.GyroStabilizationTime:
                // Auto-calibration counts as on when the register reads 0, the same value
                // cbGyroAutoCal_Click writes to enable it.
                cbGyroAutoCal.Checked = sData == 0;
                break;
            }
            switch (Addr)
            {
            case (byte)Reg.GYROAUTOCALTIMELIMIT:
                // Raw value is in thousandths and is shown with three decimals, so 1500 becomes
                // "1.500".
                GyroParms[0] = ((double)sData / 1000.0).ToString("f3");
                break;
            case (byte)Reg.GYROAUTOCALMAXTIME:
                GyroParms[1] = ((double)sData / 1000.0).ToString("f3");
                break;
            case (byte)Reg.GYROAUTOCALMINTIME:
                GyroParms[2] = sData.ToString();
                break;
            case (byte)Reg.GYROAUTOCALNORMALIZATION:
                GyroParms[3] = sData.ToString();
                // The parameters button shows only when register 99 reads above 4.
                btnGyroAutoCal.Visible = sData > 4;
                break;
            case (byte)Reg.PROPERTY:
                if (IsDeveloper)
                {
                    // The value is padded to four binary digits. Bit 2 drives checkBox15, bit 1
                    // checkBox14 and bit 0 checkBox10, so 5 ("0101") checks 15 and 10. A value
                    // above 15 makes PadLeft throw, and the catch below absorbs it.
                    string text = Convert.ToString(sData, 2);
                    text = "".PadLeft(4 - text.Length, '0') + text;
                    checkBox15.Checked = text.Substring(1, 1) == "1";
                    checkBox14.Checked = text.Substring(2, 1) == "1";
                    checkBox10.Checked = text.Substring(3, 1) == "1";
                }
                break;
            case (byte)Reg.AIRVELOCITY:
                cmbAirVelocity.SelectedIndex = ((sData < 0 || sData >= cmbAirVelocity.Items.Count) ? 0 : sData);
                break;
            case (byte)Reg.CHANNEL:
                txtChannel.Text = sData.ToString();
                break;
            case (byte)Reg.UPLINKTIMEINTERVAL:
                txtUploadInterval.Text = sData.ToString();
                break;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("err:" + ex.Message);
        }
    }

    /// <summary>
    /// Subscribed in Ready and removed in OnCloseing. Example: key "1A" with value "300" becomes
    /// UpdateReg(26, 300).
    /// </summary>
    private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
    {
        // Values arrive as decimal text and keys as hex register numbers. Pairs that fail either
        // parse are ignored.
        if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) && byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var addr))
        {
            // Invoke does not return until UpdateReg has finished on the UI thread, so this
            // handler is blocked for as long as any change handler UpdateReg triggers.
            Invoke((Action)delegate
            {
                UpdateReg(addr, result);
            });
        }
    }

    /// <summary>
    /// Sets the status text exactly as given, through Invoke, so callers need not be on the UI
    /// thread. Each call overwrites the last, which is why handlers show the setting text first and
    /// then the result.
    /// </summary>
    public void ChangeStatuWithTranslate(string msg)
    {
        Invoke((Action)delegate
        {
            statusLabel.Text = msg;
        });
    }

    /// <summary>
    /// Every write is preceded by a write of 46472 to register 105, and with isSave a write of 0 to
    /// register 0 follows. Returns false while a read is in progress or when no ADDR is known. True
    /// means the frames were sent, not that the device accepted them.
    /// </summary>
    private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
    {
        // A refused write sends nothing and sets no status, so each caller picks its own failure
        // text.
        if (bStatu == 1)
        {
            return false;
        }
        // The slave address is looked up in the device model's ADDR data on every call. If the
        // lookup fails, no frame is sent and the result is false.
        if (base.DeviceModel.GetDeviceDataToByte("ADDR", out var addr))
        {
            // Automatic reading is paused while the frames are sent and resumes after the status
            // text is set.
            DataProcessorContext.AutoReadPause = true;
            List<byte[]> frames = new List<byte[]>();
            // Frames go out in list order: the fixed register 105 write, then the target write,
            // then the optional save to register 0.
            frames.Add(Modbus16Utils.GetWrite(addr, 105, 46472));
            frames.Add(Modbus16Utils.GetWrite(addr, reg, value));
            if (isSave)
            {
                frames.Add(Modbus16Utils.GetWrite(addr, 0, 0));
            }
            for (int i = 0; i < frames.Count; i++)
            {
                base.DeviceModel.SendProtocolData(frames[i], -1);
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
    /// Requests four registers starting at reg. Returns 1 when the request was sent and 0 when ADDR
    /// is unknown or building/sending throws.
    /// </summary>
    private int ReadReg(ushort reg, string strDescribe)
    {
        // A failed ADDR lookup returns 0 without changing the status. The catch covers only
        // building and sending the request.
        if (base.DeviceModel.GetDeviceDataToByte("ADDR", out var addr))
        {
            try
            {
                // Example: reg 26 requests registers 26 to 29 from the device at ADDR.
                byte[] read = Modbus16Utils.GetRead(addr, reg, 4);
                base.DeviceModel.SendProtocolData(read, -1);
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

    /// <summary>
    /// Restores defaults only when no read is active. Afterwards the panel rereads all registers
    /// and sends the naming broadcast with the current device name.
    /// </summary>
    private void btnDefault_Click(object sender, EventArgs e)
    {
        if (bStatu != 0)
        {
            return;
        }
        ChangeStatuWithTranslate(SettingTips.ToString());
        // Register 0 is written without save. The host is then moved to address "80" at 9600 baud
        // before the save, so the save is sent on those settings.
        if (WriteReg(0, 1, isSave: false, RestoreSettingTips.ToString()))
        {
            // The 50 ms pause comes between the restore write and the host switching its address
            // and port speed.
            Thread.Sleep(50);
            base.DeviceModel.SetAddr("80");
            base.DeviceModel.SetSerialPortBaud(9600);
            WriteReg(0, 0, isSave: false, SaveTips.ToString());
            ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
            MessageBox.Show(RestoreSetSuccessTips.ToString());
            ReadParameter();
            SendAutomaticNamingDeviceBroadcast(base.DeviceModel.DeviceName);
        }
        else
        {
            // Since bStatu was checked above, this is reached when WriteReg found no ADDR.
            ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
        }
    }

    /// <summary>
    /// Writes 1 to register 34 with a save. The constructor hides this button.
    /// </summary>
    private void btnSleep_Click(object sender, EventArgs e)
    {
        ChangeStatuWithTranslate(SettingTips.ToString());
        if (WriteReg(34, 1, isSave: true, SetSleepTips.ToString()))
        {
            ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
        }
        else
        {
            ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
        }
    }

    private void btnAlarm_Click(object sender, EventArgs e)
    {
        // One alarm window is reused until it is disposed.
        if (formAlarm == null || formAlarm.IsDisposed)
        {
            formAlarm = new Framework.Control.Modular.Alarm.Controls.Alarm(new AlarmOption
            {
                DeviceModel = base.DeviceModel,
                Protocol = ZalneTecProtocol.Modbus
            });
        }
        formAlarm.Show();
    }

    /// <summary>
    /// This handler has no bStatu check of its own. When UpdateReg sets cmbAlgrithm during a read,
    /// WriteReg refuses and the status shows the algorithm failure text, yet btnZero_Z_Angle still
    /// follows the new index.
    /// </summary>
    private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
    {
        ChangeStatuWithTranslate(SettingTips.ToString());
        if (WriteReg(36, (short)cmbAlgrithm.SelectedIndex, isSave: true, SetAlgorithmTips.ToString()))
        {
            ChangeStatuWithTranslate(SetAlgorithmSuccessTips.ToString());
        }
        else
        {
            ChangeStatuWithTranslate(SetAlgorithmFailedTips.ToString());
        }
        // Z-angle zeroing is enabled only for algorithm index 1.
        btnZero_Z_Angle.Enabled = cmbAlgrithm.SelectedIndex == 1;
    }

    /// <summary>
    /// Skips both while reading (1) and after a GPSODR reply (2), so a read-back changes neither
    /// the device nor the status text.
    /// </summary>
    private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (bStatu != 0)
        {
            return;
        }
        ChangeStatuWithTranslate(SettingTips.ToString());
        if (WriteReg(35, (short)cmbOrient.SelectedIndex, isSave: true, SetDirectionTips.ToString()))
        {
            ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
        }
        else
        {
            ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
        }
    }

    /// <summary>
    /// A new dialog is built on every click with its own DeviceModel reference, and it is discarded
    /// once ShowDialog returns.
    /// </summary>
    private void btnAcceleration_Click(object sender, EventArgs e)
    {
        // The button stays disabled while the modal calibration dialog is open.
        btnAcceleration.Enabled = false;
        FrmAccCal window = new FrmAccCal(new AccCalOption
        {
            DeviceModel = base.DeviceModel,
            Protocol = ZalneTecProtocol.Modbus
        });
        window.ShowDialog();
        btnAcceleration.Enabled = true;
    }

    /// <summary>
    /// Makes sure boxes 2, 3 and 5 are checked before magnetometer calibration.
    /// </summary>
    private void ChechMagnetism()
    {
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
        // Register 2 gets the whole rebuilt mask with a save. Example: if only box 1 was checked
        // before, the mask becomes 1|2|4|0x10 = 0x17.
        WriteReg(2, GetOutput(), isSave: true, SetReturnContentTips.ToString());
    }

    /// <summary>
    /// Magnetometer calibration needs box 5. It is forced on first, and then, for a new form, boxes
    /// 2 and 3 as well.
    /// </summary>
    private void btnMagnitude_Click(object sender, EventArgs e)
    {
        if (!checkBox5.Checked)
        {
            checkBox5.Checked = true;
            // Writes the mask with box 5 added through the shared click handler. When the form is
            // new, ChechMagnetism writes register 2 once more.
            checkBox1_Click(null, null);
        }
        // Boxes are forced on only when a new calibration form is created. An open form is just
        // shown again.
        if (frmCalibration == null || frmCalibration.IsDisposed)
        {
            ChechMagnetism();
            frmCalibration = new FrmCalibration(base.DeviceModel, ZalneTecProtocol.Modbus);
        }
        frmCalibration.Show();
    }

    /// <summary>
    /// Builds the register 2 mask: checkBox1..9 are bits 0..8, checkBox11 is 0x200, checkBox12 is
    /// 0x400 and checkBox13 is 0x800. Boxes 1, 2 and 4 checked give 0x0B.
    /// </summary>
    private short GetOutput()
    {
        // Starting from 0 means that with every box clear the result is 0, which checkBox1_Click
        // refuses.
        short num = 0;
        if (checkBox1.Checked)
        {
            num = (short)(num | 1);
        }
        if (checkBox2.Checked)
        {
            num = (short)(num | 2);
        }
        if (checkBox3.Checked)
        {
            num = (short)(num | 4);
        }
        if (checkBox4.Checked)
        {
            num = (short)(num | 8);
        }
        if (checkBox5.Checked)
        {
            num = (short)(num | 0x10);
        }
        if (checkBox6.Checked)
        {
            num = (short)(num | 0x20);
        }
        if (checkBox7.Checked)
        {
            num = (short)(num | 0x40);
        }
        if (checkBox8.Checked)
        {
            num = (short)(num | 0x80);
        }
        if (checkBox9.Checked)
        {
            num = (short)(num | 0x100);
        }
        if (checkBox11.Checked)
        {
            num = (short)(num | 0x200);
        }
        if (checkBox12.Checked)
        {
            num = (short)(num | 0x400);
        }
        if (checkBox13.Checked)
        {
            num = (short)(num | 0x800);
        }
        // The highest bit used is 0x800, so the result always fits a positive short.
        return num;
    }

    /// <summary>
    /// Mirror of GetOutput: each bit of the register 2 value sets its box.
    /// </summary>
    private void UpdateRSW(short sTemp)
    {
        // Bits above 0x800 in sTemp are ignored. Setting Checked here raises no Click, so no write
        // follows.
        checkBox1.Checked = (sTemp & 1) == 1;
        checkBox2.Checked = (sTemp & 2) == 2;
        checkBox3.Checked = (sTemp & 4) == 4;
        checkBox4.Checked = (sTemp & 8) == 8;
        checkBox5.Checked = (sTemp & 0x10) == 16;
        checkBox6.Checked = (sTemp & 0x20) == 32;
        checkBox7.Checked = (sTemp & 0x40) == 64;
        checkBox8.Checked = (sTemp & 0x80) == 128;
        checkBox9.Checked = (sTemp & 0x100) == 256;
        checkBox11.Checked = (sTemp & 0x200) == 512;
        checkBox12.Checked = (sTemp & 0x400) == 1024;
        checkBox13.Checked = (sTemp & 0x800) == 2048;
        if (IsDeveloper)
        {
            string text = sTemp.ToString("x4");
            Convert.ToString(Convert.ToByte("0" + text.Substring(0, 1), 16), 2);
        }
    }

    /// <summary>
    /// Shared Click handler for boxes 1 to 9 and 11 to 13. It rewrites register 2 from the state of
    /// every box, not only the clicked one.
    /// </summary>
    private void checkBox1_Click(object sender, EventArgs e)
    {
        try
        {
            short @out = GetOutput();
            // An all-clear output mask is refused: the clicked box is re-checked and the mask
            // rebuilt. When called with a null sender (from btnMagnitude_Click), checkBox5 is
            // already set, so the mask is not zero here.
            if (@out == 0)
            {
                MessageBox.Show(OutputNotNullTips.ToString());
                ((CheckBox)sender).Checked = true;
                @out = GetOutput();
            }
            // Bit 0x800 always brings 0x100 with it, so 0x800 alone is sent as 0x900 and the boxes
            // are refreshed to match.
            if ((@out & 0x800) == 2048)
            {
                @out = (short)(@out | 0x100);
                UpdateRSW(@out);
            }
            // written records only the register 2 write. The register 117 write below does not
            // affect the success text.
            bool written = WriteReg(2, @out, isSave: true, SetReturnContentTips.ToString());
            // In developer mode the three axis boxes are enabled with angle output; with it off
            // they are cleared and disabled and register 117 is written to 0.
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
                    WriteReg(117, 0, isSave: true, SetOutputShaftTips.ToString());
                }
            }
            // No failure text is set, so when written is false the status keeps whatever text was
            // last set.
            if (written)
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Register 1 also receives 4 from btnZero_Z_Angle_Click and 8 from btnSet_Angle_Ref_Click. All
    /// three save, and only their value and texts differ.
    /// </summary>
    private void btnHeight_Click(object sender, EventArgs e)
    {
        if (WriteReg(1, 3, isSave: true, CalibrationHeightTips.ToString()))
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
        if (WriteReg(1, 4, isSave: true, SetZaxisTips.ToString()))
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
        if (WriteReg(1, 8, isSave: true, SetAngleTips.ToString()))
        {
            ChangeStatuWithTranslate(SetAngleSuccessTips.ToString());
        }
        else
        {
            ChangeStatuWithTranslate(SetAngleFailedTips.ToString());
        }
    }

    /// <summary>
    /// The seven designer items give indexes 0 to 6, the same range UpdateReg accepts for
    /// BANDWIDTH. Like cmbAlgrithm, this handler has no bStatu check, so a read-back shows the
    /// bandwidth failure text.
    /// </summary>
    private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
    {
        ChangeStatuWithTranslate(SettingTips.ToString());
        if (WriteReg(31, (short)cmbBandWidth.SelectedIndex, isSave: true, SetBandwidthTips.ToString()))
        {
            ChangeStatuWithTranslate(SetBandwidthSuccessTips.ToString());
        }
        else
        {
            ChangeStatuWithTranslate(SetBandwidthFailedTips.ToString());
        }
    }

    /// <summary>
    /// Writes the raw index, 0 to 24, to register 107. When UpdateReg changes this box for GPSODR
    /// during a read, the Sleep holds the UI thread for about a second and WriteReg then refuses,
    /// because bStatu becomes 2 only after the selection is set.
    /// </summary>
    private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
    {
        ChangeStatuWithTranslate(SettingTips.ToString());
        // Waits one second on the calling thread before writing the time zone.
        Thread.Sleep(1000);
        if (WriteReg(107, (byte)cmbGps_Time_Zone.SelectedIndex, isSave: true, SetGPSTimeTips.ToString()))
        {
            ChangeStatuWithTranslate(SetGPSTimeSuccessTips.ToString());
        }
        else
        {
            ChangeStatuWithTranslate(SetGPSTimeFailedTips.ToString());
        }
    }

    /// <summary>
    /// Register 4 gets index + 1, so the third entry writes 3. The item text must parse as an int
    /// for the port change. A parse failure lands in the catch with the failure text, after the
    /// device write has already gone out.
    /// </summary>
    private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cmbBaud.Text.Trim() == string.Empty)
        {
            return;
        }
        // After the baud write the host port switches to the chosen rate 100 ms later. The
        // following save is sent at the new rate.
        if (WriteReg(4, (short)(cmbBaud.SelectedIndex + 1), isSave: true, SetCommunicationTips.ToString()))
        {
            try
            {
                Thread.Sleep(100);
                base.DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                WriteReg(0, 0, isSave: true, SaveTips.ToString());
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(base.DeviceModel.DeviceName);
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

    /// <summary>
    /// Writes index + 1, skipping device value 10: indexes 0..8 write 1..9 and index 9 writes 11.
    /// The item at index 9 is removed in the constructor to match this.
    /// </summary>
    private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
    {
        int num = cmbRate.SelectedIndex + 1;
        if (cmbRate.SelectedIndex >= 9)
        {
            num++;
        }
        // With 11 items, index 10 writes 12, and UpdateReg maps 12 back to index 10.
        if (WriteReg(3, (short)num, isSave: true, RetrievalRateTips.ToString()))
        {
            ChangeStatuWithTranslate(SetSuccessTips.ToString());
        }
        else
        {
            ChangeStatuWithTranslate(SetFailedTips.ToString());
        }
    }

    private void btnChange_Click(object sender, EventArgs e)
    {
        if (tbAddr.Text == string.Empty)
        {
            MessageBox.Show(IsNotNullTips.ToString());
            return;
        }
        // Input is parsed as hex, and anything above 0x7F is rejected.
        byte b = 0;
        // Example: "0x50" or "50" gives 80. "80" parses to 128 and is refused. Text that is not
        // hex, or that is too large for a byte, throws and shows the range message.
        try
        {
            if (Convert.ToInt32(tbAddr.Text, 16) > 127)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            b = Convert.ToByte(tbAddr.Text, 16);
        }
        catch (Exception)
        {
            MessageBox.Show(ValueRangeTips.ToString());
            return;
        }
        // The new address is written without save. The host switches to it before sending the
        // save, so the save goes to the new address.
        if (WriteReg(26, b, isSave: false, DeviceAddressTips.ToString()))
        {
            Thread.Sleep(100);
            // SetAddr receives the decimal text of the byte, so 0x50 is passed as "80".
            base.DeviceModel.SetAddr(b.ToString());
            WriteReg(0, 0, isSave: false, SaveTips.ToString());
            ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
            SendAutomaticNamingDeviceBroadcast(base.DeviceModel.DeviceName);
        }
        else
        {
            ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
        }
    }

    /// <summary>
    /// Unlike the D1 to D3 handlers, no ModeDCount comparison comes before this write. Like them,
    /// it has no bStatu check, so a read-back shows "D0 Mode Set Error!".
    /// </summary>
    private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (WriteReg(14, (short)cbModeD0.SelectedIndex, isSave: true, D0ModeTips.ToString()))
        {
            ChangeStatuWithTranslate("D0 Mode Set OK!");
        }
        else
        {
            ChangeStatuWithTranslate("D0 Mode Set Error!");
        }
    }

    private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Indexes at or past the recorded count are not written.
        if (cbModeD1.SelectedIndex >= ModeDCount[1])
        {
            return;
        }
        if (WriteReg(15, (short)cbModeD1.SelectedIndex, isSave: true, D1ModeTips.ToString()))
        {
            ChangeStatuWithTranslate("D1 Mode Set OK!");
        }
        else
        {
            ChangeStatuWithTranslate("D1 Mode Set Error!");
        }
    }

    private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cbModeD2.SelectedIndex < ModeDCount[2])
        {
            if (WriteReg(16, (short)cbModeD2.SelectedIndex, isSave: true, D2ModeTips.ToString()))
            {
                ChangeStatuWithTranslate("D2 Mode Set OK!");
            }
            else
            {
                ChangeStatuWithTranslate("D2 Mode Set Error!");
            }
        }
    }

    private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cbModeD3.SelectedIndex < ModeDCount[3])
        {
            if (WriteReg(17, (short)cbModeD3.SelectedIndex, isSave: true, D3ModeTips.ToString()))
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
    /// Checking adds 61 px to gb2 (127 against 66), so gb3, gb5, gb4 and gb6 each move down 61 px.
    /// CheckedChanged also fires when UpdateReg sets Checked, so the layout follows the device
    /// value as well.
    /// </summary>
    private void cbGyroAutoCal_CheckedChanged(object sender, EventArgs e)
    {
        // The group boxes below are restacked 3 px apart whenever gb2 changes height.
        gb2.Height = (cbGyroAutoCal.Checked ? 127 : 66);
        gb3.Top = gb2.Top + gb2.Height + 3;
        gb5.Top = gb3.Top + gb3.Height + 3;
        gb4.Top = gb5.Top + gb5.Height + 3;
        gb6.Top = gb4.Top + gb4.Height + 3;
    }

    /// <summary>
    /// The window is created once with GyroParms as UpdateReg has filled it so far. The
    /// ReadParameter call after Show requests fresh values, which UpdateReg then forwards to the
    /// open window.
    /// </summary>
    private void btnGyroAutoCal_Click(object sender, EventArgs e)
    {
        if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
        {
            frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(GyroParms, new FrmGyroAutoCalPermsOption
            {
                DeviceModel = base.DeviceModel,
                Protocol = ZalneTecProtocol.Modbus
            });
        }
        frmGyroAutoCalPerms.Show();
        ReadParameter();
    }

    /// <summary>
    /// Checked already holds the new state when Click fires, because the check box toggles before
    /// raising it. A refused write leaves the box toggled, with only the failure text shown.
    /// </summary>
    private void cbGyroAutoCal_Click(object sender, EventArgs e)
    {
        if (cbGyroAutoCal.Checked)
        {
            // Writing 0 to register 99 turns auto-calibration on and 1 turns it off, matching the
            // read in UpdateReg.
            if (WriteReg(99, 0, isSave: true, AutomaticCalibrationTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAutomaticSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAutomaticFailedTips.ToString());
            }
        }
        else if (WriteReg(99, 1, isSave: true, CancelAutomaticTips.ToString()))
        {
            ChangeStatuWithTranslate(CancelAutomaticSuccessTips.ToString());
        }
        else
        {
            ChangeStatuWithTranslate(CancelAutomaticFailedTips.ToString());
        }
    }

    /// <summary>
    /// Shared by checkBox10, 14 and 15, and writes a value from 0 to 7. Unlike checkBox1_Click, it
    /// rereads no register and refreshes no box.
    /// </summary>
    private void checkBox10_Click(object sender, EventArgs e)
    {
        // Inverse of the register 117 decoding: checkBox15, 14 and 10 form the bits high to low,
        // so checked/unchecked/checked writes 5.
        short value = Convert.ToInt16((checkBox15.Checked ? "1" : "0") + (checkBox14.Checked ? "1" : "0") + (checkBox10.Checked ? "1" : "0"), 2);
        WriteReg(117, value, isSave: true, SetOutputShaftTips.ToString());
    }

    /// <summary>
    /// Walks the control tree depth-first, descending only into Panel and GroupBox children. The
    /// constructor starts it at the configurator itself.
    /// </summary>
    private void AddMouseEvent(Control parentCtrl)
    {
        foreach (Control control in parentCtrl.Controls)
        {
            if (!(control is Panel) && !(control is GroupBox))
            {
                if (control is Label || control is Button || control is TextBox || control is ComboBox || control is CheckBox)
                {
                    _ = control.Tag;
                }
            }
            else
            {
                AddMouseEvent(control);
            }
        }
    }

    private void UserNormal_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Wired to toolStripMenuItem2 in InitializeComponent, and calls the inherited ReadParameter.
    /// </summary>
    private void readMenuItem_Click(object sender, EventArgs e)
    {
        ReadParameter();
    }

    /// <summary>
    /// Month goes in the high byte and year minus 2000 in the low byte of register 48, then
    /// hour/day (49), second/minute (50) and milliseconds (51). For example, hour 14 and day 5 give
    /// "0E05", which is written as 0x0E05. The clock is taken 440 ms ahead of now.
    /// </summary>
    private void calTimeMenuItem_Click(object sender, EventArgs e)
    {
        bool flag = false;
        List<string> list = new List<string>();
        DateTime dateTime = DateTime.Now.AddMilliseconds(440.0);
        // Every high byte stays below 0x80 (month at most 12, hour at most 23, second at most 59),
        // and milliseconds reach at most 0x03E7, so Convert.ToInt16 on the hex text never
        // overflows.
        list.Add(dateTime.Month.ToString("X2") + (dateTime.Year - 2000).ToString("X2"));
        list.Add(dateTime.Hour.ToString("X2") + dateTime.Day.ToString("X2"));
        list.Add(dateTime.Second.ToString("X2") + dateTime.Minute.ToString("X2"));
        list.Add(dateTime.Millisecond.ToString("X4"));
        // Each write in this loop carries its own save frame, because isSave is true.
        for (int i = 0; i < list.Count; i++)
        {
            // Stops at the first write that returns false, so later time registers are not sent
            // after a refused write.
            flag = WriteReg((byte)(48 + i), Convert.ToInt16(list[i], 16), isSave: true, CalibrationTimeTips.ToString());
            if (!flag)
            {
                break;
            }
        }
        // This extra save is sent whether or not the loop stopped early, and its result does not
        // change flag.
        WriteReg(0, 0, isSave: false, SaveTips.ToString());
        if (flag)
        {
            ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
        }
        else
        {
            ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
        }
    }

    /// <summary>
    /// Disposes the designer container, which owns timer1, and then lets the base class dispose the
    /// rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every control, loads text and layout from the resources, sets each Tag and wires the
    /// event handlers, so no handler can fire before this runs. It adds twelve cmbRate items, one
    /// of which the constructor removes, and eight cmbAirVelocity items that the constructor
    /// replaces. Each D-mode box gets four items. Layout stays suspended during the whole build and
    /// resumes at the end.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Melvolin.IxtaNex.Modular.WT901C485.Controls.WT901C485Configurator));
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
        this.btnHeight = new System.Windows.Forms.Button();
        this.btnSet_Angle_Ref = new System.Windows.Forms.Button();
        this.btnZero_Z_Angle = new System.Windows.Forms.Button();
        this.gb3 = new System.Windows.Forms.GroupBox();
        this.functionHintJumpLink3 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
        this.cmbGps_Time_Zone = new System.Windows.Forms.ComboBox();
        this.lblGps_Time_Zone = new System.Windows.Forms.Label();
        this.cmbBandWidth = new System.Windows.Forms.ComboBox();
        this.lblBandWidth = new System.Windows.Forms.Label();
        this.gb4 = new System.Windows.Forms.GroupBox();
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
        this.functionHintJumpLink4 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
        this.lblCommunication_rate = new System.Windows.Forms.Label();
        this.btnChange = new System.Windows.Forms.Button();
        this.tbAddr = new System.Windows.Forms.TextBox();
        this.lbldevice_address = new System.Windows.Forms.Label();
        this.cmbBaud = new System.Windows.Forms.ComboBox();
        this.lblretrieval_rate = new System.Windows.Forms.Label();
        this.cmbRate = new System.Windows.Forms.ComboBox();
        this.gb6 = new System.Windows.Forms.GroupBox();
        this.functionHintJumpLink5 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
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
        base.SuspendLayout();
        this.gb1.Controls.Add(this.functionHintJumpLink1);
        this.gb1.Controls.Add(this.cmbOrient);
        this.gb1.Controls.Add(this.btnDefault);
        this.gb1.Controls.Add(this.btnAlarm);
        this.gb1.Controls.Add(this.btnSleep);
        this.gb1.Controls.Add(this.cmbAlgrithm);
        this.gb1.Controls.Add(this.lblAlgrithm);
        this.gb1.Controls.Add(this.lblOrient);
        resources.ApplyResources(this.gb1, "gb1");
        this.gb1.Name = "gb1";
        this.gb1.TabStop = false;
        resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
        this.functionHintJumpLink1.JumpHint = "系统模块说明";
        this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/sensor-config#vBvhO";
        this.functionHintJumpLink1.JumpLinkEnglish = "";
        this.functionHintJumpLink1.Name = "functionHintJumpLink1";
        this.cmbOrient.FormattingEnabled = true;
        this.cmbOrient.Items.AddRange(new object[2]
        {
            resources.GetString("cmbOrient.Items"),
            resources.GetString("cmbOrient.Items1")
        });
        resources.ApplyResources(this.cmbOrient, "cmbOrient");
        this.cmbOrient.Name = "cmbOrient";
        this.cmbOrient.Tag = "InstallDirection";
        this.cmbOrient.SelectedIndexChanged += new System.EventHandler(cmbOrient_SelectedIndexChanged);
        resources.ApplyResources(this.btnDefault, "btnDefault");
        this.btnDefault.Name = "btnDefault";
        this.btnDefault.Tag = "Reset";
        this.btnDefault.UseVisualStyleBackColor = true;
        this.btnDefault.Click += new System.EventHandler(btnDefault_Click);
        resources.ApplyResources(this.btnAlarm, "btnAlarm");
        this.btnAlarm.Name = "btnAlarm";
        this.btnAlarm.Tag = "Alarm";
        this.btnAlarm.UseVisualStyleBackColor = true;
        this.btnAlarm.Click += new System.EventHandler(btnAlarm_Click);
        resources.ApplyResources(this.btnSleep, "btnSleep");
        this.btnSleep.Name = "btnSleep";
        this.btnSleep.Tag = "Sleep";
        this.btnSleep.UseVisualStyleBackColor = true;
        this.btnSleep.Click += new System.EventHandler(btnSleep_Click);
        this.cmbAlgrithm.FormattingEnabled = true;
        this.cmbAlgrithm.Items.AddRange(new object[2]
        {
            resources.GetString("cmbAlgrithm.Items"),
            resources.GetString("cmbAlgrithm.Items1")
        });
        resources.ApplyResources(this.cmbAlgrithm, "cmbAlgrithm");
        this.cmbAlgrithm.Name = "cmbAlgrithm";
        this.cmbAlgrithm.Tag = "Algrithm";
        this.cmbAlgrithm.SelectedIndexChanged += new System.EventHandler(cmbAlgrithm_SelectedIndexChanged);
        resources.ApplyResources(this.lblAlgrithm, "lblAlgrithm");
        this.lblAlgrithm.Name = "lblAlgrithm";
        this.lblAlgrithm.Tag = "Algrithm";
        resources.ApplyResources(this.lblOrient, "lblOrient");
        this.lblOrient.Name = "lblOrient";
        this.lblOrient.Tag = "InstallDirection";
        this.gb2.Controls.Add(this.functionHintJumpLink2);
        this.gb2.Controls.Add(this.btnGyroAutoCal);
        this.gb2.Controls.Add(this.cbGyroAutoCal);
        this.gb2.Controls.Add(this.btnAcceleration);
        this.gb2.Controls.Add(this.btnMagnitude);
        this.gb2.Controls.Add(this.btnHeight);
        this.gb2.Controls.Add(this.btnSet_Angle_Ref);
        this.gb2.Controls.Add(this.btnZero_Z_Angle);
        resources.ApplyResources(this.gb2, "gb2");
        this.gb2.Name = "gb2";
        this.gb2.TabStop = false;
        resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
        this.functionHintJumpLink2.JumpHint = "校准模块说明";
        this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/sensor-config#vmDP0";
        this.functionHintJumpLink2.JumpLinkEnglish = "";
        this.functionHintJumpLink2.Name = "functionHintJumpLink2";
        resources.ApplyResources(this.btnGyroAutoCal, "btnGyroAutoCal");
        this.btnGyroAutoCal.Name = "btnGyroAutoCal";
        this.btnGyroAutoCal.Tag = "GyroStabilizationTime";
        this.btnGyroAutoCal.UseVisualStyleBackColor = true;
        this.btnGyroAutoCal.Click += new System.EventHandler(btnGyroAutoCal_Click);
        resources.ApplyResources(this.cbGyroAutoCal, "cbGyroAutoCal");
        this.cbGyroAutoCal.Name = "cbGyroAutoCal";
        this.cbGyroAutoCal.Tag = "GyroAutoCalibration";
        this.cbGyroAutoCal.UseVisualStyleBackColor = true;
        this.cbGyroAutoCal.CheckedChanged += new System.EventHandler(cbGyroAutoCal_CheckedChanged);
        this.cbGyroAutoCal.Click += new System.EventHandler(cbGyroAutoCal_Click);
        resources.ApplyResources(this.btnAcceleration, "btnAcceleration");
        this.btnAcceleration.Name = "btnAcceleration";
        this.btnAcceleration.Tag = "Accelration";
        this.btnAcceleration.UseVisualStyleBackColor = true;
        this.btnAcceleration.Click += new System.EventHandler(btnAcceleration_Click);
        resources.ApplyResources(this.btnMagnitude, "btnMagnitude");
        this.btnMagnitude.Name = "btnMagnitude";
        this.btnMagnitude.Tag = "MagneticFiled";
        this.btnMagnitude.UseVisualStyleBackColor = true;
        this.btnMagnitude.Click += new System.EventHandler(btnMagnitude_Click);
        resources.ApplyResources(this.btnHeight, "btnHeight");
        this.btnHeight.Name = "btnHeight";
        this.btnHeight.Tag = "ResetHeight";
        this.btnHeight.UseVisualStyleBackColor = true;
        this.btnHeight.Click += new System.EventHandler(btnHeight_Click);
        resources.ApplyResources(this.btnSet_Angle_Ref, "btnSet_Angle_Ref");
        this.btnSet_Angle_Ref.Name = "btnSet_Angle_Ref";
        this.btnSet_Angle_Ref.Tag = "AngleReference";
        this.btnSet_Angle_Ref.UseVisualStyleBackColor = true;
        this.btnSet_Angle_Ref.Click += new System.EventHandler(btnSet_Angle_Ref_Click);
        resources.ApplyResources(this.btnZero_Z_Angle, "btnZero_Z_Angle");
        this.btnZero_Z_Angle.Name = "btnZero_Z_Angle";
        this.btnZero_Z_Angle.Tag = "ResetZaxisAngle";
        this.btnZero_Z_Angle.UseVisualStyleBackColor = true;
        this.btnZero_Z_Angle.Click += new System.EventHandler(btnZero_Z_Angle_Click);
        this.gb3.Controls.Add(this.functionHintJumpLink3);
        this.gb3.Controls.Add(this.cmbGps_Time_Zone);
        this.gb3.Controls.Add(this.lblGps_Time_Zone);
        this.gb3.Controls.Add(this.cmbBandWidth);
        this.gb3.Controls.Add(this.lblBandWidth);
        resources.ApplyResources(this.gb3, "gb3");
        this.gb3.Name = "gb3";
        this.gb3.TabStop = false;
        resources.ApplyResources(this.functionHintJumpLink3, "functionHintJumpLink3");
        this.functionHintJumpLink3.JumpHint = "范围模块说明";
        this.functionHintJumpLink3.JumpLinkChinese = "https://docs.example/sensor-config#I4l1n";
        this.functionHintJumpLink3.JumpLinkEnglish = "";
        this.functionHintJumpLink3.Name = "functionHintJumpLink3";
        this.cmbGps_Time_Zone.FormattingEnabled = true;
        this.cmbGps_Time_Zone.Items.AddRange(new object[25]
        {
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
            resources.GetString("cmbGps_Time_Zone.Items24")
        });
        resources.ApplyResources(this.cmbGps_Time_Zone, "cmbGps_Time_Zone");
        this.cmbGps_Time_Zone.Name = "cmbGps_Time_Zone";
        this.cmbGps_Time_Zone.Tag = "GPSTimeZone";
        this.cmbGps_Time_Zone.SelectedIndexChanged += new System.EventHandler(cmbGps_Time_Zone_SelectedIndexChanged);
        resources.ApplyResources(this.lblGps_Time_Zone, "lblGps_Time_Zone");
        this.lblGps_Time_Zone.Name = "lblGps_Time_Zone";
        this.lblGps_Time_Zone.Tag = "GPSTimeZone";
        this.cmbBandWidth.FormattingEnabled = true;
        this.cmbBandWidth.Items.AddRange(new object[7]
        {
            resources.GetString("cmbBandWidth.Items"),
            resources.GetString("cmbBandWidth.Items1"),
            resources.GetString("cmbBandWidth.Items2"),
            resources.GetString("cmbBandWidth.Items3"),
            resources.GetString("cmbBandWidth.Items4"),
            resources.GetString("cmbBandWidth.Items5"),
            resources.GetString("cmbBandWidth.Items6")
        });
        resources.ApplyResources(this.cmbBandWidth, "cmbBandWidth");
        this.cmbBandWidth.Name = "cmbBandWidth";
        this.cmbBandWidth.Tag = "BandWidth";
        this.cmbBandWidth.SelectedIndexChanged += new System.EventHandler(cmbBandWidth_SelectedIndexChanged);
        resources.ApplyResources(this.lblBandWidth, "lblBandWidth");
        this.lblBandWidth.Name = "lblBandWidth";
        this.lblBandWidth.Tag = "BandWidth";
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
        resources.ApplyResources(this.gb4, "gb4");
        this.gb4.Name = "gb4";
        this.gb4.TabStop = false;
        resources.ApplyResources(this.checkBox15, "checkBox15");
        this.checkBox15.Name = "checkBox15";
        this.checkBox15.Tag = "CheckAngleZ";
        this.checkBox15.UseVisualStyleBackColor = true;
        this.checkBox15.Click += new System.EventHandler(checkBox10_Click);
        resources.ApplyResources(this.checkBox14, "checkBox14");
        this.checkBox14.Name = "checkBox14";
        this.checkBox14.Tag = "CheckAngleY";
        this.checkBox14.UseVisualStyleBackColor = true;
        this.checkBox14.Click += new System.EventHandler(checkBox10_Click);
        resources.ApplyResources(this.checkBox10, "checkBox10");
        this.checkBox10.Name = "checkBox10";
        this.checkBox10.Tag = "CheckAngleX";
        this.checkBox10.UseVisualStyleBackColor = true;
        this.checkBox10.Click += new System.EventHandler(checkBox10_Click);
        resources.ApplyResources(this.checkBox1, "checkBox1");
        this.checkBox1.Name = "checkBox1";
        this.checkBox1.Tag = "CheckTime";
        this.checkBox1.UseVisualStyleBackColor = true;
        this.checkBox1.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox2, "checkBox2");
        this.checkBox2.Name = "checkBox2";
        this.checkBox2.Tag = "CheckAcceleration";
        this.checkBox2.UseVisualStyleBackColor = true;
        this.checkBox2.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox3, "checkBox3");
        this.checkBox3.Name = "checkBox3";
        this.checkBox3.Tag = "CheckVelocity";
        this.checkBox3.UseVisualStyleBackColor = true;
        this.checkBox3.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox4, "checkBox4");
        this.checkBox4.Name = "checkBox4";
        this.checkBox4.Tag = "CheckAngle";
        this.checkBox4.UseVisualStyleBackColor = true;
        this.checkBox4.CheckedChanged += new System.EventHandler(checkBox4_CheckedChanged);
        this.checkBox4.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox5, "checkBox5");
        this.checkBox5.Name = "checkBox5";
        this.checkBox5.Tag = "CheckMagnetism";
        this.checkBox5.UseVisualStyleBackColor = true;
        this.checkBox5.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox6, "checkBox6");
        this.checkBox6.Name = "checkBox6";
        this.checkBox6.Tag = "CheckPort";
        this.checkBox6.UseVisualStyleBackColor = true;
        this.checkBox6.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox7, "checkBox7");
        this.checkBox7.Name = "checkBox7";
        this.checkBox7.Tag = "CheckPressure";
        this.checkBox7.UseVisualStyleBackColor = true;
        this.checkBox7.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox8, "checkBox8");
        this.checkBox8.Name = "checkBox8";
        this.checkBox8.Tag = "CheckLocation";
        this.checkBox8.UseVisualStyleBackColor = true;
        this.checkBox8.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox9, "checkBox9");
        this.checkBox9.Name = "checkBox9";
        this.checkBox9.Tag = "CheckPDOP";
        this.checkBox9.UseVisualStyleBackColor = true;
        this.checkBox9.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox13, "checkBox13");
        this.checkBox13.Name = "checkBox13";
        this.checkBox13.Tag = "CheckGPSOriginal";
        this.checkBox13.UseVisualStyleBackColor = true;
        this.checkBox13.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox11, "checkBox11");
        this.checkBox11.Name = "checkBox11";
        this.checkBox11.Tag = "CheckQuaternion";
        this.checkBox11.UseVisualStyleBackColor = true;
        this.checkBox11.Click += new System.EventHandler(checkBox1_Click);
        resources.ApplyResources(this.checkBox12, "checkBox12");
        this.checkBox12.Name = "checkBox12";
        this.checkBox12.Tag = "CheckPositioningAccuracy";
        this.checkBox12.UseVisualStyleBackColor = true;
        this.checkBox12.Click += new System.EventHandler(checkBox1_Click);
        this.gb5.Controls.Add(this.functionHintJumpLink4);
        this.gb5.Controls.Add(this.lblCommunication_rate);
        this.gb5.Controls.Add(this.btnChange);
        this.gb5.Controls.Add(this.tbAddr);
        this.gb5.Controls.Add(this.lbldevice_address);
        this.gb5.Controls.Add(this.cmbBaud);
        this.gb5.Controls.Add(this.lblretrieval_rate);
        this.gb5.Controls.Add(this.cmbRate);
        resources.ApplyResources(this.gb5, "gb5");
        this.gb5.Name = "gb5";
        this.gb5.TabStop = false;
        resources.ApplyResources(this.functionHintJumpLink4, "functionHintJumpLink4");
        this.functionHintJumpLink4.JumpHint = "通讯模块说明";
        this.functionHintJumpLink4.JumpLinkChinese = "https://docs.example/sensor-config#GKWC7";
        this.functionHintJumpLink4.JumpLinkEnglish = "";
        this.functionHintJumpLink4.Name = "functionHintJumpLink4";
        resources.ApplyResources(this.lblCommunication_rate, "lblCommunication_rate");
        this.lblCommunication_rate.Name = "lblCommunication_rate";
        this.lblCommunication_rate.Tag = "BaudRate";
        resources.ApplyResources(this.btnChange, "btnChange");
        this.btnChange.Name = "btnChange";
        this.btnChange.Tag = "DeviceAddr";
        this.btnChange.UseVisualStyleBackColor = true;
        this.btnChange.Click += new System.EventHandler(btnChange_Click);
        resources.ApplyResources(this.tbAddr, "tbAddr");
        this.tbAddr.Name = "tbAddr";
        this.tbAddr.Tag = "DeviceAddr";
        resources.ApplyResources(this.lbldevice_address, "lbldevice_address");
        this.lbldevice_address.Name = "lbldevice_address";
        this.lbldevice_address.Tag = "DeviceAddr";
        this.cmbBaud.FormattingEnabled = true;
        this.cmbBaud.Items.AddRange(new object[7]
        {
            resources.GetString("cmbBaud.Items"),
            resources.GetString("cmbBaud.Items1"),
            resources.GetString("cmbBaud.Items2"),
            resources.GetString("cmbBaud.Items3"),
            resources.GetString("cmbBaud.Items4"),
            resources.GetString("cmbBaud.Items5"),
            resources.GetString("cmbBaud.Items6")
        });
        resources.ApplyResources(this.cmbBaud, "cmbBaud");
        this.cmbBaud.Name = "cmbBaud";
        this.cmbBaud.Tag = "BaudRate";
        this.cmbBaud.SelectedIndexChanged += new System.EventHandler(cmbBaud_SelectedIndexChanged);
        resources.ApplyResources(this.lblretrieval_rate, "lblretrieval_rate");
        this.lblretrieval_rate.Name = "lblretrieval_rate";
        this.lblretrieval_rate.Tag = "OutputRate";
        this.cmbRate.FormattingEnabled = true;
        this.cmbRate.Items.AddRange(new object[12]
        {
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
            resources.GetString("cmbRate.Items11")
        });
        resources.ApplyResources(this.cmbRate, "cmbRate");
        this.cmbRate.Name = "cmbRate";
        this.cmbRate.Tag = "OutputRate";
        this.cmbRate.SelectedIndexChanged += new System.EventHandler(cmbRate_SelectedIndexChanged);
        this.gb6.Controls.Add(this.functionHintJumpLink5);
        this.gb6.Controls.Add(this.cbModeD0);
        this.gb6.Controls.Add(this.label22);
        this.gb6.Controls.Add(this.label25);
        this.gb6.Controls.Add(this.label28);
        this.gb6.Controls.Add(this.label31);
        this.gb6.Controls.Add(this.cbModeD1);
        this.gb6.Controls.Add(this.cbModeD2);
        this.gb6.Controls.Add(this.cbModeD3);
        resources.ApplyResources(this.gb6, "gb6");
        this.gb6.Name = "gb6";
        this.gb6.TabStop = false;
        resources.ApplyResources(this.functionHintJumpLink5, "functionHintJumpLink5");
        this.functionHintJumpLink5.JumpHint = "接口模块说明";
        this.functionHintJumpLink5.JumpLinkChinese = "https://docs.example/sensor-config#JMX9Z";
        this.functionHintJumpLink5.JumpLinkEnglish = "";
        this.functionHintJumpLink5.Name = "functionHintJumpLink5";
        this.cbModeD0.FormattingEnabled = true;
        this.cbModeD0.Items.AddRange(new object[4]
        {
            resources.GetString("cbModeD0.Items"),
            resources.GetString("cbModeD0.Items1"),
            resources.GetString("cbModeD0.Items2"),
            resources.GetString("cbModeD0.Items3")
        });
        resources.ApplyResources(this.cbModeD0, "cbModeD0");
        this.cbModeD0.Name = "cbModeD0";
        this.cbModeD0.Tag = "D0Model";
        this.cbModeD0.SelectedIndexChanged += new System.EventHandler(cbModeD0_SelectedIndexChanged);
        resources.ApplyResources(this.label22, "label22");
        this.label22.Name = "label22";
        this.label22.Tag = "D0Model";
        resources.ApplyResources(this.label25, "label25");
        this.label25.Name = "label25";
        this.label25.Tag = "D1Model";
        resources.ApplyResources(this.label28, "label28");
        this.label28.Name = "label28";
        this.label28.Tag = "D2Model";
        resources.ApplyResources(this.label31, "label31");
        this.label31.Name = "label31";
        this.label31.Tag = "D3Model";
        this.cbModeD1.FormattingEnabled = true;
        this.cbModeD1.Items.AddRange(new object[4]
        {
            resources.GetString("cbModeD1.Items"),
            resources.GetString("cbModeD1.Items1"),
            resources.GetString("cbModeD1.Items2"),
            resources.GetString("cbModeD1.Items3")
        });
        resources.ApplyResources(this.cbModeD1, "cbModeD1");
        this.cbModeD1.Name = "cbModeD1";
        this.cbModeD1.Tag = "D1Model";
        this.cbModeD1.SelectedIndexChanged += new System.EventHandler(cbModeD1_SelectedIndexChanged);
        this.cbModeD2.FormattingEnabled = true;
        this.cbModeD2.Items.AddRange(new object[4]
        {
            resources.GetString("cbModeD2.Items"),
            resources.GetString("cbModeD2.Items1"),
            resources.GetString("cbModeD2.Items2"),
            resources.GetString("cbModeD2.Items3")
        });
        resources.ApplyResources(this.cbModeD2, "cbModeD2");
        this.cbModeD2.Name = "cbModeD2";
        this.cbModeD2.Tag = "D2Model";
        this.cbModeD2.SelectedIndexChanged += new System.EventHandler(cbModeD2_SelectedIndexChanged);
        this.cbModeD3.FormattingEnabled = true;
        this.cbModeD3.Items.AddRange(new object[4]
        {
            resources.GetString("cbModeD3.Items"),
            resources.GetString("cbModeD3.Items1"),
            resources.GetString("cbModeD3.Items2"),
            resources.GetString("cbModeD3.Items3")
        });
        resources.ApplyResources(this.cbModeD3, "cbModeD3");
        this.cbModeD3.Name = "cbModeD3";
        this.cbModeD3.Tag = "D3Model";
        this.cbModeD3.SelectedIndexChanged += new System.EventHandler(cbModeD3_SelectedIndexChanged);
        resources.ApplyResources(this.lbConnectStatus, "lbConnectStatus");
        this.lbConnectStatus.Name = "lbConnectStatus";
        this.panel2.Controls.Add(this.versionNumberLabel);
        this.panel2.Controls.Add(this.lbConnectStatus);
        this.panel2.Controls.Add(this.pictureBox1);
        resources.ApplyResources(this.panel2, "panel2");
        this.panel2.Name = "panel2";
        this.versionNumberLabel.ForeColor = System.Drawing.Color.Blue;
        resources.ApplyResources(this.versionNumberLabel, "versionNumberLabel");
        this.versionNumberLabel.Name = "versionNumberLabel";
        this.pictureBox1.BackColor = System.Drawing.Color.Red;
        resources.ApplyResources(this.pictureBox1, "pictureBox1");
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.TabStop = false;
        this.timer1.Interval = 50;
        this.timer1.Tick += new System.EventHandler(timer1_Tick);
        this.groupBox1.Controls.Add(this.btnSetLORA);
        this.groupBox1.Controls.Add(this.txtDeviceId);
        this.groupBox1.Controls.Add(this.label4);
        this.groupBox1.Controls.Add(this.txtUploadInterval);
        this.groupBox1.Controls.Add(this.label3);
        this.groupBox1.Controls.Add(this.txtChannel);
        this.groupBox1.Controls.Add(this.label2);
        this.groupBox1.Controls.Add(this.cmbAirVelocity);
        this.groupBox1.Controls.Add(this.label1);
        resources.ApplyResources(this.groupBox1, "groupBox1");
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        resources.ApplyResources(this.btnSetLORA, "btnSetLORA");
        this.btnSetLORA.Name = "btnSetLORA";
        this.btnSetLORA.Tag = "LORA SET";
        this.btnSetLORA.UseVisualStyleBackColor = true;
        resources.ApplyResources(this.txtDeviceId, "txtDeviceId");
        this.txtDeviceId.Name = "txtDeviceId";
        this.txtDeviceId.Tag = "Device Id";
        resources.ApplyResources(this.label4, "label4");
        this.label4.Name = "label4";
        this.label4.Tag = "Device Id";
        resources.ApplyResources(this.txtUploadInterval, "txtUploadInterval");
        this.txtUploadInterval.Name = "txtUploadInterval";
        this.txtUploadInterval.Tag = "Upload Interval";
        resources.ApplyResources(this.label3, "label3");
        this.label3.Name = "label3";
        this.label3.Tag = "Upload Interval";
        resources.ApplyResources(this.txtChannel, "txtChannel");
        this.txtChannel.Name = "txtChannel";
        this.txtChannel.Tag = "Channel";
        resources.ApplyResources(this.label2, "label2");
        this.label2.Name = "label2";
        this.label2.Tag = "Channel";
        this.cmbAirVelocity.FormattingEnabled = true;
        resources.ApplyResources(this.cmbAirVelocity, "cmbAirVelocity");
        this.cmbAirVelocity.Items.AddRange(new object[8]
        {
            resources.GetString("cmbAirVelocity.Items"),
            resources.GetString("cmbAirVelocity.Items1"),
            resources.GetString("cmbAirVelocity.Items2"),
            resources.GetString("cmbAirVelocity.Items3"),
            resources.GetString("cmbAirVelocity.Items4"),
            resources.GetString("cmbAirVelocity.Items5"),
            resources.GetString("cmbAirVelocity.Items6"),
            resources.GetString("cmbAirVelocity.Items7")
        });
        this.cmbAirVelocity.Name = "cmbAirVelocity";
        this.cmbAirVelocity.Tag = "Air velocity";
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        this.label1.Tag = "Air velocity";
        this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[2]
        {
            this.toolStripMenuItem2,
            this.toolStripMenuItem1
        });
        resources.ApplyResources(this.menuStrip1, "menuStrip1");
        this.menuStrip1.Name = "menuStrip1";
        this.toolStripMenuItem2.Name = "toolStripMenuItem2";
        resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
        this.toolStripMenuItem2.Click += new System.EventHandler(readMenuItem_Click);
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
        this.toolStripMenuItem1.Click += new System.EventHandler(calTimeMenuItem_Click);
        this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[1]
        {
            this.statusLabel
        });
        resources.ApplyResources(this.statusStrip, "statusStrip");
        this.statusStrip.Name = "statusStrip";
        this.statusLabel.Name = "statusLabel";
        resources.ApplyResources(this.statusLabel, "statusLabel");
        resources.ApplyResources(this, "$this");
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.Controls.Add(this.statusStrip);
        base.Controls.Add(this.groupBox1);
        base.Controls.Add(this.panel2);
        base.Controls.Add(this.gb6);
        base.Controls.Add(this.gb5);
        base.Controls.Add(this.gb4);
        base.Controls.Add(this.gb3);
        base.Controls.Add(this.gb2);
        base.Controls.Add(this.gb1);
        base.Controls.Add(this.menuStrip1);
        base.Name = "WT901C485Configurator";
        base.Load += new System.EventHandler(UserNormal_Load);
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
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
