/*
 * Configures a sensor over Modbus frames built by Modbus16Utils and sent through DeviceModel,
 * using a WinForms panel. Each write goes through WriteReg, which sends an unlock frame, the value
 * frame and, if asked, a save frame. The button and combo handlers then move the host's own
 * address or baud so that later frames still reach the device. Reading runs ReadParameterTh on a
 * worker thread, and DeviceModel_OnKeyUpdate passes each reply to UpdateReg on the UI thread. The
 * bStatu field gates both directions: writes return 8 while it is nonzero, and replies are applied
 * only while it is 1.
 */
using System;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using System.Windows.Forms;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using System.Globalization;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Control.Modular.FunctionHint.Controls;

namespace Melvolin.IxtaNex.Modular.VL_WT53.Controls
{
    /// <summary>
    /// The host calls Ready, OnCloseing and ReadParameterTh on this panel, and btnDefault_Click
    /// calls the inherited ReadParameter to reread the device.
    /// </summary>
    public class WT53DConfigurator : WinformConfigurator
    {
        /// <summary>
        /// Read state shared by the worker thread and the UI thread: 0 is idle, 1 means a
        /// configuration read is running, and 2 means register 56 arrived during that read.
        /// ReadParameterTh sets it to 1 and later back to 0.
        /// </summary>
        private byte bStatu = 0;
        /// <summary>
        /// Each Lang holds a Chinese and an English text, and the panel shows whatever its ToString
        /// returns in the status bar, labels or message boxes.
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

        /// <summary>
        /// Only the controls are built here. The subscription to DeviceModel waits for Ready,
        /// because that is where DeviceModel is first used.
        /// </summary>
        public WT53DConfigurator()
        {
            InitializeComponent();
        }

        #region - dataProcessing -
        /// <summary>
        /// 写保存寄存器
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        /// <param name="isSave"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        private int WriteReg(byte Addr, short sData, bool isSave, string strDescribe)
        {
            // A nonzero bStatu means a configuration read is in progress. The 8 returned here
            // tells callers "busy" so they restore their controls and skip both the success and
            // failure messages.
            if (bStatu != 0) return 8;
            int result = 0;
            // The initial 0 is only a placeholder, because id is used only after
            // GetDeviceDataToByte returns true and has filled it.
            byte id = 0;
            // The frames are addressed to the device's current Modbus id. If "ADDR" cannot be read
            // as a byte, nothing is sent and -1 is returned.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out  id))
            {
                // The frames are built first and then sent in a fixed order: unlock, the value for
                // Addr, then the optional save frame, which writes 0 to register 0. All three go
                // to the same id.
                List<byte[]> sendList = new List<byte[]>();
                // Background polling is paused so its frames cannot interleave with this write
                // sequence. It is resumed only on the success path below.
                DataProcessorContext.AutoReadPause = true;
                // 解锁
                sendList.Add(Modbus16Utils.GetWrite(id, 0x69, 0xB588));
                // 写入指定数据到指定的寄存器地址中
                sendList.Add(Modbus16Utils.GetWrite(id, Addr, sData));
                // 是否需要写保存
                if (isSave)
                {
                    //保存
                    sendList.Add(Modbus16Utils.GetWrite(id, 0x0000, 0000));
                }

                // The frames are handed over back to back, with no delay and no reply check
                // between them.
                for (int index = 0; index < sendList.Count; index++)//发送寄存器参数
                {
                    DeviceModel.SendProtocolData(sendList[index]);
                }

                // WriteReg is called from UI event handlers, so this Invoke runs on the calling
                // thread and sets the status text straight away.
                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                // The only failure code, -1, comes from an unreadable "ADDR". Callers treat any
                // result other than 0 or 8 as failure.
                return -1;
            }
            // The return value is 0 once all frames are handed to SendProtocolData. No reply from
            // the device is awaited or checked here.
            return result;
        }

