/*
 * Configures a distance sensor module from a WinForms panel through Modbus register reads and
 * writes. Control changes and buttons call WriteReg, which sends a fixed write to register 0x69,
 * then the target write and an optional extra write, while DataProcessorContext.AutoReadPause
 * holds back automatic reading. Read-back runs in ReadParameterTh on a worker thread: it sends
 * ReadReg requests, and the answers come in through OnKeyUpdate, which moves them to the UI thread
 * and hands them to UpdateReg to fill the controls. The bStatu field links these steps: while it
 * is nonzero WriteReg refuses with 8, and key updates are applied only while it is 1, so controls
 * filled by read-back do not write back to the device. Ready attaches the key-update handler and
 * OnCloseing removes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.IxtaNex.Modular.VL_WT53.Controls
{
    public partial class VL53_200Configurator : Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls.WinformConfigurator
    {
        /// <summary>
        /// Each Lang pair holds the Chinese and English text for one prompt; the code passes
        /// ToString() of the pair to the status label or a message box.
        /// </summary>
        private Lang VersionTips = new Lang() { ZHCN = "版本号：", EN = "Version：" };
        private Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        private Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        private Lang SaveTips = new Lang() { ZHCN = "保存", EN = "save" };
        private Lang calibrationModuleTips = new Lang() { ZHCN = "校准模块", EN = "The calibration module" };
        private Lang calibrationModuleSuccessTips = new Lang() { ZHCN = "校准模块成功！", EN = "The calibration module success!" };
        private Lang SetCommunicationTips = new Lang() { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        private Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        private Lang SetFailedTips = new Lang() { ZHCN = "设置失败！", EN = "Setting failed!" };
        private Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        private Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        private Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        private Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        private Lang ValueRangeTips = new Lang() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        private Lang DeviceAddressTips = new Lang() { ZHCN = "设备地址", EN = "Device address" };
        private Lang DeviceAddressSuccessTips = new Lang() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        private Lang DeviceAddressFailedTips = new Lang() { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };
        private Lang MeasurementModelTips = new Lang() { ZHCN = "测量模式", EN = "Measurement model" };
        private Lang WorkingModeTips = new Lang() { ZHCN = "工作模式", EN = "Working mode" };
        private Lang ReturnRateTips = new Lang() { ZHCN = "回传速率", EN = "Return rate" };

        public VL53_200Configurator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read-back state: 0 is idle, 1 is reading, and 2 is set by UpdateReg once register 0x38
        /// has arrived during a read. Any nonzero value makes WriteReg return 8, and only 1 lets
        /// OnKeyUpdate apply values.
        /// </summary>
        private byte bStatu = 0;

        private int WriteReg(byte Addr, short sData, bool isSave, string strDescribe)
        {
            // A result of 8 means a read-back is running. Every caller tests for 8 first and
            // returns quietly, which stops selection changes made by UpdateReg from sending
            // writes.
            if (bStatu != 0) return 8;

            int iStatus = 0;
            byte DeviceAddr;
            // The frames are addressed to the device address stored under the "ADDR" key. If that
            // key cannot be read as a byte, nothing is sent and auto-read is not paused.
            if (this.DeviceModel.GetDeviceDataToByte("ADDR", out DeviceAddr))
            {
                DataProcessorContext.AutoReadPause = true;

                List<byte[]> listRegData = new List<byte[]>();

                // This fixed write to register 0x69 always goes before the target write in the
                // same batch.
                listRegData.Add(Modbus16Utils.GetWrite(DeviceAddr, 0x69, 0xB588));

                listRegData.Add(Modbus16Utils.GetWrite(DeviceAddr, Addr, sData));

                if (isSave)
                {
                    // When isSave is set, a third frame writes 0 to register 0 after the target
                    // write.
                    listRegData.Add(Modbus16Utils.GetWrite(DeviceAddr, 0, 0));

                }

                // The frames are sent in list order, and no reply is awaited between them.
                for (int i = 0; i < listRegData.Count; i++)
                {
                    this.DeviceModel.SendProtocolData(listRegData[i], -1);
                }
                ChangeStatuWithTranslate(strDescribe);
                // Auto-read resumes only after every frame has been sent and the status text has
                // been set.
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return -1;
            }

            // iStatus is never changed, so this returns 0 whenever the ADDR key is available.
            // The only other result is -1, when the device address cannot be read.
            return iStatus;
        }

        private int ReadReg(byte RegAddr, string strDescribe)
        {
            byte DeviceAddr;
            if (this.DeviceModel.GetDeviceDataToByte("ADDR", out DeviceAddr))
            {
                try
                {
                    // Requests 4 registers starting at RegAddr. The call returns as soon as the
                    // request is sent; the values arrive later through OnKeyUpdate.
                    byte[] cmd = Modbus16Utils.GetRead(DeviceAddr, RegAddr, 4);
                    this.DeviceModel.SendProtocolData(cmd, -1);
                    ChangeStatuWithTranslate(strDescribe);
                }
                catch (Exception ex)
                {
                    // A failure while building or sending the request gives -1, the same result as
                    // a missing device address.
                    return -1;
                }
            }
            else
            {
                return -1;
            }

            return 0;
        }

        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke runs the update on the UI thread, so worker threads can call this. On the UI
            // thread it runs at once. The int argument 1 is not used. msg is shown exactly as
            // given.
            this.Invoke(
                new Action<int>(
                    (input) =>
                    {
                        this.statusLabel.Text = msg;
                    }
                    ),
                1);
        }

        public override void Ready()
        {
            // Removing the handler before adding it keeps a second Ready call from attaching it
            // twice.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            this.DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            versionNumberLabel.Text = VersionTips.ToString() + this.DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        public override void OnCloseing()
        {
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            // Clearing the pause here keeps auto-read from staying paused if the panel closes
            // during a write or a read-back.
            DataProcessorContext.AutoReadPause = false;
        }
        /// <summary>
        /// 事件：当协议键有数据更新
        /// </summary>
        /// <param name="key">协议键</param>
        /// <param name="value">值</param>
        private void DeviceModel_OnKeyUpdate(Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel, string key, string value)
        {
            byte Addr;
            short sData;
            // Updates are ignored unless a read-back is running in state 1. Once register 0x38
            // moves the state to 2, later keys are not applied.
            if (bStatu != 1) return;
            // The key is the register number as hex and the value is decimal. For example, key
            // "36" with value "2" gives Addr 0x36 and sData 2, so cmbTestMode gets index 2.
            if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out sData) && byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Addr))
            {
                this.Invoke(
                    new Action<int>(
                        (input) =>
                        {
                            UpdateReg(Addr, sData);
                        }
                        ),
                    1);
            }
        }

        public override void ReadParameterTh()
        {
            // Setting the state before the first request lets replies through OnKeyUpdate and
            // makes WriteReg refuse writes for the whole read.
            bStatu = 1;
            DataProcessorContext.AutoReadPause = true;
            this.Invoke(
                new Action<int>(
                    (input) =>
                    {
                        this.ChangeStatuWithTranslate("Read configuration......");
                        // The panel shows offline until an RRATE reply in UpdateReg turns it
                        // online and green.
                        lbConnectStatus.Text = OfflineTips.ToString();
                        pictureBox1.BackColor = Color.Red;
                        this.Enabled = false;

                    }
                    ),
                1);

            List<byte> regs = new List<byte> { (byte)Reg.RRATE, (byte)Reg.ADDR, (byte)Reg.Mode };
            // Sorting makes the requests go out in ascending register order, whatever order the
            // enum values have.
            regs.Sort();

            for (int i = 0; i < regs.Count; i++)
            {
                string key = regs[i].ToString("X2");
                // Removing the key first clears any earlier value, so an update for that key comes
                // only from this read.
                this.DeviceModel.RemoveKey(key);
                // For i = 0, 1 and 2, 6 % (i + 1) is 0, so the text is padded to width 18, which
                // is its own length.
                ReadReg(regs[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }

            this.Invoke(
                new Action<int>(
                    (input) =>
                    {
                        this.ChangeStatuWithTranslate("Read Configuration Completed");
                        this.Enabled = true;
                    }
                    ),
                1);

            // Replies that arrive during this wait are still applied while the state is 1. Writes
            // stay refused until the state goes back to 0.
            Thread.Sleep(500);
            bStatu = 0;
            DataProcessorContext.AutoReadPause = false;
        }

        public int get_UserControlHeghit()
        {
            return this.Height;
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            this.btnDefault.Enabled = false;
            ChangeStatuWithTranslate("...");

            // Writes 1 to the SAVE register with the extra write included. The restore flow
            // continues only if this returns 0.
            int Status = WriteReg((byte)Reg.SAVE, (short)1, true, RestoreSettingTips.ToString());
            if (Status == 8)
            {
                this.Enabled = true;
                this.btnDefault.Enabled = true;
                return;
            }
            else if (Status == 0)
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                Thread.Sleep(50);
                // The host-side address is set to "80" and the port to 115200 baud before the next
                // write, so the following SAVE write and the read-back use these settings.
                this.DeviceModel.SetAddr("80");
                this.DeviceModel.SetSerialPortBaud(115200);
                WriteReg((byte)Reg.SAVE, (short)0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                // The message box blocks until it is dismissed, and only then does the read-back
                // start.
                this.SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // The panel is re-read on a background thread so it shows the restored values.
                this.ReadParameter();//回读
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }

            // Both paths other than 8 re-enable the controls here, including a failure caused by a
            // missing device address.
            this.btnDefault.Enabled = true;
            this.Enabled = true;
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
            // Writes 4 to Tempcal without the extra write. The return value is not checked, and
            // the success text follows in every case.
            WriteReg((byte)Reg.Tempcal, (short)(4), false, calibrationModuleTips.ToString());
            ChangeStatuWithTranslate(this.calibrationModuleSuccessTips.ToString());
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
            if (cmbBaud.Text.Trim() != "")
            {
                cmbBaud.Enabled = false;
                // The value written is one more than the list index, so the third item (index 2)
                // writes 3. UpdateReg subtracts 1 to map a reply back to an index.
                int Status = WriteReg((byte)Reg.BAUD, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString());
                cmbBaud.Enabled = true;
                if (Status == 8) return;

                if (Status == 0)
                {
                    Thread.Sleep(100);
                    // The host port switches to the baud rate parsed from the item text. The SAVE
                    // write after it goes out at the new rate.
                    this.DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    WriteReg((byte)Reg.SAVE, (short)0, true, SaveTips.ToString());
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    this.SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        private static bool TryParseHexAddr(string text, out int value)
        {
            try
            {
                // Base-16 conversion accepts an optional "0x" prefix, so the "0x50" text that
                // UpdateReg writes into tbAddr parses again. "7F" gives 127, which passes; "80"
                // gives 128, which the caller rejects.
                value = Convert.ToInt32(text, 16);
                return true;
            }
            catch (FormatException)
            {
                value = 0;
                return false;
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            int parsedAddr;
            if (tbAddr.Text == "")
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            else if (!TryParseHexAddr(tbAddr.Text, out parsedAddr) || parsedAddr > 127)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }

            byte DeviceAddr = 0x50;
            btnChange.Enabled = false;
            // The text was already checked against the 0..0x7F range, so it is converted once more
            // here, this time to a byte.
            DeviceAddr = Convert.ToByte(tbAddr.Text, 16);


            int Status = WriteReg((byte)Reg.ADDR, (short)(DeviceAddr), false, DeviceAddressTips.ToString());
            if (Status == 8)
            {
                btnChange.Enabled = true;
                return;
            }
            else if (Status == 0)
            {
                Thread.Sleep(100);
                // ToString gives the address in decimal, so 0x50 becomes "80", the same form used
                // by the restore button.
                this.DeviceModel.SetAddr(DeviceAddr.ToString());
                // This SAVE write sends 0 and has no extra write, and it goes out after the host
                // address has changed.
                WriteReg((byte)Reg.SAVE, (short)0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                this.SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }

            btnChange.Enabled = true;
        }

        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                switch ((Reg)Addr)
                {
                    case Reg.RRATE:
                        // A reply for the RRATE register is what marks the panel online.
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        // Replies outside 0 to Count - 1 leave the selection as it is. With 10
                        // rate items, values 0 to 9 are accepted.
                        if (sData <= cmbRate.Items.Count - 1 && sData >= 0)
                        {
                            cmbRate.SelectedIndex = sData;
                        }
                        break;
                    case Reg.BAUD:
                        if (sData - 1 <= cmbBaud.Items.Count - 1 && sData - 1 >= 0)
                        {
                            cmbBaud.SelectedIndex = sData - 1;
                        }
                        break;
                    case Reg.ADDR:
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                    default:
                        break;
                }

                // Registers 0x36 and 0x38 are matched by raw number. Their values go into
                // SelectedIndex without a range check, so an out-of-range value throws and the
                // catch below logs it.
                switch (Addr)
                {
                    case 0x36:
                        this.cmbTestMode.SelectedIndex = sData;
                        break;
                    case 0x38:
                        this.cmbWorkMode.SelectedIndex = sData;
                        // Moving to state 2 here stops OnKeyUpdate from applying further keys for
                        // the rest of this read-back.
                        if (bStatu == 1) { bStatu = 2; }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("err:" + ex.Message);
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
            if (cmbTestMode.Text.Trim() != "")
            {
                cmbTestMode.Enabled = false;
                // Writes the selected index as-is, with the extra write included. Read-back fills
                // this combo box from register 0x36.
                int Status = WriteReg((byte)Reg.Mode, (short)(cmbTestMode.SelectedIndex), true, MeasurementModelTips.ToString());
                cmbTestMode.Enabled = true;
                if (Status == 8) return;

                if (Status == 0)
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
            if (cmbWorkMode.Text.Trim() != "")
            {
                cmbWorkMode.Enabled = false;
                // Writes the selected index to the CALIBRATION register, with the extra write
                // included. Read-back fills this combo box from register 0x38.
                int Status = WriteReg((byte)Reg.CALIBRATION, (short)(cmbWorkMode.SelectedIndex), true, WorkingModeTips.ToString());
                cmbWorkMode.Enabled = true;
                if (Status == 8) return;

                if (Status == 0)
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
            // The read-back runs on a background thread, and the menu item stays disabled until it
            // finishes, including the 500 ms wait.
            new Thread(() =>
            {
                this.ReadParameterTh();
                // The menu item is re-enabled through Invoke because this line runs on the worker
                // thread.
                this.Invoke(new Action(() => { toolStripMenuItem2.Enabled = true; }));
            }) { IsBackground = true }.Start();
        }

        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbRate.Enabled = false;
            // The index is written directly, with no offset, unlike the baud combo box. A
            // read-back value of 3 selects the fourth item.
            int rate = cmbRate.SelectedIndex;
            System.Console.WriteLine("回传=" + rate.ToString("x2"));
            int Status = WriteReg((byte)Reg.RRATE, (short)(rate), true, ReturnRateTips.ToString());
            cmbRate.Enabled = true;
            if (Status == 8) return;

            if (Status == 0)
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }


    }
}
