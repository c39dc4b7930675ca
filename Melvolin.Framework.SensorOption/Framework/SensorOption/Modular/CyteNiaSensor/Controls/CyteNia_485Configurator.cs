/*
 * Configures a sensor over a serial link by turning form input into register write frames built by
 * Modbus16Utils and reading a fixed register set back into the form. WriteReg sends an optional
 * unlock frame, then the value frame, then an optional save frame to register 0x00, and pauses the
 * shared automatic reading while it does so. A menu command runs ReadParameterTh on a worker task.
 * During that read, replies come back as key/value updates from the device model, and
 * DeviceModel_OnKeyUpdate passes each register to UpdateReg on the UI thread. Ready has to attach
 * that handler before any read can fill the form, and OnCloseing detaches it.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Melvolin.Framework.SensorOption.Modular.CyteNiaSensor.Controls
{
    /// <summary>
    /// 传感器1.0（传感器-协议-厂家-9600bps不带温度）
    /// </summary>
    public partial class CyteNia_485Configurator : WinformConfigurator
    {
        public CyteNia_485Configurator()
        {
            InitializeComponent();
            versionNumberLabel.Text = "";
        }

        #region 数据发送与接收
        /// <summary>
        /// Shared by the worker-thread read and the UI handlers. A nonzero value marks a full read
        /// in progress: WriteReg then refuses with 8, and DeviceModel_OnKeyUpdate applies incoming
        /// values. Only ReadParameterTh sets it to 1 and back to 0.
        /// </summary>
        byte bStatu = 0;   //0：回传，1：写，2：读
        /// <summary>
        /// 写寄存器
        /// </summary>
        private int WriteReg(byte Addr, short sData, bool isSave, string strDescribe, bool IsUnlock = true)
        {
            // Returns 8 while ReadParameterTh runs, so callers treat 8 as busy and just re-enable
            // their control.
            if (bStatu != 0)
            {
                return 8;
            }
            int iSuccess = 0;
            byte DevAddr;
            // The target address is taken from the device model's ADDR key on every call. If it
            // cannot be read as a byte, nothing is sent and -1 is returned.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out DevAddr))
            {
                DataProcessorContext.AutoReadPause = true;
                List<byte[]> sendMsgs = new List<byte[]>();
                // The unlock frame goes to register 0x0069 before the value. btnAngleSet_Click
                // passes false here for all but the first of its ten writes.
                if (IsUnlock)
                {
                    sendMsgs.Add(Modbus16Utils.GetWrite(DevAddr, 0x0069, 0xB588));
                }
                sendMsgs.Add(Modbus16Utils.GetWrite(DevAddr, Addr, sData));
                // For example, WriteReg(0x04, 2, true, …) sends the unlock frame, then 0x04=2,
                // then 0x00=0.
                if (isSave)
                {
                    sendMsgs.Add(Modbus16Utils.GetWrite(DevAddr, 0x0000, 0));
                }
                // Frames go out one at a time with 50 ms sleeps on the calling thread. No reply is
                // awaited, so a result of 0 only means the frames were sent.
                for (int i = 0; i < sendMsgs.Count; i++)
                {
                    DeviceModel.SendProtocolData(sendMsgs[i]);
                    System.Threading.Thread.Sleep(50);
                }
                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return -1;
            }
            return iSuccess;
        }
        /// <summary>
        /// 读寄存器
        /// </summary>
        private int ReadReg(byte RegAddr, String strDescribe)
        {
            byte DevAddr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out DevAddr))
            {
                try
                {
                    // Requests 4 registers starting at RegAddr. The reply is not returned here but
                    // arrives later through OnKeyUpdate. Any exception while building or sending
                    // the frame gives -1.
                    byte[] sendBytes = Modbus16Utils.GetRead(DevAddr, RegAddr, 4);
                    DeviceModel.SendProtocolData(sendBytes);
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
        public void ChangeStatuWithTranslate(string msg)
        {

            // Invoke runs the label update on the UI thread and waits for it. The int argument 1
            // is ignored by the lambda.
            this.Invoke(new Action<int>(input =>
            {
                statusLabel.Text = msg;
            }), 1);
        }
        //准备
        public override void Ready()
        {
            // Removing before adding keeps a repeated Ready from attaching the handler twice,
            // which would apply each reply twice.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
        }
        public override void OnCloseing()
        {
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            // Clears the pause so a close during a write or read sequence does not leave automatic
            // reading paused.
            DataProcessorContext.AutoReadPause = false;
        }

        //语言包
        Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        Lang SaveTips = new Lang() { ZHCN = "保存", EN = "save" };
        Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        Lang SetFailedTips = new Lang() { ZHCN = "设置失败！", EN = "Setting failed!" };
        Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        Lang ValueRangeTips = new Lang() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        Lang DeviceAddressTips = new Lang() { ZHCN = "设备地址", EN = "Device address" };
        Lang DeviceAddressSuccessTips = new Lang() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        Lang SetSerialBaudTips = new Lang() { ZHCN = "设置串口波特率", EN = "Set the serial port baud rate" };
        Lang zeroTips = new Lang() { ZHCN = "参考零位", EN = "The reference zero" };
        Lang zeroSuccessTips = new Lang() { ZHCN = "参考零位成功！", EN = "The reference zero success!" };
        Lang zeroFailureTips = new Lang() { ZHCN = "参考零位失败！", EN = "Reference zero failure!" };
        Lang PleaseMachineTips = new Lang() { ZHCN = "请输入机具号！", EN = "Please enter the machine number!" };
        Lang lengthRangeTips = new Lang() { ZHCN = "已超出长度范围！", EN = "It is more than the length of the range." };
        Lang SetMachineTips = new Lang() { ZHCN = "设置机具号", EN = "Setting machine," };
        Lang LevelTips = new Lang() { ZHCN = "水平校准", EN = "Level calibration" };
        Lang LevelSuccessTips = new Lang() { ZHCN = "水平校准成功！", EN = "Level calibration success!" };
        Lang LevelFailureTips = new Lang() { ZHCN = "水平校准失败！", EN = "Level calibration failure!" };
        /// <summary>
        /// 解析Key刷新
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Updates that arrive while bStatu is 0 are dropped, so the form only changes during
            // ReadParameterTh.
            if (bStatu == 0)
            {
                return;
            }
            short sRegValue;
            byte regAddr;
            // The key is a register address in hex and the value a decimal short. For example, key
            // "1A" with value "128" reaches UpdateReg(0x1A, 128). Pairs that fail to parse are
            // skipped.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out sRegValue)
                && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out regAddr))
            {
                //更新UI
                this.Invoke(new Action<int>((input) =>
                {
                    UpdateReg(regAddr, sRegValue);
                }), 1);
            }
        }
        /// <summary>
        /// //参数读取
        /// </summary>
        public override void ReadParameterTh()
        {
            //读取所有参数
            bStatu = 1;
            DataProcessorContext.AutoReadPause = true;
            // This runs off the UI thread, so each UI change goes through Invoke. The control
            // stays disabled and marked offline until a 0x1A reply marks it online.
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                this.Enabled = false;
            }), 1);
            // Reads 13 registers: 0x04, 0x1A, 0x2A and 0x45–0x4E. After sorting, 0x4E is requested
            // last, and UpdateReg shows the machine number when the 0x4E value arrives.
            List<byte> Registers = new List<byte>
            {
                0x04,
                0x1A,
                0x2A
            };
            for (int i = 0; i < 10; i++)
            {
                Registers.Add((byte)(0x45 + i));
            }
            Registers.Sort();
            for (int i = 0; i < Registers.Count; i++)
            {
                // The stored key is removed first, named in the same X2 form the handler parses,
                // e.g. 0x1A gives "1A".
                DeviceModel.RemoveKey(Registers[i].ToString("X2"));
                // "Read configuration" is 18 characters long, so the pad width sets the trailing
                // dots. i=3 gives 6%4=2, a width of 20 and two dots; i=4 gives one dot; i=0–2 and
                // i=5 give none; every i≥6 gives six.
                ReadReg(Registers[i], $"Read configuration".PadRight(18 + (6 % (i + 1)), '.'));
                System.Threading.Thread.Sleep(50);
            }
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);
            // The 500 ms wait keeps bStatu at 1, so replies to the last requests are still applied
            // before updates are dropped again.
            System.Threading.Thread.Sleep(500);
            bStatu = 0;
            DataProcessorContext.AutoReadPause = false;
        }
        #endregion
        #region 用户界面
        string[] GyroParms = new string[] { "", "", "", "" };
        /// <summary>
        /// 系统模块-恢复默认值
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            btnDefault.Enabled = false;
            ChangeStatuWithTranslate("...");
            // Writes 1 to register 0x00 followed by a save frame. On success the host is switched
            // to address "80" at 9600 baud, a further save is sent and the parameters are read
            // again.
            int flag = WriteReg(0x00, 1, true, RestoreSettingTips.ToString());
            if (flag == 8)
            {
                this.Enabled = true;
                btnDefault.Enabled = true;
                return;
            }
            if (flag == 0)
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                System.Threading.Thread.Sleep(50);
                // The host side changes only after the restore frames went out, so the save that
                // follows is sent after this switch.
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(9600);
                WriteReg(0x00, 0, false, SaveTips.ToString());//保存
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
            btnDefault.Enabled = true;
            this.Enabled = true;
        }
        //波特率
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbBaud.Text.Trim() != string.Empty)
            {
                cmbBaud.Enabled = false;
                // Index 0 writes 2 and any other index writes 6; UpdateReg maps a read-back 2 to
                // index 0 and anything else to index 1. When UpdateReg changes the index during a
                // read, this handler fires, WriteReg returns 8 and nothing is sent.
                int flag = WriteReg(0x04, (byte)(cmbBaud.SelectedIndex == 0 ? 2 : 6), false, SetSerialBaudTips.ToString());
                cmbBaud.Enabled = true;
                if (flag == 8)
                {
                    return;
                }
                if (flag == 0)
                {
                    System.Threading.Thread.Sleep(100);
                    // The host port follows the combo text, parsed as an integer, and the save
                    // frame after it goes out at that rate.
                    DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    WriteReg(0x00, 0, true, SaveTips.ToString());
                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                else
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
        }

        //设备地址
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }
            else if (ParseHexAddr(tbAddr.Text) > 0x7F)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            byte newaddr = 0;
            btnChange.Enabled = false;
            newaddr = System.Convert.ToByte(tbAddr.Text, 16);

            // The new address is written to the device's current address without a save. The host
            // address is changed afterwards, and the save frame is built after that change.
            int flag = WriteReg(0x1A, newaddr, false, DeviceAddressTips.ToString());
            if (flag == 8)
            {
                btnChange.Enabled = true;
                return;
            }
            if (flag == 0)
            {
                System.Threading.Thread.Sleep(100);
                // Passed as a decimal string, e.g. 0x1A becomes "26".
                DeviceModel.SetAddr(newaddr.ToString());
                WriteReg(0x00, 0, false, SaveTips.ToString());
                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
            btnChange.Enabled = true;
        }

        /// <summary>
        /// Any parse failure yields int.MaxValue, which the caller's &gt; 0x7F check always
        /// rejects.
        /// </summary>
        private static int ParseHexAddr(string text)
        {
            try
            {
                return System.Convert.ToInt32(text, 16);
            }
            catch (Exception)
            {
                return int.MaxValue;
            }
        }

        /// <summary>
        /// 更新UI
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                // Runs on the UI thread with one register value. Exceptions from controls are
                // caught below and written to the console, e.g. a trackBar1 value outside 0–250.
                switch (Addr)
                {
                    // 设备地址
                    case 0x1A:
                        {
                            lbConnectStatus.Text = OnlineTips.ToString();
                            pictureBox1.BackColor = Color.Lime;
                            // Shown with a 0x prefix, e.g. 26 becomes "0x1A". Receiving this
                            // register is what turns the status to online.
                            tbAddr.Text = "0x" + sData.ToString("X2");
                            break;
                        }
                    // 波特率
                    case 0x04:
                        {
                            cmbBaud.SelectedIndex = (sData == 2 ? 0 : 1);
                            break;
                        }
                    case 0x11:
                        {
                            // Scaled as a 16-bit angle: 16384 gives 16384*360/32768 = 180.00.
                            txtMachineNumber.Text = (sData * 360.0 / 32768.0).ToString("f2");
                            break;
                        }
                    case 0x2A:
                        {
                            trackBar1.Value = sData;
                            // Shown in thousandths, so the designer's default value of 20 reads
                            // "0.020".
                            lblAccFilt.Text = (trackBar1.Value / 1000.0).ToString("f3");
                        }
                        break;
                    default:
                        {
                            if (Addr >= 0x45 && Addr <= 0x4E)
                            {
                                // Each register from 0x45 to 0x4E holds two of the 20
                                // machine-number bytes in BitConverter's byte order. For example,
                                // 0x4E lands at offset (0x4E-0x45)*2 = 18.
                                var buffer = BitConverter.GetBytes(sData);
                                var offset = (Addr - 0x45) * 2;
                                TempMachineNumber[offset] = buffer[0];
                                TempMachineNumber[offset + 1] = buffer[1];
                                if (Addr == 0x4E)
                                {
                                    // Decoded with the system default encoding, as
                                    // btnAngleSet_Click encodes it. Zero padding decodes to '\0'
                                    // characters.
                                    txtMachineNumber.Text = System.Text.Encoding.Default.GetString(TempMachineNumber);
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception uex)
            {
                Console.WriteLine("err:" + uex.Message);
            }
        }
        /// <summary>
        /// 读取所有寄存器
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            toolStripMenuItem2.Enabled = false;
            // The read runs on a pool thread so its sleeps happen off the UI thread. The menu item
            // stays disabled until the read finishes.
            System.Threading.Tasks.Task.Run(() =>
            {
                ReadParameterTh();
                this.Invoke(new Action(() => { toolStripMenuItem2.Enabled = true; }));
            });
        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 参考零位
        /// </summary>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            btnRestart.Enabled = false;
            ChangeStatuWithTranslate("...");
            // Writes 0x08 to register 0x01 without a save. No reply is checked, so only the busy
            // result or a missing address changes the outcome.
            int flag = WriteReg(0x01, 0x08, false, zeroTips.ToString());
            if (flag == 8)
            {
                btnRestart.Enabled = true;
                return;
            }
            if (flag == 0)
            {
                ChangeStatuWithTranslate(zeroSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(zeroFailureTips.ToString());
            }
            btnRestart.Enabled = true;
        }
        /// <summary>
        /// 设置机具号
        /// </summary>
        private void btnAngleSet_Click(object sender, EventArgs e)
        {
            var machineNumber = txtMachineNumber.Text.Trim();
            if (machineNumber == string.Empty)
            {
                MessageBox.Show(PleaseMachineTips.ToString());
                return;
            }
            // Encoded with the default encoding and zero-padded to 20 bytes. For example, "AB"
            // gives 0x41 0x42 followed by 18 zeros, and register 0x45 receives
            // BitConverter.ToInt16 of those first two bytes.
            var bytes = System.Text.Encoding.Default.GetBytes(machineNumber);

            if (bytes.Length > 20)
            {
                MessageBox.Show(lengthRangeTips.ToString());
                return;
            }
            var padded = new byte[20];
            Array.Copy(bytes, padded, bytes.Length);

            // Only the first word is sent with the unlock frame. If it goes out, registers
            // 0x46–0x4E follow without unlock, and only the last of them (i=9, 0x4E) adds the save
            // frame.
            if (WriteReg(0x45, BitConverter.ToInt16(padded, 0),
                                       false, SetMachineTips.ToString()) == 0)
            {
                // 45-4e 机具号
                for (int i = 1; i < (padded.Length / 2); i++)
                {
                    WriteReg((byte)(0x45 + i), BitConverter.ToInt16(padded, i * 2),
                                               i == ((padded.Length / 2) - 1), SetMachineTips.ToString(), false);
                }
                ChangeStatuWithTranslate(SetSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }
        /// <summary>
        /// 水平校准
        /// </summary>
        private void btnHorizontalCalibration_Click(object sender, EventArgs e)
        {
            btnHorizontalCalibration.Enabled = false;
            ChangeStatuWithTranslate("...");
            // Same flow as btnRestart_Click, but writes 0x01 to register 0x01.
            int flag = WriteReg(0x01, 0x01, false, LevelTips.ToString());
            if (flag == 8)
            {
                btnHorizontalCalibration.Enabled = true;
                return;
            }
            if (flag == 0)
            {
                ChangeStatuWithTranslate(LevelSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(LevelFailureTips.ToString());
            }
            btnHorizontalCalibration.Enabled = true;
        }

        /// <summary>
        /// Collects the 20 machine-number bytes across separate UpdateReg calls as the replies for
        /// 0x45–0x4E arrive.
        /// </summary>
        byte[] TempMachineNumber = new byte[20];
        #endregion

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // While dragging, only the label follows the slider; the register is written on mouse
            // release.
            lblAccFilt.Text = (trackBar1.Value / 1000.0).ToString("f3");
        }

        bool bolScroll;
        private void trackBar1_MouseDown(object sender, MouseEventArgs e)
        {
            bolScroll = true;
        }

        private void trackBar1_MouseUp(object sender, MouseEventArgs e)
        {
            // Written once with a save when the mouse is released, not on every Scroll. During a
            // full read WriteReg returns 8 and the new position is not sent.
            WriteReg(0x2A, (short)trackBar1.Value, true, LevelTips.ToString());
            bolScroll = false;
        }
    }
}
