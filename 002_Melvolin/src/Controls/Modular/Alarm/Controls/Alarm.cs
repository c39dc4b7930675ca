/*
 * Reads and writes a device's alarm settings through a form: X and Y angle limits, four alarm port
 * selectors, hold time, alarm level and trigger time. When the form is shown, button2_Click sends
 * read requests for the alarm register blocks through DeviceModel.ReadData. The public UpdateReg
 * takes register values handed to it and fills the fields, but only while the form is active and
 * only until all eight tracked registers have arrived. button1_Click parses the fields, converts
 * them to raw 16-bit register values and sends them with WriteReg, which frames each write for
 * Modbus or for the FF AA protocol, saves after the last write and closes the form. Angles are
 * held as signed 16-bit values in which 32768 counts as 180 degrees.
 */
using Melvolin.Controls.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Melvolin.Controls.Modular.Alarm.Controls
{
    /// <summary>
    /// Opens no device connection itself; every frame goes through the DeviceModel taken from the
    /// AlarmOption given to the constructor.
    /// </summary>
    public class Alarm : Form
    {


        /// <summary>
        /// InitializeComponent never assigns components, so only base.Dispose does any work here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 输入项 —— 报警核心数据
        /// <summary>
        /// 报警配置项
        /// </summary>
        /// 
        public AlarmOption AlarmOption { get; }

        /// <summary>
        /// Taken once from AlarmOption.DeviceModel in the constructor; WriteReg and ReadReg use it
        /// for the Modbus ADDR lookup and to send every frame.
        /// </summary>
        public DeviceModel DeviceModel { get; }

        #endregion

        #region 一、属性声明
        /// <summary>
        /// 标记是初次打开本机时，需要读取所有数据
        /// </summary>
        private bool IsFirst = true;

        /// <summary>
        /// 标记各项数据是否已读取
        /// </summary>
        private byte[] bStatuLabel = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };

        /// <summary>
        /// Starts true and is switched by the Activated and Deactivate handlers; values that reach
        /// UpdateReg while it is false are dropped, and their status slots stay unset.
        /// </summary>
        private bool bActivated = true;


        #endregion

        #region 写寄存器
        /// <summary>
        /// 写寄存器
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // All frames are built first and sent only afterwards, so a missing Modbus address
            // means nothing at all is sent.
            List<byte[]> bDatas = new List<byte[]>();
            if (this.AlarmOption.Protocol == ZalneTecProtocol.MODBUS)
            {
                // The Modbus slave address comes from the device's ADDR data; without it the write
                // is abandoned, and the false result tells button1_Click to stop.
                if (this.DeviceModel.GetDeviceDataToByte("ADDR", out byte addr))
                {
                    // Each write is preceded by a fixed write to register 0x69; the FF AA branch
                    // sends the same value 0xB588, low byte first.
                    byte[] bKey = Modbus16Utils.GetWrite(addr, 0x69, 0xB588);
                    bDatas.Add(bKey);
                    byte[] bData = Modbus16Utils.GetWrite(addr, reg, value);
                    bDatas.Add(bData);
                    // Only the last write of a batch asks for the save frame, which writes zero to
                    // register 0.
                    if (isSave)
                    {
                        byte[] bSave = Modbus16Utils.GetWrite(addr, 0x00, 0x00);
                        bDatas.Add(bSave);
                    }

                }
                else
                {
                    return false;
                }
            }
            else
            {
                byte[] bKey = { 0xFF, 0xAA, 0x69, 0x88, 0xB5 };
                bDatas.Add(bKey);
                // The value is sent low byte first: 16384 (0x4000) becomes the bytes 0x00, 0x40.
                byte[] bData = { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) };
                bDatas.Add(bData);

                if (isSave)
                {
                    byte[] bSave = { 0xFF, 0xAA, 0x00, 0x00, 0x00 };
                    bDatas.Add(bSave);
                }
            }
            // Reads and writes are both sent through ReadData, and no send result is checked, so
            // true means only that the frames were built.
            for (int i = 0; i < bDatas.Count; i++)
            {
                this.DeviceModel.ReadData(bDatas[i]);
            }
            return true;
        }
        #endregion

        #region 读寄存器
        /// <summary>
        /// 读寄存器数据
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        private int ReadReg(ushort Addr, string strDescribe)
        {
            // Returns -1 when no Modbus address is known, 0 when building or sending throws, and 1
            // once the request is sent; the register values are not returned here and reach the
            // form only through UpdateReg.
            try
            {
                byte[] bDatas;
                if (this.AlarmOption.Protocol == ZalneTecProtocol.MODBUS)
                {
                    if (this.DeviceModel.GetDeviceDataToByte("ADDR", out byte addr))
                    {
                        // Modbus requests four consecutive registers starting at Addr, so a start
                        // of 0x59 covers 0x59 to 0x5C.
                        bDatas = Modbus16Utils.GetRead(addr, Addr, 4);
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    // The FF AA read frame is command 0x27 followed by the start address, low byte
                    // first.
                    bDatas = new byte[] { 0xFF, 0xAA, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                }
                this.DeviceModel.ReadData(bDatas);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return 0;
            }
            return 1;
        }

        #endregion

        #region 更新界面寄存器数据
        /// <summary>
        /// 更新界面寄存器数据
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {

                // Once all eight status slots are set, IsFirst stays false and every later call
                // returns here, so the fields keep the first complete set of values and the user's
                // edits are not overwritten.
                if (!IsFirst) { return; }
                if (!bActivated) { return; }
                switch ((Reg)Addr)
                {
                    case Reg.TRIGTIME:     // 68确认时间
                        this.txtTRIGTIME.Text = sData.ToString("f0");
                        bStatuLabel[0] = 1;
                        break;
                    case Reg.DELAYT:      //59保持时间
                        this.txtDELAYT.Text = sData.ToString("f0");
                        bStatuLabel[1] = 1;
                        break;
                    case Reg.XMIN:      // 5a最小X角度
                        // Raw value to degrees: 16384 / 32768 * 180 = 90.00, and -8192 gives
                        // -45.00.
                        this.txtMinAngleX.Text = ((double)sData / 0x8000 * 180).ToString("f2");
                        bStatuLabel[2] = 1;
                        // The X limits count as enabled when the two texts differ; button1_Click
                        // writes 0 to both when the box is unchecked, and a read-back of 0 for
                        // both gives equal 0.00 texts, which unchecks the box.
                        this.checkBox1.Checked = !this.txtMinAngleX.Text.Equals(this.txtMaxAngleX.Text);
                        break;
                    case Reg.XMAX:      // 5b最大X角度
                        this.txtMaxAngleX.Text = ((double)sData / 0x8000 * 180).ToString("f2");
                        this.checkBox1.Checked = !this.txtMinAngleX.Text.Equals(this.txtMaxAngleX.Text);
                        bStatuLabel[3] = 1;
                        break;
                    case Reg.YMIN:      // 5e最小Y角度
                        this.txtMinAngleY.Text = ((double)sData / 0x8000 * 180).ToString("f2");
                        this.checkBox3.Checked = !this.txtMaxAngleY.Text.Equals(this.txtMinAngleY.Text);
                        bStatuLabel[4] = 1;
                        break;
                    case Reg.YMAX:      // 5f最大Y角度
                        this.txtMaxAngleY.Text = ((double)sData / 0x8000 * 180).ToString("f2");
                        this.checkBox3.Checked = !this.txtMaxAngleY.Text.Equals(this.txtMinAngleY.Text);
                        bStatuLabel[5] = 1;
                        break;
                    case Reg.ALARMLEVEL:      // 62警报电平
                        // Builds a 16-digit binary string with bit 15 first: a negative value
                        // gives 16 two's-complement digits, and a positive one is left-padded with
                        // zeros by the format.
                        string str = long.Parse(Convert.ToString(sData, 2)).ToString("".PadLeft(16, '0'));
                        // Characters 4 to 7 are bits 11 to 8 and turn the Y min, Y max, X min and
                        // X max boxes red; the low 8 bits are the alarm level. For example, 0x0A01
                        // is 0000101000000001, so Y min and X min turn red and the level shows 1.
                        txtMinAngleY.BackColor = str.Substring(4, 1) == "1" ? System.Drawing.Color.Red : System.Drawing.Color.White;
                        txtMaxAngleY.BackColor = str.Substring(5, 1) == "1" ? System.Drawing.Color.Red : System.Drawing.Color.White;
                        txtMinAngleX.BackColor = str.Substring(6, 1) == "1" ? System.Drawing.Color.Red : System.Drawing.Color.White;
                        txtMaxAngleX.BackColor = str.Substring(7, 1) == "1" ? System.Drawing.Color.Red : System.Drawing.Color.White;
                        this.cmbALARMLEVEL.Text = Convert.ToInt16(str.Substring(8), 2).ToString();

                        bStatuLabel[6] = 1;
                        break;
                    case Reg.RSV1:
                        break;
                    case Reg.RSV2:
                        break;
                    case Reg.RSV3:
                        break;
                    case Reg.RSV4:
                        break;
                }
                // Port register 0x5D is handled outside the switch, and receiving it also sets the
                // eighth status slot.
                if (Addr == 0x5d)
                {
                    bStatuLabel[7] = 1;
                    int isSetAlarmPort = 0;
                    // Zero or a negative value hides all four port selectors and their labels; a
                    // positive value is split into four 4-bit selector indexes.
                    if (sData > 0)
                    {
                        isSetAlarmPort = 1;

                        string str2 = long.Parse(Convert.ToString(sData, 2)).ToString("".PadLeft(16, '0'));
                        // Decoding takes the high nibble first: 0x1234 selects index 1 for X min,
                        // 2 for X max, 3 for Y min and 4 for Y max. Index 0 is the inserted
                        // not-set entry, and an index past the end of the list leaves that
                        // selector unchanged.
                        short index = Convert.ToInt16(str2.Substring(0, 4), 2);
                        if (cmbAlarmPortMinX.Items.Count > index && index >= 0)
                        {
                            this.cmbAlarmPortMinX.SelectedIndex = index;
                        }
                        index = Convert.ToInt16(str2.Substring(4, 4), 2);
                        if (cmbAlarmPortMaxX.Items.Count > index && index >= 0)
                        {
                            this.cmbAlarmPortMaxX.SelectedIndex = index;
                        }
                        index = Convert.ToInt16(str2.Substring(8, 4), 2);
                        if (cmbAlarmPortMinY.Items.Count > index && index >= 0)
                        {
                            this.cmbAlarmPortMinY.SelectedIndex = index;
                        }
                        index = Convert.ToInt16(str2.Substring(12, 4), 2);
                        if (cmbAlarmPortMaxY.Items.Count > index && index >= 0)
                        {
                            this.cmbAlarmPortMaxY.SelectedIndex = index;
                        }
                    }
                    cmbAlarmPortMinX.Visible = isSetAlarmPort == 1;
                    cmbAlarmPortMaxX.Visible = isSetAlarmPort == 1;
                    cmbAlarmPortMinY.Visible = isSetAlarmPort == 1;
                    cmbAlarmPortMaxY.Visible = isSetAlarmPort == 1;

                    label11.Visible = isSetAlarmPort == 1;
                    label12.Visible = isSetAlarmPort == 1;
                    label13.Visible = isSetAlarmPort == 1;
                    label14.Visible = isSetAlarmPort == 1;

                }
            }
            finally
            {

            }

            // IsFirst is recomputed after every accepted call: it stays true while any slot is
            // still 0, so later calls keep filling the form.
            this.IsFirst = false;
            foreach (byte b in bStatuLabel)
            {
                if (b == 0x00)
                {
                    IsFirst = true; break;
                }
            }
        }
        #endregion

        #region 各种控件事件
        /// <summary>
        /// 提交报警配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // The form stays disabled during the writes and is enabled again on every exit path:
            // an early return, the end of the method after Close, or a caught exception.
            this.Enabled = false;
            try
            {
                // A parse failure here throws before any frame is built, and the catch below
                // reports it in a message box.
                short sDelayT = short.Parse(this.txtDELAYT.Text);
                short sAlarmLevel = short.Parse(this.cmbALARMLEVEL.Text);
                short sTrigTime = short.Parse(this.txtTRIGTIME.Text);
                //x报警角度
                if (this.checkBox1.Checked)
                {
                    // Inverse of the read scaling: 90 * 32768 / 180 = 16384; 180 is held at
                    // 0x7FFF, as 0x8000 would wrap to -180.
                    if (!WriteReg(0x5a, (short)Math.Min(double.Parse(txtMinAngleX.Text) * 0x8000 / 180, 0x7FFF), false, "X最小角度"))
                    {
                        // Only the first write of each pair is checked; false means there is no
                        // Modbus address, so nothing further is sent.
                        this.Enabled = true;
                        return;
                    }
                    WriteReg(0x5b, (short)Math.Min(double.Parse(txtMaxAngleX.Text) * 0x8000 / 180, 0x7FFF), false, "X最大角度");
                }
                else
                {
                    // When an axis is disabled, both of its limits are written as 0.
                    if (!WriteReg(0x5a, 0, false, "X最小角度"))
                    {
                        this.Enabled = true;
                        return;
                    }
                    WriteReg(0x5b, 0, false, "X最大角度");
                }
                //Y报警角度
                if (this.checkBox3.Checked)
                {
                    if (!WriteReg(0x5e, (short)Math.Min(double.Parse(txtMinAngleY.Text) * 0x8000 / 180, 0x7FFF), false, "Y最小角度"))
                    {
                        this.Enabled = true;
                        return;
                    }
                    WriteReg(0x5f, (short)Math.Min(double.Parse(txtMaxAngleY.Text) * 0x8000 / 180, 0x7FFF), false, "Y最大角度");
                }
                else
                {
                    if (!WriteReg(0x5e, 0, false, "Y最小角度"))
                    {
                        this.Enabled = true;
                        return;
                    }
                    WriteReg(0x5f, 0, false, "Y最大角度");
                }
                //报警引脚配置
                if (this.cmbAlarmPortMinX.Visible)
                {
                    // Port writes happen only while the selectors are visible, that is, after a
                    // positive 0x5D value was read. Each selector index becomes four binary
                    // digits, the reverse of the decoding in UpdateReg: indexes 1, 2, 3 and 4 give
                    // 0001001000110100, which is 0x1234.
                    string str = int.Parse(Convert.ToString(this.cmbAlarmPortMinX.SelectedIndex, 2)).ToString("0000");
                    str += int.Parse(Convert.ToString(this.cmbAlarmPortMaxX.SelectedIndex, 2)).ToString("0000");
                    str += int.Parse(Convert.ToString(this.cmbAlarmPortMinY.SelectedIndex, 2)).ToString("0000");
                    str += int.Parse(Convert.ToString(this.cmbAlarmPortMaxY.SelectedIndex, 2)).ToString("0000");
                    short strData = Convert.ToInt16(str, 2);
                    WriteReg(0x5d, strData, false, "端口");
                    Thread.Sleep(50);
                }

                WriteReg(0x59, sDelayT, false, "保持时间");
                WriteReg(0x62, sAlarmLevel, false, "警报电平");
                // Trigger time is written last with isSave set, so the save frame follows the
                // whole batch.
                WriteReg(0x68, sTrigTime, true, "确认时间");
                Thread.Sleep(50);
                // Close runs only when every step succeeded; after an exception the form stays
                // open with the entered values.
                Close();
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.ToString());
                MessageBox.Show(ex.Message);
            }
            this.Enabled = true;
        }


        /// <summary>
        /// 设置 X轴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Ties the X limit fields and X port selectors to the checkbox; while it is unchecked,
            // button1_Click writes 0 to both X limits.
            txtMinAngleX.Enabled = checkBox1.Checked;
            txtMaxAngleX.Enabled = checkBox1.Checked;
            cmbAlarmPortMinX.Enabled = checkBox1.Checked;
            cmbAlarmPortMaxX.Enabled = checkBox1.Checked;
        }
        /// <summary>
        /// 设置 Y轴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // Ties the Y limit fields and Y port selectors to the checkbox; while it is unchecked,
            // button1_Click writes 0 to both Y limits.
            txtMaxAngleY.Enabled = checkBox3.Checked;
            txtMinAngleY.Enabled = checkBox3.Checked;
            cmbAlarmPortMinY.Enabled = checkBox3.Checked;
            cmbAlarmPortMaxY.Enabled = checkBox3.Checked;
        }



        /// <summary>
        /// 读取报警配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            // Under Modbus each start reads four registers, so 0x59 covers the delay and the X
            // limits at 0x5A and 0x5B, 0x5E the Y limits, 0x62 the alarm level, and 0x65 reaches
            // the trigger time at 0x68. ReadReg's return codes are ignored.
            ushort[] arrAddr = { 0x59, 0x5e, 0x62, 0x65, 0x5d, 0x69 };
            Array.ForEach(arrAddr, p => ReadReg(p, "读取报警配置"));
            this.Enabled = true;
        }
        #endregion

        #region 调用约定
        public Alarm(AlarmOption alarmOption)
        {
            // InitializeComponent must run first so that the controls exist before any handler
            // touches them.
            this.InitializeComponent();
            this.AlarmOption = alarmOption;
            this.DeviceModel = alarmOption.DeviceModel;
        }



        #endregion

        #region 创建实例化
        #region 一、变量声明
        /// <summary>
        /// 报警项目未设置前的提示
        /// </summary>
        private Lang notSetTips = new Lang { ZHCN = "未设置", EN = "Is not set" };
        #endregion


        #endregion


        #region 五、事件函数
        /// <summary>
        /// 窗体激活时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Alarm_Activated(object sender, EventArgs e)
        {
            this.bActivated = true;
        }
        /// <summary>
        /// 窗体失活时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Alarm_Deactivate(object sender, EventArgs e)
        {
            // While the form is inactive, UpdateReg drops incoming values.
            this.bActivated = false;
        }

        /// <summary>
        /// 窗体初始化时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Alarm_Load(object sender, EventArgs e)
        {
            // The entry is inserted at index 0, so the six resource items move to indexes 1 to 6
            // and a packed port index of 0 means not set.
            cmbAlarmPortMinX.Items.Insert(0, notSetTips.ToString());
            cmbAlarmPortMaxX.Items.Insert(0, notSetTips.ToString());
            cmbAlarmPortMinY.Items.Insert(0, notSetTips.ToString());
            cmbAlarmPortMaxY.Items.Insert(0, notSetTips.ToString());
            // The port selectors stay hidden until UpdateReg receives a positive 0x5D value.
            cmbAlarmPortMinX.Visible = false;
            cmbAlarmPortMaxX.Visible = false;
            cmbAlarmPortMinY.Visible = false;
            cmbAlarmPortMaxY.Visible = false;
            label11.Visible = false;
            label12.Visible = false;
            label13.Visible = false;
            label14.Visible = false;
        }
        /// <summary>
        /// 窗体已关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Alarm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// 窗体已展示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Alarm_Shown(object sender, EventArgs e)
        {
            // The read button is hidden and the fields are cleared before the single read sent
            // here, so only values that arrive through UpdateReg appear.
            button2.Visible = false;
            txtMinAngleX.Text = "";
            txtMaxAngleX.Text = "";
            txtMinAngleY.Text = "";
            txtMaxAngleY.Text = "";
            txtTRIGTIME.Text = "";
            txtDELAYT.Text = "";
            cmbALARMLEVEL.Text = "";
            button2_Click(null, null);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Stays null because InitializeComponent creates no container components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the controls, applies localized texts and layout from the resource file, starts
        /// both axis checkboxes checked, and wires the form, checkbox and button events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Melvolin.Controls.Modular.Alarm.Controls.Alarm));
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMinAngleX = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbAlarmPortMaxX = new System.Windows.Forms.ComboBox();
            this.cmbAlarmPortMinX = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtMaxAngleX = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbAlarmPortMaxY = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbAlarmPortMinY = new System.Windows.Forms.ComboBox();
            this.txtMaxAngleY = new System.Windows.Forms.TextBox();
            this.txtMinAngleY = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDELAYT = new System.Windows.Forms.TextBox();
            this.cmbALARMLEVEL = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTRIGTIME = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtMinAngleX
            // 
            resources.ApplyResources(this.txtMinAngleX, "txtMinAngleX");
            this.txtMinAngleX.Name = "txtMinAngleX";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cmbAlarmPortMaxX);
            this.groupBox1.Controls.Add(this.cmbAlarmPortMinX);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtMaxAngleX);
            this.groupBox1.Controls.Add(this.txtMinAngleX);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmbAlarmPortMaxX
            // 
            resources.ApplyResources(this.cmbAlarmPortMaxX, "cmbAlarmPortMaxX");
            this.cmbAlarmPortMaxX.FormattingEnabled = true;
            this.cmbAlarmPortMaxX.Items.AddRange(new object[] {
            resources.GetString("cmbAlarmPortMaxX.Items"),
            resources.GetString("cmbAlarmPortMaxX.Items1"),
            resources.GetString("cmbAlarmPortMaxX.Items2"),
            resources.GetString("cmbAlarmPortMaxX.Items3"),
            resources.GetString("cmbAlarmPortMaxX.Items4"),
            resources.GetString("cmbAlarmPortMaxX.Items5")});
            this.cmbAlarmPortMaxX.Name = "cmbAlarmPortMaxX";
            // 
            // cmbAlarmPortMinX
            // 
            resources.ApplyResources(this.cmbAlarmPortMinX, "cmbAlarmPortMinX");
            this.cmbAlarmPortMinX.FormattingEnabled = true;
            this.cmbAlarmPortMinX.Items.AddRange(new object[] {
            resources.GetString("cmbAlarmPortMinX.Items"),
            resources.GetString("cmbAlarmPortMinX.Items1"),
            resources.GetString("cmbAlarmPortMinX.Items2"),
            resources.GetString("cmbAlarmPortMinX.Items3"),
            resources.GetString("cmbAlarmPortMinX.Items4"),
            resources.GetString("cmbAlarmPortMinX.Items5")});
            this.cmbAlarmPortMinX.Name = "cmbAlarmPortMinX";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtMaxAngleX
            // 
            resources.ApplyResources(this.txtMaxAngleX, "txtMaxAngleX");
            this.txtMaxAngleX.Name = "txtMaxAngleX";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.cmbAlarmPortMaxY);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.cmbAlarmPortMinY);
            this.groupBox3.Controls.Add(this.txtMaxAngleY);
            this.groupBox3.Controls.Add(this.txtMinAngleY);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.checkBox3);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // cmbAlarmPortMaxY
            // 
            resources.ApplyResources(this.cmbAlarmPortMaxY, "cmbAlarmPortMaxY");
            this.cmbAlarmPortMaxY.FormattingEnabled = true;
            this.cmbAlarmPortMaxY.Items.AddRange(new object[] {
            resources.GetString("cmbAlarmPortMaxY.Items"),
            resources.GetString("cmbAlarmPortMaxY.Items1"),
            resources.GetString("cmbAlarmPortMaxY.Items2"),
            resources.GetString("cmbAlarmPortMaxY.Items3"),
            resources.GetString("cmbAlarmPortMaxY.Items4"),
            resources.GetString("cmbAlarmPortMaxY.Items5")});
            this.cmbAlarmPortMaxY.Name = "cmbAlarmPortMaxY";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // cmbAlarmPortMinY
            // 
            resources.ApplyResources(this.cmbAlarmPortMinY, "cmbAlarmPortMinY");
            this.cmbAlarmPortMinY.FormattingEnabled = true;
            this.cmbAlarmPortMinY.Items.AddRange(new object[] {
            resources.GetString("cmbAlarmPortMinY.Items"),
            resources.GetString("cmbAlarmPortMinY.Items1"),
            resources.GetString("cmbAlarmPortMinY.Items2"),
            resources.GetString("cmbAlarmPortMinY.Items3"),
            resources.GetString("cmbAlarmPortMinY.Items4"),
            resources.GetString("cmbAlarmPortMinY.Items5")});
            this.cmbAlarmPortMinY.Name = "cmbAlarmPortMinY";
            // 
            // txtMaxAngleY
            // 
            resources.ApplyResources(this.txtMaxAngleY, "txtMaxAngleY");
            this.txtMaxAngleY.Name = "txtMaxAngleY";
            // 
            // txtMinAngleY
            // 
            resources.ApplyResources(this.txtMinAngleY, "txtMinAngleY");
            this.txtMinAngleY.Name = "txtMinAngleY";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtDELAYT
            // 
            resources.ApplyResources(this.txtDELAYT, "txtDELAYT");
            this.txtDELAYT.Name = "txtDELAYT";
            // 
            // cmbALARMLEVEL
            // 
            resources.ApplyResources(this.cmbALARMLEVEL, "cmbALARMLEVEL");
            this.cmbALARMLEVEL.FormattingEnabled = true;
            this.cmbALARMLEVEL.Items.AddRange(new object[] {
            resources.GetString("cmbALARMLEVEL.Items"),
            resources.GetString("cmbALARMLEVEL.Items1")});
            this.cmbALARMLEVEL.Name = "cmbALARMLEVEL";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtTRIGTIME
            // 
            resources.ApplyResources(this.txtTRIGTIME, "txtTRIGTIME");
            this.txtTRIGTIME.Name = "txtTRIGTIME";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label4.Name = "label4";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label8.Name = "label8";
            // 
            // Alarm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbALARMLEVEL);
            this.Controls.Add(this.txtTRIGTIME);
            this.Controls.Add(this.txtDELAYT);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Alarm";
            this.Activated += new System.EventHandler(this.Alarm_Activated);
            this.Deactivate += new System.EventHandler(this.Alarm_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Alarm_FormClosed);
            this.Load += new System.EventHandler(this.Alarm_Load);
            this.Shown += new System.EventHandler(this.Alarm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The angle, time and level fields are public; UpdateReg fills them and button1_Click
        /// parses them.
        /// </summary>
        public System.Windows.Forms.TextBox txtMinAngleX;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.TextBox txtMaxAngleX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.TextBox txtMaxAngleY;
        public System.Windows.Forms.TextBox txtMinAngleY;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox txtDELAYT;
        public System.Windows.Forms.ComboBox cmbALARMLEVEL;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtTRIGTIME;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Each port selector holds six resource items plus the not-set entry added in Alarm_Load,
        /// seven in all, so UpdateReg accepts indexes 0 to 6.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbAlarmPortMinX;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbAlarmPortMinY;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbAlarmPortMaxX;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbAlarmPortMaxY;
        #endregion
    }
}
