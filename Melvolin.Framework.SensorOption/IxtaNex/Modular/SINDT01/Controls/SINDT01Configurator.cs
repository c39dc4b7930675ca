/*
 * A WinForms configuration panel for a Modbus sensor. It reads a fixed set of device registers on
 * a worker thread and receives the returned values through the device model's key-update event.
 * Those values become the connection state, baud rate, address, mounting direction and gyro
 * parameters on screen, and are also passed on to any open child calibration forms. Button, menu
 * and combo-box handlers send register writes through WriteReg. The field bStatu is shared between
 * these paths: while a read is running it is 1, and WriteReg refuses every write until it returns
 * to 0.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Melvolin.IxtaNex.Modular.SINDT01.Controls
{
    /// <summary>
    /// The base class supplies DeviceModel and the Ready, OnCloseing and ReadParameterTh hooks
    /// overridden here; the handlers call ReadParameter to start a fresh register read.
    /// </summary>
    public class SINDT01Configurator : WinformConfigurator
    {
        /// <summary>
        /// UpdateReg passes every register value on to formAcc and formAlarm, but only while each
        /// of them is non-null and not disposed.
        /// </summary>
        Framework.Control.Modular.Alarm.Controls.Alarm formAlarm;
        Framework.MagCal.Forms.FrmCalibration frmCalibration;
        Framework.Control.Modular.AccCal.Controls.AccCal formAcc;

        /// <summary>
        /// Each Lang holds one Chinese and one English text, and this class only ever reads them
        /// through ToString when it sets labels, status text or message boxes.
        /// </summary>
        Lang VersionTips = new() { ZHCN = "版本号：", EN = "Version：" };
        Lang OfflineTips = new() { ZHCN = "离线", EN = "offline" };
        Lang OnlineTips = new() { ZHCN = "在线", EN = "online" };

        Lang SaveTips = new() { ZHCN = "保存", EN = "save" };
        Lang SetSuccessTips = new() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        Lang SetFailedTips = new() { ZHCN = "设置失败！", EN = "Setting failed!" };
        Lang SettingTips = new() { ZHCN = "正在设置......", EN = "Setting......" };

        Lang RestoreSettingTips = new() { ZHCN = "恢复设置", EN = "Restore setting" };
        Lang RestoreSetSuccessTips = new() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        Lang RestoreSetFailedTips = new() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };

        Lang SetSleepTips = new() { ZHCN = "设置睡眠", EN = "Set Sleep" };
        Lang SetSleepSuccessTips = new() { ZHCN = "设置睡眠成功！", EN = "Successfully set sleep!" };
        Lang SetSleepFailedTips = new() { ZHCN = "设置睡眠失败！", EN = "Failed set sleep!" };

        Lang SetDirectionTips = new() { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        Lang SetDirectionSuccessTips = new() { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        Lang SetDirectionFailedTips = new() { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };

        Lang CalibrationHeightTips = new() { ZHCN = "校准高度", EN = "Calibration height" };
        Lang CalibrationHeightSuccessTips = new() { ZHCN = "校准高度成功！", EN = "Height calibration succeeded!" };
        Lang CalibrationHeightFailedTips = new() { ZHCN = "校准高度失败！", EN = "Height calibration failed!" };

        Lang SetZaxisTips = new() { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        Lang SetZaxisSuccessTips = new() { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        Lang SetZaxisFailedTips = new() { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };


        Lang SetAngleTips = new() { ZHCN = "设置角度参考", EN = "Set Angle Reference" };
        Lang SetAngleSuccessTips = new() { ZHCN = "设置角度参考成功！", EN = "Angle reference set successfully" };
        Lang SetAngleFailedTips = new() { ZHCN = "设置角度参考失败！", EN = "Failed to set angle reference" };

        Lang SetCommunicationTips = new() { ZHCN = "设置通讯速率", EN = "Set communication rate" };

        Lang IsNotNullTips = new() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        /// <summary>
        /// The 0~7F range shown here is the same check btnChange_Click applies, which accepts 0 to
        /// 127 inclusive.
        /// </summary>
        Lang ValueRangeTips = new() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };

        Lang DeviceAddressTips = new() { ZHCN = "设备地址", EN = "Device address" };
        Lang DeviceAddressSuccessTips = new() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        Lang DeviceAddressFailedTips = new() { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };

        Lang CalibrationTimeTips = new() { ZHCN = "校准时间", EN = "Calibration time" };
        Lang CalibrationTimeSuccessTips = new() { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!" };
        Lang CalibrationTimeFailedTips = new() { ZHCN = "校准时间失败！", EN = "Calibration time Failed!" };

        // 静止时间、陀螺仪门限、陀螺仪恒偏
        // Still time, gyroscope threshold, gyroscope error offset
        string[] GyroParms = new string[] { "", "", "", "" };
        DateTime startTime = DateTime.Now;
        bool bolGoTo = true;
        /// <summary>
        /// 控件状态， 0：正常， 1：按键被锁定，读取配置中...
        /// Control status, 0: normal, 1: button is locked, reading configuration...
        /// </summary>
        byte bStatu = (byte)0;
        /// <summary>
        /// Created on first use by btnGyroAutoCal_Click and created again only after it has been
        /// disposed. It is given the GyroParms array instance itself, the same array that UpdateReg
        /// later fills.
        /// </summary>
        Framework.Control.Modular.GyroAutoCalPerms.Controls.FrmGyroAutoCalPerms? frmGyroAutoCalPerms = null;

        /// <summary>
        /// 构造函数，
        /// Constructor
        /// </summary>
        public SINDT01Configurator()
        {
            // Builds and wires all child controls; no device access happens until Ready runs.
            InitializeComponent();
        }

        /// <summary>
        /// 当窗口准备好的时候运行的方法
        /// Method to be run when the window is ready
        /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it keeps a single subscription when Ready runs
            // more than once; a double subscription would call UpdateReg twice for every key.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            // The version text is read once here and is not refreshed by later key updates.
            versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }
        /// <summary>
        /// 当设备模型或将被关闭
        /// When the device model is about to be closed
        /// </summary>
        public override void OnCloseing()
        {
            // Unsubscribing stops DeviceModel_OnKeyUpdate from calling Invoke on a panel that is
            // closing.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// 读取参数的方法（独立线程）
        /// Method to read parameters (separate thread)
        /// </summary>
        public override void ReadParameterTh()
        {
            // While this is 1, WriteReg returns false and btnDefault_Click and
            // cmbOrient_SelectedIndexChanged return early. That covers the whole read, including
            // the 500 ms pause at the end.
            bStatu = (byte)1;
            // Invoke runs the lambda on the UI thread and waits for it; the int argument 1 is
            // passed in but the lambda never uses it.
            Invoke(new Action<int>((int input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");


                // The panel shows offline until a USERRSWL reply arrives, at which point UpdateReg
                // switches the label to online and the indicator to lime.
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;

                // Disabling the whole panel blocks user input until the completion block below
                // turns it back on.
                Enabled = false;
            }), 1);

            // The three raw addresses are the gyro registers UpdateReg matches by number. Sorting
            // the list puts the requests in ascending register order.
            List<byte> Regs = new List<byte>
            {


                (byte)Reg.USERRSWL,
                (byte)Reg.USERBAUD,
                (byte)Reg.USERADDR,
                (byte)Reg.USERINSTALL,
                0x61,
                0x6E,
                0x6F
            };
            //排序
            Regs.Sort();
            //优化读取
            List<ushort> readRegs = new List<ushort>();
            for (int i = 0; i < Regs.Count; i++)
            {
                //当为第一项时，直接加入
                if (i == 0)
                {
                    readRegs.Add(Regs[i]);
                }
                else
                {
                    //为最后一项，且新的寄存器地址距离上个地址之间有空挡时
                    //在这里取3个数，是因为一次读取4个寄存器
                    if (readRegs[readRegs.Count - 1] + 3 < Regs[i])
                    {
                        readRegs.Add(Regs[i]);
                    }
                }
            }
            //阻止数据处理器里自动读取
            DataProcessorContext.AutoReadPause = true;
            //顺序读取
            for (int i = 0; i < Regs.Count; i++)
            {
                //清除键
                DeviceModel.RemoveKey(Regs[i].ToString("X2"));

                // Just before each request the key is removed in two-digit hex form, the same form
                // DeviceModel_OnKeyUpdate parses back into a register number. Each request asks
                // for four registers starting at Regs[i]. The padding adds a varying number of
                // dots to the 18-character text: i=0..2 gives 0 dots, i=3 gives 6%4=2 dots, i=4
                // gives 1, i=5 gives 0 and i=6 gives 6.
                ReadReg(Regs[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));

            }
            // ReadReg returns once the frame has been sent and reads no reply itself, so the
            // values arrive later through OnKeyUpdate.
            DataProcessorContext.AutoReadPause = false;
            //隐藏
            Invoke(new Action<int>((int input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                //恢复界面激活
                Enabled = true;
            }), 1);
            // The panel is usable again from this point, but bStatu stays 1 for another 500 ms, so
            // any write attempted in that window is refused.
            Thread.Sleep(500);
            bStatu = (byte)0;
        }


        /// <summary>
        /// 寄存器数据返回
        /// Register data return
        /// </summary>
        /// <param name="Addr">地址 / address</param>
        /// <param name="sData">数据 / data</param>
        public void UpdateReg(byte Addr, short sData)
        {
            // Child forms receive the value before this panel handles it, and each is skipped when
            // it is missing or closed.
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
            // Any exception from a UI update is written to the console and swallowed. For example,
            // sData 8 maps to baud index 7, which is beyond the seven baud items, so setting it
            // throws and is caught here.
            try
            {

                switch ((Reg)(Addr))
                {
                    case Reg.USERRSWL://通过此指令来得知设备连接状态 / Use this command to know the connection status of the device
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;
                    case Reg.USERBAUD:
                        // The device stores the baud index plus one, matching what
                        // cmbBaud_SelectedIndexChanged writes: 3 gives index 2, and 0 or a
                        // negative value gives index 0. Changing SelectedIndex raises that
                        // handler, whose write WriteReg refuses while bStatu is 1.
                        cmbBaud.SelectedIndex = sData > 0 ? (sData - 1) : 0;
                        break;
                    case Reg.USERADDR:
                        // The address is shown as two hex digits, so 80 becomes "0x50".
                        // Convert.ToInt32 with base 16 in btnChange_Click accepts this "0x"
                        // prefix.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                    case Reg.USERINSTALL://安装方向 / Mounting direction
                        // cmbOrient has two items, so only 0 or 1 is applied and any other value
                        // leaves the selection as it is. Setting the index raises
                        // cmbOrient_SelectedIndexChanged, which returns early while bStatu is not
                        // 0.
                        if (sData >= 0 && sData < cmbOrient.Items.Count)
                        {
                            cmbOrient.SelectedIndex = sData;
                        }
                        break;
                }

                // These addresses are matched as plain numbers. GyroParms slot 0 takes the offset,
                // slot 1 the still time, slot 2 the threshold, and slot 3 is not touched here.
                switch (Addr)
                {
                    case 0x61://静止时间 / stationary time
                        // The value is divided by 1000 and formatted to three decimals, so 2500
                        // becomes "2.500".
                        GyroParms[1] = (sData / 1000.0).ToString("f3");
                        break;
                    case 0x6E://陀螺仪门限 / Gyroscope threshold
                        GyroParms[2] = sData.ToString();
                        break;
                    case 0x6F://陀螺仪恒偏 / Gyro deviation
                        GyroParms[0] = (sData / 1000.0).ToString("f3");
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("err:" + ex.Message);
            }
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // The value is parsed as a decimal short and the key as a hex byte. Key "6E" with
            // value "30" gives register 0x6E and data 30. A key such as "ADDR" fails the hex
            // parse, and a value above 32767 fails the short parse; both are ignored.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out short data)
                && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out byte reg))
            {
                // This event may be raised off the UI thread; Invoke runs UpdateReg on the UI
                // thread and blocks the caller until it finishes.
                Invoke(new Action<int>((int input) =>
                {
                    UpdateReg(reg, data);
                }), 1);
            }
        }

        /// <summary>
        /// 改变界面上的状态栏
        /// Change the status bar on the interface
        /// </summary>
        /// <param name="msg">信息</param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Can be called from the read worker thread as well as from handlers, since Invoke
            // always performs the label assignment on the UI thread.
            Invoke(new Action<int>((int input) =>
            {
                statusLabel.Text = msg;
            }), 1);
        }


        /// <summary>
        /// 写寄存器数据
        /// Write register data
        /// </summary>
        /// <param name="reg">地址 / address</param>
        /// <param name="value">值 / value</param>
        /// <param name="isSave">是否保存</param>
        /// <param name="strDescribe">指令描述 / Command Description</param>
        /// <returns>是否成功 / Success</returns>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // Every write is refused while ReadParameterTh holds bStatu at 1.
            if (bStatu == 1)
            {
                return false;
            }
            // The target device id comes from the model's "ADDR" value; if there is none, nothing
            // is sent and the method returns false.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out byte deviceId))
            {
                DataProcessorContext.AutoReadPause = true;


                List<byte[]> cmds = new List<byte[]>();

                // Each write sequence starts with this fixed register write and only then writes
                // the target register, always in that order.
                cmds.Add(Modbus16Utils.GetWrite(deviceId, 0x0069, 0xB588));
                cmds.Add(Modbus16Utils.GetWrite(deviceId, reg, value));
                if (isSave)
                {
                    // The save write of 0 to register 0x0000 is added last, so isSave true sends
                    // three frames and false sends two.
                    cmds.Add(Modbus16Utils.GetWrite(deviceId, 0x0000, 0x0000));
                }
                // Frames are sent in list order without waiting for replies, so a true return
                // means the frames were sent, not that the device accepted them.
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
        /// 读寄存器数据
        /// Read register data
        /// </summary>
        /// <param name="reg">地址 / address</param>
        /// <param name="strDescribe">指令描述 / Command Description</param>
        /// <returns>读取数量 / number of reads</returns>
        private int ReadReg(ushort reg, string strDescribe)
        {
            // Returns 1 once the request is sent, or 0 when there is no device address or building
            // or sending the frame throws. ReadParameterTh does not use this count.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out byte deviceId))
            {

                try
                {
                    byte[] cmd;

                    // Requests four consecutive registers starting at reg.
                    cmd = Modbus16Utils.GetRead(deviceId, reg, 4);
                    DeviceModel.SendProtocolData(cmd);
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
        /// 恢复初始化参数按钮点击事件
        /// Restore initialization parameter button click event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Ignored while a read is running.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Writes 1 to USERSAVE without the trailing save frame.
            if (WriteReg((byte)Reg.USERSAVE, 1, false, RestoreSettingTips.ToString()))
            {
                // After a 50 ms pause on the UI thread, the model is switched to the address
                // string "80" and to 9600 baud. The follow-up write is then built from whatever
                // address the model reports at that point.
                Thread.Sleep(50);
                //改变设备模型中的地址参数
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(9600);
                // The result of this write is not checked; success is reported either way.
                WriteReg((byte)Reg.USERSAVE, 0, false, SaveTips.ToString());

                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // Re-reads the registers so the panel shows the restored values, then broadcasts
                // the device name.
                ReadParameter();
                this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
        }
        /// <summary>
        /// 睡眠按钮点击事件
        /// Sleep button click event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void btnSleep_Click(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // This handler does not check bStatu itself, but WriteReg still refuses the write
            // during a read. It writes 1 and includes the save frame.
            if (WriteReg((byte)Reg.USERSleep, (short)1, true, SetSleepTips.ToString()))
            {
                ChangeStatuWithTranslate(SetSleepSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetSleepFailedTips.ToString());
            }
        }

        /// <summary>
        /// 改变设置安装方向事件
        /// Change the set installation direction event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数 / event parameters</param>
        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // UpdateReg sets cmbOrient.SelectedIndex during a read, which raises this handler; the
            // early return keeps that from turning into a write.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips.ToString());
            // The selected index, 0 or 1, is written directly as the mounting-direction value.
            if (WriteReg((byte)Reg.USERINSTALL, (short)cmbOrient.SelectedIndex, true, SetDirectionTips.ToString()))
            {
                ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
            }
        }

        /// <summary>
        /// 加速度计校准点击事件
        /// Accelerometer calibration click event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the calibration dialog closes, and the button stays disabled
            // until then.
            btnAcceleration.Enabled = false;
            Framework.Control.Modular.AccCal.Forms.FrmAccCal frmAccCal = new(new Framework.Control.Modular.AccCal.Entity.AccCalOption()
            {
                DeviceModel = DeviceModel,
                Protocol = ZalneTecProtocol.Modbus
            });
            frmAccCal.ShowDialog();

            btnAcceleration.Enabled = true;


        }

        /// <summary>
        /// 高度重置点击事件
        /// Height reset click event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void btnHeight_Click(object sender, EventArgs e)
        {
            // Height reset, Z-angle zeroing and angle reference all write to USERCALI, with values
            // 3, 4 and 8 respectively, and all include the save frame.
            if (WriteReg((byte)Reg.USERCALI, 3, true, CalibrationHeightTips.ToString()))
            {
                ChangeStatuWithTranslate(CalibrationHeightSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationHeightFailedTips.ToString());
            }
        }

        /// <summary>
        /// Z轴角度置零点击事件
        /// Z-axis angle zero click event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            // Same USERCALI register as the height reset, with value 4.
            if (WriteReg((byte)Reg.USERCALI, 0x04, true, SetZaxisTips.ToString()))
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置角度参考点击事件
        /// Set the angle reference click event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            // Same USERCALI register, with value 8.
            if (WriteReg((byte)Reg.USERCALI, 0x0008, true, SetAngleTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAngleSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAngleFailedTips.ToString());
            }
        }

        /// <summary>
        /// 通讯速率改变事件
        /// Communication rate change event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbBaud.Text.Trim() != String.Empty)
            {
                // The value written is the index plus one: index 0 is written as 1, which
                // UpdateReg maps back to index 0.
                if (WriteReg((byte)Reg.USERBAUD, (short)((cmbBaud.SelectedIndex + 1)), true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        // After 100 ms the local serial port is switched to the baud in the combo
                        // text. If that text is not an integer, int.Parse throws and the catch
                        // reports failure.
                        Thread.Sleep(100);
                        DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));

                        // This save write goes out at the new baud, and because isSave is true it
                        // also carries the 0x0000 save frame.
                        WriteReg((byte)Reg.USERSAVE, 0, true, SaveTips.ToString());
                        ChangeStatuWithTranslate(SetSuccessTips.ToString());

                        this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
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
        /// 更改地址事件
        /// Change address event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // Empty input is rejected before any parsing.
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            int iAddr;
            try
            {
                // Parsed as hex, so "1A" and "0x1A" both give 26, while "zz" throws and shows the
                // range tip.
                iAddr = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            // Addresses outside 0 to 127 are rejected before anything is written.
            if (iAddr < 0 || iAddr > 127)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte bAddr = 0;
            // The same text is parsed again, now as a byte; it already passed the 0 to 127 check,
            // so it fits.
            bAddr = Convert.ToByte(tbAddr.Text, 16);
            if (WriteReg((byte)Reg.USERADDR, bAddr, false, DeviceAddressTips.ToString()))
            {
                Thread.Sleep(100);
                // The model receives the address as a decimal string, so 0x50 becomes "80". The
                // save write that follows is built from whatever address the model then reports.
                DeviceModel.SetAddr(bAddr.ToString());
                WriteReg((byte)Reg.USERSAVE, 0, false, SaveTips.ToString());

                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
            }
        }

        /// <summary>
        /// 半速改变事件
        /// Half speed change event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 定时器计时周期事件
        /// Timer timing period event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bolGoTo)
            {
                bolGoTo = false;

                bolGoTo = true;
            }
        }


        /// <summary>
        /// 陀螺仪自动校准按钮点击事件
        /// Gyroscope automatic calibration button click event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            // A single form instance is reused while it is open.
            if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
            {
                frmGyroAutoCalPerms = new Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls.FrmGyroAutoCalPerms(GyroParms, new Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity.FrmGyroAutoCalPermsOption()
                {
                    DeviceModel = DeviceModel,
                    Protocol = ZalneTecProtocol.Modbus
                });
            }

            // Show is non-modal. The following read refreshes registers 0x61, 0x6E and 0x6F, which
            // UpdateReg then forwards to this form.
            frmGyroAutoCalPerms.Show();
            ReadParameter();
        }



        /// <summary>
        /// 界面显示事件
        /// Interface display event
        /// </summary>
        /// <param name="sender">来自按钮点击事件的参数</param>
        /// <param name="e">事件参数</param>
        private void UserNormal_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 读取参数单击事件
        /// Read the parameter click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readMenuItem_Click(object sender, EventArgs e)
        {
            ReadParameter();
        }

        /// <summary>
        /// Sends the PC clock to four consecutive registers starting at USERYear. Each register
        /// packs two values as two-hex-digit fields, except the last, which holds the milliseconds
        /// as four hex digits.
        /// </summary>
        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            bool bOk = false;
            List<string> calTimes = new List<string>();
            DateTime dateNow = DateTime.Now.AddMilliseconds(440);
            // Each string is parsed as one 16-bit hex value: hour 10 and day 5 give "0A05", which
            // is 0x0A05, and 250 ms gives "00FA".
            calTimes.Add($"{dateNow.Month.ToString("X2")}{(dateNow.Year - 2000).ToString("X2")}");
            calTimes.Add($"{dateNow.Hour.ToString("X2")}{dateNow.Day.ToString("X2")}");
            calTimes.Add($"{dateNow.Second.ToString("X2")}{dateNow.Minute.ToString("X2")}");
            calTimes.Add($"{dateNow.Millisecond.ToString("X4")}");

            for (int i = 0; i < calTimes.Count; i++)
            {
                // USERYear + i addresses the four registers in turn. The loop stops at the first
                // refused write, leaving bOk false.
                bOk = WriteReg((byte)(Reg.USERYear + i), Convert.ToInt16(calTimes[i], 16), true, CalibrationTimeTips.ToString());
                if (!bOk)
                {
                    break;
                }
            }
            // This save write is sent whether or not the loop succeeded, and its result does not
            // affect the status shown.
            WriteReg((byte)Reg.USERSAVE, 0x00, false, SaveTips.ToString());

            if (bOk)
            {
                ChangeStatuWithTranslate(CalibrationTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(CalibrationTimeFailedTips.ToString());
            }
        }
        /// <summary>
        /// 控件释放函数
        /// Control release function
        /// </summary>
        /// <param name="disposing">是否释放</param>
        protected override void Dispose(bool disposing)
        {
            // components owns timer1, so disposing it also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// 必需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// Required Method - Do not modify
        /// Use the code editor to modify the contents of this method.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(SINDT01Configurator));
            gb1 = new GroupBox();
            functionHintJumpLink1 = new Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            button5 = new Button();
            cmbOrient = new ComboBox();
            btnDefault = new Button();
            button4 = new Button();
            button3 = new Button();
            button2 = new Button();
            button1 = new Button();
            lblOrient = new Label();
            gb2 = new GroupBox();
            functionHintJumpLink2 = new Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            btnAcceleration = new Button();
            gb5 = new GroupBox();
            functionHintJumpLink4 = new Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            lblCommunication_rate = new Label();
            btnChange = new Button();
            tbAddr = new TextBox();
            lbldevice_address = new Label();
            cmbBaud = new ComboBox();
            lbConnectStatus = new Label();
            panel2 = new Panel();
            versionNumberLabel = new Label();
            pictureBox1 = new PictureBox();
            timer1 = new System.Windows.Forms.Timer(components);
            menuStrip1 = new MenuStrip();
            toolStripMenuItem2 = new ToolStripMenuItem();
            statusStrip = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            calTimeMenuItem = new ToolStripMenuItem();
            gb1.SuspendLayout();
            gb2.SuspendLayout();
            gb5.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            menuStrip1.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();
            // 
            // gb1
            // 
            resources.ApplyResources(gb1, "gb1");
            gb1.Controls.Add(functionHintJumpLink1);
            gb1.Controls.Add(button5);
            gb1.Controls.Add(cmbOrient);
            gb1.Controls.Add(btnDefault);
            gb1.Controls.Add(button4);
            gb1.Controls.Add(button3);
            gb1.Controls.Add(button2);
            gb1.Controls.Add(button1);
            gb1.Controls.Add(lblOrient);
            gb1.Name = "gb1";
            gb1.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(functionHintJumpLink1, "functionHintJumpLink1");
            functionHintJumpLink1.JumpHint = "系统模块说明";
            functionHintJumpLink1.JumpLinkChinese = "https://docs.example/sensor/manual#vBvhO";
            functionHintJumpLink1.JumpLinkEnglish = "https://docs.example/sensor/manual#vBvhO";
            functionHintJumpLink1.Name = "functionHintJumpLink1";
            // 
            // button5
            // 
            resources.ApplyResources(button5, "button5");
            button5.Name = "button5";
            button5.Tag = "GyroStabilizationTime";
            button5.UseVisualStyleBackColor = true;
            button5.Click += btnGyroAutoCal_Click;
            // 
            // cmbOrient
            // 
            resources.ApplyResources(cmbOrient, "cmbOrient");
            cmbOrient.FormattingEnabled = true;
            cmbOrient.Items.AddRange(new object[] { resources.GetString("cmbOrient.Items"), resources.GetString("cmbOrient.Items1") });
            cmbOrient.Name = "cmbOrient";
            cmbOrient.Tag = "InstallDirection";
            cmbOrient.SelectedIndexChanged += cmbOrient_SelectedIndexChanged;
            // 
            // btnDefault
            // 
            resources.ApplyResources(btnDefault, "btnDefault");
            btnDefault.Name = "btnDefault";
            btnDefault.Tag = "Reset";
            btnDefault.UseVisualStyleBackColor = true;
            btnDefault.Click += btnDefault_Click;
            // 
            // button4
            // 
            resources.ApplyResources(button4, "button4");
            button4.Name = "button4";
            button4.Tag = "MagneticFiled";
            button4.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            resources.ApplyResources(button3, "button3");
            button3.Name = "button3";
            button3.Tag = "ResetHeight";
            button3.UseVisualStyleBackColor = true;
            button3.Click += btnHeight_Click;
            // 
            // button2
            // 
            resources.ApplyResources(button2, "button2");
            button2.Name = "button2";
            button2.Tag = "AngleReference";
            button2.UseVisualStyleBackColor = true;
            button2.Click += btnSet_Angle_Ref_Click;
            // 
            // button1
            // 
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            button1.Tag = "ResetZaxisAngle";
            button1.UseVisualStyleBackColor = true;
            button1.Click += btnZero_Z_Angle_Click;
            // 
            // lblOrient
            // 
            resources.ApplyResources(lblOrient, "lblOrient");
            lblOrient.Name = "lblOrient";
            lblOrient.Tag = "InstallDirection";
            // 
            // gb2
            // 
            resources.ApplyResources(gb2, "gb2");
            gb2.Controls.Add(functionHintJumpLink2);
            gb2.Controls.Add(btnAcceleration);
            gb2.Name = "gb2";
            gb2.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(functionHintJumpLink2, "functionHintJumpLink2");
            functionHintJumpLink2.JumpHint = "校准模块说明";
            functionHintJumpLink2.JumpLinkChinese = "https://docs.example/sensor/manual#vmDP0";
            functionHintJumpLink2.JumpLinkEnglish = "https://docs.example/sensor/manual#vmDP0";
            functionHintJumpLink2.Name = "functionHintJumpLink2";
            // 
            // btnAcceleration
            // 
            resources.ApplyResources(btnAcceleration, "btnAcceleration");
            btnAcceleration.Name = "btnAcceleration";
            btnAcceleration.Tag = "Accelration";
            btnAcceleration.UseVisualStyleBackColor = true;
            btnAcceleration.Click += btnAcceleration_Click;
            // 
            // gb5
            // 
            resources.ApplyResources(gb5, "gb5");
            gb5.Controls.Add(functionHintJumpLink4);
            gb5.Controls.Add(lblCommunication_rate);
            gb5.Controls.Add(btnChange);
            gb5.Controls.Add(tbAddr);
            gb5.Controls.Add(lbldevice_address);
            gb5.Controls.Add(cmbBaud);
            gb5.Name = "gb5";
            gb5.TabStop = false;
            // 
            // functionHintJumpLink4
            // 
            resources.ApplyResources(functionHintJumpLink4, "functionHintJumpLink4");
            functionHintJumpLink4.JumpHint = "通讯模块说明";
            functionHintJumpLink4.JumpLinkChinese = "https://docs.example/sensor/manual#GKWC7";
            functionHintJumpLink4.JumpLinkEnglish = "https://docs.example/sensor/manual#GKWC7";
            functionHintJumpLink4.Name = "functionHintJumpLink4";
            // 
            // lblCommunication_rate
            // 
            resources.ApplyResources(lblCommunication_rate, "lblCommunication_rate");
            lblCommunication_rate.Name = "lblCommunication_rate";
            lblCommunication_rate.Tag = "BaudRate";
            // 
            // btnChange
            // 
            resources.ApplyResources(btnChange, "btnChange");
            btnChange.Name = "btnChange";
            btnChange.Tag = "DeviceAddr";
            btnChange.UseVisualStyleBackColor = true;
            btnChange.Click += btnChange_Click;
            // 
            // tbAddr
            // 
            resources.ApplyResources(tbAddr, "tbAddr");
            tbAddr.Name = "tbAddr";
            tbAddr.Tag = "DeviceAddr";
            // 
            // lbldevice_address
            // 
            resources.ApplyResources(lbldevice_address, "lbldevice_address");
            lbldevice_address.Name = "lbldevice_address";
            lbldevice_address.Tag = "DeviceAddr";
            // 
            // cmbBaud
            // 
            resources.ApplyResources(cmbBaud, "cmbBaud");
            cmbBaud.FormattingEnabled = true;
            cmbBaud.Items.AddRange(new object[] { resources.GetString("cmbBaud.Items"), resources.GetString("cmbBaud.Items1"), resources.GetString("cmbBaud.Items2"), resources.GetString("cmbBaud.Items3"), resources.GetString("cmbBaud.Items4"), resources.GetString("cmbBaud.Items5"), resources.GetString("cmbBaud.Items6") });
            cmbBaud.Name = "cmbBaud";
            cmbBaud.Tag = "BaudRate";
            cmbBaud.SelectedIndexChanged += cmbBaud_SelectedIndexChanged;
            // 
            // lbConnectStatus
            // 
            resources.ApplyResources(lbConnectStatus, "lbConnectStatus");
            lbConnectStatus.Name = "lbConnectStatus";
            // 
            // panel2
            // 
            resources.ApplyResources(panel2, "panel2");
            panel2.Controls.Add(versionNumberLabel);
            panel2.Controls.Add(lbConnectStatus);
            panel2.Controls.Add(pictureBox1);
            panel2.Name = "panel2";
            // 
            // versionNumberLabel
            // 
            resources.ApplyResources(versionNumberLabel, "versionNumberLabel");
            versionNumberLabel.ForeColor = Color.Blue;
            versionNumberLabel.Name = "versionNumberLabel";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.BackColor = Color.Red;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // timer1
            // 
            timer1.Interval = 50;
            timer1.Tick += timer1_Tick;
            // 
            // menuStrip1
            // 
            resources.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Items.AddRange(new ToolStripItem[] { toolStripMenuItem2, calTimeMenuItem });
            menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(toolStripMenuItem2, "toolStripMenuItem2");
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Click += readMenuItem_Click;
            // 
            // statusStrip
            // 
            resources.ApplyResources(statusStrip, "statusStrip");
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel });
            statusStrip.Name = "statusStrip";
            // 
            // statusLabel
            // 
            resources.ApplyResources(statusLabel, "statusLabel");
            statusLabel.Name = "statusLabel";
            // 
            // calTimeMenuItem
            // 
            resources.ApplyResources(calTimeMenuItem, "calTimeMenuItem");
            calTimeMenuItem.Name = "calTimeMenuItem";
            calTimeMenuItem.Click += calTimeMenuItem_Click;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(statusStrip);
            Controls.Add(panel2);
            Controls.Add(gb5);
            Controls.Add(gb2);
            Controls.Add(gb1);
            Controls.Add(menuStrip1);
            Name = "SINDT01Configurator";
            Load += UserNormal_Load;
            gb1.ResumeLayout(false);
            gb1.PerformLayout();
            gb2.ResumeLayout(false);
            gb5.ResumeLayout(false);
            gb5.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Container created in InitializeComponent to hold timer1.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 基础参数组
        /// Basic parameter group
        /// </summary>
        private System.Windows.Forms.GroupBox gb1;

        /// <summary>
        /// 校准组
        /// Calibration group
        /// </summary>
        private System.Windows.Forms.GroupBox gb2;

        /// <summary>
        /// 加速度计校准按钮
        /// Accelerometer calibration button
        /// </summary>
        private System.Windows.Forms.Button btnAcceleration;

        /// <summary>
        /// 高级设置组
        /// Advanced settings group
        /// </summary>
        private System.Windows.Forms.GroupBox gb5;

        /// <summary>
        /// 通信速率标签
        /// Communication rate label
        /// </summary>
        private System.Windows.Forms.Label lblCommunication_rate;

        /// <summary>
        /// 地址更改按钮
        /// Address change button
        /// </summary>
        private System.Windows.Forms.Button btnChange;

        /// <summary>
        /// 地址文本框
        /// Address text box
        /// </summary>
        private System.Windows.Forms.TextBox tbAddr;

        /// <summary>
        /// 设备地址标签
        /// Device address label
        /// </summary>
        private System.Windows.Forms.Label lbldevice_address;

        /// <summary>
        /// 波特率选择接口
        /// Baud rate selection interface
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBaud;

        /// <summary>
        /// Connection indicator: red while reading or offline, lime once a USERRSWL reply arrives.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Shows the online or offline text that goes with pictureBox1.
        /// </summary>
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip;
        /// <summary>
        /// Every status message passed to ChangeStatuWithTranslate ends up in this label.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        /// <summary>
        /// Menu item wired to readMenuItem_Click, which starts a new register read.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.Label versionNumberLabel;
        Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;
        Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;
        Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink4;
        private ComboBox cmbOrient;
        private Button btnDefault;
        private Label lblOrient;
        /// <summary>
        /// Wired to btnGyroAutoCal_Click.
        /// </summary>
        private Button button5;
        private Button button4;
        /// <summary>
        /// Wired to btnHeight_Click.
        /// </summary>
        private Button button3;
        /// <summary>
        /// Wired to btnSet_Angle_Ref_Click.
        /// </summary>
        private Button button2;
        /// <summary>
        /// Wired to btnZero_Z_Angle_Click.
        /// </summary>
        private Button button1;
        /// <summary>
        /// Wired to calTimeMenuItem_Click, which sends the PC clock to the device.
        /// </summary>
        private ToolStripMenuItem calTimeMenuItem;
    }
}
