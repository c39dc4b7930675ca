/*
 * Gives one CAN-attached device a configuration panel that turns user edits into register writes
 * and turns device replies back into control values. Every register write goes through WriteReg,
 * which sends three framed commands, pausing 50 ms after each, while the context's automatic
 * reading is paused. Reads go through ReadReg, which sends one request and gets no answer back
 * directly: replies arrive later as OnKeyUpdate events. Ready and OnCloseing attach and detach
 * that event, and each reply is marshalled to the UI thread and handed to UpdateReg, which maps a
 * register number to the control it fills. The shared bStatu flag is set for the length of a
 * ReadParameterTh pass, and WriteReg refuses with code 8 while it is set, so control changes
 * caused by incoming replies are not written back during the pass.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;

namespace Melvolin.IxtaNex.Modular.JYME02CAN.Controls
{
    /// <summary>
    /// 设备配置控制器
    /// </summary>
    public partial class JY_ME02_CANConfigurator: Framework.Core.Modular.Sensor.Modular.Configurator.Controls.WinformConfigurator
    {
        #region Language
        /// <summary>
        /// Bilingual text pairs; the code passes their ToString() result to the status bar and to
        /// message boxes wherever it shows this text.
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang OfflineTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "离线",
            EN = "offline"
        };

        private Framework.Core.Modular.Language.Entity.Lang OnlineTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "在线",
            EN = "online"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置成功！",
            EN = "Setting succeeded!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置失败！",
            EN = "Setting failed!"
        };


        private Framework.Core.Modular.Language.Entity.Lang SetCommunicationTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置通讯速率",
            EN = "Set communication rate"
        };

        private Framework.Core.Modular.Language.Entity.Lang RetrievalRateTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "回传速率",
            EN = "Retrieval rate"
        };

        private Framework.Core.Modular.Language.Entity.Lang IsNotNullTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "不可为空！",
            EN = "Cannot be blank!"
        };

        private Framework.Core.Modular.Language.Entity.Lang ValueRangeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "取值范围：0~7F",
            EN = "Value range: 0~7F"
        };

        private Framework.Core.Modular.Language.Entity.Lang DeviceAddressTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设备地址",
            EN = "Device address"
        };

        private Framework.Core.Modular.Language.Entity.Lang DeviceAddressSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "更改设备地址成功！",
            EN = "Successfully changed the device address!"
        };

        private Framework.Core.Modular.Language.Entity.Lang WorkingModeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "工作模式",
            EN = "Working mode"
        };

        private Framework.Core.Modular.Language.Entity.Lang RestoreSettingTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "恢复设置",
            EN = "Restore setting"
        };

        private Framework.Core.Modular.Language.Entity.Lang RestoreSetSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "恢复设置成功！",
            EN = "Restore settings successfully!"
        };

        private Framework.Core.Modular.Language.Entity.Lang RestoreSetFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "恢复设置失败！",
            EN = "Restore settings failed!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SaveTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "保存",
            EN = "save"
        };

        private Framework.Core.Modular.Language.Entity.Lang restartTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "重启",
            EN = "restart"
        };

        private Framework.Core.Modular.Language.Entity.Lang RestartSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "重启成功！",
            EN = "Restart the success!"
        };

        private Framework.Core.Modular.Language.Entity.Lang RestartFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "重启失败！",
            EN = "Restart the failed!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetModeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置模式",
            EN = "Set the mode"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetRotationModeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置旋转方式",
            EN = "Set the rotation mode"
        };

        private Framework.Core.Modular.Language.Entity.Lang RangeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "范围是 0 - 360",
            EN = "The range is 0-360"
        };

        private Framework.Core.Modular.Language.Entity.Lang PleaseNumbersTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "请输入数字",
            EN = "Please enter the Numbers"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetAngleTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置角度",
            EN = "Set the Angle"
        };

        private Framework.Core.Modular.Language.Entity.Lang revolutionsTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置转数",
            EN = "Set the number of revolutions"
        };

        private Framework.Core.Modular.Language.Entity.Lang NotLessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "不能小于1",
            EN = "Not less than 1"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetSamplingTimeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置采样时间",
            EN = "Set the sampling time"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetCANBaudTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置CAN波特率",
            EN = "Set CAN baud rate"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetReturnContentTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置回传内容",
            EN = "Set the returned content"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetReturnedSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置回传内容成功！",
            EN = "Set returned content success!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetReturnedFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置回传内容失败！",
            EN = "Set returned content failed!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetReturnRateTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置回传速率",
            EN = "Set of return rate"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetReturnRateSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置回传速率成功！",
            EN = "Set of return rate of success!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetReturnRateFailureTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置回传速率失败！",
            EN = "Set back rate of failure!"
        };
        #endregion
        string[] GyroParms = new string[] { "", "", "", "" };//记录陀螺仪参数
        public JY_ME02_CANConfigurator() : base()
        {
            // The designer-built controls must exist before the label below can be touched.
            InitializeComponent();
            // Starts the version label blank; nothing in this class fills it later.
            this.versionNumberLabel.Text = "";
        }

        /// <summary>
        /// Busy flag shared by ReadParameterTh and WriteReg: it is set to 1 only for the duration
        /// of a read pass, and every write checks it first.
        /// </summary>
        byte bStatu = 0;////设备当前状态 0：空闲 1：忙
        private int WriteReg(byte Addr, short sData, bool isSave, string strDescribe)
        {
            // Code 8 means "busy, nothing sent"; every caller checks for 8 first and returns at
            // once, without touching the status text.
            if (bStatu != 0) { return 8; }

            int res = 0;
            // Automatic reading stays paused for the whole three-frame sequence and is released
            // again before returning.
            DataProcessorContext.AutoReadPause = true;
            var data = new System.Collections.Generic.List<byte[]>();
            // Each frame is five bytes starting with 0xFF 0xAA. The first and last frames are
            // fixed and the middle one carries the register.
            data.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
            // The value goes low byte first: sData 0x1234 gives the bytes 0x34, 0x12, and sData -1
            // gives 0xFF, 0xFF.
            data.Add(new byte[] { 0xFF, 0xAA, Addr, (byte)sData, (byte)(sData >> 8) });
            data.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });

            // Frames go out in list order, and the 50 ms sleep after each one blocks the calling
            // thread for about 150 ms per write in total.
            for (int i = 0; i < data.Count; i++)
            {
                DeviceModel.SendProtocolData(data[i]);
                Thread.Sleep(50);
            }

            ChangeStatuWithTranslate(strDescribe);
            DataProcessorContext.AutoReadPause = false;
            // res is initialized to 0 and never reassigned in this method, so callers receive
            // either 8 from the busy check or 0 from here.
            return res;
        }

        /// <summary>
        /// 读取寄存器的值
        /// </summary>
        /// <param name="RegAddr"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        private int ReadReg(byte RegAddr, string strDescribe)
        {
            // The request is the header, the fixed byte 0x27 and the register number; the last
            // byte is always 0 because a byte shifted right by 8 is 0.
            byte[] data = new byte[] { 0xff, 0xaa, 0x27, RegAddr, (byte)(RegAddr >> 8) };
            DeviceModel.SendProtocolData(data);
            // The status text changes as soon as the request is sent; any reply arrives later
            // through DeviceModel_OnKeyUpdate.
            ChangeStatuWithTranslate(strDescribe);
            return 0;
        }

        /// <summary>
        /// Writes msg unchanged into the status bar. The work is done through Invoke so it runs on
        /// the UI thread even when the caller is a background thread; when called on the UI thread,
        /// Invoke runs it directly.
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            this.Invoke(new Action<int>((input) =>
            {
                this.statusLabel.Text = msg;
            }), 1);

        }
        /// <summary>
        /// 一些需要在配置界面显示出来之前的初始化处理
        /// </summary>
        public override void Ready()
        {
            // Removing before adding keeps exactly one subscription, even if Ready is called more
            // than once; removing a handler that was never attached does nothing.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            this.DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
        }
        /// <summary>
        /// 当关闭界面时触发
        /// </summary>
        public override void OnCloseing()
        {
            // Detaching here stops late replies from updating a panel that is closing, and the
            // pause flag is cleared so automatic reading is not left paused.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// Keys are register numbers in hex and values are decimal integers, both parsed with the
        /// invariant culture. For example, key "1A" with value "18" becomes register 0x1A with
        /// value 18, which UpdateReg shows as "0x12". If either part fails to parse, the update is
        /// dropped.
        /// </summary>
        private void DeviceModel_OnKeyUpdate(Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel, string key, string value)
        {

            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out short v)
                && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out byte reg))
            {
                // Invoke blocks this event's thread until the UI thread runs UpdateReg, which is
                // why a read pass on the UI thread must keep pumping messages.
                this.Invoke(new Action<int>((input) =>
                {
                    UpdateReg(reg, v);
                }), 1);
            }
        }
        /// <summary>
        /// Sends a read request for each of nine registers, then waits 500 ms so the replies can
        /// land before writes are allowed again. The panel is shown as offline until a reply for
        /// register 2 turns it online.
        /// </summary>
        public override void ReadParameterTh()
        {
            // Set before anything else, so that combo box changes triggered by replies hit the
            // busy check in WriteReg instead of sending writes.
            bStatu = 1;
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                this.lbConnectStatus.Text = OfflineTips.ToString();
                this.pictureBox1.BackColor = System.Drawing.Color.Red;
                // The whole panel stays disabled until every request has been sent.
                this.Enabled = false;
            }), 1);

            // The list is already in ascending order, so Sort leaves it as 2, 3, 4, 0x10, 0x11,
            // 0x12, 0x15, 0x17, 0x1A. Register 2 is requested first.
            var addrList = new System.Collections.Generic.List<byte> { 2, 3, 4, 0x10, 0x11, 0x12, 0x15, 0x17, 0x1A };
            addrList.Sort();


            for (int i = 0; i < addrList.Count; i++)
            {
                var Current = addrList[i];
                //设置变化，才会有回显数据
                DeviceModel.RemoveKey(Current.ToString("X2"));
                // The dots only animate the status text. "Read configuration" is 18 characters
                // long and gets padded to 18 + 6 % (i + 1). For i = 3 that is 20, for i = 4 it is
                // 19, for i = 5 it is 18, and from i = 6 on it is 24.
                ReadReg(Current, "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }
            // The panel is re-enabled and reports completion before the 500 ms wait, while bStatu
            // is still 1, so replies that arrive in that window still cannot cause writes.
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // From a worker thread a plain sleep is enough, because the UI thread stays free to
            // run the Invoke calls made by incoming replies.
            if (this.InvokeRequired)
            {
                System.Threading.Thread.Sleep(500);
            }
            else
            {
                // On the UI thread, queued reply updates must run during the wait.
                var waitUntil = DateTime.Now.AddMilliseconds(500);
                while (DateTime.Now < waitUntil)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
            // From here on, a SelectedIndex change made by UpdateReg reaches the write handlers
            // the same way a user's selection does.
            bStatu = 0;
        }

        //恢复出厂设置
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // The whole panel and the button are disabled for the sequence and re-enabled on both
            // the busy exit and the normal exit.
            this.Enabled = false;
            this.btnDefault.Enabled = false;
            this.ChangeStatuWithTranslate("...");

            int res = 0;
            // Writes value 1 to register 0. The success branch then makes a second write to the
            // same register and reopens the device.
            res = WriteReg(00, 1, true, RestoreSettingTips.ToString());

            if (res == 8)
            {
                this.Enabled = true;
                this.btnDefault.Enabled = true;
                return;
            }

            // Only 0 reaches here, because 8 has already returned above.
            if (res == 0)
            {
                this.ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                System.Threading.Thread.Sleep(50);
                // The local model is pointed at address text "80" and baud 230400 before the
                // follow-up write, so that write and the reopen use these settings.
                this.DeviceModel.SetAddr("80");
                this.DeviceModel.SetSerialPortBaud(230400);
                // The result of this second write overwrites res but is not checked.
                res = WriteReg(0x00, 0 , false, SaveTips.ToString());
                this.ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                base.SendAutomaticNamingDeviceBroadcast(base.DeviceModel.DeviceName);
                this.DeviceModel.ReOpen();
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // Re-reading refreshes every control from the device; the buttons are only
                // re-enabled after this finishes, since it runs on the UI thread.
                ReadParameterTh();
            }
            else
            {
                this.ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
            this.btnDefault.Enabled = true;
            this.Enabled = true;

        }
        /// <summary>
        /// The selected index itself is the register value, so index 0 writes 0; UpdateReg maps a
        /// returned value back to the same index.
        /// </summary>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the write when no item text is shown.
            if (this.cmbBaud.Text.Trim() != string.Empty)
            {
                // The box is disabled only while WriteReg blocks, and is re-enabled before the
                // result is checked.
                this.cmbBaud.Enabled = false;
                var res = WriteReg(0x04, (short)cmbBaud.SelectedIndex, true, SetCANBaudTips.ToString());
                this.cmbBaud.Enabled = true;

                if (res == 8) { return; }

                if (res == 0)
                {
                    // The device is reopened only after a write that was actually sent.
                    this.DeviceModel.ReOpen();
                    this.ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
                else { this.ChangeStatuWithTranslate(SetFailedTips.ToString()); }
            }
        }
        //改变设备地址
        private void btnChange_Click(object sender, EventArgs e)
        {

            // Input is hexadecimal; Convert.ToInt32 with base 16 also accepts a leading "0x", so
            // the "0x12" text that UpdateReg writes can be sent back unchanged.
            if (this.tbAddr.Text == string.Empty)
            { 
                System.Windows.Forms.MessageBox.Show(IsNotNullTips.ToString());
                return; 
            }
            int addrValue;
            try
            {
                // Bad hex digits and overflow both throw and end in the range message. Eight hex
                // digits can also parse to a negative number, for example "FFFFFFFF" gives -1.
                addrValue = Convert.ToInt32(this.tbAddr.Text, 16);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            // Allows 0 to 0x7F: "0x7F" (127) passes, while "80" (128) is rejected.
            if (addrValue > 0x7F || addrValue < 0)
            { 
                System.Windows.Forms.MessageBox.Show(ValueRangeTips.ToString());
                return; 
            }

            byte addr = 0;

            this.btnChange.Enabled = false;
            // Parses the same text again as a byte; the range check above guarantees it fits.
            addr = Convert.ToByte(this.tbAddr.Text, 16);

            var res = WriteReg(0x1A, addr, false, DeviceAddressTips.ToString());
            if (res == 8)
            {
                this.btnChange.Enabled = true;
                return;
            }

            if (res == 0)
            {
                System.Threading.Thread.Sleep(100);
                // Passes the address to the model as decimal text, so 0x12 becomes "18".
                this.DeviceModel.SetAddr(addr.ToString());
                // The result of this follow-up write to register 0 is not checked.
                WriteReg(0x00, 0, false, SaveTips.ToString());
                this.ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                base.SendAutomaticNamingDeviceBroadcast(base.DeviceModel.DeviceName);
            }
            else
            {
                this.ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
            this.btnChange.Enabled = true;
        }
        /// <summary>
        /// 界面控件的值更新
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                // Every combo box case ignores values that fall outside its item range, so a bad
                // reply leaves the current selection alone.
                switch (Addr)
                {
                    case 0x02:///回传内容
                        // A reply for register 2 is the only thing that marks the panel as online.
                        this.lbConnectStatus.Text = OnlineTips.ToString();
                        this.pictureBox1.BackColor = System.Drawing.Color.Lime;

                        // The register holds values starting at 1 for content: value 1 selects
                        // index 0, and 0 or anything past the item count is ignored.
                        if (sData - 1 < this.cmbBackContent.Items.Count && sData - 1 >= 0)
                            this.cmbBackContent.SelectedIndex = sData - 1;
                        break;
                    case 0x03:///回传速率
                        if (sData < this.cmbRate.Items.Count && sData >= 0)
                            this.cmbRate.SelectedIndex = sData;
                        break;
                    case 0x1A:///设备地址
                        // Always shown as hex with at least two digits, for example 18 gives
                        // "0x12".
                        this.tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                    case 0x04://CAN波特率
                        if (sData < this.cmbBaud.Items.Count && sData >= 0)
                            this.cmbBaud.SelectedIndex = sData;
                        break;
                    case 0x10://提示模式 
                        if (sData < this.cmbMode.Items.Count && sData >= 0)
                            this.cmbMode.SelectedIndex = sData;
                        break;
                    case 0x15://转动方法
                        if (sData < this.cmbRotateMethod.Items.Count && sData >= 0)
                            this.cmbRotateMethod.SelectedIndex = sData;
                        break;
                    case 0x11://设置角度
                        // Maps the raw value to degrees using 32768 = 360: 8192 shows "90.00" and
                        // -16384 shows "-180.00".
                        this.txtAnlge.Text = ((double)sData * 360 / 32768).ToString("f2");
                        break;
                    case 0x12://设置转数
                        this.txtTrunsNumber.Text = sData.ToString();
                        break;
                    case 0x17://采样时间
                        // Integer division by 10, so a raw 25 shows "2", and
                        // btnSamplingTimeSet_Click multiplies the entry by 10 again before
                        // writing.
                        this.txtSamplingTime.Text = (sData / 10).ToString();
                        break;

                    // These registers are accepted but change nothing on the panel.
                    case 0x13:
                        break;

                    case 0x14:
                        break;
                    case 0x16:
                        break;
                    case 0x18:
                        break;
                    case 0x19:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception from a control update only reaches the console, so the remaining
                // replies keep being processed.
                Console.WriteLine("err:" + ex.Message);
            }



        }

        /// <summary>
        /// Runs the read pass on the UI thread, so the message-pumping wait in ReadParameterTh is
        /// the branch that applies here.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.toolStripMenuItem2.Enabled = false;
            ReadParameterTh();
            this.toolStripMenuItem2.Enabled = true;

        }

      

        private void label6_Click(object sender, EventArgs e)
        {

        }

        //重启设备
        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.btnRestart.Enabled = false;
            this.ChangeStatuWithTranslate("...");

            int res = 0;
            // Writes 0xFF to register 0, the same register that btnDefault_Click writes 1 and 0
            // to.
            res = WriteReg(0x00, 0xFF, true, restartTips.ToString());

            if (res == 8)
            {
                this.btnRestart.Enabled = true;
                return;
            }

            if (res == 0)
            {
                this.ChangeStatuWithTranslate(RestartSuccessTips.ToString());
            }
            else
            {
                this.ChangeStatuWithTranslate(RestartFailedTips.ToString());
            }
            this.btnRestart.Enabled = true;
        }


        /// <summary>
        /// 修改回传内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBackContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index n is written as n + 1, the inverse of the n - 1 step that UpdateReg uses for
            // register 2.
            if (this.cmbBackContent.Text.Trim() != string.Empty)
            {
                this.cmbBackContent.Enabled = false;
                var res = WriteReg(0x02, (short)(cmbBackContent.SelectedIndex + 1), true, SetReturnContentTips.ToString());
                this.cmbBackContent.Enabled = true;

                if (res == 8) { return; }

                if (res == 0) { this.ChangeStatuWithTranslate(SetReturnedSuccessTips.ToString()); }
                else { this.ChangeStatuWithTranslate(SetReturnedFailedTips.ToString()); }
            }
        }
        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbRate.Text.Trim() != string.Empty)
            {
                this.cmbRate.Enabled = false;
                // As with the baud box, the index is the register value, and a successful write
                // does not reopen the device.
                var res = WriteReg(0x03, (short)cmbRate.SelectedIndex, true, SetReturnRateTips.ToString());
                this.cmbRate.Enabled = true;

                if (res == 8) { return; }

                if (res == 0) { this.ChangeStatuWithTranslate(SetReturnRateSuccessTips.ToString()); }
                else { this.ChangeStatuWithTranslate(SetReturnRateFailureTips.ToString()); }
            }
        }

        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbMode.Text.Trim() != string.Empty)
            {
                this.cmbMode.Enabled = false;
                // Writes the selected index to register 0x10; UpdateReg maps the value back to the
                // same index.
                var res = WriteReg(0x10, (short)cmbMode.SelectedIndex, true, SetModeTips.ToString());
                this.cmbMode.Enabled = true;

                if (res == 8) { return; }

                if (res == 0) { this.ChangeStatuWithTranslate(SetSuccessTips.ToString()); }
                else { this.ChangeStatuWithTranslate(SetFailedTips.ToString()); }
            }
        }

        private void cmbRotateMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbRotateMethod.Text.Trim() != string.Empty)
            {
                this.cmbRotateMethod.Enabled = false;
                // Writes the selected index to register 0x15; UpdateReg maps the value back to the
                // same index.
                var res = WriteReg(0x15, (short)cmbRotateMethod.SelectedIndex, true, SetRotationModeTips.ToString());
                this.cmbRotateMethod.Enabled = true;

                if (res == 8) { return; }

                if (res == 0) { this.ChangeStatuWithTranslate(SetSuccessTips.ToString()); }
                else { this.ChangeStatuWithTranslate(SetFailedTips.ToString()); }
            }
        }

        private void btnAngleSet_Click(object sender, EventArgs e)
        {
            string setAngle = this.txtAnlge.Text;
            double setAngle_double;
            short setAngle_short;
            try
            {
                // double.Parse uses the current culture. A format error lands in the catch below,
                // and values outside 0 to 360 return early.
                setAngle_double = double.Parse(setAngle);
                if (setAngle_double < 0 || setAngle_double > 360)
                {
                    MessageBox.Show(RangeTips.ToString());
                    return;
                }
                // Scales degrees so that 360 corresponds to 32768, the inverse of UpdateReg: 90
                // gives 8192, and 45.5 gives 4141.51, which truncates to 4141.
                setAngle_short = (short)(setAngle_double / 360 * 32768);
                
            }
            catch
            {
                MessageBox.Show(PleaseNumbersTips.ToString());
                return;
            }
                     
            this.btnAngleSet.Enabled = false;
            var res = WriteReg(0x11, setAngle_short, true, SetAngleTips.ToString());
            this.btnAngleSet.Enabled = true;

            if (res == 8) { return; }

            if (res == 0) { this.ChangeStatuWithTranslate(SetSuccessTips.ToString()); }
            else { this.ChangeStatuWithTranslate(SetFailedTips.ToString()); }
        }

        private void btnTrunsNumberSet_Click(object sender, EventArgs e)
        {
            string setRevolutions = this.txtTrunsNumber.Text;
            short setRevolutions_short;
            try
            {
                // short.Parse throws on non-numbers and on values outside -32768 to 32767, and
                // both cases show the "enter numbers" message.
                setRevolutions_short = short.Parse(setRevolutions);
            }
            catch
            {
                MessageBox.Show(PleaseNumbersTips.ToString());
                return;
            }

            this.btnTrunsNumberSet.Enabled = false;
            var res = WriteReg(0x12, setRevolutions_short, true, revolutionsTips.ToString());
            this.btnTrunsNumberSet.Enabled = true;

            if (res == 8) { return; }

            if (res == 0) { this.ChangeStatuWithTranslate(SetSuccessTips.ToString()); }
            else { this.ChangeStatuWithTranslate(SetFailedTips.ToString()); }
        }

        private void btnSamplingTimeSet_Click(object sender, EventArgs e)
        {
            string setSamplingTime = this.txtSamplingTime.Text;
            int setSamplingTime_num;
               
            try
            {
                // Accepts only whole numbers of at least 1. Parse errors show the "enter numbers"
                // message and values below 1 show the "not less than 1" message.
                setSamplingTime_num = int.Parse(setSamplingTime);
                if(setSamplingTime_num < 1)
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

            // Stored at ten times the entered value: an entry of 5 is sent as 50, and UpdateReg
            // divides it back to 5.
            setSamplingTime_num *= 10;

            this.btnSamplingTimeSet.Enabled = false;
            var res = WriteReg(0x17, (short)setSamplingTime_num, true, SetSamplingTimeTips.ToString());
            this.btnSamplingTimeSet.Enabled = true;

            if (res == 8) { return; }

            if (res == 0) { this.ChangeStatuWithTranslate(SetSuccessTips.ToString()); }
            else { this.ChangeStatuWithTranslate(SetFailedTips.ToString()); }
        }
    }
}
