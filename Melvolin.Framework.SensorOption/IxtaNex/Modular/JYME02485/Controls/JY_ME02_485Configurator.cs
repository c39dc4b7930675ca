/*
 * Reads and writes the settings of a device at a bus address over Modbus-style register frames,
 * from a WinForms panel. ReadParameterTh runs off the UI thread: it sets bStatu to 1, pauses
 * automatic reading and requests nine registers one by one. Replies come back through
 * DeviceModel.OnKeyUpdate, which only while bStatu is 1 passes them to UpdateReg on the UI thread
 * to fill the controls. Each edit handler checks its input and calls WriteReg, which sends a fixed
 * write to register 0x69, the value write and optionally a register-0 save write. Ready must run
 * first so that replies reach the handler, and OnCloseing detaches it.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;

namespace Melvolin.IxtaNex.Modular.JYME02485.Controls
{
    public partial class JY_ME02_485Configurator : WinformConfigurator
    {
        /// <summary>
        /// Besides marking a read pass, this flag gates both directions: WriteReg refuses while it
        /// is nonzero, and DeviceModel_OnKeyUpdate ignores data while it is zero.
        /// </summary>
        private byte bStatu = 0;//0空闲  1正在读取配置
        private Lang OfflineTips = new Lang { ZHCN = "离线", EN = "offline" };
        private Lang OnlineTips = new Lang { ZHCN = "在线", EN = "online" };
        private Lang SetSuccessTips = new Lang { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        private Lang SetFailedTips = new Lang { ZHCN = "设置失败！", EN = "Setting failed!" };
        private Lang SetCommunicationTips = new Lang { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        private Lang RetrievalRateTips = new Lang { ZHCN = "回传速率", EN = "Retrieval rate" };
        private Lang IsNotNullTips = new Lang { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        private Lang ValueRangeTips = new Lang { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        private Lang DeviceAddressTips = new Lang { ZHCN = "设备地址", EN = "Device address" };
        private Lang DeviceAddressSuccessTips = new Lang { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        private Lang WorkingModeTips = new Lang { ZHCN = "工作模式", EN = "Working mode" };
        private Lang RestoreSettingTips = new Lang { ZHCN = "恢复设置", EN = "Restore setting" };
        private Lang RestoreSetSuccessTips = new Lang { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        private Lang RestoreSetFailedTips = new Lang { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        private Lang SaveTips = new Lang { ZHCN = "保存", EN = "save" };
        private Lang restartTips = new Lang { ZHCN = "重启", EN = "restart" };
        private Lang RestartSuccessTips = new Lang { ZHCN = "重启成功！", EN = "Restart the success!" };
        private Lang RestartFailedTips = new Lang { ZHCN = "重启失败！", EN = "Restart the failed!" };
        private Lang SetModeTips = new Lang { ZHCN = "设置模式", EN = "Set the mode" };
        private Lang SetRotationModeTips = new Lang { ZHCN = "设置旋转方式", EN = "Set the rotation mode" };
        private Lang RangeTips = new Lang { ZHCN = "范围是 0 - 360", EN = "The range is 0-360" };
        private Lang PleaseNumbersTips = new Lang { ZHCN = "请输入数字", EN = "Please enter the Numbers" };
        private Lang SetAngleTips = new Lang { ZHCN = "设置角度", EN = "Set the Angle" };
        private Lang revolutionsTips = new Lang { ZHCN = "设置转数", EN = "Set the number of revolutions" };
        private Lang NotLessTips = new Lang { ZHCN = "不能小于1", EN = "Not less than 1" };
        private Lang SetSamplingTimeTips = new Lang { ZHCN = "设置采样时间", EN = "Set the sampling time" };

        private Lang versionNumberTips = new Lang { ZHCN = "版本号：", EN = "Version No.:" };

        private string[] GyroParms = { "", "", "", "" };

        /// <summary>
        /// The version label stays blank until Ready fills it from the device data.
        /// </summary>
        public JY_ME02_485Configurator()
        {
            InitializeComponent();
            versionNumberLabel.Text = "";
        }
        /// <summary>
        /// 写寄存器
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        private int WriteReg(byte Addr, short sData, Boolean isSave, string strDescribe)
        {
            // While a read pass runs, nothing is sent; every caller checks for 8 first and just
            // re-enables its control without a status message.
            if (bStatu != 0)
            {
                return 8;//读取配置期间不写入
            }
            // result is never reassigned, so the only return values are 0 (frames sent), 8 (busy)
            // and -1 (no device address); 0 does not mean the device answered.
            int result = 0;
            byte addr;
            // Without an "ADDR" value there is nothing to address the frames to, so nothing is
            // sent and -1 is returned.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out addr))
            {
                DataProcessorContext.AutoReadPause = true;//暂停自动读取数据进程
                List<byte[]> datas = new List<byte[]>();
                // The fixed write to register 0x69 always goes first, before the value frame.
                datas.Add(Modbus16Utils.GetWrite(addr, 0x69, 0xB588));
                datas.Add(Modbus16Utils.GetWrite(addr, Addr, sData));
                // With isSave a third frame writing 0 to register 0 is appended last.
                if (isSave)
                {
                    datas.Add(Modbus16Utils.GetWrite(addr, 0x00, 0x0000));
                }
                // Frames go out 50 ms apart on the calling thread, so a call with isSave blocks
                // for about 150 ms; from a click handler that is the UI thread.
                for (int i = 0; i < datas.Count; i++)
                {
                    DeviceModel.SendProtocolData(datas[i]);
                    Thread.Sleep(50);
                }
                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;//继续自动读取数据进程
            }
            else
            {
                return -1;
            }
            return result;
        }
        /// <summary>
        /// 读取寄存器
        /// </summary>
        private int ReadReg(byte RegAddr, string strDescribe)
        {
            // Only the request is sent here; the reply is not awaited but arrives later as a key
            // update handled by DeviceModel_OnKeyUpdate.
            byte addr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out addr))
            {
                try
                {
                    // Builds a read starting at RegAddr with 4 as the last argument.
                    byte[] data = Modbus16Utils.GetRead(addr, RegAddr, 4);

                    DeviceModel.SendProtocolData(data);
                    ChangeStatuWithTranslate(strDescribe);

                }
                catch (Exception e)
                {
                    // A failure while building or sending the frame is reported only as -1, and
                    // ReadParameterTh ignores the return value.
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
        /// Invoke runs the update synchronously on the UI thread, so this can be called from the
        /// read thread and from click handlers alike; the int argument 1 is not used by the lambda.
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            Invoke(
                new Action<int>((int input) => { statusLabel.Text = msg; }), 1
            );
        }
        public override void Ready()
        {
            // Removing before adding leaves exactly one subscription even if Ready is called more
            // than once.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            versionNumberLabel.Text = versionNumberTips.ToString() + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }
        public override void OnCloseing()
        {
            // Clearing the pause here means closing during a read pass does not leave automatic
            // reading stopped.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DataProcessorContext.AutoReadPause = false;
        }
        #region ... 基础方法 ...

        /// <summary>
        /// 数据更新
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Outside a read pass, incoming values leave the controls as the user set them.
            if (bStatu == 0)  //未读取配置时不执行
            {
                return;
            }
            short result;
            byte regAddr;
            // The key is the register address in hex, matching the "X2" form used when requesting
            // it, and the value is a decimal short; e.g. key "1A" with value "80" gives regAddr
            // 0x1A and result 80. Anything that does not parse is dropped.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result) && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out regAddr))
            {
                // The event may be raised off the UI thread, and UpdateReg touches controls, so it
                // is marshalled with Invoke.
                Invoke(new Action<int>((int input) =>
                {
                    UpdateReg(regAddr, result);
                }), 1
            );
            }
        }


        /// <summary>
        /// 读取数据
        /// </summary>
        public override void ReadParameterTh()
        {
            // The flag is set before any request goes out so that the first reply is already
            // accepted by DeviceModel_OnKeyUpdate.
            bStatu = 1;
            DataProcessorContext.AutoReadPause = true;
            Invoke(new Action<int>((int input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                // Status starts as offline and red; only a reply for register 0x1A switches it to
                // online in UpdateReg.
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = System.Drawing.Color.Red;
                // Disabling the whole panel keeps the user from editing while the read pass runs.
                Enabled = false;
            }), 1
            );

            // Nine registers are read; every case in UpdateReg except 0x1A, 0x04, 0x10, 0x11,
            // 0x12, 0x15 and 0x17 falls to default, so replies for 0x02 and 0x03 change nothing.
            List<byte> addrs = new List<byte> { 0x02, 0x03, 0x04, 0x10, 0x11, 0x12, 0x15, 0x17, 0x1A, };
            addrs.Sort();
            for (int i = 0; i < addrs.Count; i++)
            {
                // The stored value for the key is removed before the register is requested again.
                DeviceModel.RemoveKey(addrs[i].ToString("X2"));
                // "Read configuration" is 18 characters, so the dots added are 6 % (i + 1): for i
                // = 0..8 that is 0, 0, 0, 2, 1, 0, 6, 6, 6.
                ReadReg(addrs[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
                System.Threading.Thread.Sleep(50);
            }
            Invoke(new Action<int>((int input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                Enabled = true;
            }), 1
            );
            // Keeping bStatu at 1 for another 500 ms lets replies that arrive shortly after the
            // last request still reach UpdateReg.
            System.Threading.Thread.Sleep(500);
            bStatu = 0;
            DataProcessorContext.AutoReadPause = false;
        }



        #endregion

        #region ... 事件 ...

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Both the panel and the button are disabled for the duration of the write and
            // follow-up steps.
            Enabled = false;
            btnDefault.Enabled = false;
            ChangeStatuWithTranslate("...");
            // Writes 1 to register 0 with the save frame appended.
            var code = WriteReg(0, 1, true, RestoreSettingTips.ToString());
            if (code == 8)
            {
                Enabled = true;
                btnDefault.Enabled = true;
                return;
            }
            if (code == 0)
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                Thread.Sleep(50);
                // On success the host side is switched to address "80" and 9600 baud before the
                // next write goes out.
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(9600);
                // This second write to register 0 is sent after the host-side address and baud
                // change.
                WriteReg(0, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // A fresh read refreshes all controls with the values now held by the device.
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
            // An empty selection sends nothing.
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                cmbBaud.Enabled = false;

                // The device value is the list index plus one, e.g. the third item (index 2) sends
                // 3; UpdateReg subtracts one on read. When UpdateReg sets the index during a read
                // pass, this handler fires but WriteReg returns 8, so nothing is sent back.
                var code = WriteReg(4, (short)(cmbBaud.SelectedIndex + 1), false, "设置串口波特率");

                cmbBaud.Enabled = true;


                if (code == 8)
                {
                    return;
                }
                if (code == 0)
                {
                    // The host port is switched to the chosen rate before the save frame, so that
                    // frame goes out at the new rate.
                    Thread.Sleep(100);
                    DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    WriteReg(0, 0, true, SaveTips.ToString());
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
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
            int parsedAddr;
            try
            {
                // Hex parsing accepts an optional "0x" prefix, so the "0x50" form written by
                // UpdateReg round-trips; e.g. "50" gives 0x50 = 80.
                parsedAddr = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            // Only 0x00 to 0x7F is accepted.
            if (parsedAddr < 0 || parsedAddr > 0x7F)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte val = 0x50;
            btnChange.Enabled = false;
            // The initial 0x50 is always overwritten by the parsed text.
            val = Convert.ToByte(tbAddr.Text, 16);
            var code = WriteReg(0x1A, val, false, DeviceAddressTips.ToString());

            if (code == 8)
            {
                btnChange.Enabled = true;
                return;
            }
            if (code == 0)
            {
                Thread.Sleep(100);
                // The new address is passed on as a decimal string, e.g. 0x50 becomes "80".
                DeviceModel.SetAddr((val).ToString());
                WriteReg(0, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
            btnChange.Enabled = true;
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Maps a register reply to its control; values out of a list's range leave that list
        /// unchanged, and errors are only written to the console.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                switch (Addr)
                {
                    case 0x1A:
                        {
                            // Any reply for register 0x1A proves the device answers, so it also
                            // flips the status to online and green.
                            lbConnectStatus.Text = OnlineTips.ToString();
                            pictureBox1.BackColor = System.Drawing.Color.Lime;
                            tbAddr.Text = "0x" + sData.ToString("X2");
                        }
                        break;
                    case 0x04:
                        {
                            // Register 0x04 holds the list index plus one, so 1 selects the first
                            // item and 0 or values past the list are ignored.
                            if (sData - 1 < cmbBaud.Items.Count && sData - 1 >= 0)
                            {
                                cmbBaud.SelectedIndex = sData - 1;
                            }
                        }
                        break;
                    case 0x10:
                        {
                            // Registers 0x10 and 0x15 hold the list index directly, the inverse of
                            // what their change handlers write.
                            if (sData < cmbMode.Items.Count && sData >= 0)
                            {
                                cmbMode.SelectedIndex = sData;
                            }
                        }
                        break;
                    case 0x15:
                        {
                            if (sData < cmbRotateMethod.Items.Count && sData >= 0)
                            {
                                cmbRotateMethod.SelectedIndex = sData;
                            }
                        }
                        break;
                    case 0x11:
                        {
                            // The raw value is a fraction of 0x8000 = 32768 per full turn, e.g.
                            // 16384 shows as "180.00"; negative values show as negative angles.
                            txtAnlge.Text = (sData * 360.0 / 0x8000).ToString("f2");
                        }
                        break;
                    case 0x12:
                        {
                            txtTrunsNumber.Text = sData + "";
                        }
                        break;
                    case 0x17:
                        {
                            // The device stores tenths, and integer division truncates, e.g. 25
                            // shows as 2.
                            txtSamplingTime.Text = (sData / 10) + "";
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception E)
            {
                Console.WriteLine("err:" + E.Message);
            }

        }
        #endregion

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The menu item stays disabled until the read finishes, so two read passes cannot
            // overlap.
            toolStripMenuItem2.Enabled = false;
            // Running on its own thread keeps the 50 ms and 500 ms sleeps off the UI thread;
            // IsBackground lets the process exit while a read is still going.
            Thread readThread = new Thread(() =>
            {
                ReadParameterTh();
                Invoke(new Action(() => { toolStripMenuItem2.Enabled = true; }));
            });
            readThread.IsBackground = true;
            readThread.Start();
        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            btnRestart.Enabled = false;
            ChangeStatuWithTranslate("...");
            // Writes 0xFF to register 0 with the save frame appended; code 0 only means the frames
            // were sent.
            var code = WriteReg(0, 0xFF, true, restartTips.ToString());
            if (code == 8)
            {
                btnRestart.Enabled = true;
                return;
            }

            if (code == 0)
            {
                ChangeStatuWithTranslate(RestartSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(RestartFailedTips.ToString());
            }
            btnRestart.Enabled = true;
        }

        private void cmbBackContent_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbMode.Text.Trim() != string.Empty)
            {
                cmbMode.Enabled = false;

                // The selected index is written as-is to register 0x10 and saved.
                var code = WriteReg(0x10, (short)cmbMode.SelectedIndex, true, SetModeTips.ToString());

                cmbMode.Enabled = true;


                if (code == 8)
                {
                    return;
                }
                if (code == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        private void cmbRotateMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRotateMethod.Text.Trim() != string.Empty)
            {
                cmbRotateMethod.Enabled = false;

                // The selected index is written as-is to register 0x15 and saved.
                var code = WriteReg(0x15, (short)cmbRotateMethod.SelectedIndex, true, SetRotationModeTips.ToString());

                cmbRotateMethod.Enabled = true;


                if (code == 8)
                {
                    return;
                }
                if (code == 0)
                {
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        private void btnAngleSet_Click(object sender, EventArgs e)
        {
            String str = txtAnlge.Text;
            double x;
            Int16 sent;
            try
            {
                x = Double.Parse(str);
                // Input outside 0 to 360 is rejected before conversion; text that does not parse
                // lands in the catch below.
                if (x < 0 || x > 360)
                {
                    MessageBox.Show(RangeTips.ToString());
                    return;
                }
                // The angle becomes a fraction of 0x8000, e.g. 90 gives 0.25 × 32768 = 8192; the
                // cast truncates any fractional part.
                sent = (Int16)((x / 360.0) * 0x8000);
            }
            catch
            {
                MessageBox.Show(PleaseNumbersTips.ToString());
                return;
            }
            btnAngleSet.Enabled = false;
            var code = WriteReg(0x11, sent, true, SetAngleTips.ToString());
            btnAngleSet.Enabled = true;
            if (code == 8)
            {
                return;
            }
            if (code == 0)
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        private void btnTrunsNumberSet_Click(object sender, EventArgs e)
        {
            String str = txtTrunsNumber.Text;
            Int16 sent;
            try
            {
                // Int16.Parse throws on text outside the short range, which shows the same "enter
                // numbers" message as non-numeric text.
                sent = Int16.Parse(str);
            }
            catch
            {
                MessageBox.Show(PleaseNumbersTips.ToString());
                return;
            }
            btnTrunsNumberSet.Enabled = false;
            var code = WriteReg(0x12, sent, true, revolutionsTips.ToString());
            btnTrunsNumberSet.Enabled = true;
            if (code == 8)
            {
                return;
            }
            if (code == 0)
            {
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        private void btnSamplingTimeSet_Click(object sender, EventArgs e)
        {
            String str = txtSamplingTime.Text;
            int sent;
            try
            {
                sent = int.Parse(str);
                if (sent < 1)
                {
                    MessageBox.Show(NotLessTips.ToString());
                    return;
                }
            }
            catch
            {
                MessageBox.Show(PleaseNumbersTips.ToString());
                return;
            }
            // The device stores tenths, so the entered value is multiplied by 10, e.g. 5 is sent
            // as 50 and UpdateReg shows it back as 5.
            sent *= 10;
            btnSamplingTimeSet.Enabled = false;
            var code = WriteReg(0x17, (short)sent, true, SetSamplingTimeTips.ToString());
            btnSamplingTimeSet.Enabled = true;
            if (code == 8)
            {
                return;
            }
            if (code == 0)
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
