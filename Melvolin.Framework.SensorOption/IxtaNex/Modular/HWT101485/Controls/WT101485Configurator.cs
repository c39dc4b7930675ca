/*
 * Configures the sensor by reading and writing its registers through DeviceModel and showing the
 * values in WinForms controls. Ready subscribes DeviceModel_OnKeyUpdate, and OnCloseing
 * unsubscribes it. ReadParameterTh sends register reads from a worker thread. Each reply arrives
 * as a hex key and decimal value, is marshalled to the UI thread and applied to the controls by
 * UpdateReg. User actions call WriteReg, which pauses auto-reading while it sends its frames. The
 * bStatu flag stops the rate combo boxes from writing back values that a read has just filled in.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Utils;




namespace Melvolin.IxtaNex.Modular.HWT101485.Controls
{
    ///<summary>产品名称:性能产品传感器参数配置器 
    ///描述：用于WT101485性能产品传感器的专用参数配置Control
    ///</summary>
    public partial class WT101485Configurator : WinformConfigurator
    {
        /// <summary>
        /// Set on the first 0x74 reply, so only that reply moves the gyroscope checkbox and the
        /// enabled state of its dependent controls.
        /// </summary>
        bool bolGyroscope=false;
        /// <summary>
        /// 1 while ReadParameterTh runs: the rate combo boxes filled from replies then send nothing.
        /// </summary>
        byte bStatu = 0;
        /// <summary>
        /// Each Lang holds a Chinese and an English text; the code uses its ToString() result for
        /// labels and status messages.
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang VersionTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN="版本号",EN="Version"};
        private Framework.Core.Modular.Language.Entity.Lang offlineTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "离线", EN = "offline" };
        private Framework.Core.Modular.Language.Entity.Lang ZAxisTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "Z轴归零", EN = "The Z axis to zero" };
        private Framework.Core.Modular.Language.Entity.Lang CommunicationRateTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "通讯速率", EN = "Communication rate" };
        private Framework.Core.Modular.Language.Entity.Lang  saveTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "保存", EN = "save" };
        private Framework.Core.Modular.Language.Entity.Lang ReturnRateTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "回传速率", EN = "Return rate" };
        private Framework.Core.Modular.Language.Entity.Lang GyroscopeTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "陀螺仪自动校准", EN = "Gyroscope automatic calibration" };
        private Framework.Core.Modular.Language.Entity.Lang GyroscopeStaticTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "陀螺仪静态阈值", EN = "Gyroscope static threshold" };
        private Framework.Core.Modular.Language.Entity.Lang TriggeringTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "触发时间", EN = "Triggering time" };
        private Framework.Core.Modular.Language.Entity.Lang thresholdTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "陀螺仪静态阈值", EN = "Gyroscope static threshold" };

        public WT101485Configurator() : base()
        {
            InitializeComponent();
        }

        #region 写入和读取寄存器
        ///<summary>写寄存器
        ///</summary>
        private int WriteReg(byte Addr, short sData, bool isSave, string strDescribe)
        {
            // Returns 0 once the frames are sent, or 1 when the device has no readable ADDR value,
            // in which case nothing is sent.
            int ret = 0;
            byte DeviceAddr = 0;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out DeviceAddr) == true)
            {
                // Auto-reading is paused while the frames go out and is resumed after the status
                // update below.
                DataProcessorContext.AutoReadPause = true;

                List<byte[]> frames = new List<byte[]>();
                // Frame order is a fixed write to register 0x69, then the value, then an optional
                // write of 0x0000 to register 0x00. For example, WriteReg(0x03, 5, true, ...)
                // sends three frames: 0x69, then 0x03=5, then 0x00=0.
                frames.Add(Modbus16Utils.GetWrite(DeviceAddr, 0x69, 0xb588));
                frames.Add(Modbus16Utils.GetWrite(DeviceAddr, Addr, sData));
                if (isSave)
                    frames.Add(Modbus16Utils.GetWrite(DeviceAddr, 0x00, 0x0000));
                //逐条发送命令
                for (int i = 0; i < frames.Count; i++)
                {
                    DeviceModel.SendProtocolData(frames[i]);
                }

                ChangeStatuWithTranslate(strDescribe);

                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return 1;
            }
            return ret;
        }



        ///<summary>读寄存器
        ///</summary>
        private int ReadReg(byte Addr, string strDescribe)
        {
            // Sends a read of 0x04 registers starting at Addr and reports only whether sending
            // worked: 0 on success, -1 if ADDR is missing or the send throws. Values do not come
            // back through the return value.
            byte DeviceAddr = 0;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out DeviceAddr) == true)
            {
                try
                {
                    byte[] command = Modbus16Utils.GetRead(DeviceAddr, Addr, 0x04);
                    DeviceModel.SendProtocolData(command);
                    //读取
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



        #region 父类方法

        public override void Ready()
        {
            // Removing the handler before adding it leaves exactly one subscription, even if Ready
            // runs more than once.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;

            // The version text is the localized prefix followed by whatever the device model holds
            // under VersionNumber.
            versionNumberLabel.Text = VersionTips.ToString()+DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        public override void OnCloseing()
        {
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// 数据输入进行更新
        /// </summary>
        /// <param name="deviceModel"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            byte reg;
            short data;

            // Both parts must parse, or the update is ignored. The key is read as a hex register
            // and the value as a decimal short. Example: key "74" with value "1" gives reg 0x74
            // and data 1. A value of "40000" fails to parse as a short, so nothing changes.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out data) && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out reg))
            {
                // Invoke runs UpdateReg on the UI thread and blocks the caller until it finishes;
                // the argument 1 is unused by the lambda.
                this.Invoke(new Action<int>((input) =>
                {
                    UpdateReg(reg, data);
                }), 1);

            }
        }


        public override void ReadParameterTh()
        {
            // While this is 1, the rate combo boxes skip their writes when replies set their
            // selected index.
            bStatu = 1;
            this.Invoke(new Action<int>((input) =>
            {
                //提示
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = offlineTips.ToString();
                pictureBox1.BackColor = System.Drawing.Color.Red;
                // The whole control stays disabled until every read request has been sent.
                this.Enabled = false;
            }), 1);


            DataProcessorContext.AutoReadPause = true;
            List<byte> regs = new List<byte>()
            {
                0x04,
                0x74,
                0x71,
                0x6E,
                0x6F
            };
            // After sorting, the order is 0x04, 0x6E, 0x6F, 0x71, 0x74.
            regs.Sort();
            for (int i = 0; i < regs.Count; i++)
            {
                // Clears the stored value under the two-digit hex key, the same format OnKeyUpdate
                // parses. For example, 0x6E becomes "6E".
                DeviceModel.RemoveKey(regs[i].ToString("X2"));
                // "Read configuration" is 18 characters, and 18 + 6 % (i + 1) pads it to 18, 18,
                // 18, 20 and 19 for i = 0 to 4. That adds 0, 0, 0, 2 and 1 dots.
                ReadReg(regs[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }

            this.Invoke(new Action<int>((input) =>
            {
                //提示
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);

            // Replies arriving during this half second still find bStatu set, so they fill the
            // combo boxes without writing back.
            Thread.Sleep(500);
            DataProcessorContext.AutoReadPause = false;
            bStatu = 0;
        }

        /// <summary>
        /// 状态设置带翻译
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Routes through Invoke so workers can call it, and the caller waits until the label
            // is set.
            this.Invoke(new Action<int>((input) =>
            {
                statusLabel.Text = msg;
            }), 1);

        }
        #endregion




        #region 

        public delegate void StatuBarHandler(byte code, string msg);

        /// <summary>
        /// 更新寄存器
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(byte Addr, short sData)
        {
            // An index outside the combo box's item range is ignored, so the selection never
            // throws.
            if (Addr == 0x03 && sData >= 0 && sData < cmbWT101RRate.Items.Count)
            {
                cmbWT101RRate.SelectedIndex = sData;
            }
            if (Addr == 0x04 && sData >= 0 && sData < cmbWT101CRate.Items.Count)
            {
                cmbWT101CRate.SelectedIndex = sData;
            }
            if (Addr == 0x71)
            {
                Console.WriteLine("0x71="+sData.ToString());
                txtThreshold.Text = sData.ToString();
            }
            else if (Addr == 0x74)
            {
                Console.WriteLine("0x74="+sData.ToString());
                if(bolGyroscope == false)
                {
                    bolGyroscope = true;
                    // A value of 1 checks the box, and any other value clears it. With
                    // auto-calibration on, the manual group is disabled and the threshold box and
                    // button are enabled; with it off, the reverse applies.
                    chkAutomatic_Calibration_of_Gyroscope.Checked = ((sData == 0x01) ? true : false);
                    groupBox1.Enabled = !chkAutomatic_Calibration_of_Gyroscope.Checked;
                    btnThresholdSet.Enabled = !groupBox1.Enabled;
                    txtThreshold.Enabled = btnThresholdSet.Enabled;
                }
            }

            else if (Addr == 0x6E)
            {
                txtTriggerTimes.Text = sData.ToString();
            }

            else if (Addr == 0x6F)
            {
                txtStaticTh.Text = sData.ToString();
            }

        }

        /// <summary>
        /// Returns the control's current height.
        /// </summary>
        public int get_UserControlHeghit()
        {
            return this.Height;
        }
        #endregion


        #region 按键
        //Z轴归零
        private void btnWT101_ZeroZAngle_Click(object sender, EventArgs e)
        {
            // The write runs synchronously on the UI thread, so the button is disabled only for
            // the duration of the send.
            btnWT101_ZeroZAngle.Enabled = false;
            WriteReg(0x76, 0x0000, true, ZAxisTips.ToString());

            btnWT101_ZeroZAngle.Enabled = true;
        }

        /// <summary>
        /// 通讯速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbWT101CRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo boxes filled by a read write nothing back.
            if (bStatu != 0)
                return;
            // The sequence is: write the new index to 0x04 and save, wait 100 ms, switch the local
            // serial port to the baud shown in the combo text (int.Parse needs it to be an
            // integer), save again, then broadcast the device name.
            cmbWT101CRate.Enabled = false;
            WriteReg(0x04, (short)this.cmbWT101CRate.SelectedIndex, true, CommunicationRateTips.ToString());
            Thread.Sleep(100);
            DeviceModel.SetSerialPortBaud(int.Parse(cmbWT101CRate.Text));
            WriteReg(0x00, 0x0000, true, saveTips.ToString());
            SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);

            cmbWT101CRate.Enabled = true;
        }
        /// <summary>
        /// 回传速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbWT101RRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bStatu != 0)
                return;
            // The selected index itself is the value written to register 0x03.
            cmbWT101RRate.Enabled = false;
            WriteReg(0x03, (short)this.cmbWT101RRate.SelectedIndex, true, ReturnRateTips.ToString());

            cmbWT101RRate.Enabled = true;
        }
        //陀螺仪自动校准
        private void chkAutomatic_Calibration_of_Gyroscope_CheckedChanged(object sender, EventArgs e)
        {
            chkAutomatic_Calibration_of_Gyroscope.Enabled = false;
            // Writes 1 or 0 to register 0x74, then applies the same enable rule that UpdateReg
            // uses for a 0x74 reply.
            WriteReg(0x74, (short)((chkAutomatic_Calibration_of_Gyroscope.Checked == true) ? 0x01 : 0x00), true, GyroscopeTips.ToString());
            groupBox1.Enabled = !chkAutomatic_Calibration_of_Gyroscope.Checked;
            btnThresholdSet.Enabled = !groupBox1.Enabled;
            txtThreshold.Enabled = btnThresholdSet.Enabled;
            chkAutomatic_Calibration_of_Gyroscope.Enabled = true;
        }
        //只能用数字
        private void txtThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 (backspace) is allowed. Every other non-digit, including '-', is
            // blocked. The three numeric text boxes share this handler.
            if (e.KeyChar == 8)
                return;
            if (e.KeyChar < '0' || e.KeyChar > '9')
                e.Handled = true;

        }

        //陀螺仪静态阈值
        private void btnThresholdSet_Click(object sender, EventArgs e)
        {
            // An empty box does nothing. Text that does not fit a short, such as "40000", skips
            // the write but still re-enables the button.
            if (txtThreshold.Text != "")
            {
                btnThresholdSet.Enabled = false;
                short threshold;
                if (short.TryParse(txtThreshold.Text, out threshold))
                    WriteReg(0x71, threshold, true, GyroscopeStaticTips.ToString());
                btnThresholdSet.Enabled = true;
            }
        }
        //陀螺仪自动校准
        private void btnParmSetUp_Click(object sender, EventArgs e)
        {
            short triggerTimes, staticTh;
            // Both boxes must parse as shorts before anything is sent.
            if (txtTriggerTimes.Text != "" && txtStaticTh.Text != ""
                && short.TryParse(txtTriggerTimes.Text, out triggerTimes) && short.TryParse(txtStaticTh.Text, out staticTh))
            {
                btnParmSetUp.Enabled = false;
                // The trigger time is written without the save frame. After 200 ms, only the
                // static-threshold write appends the save frame to register 0x00.
                WriteReg(0x6E, triggerTimes, false, TriggeringTips.ToString());
                Thread.Sleep(200);
                WriteReg(0x6F, staticTh, true, thresholdTips.ToString());
                btnParmSetUp.Enabled = true;
            }
        }


        #endregion
    }
}
