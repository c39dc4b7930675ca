/*
 * Provides a WinForms panel that reads and writes a sensor's configuration registers, using
 * command frames built by Modbus16Utils and sent through DeviceModel. User edits go through
 * WriteReg: baud, address, measurement mode, working mode, restore and calibration. WriteReg sends
 * an unlock write, the value write and an optional save write while automatic reads are paused. A
 * configuration read runs ReadParameterTh on a background thread; it sets bStatu to 1 and sends
 * one read per register, and DeviceModel_OnKeyUpdate passes each reply to UpdateReg on the UI
 * thread. While bStatu is nonzero WriteReg returns 8, so combo box changes made by UpdateReg
 * during a read send nothing back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.FunctionHint.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
namespace Melvolin.IxtaNex.Modular.VL_WT53.Controls
{
    public class VL53_100Configurator : WinformConfigurator
    {
        /// <summary>
        /// Read state shared by the read thread and the UI thread: 0 is idle, 1 is set by
        /// ReadParameterTh while replies are being taken, and 2 is set by UpdateReg once the
        /// WorkStaus reply arrives during a read; ReadParameterTh puts it back to 0.
        /// </summary>
        private byte bStatu;

        public VL53_100Configurator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns 8 without sending anything while a read is running, -1 when DeviceModel has no
        /// byte ADDR entry, and otherwise 0 once all frames have been sent; every frame is
        /// addressed to the current ADDR value.
        /// </summary>
        private int WriteReg(byte Addr, short sData, bool isSave, string strDescribe)
        {
            if (this.bStatu != 0) return 8;
            int ret = 0;
            Byte addr;
            if (!DeviceModel.GetDeviceDataToByte("ADDR", out addr))
                return -1;

            // Automatic reads stay paused for the whole unlock, write and save sequence, and are
            // resumed only after the status text is set.
            DataProcessorContext.AutoReadPause = true;
            List<byte[]> listRegData = new List<byte[]>();
            // The unlock write to KEY1 always goes first, so the value write and the save write
            // follow it in the same batch.
            listRegData.Add(Modbus16Utils.GetWrite(addr, (int)Reg.KEY1, 46472)); //解锁
            listRegData.Add(Modbus16Utils.GetWrite(addr, Addr, sData));
            // With isSave true, a third frame writes 0 to SAVE after the value, for three frames
            // in all; with false only two are sent.
            if (isSave)
                listRegData.Add(Modbus16Utils.GetWrite(addr, (int)Reg.SAVE, 0)); //保存

            for (var i = 0; i < listRegData.Count; i++)
            {
                DeviceModel.SendProtocolData(listRegData[i], -1);
            }

            ChangeStatuWithTranslate(strDescribe);
            DataProcessorContext.AutoReadPause = false;
            return ret;
        }

        /// <summary>
        /// Sends one read frame of length 4 starting at RegAddr and returns 0; the reply is not
        /// read here but arrives later through DeviceModel_OnKeyUpdate.
        /// </summary>
        private int ReadReg(byte RegAddr, string strDescribe)
        {
            Byte addr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out addr))
            {
                try
                {
                    byte[] cmd = Modbus16Utils.GetRead(addr, RegAddr, 4);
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
        /// Invoke runs the setter on the UI thread, so both the read thread and the event handlers
        /// can call this; the int argument 1 is not used by the lambda.
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            Invoke(new Action<int>((input) =>
            {
                statusLabel.Text =(msg);
            }), 1);
        }

        /// <summary>
        /// Removing the handler before adding it keeps a single subscription when Ready is called
        /// more than once.
        /// </summary>
        public override void Ready()
        {
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            versionNumberLabel.Text = VersionTips.ToString() + this.DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }
        /// <summary>
        /// Clears AutoReadPause as well, so automatic reads do not stay paused if the panel closes
        /// during a read.
        /// </summary>
        public override void OnCloseing()
        {
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// Each Lang holds a Chinese and an English text; its ToString result is what the labels,
        /// status bar and message boxes show.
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
        /// Replies are used only while bStatu is exactly 1; once a WorkStaus reply has set it to 2,
        /// later replies of the same read are dropped.
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            if (1 != this.bStatu) return;
            short sData;
            byte RegKey;
            // The key is parsed as a hex register number and the value as a decimal short; for
            // example, key "0A" with value "3" calls UpdateReg(10, 3), and a pair that fails
            // either parse is ignored.
            if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out sData)
                && byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out RegKey))
            {
                Invoke(new Action<int>((input) =>
                {
                    UpdateReg(RegKey, sData);
                }), 1);

            }
        }


        /// <summary>
        /// Must run off the UI thread: the Invoke calls need the UI thread to be free, and the 500
        /// ms sleep would otherwise freeze the panel.
        /// </summary>
        public override void ReadParameterTh()
        {
            this.bStatu = 1;
            DataProcessorContext.AutoReadPause = true;
            Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                // The panel is shown offline and disabled until a reply to RSW in UpdateReg turns
                // the indicator green.
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                Enabled = false;
            }), 1);
            List<byte> regs = new List<byte>();
            regs.Add((byte)Reg.BAUD);
            regs.Add((byte)Reg.ADDR);
            regs.Add((byte)Reg.MODE);
            // Sorting sends the reads in ascending register order, whatever order the list was
            // filled in.
            regs.Sort();
            for (int iCounter = 0; iCounter < regs.Count; iCounter++)
            {
                // The key is removed in the same two-digit hex form that DeviceModel_OnKeyUpdate
                // parses back into a register number.
                DeviceModel.RemoveKey(regs[iCounter].ToString("X2"));
                // For each of the three indices 6 % (iCounter + 1) is 0, so the width is 18, which
                // is the length of "Read configuration".
                ReadReg(regs[iCounter], ("Read configuration").PadRight(18 + 6 % (iCounter + 1), '.'));
            }
            Invoke(new Action<int>((input) =>
            {
                this.ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);

            // Replies can still be handled during this wait because bStatu is 1; after it is reset
            // to 0 any late reply is ignored.
            Thread.Sleep(500);

            this.bStatu = 0;
            DataProcessorContext.AutoReadPause = false;
        }

        public int get_UserControlHeghit() { return Height; }

        /// <summary>
        /// Writes 1 to SAVE and saves, then writes 0 to SAVE, sets the address through SetAddr,
        /// announces the device name and reads the configuration again.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            btnDefault.Enabled = false;

            this.ChangeStatuWithTranslate("...");
            int nRet = WriteReg((byte)Reg.SAVE, (byte)1, true, RestoreSettingTips.ToString());
            // A result of 8 means a read is running, so the buttons are re-enabled and nothing
            // else happens.
            if (nRet == 8) { this.Enabled = true; btnDefault.Enabled = true; return; }
            if (nRet == 0)
            {
                this.ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                Thread.Sleep(50);
                this.DeviceModel.SetAddr("80");
                WriteReg((byte)Reg.SAVE, (byte)0, false, SaveTips.ToString());
                this.ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                base.SendAutomaticNamingDeviceBroadcast(base.DeviceModel.DeviceName);
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // Runs on a background thread so replies can reach the UI during the 500 ms wait.
                this.ReadParameter();
            }
            else
                this.ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            btnDefault.Enabled = true;
            this.Enabled = true;
        }

        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnFilterSet_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes 0x04 to register 0x37 without a save; the status bar then shows the success text
        /// whatever WriteReg returns.
        /// </summary>
        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            btnAcceleration.Enabled = false;
            //逻辑处理在下层 只发送命令
            WriteReg(0x37, 0x04, false, calibrationModuleTips.ToString()); //进行校准模块
            this.ChangeStatuWithTranslate(calibrationModuleSuccessTips.ToString());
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
            // Selection index i is sent as i + 1, which matches UpdateReg; for example, the third
            // item is written as 3.
            if (cmbBaud.Text.Trim() != string.Empty)//不为空
            {
                this.cmbBaud.Enabled = false;
                int nRet = WriteReg((byte)Reg.BAUD, (short)(this.cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString());
                this.cmbBaud.Enabled = true;
                if (nRet == 8) { return; }
                if (nRet == 0)
                {
                    Thread.Sleep(100);
                    // The serial port baud is changed only after the write at the old rate and a
                    // 100 ms wait, so the following save frame goes out at the new rate.
                    this.DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    WriteReg((byte)Reg.SAVE, (byte)0, true, SaveTips.ToString());
                    this.ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
                }
                else
                    this.ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        /// <summary>
        /// Parses the text as hex, so "7F" and "0x7F" both give 127. The 127 limit is checked
        /// before the byte conversion; text that is not hex gets the range message.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // An empty box gets the blank message; any other text goes to the hex parse below.
            if (this.tbAddr.Text == string.Empty) { MessageBox.Show(IsNotNullTips.ToString()); return; }
            int nAddr;
            try { nAddr = Convert.ToInt32(this.tbAddr.Text, 16); }
            catch (Exception) { MessageBox.Show(ValueRangeTips.ToString()); return; }
            if (nAddr > 127) { MessageBox.Show(ValueRangeTips.ToString()); return; }
            byte bVal = 0;
            this.btnChange.Enabled = false;
            bVal = Convert.ToByte(this.tbAddr.Text, 16);

            int nRet = WriteReg((byte)Reg.ADDR, bVal, false, DeviceAddressTips.ToString());
            if (nRet == 8) { btnChange.Enabled = true; return; }
            if (nRet == 0)
            {
                Thread.Sleep(100);
                // The new address is stored before the save write because WriteReg takes its
                // target address from the ADDR entry; the value is stored in decimal, so 0x7F is
                // stored as "127".
                this.DeviceModel.SetDeviceData("ADDR", bVal.ToString());
                this.DeviceModel.SetAddr(bVal.ToString());
                WriteReg((byte)Reg.SAVE, (byte)0, false, SaveTips.ToString());
                this.ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);
            }
            else
                this.ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
            btnChange.Enabled = true;
        }

        /// <summary>
        /// Called on the UI thread for each reply taken during a read; a bad index throws, is
        /// caught below and is only written to the console.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            //数据更改
            try
            {
                // The first switch casts the byte to Reg for RSW, BAUD and ADDR; the second
                // compares the raw byte with MODE and WorkStaus, so one reply can match in both.
                switch ((Reg)Addr)
                {
                    case Reg.RSW: //设备在线
                        lbConnectStatus.Text = (OnlineTips.ToString());
                        pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;
                    case Reg.BAUD: //波特率
                        // Register values start at 1, so a value of 1 selects index 0; a value of
                        // 0, or one beyond the item count such as 8 with seven items, leaves the
                        // selection unchanged.
                        if (sData - 1 <= cmbBaud.Items.Count - 1 && sData - 1 >= 0)
                            cmbBaud.SelectedIndex = sData - 1;
                        break;
                    case Reg.ADDR: //设备地址
                        // Shows the address in hex with a "0x" prefix, for example 127 as "0x7F",
                        // which btnChange_Click can parse back.
                        this.tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                }
                switch (Addr)
                {

                    case (int)Reg.MODE: //测量模式
                        // Setting SelectedIndex raises cmbTestMode_SelectedIndexChanged, but
                        // WriteReg returns 8 there because bStatu is nonzero during the read.
                        this.cmbTestMode.SelectedIndex = sData;
                        break;
                    case (int)Reg.WorkStaus: //工作模式
                        this.cmbWorkMode.SelectedIndex = sData;
                        if (bStatu == 1)
                            bStatu = 2;
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("err:" + ex.Message);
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
            if (cmbTestMode.Text.Trim() != string.Empty)//不为空
            {
                this.cmbTestMode.Enabled = false;
                // The selection index is written directly as the register value, so the four items
                // give values 0 to 3.
                int nRet = WriteReg((byte)Reg.MODE, (short)(this.cmbTestMode.SelectedIndex), true, MeasurementModelTips.ToString());
                this.cmbTestMode.Enabled = true;
                if (nRet == 8) { return; }
                if (nRet == 0)
                {
                    this.ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
                else
                    this.ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        private void cmbWorkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbWorkMode.Text.Trim() != string.Empty)
            {
                this.cmbWorkMode.Enabled = false;
                // The three items map to register values 0 to 2 by their index.
                int nRet = WriteReg((byte)Reg.WorkStaus, (short)(this.cmbWorkMode.SelectedIndex), true, WorkingModeTips.ToString());
                this.cmbWorkMode.Enabled = true;
                if (nRet == 8) { return; }
                if (nRet == 0)
                {
                    this.ChangeStatuWithTranslate(SetSuccessTips.ToString());
                }
                else
                    this.ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            toolStripMenuItem2.Enabled = false;
            // The menu item stays disabled until the read thread finishes; IsBackground lets the
            // process exit while a read is still running.
            new Thread(() =>
            {
                ReadParameterTh();
                Invoke(new Action(() => { toolStripMenuItem2.Enabled = true; }));
            }) { IsBackground = true }.Start();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VL53_100Configurator));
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
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.btnDefault = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.gb2.SuspendLayout();
            this.gb1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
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
            this.functionHintJumpLink3.JumpLinkChinese = "https://docs.sensorhelp.example/docs/module#vmDP0";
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
            resources.GetString("cmbTestMode.Items2"),
            resources.GetString("cmbTestMode.Items3")});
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
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.sensorhelp.example/docs/module#vBvhO";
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
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.sensorhelp.example/docs/module#GKWC7";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            this.functionHintJumpLink2.Name = "functionHintJumpLink2";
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
            // VL53_100Configurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Name = "VL53_100Configurator"; 
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-created container, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblCommunication_rate;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Label lbldevice_address;
        /// <summary>
        /// Seven baud items are loaded from resources; their text must parse as an int because
        /// cmbBaud_SelectedIndexChanged passes it to SetSerialPortBaud.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Button btnAcceleration;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label versionNumberLabel;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        /// <summary>
        /// Its index is read back from WorkStaus replies in UpdateReg and written to WorkStaus when
        /// it changes.
        /// </summary>
        private ComboBox cmbWorkMode;
        private Label label3;
        /// <summary>
        /// Its index is read back from MODE replies in UpdateReg and written to MODE when it
        /// changes.
        /// </summary>
        private ComboBox cmbTestMode;
        private Label label2;
        private GroupBox groupBox1;
        private MenuStrip menuStrip1;
        /// <summary>
        /// Its click starts ReadParameterTh on a background thread.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem2;
        private FunctionHintJumpLink functionHintJumpLink3;
        private FunctionHintJumpLink functionHintJumpLink1;
        private FunctionHintJumpLink functionHintJumpLink2;
    }
}
