/*
 * Configures a sensor module from a WinForms panel using frames built by Modbus16Utils. Each combo
 * box or button handler writes one register through WriteReg, and a menu-started read fills the
 * controls back in from the device's replies. ReadParameterTh runs on a background thread and
 * sends read frames with ReadReg while the shared bStatu flag is nonzero. Replies arrive through
 * the DeviceModel.OnKeyUpdate event and UpdateReg applies them on the UI thread. While bStatu is
 * nonzero WriteReg sends nothing, so control changes made by UpdateReg are not written back to the
 * device. Ready must run first so the reply handler is attached, and OnCloseing detaches it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.IxtaNex.Modular.VL_WT53.Controls
{
    public partial class VL53_400SConfigurator : WinformConfigurator
    {
        /// <summary>
        /// Each Lang pairs Chinese and English text for one status message, dialog or prefix, and
        /// the handlers pass its ToString result to the status strip or a MessageBox.
        /// </summary>
        Lang VersionTips = new Lang() { ZHCN = "版本号：", EN = "Version：" };
        Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        Lang SaveTips = new Lang() { ZHCN = "保存", EN = "save" };
        Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        Lang SetFailedTips = new Lang() { ZHCN = "设置失败！", EN = "Setting failed!" };
        Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        Lang calibrationModuleTips = new Lang() { ZHCN = "校准模块", EN = "The calibration module" };
        Lang calibrationModuleSuccessTips = new Lang() { ZHCN = "校准模块成功！", EN = "The calibration module success!" };
        Lang SetCommunicationTips = new Lang() { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        Lang ValueRangeTips = new Lang() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        Lang DeviceAddressTips = new Lang() { ZHCN = "设备地址", EN = "Device address" };
        Lang DeviceAddressSuccessTips = new Lang() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        Lang DeviceAddressFailedTips = new Lang() { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };
        Lang MeasurementModelTips = new Lang() { ZHCN = "测量模式", EN = "Measurement model" };
        Lang WorkingModeTips = new Lang() { ZHCN = "工作模式", EN = "Working mode" };
        Lang ReturnRateTips = new Lang() { ZHCN = "回传速率", EN = "Return rate" };

        /// <summary>
        /// Read state shared by the UI thread and the read thread: 0 when idle, 1 once
        /// ReadParameterTh starts, and 2 after UpdateReg applies its first reply. Any nonzero value
        /// makes WriteReg return 8 and lets DeviceModel_OnKeyUpdate act.
        /// </summary>
        byte bStatu = 0x00;

        public VL53_400SConfigurator()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Sends an unlock frame, then the data write, then the save frame when isSave is set, all
        /// addressed to the ADDR value that DeviceModel holds, which is looked up again on each
        /// call. Returns 8 while a read is in progress, -1 if ADDR cannot be read as a byte, and
        /// otherwise 0, since errors is not changed after it is set. Callers treat 8 as a silent
        /// abort.
        /// </summary>
        private int WriteReg(byte Addr, short sData, bool isSave, string strDescribe)
        {
            if (bStatu != 0x00)
            {
                return 8;
            }
            int errors = 0x00;
            byte nowAddr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out nowAddr))
            {
                DataProcessorContext.AutoReadPause = true;

                List<byte[]> listRegData = new List<byte[]>();

                listRegData.Add(Modbus16Utils.GetWrite(nowAddr, 0x69, 0xB588));//解锁
                listRegData.Add(Modbus16Utils.GetWrite(nowAddr, Addr, sData));

                if (isSave)//保存
                {
                    listRegData.Add(Modbus16Utils.GetWrite(nowAddr, 0, 0));
                }
                //帧输出
                for (int x = 0; x < listRegData.Count; x++)
                {
                    // Frames go out in list order, so the unlock always comes before the data
                    // write and the save frame comes last.
                    DeviceModel.SendProtocolData(listRegData[x], -1);
                }
                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return -1;
            }
            return errors;
        }

        /// <summary>
        /// Sends one read request for RegAddr to the current ADDR and shows strDescribe. The reply
        /// is not awaited here; it arrives later through DeviceModel_OnKeyUpdate. Returns -1 if
        /// ADDR is unavailable or the send throws, otherwise 0.
        /// </summary>
        private int ReadReg(byte RegAddr, string strDescribe)
        {
            byte nowAddr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out nowAddr))
            {
                try
                {
                    byte[] cmd = Modbus16Utils.GetRead(nowAddr, RegAddr, 4);
                    DeviceModel.SendProtocolData(cmd, -1);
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
        /// Invoke runs the label update on the UI thread and waits for it, so this method can be
        /// called from the read thread. The lambda ignores its int argument.
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            Invoke(new Action<int>(input =>
            {
                statusLabel.Text = msg;

            }), 1);
        }



        public override void Ready()
        {
            // Detaching before attaching stops repeated Ready calls from registering the handler
            // twice, which would apply each reply twice.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;

            versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        public override void OnCloseing()
        {
            //释放资源
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            // Clearing the pause here leaves the flag false even if the control closes while a
            // transfer has it set.
            DataProcessorContext.AutoReadPause = false;
        }



        /// <summary>
        /// Only acts while a read is in progress (bStatu is not 0). The key is parsed as a hex register
        /// number and the value as a decimal short. Keys that fail either parse are ignored.
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {

            if (bStatu == 0x00)
            {
                return;
            }


            if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var sData))
            {
                if (byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var Addr))
                {
                    // The event can be raised on another thread, so UpdateReg is run on the UI
                    // thread through Invoke.
                    Invoke(new Action<int>(input =>
                    {
                        UpdateReg(Addr, sData);

                    }), 1);
                }
            }

        }


        public override void ReadParameterTh()
        {
            // bStatu is set before anything is sent, so replies are accepted and writes are
            // refused from the first read onward.
            bStatu = 0x01;
            DataProcessorContext.AutoReadPause = true;
            // The panel stays disabled and shown as offline until UpdateReg handles a Reg.RRATE
            // reply and marks it online.
            Invoke(new Action<int>(input =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                //连接状态
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                Enabled = false;
            }), 1);

            // These are the registers the handlers write for return rate (0x03), device address
            // (0x1A) and work mode (0x38).
            List<byte> regs = new List<byte>() { 0x03, 0x1A, 0x38 };
            regs.Sort();
            for (int i = 0; i < regs.Count; i++)
            {
                // Keys are two-digit uppercase hex, so 0x1A gives "1A", the same form
                // DeviceModel_OnKeyUpdate parses back with HexNumber. The stored key is removed
                // before each request.
                DeviceModel.RemoveKey(regs[i].ToString("X2"));
                ReadReg(regs[i], ("Read configuration").PadRight(18 + 6 % (i + 1), '.'));
            }

            Invoke(new Action<int>(input =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                Enabled = true;
            }), 1);
            // bStatu is still nonzero during this wait, so replies that arrive after the last
            // request are still applied. Replies that come after bStatu returns to 0 are dropped.
            Thread.Sleep(500);
            bStatu = 0x00;


            DataProcessorContext.AutoReadPause = false;
        }



        /// <summary>
        /// Runs on the UI thread. It writes 1 to register 0 with a save. On success it switches the
        /// local model to address "80" and 115200 baud, writes 0 to register 0, announces the
        /// device name and reads the parameters again.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            Enabled = false;
            btnDefault.Enabled = false;
            ChangeStatuWithTranslate("...");
            int result = WriteReg(0, 1, true, RestoreSettingTips.ToString());
            if (result == 8)
            {
                Enabled = true;
                btnDefault.Enabled = true;
                return;
            }
            if (result == 0)
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                Thread.Sleep(50);
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(115200);
                WriteReg(0, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);//发送自动命名指令，重置DeviceModle名类（避免之前用过而串用）
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
            btnDefault.Enabled = true;
            Enabled = true;
        }

        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // UpdateReg sets SelectedIndex during a read, so this handler also fires then. In that
            // case WriteReg returns 8 and the handler returns without sending anything.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                cmbBaud.Enabled = false;
                // The register holds a 1-based index: the first list item writes 1 and the third
                // writes 3. UpdateReg subtracts 1 when reading it back.
                int result = WriteReg(4, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString());
                cmbBaud.Enabled = true;
                if (result == 8)
                {
                    return;
                }
                if (result == 0)
                {
                    Thread.Sleep(100);
                    // The local port switches to the new rate before the final write, so that
                    // write goes out at the rate the device was just given.
                    DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    WriteReg(0, 0, true, SaveTips.ToString());
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);//发送自动命名指令，重置DeviceModle名类（避免之前用过而串用）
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
            // Convert.ToInt32 with base 16 accepts an optional "0x" prefix, so the "0x.." text
            // that UpdateReg shows parses back. For example, 7F gives 127, the highest accepted
            // value. Text that is not hex gets the range message.
            int addrValue;
            try
            {
                addrValue = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (FormatException)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            if (addrValue > 127)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte Addr = 0x00;
            btnChange.Enabled = false;
            Addr = Convert.ToByte(tbAddr.Text, 16);
            // The new address is written to register 0x1A without a save. DeviceModel then gets
            // the address as a decimal string, so 0x1A becomes "26". The next write of 0 to
            // register 0 goes to whatever ADDR WriteReg looks up at that point.
            int result = WriteReg(0x1a, Addr, false, DeviceAddressTips.ToString());
            if (result == 8)
            {
                btnChange.Enabled = true;
                return;
            }
            if (result == 0)
            {
                Thread.Sleep(100);
                DeviceModel.SetAddr(Addr.ToString());
                WriteReg(0, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);//发送自动命名指令，重置DeviceModle名类（避免之前用过而串用）
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }

            btnChange.Enabled = true;
        }



        /// <summary>
        /// Applies one register reply to its control. Reg.BAUD values are 1-based, so with seven
        /// items the values 1 to 7 select indexes 0 to 6. Reg.RRATE values are 0-based over ten
        /// items, from 0 to 9. Values outside these ranges leave the selection unchanged.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                switch (Addr)
                {
                    case (byte)Reg.RSW:
                        Console.WriteLine("RSW");
                        break;
                    case (byte)Reg.BAUD:
                        if (sData - 1 <= cmbBaud.Items.Count - 1 && sData - 1 >= 0)
                            cmbBaud.SelectedIndex = sData - 1;//串口波特率
                        break;
                    case (byte)Reg.RRATE:
                        if (sData <= cmbRate.Items.Count - 1 && sData >= 0)
                        {
                            cmbRate.SelectedIndex = sData;
                        }

                        // A return-rate reply marks the link online whether or not its value fit
                        // the list.
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        break;
                    case (byte)Reg.ADDR://设备地址
                        // Shown with a 0x prefix, so 26 becomes "0x1A", which btnChange_Click
                        // parses back.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;

                }
                // Work mode is handled outside the switch with no range check. An index outside
                // the three items throws, and the catch below writes it to the console.
                if (Addr == 0x38) cmbWorkMode.SelectedIndex = sData;
                if (bStatu == 0x01)
                {
                    // After the first update, bStatu becomes 2. OnKeyUpdate still accepts further
                    // keys until ReadParameterTh sets it back to 0.
                    bStatu = 0x02;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("err:" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the selected index to register 0x38 with a save. On success DeviceModel.SetAddr
        /// is called with an empty string.
        /// </summary>
        private void cmbWorkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbWorkMode.Text.Trim() != string.Empty)
            {
                cmbWorkMode.Enabled = false;
                int result = WriteReg(0x38, (short)cmbWorkMode.SelectedIndex, true, WorkingModeTips.ToString());
                cmbWorkMode.Enabled = true;
                if (result == 8)
                {
                    return;
                }
                if (result == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    DeviceModel.SetAddr("");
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
            // The read runs on a background thread because ReadParameterTh sleeps and updates
            // controls through Invoke. IsBackground lets the process exit while the read is
            // running, and the menu item is enabled again through Invoke when it finishes.
            new Thread(() =>
            {
                ReadParameterTh();
                Invoke(new Action(() => toolStripMenuItem2.Enabled = true));
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Writes the selected index straight to register 0x03 with a save and logs it in two hex
        /// digits, so index 9 logs "09".
        /// </summary>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbRate.Enabled = false;
            var index = cmbRate.SelectedIndex;
            Console.WriteLine("回传=" + index.ToString("x2"));
            int result = WriteReg(0x03, (short)index, true, ReturnRateTips.ToString());
            cmbRate.Enabled = true;
            if (result == 8)
            {
                return;
            }
            if (result == 0)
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
