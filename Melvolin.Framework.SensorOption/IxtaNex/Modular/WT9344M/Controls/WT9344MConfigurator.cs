/*
 * Drives a configuration form for a sensor: it reads a fixed set of device registers, shows the
 * values that come back, and writes user changes to the device through frames built by
 * Modbus16Utils. ReadParameterTh queues the reads. The values reach the form later through
 * DeviceModel_OnKeyUpdate, which parses each key and value and hands them to UpdateReg to fill the
 * controls. Every write goes through WriteReg, which sends an unlock frame, the value frame and an
 * optional save frame while automatic reading is paused. The bStatu flag is shared state: while it
 * is 1, WriteReg sends nothing, and the restore handler and the selection-change handlers return
 * early, so controls filled during a read do not send their values back to the device.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.IxtaNex.Modular.WT9344M.Controls
{
    public partial class WT9344MConfigurator : WinformConfigurator
    {
        #region 变量列表
        /// <summary>
        /// 当前配置状态 (0空闲 1占用)
        /// </summary>
        private byte bStatu = 0;
        /// <summary>
        /// Paired Chinese and English texts for the status strip and message boxes; each is turned
        /// into a string with ToString at the point of use.
        /// </summary>
        private Lang VersionTips = new Lang() { ZHCN = "版本号：", EN = "Version：" };
        private Lang OfflineTips = new Lang() {ZHCN ="离线",EN = "offline"};
        private Lang OnlineTips = new Lang() {ZHCN ="在线",EN = "online"};
        private Lang SaveTips = new Lang() { ZHCN = "保存", EN = "save" };
        private Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        private Lang SetFailedTips = new Lang() {ZHCN = "设置失败！" ,EN = "Setting failed!"};
        private Lang SettingTips = new Lang() { ZHCN = "正在设置......", EN = "Setting......" };
        private Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        private Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        private Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        private Lang SetCommunicationTips = new Lang() {ZHCN = "设置通讯速率" ,EN = "Set communication rate"};
        private Lang RetrievalRateTips = new Lang() {ZHCN = "回传速率" ,EN = "Retrieval rate"};
        private Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        private Lang ValueRangeTips = new Lang() {ZHCN = "取值范围：0~7F",EN = "Value range: 0~7F"};
        private Lang DeviceAddressTips = new Lang() { ZHCN = "设备地址", EN = "Device address" };
        private Lang DeviceAddressSuccessTips = new Lang() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        private Lang DeviceAddressFailedTips = new Lang() {ZHCN = "更改设备地址失败！" ,EN = "Failed changed the device address!"};
        private Lang restartTips = new Lang() { ZHCN = "重启", EN = "restart" };
        private Lang RestartFailedTips = new Lang() { ZHCN = "重启失败！", EN = "Restart the failed!" };
        private Lang SetOutputTips = new Lang() {ZHCN = "设置输出速率" ,EN = "Set the output rate"};
        private Lang SetOutputFailureTips = new Lang() {ZHCN = "设置滤波器失败,输出速率的取值范围在0-1999之间...",EN = "Set the filter failure, the output rate values range between 0-1999..."};
        private Lang SetOutputBetweenTips = new Lang() {ZHCN = "输出速率的取值范围在0-1999之间...",EN = "The output rate values range between 0-1999..."};
        private Lang SetFilterTips = new Lang() {ZHCN = "设置滤波",EN = "Set the filter"};
        private Lang SetFilterFailureTips = new Lang() {ZHCN = "设置滤波器失败！",EN = "Set the filter failure!"};
        /// <summary>
        /// One-shot flags: UpdateReg fills the output rate box and the filter box only while these
        /// are true, then clears them, and readMenuItem_Click sets both again before a new read.
        /// </summary>
        private bool OutputRateBool = true;
        private bool FilterBool = true;
        #endregion

        public WT9344MConfigurator()
        {
            #region 控件初始化	
            // Must run first, because every control touched below is created inside
            // InitializeComponent.
            InitializeComponent();
            // The three angle check boxes stay hidden unless IsDeveloper is true.
            checkBox10.Visible = this.IsDeveloper;
            checkBox14.Visible = this.IsDeveloper;
            checkBox15.Visible = this.IsDeveloper;
            versionNumberLabel.Text = "";
            // Both group boxes stay built but hidden, so their controls take no part in the
            // visible form.
            groupBox1.Visible = false;   //LORA使能
            gb4.Visible = false;         //回传内容使能
            //波特率 LORA SET
            cmbAirVelocity.Items.Clear();
            // The designer items were cleared above, so only these seven values are offered.
            cmbAirVelocity.Items.Add("300");
            cmbAirVelocity.Items.Add("1200");
            cmbAirVelocity.Items.Add("2400");
            cmbAirVelocity.Items.Add("9600");
            cmbAirVelocity.Items.Add("19200");
            cmbAirVelocity.Items.Add("38400");
            cmbAirVelocity.Items.Add("62500");
            #endregion
        }

        #region 窗口生命周期
        /// <summary>
        /// 当前窗体准备好的时候
        /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it means repeated Ready calls leave exactly one
            // subscription, not one per call.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            // Shows whatever the model currently holds for the version key; this form does not
            // read it from the device.
            versionNumberLabel.Text = VersionTips.ToString() +   //版本信息
            DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        /// <summary>
        /// 窗口正在关闭的时候
        /// </summary>
        public override void OnCloseing()
        {
            // Detaches the handler so key updates arriving after close do not reach this form's
            // controls.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }
        #endregion

        #region 后台程序相关
        /// <summary>
        /// 读取参数
        /// </summary>
        public override void ReadParameterTh()
        {
            // Marks the form busy first, so the selection-change handlers and WriteReg send
            // nothing while the controls are being filled.
            bStatu = 1;
            //UI不可操作
            Invoke(new Action<int>((input) => {
                ChangeStatuWithTranslate("Read configuration......");  //读取配置......
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = System.Drawing.Color.Red;
                Enabled = false;
            }), 1);

            List<byte> readRegList = new List<byte>();
            readRegList.Add(0x03);   //端口输出频率
            readRegList.Add(0x04);   //波特率设置
            readRegList.Add(0xAD);   //输出速率
            readRegList.Add(0xAE);   //滤波器
            readRegList.Add(0x1A);   //器件地址
            // After sorting, the list is 0x03, 0x04, 0x1A, 0xAD, 0xAE.
            readRegList.Sort();
            List<ushort> regAddrList = new List<UInt16>();
            for (int i = 0; i < readRegList.Count; i++)
            {
                if (i == 0)
                {
                    regAddrList.Add((ushort)readRegList[i]);
                    continue;
                }
                // Keeps a register only when it lies more than three past the last kept one. For
                // the sorted list: 0x04 is dropped (3+3 is not below 4), 0x1A is kept, 0xAD is
                // kept (26+3 < 173), and 0xAE is dropped (173+3 is not below 174). The result is
                // 0x03, 0x1A, 0xAD.
                if ((regAddrList[regAddrList.Count - 1] + 3) < readRegList[i])
                {
                    regAddrList.Add((ushort)readRegList[i]);
                }
            }

            // Automatic reading is paused only while the read requests are queued and is resumed
            // straight after.
            DataProcessorContext.AutoReadPause = true;
            for (int i = 0; i < readRegList.Count; i++)
            {
                // Clears the stored value under the same two-digit hex key that
                // DeviceModel_OnKeyUpdate parses, so 0x1A becomes "1A".
                DeviceModel.RemoveKey(readRegList[i].ToString("X2"));
                // The dot padding varies with the index: "Read configuration" is 18 characters,
                // and 6 % (i+1) gives 0, 0, 0, 2 and 1 for i = 0 to 4. So only the fourth and
                // fifth steps gain two dots and one dot.
                ReadReg(readRegList[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }
            DataProcessorContext.AutoReadPause = false;
            //UI恢复可操作
            Invoke(new Action<int>((input) => {
                ChangeStatuWithTranslate("Read Configuration Completed");
                Enabled = true;
            }), 1);
            // Keeps bStatu at 1 for two more seconds. Register values that arrive in that window
            // set the combo boxes without their change handlers writing the values back.
            System.Threading.Thread.Sleep(2000);
            bStatu = 0;
        }

        /// <summary>
        /// 更新寄存器的值
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                // The register number is matched twice: first against the Reg enum for the two
                // combo boxes, then against raw addresses for the remaining registers.
                switch ((Reg)Addr) //端口输出频率
                {
                    case Reg.CiDevicePort: Invoke(new Action<int>((input) =>
                    {
                        // The device value is one-based and the combo index zero-based, matching
                        // the SelectedIndex + 1 written by the change handlers. A value of 6
                        // selects index 5, and 0 or a negative value selects index 0.
                        cmbRate.SelectedIndex = sData > 0 ? sData - 1 : 0;
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = System.Drawing.Color.Lime;
                    }), 1); break;
                    case Reg.CiDeviceBaudRate: Invoke(new Action<int>((input) => { cmbBaud.SelectedIndex = sData > 0 ? sData - 1 : 0; }), 1); break;
                }

                switch (Addr)
                {
                    // Taken only on the first update after the flag is set. Values outside 0 to
                    // 198 leave the text box unchanged and leave the flag set.
                    case 0xAD: if (sData >= 0 && sData < 199 && OutputRateBool) { Invoke(new Action<int>((input) => { OutputRateTextBox.Text = sData.ToString(); }), 1); OutputRateBool = false; } break;
                    // The register value is used directly as the combo index, so any value outside
                    // the item count is ignored.
                    case 0xAE: if (sData >= 0 && sData < FilterComboBox.Items.Count && FilterBool) { Invoke(new Action<int>((input) => { FilterComboBox.SelectedIndex = sData; FilterBool = false; }), 1); } break;
                    // Shown with a 0x prefix. btnChange_Click parses it back with Convert.ToInt32
                    // in base 16, which accepts that prefix, so the text round-trips: 80 shows as
                    // "0x50".
                    case 0x1A: Invoke(new Action<int>((input) => { tbAddr.Text = "0x" + sData.ToString("X2"); }), 1); break; //器件地址
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("err:" + e.Message);
            }
        }

        /// <summary>
        /// The key is read as a hexadecimal byte and the value as a decimal Int16; an update where
        /// either parse fails is ignored. For example, key "1A" with value "80" becomes
        /// UpdateReg(0x1A, 80).
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            if (Int16.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out short sValue) &&
                byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte sAddr))
            {
                UpdateReg(sAddr, sValue);
            }
        }

        /// <summary>
        /// 修改页面状态
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Sets the status text exactly as given; no translation happens here.
            Invoke(new Action<int>((input) => { statusLabel.Text = msg; }), 1);
        }

        /// <summary>
        /// 写入寄存器的值
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="value"></param>
        /// <param name="isSave"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // A busy form refuses every write, whatever the register.
            if (bStatu == 1)
            {
                return false;
            }
            // The slave address comes from the model's "ADDR" entry; if it is missing or not a
            // byte, nothing is sent and the result is false.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out byte addr))
            {
                DataProcessorContext.AutoReadPause = true;
                List<byte[]> frames = new List<byte[]>();
                frames.Add(Modbus16Utils.GetWrite(addr, 0x69, 0xB588));          //解锁
                frames.Add(Modbus16Utils.GetWrite(addr, reg, value));            //修改值
                if (isSave)
                {
                    frames.Add(Modbus16Utils.GetWrite(addr, 0x00, 0x0000));      //保存
                }
                // Frames go out strictly in list order (unlock, value, then save if requested),
                // with a 20 ms gap after each.
                for (int i = 0; i < frames.Count; i++)
                {
                    byte[] recBuff = new byte[0];
                    DeviceModel.SendData(frames[i],out recBuff,false, 100, 1);
                    System.Threading.Thread.Sleep(20);
                }
                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return false;
            }
            // True only means the frames were sent; the replies placed in recBuff do not affect
            // the result.
            return true;
        }

        /// <summary>
        /// 读取寄存器的值
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        private int ReadReg(ushort reg, string strDescribe)
        {
            // Returns 1 once the request is queued, or 0 if the address is missing or building or
            // sending the frame throws.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out byte addr))
            {
                try
                {
                    byte[] readFrame = Modbus16Utils.GetRead(addr, reg, 4);
                    // The callback is empty; any register value this form shows arrives later
                    // through DeviceModel_OnKeyUpdate.
                    DeviceModel.AsyncSendProtocolData(readFrame, () =>
                    {
                    }, 200);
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
        /// 恢复设置值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            //忙时退出
            if (bStatu != 0)
                return;
            ChangeStatuWithTranslate(SettingTips.ToString());
            //设置恢复出厂值
            if (WriteReg(0x00, 0x0001, false, RestoreSettingTips.ToString()))
            {
                System.Threading.Thread.Sleep(100);
                // After the restore write, the model is switched to address "80" and 921600 baud
                // before the save write and the re-read are issued.
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(921600);
                WriteReg(0x00, 0x0000, false, SaveTips.ToString());
                //重新读取参数
                ReadParameter();
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                MessageBox.Show(RestoreSetSuccessTips.ToString()); //设置恢复出厂值成功！
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString()); //设置恢复出厂值失败！
            }
        }

        /// <summary>
        /// 设置通讯速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            //忙时退出
            if (bStatu != 0)
                return;
            // An empty or blank selection sends nothing.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                // Writes the one-based index, so index 3 sends 4, with a save frame.
                if (WriteReg((byte)Reg.CiDeviceBaudRate, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString()))
                {
                    try
                    {
                        System.Threading.Thread.Sleep(100);
                        // Switches the host port to the chosen text parsed as a number. If that
                        // parse fails, the catch reports failure, but the device has already
                        // received the new value.
                        DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                        WriteReg(0x00, 0x0000, true, SaveTips.ToString());
                        ChangeStatuWithTranslate(SetSuccessTips.ToString()); //设置成功！
                        SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                    }
                    catch
                    {
                        ChangeStatuWithTranslate(SetFailedTips.ToString()); //设置失败！
                    }
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString()); //设置失败！
                }
            }
        }

        /// <summary>
        /// 设置回传速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            //忙时退出
            if (bStatu != 0)
                return;
            // The status is set to success whatever WriteReg returns.
            WriteReg((byte)Reg.CiDevicePort, (short)(cmbRate.SelectedIndex + 1), true, RetrievalRateTips.ToString());
            ChangeStatuWithTranslate(SetSuccessTips.ToString()); //设置成功！
        }

        /// <summary>
        /// 设置器件地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // Validation order: empty text is rejected first, then text that is not hexadecimal or
            // is above 0x7F.
            if (tbAddr.Text == string.Empty) //不可为空！
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            int addrInput;
            // Unparsable text becomes int.MaxValue, so it falls into the range message below. For
            // example, "80" parses to 128 and is rejected, while "0x50" parses to 80 and is
            // accepted.
            try { addrInput = Convert.ToInt32(tbAddr.Text, 16); }
            catch (FormatException) { addrInput = int.MaxValue; }
            if (addrInput > 127) //取值范围：0~7F
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte addrValue = Convert.ToByte(tbAddr.Text, 16);
            if (WriteReg(0x1A, addrValue, false, DeviceAddressTips.ToString()))
            {
                System.Threading.Thread.Sleep(100);
                // The model address is set to the decimal form of the new value, so 0x50 is stored
                // as "80".
                DeviceModel.SetAddr(addrValue.ToString());
                WriteReg(0x00, 0x0000, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString()); //更改设备地址成功！
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString()); //更改设备地址失败！
            }
        }

        /// <summary>
        /// Resets the one-shot flags so the next read can fill the output rate and filter controls
        /// again.
        /// </summary>
        private void readMenuItem_Click(object sender, EventArgs e)
        {
            OutputRateBool = true;
            FilterBool = true;
            ReadParameter();
        }

        /// <summary>
        /// 重启功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // Unlike the combo-box handlers, this has no busy check of its own; only WriteReg's
            // bStatu test stops it during a read.
            if (WriteReg(0x00, 0x00FF, true, restartTips.ToString()))  //重启
            {
                System.Threading.Thread.Sleep(100);
                WriteReg(0x00, 0x0000, true, SaveTips.ToString()); //保存
                ChangeStatuWithTranslate(SetSuccessTips.ToString()); //设置成功！
            }
            else
            {
                ChangeStatuWithTranslate(RestartFailedTips.ToString()); //重启失败！
            }
        }

        private void ChangeBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Text that is not a number, or lies outside the short range such as "70000",
                // throws in short.Parse and takes the catch path, which clears the box.
                if (WriteReg(0xBB, short.Parse(OutputRateTextBox.Text), true, SetOutputTips.ToString()))  //设置输出速率
                {
                    System.Threading.Thread.Sleep(100);
                    WriteReg(0x00, 0x0000, false, SaveTips.ToString()); //保存
                    ChangeStatuWithTranslate(SetSuccessTips.ToString()); //设置成功！
                }
                else
                {
                    ChangeStatuWithTranslate(SetOutputFailureTips.ToString()); //设置滤波器失败,输出速率的取值范围在0-1999之间...
                }
            }
            catch
            {
                OutputRateTextBox.Text = "";
                ChangeStatuWithTranslate(SetOutputBetweenTips.ToString()); //输出速率的取值范围在0-1999之间...
            }

        }

        private void FilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //忙时退出
            if (bStatu != 0)
                return;
            // The selected item's text is parsed as a number and written to register 0xBC with a
            // save frame; a second save write follows.
            if (WriteReg(0xBC, short.Parse(FilterComboBox.Text), true, SetFilterTips.ToString()))  //滤波
            {
                System.Threading.Thread.Sleep(100);
                WriteReg(0x00, 0x0000, false, SaveTips.ToString()); //保存
                ChangeStatuWithTranslate(SetSuccessTips.ToString()); //设置成功！
            }
            else
            {
                ChangeStatuWithTranslate(SetFilterFailureTips.ToString()); //设置滤波器失败！
            }
        }
        #endregion
    }
}
