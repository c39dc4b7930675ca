/*
 * Shows and edits a sensor device's settings by reading and writing its registers: baud rate,
 * device address, a cutoff value split over two registers, a detection cycle, restore, reboot and
 * a clock sync. ReadParameterTh sends read requests for a fixed register list. Replies arrive as
 * DeviceModel key updates, which DeviceModel_OnKeyUpdate parses and passes to UpdateReg on the UI
 * thread to fill the controls. Every write goes through WriteReg, which sends a short ordered list
 * of frames built by Modbus16Utils. The bStatu flag is 1 while a read-back runs, and WriteReg and
 * the restore and reboot buttons refuse to act during that time. Ready attaches the key-update
 * handler and OnCloseing detaches it, so replies reach the controls only between those two calls.
 */
using Melvolin.Framework.Control.Modular.AccCal.Controls;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.MagCal.Forms;
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using System.Drawing;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Label = System.Windows.Forms.Label;

namespace Melvolin.IxtaNex.Modular.WT_VB01.Controls
{
    public partial class WT_VB01_485Configurator : WinformConfigurator
    {
        /// <summary>
        /// 报警配置窗体
        /// </summary>
        private Alarm formAlarm;
        /// <summary>
        /// 磁场校准窗体
        /// </summary>
        private FrmCalibration frmCalibration;
        /// <summary>
        /// 加速度校准窗体
        /// </summary>
        private AccCal formAcc;

        /// <summary>
        /// 各模式 D 键已配置次数
        /// </summary>
        private int[] ModeDCount { set; get; } = new int[4];

