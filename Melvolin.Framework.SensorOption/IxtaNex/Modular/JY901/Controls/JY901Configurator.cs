/*
 * Reads a sensor's configuration registers into WinForms controls and writes user edits back as
 * five-byte frames through DeviceModel.SendProtocolData. ReadParameterTh sends read requests for a
 * sorted, thinned register list; each reply comes back as an OnKeyUpdate event keyed by the
 * register in hex. DeviceModel_OnKeyUpdate moves the reply to the UI thread, and UpdateReg passes
 * it to any open child window before applying it to the matching control. Event handlers write
 * through WriteReg, which refuses while bStatu is 1, so values set during a read are not echoed
 * back. Ready must run before replies reach the UI, and OnCloseing detaches the handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.MagCal.Forms;

namespace Melvolin.IxtaNex.Modular.JY901.Controls
{
    /// <summary>
    /// JY901配置器
    /// </summary>
    public partial class JY901Configurator : WinformConfigurator
    {
        /// <summary>
        /// 告警窗口
        /// </summary>
        Alarm formAlarm;
        /// <summary>
        /// 磁场校准窗口
        /// </summary>
        FrmCalibration frmCalibration;
        /// <summary>
        /// 加速度校准窗口
        /// </summary>
        Melvolin.Framework.Control.Modular.AccCal.Controls.AccCal formAcc;

        /// <summary>
        /// 一次读取状态
        /// </summary>
        byte bStatu;
        /// <summary>
        /// 陀螺仪自动校准权限窗体
        /// </summary>
        FrmGyroAutoCalPerms frmGyroAutoCalPerms;

        /// <summary>
        /// Each Lang holds a Chinese and an English text, and the code uses its ToString result as
        /// status or message text. Handlers mostly use them in threes: a progress text given to
        /// WriteReg, then a success or failure text that replaces it.
        /// </summary>
        Lang VersionTips = new Lang { ZHCN = "版本号：", EN = "Version：" };
        Lang OfflineTips = new Lang { ZHCN = "离线", EN = "offline" };
        Lang OnlineTips = new Lang { ZHCN = "在线", EN = "online" };
        Lang SaveTips = new Lang { ZHCN = "保存", EN = "save" };
        Lang SetSuccessTips = new Lang { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        Lang SetFailedTips = new Lang { ZHCN = "设置失败！", EN = "Setting failed!" };
        Lang SettingTips = new Lang { ZHCN = "正在设置......", EN = "Setting......" };
        Lang RestoreSettingTips = new Lang { ZHCN = "恢复设置", EN = "Restore setting" };
        Lang RestoreSetSuccessTips = new Lang { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        Lang RestoreSetFailedTips = new Lang { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        Lang SetSleepTips = new Lang { ZHCN = "设置睡眠", EN = "Set Sleep" };
        Lang SetSleepSuccessTips = new Lang { ZHCN = "设置睡眠成功！", EN = "Successfully set sleep!" };
        Lang SetSleepFailedTips = new Lang { ZHCN = "设置睡眠失败！", EN = "Failed set sleep!" };
        Lang SetAlgorithmTips = new Lang { ZHCN = "设置算法", EN = "Set Algorithm" };
        Lang SetAlgorithmSuccessTips = new Lang { ZHCN = "设置算法成功！", EN = "Setting algorithm succeeded!" };
        Lang SetAlgorithmFailedTips = new Lang { ZHCN = "设置算法失败！", EN = "Setting algorithm failed!" };
        Lang SetDirectionTips = new Lang { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        Lang SetDirectionSuccessTips = new Lang { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        Lang SetDirectionFailedTips = new Lang { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };
        Lang OutputNotNullTips = new Lang { ZHCN = "输出内容不可为空！", EN = "The output content cannot be empty!" };
        Lang SetReturnContentTips = new Lang { ZHCN = "设置回传内容", EN = "Set the returned content" };
        Lang SetOutputShaftTips = new Lang { ZHCN = "设置输出轴标志", EN = "Set Output Shaft Flagt" };
        Lang CalibrationHeightTips = new Lang { ZHCN = "校准高度", EN = "Calibration height" };
        Lang CalibrationHeightSuccessTips = new Lang { ZHCN = "校准高度成功！", EN = "Height calibration succeeded!" };
        Lang CalibrationHeightFailedTips = new Lang { ZHCN = "校准高度失败！", EN = "Height calibration failed!" };
        Lang SetZaxisTips = new Lang { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        Lang SetZaxisSuccessTips = new Lang { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        Lang SetZaxisFailedTips = new Lang { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };
        Lang SetAngleTips = new Lang { ZHCN = "设置角度参考", EN = "Set Angle Reference" };
        Lang SetAngleSuccessTips = new Lang { ZHCN = "设置角度参考成功！", EN = "Angle reference set successfully" };
        Lang SetAngleFailedTips = new Lang { ZHCN = "设置角度参考失败！", EN = "Failed to set angle reference" };
        Lang SetBandwidthTips = new Lang { ZHCN = "设置带宽", EN = "Set bandwidth" };
        Lang SetBandwidthSuccessTips = new Lang { ZHCN = "设置带宽成功！", EN = "Successfully set bandwidth!" };
        Lang SetBandwidthFailedTips = new Lang { ZHCN = "设置带宽失败！", EN = "Failed set bandwidth!" };
        Lang SetGPSTimeTips = new Lang { ZHCN = "设置GPS时区", EN = "Set GPS time zone" };
        Lang SetGPSTimeSuccessTips = new Lang { ZHCN = "设置GPS时区成功！", EN = "Successfully set GPS time zone!" };
        Lang SetGPSTimeFailedTips = new Lang { ZHCN = "设置GPS时区失败！", EN = "Failed set GPS time zone!" };
        Lang SetCommunicationTips = new Lang { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        Lang RetrievalRateTips = new Lang { ZHCN = "回传速率", EN = "Retrieval rate" };
        Lang IsNotNullTips = new Lang { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        Lang ValueRangeTips = new Lang { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        Lang DeviceAddressTips = new Lang { ZHCN = "设备地址", EN = "Device address" };
        Lang DeviceAddressSuccessTips = new Lang { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        Lang DeviceAddressFailedTips = new Lang { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };
        Lang D0ModeTips = new Lang { ZHCN = "D0 模式", EN = "D0 mode" };
        Lang D1ModeTips = new Lang { ZHCN = "D1 模式", EN = "D1 mode" };
        Lang D2ModeTips = new Lang { ZHCN = "D2 模式", EN = "D2 mode" };
        Lang D3ModeTips = new Lang { ZHCN = "D3 模式", EN = "D3 mode" };
        Lang AutomaticCalibrationTips = new Lang { ZHCN = "陀螺仪自动校准", EN = "Automatic calibration of gyroscope" };
        Lang SetAutomaticSuccessTips = new Lang { ZHCN = "设置陀螺仪自动校准成功！", EN = "Automatic calibration of gyroscope" };
        Lang SetAutomaticFailedTips = new Lang { ZHCN = "设置陀螺仪自动校准失败！", EN = "Setting automatic calibration of gyroscope failed!" };
        Lang CancelAutomaticTips = new Lang { ZHCN = "取消陀螺仪自动校准", EN = "Cancel automatic calibration of gyroscope" };
        Lang CancelAutomaticSuccessTips = new Lang { ZHCN = "取消陀螺仪自动校准成功！", EN = "Cancel automatic calibration of gyroscope" };
        Lang CancelAutomaticFailedTips = new Lang { ZHCN = "取消陀螺仪自动校准失败！", EN = "Cancel automatic calibration of gyroscope" };
        Lang CalibrationTimeTips = new Lang { ZHCN = "校准时间", EN = "Calibration time" };
        Lang CalibrationTimeSuccessTips = new Lang { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!" };
        Lang CalibrationTimeFailedTips = new Lang { ZHCN = "校准时间失败！", EN = "Calibration time Failed!" };

        /// <summary>
        /// 模式缓存
        /// </summary>
        private int[] ModeDCount { get; set; } = new int[4];
        /// <summary>
        /// 陀螺仪相关参赛缓存
        /// </summary>
        string[] GyroParms = new string[] { "","","",""};

        /// <summary>
        /// 开始时间
        /// </summary>
        DateTime startTime = DateTime.Now;

        /// <summary>
        /// 初始化
        /// </summary>
        public JY901Configurator()
        {
            // Must run first, because every control field below is null until InitializeComponent
            // creates it.
            InitializeComponent();
            // Drops the tenth of the twelve rate items, leaving eleven.
            // cmbRate_SelectedIndexChanged and the RRATE case in UpdateReg both skip register
            // value 10 to make up for it: index 8 writes 9, index 9 writes 11.
            cmbRate.Items.RemoveAt(9);
            /** 开发者模式 */
            if (IsDeveloper)
            {
                // The extra D1 item is added before the counts below are taken, so in developer
                // mode ModeDCount[1] includes it.
                cbModeD1.Items.Add("CLR");
            }
            // The counts are read by the D1 to D3 handlers, which write only when the selected
            // index is below the stored count.
            ModeDCount[0] = cbModeD0.Items.Count;
            ModeDCount[1] = cbModeD1.Items.Count;
            ModeDCount[2] = cbModeD2.Items.Count;
            ModeDCount[3] = cbModeD3.Items.Count;

            // The three per-axis angle boxes exist only in developer mode. checkBox10_Click and
            // the 0x75 case in UpdateReg drive them.
            checkBox10.Visible = IsDeveloper;
            checkBox14.Visible = IsDeveloper;
            checkBox15.Visible = IsDeveloper;

            // Walks the nested containers once, after InitializeComponent has filled them.
            AddMouseEvent(this);

            // Stays empty until Ready reads the version from the device data.
            versionNumberLabel.Text = "";
            // The LoRa group is hidden. Its air-rate list drops the eight resource items and takes
            // these seven values, which the 0x8f case in UpdateReg indexes into, sending values
            // out of range to index 0.
            groupBox1.Visible=false;
            cmbAirVelocity.Items.Clear();
            cmbAirVelocity .Items.Add("300");
            cmbAirVelocity .Items.Add("1200");
            cmbAirVelocity.Items.Add("2400");
            cmbAirVelocity.Items.Add("9600");
            cmbAirVelocity .Items.Add("19200");
            cmbAirVelocity.Items.Add("38400");
            cmbAirVelocity.Items.Add("62500");
        }

        /// <summary>
        /// 准备完成（用于订阅设备更新事件等初始化完成之后才能触发的处理逻辑）
        /// </summary>
        public override void Ready()
        {
            //订阅数据更新事件
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            // Removing the handler before adding it leaves exactly one subscription, even if Ready
            // is called more than once.
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            // The version text is read once, here. It is not refreshed when later replies arrive.
            versionNumberLabel.Text=$"{VersionTips}{DeviceModel.GetDeviceData(Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.VersionNumber)}";
        }

        /// <summary>
        /// 配置器界面被销毁的时候触发
        /// </summary>
        public override void OnCloseing()
        {
            //取消订阅数据更新事件
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// 读取参数
        /// </summary>
        public override void ReadParameterTh()
        {
            // bStatu is 1 while a read is running, and WriteReg refuses every write in that state.
            // That stops the SelectedIndex changes made by UpdateReg from being echoed back to the
            // device. A GPSTIMEZONE reply moves it to 2, and it ends at 0.
            bStatu = 1;
            // ReadParameterTh touches controls only through Invoke, so it can run off the UI
            // thread. Disabling the control blocks user edits until the completion block
            // re-enables it.
            Invoke(new Action<int>((input) =>
            {
                // Hidden until a reply for register 0x63 reports a value above 4. The indicator
                // stays offline and red until an RSW reply turns it online and green.
                btnGyroAutoCal.Visible = false;
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                Enabled = false;
            }), 1);
            // Holds named registers plus raw addresses used by the second switch in UpdateReg.
            // Some addresses appear more than once, and the thinning below removes the repeats.
            List<byte> regList = new List<byte>
            {
                //回传内容
                (byte)Reg.RSW,
                //速率
                (byte)Reg.RRATE,
                //波特率
                (byte)Reg.BAUD,
                //设备地址
                (byte)Reg.DEVICEID,
                //带宽
                (byte)Reg.BANDWIDTH,
                (byte)0x21,
                //安装方向
                (byte)Reg.ORIENT,
                //算法
                (byte)Reg.ALGRITHM,
                //陀螺自动校准
                (byte)Reg.GYROAUTOCALSTA,
                //D0模式
                (byte)Reg.D0MODE,
                //D1模式
                (byte)Reg.D1MODE,
                //D2模式
                (byte)Reg.D2MODE,
                //D3模式
                (byte)Reg.D3MODE,
                //GPS时区
                (byte)Reg.GPSTIMEZONE,
                (byte)0x01,
                (byte)0x12,
                (byte)0x16,
                (byte)0x2d,
                (byte)0x69,
                (byte)0x61,
                (byte)0x6e,
                (byte)0x6f,
                (byte)0x61,
                (byte)0x6e,
                (byte)0x63,
                (byte)0x84,
                (byte)0x8f,
                (byte)0x90,
                (byte)0x91,
                (byte)0x61,
                (byte)0x6e,
                (byte)0x75,
                (byte)0x7f,
                (byte)0x83,
                (byte)0x6f
            };

            // The gap test below compares each entry only with the last kept one, so it needs
            // ascending order.
            regList.Sort();
            var readRegList = new List<ushort>();

            /** 限制查询，防止间距过大导致查询过多参数 */
            for (int i = 0; i < regList.Count; i++)
            {
                // The lowest register always starts the request list.
                if (i == 0)
                {
                    readRegList.Add(regList[i]);
                }
                else
                {
                    // A register gets its own request only when it lies more than 3 above the last
                    // requested one. For example, 0x01, 0x12 and 0x16 are all kept, since 0x04 <
                    // 0x12 and 0x15 < 0x16. From 0x61, 0x61, 0x63 only the first 0x61 is kept,
                    // since 0x64 is not below 0x63.
                    if (readRegList[readRegList.Count - 1] + 3 < regList[i])
                    {
                        readRegList.Add(regList[i]);
                    }
                }
            }

            /** 先移除对应的设备数据，用于强制更新设备数据（注：高速率全部寄存器读取的提速方式） */
            for (int i = 0; i < readRegList.Count; i++)
            {
                // The key is written as two hex digits, the same form that DeviceModel_OnKeyUpdate
                // parses back with HexNumber. Every address here is at most 0x91, so X2 always
                // gives two digits.
                DeviceModel.RemoveKey(readRegList[i].ToString("X2"));
                // 6 % (i + 1) changes the number of trailing dots per request: requests 0 to 2 get
                // none, request 3 gets 2, request 4 gets 1, and request 6 gets 6. This makes the
                // status text change as the read goes on.
                ReadReg(readRegList[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }
            // 读取配置完成
            Invoke(new Action<int>((input) =>
            {
                // All read requests have been sent at this point. Replies can still be arriving.
                ChangeStatuWithTranslate("Read Configuration Completed");
                Enabled = true;
            }), 1);
            // For 500 ms after the last request bStatu stays nonzero. During that time
            // btnDefault_Click and cmbOrient_SelectedIndexChanged still ignore changes, and
            // WriteReg refuses if no GPSTIMEZONE reply has moved bStatu to 2.
            System.Threading.Thread.Sleep(500);
            bStatu = 0;
        }

        /// <summary>
        /// 更新寄存器数据到界面
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(byte Addr, short sData)
        {
            /*** 子窗口处理事件 ***/
            if (formAcc != null && !formAcc.IsDisposed)
                formAcc.UpdateReg(Addr, sData);
            // Every reply goes to each child window that is still open, before this control
            // handles it. A window closed and disposed by the user is skipped.
            if (formAlarm != null && !formAlarm.IsDisposed)
                formAlarm.UpdateReg(Addr, sData);
            if (frmGyroAutoCalPerms != null && !frmGyroAutoCalPerms.IsDisposed)
                frmGyroAutoCalPerms.UpdateReg(Addr, sData);
            /*** 子窗口处理完成 ***/

            try
            {
                // Addresses with no matching Reg case skip this switch and are handled only by the
                // raw-address switch below. Both switches run for every reply.
                switch ((Reg)Addr)
                {
                    case Reg.RSW:
                        {
                            UpdateRSW(sData);
                            // An RSW reply is the only thing that switches the indicator to online
                            // and green.
                            lbConnectStatus.Text = OnlineTips.ToString();
                            pictureBox1.BackColor = Color.Lime;
                            System.Console.WriteLine("RSW");
                        }
                        break;
                    case Reg.RRATE:
                        {
                            System.Console.WriteLine($@"返回....RRATE={sData.ToString("x2")}");
                            // Register values from 11 up map to index value-2, so 11 becomes index
                            // 9, which lines up with the item removed in the constructor. Values
                            // beyond the list are clamped to the last item.
                            if (sData >= 11)
                            {
                                // With eleven items, a value of 20 gives 18, which is not below
                                // 11, so the last index, 10, is used.
                                cmbRate.SelectedIndex = sData - 2 >= cmbRate.Items.Count ?
                                        cmbRate.Items.Count - 1 : (sData - 2);
                            }
                            else
                            {
                                // Values 1 to 10 map to index value-1, and 0 or negative values to
                                // index 0. A reply of 10 therefore also lands on index 9.
                                cmbRate.SelectedIndex = sData > 0 ? (sData - 1) : 0;
                            }
                        }
                        break;
                    case Reg.BAUD:
                        {
                            // Inverse of cmbBaud_SelectedIndexChanged, which writes
                            // SelectedIndex+1. A reply of 0 or less selects the first rate.
                            cmbBaud.SelectedIndex = sData > 0 ? (sData - 1) : 0;
                        }
                        break;
                    case Reg.DEVICEID:
                        {
                            // Shown with a 0x prefix. btnChange_Click parses it with
                            // Convert.ToInt32(..., 16), which accepts that prefix.
                            tbAddr.Text = $"0x{sData.ToString("X2")}";
                        }
                        break;
                    case Reg.D0MODE:
                        {
                            // Out-of-range values leave the current selection unchanged instead of
                            // throwing, and the same bounds check guards the other combo boxes
                            // below.
                            if (sData >= 0 && sData < cbModeD0.Items.Count)
                            {
                                cbModeD0.SelectedIndex = sData;
                            }
                        }
                        break;
                    case Reg.D1MODE:
                        {
                            if (sData >= 0 && sData < cbModeD1.Items.Count)
                            {
                                cbModeD1.SelectedIndex = sData;
                            }

                        }
                        break;
                    case Reg.D2MODE:
                        {
                            if (sData >= 0 && sData < cbModeD2.Items.Count)
                            {
                                cbModeD2.SelectedIndex = sData;
                            }

                        }
                        break;
                    case Reg.D3MODE:
                        {
                            if (sData >= 0 && sData < cbModeD3.Items.Count)
                            {
                                cbModeD3.SelectedIndex = sData;
                            }

                        }
                        break;
                    case Reg.GPSTIMEZONE:
                        {
                            if (sData >= 0 && sData < cmbGps_Time_Zone.Items.Count)
                            {
                                // Setting SelectedIndex raises the change handler. While bStatu is
                                // still 1, WriteReg refuses that write.
                                cmbGps_Time_Zone.SelectedIndex = sData;
                            }

                            // The GPSTIMEZONE reply marks that the first request round has been
                            // answered.
                            if (bStatu == 1)
                            {
                                /*** 告诉下面的流程，第一次请求完成 ***/
                                bStatu = 2;
                            }
                        }
                        break;
                    case Reg.BANDWIDTH:
                        {
                            if (sData >= 0 && sData < cmbBandWidth.Items.Count)
                            {
                                cmbBandWidth.SelectedIndex = sData;
                            }
                        }
                        break;
                    case Reg.ORIENT:
                        {
                            if (sData >= 0 && sData < cmbOrient.Items.Count)
                            {
                                cmbOrient.SelectedIndex = sData;
                            }
                        }
                        break;
                    case Reg.ALGRITHM:
                        {
                            if (sData >= 0 && sData < cmbAlgrithm.Items.Count)
                            {
                                cmbAlgrithm.SelectedIndex = sData;
                            }
                        }
                        break;
                    case Reg.GYROAUTOCALSTA:
                        // Inverted: a register value of 0 means enabled. cbGyroAutoCal_Click
                        // writes 0 when ticked and 1 when cleared.
                        cbGyroAutoCal.Checked = sData == 0;
                        break;
                }

                // These raw addresses have no named Reg case above. Their values go into GyroParms
                // for the gyro permissions window or into the hidden LoRa fields.
                switch (Addr)
                {
                    case (byte)0x6f:
                        // Stored in thousandths with three decimals, so a value of 1500 becomes
                        // "1.500". Register 0x61 below uses the same scale.
                        GyroParms[0] = (sData / 1000.0).ToString("f3");
                        break;
                    case (byte)0x61:
                        GyroParms[1] = (sData / 1000.0).ToString("f3");
                        break;
                    case (byte)0x6e:
                        GyroParms[2] = sData.ToString();
                        break;
                    case (byte)0x63:
                        GyroParms[3] = sData.ToString();
                        // The permissions button appears only when this value is above 4.
                        // ReadParameterTh hides it at the start of each read.
                        btnGyroAutoCal.Visible = sData > 4;
                        break;
                    case (byte)0x75:
                        {
                            if (IsDeveloper)
                            {
                                // The value is written in binary and left-padded to four digits.
                                // Digits 1 to 3 drive checkBox15, checkBox14 and checkBox10: a
                                // value of 5 gives "0101", which ticks boxes 15 and 10. Values
                                // above 15 make the pad width negative, which throws and is caught
                                // below.
                                var bits = Convert.ToString(sData, 2);
                                bits = "".PadLeft(4 - bits.Length, '0') + bits; // 前面补0
                                checkBox15.Checked = bits.Substring(1, 1) == "1";
                                checkBox14.Checked = bits.Substring(2, 1) == "1";
                                checkBox10.Checked = bits.Substring(3, 1) == "1";
                            }
                        }
                        break;
                    case (byte)0x8f:
                        {
                            // Indexes the seven-item list set up in the constructor. Values
                            // outside it fall back to the first rate.
                            cmbAirVelocity.SelectedIndex = sData < 0 || sData >= cmbAirVelocity.Items.Count ? 0 : sData;
                        }
                        break;
                    case (byte)0x90:
                        {
                            txtChannel.Text = sData.ToString();
                        }
                        break;
                    case (byte)0x91:
                        {
                            txtUploadInterval.Text = sData.ToString();
                        }
                        break;
                    case (byte)0x84:
                        {

                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Any exception while applying a reply is only written to the console. The rest of
                // that reply's updates are skipped.
                System.Console.WriteLine("err:" + e.Message);
            }
        }

        /// <summary>
        /// 设备按键更新
        /// </summary>
        /// <param name="deviceModel">设备</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Only replies whose key parses as one hex byte and whose value parses as an
            // invariant-culture short reach UpdateReg. Anything else is ignored.
            if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out short v) &&
                byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte reg))
            {
                // The event can be raised off the UI thread, so the control update is marshalled
                // through Invoke.
                Invoke(new Action<int>((input) =>
                {
                    UpdateReg(reg, v);
                }), 1);
            }
        }

        /// <summary>
        /// 翻译模式下状态修改
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Goes through Invoke every time, so both UI-thread handlers and the read thread can
            // set the status text.
            Invoke(new Action<int>((input) =>
            {
                statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// 向设备写数据
        /// </summary>
        /// <param name="reg">寄存器</param>
        /// <param name="value">值</param>
        /// <param name="isSave">是否写完指令后保存</param>
        /// <param name="strDescribe"></param>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // During a read this returns false and sends nothing. Callers then show their failure
            // text, or nothing.
            if (bStatu == 1)
            {
                return false;
            }
            //写入需要发送的数据
            var frames = new List<byte[]>();
            // Every write is sent as a fixed five-byte frame followed by a frame holding the
            // register and the value in little-endian order, so 0x0123 goes out as 0x23 then 0x01.
            // An optional save frame comes last.
            frames.Add(new byte[] { 0xff, 0xAA, 0x69, 0x88, 0xB5 });
            //发送数据一次，避免一次不识别
            frames.Add(new byte[] { 0xff, 0xAA, reg, (byte)(value), (byte)(value >> 8) });
            // With isSave, each write ends with the save frame. Callers that pass false send their
            // own SAVE write or need no save.
            if (isSave) frames.Add(new byte[] { 0xff, 0xAA, 0x00, 0x00, 0x00 });
            for (int i = 0; i < frames.Count; i++)
                DeviceModel.SendProtocolData(frames[i]);

            // True only means the frames were handed to DeviceModel. No reply from the device is
            // checked before the caller shows its success text.
            ChangeStatuWithTranslate(strDescribe);
            return true;
        }

        /// <summary>
        /// 读取寄存器
        /// </summary>
        /// <param name="Addr">起始寄存器</param>
        private int ReadReg(ushort Addr, string strDescribe)
        {
            try
            {
                // A read request carries command 0x27 and the start address in little-endian
                // order. For example, 0x6f is sent as 0x6f, 0x00.
                byte[] readFrame = new byte[] { 0xff, 0xAA, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                DeviceModel.SendProtocolData(readFrame);
                ChangeStatuWithTranslate(strDescribe);
            }
            catch (Exception)
            {
                // Returns 0 only if building or sending the frame throws. ReadParameterTh ignores
                // the result.
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Ignored while a read is in progress or its 500 ms tail has not finished.
            if (bStatu != 0)
            {
                return;
            }

            ChangeStatuWithTranslate(SettingTips.ToString());

            // Writes 1 to the SAVE register, followed by the save frame.
            if (WriteReg((byte)Reg.SAVE, 0x01, true, RestoreSettingTips.ToString())) // 保存
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                // The host port is switched to 9600 so it still matches the device after the
                // reset. The reset is then followed by a fresh read and the naming broadcast.
                DeviceModel.SetSerialPortBaud(9600); // 设置成默认波特率
                ReadParameter();
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName); // 自动发送设备命名广播
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
        }

        /// <summary>
        /// 睡眠
        /// </summary>
        private void btnSleep_Click(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Writes 1 to register 0x22 without a save frame.
            if (WriteReg(0x22, 0x01, false, SetSleepTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
            }
        }

        /// <summary>
        /// 告警设置页面
        /// </summary>
        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // One alarm window is reused until it is disposed. While it is open, UpdateReg
            // forwards every reply to it.
            if (formAlarm == null || formAlarm.IsDisposed)
            {
                formAlarm =
                    new Alarm(new AlarmOption { DeviceModel = DeviceModel, Protocol = ZalneTecProtocol.MelvolinStandardProtocol });
            }
            formAlarm.Show();
        }

        /// <summary>
        /// 算法选择
        /// </summary>
        private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Has no bStatu check of its own. When UpdateReg sets the index during a read,
            // WriteReg refuses the write.
            if (WriteReg((byte)Reg.ALGRITHM, (short)cmbAlgrithm.SelectedIndex, true, SetAlgorithmTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAlgorithmSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAlgorithmFailedTips.ToString());
            }

            // Runs even when the write was refused, so the Z-zero button follows the algorithm the
            // device reports. Index 0 disables it.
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
        /// 安装方向选择
        /// </summary>
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stops the orientation set by UpdateReg during a read from being written back.
            if (bStatu != 0)
            {
                return;
            }

            ChangeStatuWithTranslate(SettingTips.ToString());
            if (WriteReg((byte)Reg.ORIENT, (short)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString()))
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
            // ShowDialog blocks until the calibration dialog closes, and the button is disabled
            // for that whole time.
            btnAcceleration.Enabled = false;
            new FrmAccCal(new AccCalOption
            {
                DeviceModel = DeviceModel,
                Protocol = ZalneTecProtocol.MelvolinStandardProtocol
            }).ShowDialog();
            btnAcceleration.Enabled = true;
        }
        
        /// <summary>
        /// 波磁校准前，优先开启对应的输出
        /// </summary>
        private void ChechMagnetism()
        {
            // This ticks the boxes for bits 1, 2 and 4 and writes the output mask to the
            // device.
            List<string> sChangeItems = new List<string>();
            // Only boxes that were cleared are ticked. The mask is written even when nothing
            // changed.
            if (!checkBox2.Checked)
            {
                checkBox2.Checked = true;
                sChangeItems.Add("2");
            }
            if (!checkBox3.Checked)
            {
                checkBox3.Checked = true;
                sChangeItems.Add("3");
            }
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                sChangeItems.Add("5");
            }
            // The written mask comes from GetOutput, so every other box keeps its current state.
            WriteReg((byte)Reg.RSW, GetOutput(), true, SetReturnContentTips.ToString());
        }

        /// <summary>
        /// 磁场校准
        /// </summary>
        private void btnMagnitude_Click(object sender, EventArgs e)
        {
            // Ticks box 5 and writes the mask. Since the box was just ticked, GetOutput cannot
            // return 0, so the null sender is never cast in checkBox1_Click.
            if (!checkBox5.Checked)
            {
                checkBox5.Checked = true;
                checkBox1_Click(null, null);
            }
            // Output bits are forced, and a new calibration window created, only when none is
            // open. An open window is just brought forward.
            if (frmCalibration == null || frmCalibration.IsDisposed)
            {
                ChechMagnetism();
                frmCalibration =
                    new FrmCalibration(DeviceModel, ZalneTecProtocol.MelvolinStandardProtocol);
            }
            frmCalibration.Show();
            // Setting TopMost on and then off brings the window to the front without keeping it
            // above other windows.
            frmCalibration.TopMost = true;
            frmCalibration.TopMost = false;
        }

        /// <summary>
        /// 获取输出内容
        /// </summary>
        private short GetOutput()
        {
            // Bits 0 to 8 follow checkBox1 to checkBox9, and bits 9, 10 and 11 follow checkBox11,
            // checkBox12 and checkBox13. Boxes 1, 2 and 4 ticked give 0x000B.
            short val = 0;
            if (checkBox1.Checked)
                val |= 0x01 << 0;
            if (checkBox2.Checked)
                val |= 0x01 << 1;
            if (checkBox3.Checked)
                val |= 0x01 << 2;
            if (checkBox4.Checked)
                val |= 0x01 << 3;
            if (checkBox5.Checked)
                val |= 0x01 << 4;
            if (checkBox6.Checked)
                val |= 0x01 << 5;
            if (checkBox7.Checked)
                val |= 0x01 << 6;
            if (checkBox8.Checked)
                val |= 0x01 << 7;
            if (checkBox9.Checked)
                val |= 0x01 << 8;
            if (checkBox11.Checked)
                val |= 0x01 << 9;
            if (checkBox12.Checked)
                val |= 0x01 << 10;
            if (checkBox13.Checked)
                val |= 0x01 << 11;
            return val;
        }

        /// <summary>
        /// 更新回传内容
        /// </summary>
        private void UpdateRSW(short sTemp)
        {
            // The inverse of GetOutput. Setting Checked raises CheckedChanged but not Click, so
            // this refresh does not write the mask back.
            checkBox1.Checked = ((sTemp >> 0) & 0x01) == 0x01;
            checkBox2.Checked = ((sTemp >> 1) & 0x01) == 0x01;
            checkBox3.Checked = ((sTemp >> 2) & 0x01) == 0x01;
            checkBox4.Checked = ((sTemp >> 3) & 0x01) == 0x01;
            checkBox5.Checked = ((sTemp >> 4) & 0x01) == 0x01;
            checkBox6.Checked = ((sTemp >> 5) & 0x01) == 0x01;
            checkBox7.Checked = ((sTemp >> 6) & 0x01) == 0x01;
            checkBox8.Checked = ((sTemp >> 7) & 0x01) == 0x01;
            checkBox9.Checked = ((sTemp >> 8) & 0x01) == 0x01;

            checkBox11.Checked = (sTemp & 0x0200) == 0x0200;
            checkBox12.Checked = (sTemp & 0x0400) == 0x0400;
            checkBox13.Checked = (sTemp & 0x0800) == 0x0800;


            if (IsDeveloper)
            {
                var stemphex = sTemp.ToString("x4");
                var bits= Convert.ToString(Convert.ToByte("0"+stemphex.Substring(0,1), 16), 2);
            }
        }

        /// <summary>
        /// 回传内容选择
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            try
            {
                short output = GetOutput();
                // An empty mask is refused. The clicked box is ticked again and the mask
                // recomputed, so at least one output always stays on.
                if (output == 0)
                {
                    MessageBox.Show(OutputNotNullTips.ToString());
                    ((CheckBox)sender).Checked = true;
                    output = GetOutput();
                }
                // When bit 11 is set, bit 8 is set with it and the boxes are refreshed. For
                // example, 0x0801 is sent as 0x0901.
                if ((output & 0x0800) == 0x0800)
                {
                    output = (short)(output | 0x0100);
                    UpdateRSW(output);
                }
                var succeeded= WriteReg((byte)Reg.RSW, output, true, SetReturnContentTips.ToString());
                // In developer mode, clearing the angle box also clears and disables the three
                // axis boxes and writes 0 to register 0x75.
                if (IsDeveloper)
                {
                    if (sender == checkBox4)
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

                            WriteReg(0x75, 0, true, SetOutputShaftTips.ToString());
                        }
                    }
                }
                // Success is shown only if the mask write was accepted. Any exception in this
                // handler is swallowed.
                if(succeeded)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 校准高度
        /// </summary>
        private void btnHeight_Click(object sender, EventArgs e)
        {
            // This button and the next two all write HORIZONTALCALIBRATION and differ only in the
            // value: 3, 4 or 8.
            if (WriteReg((byte)Reg.HORIZONTALCALIBRATION, 0x03, true, CalibrationHeightTips.ToString()))
            {
                ChangeStatuWithTranslate(CalibrationHeightSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationHeightFailedTips.ToString());
            }
        }

        /// <summary>
        /// 置零Z轴角度
        /// </summary>
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            if (WriteReg((byte)Reg.HORIZONTALCALIBRATION, 0x04, true, SetZaxisTips.ToString()))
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
            if (WriteReg((byte)Reg.HORIZONTALCALIBRATION, 0x08, true, SetAngleTips.ToString()))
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
            // Blocks the UI thread for one second before writing. The index is cast to byte and
            // then widened to short.
            System.Threading.Thread.Sleep(1000);
            if (WriteReg((byte)Reg.GPSTIMEZONE, (byte)cmbGps_Time_Zone.SelectedIndex, true, SetGPSTimeTips.ToString()))
            {
                ChangeStatuWithTranslate(SetGPSTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetGPSTimeFailedTips.ToString());
            }
        }

        /// <summary>
        /// 选择波特率
        /// </summary>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is written while the box shows no text.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                // Writes index+1, matching the BAUD case in UpdateReg.
                if (WriteReg((byte)Reg.BAUD, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        // After the rate write, the host port is switched to the rate parsed from
                        // the item text. The SAVE write is then sent at the new rate. Text that
                        // does not parse as an integer throws and shows the failure text.
                        System.Threading.Thread.Sleep(100);
                        DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                        WriteReg((byte)Reg.SAVE, 0x00, true, SaveTips.ToString()); // 保存波特率
                        ChangeStatuWithTranslate(SetSuccessTips.ToString());
                        SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName); // 自动发送设备命名广播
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
        /// 选择回传速率
        /// </summary>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips register value 10 to match the item removed in the constructor: index 9 gives
            // 10 and then 11, and index 10 gives 12.
            var iRate = cmbRate.SelectedIndex + 1;
            if (cmbRate.SelectedIndex >= 9)
            {
                iRate++;
            }
            if (WriteReg((byte)Reg.RRATE, (short)(iRate), true, RetrievalRateTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        /// <summary>
        /// 更改设备地址
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            // The text is read as hex. Text that does not parse, or an address outside 0 to 0x7F, is refused.
            int iAddr;
            try
            {
                iAddr = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                iAddr = -1;
            }
            if (iAddr < 0 || iAddr > 0x7F)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            // Parsed again as a byte. The range check above guarantees it fits.
            byte bData = Convert.ToByte(tbAddr.Text, 16);
            if (WriteReg((byte)Reg.DEVICEID, bData, true, DeviceAddressTips.ToString()))
            {
                System.Threading.Thread.Sleep(100);
                // After a 100 ms pause, 0 is written to the SAVE register without a trailing save
                // frame.
                WriteReg((byte)Reg.SAVE, 0x00, false, SaveTips.ToString()); // 保存
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置D0模式
        /// </summary>
        private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike D1 to D3, this handler writes any selected index without comparing it to
            // ModeDCount.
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
        /// 设置D1模式
        /// </summary>
        private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes only when the index is below the count taken in the constructor, which, in
            // developer mode, already includes the extra item.
            if (cbModeD1.SelectedIndex < ModeDCount[1])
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
        /// 设置D2模式
        /// </summary>
        private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD2.SelectedIndex < ModeDCount[2])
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
        /// 设置D3模式
        /// </summary>
        private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModeD3.SelectedIndex < ModeDCount[3])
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


        /// <summary>
        /// 定时器
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bolGoTo)
            {
                bolGoTo = false;
                bolGoTo = true;
            }
        }

        /// <summary>
        /// 陀螺仪自动校准值修改
        /// </summary>
        private void cbGyroAutoCal_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 陀螺自动稳定权限
        /// </summary>
        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            // The window gets the GyroParms array that UpdateReg fills from registers 0x6f, 0x61,
            // 0x6e and 0x63. A disposed window is replaced on the next click.
            if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms =
                    new FrmGyroAutoCalPerms(GyroParms,
                        new FrmGyroAutoCalPermsOption
                        {
                            DeviceModel = DeviceModel,
                            Protocol = ZalneTecProtocol.MelvolinStandardProtocol
                        });
            }
            frmGyroAutoCalPerms.Show();
            // A fresh read after showing the window sends the current register values to it,
            // because UpdateReg forwards replies to it.
            ReadParameter();
            frmGyroAutoCalPerms.TopMost = true;
        }

        /// <summary>
        /// 陀螺仪自动校准
        /// </summary>
        private void cbGyroAutoCal_Click(object sender, EventArgs e)
        {

            // Click fires after the check state toggles, so Checked already holds the new state.
            // Ticked writes 0 and cleared writes 1, matching UpdateReg.
            if (cbGyroAutoCal.Checked)
            {
                if (WriteReg((byte)Reg.GYROAUTOCALSTA, 0x00, true, AutomaticCalibrationTips.ToString()))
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
                if (WriteReg((byte)Reg.GYROAUTOCALSTA, 0x01, true, CancelAutomaticTips.ToString()))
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
            // Builds a three-bit value with checkBox15 as the high bit. Boxes 15 and 10 ticked
            // give "101", which is 5, and the 0x75 case in UpdateReg maps that back to the same
            // boxes.
            var bits = (checkBox15.Checked ? "1" : "0") + (checkBox14.Checked ? "1" : "0") +
                     (checkBox10.Checked ? "1" : "0");
            var value = Convert.ToInt16(bits, 2);
            WriteReg(0x75, value, true, SetOutputShaftTips.ToString());
        }
        /*******************事件分割线*************************/
        void AddMouseEvent(Control parentCtrl)
        {
            // Recurses into nested Panel and GroupBox containers. Other controls are passed over.
            foreach (Control ctrl in parentCtrl.Controls)
            {
                if (ctrl is Panel|| ctrl is GroupBox)
                {
                    AddMouseEvent(ctrl);
                    continue;
                }
            }
        }


        private void UserNormal_Load(object sender, EventArgs e)
        {

        }

        private void readMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the same full read used after reset and before opening the gyro window.
            ReadParameter();
        }

        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            bool isOk = false;
            List<string> lstHex = new List<string>();
            // The time written is the current time plus 440 ms. Each pair of fields is packed into
            // one 16-bit hex value with the first field as the high byte.
            DateTime cur = DateTime.Now.AddMilliseconds(440.0);
            lstHex.Add(cur.Month.ToString("X2") + (cur.Year - 2000).ToString("X2"));
            // Hour 14 and day 9 give "0E09", which is 0x0E09. WriteReg sends the low byte 0x09
            // first and then 0x0E.
            lstHex.Add(cur.Hour.ToString("X2") + (cur.Day).ToString("X2"));
            lstHex.Add(cur.Second.ToString("X2") + (cur.Minute).ToString("X2"));
            // Milliseconds fill a whole register as four hex digits, so 500 becomes "01F4".
            lstHex.Add((cur.Millisecond).ToString("X4"));
            for (int i = 0; i < lstHex.Count; i++)
            {
                // Writes four consecutive registers starting at TIMESAVE. The loop stops at the
                // first write that WriteReg refuses.
                isOk = WriteReg((byte)(Reg.TIMESAVE + i), Convert.ToInt16(lstHex[i],16), true, CalibrationTimeTips.ToString());
                if (!isOk)
                {
                    break;
                }
            }
            // The SAVE write is sent whether or not the time writes were accepted. The status
            // afterwards reflects only isOk.
            WriteReg((byte)Reg.SAVE, 0x00, false, SaveTips.ToString()); // 保存
            if (isOk)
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