        /// <summary>
        /// 读取寄存器
        /// </summary>
        /// <param name="RegAddr"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        private int ReadReg(byte RegAddr, string strDescribe)
        {
            byte id;
            // This uses the same "ADDR" lookup as WriteReg, so a read goes to whatever address the
            // host currently uses for the device.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out id))
            {
                // An exception from building or sending the frame becomes -1. ReadParameterTh
                // ignores the return value, so a failed request just leaves its controls
                // unchanged.
                try
                {
                    // This reads 4 consecutive registers from RegAddr. Reading 54 therefore also
                    // covers 56, which is how the work mode gets refreshed without its own entry
                    // in readRegList.
                    byte[] buf = Modbus16Utils.GetRead(id, RegAddr, 4);
                    DeviceModel.SendProtocolData(buf);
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
            // A return of 0 only means the request was sent. The register values arrive later
            // through OnKeyUpdate, not through this return value.
            return 0;
        }
        #endregion

        /// <summary>
        /// 改变状态显示 通过转换
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke runs the update on the UI thread, so this is callable from worker threads.
            // The int argument is unused.
            Invoke(new Action<int>((input) =>
            {
                // msg is shown unchanged. Localised text comes from callers passing
                // Lang.ToString(), while fixed English strings such as "Read configuration" appear
                // as they are.
                statusLabel.Text = msg;
            }), 1);
        }

        public override void Ready()
        {
            // Unsubscribing first keeps the handler registered once if Ready runs more than once.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            // The version is read once, at Ready. Later key updates do not refresh this label.
            versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        public override void OnCloseing()
        {
            // Without this, a closed panel would keep receiving updates and calling Invoke on its
            // disposed controls.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            // Clearing the pause here lets polling resume if the panel closes while a read or
            // write has it paused.
            DataProcessorContext.AutoReadPause = false;
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Key updates are applied only during a configuration read, so values from normal
            // polling do not overwrite the user's selections.
            if (bStatu != 1) return;
            short sData;
            byte reg;
            // Keys are register numbers in hex, matching the "X2" form used in ReadParameterTh.
            // For example, register 26 arrives as "1A".
            if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out sData) && byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out reg))
            {
                // Invoke moves the work to the UI thread because UpdateReg touches controls. For
                // example, key "38" with value "3" becomes UpdateReg(56, 3).
                Invoke(new Action<int>((input) =>
                {
                    UpdateReg(reg, sData);
                }), 1);
            }
        }

