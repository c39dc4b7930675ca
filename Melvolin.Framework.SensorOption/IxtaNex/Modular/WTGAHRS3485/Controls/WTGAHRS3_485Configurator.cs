/*
 * Configures a WinForms-hosted sensor through Modbus-style register frames. Reads start in
 * ReadParameterTh, which queues register reads. Replies come back through DeviceModel.OnKeyUpdate
 * as a hex register key and a decimal value. These are marshalled to the UI thread and applied to
 * the controls in UpdateReg. Writes from the buttons and combo boxes all pass through WriteReg,
 * which sends a key frame, the value frame and an optional SAVE frame. The shared bStatu field
 * links the two paths: writes are refused while a read is in progress. Ready must run for replies
 * to reach the controls, and OnCloseing detaches the handler again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Controls;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.MagCal.Forms;

namespace Melvolin.IxtaNex.Modular.WTGAHRS3485.Controls
{
    public partial class WTGAHRS3_485Configurator : WinformConfigurator
    {
        /// <summary>
        /// Bilingual text pairs for the status bar and message boxes; each is turned into a string
        /// with ToString at the point of use.
        /// </summary>
        private Lang VersionTips = new Lang
        {
            ZHCN = "版本号：",
            EN = "Version："
        };

        private Lang OfflineTips = new Lang
        {
            ZHCN = "离线",
            EN = "offline"
        };

        private Lang OnlineTips = new Lang
        {
            ZHCN = "在线",
            EN = "online"
        };

        private Lang SaveTips = new Lang
        {
            ZHCN = "保存",
            EN = "save"
        };

        private Lang SetSuccessTips = new Lang
        {
            ZHCN = "设置成功！",
            EN = "Setting succeeded!"
        };

        private Lang SetFailedTips = new Lang
        {
            ZHCN = "设置失败！",
            EN = "Setting failed!"
        };

        private Lang SettingTips = new Lang
        {
            ZHCN = "正在设置......",
            EN = "Setting......"
        };

        private Lang RestoreSettingTips = new Lang
        {
            ZHCN = "恢复设置",
            EN = "Restore setting"
        };

        private Lang RestoreSetSuccessTips = new Lang
        {
            ZHCN = "恢复设置成功！",
            EN = "Restore settings successfully!"
        };

        private Lang RestoreSetFailedTips = new Lang
        {
            ZHCN = "恢复设置失败！",
            EN = "Restore settings failed!"
        };

        private Lang SetGPSTimeTips = new Lang
        {
            ZHCN = "设置GPS时区",
            EN = "Set GPS time zone"
        };

        private Lang SetGPSTimeSuccessTips = new Lang
        {
            ZHCN = "设置GPS时区成功！",
            EN = "Successfully set GPS time zone!"
        };

        private Lang SetGPSTimeFailedTips = new Lang
        {
            ZHCN = "设置GPS时区失败！",
            EN = "Failed set GPS time zone!"
        };

        private Lang SetCommunicationTips = new Lang
        {
            ZHCN = "设置通讯速率",
            EN = "Set communication rate"
        };

        private Lang IsNotNullTips = new Lang
        {
            ZHCN = "不可为空！",
            EN = "Cannot be blank!"
        };

        /// <summary>
        /// Matches the 0x7F upper limit checked in btnChange_Click.
        /// </summary>
        private Lang ValueRangeTips = new Lang
        {
            ZHCN = "取值范围：0~7F",
            EN = "Value range: 0~7F"
        };

        private Lang DeviceAddressTips = new Lang
        {
            ZHCN = "设备地址",
            EN = "Device address"
        };

         private Lang DeviceAddressSuccessTips = new Lang
        {
            ZHCN = "更改设备地址成功！",
            EN = "Successfully changed the device address!"
        };

         private Lang DeviceAddressFailedTips = new Lang
        {
            ZHCN = "更改设备地址失败！",
            EN = "Failed changed the device address!"
        };

        private Lang SetGPSTips = new Lang
        {
            ZHCN = "设置GPS安装初始化",
            EN = "Set up the GPS installation initialization"
        };

        private Lang SetGPSSuccessTips = new Lang
        {
            ZHCN = "设置GPS安装初始化成功！",
            EN = "Set up the GPS installation initial success!"
        };

        private Lang SetGPSFailedTips = new Lang
        {
            ZHCN = "设置GPS安装初始化失败！",
            EN = "Set up the GPS installation initialization failed!"
        };

        private Melvolin.Framework.Control.Modular.Alarm.Controls.Alarm formAlarm;
        private FrmCalibration frmCalibration;
        private AccCal formAcc;

        private int[] ModeDCount { get; set; } = new int[4];
        private string[] GyroParms = new[] { "", "", "", "" };

        DateTime startTime = DateTime.Now;

        bool bolGoTo = true;

        public WTGAHRS3_485Configurator()
        {
            InitializeComponent();
            // Walks the control tree built by InitializeComponent, so it must run after it.
            AddMouseEvent(this);
            // Stays blank until Ready fills in the version read from the device data.
            versionNumberLabel.Text = "";
        }

        public override void  Ready()
        {
            // Detaching before attaching keeps a repeated Ready call from subscribing the handler
            // twice, which would apply every reply twice.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            versionNumberLabel.Text = VersionTips + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
        }

        public override void OnCloseing()
        {
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// 读取传感器参数
        /// </summary>
        public override void ReadParameterTh()
        {
            // Marks a read in progress; WriteReg refuses to send while bStatu is 1, and
            // btnDefault_Click runs only when it is 0.
            bStatu = 1;
            // Shows offline with a red indicator and disables the control; only an RSW reply in
            // UpdateReg switches it back to online and lime.
            Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = System.Drawing.Color.Red;
                Enabled = false;
            }), 1);

            var readRegList = new System.Collections.Generic.List<byte>()// 02,04,05,01,6B
            {
                (byte)Reg.RSW,
                (byte)Reg.BAUD,
                0x05,
                0x01,
                0x6B,
            };
            // The groups are built by comparing each sorted register with the last group start
            // plus 3: for instance, 0x01, 0x02, 0x04, 0x05 give starts 0x01 and 0x05, because 0x01
            // + 3 is not below 0x04 but is below 0x05.
            readRegList.Sort();
            var regAddrList = new System.Collections.Generic.List<ushort>();
            for (int i = 0; i < readRegList.Count; i++)
            {

                if (i == 0)
                    regAddrList.Add((ushort)readRegList[i]);
                else
                {
                    if (regAddrList[regAddrList.Count - 1] + 3 < readRegList[i])
                        regAddrList.Add((ushort)readRegList[i]);
                }

            }

            // Automatic reading is paused while the explicit reads are queued and resumed
            // afterwards; WriteReg follows the same pattern.
            DataProcessorContext.AutoReadPause = true;
            for (int i = 0; i < readRegList.Count; i++)
            {
                // The key is the register as two uppercase hex digits, the same form
                // DeviceModel_OnKeyUpdate parses back with HexNumber.
                DeviceModel.RemoveKey(readRegList[i].ToString("X2"));
                // "Read configuration" is 18 characters, and 6 % (i + 1) for i = 0..4 gives 0, 0,
                // 0, 2, 1. The five status texts therefore end with 0, 0, 0, 2 and 1 extra dots.
                ReadReg(readRegList[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));

            }
            DataProcessorContext.AutoReadPause = false;
            Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                Enabled = true;
            }), 1);
            // bStatu stays 1 for this extra half second. Meanwhile, combo box changes made by
            // UpdateReg cannot write values back to the device through WriteReg.
            System.Threading.Thread.Sleep(500);
            bStatu = 0;
        }

        /// <summary>
        /// 0 means idle and 1 means reading; UpdateReg moves it from 1 to 2 when the 0x6B reply
        /// arrives, and ReadParameterTh resets it to 0.
        /// </summary>
        byte bStatu = 0;
        /// <summary>
        /// Called on the UI thread via Invoke from DeviceModel_OnKeyUpdate; sData is the decimal
        /// value of the register key.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                switch (Addr)
                    {
                        case (byte)Reg.RSW:

                        lbConnectStatus.Text = OnlineTips.ToString();
                            pictureBox1.BackColor = System.Drawing.Color.Lime;
                            Console.WriteLine("RSW");
                            break;
                        case (byte)Reg.BAUD:
                            // The register holds a one-based index into cmbBaud, so 3 selects
                            // index 2, and 0 or negative selects the first entry. Changing
                            // SelectedIndex raises cmbBaud_SelectedIndexChanged, which writes
                            // index + 1 back.
                            cmbBaud.SelectedIndex = sData > 0 ? sData - 1 : 0;
                            break;

                    case 0x6B:
                        // Values outside the 25 designer items are ignored and leave the selection
                        // unchanged.
                        if (sData >= 0 && sData < cmbGps_Time_Zone.Items.Count)
                        {
                            cmbGps_Time_Zone.SelectedIndex = sData;
                        }

                        if (bStatu == 1)
                            bStatu = 2;
                        break;
                    default:
                            break;

                    }
                if (Addr == 0x05)
                {
                    // Shown as hex with a 0x prefix, e.g. 80 becomes "0x50". btnChange_Click can
                    // parse this back, since Convert with base 16 accepts the prefix.
                    tbAddr.Text = "0x" + sData.ToString("X2");
                }
            }
            catch (Exception ex)
            {
                // Any failure while updating controls is only logged to the console.
                Console.WriteLine("err:" + ex.Message);
            }
        }
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Both parts must parse or the update is dropped: key "6B" with value "3" gives
            // UpdateReg(0x6B, 3), while a key such as "ADDR" is not hex and is skipped.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out short data)
                && byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out byte reg))
            {
                // Replies arrive from the device model, so control updates are marshalled onto the
                // UI thread.
                Invoke(new Action<int>((input) =>
                {
                    UpdateReg(reg, data);
                }), 1);
            }
        }

        /// <summary>
        /// 设置状态栏信息（支持主线程和副线程调用）
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Always goes through Invoke, so callers on either thread can use it; the label is set
            // on the UI thread.
            Invoke(new Action<int>((input) =>
             {
                 statusLabel.Text = msg;
             }), 1);
        }

        /// <summary>
        /// 写寄存器
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="value"></param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            if (bStatu == 1)
                return false;


            byte addr;
            // The target address comes from the ADDR device data; without it no frames are sent
            // and false is returned.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out addr))
            {
                DataProcessorContext.AutoReadPause = true;
                var frames = new System.Collections.Generic.List<byte[]>();
                // The key register is written first with a fixed value, then the target register,
                // then SAVE with 0 when isSave is set, all addressed to the same device.
                frames.Add(Modbus16Utils.GetWrite(addr, (int)Reg.KEY, 0xB588));
                frames.Add(Modbus16Utils.GetWrite(addr, reg, value));
                if (isSave)
                    frames.Add(Modbus16Utils.GetWrite(addr, (int)Reg.SAVE, 0));
                //send
                for (int i = 0; i < frames.Count; i++)
                {
                    DeviceModel.SendProtocolData(frames[i]);
                }

                ChangeStatuWithTranslate(strDescribe);
                DataProcessorContext.AutoReadPause = false;
            }
            else
                return false;
            // True only means the frames were handed to SendProtocolData; no reply is checked
            // here.
            return true;
        }

        /// <summary>
        /// 读寄存器
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        int ReadReg(ushort reg, string strDescribe)
        {
            byte addr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out addr))
            {
                try
                {
                    //send
                    var sendData = Modbus16Utils.GetRead(addr, reg, 4);
                    DeviceModel.SendProtocolData(sendData);
                    ChangeStatuWithTranslate(strDescribe);
                }
                catch (Exception)
                {
                    // Returns 0 on a missing address or a failed send, and 1 otherwise.
                    return 0;
                }
            }
            else
                return 0;
            return 1;
        }

        /// <summary>
        /// 恢复默认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (bStatu != 0)
                return;

            ChangeStatuWithTranslate(SettingTips.ToString());
            // Writes 1 to SAVE without a trailing save frame. The host is then switched to address
            // "80" and 115200 baud before the second SAVE write, which reads ADDR from DeviceModel
            // again.
            if (WriteReg((byte)Reg.SAVE, 0x01, false, RestoreSettingTips.ToString()))
            {
                System.Threading.Thread.Sleep(50);
                DeviceModel.SetAddr("80");
                DeviceModel.SetSerialPortBaud(115200);
                WriteReg((byte)Reg.SAVE, 0x00, false, SaveTips.ToString());

                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                MessageBox.Show(RestoreSetSuccessTips.ToString());
                // Rereads all settings so the controls show the restored values.
                ReadParameter();
                
                //自动命名设备
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置GPS时区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Blocks the UI thread for one second before the write. A SelectedIndex of -1 is cast
            // to byte as 255.
            System.Threading.Thread.Sleep(1000);
            if (WriteReg(0x6B, (byte)cmbGps_Time_Zone.SelectedIndex, true, SetGPSTimeTips.ToString()))
            {
                ChangeStatuWithTranslate(SetGPSTimeSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetGPSTimeFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置通讯速率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the write when nothing is selected or the entry is blank.
            if (cmbBaud.Text.Trim() == string.Empty)
                return;
            // Writes index + 1, the inverse of the decoding in UpdateReg.
            if (WriteReg((byte)Reg.BAUD, (short)(cmbBaud.SelectedIndex + 1), true, SetCommunicationTips.ToString()))
            {
                try
                {
                    System.Threading.Thread.Sleep(100);
                    // The item text must be a plain integer. Otherwise the exception lands in the
                    // catch after the BAUD register has already been written.
                    DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                    WriteReg((byte)Reg.SAVE, 0x00, true, SaveTips.ToString());

                    ChangeStatuWithTranslate(SetSuccessTips.ToString());
                    //自动命名设备
                    SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                catch
                {
                    ChangeStatuWithTranslate(SetFailedTips.ToString());
                }
            }
            else
            {
                ChangeStatuWithTranslate(SetFailedTips.ToString());
            }
        }

        /// <summary>
        /// 设置modbus地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {

            // Only an exactly empty box is caught here; whitespace fails in Convert and shows the
            // range message.
            if (tbAddr.Text == string.Empty)
            {
                MessageBox.Show(IsNotNullTips.ToString());
                return;
            }

            byte value = 0;
            try
            {
                // Parsed as hex, so "0x50" gives 80 and passes, while "80" gives 128 and is
                // rejected. "FFFFFFFF" gives -1 and passes this test, but ToByte then throws and
                // the range message is shown.
                if (Convert.ToInt32(tbAddr.Text, 16) > 0x7F)
                {
                    MessageBox.Show(ValueRangeTips.ToString());
                    return;
                }

                value = Convert.ToByte(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show(ValueRangeTips.ToString());
                return;
            }
            if (WriteReg(0x05, value, false, DeviceAddressTips.ToString()))
            {
                System.Threading.Thread.Sleep(100);
                // The host address is stored as a decimal string, e.g. 0x50 becomes "80", the same
                // form btnDefault_Click uses.
                DeviceModel.SetAddr(value.ToString());
                WriteReg((byte)Reg.SAVE, 0x00, false,SaveTips.ToString());

                ChangeStatuWithTranslate(DeviceAddressSuccessTips.ToString());
                //自动命名设备
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(DeviceAddressFailedTips.ToString());
            }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick sets bolGoTo false and back to true, leaving it unchanged.
            if (bolGoTo)
            {
                bolGoTo = false;

                bolGoTo = true;
                return;
            }
        }

        /// <summary>
        /// Recurses into panels and group boxes; for leaf controls it only reads their Tag, such as
        /// "BaudRate" or "DeviceAddr" from the designer.
        /// </summary>
        private void AddMouseEvent(Control parentCtrl)
        {
            foreach (Control item in parentCtrl.Controls)
            {
                if (item is Panel || item is GroupBox)
                {
                    AddMouseEvent(item);
                }
                else if (item is Label || item is Button || item is TextBox || item is ComboBox || item is CheckBox)
                {
                    _ = item.Tag;
                }
            }
        }
        private void readMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the same register read that btnDefault_Click triggers after a restore.
            ReadParameter();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Writes 1 to register 0x8E with a save, then sends SAVE again. If the first write is
            // refused, no status message is shown.
            if (WriteReg(0x8E, 0x01, true, SetGPSTips.ToString()))
            {
                try
                {
                    System.Threading.Thread.Sleep(100);
                    WriteReg((byte)Reg.SAVE, 0x00, true, SaveTips.ToString());

                    ChangeStatuWithTranslate(SetGPSSuccessTips.ToString());
                }
                catch
                {
                    ChangeStatuWithTranslate(SetGPSFailedTips.ToString());
                }
            }
        }
    }
}
