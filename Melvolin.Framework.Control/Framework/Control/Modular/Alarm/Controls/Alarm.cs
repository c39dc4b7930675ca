/*
 * Dialog that edits a sensor's alarm settings: X and Y angle limits, their output ports, delay,
 * trigger time and alarm level. When shown, it clears its fields and sends read requests through
 * the device model. UpdateReg is called from outside with a register address and value; it fills
 * the matching field and marks that register as seen, until all eight have arrived. The apply
 * button turns the fields back into raw register values and writes them with WriteReg, as Modbus
 * frames or plain FF AA frames depending on AlarmOption.Protocol, then closes the dialog. Form
 * activation state gates UpdateReg, so values are taken only while the dialog is active.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Control.Modular.Alarm.Controls
{
    public partial class Alarm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays true until all eight entries of bStatuLabel are set; once false, UpdateReg ignores
        /// every later call, and nothing here sets it back.
        /// </summary>
        private bool IsFirst = true;
        /// <summary>
        /// One flag per register handled by UpdateReg: 0x68, 0x59, 0x5A, 0x5B, 0x5E, 0x5F and 0x62
        /// at indices 0 to 6, then 0x5D at index 7.
        /// </summary>
        private byte[] bStatuLabel = new byte[8];
        /// <summary>
        /// Toggled by Activated and Deactivate; while false, UpdateReg drops values instead of
        /// filling fields. It starts true, so values that arrive before the first activation are
        /// accepted.
        /// </summary>
        private bool bActivated = true;
        public AlarmOption AlarmOption { get;  }
        public Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel DeviceModel { get; }
        /// <summary>
        /// The device model is taken from the option, so the protocol choice and the device I/O
        /// both follow the same AlarmOption.
        /// </summary>
        public Alarm(AlarmOption alarmOption)
        {
            InitializeComponent();
            this.AlarmOption = alarmOption;
            this.DeviceModel = alarmOption.DeviceModel;
        }

        /// <summary>
        /// Every write first sends the unlock command and then the register value. The plain
        /// protocol frame is FF AA, then the register, then the value low byte first. With Modbus,
        /// nothing is sent and false is returned when the device address cannot be read.
        /// </summary>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            List<byte[]> bList = new List<byte[]>();
            if (this.AlarmOption.Protocol == ZalneTecProtocol.Modbus)
            {
                if (this.DeviceModel.GetDeviceDataToByte("ADDR", out byte addr))
                {
                    bList.Add(Modbus16Utils.GetWrite(addr, 0x69, 0xB588));
                    bList.Add(Modbus16Utils.GetWrite(addr, reg, value));
                    // With isSave set, a third frame writes 0 to register 0x00; button1_Click sets
                    // it only on its last write.
                    if (isSave) bList.Add(Modbus16Utils.GetWrite(addr, 0x00, 0x0000));
                }
                else
                {
                    return false;
                }
            }
            else
            {
                bList.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
                // (byte)value keeps the low 8 bits and value >> 8 the high ones, so 8283 (0x205B)
                // goes out as 5B 20 and -1 as FF FF.
                bList.Add(new byte[] { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) });
                if (isSave) bList.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
            }
            for (int i = 0; i < bList.Count; i++)
            {
                this.DeviceModel.SendProtocolData(bList[i], -1);
            }
            return true;
        }

        /// <summary>
        /// Only sends a read request and returns a status, not the register's value: -1 when Modbus
        /// is chosen but the device address is unavailable, 0 when building or sending throws, and
        /// 1 once the request is sent.
        /// </summary>
        private int ReadReg(ushort Addr, string strDescribe)
        {
            byte[] data;
            try
            {
                if (this.AlarmOption.Protocol == ZalneTecProtocol.Modbus)
                {
                    if (this.DeviceModel.GetDeviceDataToByte("ADDR", out byte addr))
                    {
                        data = Modbus16Utils.GetRead(addr, Addr, 0x04);
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    // The plain frame is FF AA 27 followed by the register address, low byte
                    // first; for 0x5D that gives FF AA 27 5D 00.
                    data = new byte[5] { 0xFF, 0xAA, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                }
                this.DeviceModel.SendProtocolData(data, -1);
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Applies one register value to the form, but only while IsFirst is still true and the
        /// dialog is active. Angle registers hold a signed fraction of 180 degrees; for example,
        /// 8283 gives 8283 / 32768 * 180 = 45.4998, shown as 45.50.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            if (this.IsFirst == false) return;
            if (this.bActivated == false) return;
            switch (Addr)
            {
                case 0x68:
                    this.txtTRIGTIME.Text = sData.ToString("f0");
                    this.bStatuLabel[0] = 1;
                    break;
                case 0x59:
                    this.txtDELAYT.Text = sData.ToString("f0");
                    this.bStatuLabel[1] = 1;
                    break;
                case 0x5A:
                    this.txtMinAngleX.Text = (sData / 32768.0 * 180).ToString("f2");
                    // The axis checkbox follows whether the min and max texts differ. Reading 0
                    // for both, which button1_Click writes for an unchecked axis, unchecks it;
                    // while only one of the pair has arrived, the texts differ and the box is
                    // checked.
                    this.checkBox1.Checked = this.txtMinAngleX.Text != this.txtMaxAngleX.Text;
                    this.bStatuLabel[2] = 1;
                    break;
                case 0x5B:
                    this.txtMaxAngleX.Text = (sData / 32768.0 * 180).ToString("f2");
                    this.checkBox1.Checked = this.txtMinAngleX.Text != this.txtMaxAngleX.Text;
                    this.bStatuLabel[3] = 1;
                    break;
                case 0x5E:
                    this.txtMinAngleY.Text = (sData / 32768.0 * 180).ToString("f2");
                    this.checkBox3.Checked = this.txtMaxAngleY.Text != this.txtMinAngleY.Text;
                    this.bStatuLabel[4] = 1;
                    break;
                case 0x5F:
                    this.txtMaxAngleY.Text = (sData / 32768.0 * 180).ToString("f2");
                    this.checkBox3.Checked = this.txtMaxAngleY.Text != this.txtMinAngleY.Text;
                    this.bStatuLabel[5] = 1;
                    break;
                case 0x62:
                    // Convert.ToString gives the two's complement bits, padded to 16, with index 0
                    // as the top bit. Indices 4 to 7 are bits 11 to 8 and colour the four limit
                    // boxes; the last eight characters form the level. For 0x0A01 the bits are
                    // 0000101000000001, so txtMinAngleY and txtMinAngleX turn red and the level
                    // reads 1.
                    string s = Convert.ToString(sData, 2).PadLeft(16, '0');
                    this.txtMinAngleY.BackColor = s.Substring(4, 1) == "1" ? System.Drawing.Color.Red : System.Drawing.Color.White;
                    this.txtMaxAngleY.BackColor = s.Substring(5, 1) == "1" ? System.Drawing.Color.Red : System.Drawing.Color.White;
                    this.txtMinAngleX.BackColor = s.Substring(6, 1) == "1" ? System.Drawing.Color.Red : System.Drawing.Color.White;
                    this.txtMaxAngleX.BackColor = s.Substring(7, 1) == "1" ? System.Drawing.Color.Red : System.Drawing.Color.White;
                    this.cmbALARMLEVEL.Text = Convert.ToInt16(s.Substring(8), 2).ToString();
                    this.bStatuLabel[6] = 1;
                    break;

                default:
                    break;
            }

            // Handled outside the switch. A positive value packs four 4-bit port indices, top
            // nibble first: MinX, MaxX, MinY, MaxY; 0x1203 selects 1, 2, 0 and 3. An index past
            // the end of a list leaves that selection as it was. Zero or a negative value hides
            // all port controls and labels, which also stops button1_Click from writing the port
            // register.
            if (Addr == 0x5D)
            {
                this.bStatuLabel[7] = 1;
                bool portSet = false;
                if (sData > 0)
                {
                    portSet = true;
                    string s1 = Convert.ToString(sData, 2).PadLeft(16, '0');
                    short port = Convert.ToInt16(s1.Substring(0, 4), 2);
                    if (this.cmbAlarmPortMinX.Items.Count > port && port >= 0)
                    {
                        this.cmbAlarmPortMinX.SelectedIndex = port;
                    }
                    port = Convert.ToInt16(s1.Substring(4, 4), 2);
                    if (this.cmbAlarmPortMaxX.Items.Count > port && port >= 0)
                    {
                        this.cmbAlarmPortMaxX.SelectedIndex = port;
                    }
                    port = Convert.ToInt16(s1.Substring(8, 4), 2);
                    if (this.cmbAlarmPortMinY.Items.Count > port && port >= 0)
                    {
                        this.cmbAlarmPortMinY.SelectedIndex = port;
                    }
                    port = Convert.ToInt16(s1.Substring(12, 4), 2);
                    if (this.cmbAlarmPortMaxY.Items.Count > port && port >= 0)
                    {
                        this.cmbAlarmPortMaxY.SelectedIndex = port;
                    }
                }
                this.cmbAlarmPortMinX.Visible = portSet;
                this.cmbAlarmPortMaxX.Visible = portSet;
                this.cmbAlarmPortMinY.Visible = portSet;
                this.cmbAlarmPortMaxY.Visible = portSet;
                this.label11.Visible = portSet;
                this.label12.Visible = portSet;
                this.label13.Visible = portSet;
                this.label14.Visible = portSet;
            }

            // Recomputed on each accepted call: IsFirst stays true while any flag is still 0.
            this.IsFirst = false;
            for (int i = 0; i < this.bStatuLabel.Length; i++)
                if (this.bStatuLabel[i] == 0)
                {
                    this.IsFirst = true;
                    break;
                }
        }
        /// <summary>
        /// Inserted as item 0 of each port list in Alarm_Load, so index 0 is this entry and each
        /// list ends up with seven items.
        /// </summary>
        private Lang notSetTips = new Lang() { ZHCN = "未设置", EN = "Is not set" };
        /// <summary>
        /// Disables the form while writing. The delay, level and trigger texts are parsed first, so
        /// a bad one throws before any frame is sent. Writes go in this order: X angles, Y angles,
        /// ports, delay, level, then trigger time with isSave set. Any exception is swallowed and
        /// the form is re-enabled with the dialog left open; on success the dialog closes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            try
            {
                short delayT = short.Parse(this.txtDELAYT.Text);
                short alarmLevel = short.Parse(this.cmbALARMLEVEL.Text);
                short trigTime = short.Parse(this.txtTRIGTIME.Text);
                if (this.checkBox1.Checked)
                {
                    // This is the inverse of the read scaling, truncated toward zero by the cast
                    // to short. For example, 45.5 degrees gives 45.5 * 32768 / 180 = 8283.02,
                    // which is sent as 8283; 180 is held at 32767, the register's top, as 32768
                    // would wrap to -180. Text that does not parse throws, so nothing after it
                    // is sent and the dialog stays open.
                    if (WriteReg(0x5A, (short)Math.Min(double.Parse(this.txtMinAngleX.Text) * 32768 / 180, 32767), false, "X最小角度") == false)
                    {
                        this.Enabled = true;
                        return;
                    }
                    WriteReg(0x5B, (short)Math.Min(double.Parse(this.txtMaxAngleX.Text) * 32768 / 180, 32767), false, "X最大角度");
                }
                else
                {
                    // An unchecked axis writes 0 to both limits. Only the first write of each pair
                    // is checked; false means the Modbus address is unavailable, and the method
                    // stops with the form re-enabled.
                    if (WriteReg(0x5A, 0, false, "X最小角度") == false)
                    {
                        this.Enabled = true;
                        return;
                    }
                    WriteReg(0x5B, 0, false, "X最大角度");
                }
                if (this.checkBox3.Checked)
                {
                    if (WriteReg(0x5E, (short)Math.Min(double.Parse(this.txtMinAngleY.Text) * 32768 / 180, 32767), false, "Y最小角度") == false)
                    {
                        this.Enabled = true;
                        return;
                    }
                    WriteReg(0x5F, (short)Math.Min(double.Parse(this.txtMaxAngleY.Text) * 32768 / 180, 32767), false, "Y最大角度");
                }
                else
                {
                    if (WriteReg(0x5E, 0, false, "Y最小角度") == false)
                    {
                        this.Enabled = true;
                        return;
                    }
                    WriteReg(0x5F, 0, false, "Y最大角度");
                }
                if (this.cmbAlarmPortMinX.Visible == true)
                {
                    short alarmPortValue;
                    // This is the inverse of the 0x5D split in UpdateReg. Each SelectedIndex
                    // becomes binary digits, read as a decimal number so that ToString("0000")
                    // zero-pads it to four digits; the sixteen digits are then parsed in base 2.
                    // Indices 1, 2, 0, 3 give 0001001000000011 = 0x1203. A SelectedIndex of -1
                    // yields 32 ones, which int.Parse rejects as an overflow, so the catch ends
                    // the method.
                    alarmPortValue = Convert.ToInt16(
                        int.Parse(Convert.ToString(this.cmbAlarmPortMinX.SelectedIndex, 2)).ToString("0000")
                        + int.Parse(Convert.ToString(this.cmbAlarmPortMaxX.SelectedIndex, 2)).ToString("0000")
                        + int.Parse(Convert.ToString(this.cmbAlarmPortMinY.SelectedIndex, 2)).ToString("0000")
                        + int.Parse(Convert.ToString(this.cmbAlarmPortMaxY.SelectedIndex, 2)).ToString("0000"), 2);
                    WriteReg(0x5D, alarmPortValue, false, "端口");
                    System.Threading.Thread.Sleep(50);
                }
                WriteReg(0x59, delayT, false, "保持时间");
                WriteReg(0x62, alarmLevel, false, "警报电平");
                WriteReg(0x68, trigTime, true, "确认时间");
                System.Threading.Thread.Sleep(50);
                this.Close();
            }
            catch (Exception)
            {
            }
            this.Enabled = true;
        }

        /// <summary>
        /// Greys out the X limit boxes and port lists when the axis is unchecked; button1_Click
        /// then writes zeros for both X limits.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.txtMinAngleX.Enabled = this.checkBox1.Checked;
            this.txtMaxAngleX.Enabled = this.checkBox1.Checked;
            this.cmbAlarmPortMinX.Enabled = this.checkBox1.Checked;
            this.cmbAlarmPortMaxX.Enabled = this.checkBox1.Checked;
        }

        /// <summary>
        /// Same as checkBox1_CheckedChanged, but for the Y limit boxes and port lists.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            this.txtMaxAngleY.Enabled = this.checkBox3.Checked;
            this.txtMinAngleY.Enabled = this.checkBox3.Checked;
            this.cmbAlarmPortMinY.Enabled = this.checkBox3.Checked;
            this.cmbAlarmPortMaxY.Enabled = this.checkBox3.Checked;
        }

        /// <summary>
        /// Sends read requests for six registers in turn; the return codes are not examined and no
        /// values come back here.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            ushort[] data = new ushort[6] { 0x59, 0x5E, 0x62, 0x65, 0x5D, 0x69 };
            for (int i = 0; i < data.Length; i++)
            {
                this.ReadReg(data[i], "读取报警配置");
            }
            this.Enabled = true;
        }

        private void Alarm_Activated(object sender, EventArgs e)
        {
            bActivated = true;
        }

        private void Alarm_Deactivate(object sender, EventArgs e)
        {
            bActivated = false;
        }

        /// <summary>
        /// Runs before Shown. It adds the not-set entry and hides the port controls, which only a
        /// positive 0x5D value in UpdateReg makes visible.
        /// </summary>
        private void Alarm_Load(object sender, EventArgs e)
        {
            cmbAlarmPortMinX.Items.Insert(0, this.notSetTips.ToString());
            cmbAlarmPortMaxX.Items.Insert(0, this.notSetTips.ToString());
            cmbAlarmPortMinY.Items.Insert(0, this.notSetTips.ToString());
            cmbAlarmPortMaxY.Items.Insert(0, this.notSetTips.ToString());

            cmbAlarmPortMinX.Visible = false;
            cmbAlarmPortMaxX.Visible = false;
            cmbAlarmPortMinY.Visible = false;
            cmbAlarmPortMaxY.Visible = false;
            label11.Visible = false;
            label12.Visible = false;
            label13.Visible = false;
            label14.Visible = false;
        }

        private void Alarm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Hides the read button and blanks every field, so UpdateReg fills them from scratch, then
        /// issues the read requests at once by calling button2_Click directly.
        /// </summary>
        private void Alarm_Shown(object sender, EventArgs e)
        {
            this.button2.Visible = false;
            this.txtMinAngleX.Text = "";
            this.txtMaxAngleX.Text = "";
            this.txtMinAngleY.Text = "";
            this.txtMaxAngleY.Text = "";
            this.txtTRIGTIME.Text = "";
            this.txtDELAYT.Text = "";
            this.cmbALARMLEVEL.Text = "";
            this.button2_Click(null, null);
        }
    }
}