        public override void ReadParameterTh()
        {
            // bStatu = 1 both makes WriteReg refuse writes and lets DeviceModel_OnKeyUpdate apply
            // the incoming registers.
            bStatu = 1;
            // Polling stays paused for the whole read, including the final wait, so that only this
            // read's replies fill the removed keys.
            DataProcessorContext.AutoReadPause = true;

            //读取数据
            List<Byte> readRegList = new List<byte>() { 4, 26, 54 };
            // The list is already in ascending order, so the sort keeps 54 last. The replies for
            // 54 and 56 are the ones that can move bStatu to 2.
            readRegList.Sort();
            Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                // The panel shows offline until register 26 is answered. UpdateReg then switches
                // it to online.
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = System.Drawing.Color.Red;
                // Disabling the whole panel blocks edits while the requests go out. This Invoke
                // waits, so the panel is disabled before the first request is sent.
                Enabled = false;
            }), 1);

            for (int index = 0; index < readRegList.Count; index++)
            {
                // Cached values are removed first, so every update that follows comes from this
                // read rather than from an earlier one.
                DeviceModel.RemoveKey(readRegList[index].ToString("X2"));
                // The pad width is 18 + 6 % (index + 1). That is 18 for indexes 0, 1 and 2 alike,
                // the length of "Read configuration".
                ReadReg(readRegList[index], "Read configuration".PadRight(18 + 6 % (index + 1), '.'));
            }

            // The panel is enabled again before the 500 ms wait. Any change made in that window
            // still gets 8 from WriteReg, because bStatu is still 1.
            Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                Enabled = true;
            }), 1);
            // The wait keeps bStatu at 1 for a while, so replies that arrive after the last
            // request are still applied to the controls.
            Thread.Sleep(500);
            // Replies that arrive after this point are ignored by DeviceModel_OnKeyUpdate, so a
            // late device leaves its controls showing older values.
            bStatu = 0;
            DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// Returns the panel's current height in pixels.
        /// </summary>
        public int get_UserControlHeghit()
        {
            return this.Height;
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // This handler runs on the UI thread, so the Thread.Sleep calls below also freeze the
            // panel.
            Enabled = false;
            btnDefault.Enabled = false;
            ChangeStatuWithTranslate("...");
            // Writing 1 to register 0 with a save triggers the restore. A busy return (8) only
            // re-enables the controls.
            int iStatus = WriteReg(0x00, (short)1, true, RestoreSettingTips.ToString());
            if (iStatus == 8)
            {
                Enabled = true;
                btnDefault.Enabled = true;
                return;
            }

            if (iStatus == 0)
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                // This short pause comes between the restore frames and the host changing its
                // address and baud.
                Thread.Sleep(50);
                // After the restore, the host switches to address "80" at 115200. The save that
                // follows is then sent with those settings.
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(115200);
                // With isSave false, this sends the unlock frame and then 0 to register 0, which
                // is the same frame that WriteReg appends as a save. Its result is not checked.
                WriteReg(0x00, (short)0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // Rereading on a background thread refreshes the controls with the restored values.
                ReadParameter();
            }
            else
            {
                // Reaching this branch means WriteReg returned -1, which happens only when the
                // "ADDR" lookup fails.
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
            btnDefault.Enabled = true;
            Enabled = true;
        }

        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnFilterSet_Click(object sender, EventArgs e)
        {
        }

        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            btnAcceleration.Enabled = false;
            // Writing 4 to register 55 starts module calibration. The success text is shown
            // regardless of the value WriteReg returns.
            WriteReg(55, (short)4, false, calibrationModuleTips.ToString());
            ChangeStatuWithTranslate(calibrationModuleSuccessTips.ToString());
            // The button is re-enabled as soon as the frames have been handed over, because
            // WriteReg does not wait for the calibration to finish.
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

        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                // When UpdateReg sets SelectedIndex during a read, this handler runs too. WriteReg
                // then returns 8 and nothing is sent. For example, picking the third item writes 3
                // to register 4.
                cmbBaud.Enabled = false;
                // The baud register is 1-based: combo index 0 is written as 1, and UpdateReg
                // subtracts 1 when reading it back.
                int iStatus = WriteReg(4, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString());
                cmbBaud.Enabled = true;
                if (iStatus == 8)
                    return;

                if (iStatus == 0)
                {
                    // The host changes its own baud only after the device has taken the new rate.
                    // The save is then sent at the new rate.
                    Thread.Sleep(100);
                    // The combo items must be plain integers, because int.Parse reads the text as
                    // the baud rate.
                    DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    // With isSave true, this sends unlock, then 0 to register 0, then the save
                    // frame, all at the new baud rate.
                    WriteReg(0x00, (short)0, true, SaveTips.ToString());
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    // The broadcast is sent only on the success path, after the host has switched
                    // to the new settings.
                    SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            // The address is entered in hex and limited to 0x7F (127), matching ValueRangeTips.
            int addrValue;
            try
            {
                // Base 16 also accepts a "0x" prefix, so the "0x1A" that UpdateReg writes parses
                // back to 26.
                addrValue = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            // Base 16 parsing can return a negative value for 32-bit patterns such as "FFFFFFFF".
            // This check rejects those values along with anything above 0x7F.
            if (addrValue > 127 || addrValue < 0)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }

            byte newaddr = 0;
            btnChange.Enabled = false;
            {
                // This second parse cannot fail, because the range check above has already limited
                // the text to 0..127.
                newaddr = Convert.ToByte(tbAddr.Text, 16);
                // This write still goes to the old id, because the host address changes only after
                // it succeeds.
                int iStatus = WriteReg(26, newaddr, false, DeviceAddressTips.ToString());
                if (iStatus == 8)
                {
                    btnChange.Enabled = true;
                    return;
                }
                if (iStatus == 0)
                {
                    Thread.Sleep(100);
                    // The host follows the new address before saving, so the save frame reaches
                    // the device under its new id.
                    DeviceModel.SetAddr(newaddr.ToString());
                    WriteReg(0x00, (short)0, false, SaveTips.ToString());
                    ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                    SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
            // Re-enabling here covers both the success and the failure path. The busy path returns
            // early and has already re-enabled the button.
            btnChange.Enabled = true;
        }

        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                // The first switch handles the baud and address registers, and the second handles
                // the two mode registers. Each Addr matches at most one case across both.
                switch (Addr)
                {
                    // Register 2 is only logged to the console. The panel has no control for it.
                    case 2: Console.WriteLine("RSW"); break;
                    case 4:
                        // Only values 1..Items.Count are shown. Anything else leaves the baud
                        // selection unchanged.
                        if (sData - 1 <= cmbBaud.Items.Count - 1 && sData - 1 >= 0)
                        {
                            cmbBaud.SelectedIndex = sData - 1;
                        }
                        break;
                    case 26:
                        // The address is shown in the same "0x" hex form that btnChange_Click
                        // parses. A reply to this register also marks the device online.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = System.Drawing.Color.Lime;
                        break;
                    default:
                        break;
                }


                switch (Addr)
                {
                    // Measurement mode is 1-based (index + 1 on write). Work mode at 56 is 0-based
                    // (the raw index on write).
                    case 54: cmbTestMode.SelectedIndex = sData - 1; break;
                    case 56:
                        // A value with no matching item throws ArgumentOutOfRangeException, which
                        // the catch below logs. Register 54 with value 0 sets the index to -1,
                        // which clears the selection.
                        cmbWorkMode.SelectedIndex = sData;
                        // bStatu = 2 marks that the last register of the read arrived. WriteReg
                        // stays blocked until ReadParameterTh resets bStatu to 0.
                        if (bStatu == 1)
                            bStatu = 2;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                // Exceptions are only logged. If case 56 throws before its bStatu check, bStatu
                // stays 1 until ReadParameterTh resets it.
                Console.WriteLine("err:" + exception.Message);
            }
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnCheckTime_Click(object sender, EventArgs e)
        {
        }

        private void cmbTestMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty text skips the write entirely, so a cleared selection never sends a frame.
            if (cmbTestMode.Text.Trim() != string.Empty)
            {
                cmbTestMode.Enabled = false;
                // Setting SelectedIndex from UpdateReg also raises this handler. Writes triggered
                // that way return 8 while bStatu is nonzero.
                int iStatus = WriteReg(54, (short)(cmbTestMode.SelectedIndex + 1), true, MeasurementModelTips.ToString());
                cmbTestMode.Enabled = true;
                if (iStatus == 8)
                    return;

                if (iStatus == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        private void cmbWorkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbWorkMode.Text.Trim() != string.Empty)
            {
                cmbWorkMode.Enabled = false;
                // The work mode is written as the raw index, so item 1 writes 1 to register 56.
                // UpdateReg reads it back without any offset.
                int iStatus = WriteReg(56, (short)(cmbWorkMode.SelectedIndex), true, WorkingModeTips.ToString());
                cmbWorkMode.Enabled = true;
                if (iStatus == 8)
                    return;


                if (iStatus == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            toolStripMenuItem2.Enabled = false;
            // ReadParameterTh runs on a background thread, so the menu item stays disabled for the
            // whole read, including the 500 ms wait.
            new Thread(() =>
            {
                ReadParameterTh();
                // Invoke returns to the UI thread to re-enable the item. IsBackground lets the
                // process exit even while a read is still waiting.
                Invoke(new Action(() => { toolStripMenuItem2.Enabled = true; }));
            }) { IsBackground = true }.Start();
        }

        #region - designer -
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose only
        /// calls the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCommunication_rate;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Label lbldevice_address;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Button btnAcceleration;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label versionNumberLabel;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ComboBox cmbWorkMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbTestMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Each of these three hint links sits in a different group box: one in gb2, one in gb1 and
        /// one in groupBox1.
        /// </summary>
        private FunctionHintJumpLink functionHintJumpLink3;
        private FunctionHintJumpLink functionHintJumpLink1;
        private FunctionHintJumpLink functionHintJumpLink2;

        /// <summary>
        /// The child controls are disposed by the base class through the Controls collection,
        /// because components holds nothing here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies text and layout from resources keyed by control name, and
        /// wires the click and SelectedIndexChanged handlers. cmbBaud gets seven items, cmbTestMode
        /// three and cmbWorkMode two, so UpdateReg accepts baud values 1 to 7 and work mode values
        /// 0 to 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WT53DConfigurator));
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new FunctionHintJumpLink();
            this.cmbWorkMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTestMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAcceleration = new System.Windows.Forms.Button();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new FunctionHintJumpLink();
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
            this.functionHintJumpLink2 = new FunctionHintJumpLink();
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
            this.functionHintJumpLink3.JumpLinkChinese = "https://docs.example/manual#vmDP0";
            this.functionHintJumpLink3.JumpLinkEnglish = "";
            ((System.Windows.Forms.Control)this.functionHintJumpLink3).Name = "functionHintJumpLink3";
            // 
            // cmbWorkMode
            // 
            resources.ApplyResources(this.cmbWorkMode, "cmbWorkMode");
            this.cmbWorkMode.FormattingEnabled = true;
            this.cmbWorkMode.Items.AddRange(new object[] {
            resources.GetString("cmbWorkMode.Items"),
            resources.GetString("cmbWorkMode.Items1")});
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
            // gb1
            // 
            resources.ApplyResources(this.gb1, "gb1");
            this.gb1.Controls.Add(this.functionHintJumpLink1);
            this.gb1.Controls.Add(this.btnDefault);
            this.gb1.Name = "gb1";
            this.gb1.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
            this.functionHintJumpLink1.JumpHint = "系统模块说明";
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/manual#vBvhO";
            this.functionHintJumpLink1.JumpLinkEnglish = "";
            ((System.Windows.Forms.Control)this.functionHintJumpLink1).Name = "functionHintJumpLink1";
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
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/manual#GKWC7";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            ((System.Windows.Forms.Control)this.functionHintJumpLink2).Name = "functionHintJumpLink2";
            // 
            // WT53DConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Name = "WT53DConfigurator";
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb1.ResumeLayout(false);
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
    }
}
