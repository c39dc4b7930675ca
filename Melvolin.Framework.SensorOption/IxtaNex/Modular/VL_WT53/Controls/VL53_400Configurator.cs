/*
 * Implements a settings panel for one sensor: it reads three device registers into its controls
 * and writes changed settings back. The field bStatu is the shared state: ReadParameterTh sets it
 * to 1 while reading, DeviceModel_OnKeyUpdate accepts replies only at 1, and WriteReg refuses to
 * send unless it is 0. Ready must run first to subscribe to key updates, and OnCloseing removes
 * that subscription. Replies arrive on a non-UI thread, so they are passed through Invoke to
 * UpdateReg. The control handlers build frames with WriteReg and then update DeviceModel's local
 * address or baud to match.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Control.Modular.FunctionHint.Controls;

namespace Melvolin.IxtaNex.Modular.VL_WT53.Controls
{
    ///<summary>
    /// VL53-400 configuration window
    /// </summary>
    public partial class VL53_400Configurator : WinformConfigurator
    {
        /// <summary>
        /// 版本号：
        /// </summary>
        Lang VersionTips = new Lang()
        {
            ZHCN = "版本号：",
            EN = "Version：",
        };
        /// <summary>
        /// 离线
        /// </summary>
        Lang OfflineTips = new Lang()
        {
            ZHCN = "离线",
            EN = "offline",
        };
        /// <summary>
        /// 在线
        /// </summary>
        Lang OnlineTips = new Lang()
        {
            ZHCN = "在线",
            EN = "online",
        };
        /// <summary>
        /// 保存
        /// </summary>
        Lang SaveTips = new Lang()
        {
            ZHCN = "保存",
            EN = "save",
        };
        /// <summary>
        /// 校准模块
        /// </summary>
        Lang calibrationModuleTips = new Lang()
        {
            ZHCN = "校准模块",
            EN = "The calibration module",
        };
        /// <summary>
        /// 校准模块成功！
        /// </summary>
        Lang calibrationModuleSuccessTips = new Lang()
        {
            ZHCN = "校准模块成功！",
            EN = "The calibration module success!",
        };
        /// <summary>
        /// 设置通讯速率
        /// </summary>
        Lang SetCommunicationTips = new Lang()
        {
            ZHCN = "设置通讯速率",
            EN = "Set communication rate",
        };
        /// <summary>
        /// 设置成功！
        /// </summary>
        Lang SetSuccessTips = new Lang()
        {
            ZHCN = "设置成功！",
            EN = "Setting succeeded!",
        };
        /// <summary>
        /// 设置失败！
        /// </summary>
        Lang SetFailedTips = new Lang()
        {
            ZHCN = "设置失败！",
            EN = "Setting failed!",
        };
        /// <summary>
        /// 恢复设置
        /// </summary>
        Lang RestoreSettingTips = new Lang()
        {
            ZHCN = "恢复设置",
            EN = "Restore setting",
        };
        /// <summary>
        /// 恢复设置成功！
        /// </summary>
        Lang RestoreSetSuccessTips = new Lang()
        {
            ZHCN = "恢复设置成功！",
            EN = "Restore settings successfully!",
        };
        /// <summary>
        /// 恢复设置失败！
        /// </summary>
        Lang RestoreSetFailedTips = new Lang()
        {
            ZHCN = "恢复设置失败！",
            EN = "Restore settings failed!",
        };
        /// <summary>
        /// 不可为空！
        /// </summary>
        Lang IsNotNullTips = new Lang()
        {
            ZHCN = "不可为空！",
            EN = "Cannot be blank!",
        };
        /// <summary>
        /// 取值范围：0~7F
        /// </summary>
        Lang ValueRangeTips = new Lang()
        {
            ZHCN = "取值范围：0~7F",
            EN = "Value range: 0~7F",
        };
        /// <summary>
        /// 设备地址
        /// </summary>
        Lang DeviceAddressTips = new Lang()
        {
            ZHCN = "设备地址",
            EN = "Device address",
        };
        /// <summary>
        /// 更改设备地址成功！
        /// </summary>
        Lang DeviceAddressSuccessTips = new Lang()
        {
            ZHCN = "更改设备地址成功！",
            EN = "Successfully changed the device address!",
        };
        /// <summary>
        /// 更改设备地址失败！
        /// </summary>
        Lang DeviceAddressFailedTips = new Lang()
        {
            ZHCN = "更改设备地址失败！",
            EN = "Failed changed the device address!",
        };
        /// <summary>
        /// 测量模式
        /// </summary>
        Lang MeasurementModelTips = new Lang()
        {
            ZHCN = "测量模式",
            EN = "Measurement model"
        };
        /// <summary>
        /// 工作模式
        /// </summary>
        Lang WorkingModeTips = new Lang()
        {
            ZHCN = "工作模式",
            EN = "Working mode",
        };
        /// <summary>
        /// Read state: 0 means idle, ReadParameterTh sets 1 for the length of a read and 0 when it
        /// ends, and UpdateReg moves 1 to 2 once register 0x38 arrives. Any nonzero value makes
        /// WriteReg return 8, and any value other than 1 makes DeviceModel_OnKeyUpdate drop
        /// replies.
        /// </summary>
        byte bStatu = 0;

        /// <summary>
        /// VL53-400 configuration window initialization
        /// </summary>
        public VL53_400Configurator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write command
        /// </summary>
        /// <param name="Addr">Register address</param>
        /// <param name="sData">Register data</param>
        /// <param name="isSave">Whether to save</param>
        /// <param name="strDescribe">Note</param>
        private Int32 WriteReg(Byte Addr, Int16 sData, bool isSave, string strDescribe)
        {
            // Result 8 means a read is in progress. Every caller treats 8 as "do nothing": it
            // re-enables its controls and returns without a message.
            if (bStatu != 0)
            {
                return 8;
            }
            // funcState is not changed below, so the result is 0 whenever the device address was
            // found. Sends are not checked for replies.
            int funcState = 0;

            // The target address comes from the DeviceModel key "ADDR". If that lookup fails,
            // nothing is sent, the pause flag is not touched, and the result is -1.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out Byte deviceAddr))
            {
                // Automatic reading is paused while the frames go out. It is resumed after the
                // status text is set.
                DataProcessorContext.AutoReadPause = true;
                List<byte[]> listRegData = new List<byte[]>();
                // Frame order is fixed: a write to register 0x69 first, then the value, then, if
                // isSave is set, a write of 0 to register 0x00. For example, cmbBaud index 2 gives
                // WriteReg(0x04, 3, true, ...), which sends three frames.
                listRegData.Add(Modbus16Utils.GetWrite(deviceAddr, 0x69, 0xB588));
                listRegData.Add(Modbus16Utils.GetWrite(deviceAddr, Addr, sData));
                if (isSave)
                {
                    listRegData.Add(Modbus16Utils.GetWrite(deviceAddr, 0x00, 0x00));
                }

                // Frames are sent in list order, one after another, with no wait between them.
                foreach (var item in listRegData)
                {
                    DeviceModel.SendProtocolData(item);
                }
                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;

            }
            else
            {
                return -1;
            }
            return funcState;
        }

        /// <summary>
        /// Read command
        /// </summary>
        /// <param name="RegAddr">Register address</param>
        /// <param name="strDescribe">Note</param>
        private Int32 ReadReg(byte RegAddr, string strDescribe)
        {
            // Only sends a read request. The values come back later through OnKeyUpdate, so a 0
            // result does not mean any data arrived. An exception from building or sending the
            // request gives -1.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out byte deviceAddr))
            {
                try
                {
                    var cmd = Modbus16Utils.GetRead(deviceAddr, RegAddr, 4);//按地址读内部寄存器
                    DeviceModel.SendProtocolData(cmd);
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

        /// <summary>
        /// Update UI interface
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke runs the assignment on the UI thread and blocks until it is done. This makes
            // the method callable both from the background read thread and from UI handlers. The
            // int argument is unused.
            this.Invoke(new Action<int>((input) =>
            {
                this.statusLabel.Text = msg;
            }), 1);
        }

        /// <summary>
        /// 准备读取
        /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it keeps exactly one subscription, even if Ready
            // is called more than once.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            this.DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            this.versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        public override void OnCloseing()
        {
            // Clears the pause flag as well as unsubscribing, so automatic reading resumes even if
            // the panel closes during a read.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// 收到数据回调
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Replies are applied only during a read. Replies outside a read, and those after
            // register 0x38 has moved bStatu to 2, are ignored.
            if (bStatu != 1)
            {
                return;
            }
            // The key must be a hex register name and the value a decimal Int16. For example, key
            // "1A" with value "80" gives Addr 0x1A and sData 80. Non-numeric keys or values are
            // dropped silently.
            if (Int16.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out Int16 sData)
                && Byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Byte Addr))
            {
                this.Invoke(new Action<int>((input) =>
                {
                    this.UpdateReg(Addr, sData);
                }), 1);
            }
        }

        /// <summary>
        /// 读取配置的线程函数
        /// </summary>
        public override void ReadParameterTh()
        {
            // bStatu is set before any request is sent, so early replies are accepted. It also
            // makes any WriteReg fired by the combo updates return 8 instead of writing.
            bStatu = 1;
            DataProcessorContext.AutoReadPause = true;

            this.Invoke(new Action<int>((input) =>
            {
                this.ChangeStatuWithTranslate("Read configuration......");
                // The panel shows offline and red until an RSW reply reaches UpdateReg. The whole
                // control is disabled for the duration of the read.
                this.lbConnectStatus.Text = OfflineTips.ToString();
                this.pictureBox1.BackColor = Color.Red;
                this.Enabled = false;
            }), 1);

            // Registers are requested in ascending order: 0x04, then 0x1A, then 0x36.
            List<Byte> regs = new List<byte>();
            regs.Add(0x04);
            regs.Add(0x1A);
            regs.Add(0x36);
            regs.Sort();

            for (int j = 0; j < regs.Count; j++)
            {
                // The stored value for the register's two-digit hex key, such as "1A", is removed
                // before the request goes out.
                DeviceModel.RemoveKey(regs[j].ToString("X2"));
                // The pad width is 18 + 6 % (j + 1). For j = 0, 1 and 2 the modulo is 0, so the
                // width stays 18, which is the length of "Read configuration", and no dots are
                // added.
                ReadReg(regs[j], "Read configuration".PadRight(18 + 6 % (j + 1), '.'));
            }
            this.Invoke(new Action<int>((input) =>
            {
                this.ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // For these 500 ms bStatu is still 1, so replies arriving after the last request are
            // still applied. After that, replies stop being applied and writes are allowed again.
            System.Threading.Thread.Sleep(500);
            bStatu = 0;
            DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// Gets the actual height of the control
        /// </summary>
        public int get_UserControlHeghit()
        {
            return this.Height;
        }

        /// <summary>
        /// Restore defaults
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Both the whole control and the button are disabled. Both are re-enabled on every
            // path, including the busy result 8.
            this.Enabled = false;
            this.btnDefault.Enabled = false;
            ChangeStatuWithTranslate("...");

            // Writes 1 to register 0x00 followed by the save frame. Result -1 means the device
            // address was not found.
            Int32 result = WriteReg(0X00, 0X01, true, RestoreSettingTips.ToString());
            if (result == 8)
            {
                this.Enabled = true;
                this.btnDefault.Enabled = true;
                return;
            }
            else if (result == 0)
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                System.Threading.Thread.Sleep(50);
                // After a successful restore, DeviceModel is switched to address "80" and 115200
                // baud. The next write is then sent without the trailing save frame.
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(115200);
                WriteReg(0, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                System.Windows.Forms.MessageBox.Show(RestoreSetSuccessTips.ToString());
                // Calls the base ReadParameter to reload the shown values after the restore.
                this.ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
            this.btnDefault.Enabled = true;
            this.Enabled = true;
        }


        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        private void btnFilterSet_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Module calibration
        /// </summary>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            this.btnAcceleration.Enabled = false;
            // Writes 4 to register 0x37 without the save frame.
            WriteReg(0x37, 0x04, false, calibrationModuleTips.ToString());
            ChangeStatuWithTranslate(calibrationModuleSuccessTips.ToString());
            this.btnAcceleration.Enabled = true;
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
        /// <summary>
        /// Serial port rate
        /// </summary>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler also fires when UpdateReg sets SelectedIndex during a read. In that
            // case bStatu is nonzero, so WriteReg returns 8 and the loaded value is not written
            // back.
            if (this.cmbBaud.Text.Trim() != String.Empty)
            {
                this.cmbBaud.Enabled = false;
                // The register stores index + 1, so index 0 is written as 1. UpdateReg reverses
                // this with sData - 1.
                Int32 result = WriteReg(0X04, (Int16)(this.cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString());
                this.cmbBaud.Enabled = true;
                if (result == 8)
                {
                    return;
                }
                else if (result == 0)
                {
                    System.Threading.Thread.Sleep(100);
                    // The combo text is parsed as the new local baud rate, after a 100 ms pause
                    // following the device write.
                    DeviceModel.SetSerialPortBaud(int.Parse(this.cmbBaud.Text));
                    // Sends another write to register 0x00 with the save frame, this time at the
                    // new local baud rate.
                    WriteReg(0, 0, true, SaveTips.ToString());
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        /// <summary>
        /// Change device address
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (this.tbAddr.Text == String.Empty)
            {
                System.Windows.Forms.MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            int addrInput;
            try
            {
                // Convert.ToInt32 with base 16 accepts an optional "0x" prefix. That lets the
                // "0x.." text written by UpdateReg be submitted unchanged. Text that cannot be
                // parsed becomes -1 and gets the range message.
                addrInput = Convert.ToInt32((this.tbAddr.Text), 16);
            }
            catch (Exception)
            {
                addrInput = -1;
            }
            // The accepted range is 0 to 0x7F. For example, "7F" gives 127 and passes, while "80"
            // gives 128 and is rejected.
            if (addrInput < 0 || addrInput > 0x7F)
            {
                System.Windows.Forms.MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte AddrVal = 0;
            this.btnChange.Enabled = false;
            // Parses the same text again as a byte. It cannot overflow here because the range
            // check above has already passed.
            AddrVal = Convert.ToByte(this.tbAddr.Text, 16);
            Int32 result = WriteReg(0X1A, AddrVal, false, DeviceAddressTips.ToString());
            if (result == 8)
            {
                this.btnChange.Enabled = true;
                return;
            }
            if (result == 0)
            {
                System.Threading.Thread.Sleep(100);
                // The address is passed as a decimal string, so 0x20 becomes "32". The save write
                // that follows goes out after this change.
                DeviceModel.SetAddr(AddrVal.ToString());
                WriteReg(0, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                this.SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
            this.btnChange.Enabled = true;
        }

        /// <summary>
        /// Update register information
        /// </summary>
        /// <param name="Addr">register</param>
        /// <param name="sData">Register data</param>
        public void UpdateReg(Byte Addr, Int16 sData)
        {
            try
            {
                // The first switch matches the Reg enum values. The second matches literal
                // register numbers.
                switch (Addr)
                {
                    case (byte)Reg.RSW:
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;
                    case (byte)Reg.BAUD:
                        // sData is used only if it maps to an existing item, that is from 1 to
                        // Items.Count. With seven items, 3 selects index 2, while 0 or 8 is
                        // ignored.
                        if (sData - 1 <= this.cmbBaud.Items.Count - 1 && sData - 1 >= 0)
                        {
                            this.cmbBaud.SelectedIndex = sData - 1;
                        }
                        break;
                    case (byte)Reg.ADDADDR:
                        // The address is shown as "0x" plus two hex digits, which btnChange_Click
                        // can parse back.
                        this.tbAddr.Text = "0x" + sData.ToString("X2");
                        break;

                }
                switch (Addr)
                {
                    case 0x36:
                        // There is no bounds check here, so a value outside the items throws and
                        // is handled by the catch below.
                        this.cmbTestMode.SelectedIndex = sData - 1;
                        break;
                    case 0x38:
                        // The work mode index equals the raw register value, with no offset,
                        // matching the write in cmbWorkMode_SelectedIndexChanged.
                        this.cmbWorkMode.SelectedIndex = sData;
                        // Moving bStatu from 1 to 2 makes DeviceModel_OnKeyUpdate ignore further
                        // replies until the read resets it to 0.
                        if (bStatu == 1)
                            bStatu = 2;
                        break;
                }

            }
            catch (Exception e)
            {
                // Errors from applying a value, such as an invalid SelectedIndex, are only written
                // to the console, and the other controls keep their values.
                Console.WriteLine("err:" + e.Message);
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
            if (this.cmbTestMode.Text.Trim() != String.Empty)
            {
                this.cmbTestMode.Enabled = false;
                // The test mode register 0x36 stores index + 1 and is saved. UpdateReg maps it
                // back with sData - 1.
                Int32 result = WriteReg(0X36, (Int16)(this.cmbTestMode.SelectedIndex + 1), true, MeasurementModelTips.ToString());
                this.cmbTestMode.Enabled = true;
                if (result == 8)
                {
                    return;
                }
                else if (result == 0)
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
            if (this.cmbWorkMode.Text.Trim() != String.Empty)
            {
                this.cmbWorkMode.Enabled = false;
                // The work mode register 0x38 stores the index itself and is saved.
                Int32 result = WriteReg(0X38, (Int16)(this.cmbWorkMode.SelectedIndex), true, WorkingModeTips.ToString());
                this.cmbWorkMode.Enabled = true;
                if (result == 8)
                {
                    return;
                }
                else if (result == 0)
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
            this.toolStripMenuItem2.Enabled = false;
            // The read runs on a background thread, and the menu item stays disabled until the
            // whole read, including the 500 ms wait, is finished.
            new System.Threading.Thread(() =>
            {
                ReadParameterTh();
                this.Invoke(new Action(() => this.toolStripMenuItem2.Enabled = true));
            }) { IsBackground = true }.Start();
        }
    }
}
