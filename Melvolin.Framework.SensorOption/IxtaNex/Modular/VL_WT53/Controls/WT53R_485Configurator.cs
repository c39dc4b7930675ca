/*
 * Lets a user read and change a serial device's registers from a WinForms panel. Every change goes
 * through WriteReg, which sends an unlock write, then the value write, then optionally a write of
 * 0 to register 0, with DataProcessorContext.AutoReadPause held true while sending.
 * ReadParameterTh only sends read requests. The replies arrive later as DeviceModel.OnKeyUpdate
 * events, which DeviceModel_OnKeyUpdate parses and runs through UpdateReg on the UI thread to fill
 * the controls. The shared bStatu field makes WriteReg refuse while a read pass runs, so combo
 * boxes filled by replies do not write their values back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.IxtaNex.Modular.VL_WT53.Controls
{
    /// <summary>
    /// 串口配置界面
    /// </summary>
    public class WT53R_485Configurator : WinformConfigurator
    {
        /// <summary>
        /// These Lang texts are turned into strings with ToString() wherever they are shown: the
        /// status bar, labels or message boxes.
        /// </summary>
        private Lang VersionTips = new Lang { ZHCN = "版本号：", EN = "Version：" };
        private Lang OfflineTips = new Lang { ZHCN = "离线", EN = "offline" };
        private Lang OnlineTips = new Lang { ZHCN = "在线", EN = "online" };
        private Lang SaveTips = new Lang { ZHCN = "保存", EN = "save" };

        private Lang SetSuccessTips = new Lang { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        private Lang SetFailedTips = new Lang { ZHCN = "设置失败！", EN = "Setting failed!" };

        private Lang RestoreSettingTips = new Lang { ZHCN = "恢复设置", EN = "Restore setting" };
        private Lang RestoreSetSuccessTips = new Lang { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        private Lang RestoreSetFailedTips = new Lang { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };

        private Lang calibrationModuleTips = new Lang { ZHCN = "校准模块", EN = "The calibration module" };
        private Lang calibrationModuleSuccessTips = new Lang { ZHCN = "校准模块成功！", EN = "The calibration module success!" };

        private Lang SetCommunicationTips = new Lang { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        private Lang IsNotNullTips = new Lang { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        /// <summary>
        /// Matches the check in btnChange_Click, which accepts hex 0 to 7F, that is 0 to 127, and
        /// rejects everything else.
        /// </summary>
        private Lang ValueRangeTips = new Lang { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        private Lang DeviceAddressTips = new Lang { ZHCN = "设备地址", EN = "Device address" };
        private Lang DeviceAddressSuccessTips = new Lang { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        private Lang DeviceAddressFailedTips = new Lang { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };

        private Lang MeasurementModelTips = new Lang { ZHCN = "测量模式", EN = "Measurement model" };
        private Lang WorkingModeTips = new Lang { ZHCN = "工作模式", EN = "Working mode" };
        private Lang AppliedTips = new Lang { ZHCN = "加计校准", EN = "Applied calibration" };
        private Lang performingTips = new Lang { ZHCN = "正在执行校准。。。。。请稍后！", EN = "Are performing calibration..." };
        private Lang SetAppliedSuccessTips = new Lang { ZHCN = "设置加计校准成功！", EN = "Set up calibration applied successfully!" };

        private Lang alarmThresholdTips = new Lang { ZHCN = "报警阈值", EN = "The alarm threshold" };

        /// <summary>
        /// Read-pass state: 0 when idle, 1 while ReadParameterTh runs, and 2 once a 0x38 reply
        /// arrives during that pass. WriteReg sends nothing while it is nonzero.
        /// </summary>
        private byte bStatu = 0;
        public WT53R_485Configurator()
        {
            InitializeComponent();
        }

        #region 写寄存器
        /// <summary>
        /// Returns 8 when a read pass is running, -1 when the device address is unavailable, and
        /// otherwise 0 once all frames are handed to DeviceModel. Callers treat 8 as a silent skip
        /// and -1 as failure.
        /// </summary>
        int WriteReg(byte Addr, Int16 sData, bool isSave, string strDescribe)
        {
            if (this.bStatu != 0) return 8; //重复设置
            int ret = 0;
            byte deviceAddr;
            // The target address comes from the device's "ADDR" data; if it cannot be read as a
            // byte, nothing is sent and the pause flag is left untouched.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out deviceAddr))
            {
                // Automatic reads stay paused from here until every frame is sent and the status
                // text is shown.
                DataProcessorContext.AutoReadPause = true;
                List<byte[]> lst = new List<byte[]>();
                // Order matters: the KEY write goes first, then the value. With isSave a third
                // frame writes 0 to register 0, so WriteReg(0x02, 50, true, ...) sends three
                // frames and the same call with false sends two.
                lst.Add(Modbus16Utils.GetWrite(deviceAddr, (int)Reg.KEY,0xB588));
                lst.Add(Modbus16Utils.GetWrite(deviceAddr, Addr, sData));
                if (isSave)
                    lst.Add(Modbus16Utils.GetWrite(deviceAddr, 0,0));
                for(int i = 0; i< lst.Count; i++)
                    DeviceModel.SendProtocolData(lst[i]);
                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return -1;
            }
            return ret;
        }
        #endregion

        #region 读寄存器
        /// <summary>
        /// 回读
        /// </summary>
        /// <param name="RegAddr"></param>
        int ReadReg(byte RegAddr, string strDescribe)
        {
            byte deviceAddr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out deviceAddr))
            {
                try
                {
                    // Requests four registers starting at RegAddr. The call returns as soon as the
                    // frame is sent, and the values arrive later through OnKeyUpdate. Returns -1
                    // if the address is missing or building or sending throws.
                    byte[] buffer = Modbus16Utils.GetRead(deviceAddr, RegAddr, 4);
                    DeviceModel.SendProtocolData(buffer);
                    ChangeStatuWithTranslate(strDescribe);
                }
                catch (Exception)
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
        #endregion

        /// <summary>
        /// 实现多语言状态切换
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke runs the label change on the control's thread and waits for it, so
            // ReadParameterTh can call this from a worker thread. The int argument 1 is not used
            // by the lambda.
            this.Invoke(new Action<int>((input) =>
            {
                this.statusLabel.Text = msg;
            }), 1);
        }

        #region 实现基类的方法
        public override void Ready()
        {
            // Removing before adding keeps repeated Ready calls from stacking a second
            // subscription of the same handler.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;

            this.versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }
        public override void OnCloseing()
        {
            // Detaching stops further replies from reaching this panel's controls. Clearing the
            // pause lets automatic reads resume if the panel closes in the middle of an operation.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DataProcessorContext.AutoReadPause = false;
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            Int16 data;
            byte reg;

            // The value must be a decimal integer and the key a hex byte. For example, key "1A"
            // with value "3" becomes reg 0x1A and data 3, while a value such as "12.5" or a key
            // such as "ADDR" is ignored.
            if (Int16.TryParse(value,
               System.Globalization.NumberStyles.Integer,
               System.Globalization.CultureInfo.InvariantCulture,
                out data))
            {
                if (byte.TryParse(key,
                    System.Globalization.NumberStyles.HexNumber,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out reg))
                {
                    // UpdateReg touches controls, so it runs through Invoke on the control's
                    // thread.
                    this.Invoke(new Action<int>((input) =>
                    {
                        UpdateReg(reg, data);
                    }), 1);
                }
            }
        }

        /// <summary>
        /// 读取全部参数
        /// </summary>
        public override void ReadParameterTh()
        {
            // Set before any request is sent, so writes triggered by early replies are already
            // refused.
            bStatu = 1;
            DataProcessorContext.AutoReadPause = true;
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                // The panel shows offline with a red box until an RSW reply in UpdateReg turns it
                // online and lime.
                this.lbConnectStatus.Text = this.OfflineTips.ToString();
                this.pictureBox1.BackColor = System.Drawing.Color.Red;

                this.Enabled = false;
            }), 1);

            // Registers requested in this pass. Sort keeps them ascending; they are already listed
            // that way.
            List<byte> lstKey = new List<byte> { 0x02, 0x04, 0x1A, 0x36};
            lstKey.Sort();

            for (int i = 0; i < lstKey.Count; i++)
            {
                // "X2" turns 0x1A into "1A", the same hex form DeviceModel_OnKeyUpdate parses
                // back, so the old value for each key is dropped before it is re-read.
                DeviceModel.RemoveKey(lstKey[i].ToString("X2"));
                // % binds tighter than +, so the width is 18 + 6 % (i+1): 18 for i = 0, 1 and 2,
                // and 20 for i = 3. The 18-character text therefore gets dots only on the last
                // request.
                ReadReg(lstKey[i], "Read configuration".PadRight(18 + 6 % (i+1), '.'));
            }

            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // Replies that arrive within this half second still find bStatu nonzero, so their
            // combo box updates cannot trigger writes.
            Thread.Sleep(500);
            bStatu = 0;
            DataProcessorContext.AutoReadPause = false;

        }

        #endregion

        private void btnDefault_Click(object sender, EventArgs e)
        {
            int ret;
            this.Enabled = false;
            btnDefault.Enabled = false;
            ChangeStatuWithTranslate("...");
            // Sends the KEY frame, 1 to register 0x00, and then the save frame writing 0 to
            // register 0x00.
            ret = WriteReg(0x00, 1, true, this.RestoreSettingTips.ToString());
            // 8 means a read pass is running; the controls are re-enabled and nothing else is
            // done.
            if (ret == 8)
            {
                this.Enabled = true;
                btnDefault.Enabled = true;
                return;
            }
            else if (ret == 0)
            {
                ChangeStatuWithTranslate(this.RestoreSetSuccessTips.ToString());
                Thread.Sleep(50);
                // The host side switches to address "80" and 115200 baud before the following save
                // write, so that write and later traffic go out with these settings.
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(115200);
                WriteReg(0x00, 0, false, this.SaveTips.ToString());

                ChangeStatuWithTranslate(this.RestoreSetSuccessTips.ToString());
                this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                MessageBox.Show(this.RestoreSetSuccessTips.ToString());

                // Re-reads everything on a background thread so the controls show the restored values.
                ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(this.RestoreSetFailedTips.ToString());
            }
            btnDefault.Enabled = true;
            this.Enabled = true;
        }

        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnFilterSet_Click(object sender, EventArgs e)
        {
        }

        #region 加计校准
        /// <summary>
        /// 加计校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            btnAcceleration.Enabled = false;
            // Writes 1 to register 0x01 without a save frame. ShowDialog then blocks this handler
            // until the wait form closes, and only after that is 0 written to register 0x00.
            WriteReg(0x01, 1, false, this.AppliedTips.ToString());
            FrmWait wait = new FrmWait(this.performingTips.ToString(),5500);
            wait.ShowDialog();
            WriteReg(0x00, 0, false, this.SaveTips.ToString());
            ChangeStatuWithTranslate(this.SetAppliedSuccessTips.ToString());
            btnAcceleration.Enabled = true;
        }
        #endregion

        #region 高度清零按钮
        /// <summary>
        /// 高度清零
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHeight_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Z轴角度清零按钮
        /// <summary>
        /// Z轴角度清零按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {

        }
        #endregion

        private void ckbGyroAutoCal_Click(object sender, EventArgs e)
        {
        }

        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 设置波特率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection text sends nothing.
            if (cmbBaud.Text.Trim() != string.Empty)
            {

                cmbBaud.Enabled = false;
                // The register holds the index plus one, so index 0 is written as 1 and index 6 as
                // 7. UpdateReg maps it back by subtracting one.
                int ret = WriteReg((byte)Reg.BAUD, (Int16)(cmbBaud.SelectedIndex + 1), true, this.SetCommunicationTips.ToString());
                cmbBaud.Enabled = true;
                if (ret == 8)
                    return;
                else if (ret == 0)
                {
                    Thread.Sleep(100);
                    // The port rate is taken from the item text itself, so every cmbBaud item must
                    // parse as a whole number or this line throws.
                    DeviceModel.SetSerialPortBaud(Int32.Parse(cmbBaud.Text));
                    // This save write goes out only after the host port has switched to the new
                    // rate.
                    WriteReg((byte)Reg.SAVE, 0, true, this.SaveTips.ToString());

                    ChangeStatuWithTranslate(this.SetSuccessTips.ToString());
                    this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                else
                {
                    ChangeStatuWithTranslate(this.SetFailedTips.ToString());
                }
            }

        }

        /// <summary>
        /// 更改地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(this.IsNotNullTips.ToString());
                return;
            }
            int addrValue;
            // Parsed as hex, with an optional "0x" prefix: "7F" gives 127 and is accepted, "80"
            // gives 128 and is rejected. Text that does not parse becomes -1 and is rejected by
            // the range check below.
            try { addrValue = Convert.ToInt32(tbAddr.Text, 16); }
            catch (Exception) { addrValue = -1; }
            if (addrValue > 0x7F || addrValue < 0)
            {
                MessageBox.Show(this.ValueRangeTips.ToString());
                return;
            }

            byte Addr = 0;
            btnChange.Enabled = false;
            // Cannot fail here, because the value was already checked to be within 0 to 0x7F.
            Addr = Convert.ToByte(tbAddr.Text, 16);
            int ret = WriteReg((byte)Reg.ADDR, Addr, false, this.DeviceAddressTips.ToString());
            if (ret == 8)
            {
                btnChange.Enabled = true;
                return;
            }
            else if (ret == 0)
            {
                Thread.Sleep(100);
                // Addr.ToString() is decimal, so an entry of "1A" hands "26" to SetAddr.
                DeviceModel.SetAddr(Addr.ToString());

                // No isSave here, so only the KEY frame and this write of 0 to Reg.SAVE are sent.
                WriteReg((byte)Reg.SAVE, 0, false, this.SaveTips.ToString());

                ChangeStatuWithTranslate(this.DeviceAddressSuccessTips.ToString());
                this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(this.SetFailedTips.ToString());
            }
            btnChange.Enabled = true;
        }
        #region 更新界面数据
        /// <summary>
        /// 更新寄存器数据
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(byte Addr, Int16 sData)
        {
            try
            {
                // The enum switch and the numeric switch below both run for every update, so one
                // register value can reach both.
                switch ((Reg)Addr)
                {
                    case Reg.RSW: //读取上传模式
                        // Any RSW reply marks the device online, and its value is also shown in
                        // the alarm text box.
                        this.lbConnectStatus.Text = this.OnlineTips.ToString();
                        this.pictureBox1.BackColor = System.Drawing.Color.Lime;

                        txtAlarmValue.Text = sData.ToString();
                        System.Console.WriteLine($@"RSW");
                        break;
                    case Reg.BAUD:
                        // Only values 1 through the item count are shown; with seven items, 7
                        // selects index 6 and 8 or 0 is ignored.
                        if (sData - 1 <= this.cmbBaud.Items.Count - 1 && sData - 1 >= 0)
                        {
                            cmbBaud.SelectedIndex = sData - 1;
                        }
                        break;
                    case Reg.ADDR:
                        // A value of 26 is shown as "0x1A", which btnChange_Click's hex parse
                        // reads back as 26.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                }



                switch (Addr)
                {
                    case 0x36:
                        // A value outside 1 to the item count makes SelectedIndex throw; the catch
                        // below logs it and the control keeps its old selection.
                        cmbTestMode.SelectedIndex = sData - 1;
                        break;
                    case 0x38:
                        cmbWorkMode.SelectedIndex = sData;
                        // Moving from 1 to 2 keeps bStatu nonzero, so writes stay refused until
                        // ReadParameterTh resets it to 0.
                        if( this.bStatu == 1)
                            this.bStatu = 2;
                        break;
                }

            }
            catch (Exception ex)
            {
                // Errors are only written to the console; the update is otherwise dropped.
                System.Console.WriteLine($"err:{ex.Message}");
            }
        }
        #endregion

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region 校准时间
        /// <summary>
        /// 校准时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckTime_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// 测量模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTestMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbTestMode.Text.Trim() != string.Empty)
            {

                cmbTestMode.Enabled = false;
                // Writes index plus one to register 0x36, matching UpdateReg, which subtracts one
                // for that register.
                int ret = WriteReg(0x36, (Int16)(cmbTestMode.SelectedIndex + 1), true, this.MeasurementModelTips.ToString());
                cmbTestMode.Enabled = true;
                if (ret == 8)
                    return;
                else if (ret == 0)
                {
                    ChangeStatuWithTranslate(this.SetSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(this.SetFailedTips.ToString());
                }
            }
        }
        /// <summary>
        /// 工作模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbWorkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbWorkMode.Text.Trim() != string.Empty)
            {
                cmbWorkMode.Enabled = false;
                // Writes the index unchanged to register 0x38, matching UpdateReg, which assigns
                // the value directly.
                int ret = WriteReg(0x38, (Int16)(cmbWorkMode.SelectedIndex), true, this.WorkingModeTips.ToString());
                cmbWorkMode.Enabled = true;
                if (ret == 8)
                    return;
                else if (ret == 0)
                {
                    ChangeStatuWithTranslate(this.SetSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(this.SetFailedTips.ToString());
                }
            }
        }


        /// <summary>
        /// 设置报警阈值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarm_Click(object sender, EventArgs e)
        {

            if (txtAlarmValue.Text.Trim() != string.Empty)
            {
                // Text must be a decimal integer from -32768 to 32767, or nothing is written.
                Int16 alarmValue;
                if (!Int16.TryParse(txtAlarmValue.Text, out alarmValue))
                {
                    ChangeStatuWithTranslate(this.SetFailedTips.ToString());
                    return;
                }
                btnAlarm.Enabled = false;
                // Writes the parsed value to register 0x02, followed by a save frame.
                int ret = WriteReg(0x02, alarmValue, true, this.alarmThresholdTips.ToString());
                btnAlarm.Enabled = true;
                if (ret == 8)
                    return;
                else if (ret == 0)
                {
                    ChangeStatuWithTranslate(this.SetSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(this.SetFailedTips.ToString());
                }
            }
        }

        /// <summary>
        /// 刷新结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.toolStripMenuItem2.Enabled = false;
            // Runs the read pass on a worker thread, so replies reach the controls while writes are blocked.
            Task.Run(() => this.ReadParameterTh()).ContinueWith(t =>
            {
                // FromCurrentSynchronizationContext runs this on the UI thread, so the menu item
                // is re-enabled there whether the read pass finished or threw.
                this.toolStripMenuItem2.Enabled = true;
            }, TaskScheduler.FromCurrentSynchronizationContext());

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components only holds designer-created items that need disposal; the base class
            // disposes the rest of the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WT53R_485Configurator));
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.cmbWorkMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTestMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAcceleration = new System.Windows.Forms.Button();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.txtAlarmValue = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.btnDefault = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.gb2.SuspendLayout();
            this.gb1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCommunication_rate
            // 
            resources.ApplyResources(this.lblCommunication_rate, "lblCommunication_rate");
            this.lblCommunication_rate.Name = "lblCommunication_rate";
            // 
            // btnChange
            // 
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.Name = "btnChange";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // tbAddr
            // 
            resources.ApplyResources(this.tbAddr, "tbAddr");
            this.tbAddr.Name = "tbAddr";
            // 
            // lbldevice_address
            // 
            resources.ApplyResources(this.lbldevice_address, "lbldevice_address");
            this.lbldevice_address.Name = "lbldevice_address";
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
            resources.GetString("cmbBaud.Items6")});
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.SelectedIndexChanged += new System.EventHandler(this.cmbBaud_SelectedIndexChanged);
            // 
            // gb2
            // 
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Controls.Add(this.functionHintJumpLink3);
            this.gb2.Controls.Add(this.cmbWorkMode);
            this.gb2.Controls.Add(this.label3);
            this.gb2.Controls.Add(this.cmbTestMode);
            this.gb2.Controls.Add(this.label2);
            this.gb2.Controls.Add(this.btnAcceleration);
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // functionHintJumpLink3
            // 
            resources.ApplyResources(this.functionHintJumpLink3, "functionHintJumpLink3");
            this.functionHintJumpLink3.JumpHint = "校准模块说明";
            this.functionHintJumpLink3.JumpLinkChinese = "https://docs.example/wt53r/calibration";
            this.functionHintJumpLink3.JumpLinkEnglish = "";
            this.functionHintJumpLink3.Name = "functionHintJumpLink3";
            // 
            // cmbWorkMode
            // 
            resources.ApplyResources(this.cmbWorkMode, "cmbWorkMode");
            this.cmbWorkMode.FormattingEnabled = true;
            this.cmbWorkMode.Items.AddRange(new object[] {
            resources.GetString("cmbWorkMode.Items"),
            resources.GetString("cmbWorkMode.Items1"),
            resources.GetString("cmbWorkMode.Items2")});
            this.cmbWorkMode.Name = "cmbWorkMode";
            this.cmbWorkMode.SelectedIndexChanged += new System.EventHandler(this.cmbWorkMode_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbTestMode
            // 
            resources.ApplyResources(this.cmbTestMode, "cmbTestMode");
            this.cmbTestMode.FormattingEnabled = true;
            this.cmbTestMode.Items.AddRange(new object[] {
            resources.GetString("cmbTestMode.Items"),
            resources.GetString("cmbTestMode.Items1"),
            resources.GetString("cmbTestMode.Items2")});
            this.cmbTestMode.Name = "cmbTestMode";
            this.cmbTestMode.SelectedIndexChanged += new System.EventHandler(this.cmbTestMode_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnAcceleration
            // 
            resources.ApplyResources(this.btnAcceleration, "btnAcceleration");
            this.btnAcceleration.Name = "btnAcceleration";
            this.btnAcceleration.UseVisualStyleBackColor = true;
            this.btnAcceleration.Click += new System.EventHandler(this.btnAcceleration_Click);
            // 
            // btnAlarm
            // 
            resources.ApplyResources(this.btnAlarm, "btnAlarm");
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.UseVisualStyleBackColor = true;
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // txtAlarmValue
            // 
            resources.ApplyResources(this.txtAlarmValue, "txtAlarmValue");
            this.txtAlarmValue.Name = "txtAlarmValue";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gb1
            // 
            resources.ApplyResources(this.gb1, "gb1");
            this.gb1.Controls.Add(this.functionHintJumpLink1);
            this.gb1.Controls.Add(this.txtAlarmValue);
            this.gb1.Controls.Add(this.btnAlarm);
            this.gb1.Controls.Add(this.btnDefault);
            this.gb1.Controls.Add(this.label1);
            this.gb1.Name = "gb1";
            this.gb1.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
            this.functionHintJumpLink1.JumpHint = "系统模块说明";
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/wt53r/system";
            this.functionHintJumpLink1.JumpLinkEnglish = "";
            this.functionHintJumpLink1.Name = "functionHintJumpLink1";
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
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
            // lbConnectStatus
            // 
            resources.ApplyResources(this.lbConnectStatus, "lbConnectStatus");
            this.lbConnectStatus.Name = "lbConnectStatus";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Red;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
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
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.functionHintJumpLink2);
            this.groupBox1.Controls.Add(this.btnChange);
            this.groupBox1.Controls.Add(this.lblCommunication_rate);
            this.groupBox1.Controls.Add(this.tbAddr);
            this.groupBox1.Controls.Add(this.cmbBaud);
            this.groupBox1.Controls.Add(this.lbldevice_address);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "通讯模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/wt53r/communication";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            this.functionHintJumpLink2.Name = "functionHintJumpLink2";
            // 
            // WT53R_485Configurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Name = "WT53R_485Configurator";
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCommunication_rate;
        private System.Windows.Forms.Button btnChange;
        /// <summary>
        /// Holds the address as hex text, either typed by the user or filled by UpdateReg as "0x"
        /// plus two hex digits.
        /// </summary>
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Label lbldevice_address;
        /// <summary>
        /// An item's position plus one is the register value, and its text is the rate passed to
        /// SetSerialPortBaud.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Button btnAcceleration;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbConnectStatus;
        /// <summary>
        /// Connection indicator: red as set by the designer and by ReadParameterTh, lime once an
        /// RSW reply arrives.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label versionNumberLabel;
        private System.Windows.Forms.StatusStrip statusStrip;
        /// <summary>
        /// Written through ChangeStatuWithTranslate, which moves the change onto the control's
        /// thread.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ComboBox cmbWorkMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbTestMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAlarm;
        private System.Windows.Forms.TextBox txtAlarmValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        /// <summary>
        /// Starts a read pass on a worker thread and stays disabled until that pass ends.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink3;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;
    }
}