        /// <summary>
        /// Each Lang holds a Chinese and an English text. These are passed to status, message and
        /// label text through ToString or string interpolation.
        /// </summary>
        private Lang VersionTips = new Lang { ZHCN = "版本号：", EN = "Version：" };
        private Lang OfflineTips = new Lang { ZHCN = "离线", EN = "offline" };
        private Lang OnlineTips = new Lang { ZHCN = "在线", EN = "online" };
        private Lang SaveTips = new Lang { ZHCN = "保存", EN = "save" };
        private Lang SetSuccessTips = new Lang { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        private Lang SetFailedTips = new Lang { ZHCN = "设置失败！", EN = "Setting failed!" };
        private Lang SettingTips = new Lang { ZHCN = "正在设置......", EN = "Setting......" };
        private Lang RestoreSettingTips = new Lang { ZHCN = "恢复设置", EN = "Restore setting" };
        private Lang RestoreSetSuccessTips = new Lang { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };

        private Lang RestoreSetFailedTips = new Lang { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };

        private Lang SetSleepTips = new Lang { ZHCN = "设置睡眠", EN = "Set Sleep" };
        private Lang SetSleepSuccessTips = new Lang { ZHCN = "设置睡眠成功！", EN = "Successfully set sleep!" };
        private Lang SetSleepFailedTips = new Lang { ZHCN = "设置睡眠失败！", EN = "Failed set sleep!" };

        private Lang SetAlgorithmTips = new Lang { ZHCN = "设置算法", EN = "Set Algorithm" };
        private Lang SetAlgorithmSuccessTips = new Lang { ZHCN = "设置算法成功！", EN = "Setting algorithm succeeded!" };
        private Lang SetAlgorithmFailedTips = new Lang { ZHCN = "设置算法失败！", EN = "Setting algorithm failed!" };

        private Lang SetDirectionTips = new Lang { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        private Lang SetDirectionSuccessTips = new Lang { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        private Lang SetDirectionFailedTips = new Lang { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };

        private Lang OutputNotNullTips = new Lang { ZHCN = "输出内容不可为空！", EN = "The output content cannot be empty!" };

        private Lang SetReturnContentTips = new Lang { ZHCN = "设置回传内容", EN = "Set the returned content" };

        private Lang SetOutputShaftTips = new Lang { ZHCN = "设置输出轴标志", EN = "Set Output Shaft Flagt" };

        private Lang CalibrationHeightTips = new Lang { ZHCN = "校准高度", EN = "Calibration height" };
        private Lang CalibrationHeightSuccessTips = new Lang { ZHCN = "校准高度成功！", EN = "Height calibration succeeded!" };
        private Lang CalibrationHeightFailedTips = new Lang { ZHCN = "校准高度失败！", EN = "Height calibration failed!" };

        private Lang SetZaxisTips = new Lang { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        private Lang SetZaxisSuccessTips = new Lang { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        private Lang SetZaxisFailedTips = new Lang { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };

        private Lang SetAngleTips = new Lang { ZHCN = "设置角度参考", EN = "Set Angle Reference" };
        private Lang SetAngleSuccessTips = new Lang { ZHCN = "设置角度参考成功！", EN = "Angle reference set successfully" };
        private Lang SetAngleFailedTips = new Lang { ZHCN = "设置角度参考失败！", EN = "Failed to set angle reference" };

        private Lang SetBandwidthTips = new Lang { ZHCN = "设置带宽", EN = "Set bandwidth" };
        private Lang SetBandwidthSuccessTips = new Lang { ZHCN = "设置带宽成功！", EN = "Successfully set bandwidth!" };
        private Lang SetBandwidthFailedTips = new Lang { ZHCN = "设置带宽失败！", EN = "Failed set bandwidth!" };

        private Lang SetGPSTimeTips = new Lang { ZHCN = "设置GPS时区", EN = "Set GPS time zone" };
        private Lang SetGPSTimeSuccessTips = new Lang { ZHCN = "设置GPS时区成功！", EN = "Successfully set GPS time zone!" };
        private Lang SetGPSTimeFailedTips = new Lang { ZHCN = "设置GPS时区失败！", EN = "Failed set GPS time zone!" };

        private Lang SetCommunicationTips = new Lang { ZHCN = "设置通讯速率", EN = "Set communication rate" };


        private Lang RetrievalRateTips = new Lang { ZHCN = "回传速率", EN = "Retrieval rate" };

        private Lang IsNotNullTips = new Lang { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        private Lang ValueRangeTips = new Lang { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        private Lang NotInValueRangeTips = new Lang { ZHCN = "不在取值范围内！", EN = "Not in the value range!" };

        private Lang DeviceAddressTips = new Lang { ZHCN = "设备地址", EN = "Device address" };
        private Lang SetTheDetectionCycleTips = new Lang { ZHCN = "设置检测周期", EN = "Set the detection cycle" };
        private Lang SetCutoffFrequencyTips = new Lang { ZHCN = "设置截止频率", EN = "Set cutoff frequency" };
        private Lang RebootTips = new Lang { ZHCN = "重启", EN = "Reboot" };
        private Lang DeviceAddressSuccessTips = new Lang { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        private Lang DeviceAddressFailedTips = new Lang { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };


        private Lang D0ModeTips = new Lang { ZHCN = "D0 模式", EN = "D0 mode" };
        private Lang D1ModeTips = new Lang { ZHCN = "D1 模式", EN = "D1 mode" };
        private Lang D2ModeTips = new Lang { ZHCN = "D2 模式", EN = "D2 mode" };
        private Lang D3ModeTips = new Lang { ZHCN = "D3 模式", EN = "D3 mode" };
        private Lang AutomaticCalibrationTips = new Lang { ZHCN = "陀螺仪自动校准", EN = "Automatic calibration of gyroscope" };
        private Lang SetAutomaticSuccessTips = new Lang { ZHCN = "设置陀螺仪自动校准成功！", EN = "Automatic calibration of gyroscope" };
        private Lang SetAutomaticFailedTips = new Lang { ZHCN = "设置陀螺仪自动校准失败！", EN = "Setting automatic calibration of gyroscope failed!" };

        private Lang CancelAutomaticTips = new Lang { ZHCN = "取消陀螺仪自动校准", EN = "Cancel automatic calibration of gyroscope" };
        private Lang CancelAutomaticSuccessTips = new Lang { ZHCN = "取消陀螺仪自动校准成功！", EN = "Cancel automatic calibration of gyroscope" };
        private Lang CancelAutomaticFailedTips = new Lang { ZHCN = "取消陀螺仪自动校准失败！", EN = "Cancel automatic calibration of gyroscope" };

        private Lang CalibrationTimeTips = new Lang { ZHCN = "校准时间", EN = "Calibration time" };
        private Lang CalibrationTimeSuccessTips = new Lang { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!" };
        private Lang CalibrationTimeFailedTips = new Lang { ZHCN = "校准时间失败！", EN = "Calibration time Failed!" };

        private Lang DeviceIDTips = new Lang { ZHCN = "设备ID", EN = "Device ID" };
        /// <summary>
        /// Start time of this configurator instance, captured when the field is initialised.
        /// </summary>
        string[] GyroParms = new string[] { "", "", "", "" };
        private DateTime startTime = DateTime.Now;

        bool bolGoTo = true;

        /// <summary>
        /// Builds the controls, then adjusts them in code, so these settings take precedence over
        /// the designer values.
        /// </summary>
        public WT_VB01_485Configurator()
        {
            InitializeComponent();
            // The three angle-axis check boxes are shown only when the base class reports
            // developer mode.
            checkBox10.Visible = base.IsDeveloper;
            checkBox14.Visible = base.IsDeveloper;
            checkBox15.Visible = base.IsDeveloper;

            this.AddMouseEvent(this);

            versionNumberLabel.Text = "";
            txtCUTOFFFREQ.Text = "";
            lblDeviceId.Text = $"{DeviceIDTips}:";

            // The LoRa settings group and the output-content check box group stay hidden in this
            // configurator.
            this.groupBox1.Visible = false;
            this.gb4.Visible = false;


            // Replaces the designer's eight resource items with seven fixed rate strings, so the
            // list content comes from here and not from the resource file.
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
        /// 配置器必须实现方法，用于加载完成后设置
        /// </summary>
        public override void Ready()
        {
            // Detaching before attaching keeps a single subscription if Ready is called more than
            // once. Without it, each reply would update the controls twice.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            this.DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;

            // Fills the version and serial labels from values the device model already holds,
            // without sending any request.
            versionNumberLabel.Text = $"{VersionTips}{DeviceModel.GetDeviceData(WTVB01SensorKey.VersionNumber)}";
            lblDeviceId.Text = $"{DeviceIDTips}:{DeviceModel.GetDeviceData(WTVB01SensorKey.SerialNumber)}";
        }

        /// <summary>
        /// 配置器必须实现方法，用于加载完成后关闭
        /// </summary>
        public override void OnCloseing()
        {
            // Stops key updates from reaching UpdateReg once the configurator closes, so no Invoke
            // is made on a closing control.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// 配置器必须实现方法，用于在打开之后自动读取寄存器值
        /// </summary>
        public override void ReadParameterTh()
        {

            // Setting bStatu to 1 blocks WriteReg and the restore and reboot buttons until this
            // method resets it at the end. A reply arriving now, such as the baud index set by
            // UpdateReg, therefore cannot trigger a write back to the device.
            bStatu = 1;
            // Runs on a worker thread, so UI changes go through Invoke. The panel is disabled and
            // shown offline until a baud reply arrives and UpdateReg marks it online.
            this.Invoke(new System.Action<int>((input) => {
                this.ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                this.Enabled = false;   //禁用当前窗口
            }), 1);


            // Registers read on open: baud, device address and the integer part of the cutoff
            // value. UpdateReg also handles 0x64 and 0x65, which are filled only when the device
            // model reports keys "64" and "65".
            List<byte> readItem = new List<byte>
            {
                0x04,
                0x1A,
                0x63
            };
            readItem.Sort();
            List<ushort> readGroup = new List<ushort>();
            for (int i = 0; i < readItem.Count; i++)
            {
                if (i == 0)
                {
                    readGroup.Add(readItem[i]);
                }
                else
                {
                    if (readGroup[readGroup.Count - 1] + 3 < readItem[i])
                    {
                        readGroup.Add(readItem[i]);
                    }
                }
            }

            // Automatic reading is paused so these requests are not mixed with the periodic
            // traffic. The pause is lifted after the 500 ms wait below.
            DataProcessorContext.AutoReadPause = true;

            Thread.Sleep(100);
            Application.DoEvents(); //刷新界面
            for (int i = 0; i < readItem.Count; i++)
            {
                // Removing the key first means the next update for it comes from this read's
                // reply. The key format "X2" turns 0x1A into "1A", which DeviceModel_OnKeyUpdate
                // parses back as hex.
                this.DeviceModel.RemoveKey(readItem[i].ToString("X2"));
                // For the three items, 6 % (i + 1) is 0 for i = 0, 1 and 2, so the width is 18.
                // That is the length of "Read configuration", so no dots are added.
                ReadReg(readItem[i], $"Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }
            // Re-enables the panel once all requests are sent. Replies may still arrive during the
            // following 500 ms sleep, before bStatu returns to 0.
            this.Invoke(new System.Action<int>((input) => {
                this.ChangeStatuWithTranslate("Read Configuration Completed");

                this.Enabled = true;  //启用当前窗口

            }), 1);
            Thread.Sleep(500);
            DataProcessorContext.AutoReadPause = false;

            bStatu = 0;

        }


        /// <summary>
        /// Writes one register value into its control and must run on the UI thread. Exceptions
        /// from control setters are caught and written to the console, so one bad value does not
        /// stop later updates.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                switch ((Reg)Addr)
                {
                    case Reg.BAUD:
                        // A baud reply is the sign used to show the device as online, with green
                        // status.
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        // The register holds the list index plus one, the reverse of
                        // cmbBaud_SelectedIndexChanged. A value of 4 selects index 3, and 0 or a
                        // negative value falls back to index 0.
                        this.cmbBaud.SelectedIndex = (sData > 0) ? sData - 1 : 0;
                        break;
                    case Reg.ADDR:
                        // Shown as hex with a "0x" prefix. btnChange_Click accepts that prefix
                        // back, because Convert.ToInt32 with base 16 allows it.
                        this.tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                }
                switch (Addr)
                {
                    /*滤波系数*/
                    case 0x63:
                        // 0x63 holds the integer part and 0x64 the two-digit fraction. The text is
                        // rebuilt in that order: 12 then 5 gives "12" then "12.05". If 0x64
                        // arrives first, its fraction is overwritten when 0x63 follows.
                        txtCUTOFFFREQ.Text = sData.ToString();
                        break;
                    case 0x64:
                        txtCUTOFFFREQ.Text += "." + sData.ToString("00");
                        break;
                    case 0x65:
                        // Setting Value throws if sData is outside the control's range; the catch
                        // below absorbs that.
                        numericUpDown_Detection_cycle.Value = sData;
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"err:{ex.Message}");
            }

        }

        /// <summary>
        /// Reacts only to keys that parse as a hex byte and values that parse as a 16-bit integer.
        /// A key such as "ADDR" fails the hex parse, and a value over 32767 fails the Int16 parse,
        /// so both are ignored.
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            if (Int16.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var lValue)
                &&
                byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out byte lReg))
            {
                // Invoke marshals to the UI thread and blocks the caller until UpdateReg finishes.
                this.Invoke(new System.Action<int>((input) => { this.UpdateReg(lReg, lValue); }), 1);
            }
        }
        /// <summary>
        /// 状态机
        /// </summary>
        private byte bStatu { set; get; }

        /// <summary>
        /// 设置状态提示
        /// </summary>
        /// <param name="msg">状态内容</param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // The label is set through Invoke, so worker threads such as ReadParameterTh can call
            // this too. The message is shown exactly as passed.
            this.Invoke(new System.Action<int>((input) =>
            {
                this.statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// 写寄存器封装，由于还没学C#异步书写，所以状态机暂时同一用了 0 表示没有其他动作，1 表示在默认状态下不可正常操作
        /// </summary>
        /// <param name="reg">寄存器</param>
        /// <param name="value">内容</param>
        /// <param name="isSave">是否保存</param>
        /// <param name="strDescribe">操作名</param>
        /// <returns></returns>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe, bool isUnlock = true)
        {
            // Returns false without sending anything while a read-back runs. Callers treat that
            // the same as a failed write.
            if (bStatu == 1)
                return false;


            // The device address is looked up on every call. After the model's address changes,
            // the next write is therefore built for that address.
            if (this.DeviceModel.GetDeviceDataToByte("ADDR", out byte devAddr))
            {
                DataProcessorContext.AutoReadPause = true;


                List<byte[]> protocols = new List<byte[]>();
                // When isUnlock is true, a write of the fixed value 0xB588 to register 0x69 goes
                // first. The target write comes next and an optional write of 0 to register 0x00
                // comes last, in that order.
                if (isUnlock)
                    protocols.Add(Modbus16Utils.GetWrite(devAddr, 0x69, 0xB588));
                protocols.Add(Modbus16Utils.GetWrite(devAddr, reg, value));
                if (isSave)
                    protocols.Add(Modbus16Utils.GetWrite(devAddr, 0x00, 0x00));
                // Frames are sent in list order with no wait for a reply. A true result only means
                // the frames were handed to SendProtocolData, not that the device accepted them.
                for (int i = 0; i < protocols.Count; i++)
                    this.DeviceModel.SendProtocolData(protocols[i]);

                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false; //还原自动读取位
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// 读寄存器逻辑
        /// </summary>
        /// <param name="reg">寄存器</param>
        /// <param name="strDescribe">操作名</param>
        /// <returns></returns>
        private int ReadReg(ushort reg, string strDescribe)
        {

            // Returns 1 when the request frame is sent and 0 when no address is known or building
            // or sending throws. The reply itself is handled later through
            // DeviceModel_OnKeyUpdate.
            if (this.DeviceModel.GetDeviceDataToByte("ADDR", out byte devAddr))
            {
                try
                {
                    // Each request starts at reg and passes 4 as the last argument to GetRead.
                    byte[] btReg = Modbus16Utils.GetRead(devAddr, reg, 4);
                    this.DeviceModel.SendProtocolData(btReg);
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
        /// 恢复出厂设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Does nothing unless idle, so a restore cannot start during a read-back.
            if (bStatu != 0)
                return;
            this.ChangeStatuWithTranslate(SettingTips.ToString());

            // Writes 0x0001 to register 0x00 without the trailing save frame. Only if that
            // succeeds are the local port settings switched and the save frame sent.
            if (this.WriteReg(0x00, 0x0001, false, RestoreSettingTips.ToString()))
            {
                Thread.Sleep(50);
                // The model's address and the port baud are switched before the save write below.
                // That write then goes out with the new address and at 9600 baud.
                this.DeviceModel.SetAddr("80");
                this.DeviceModel.SetSerialPortBaud(9600);
                this.WriteReg(0x00, 0x0000, false, SaveTips.ToString());
                this.ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // Everything is read back on a background thread.
                this.ReadParameter();

                //发送一次广播命名方法
                this.SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
            }
            else
                this.ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
        }

        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores an empty selection. Changing the selection in code, as UpdateReg does, also
            // comes through here.
            if (this.cmbBaud.Text.Trim() != string.Empty)
            {
                // Register 0x04 gets the list index plus one, so index 0 writes 1 and index 3
                // writes 4. UpdateReg reverses this on read-back.
                if (this.WriteReg(0x04, (short)(this.cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        // The wait gives the device time to act on the new baud before the local
                        // port changes. The following save write is sent at the new rate.
                        Thread.Sleep(100);
                        // If the item text is not a number, Int32.Parse throws and the catch
                        // reports failure, leaving the local port unchanged.
                        this.DeviceModel.SetSerialPortBaud(Int32.Parse(this.cmbBaud.Text));
                        this.WriteReg(0x00, 0x0000, true, SaveTips.ToString());
                        this.ChangeStatuWithTranslate(SetSuccessTips.ToString());
                        this.SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
                    }
                    catch
                    {
                        this.ChangeStatuWithTranslate(SetFailedTips.ToString());
                    }
                }
                else
                {
                    this.ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // An empty box only shows a message; nothing is sent.
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            // Input that is not hex gets the range message. Accepted addresses are 0x00 to 0x7F.
            int iAddr;
            try
            {
                // "0x50" and "50" both parse to 80. Text that is not hex shows the range message
                // and returns.
                iAddr = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            if (iAddr > 0X7F)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte devAddr = 0x00;
            devAddr = Convert.ToByte(tbAddr.Text, 16);
            // The new address goes to register 0x1A, sent to the device's current address.
            if (this.WriteReg(0x1A, (short)devAddr, false, DeviceAddressTips.ToString()))
            {
                Thread.Sleep(100);
                // The model is switched to the new address, as a decimal string such as "80" for
                // 0x50. The save frame after it then goes to the new address.
                this.DeviceModel.SetAddr(devAddr.ToString());
                this.WriteReg(0x00, 0x0000, false, SaveTips.ToString());
                this.ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());

                //发送一次广播命名方法
                this.SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
            }
            else
                this.ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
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

        private void AddMouseEvent(Control parentCtrl)
        {
            foreach (Control item in parentCtrl.Controls)
            {
                if (item is Panel || item is GroupBox)
                {
                    AddMouseEvent(item);
                }
                else if (item is Label || item is Button || item is TextBox || item is ComboBox || item is CheckBox)
                {
                    Object lTag = item.Tag;
                }
            }
        }

        private void UserNormal_Load(object sender, EventArgs e)
        {

        }

        private void readMenuItem_Click(object sender, EventArgs e)
        {
            // The cutoff box is cleared first because UpdateReg appends the 0x64 fraction to its
            // text. A fresh read then starts from an empty box.
            txtCUTOFFFREQ.Text = "";
            ReadParameter();
        }

        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            // isOk keeps the result of the last write tried. The loop stops at the first refused
            // write, so a failure part-way leaves isOk false.
            bool isOk = false;
            List<string> lstCmd = new List<string>();

            // The 440 ms is added to the current time before the fields are packed.
            var dateTime = DateTime.Now.AddMilliseconds(440);
            // Each register packs two fields as two hex digits each, first field in the high byte.
            // Hour 10 and day 15 give "0A0F", which is written as 0x0A0F.
            lstCmd.Add(dateTime.Month.ToString("X2") + (dateTime.Year - 2000).ToString("X2"));
            lstCmd.Add(dateTime.Hour.ToString("X2") + dateTime.Day.ToString("X2"));
            lstCmd.Add(dateTime.Second.ToString("X2") + dateTime.Minute.ToString("X2"));
            // Milliseconds use four hex digits, for example 250 becomes "00FA". Every packed value
            // stays below 0x8000, so Convert.ToInt16 does not overflow.
            lstCmd.Add(dateTime.Millisecond.ToString("X4"));

            for (byte i = 0; i < lstCmd.Count; i++)
            {
                // Registers 0x30 to 0x33 are written in order. Each write carries its own save
                // frame.
                if (!(isOk = WriteReg((byte)(0x30 + i), Convert.ToInt16(lstCmd[i], 16), true, CalibrationTimeTips.ToString())))
                {
                    break;
                }
            }
            // One more save write is sent after the loop, whether or not the loop succeeded.
            this.WriteReg(0x00, 0x0000, false, SaveTips.ToString());
            if (isOk)
                this.ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
            else
                this.ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
        }

        private void btnCUTOFFFREQ_Click(object sender, EventArgs e)
        {
            if (this.txtCUTOFFFREQ.Text != string.Empty)
            {
                // Accepts 0 to 100 inclusive. Any other number, or text that does not parse, only
                // sets the out-of-range status.
                if (Double.TryParse(this.txtCUTOFFFREQ.Text, out double cutoffValue) && cutoffValue >= 0 && cutoffValue <= 100)
                {
                    // Appending ".0" makes sure a fraction part exists. "12.5" splits to "12", "5"
                    // and "0", and "12" splits to "12" and "0".
                    var strs = (this.txtCUTOFFFREQ.Text + ".0").Split('.');
                    // The fraction is cut to two digits and padded to two digits. "5" becomes "50"
                    // and "345" becomes "34", so 12.5 is written as 12 and 50.
                    if (strs[1].Length > 2)
                    {
                        strs[1] = strs[1].Substring(0, 2);
                    }
                    strs[1] = strs[1].PadRight(2, '0');
                    // An empty integer part, as in ".5", is treated as 0.
                    if (!short.TryParse(strs[0].Length == 0 ? "0" : strs[0], out short intPart) || !short.TryParse(strs[1], out short fracPart))
                    {
                        this.ChangeStatuWithTranslate(NotInValueRangeTips.ToString());
                        return;
                    }
                    // The integer part is written to 0x63 without saving, and then the fraction to
                    // 0x64 with the save frame. If the first write is refused, the second is not
                    // sent.
                    if (this.WriteReg(0x63, intPart, false, SetCutoffFrequencyTips.ToString()))
                    {
                        this.WriteReg(0x64, fracPart, true, SetCutoffFrequencyTips.ToString());

                        try
                        {
                            this.ChangeStatuWithTranslate(SetSuccessTips.ToString());

                        }

                        catch
                        {
                            this.ChangeStatuWithTranslate(SetFailedTips.ToString());
                        }
                    }
                    else
                    {
                        this.ChangeStatuWithTranslate(SetFailedTips.ToString());
                        return;
                    }

                }
                else
                {
                    this.ChangeStatuWithTranslate(NotInValueRangeTips.ToString());
                }
            }

        }


        /// <summary>
        /// 根据波特率获取最大带宽
        /// </summary>
        /// <param name="iRate"></param>
        /// <returns></returns>
        private int GetMaxFrequency(int iRate)
        {
            int ret = 116;
            switch (iRate)
            {
                case 4800:
                    ret = 8;
                    break;

                case 9600:
                    ret = 15;
                    break;

                case 19200:
                    ret = 26;
                    break;

                case 38400:
                    ret = 43;
                    break;

                case 57600:
                    ret = 58;
                    break;

                case 115200:
                    ret = 75;
                    break;

                case 230400:
                    ret = 100;
                    break;
            }
            return ret;
        }

        private void btnDetection_cycle_Click(object sender, EventArgs e)
        {
            // Only values from 1 to 100 are sent. The control's minimum is already 1, and this
            // check enforces the upper limit.
            if (numericUpDown_Detection_cycle.Value >= 1 && this.numericUpDown_Detection_cycle.Value <= 100)
            {
                DataProcessorContext.AutoReadPause = true;

                // Register 0x65 is written with the save frame, then read back so UpdateReg
                // refreshes the control from the device's reply.
                if (this.WriteReg(0x65, (short)numericUpDown_Detection_cycle.Value, true, SetTheDetectionCycleTips.ToString()))
                {
                    try
                    {
                        this.ChangeStatuWithTranslate(SetSuccessTips.ToString());
                         ReadReg(0x65, SetSuccessTips.ToString());
                    }
                    catch
                    {
                        this.ChangeStatuWithTranslate(SetFailedTips.ToString());
                    }
                }
                else
                {
                    this.ChangeStatuWithTranslate(SetFailedTips.ToString());

                }
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                this.ChangeStatuWithTranslate(NotInValueRangeTips.ToString());

            }
        }

        /// <summary>
        /// 重启模块
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReStart_Click(object sender, EventArgs e)
        {
            // Does nothing unless idle, so no reboot is sent during a read-back.
            if (bStatu != 0)
                return;
            this.ChangeStatuWithTranslate(SettingTips.ToString());

            // Writes 0x00FF to register 0x00 without the save frame.
            if (this.WriteReg(0x00, 0x00FF, false, RebootTips.ToString()))
                this.ChangeStatuWithTranslate(SetSuccessTips.ToString());
            else
                this.ChangeStatuWithTranslate(SetFailedTips.ToString());
        }

        private void txtCUTOFFFREQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace and is always let through, so the user can delete.
            if (e.KeyChar == 8)
            {
                return;
            }
            // Blocks every other key except digits and '.'. Pasted text and repeated dots are not
            // filtered here; btnCUTOFFFREQ_Click rejects them when it parses the text.
            if (!"0123456789.".Contains(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }
    }
}
