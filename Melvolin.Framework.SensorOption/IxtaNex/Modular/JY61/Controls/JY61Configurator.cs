/*
 * A WinForms settings panel that turns button clicks and combo-box selections into single-register
 * commands for the connected device, reporting progress on its status bar. Each handler first
 * shows the "setting" text, then calls WriteReg, which wraps one register byte in a three-byte
 * frame and sends it through the inherited DeviceModel. It then shows a success or failure message
 * depending on what WriteReg returned. The sleep button keeps its on/off state only in its own
 * caption text. The baud-rate handler also retunes the local serial port after sending the
 * command, so both ends move to the new rate.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.IxtaNex.Modular.JY61.Controls
{
    public partial class JY61Configurator : WinformConfigurator
    {
        private const string ModularName = "JY61";

        public void ChangeStatu(string msg)
        {
            // Invoke marshals the update onto the thread that owns the control, so this can be
            // called from any thread once the window handle exists.
            this.Invoke(new Action(() => { statusLabel.Text = msg; }));
        }
        public JY61Configurator()
        {
            InitializeComponent();
        }
        public void ReadConfig()
        {
            ChangeStatu("Welcome!");
        }
        /// <summary>
        /// Reading parameters only posts a welcome status; no values are fetched from the device
        /// here.
        /// </summary>
        public override void ReadParameterTh() { ReadConfig(); }


        /// <summary>
        /// Each Lang pairs a Chinese and an English text for one status message; handlers pass
        /// their ToString() result to ChangeStatu or WriteReg.
        /// </summary>
        Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        Lang SetFailedTips = new Lang() { ZHCN = "设置失败！", EN = "Setting failed!" };
        Lang SettingTips = new Lang() { ZHCN = "正在设置......", EN = "Setting......" };

        #region 设置安装方向

        Lang SetDirectionTips = new Lang() { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        Lang SetDirectionSuccessTips = new Lang() { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        Lang SetDirectionFailedTips = new Lang() { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };

        #endregion 设置安装方向

        #region Z轴角度置零

        Lang SetZaxisTips = new Lang() { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        Lang SetZaxisSuccessTips = new Lang() { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        Lang SetZaxisFailedTips = new Lang() { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };

        #endregion Z轴角度置零

        #region 设置通讯速率

        Lang SetCommunicationTips = new Lang() { ZHCN = "设置通讯速率", EN = "Set communication rate" };

        #endregion 设置通讯速率

        #region 加计校准

        Lang AppliedTips = new Lang() { ZHCN = "加计校准", EN = "Applied calibration" };
        Lang SetAppliedSuccessTips = new Lang() { ZHCN = "设置加计校准成功！", EN = "Set up calibration applied successfully!" };
        Lang SetAppliedFailureTips = new Lang() { ZHCN = "设置加计校准失败！", EN = "Set applied calibration failure!" };

        #endregion 加计校准

        #region 设置休眠和解锁

        Lang SetDormantFailureTips = new Lang() { ZHCN = "设置休眠失败！", EN = "Set the dormant failure!" };

        #endregion 设置休眠和解锁

        #region 串口模式

        Lang SerialModeTips = new Lang() { ZHCN = "串口模式", EN = "Serial interface mode" };
        Lang SerialModeSuccessTips = new Lang() { ZHCN = "串口模式设置成功", EN = "Serial port mode set successfully" };

        Lang IICModeTips = new Lang() { ZHCN = "IIC模式", EN = "IIC mode" };
        Lang IICModeNoDataTips = new Lang() { ZHCN = "IIC模式设置成功，注意IIC模式无串口数据", EN = "IIC mode setting success, pay attention to the IIC mode without serial data" };
        Lang StaticThresholdTips = new Lang() { ZHCN = "静止检测阈值设置成功", EN = "Static detection threshold setting successfully" };
        Lang bandwidthTips = new Lang() { ZHCN = "带宽设置成功", EN = "The bandwidth setting success" };

        #endregion 串口模式

        /// <summary>
        /// Sends a frame of two fixed bytes followed by the register byte, then shows strDescribe.
        /// As shown, it returns true once the send call completes, so callers take their success
        /// branch.
        /// </summary>
        private bool WriteReg(byte reg, string strDescribe)
        {
            List<byte[]> frames = new List<byte[]>();
            frames.Add(new byte[] { 0xff, 0xAA, reg });
            for (int i = 0; i < frames.Count; i++)
            {
                this.DeviceModel.SendProtocolData(frames[i], -1);
            }
            ChangeStatu(strDescribe);
            return true;
        }

        public void UpdateReg(byte Addr, short sData)
        {

        }

        public int get_UserControlHeghit()
        {
            return this.Height;
        }


        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            ChangeStatu(SettingTips.ToString());

            if (WriteReg(0x52, SetZaxisTips.ToString()))
            {
                ChangeStatu(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetZaxisFailedTips.ToString());
            }
        }

        private void btnAccelerateCa_Click(object sender, EventArgs e)
        {
            ChangeStatu(SettingTips.ToString());

            if (WriteReg(0x67, AppliedTips.ToString()))
            {
                ChangeStatu(SetAppliedSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetAppliedFailureTips.ToString());
            }
        }
        /// <summary>
        /// Disables the sleep button for one second and pumps pending messages, so clicks queued
        /// during the pause are handled while the button is still disabled.
        /// </summary>
        private void OutClick()
        {
            this.btnSleep.Enabled = false;
            Thread.Sleep(1000);
            Application.DoEvents();
            this.btnSleep.Enabled = true;
        }
        private void btnSleep_Click(object sender, EventArgs e)
        {
            ChangeStatu(SettingTips.ToString());
            // The next command is chosen by matching the caption in either language; all four
            // branches send the same register 0x60, and the caption swap records which state the
            // button now offers.
            if ((btnSleep.Text == "休眠" && WriteReg(0x60, "设置休眠")))
            {
                OutClick();
                btnSleep.Text = "解锁";
                ChangeStatu("设置休眠成功！");

            }
            else if (btnSleep.Text == "Sleep" && WriteReg(0x60, "Set hibernate"))
            {
                OutClick();
                btnSleep.Text = "Unlock";
                ChangeStatu("Set hibernate successfully！");

            }
            else if ((btnSleep.Text == "解锁" && WriteReg(0x60, "设置解锁")))
            {
                OutClick();
                btnSleep.Text = "休眠";
                ChangeStatu("设置解锁成功！");
            }
            else if (btnSleep.Text == "Unlock" && WriteReg(0x60, "set unlock"))
            {
                OutClick();
                btnSleep.Text = "Sleep";
                ChangeStatu("Set unlock successfully！");
            }
            else
            {
                ChangeStatu(SetDormantFailureTips.ToString());
            }
        }

        private void cmbBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatu(SettingTips.ToString());
            // Index 0 and 1 send different registers; any other index, including -1 for no
            // selection, sends nothing.
            switch (cmbBaudRate.SelectedIndex)
            {
                case 0:
                    if (WriteReg(0x63, SetCommunicationTips.ToString()))
                    {
                        // The device is told to change rate before the local port is retuned; this
                        // pause comes between the two steps.
                        Thread.Sleep(100);

                        // Drops the last seven characters of the item text and parses what remains
                        // as the rate; int.Parse throws if that remainder is not a plain integer.
                        string baud = this.cmbBaudRate.Text.Substring(0, this.cmbBaudRate.Text.Length - 7);
                       this.DeviceModel.SetSerialPortBaud(int.Parse(baud));

                        ChangeStatu(SetSuccessTips.ToString());

                        // Only this branch re-broadcasts the device name after the rate change.
                        this.SendAutomaticNamingDeviceBroadcast(this.DeviceModel.DeviceName);

                    }
                    else
                    {
                        ChangeStatu(SetFailedTips.ToString());
                    }
                    break;
                case 1:
                    if (WriteReg(0x64, SetCommunicationTips.ToString()))
                    {
                        // This item's suffix is one character shorter, so six characters are
                        // trimmed here.
                        string baud = this.cmbBaudRate.Text.Substring(0, this.cmbBaudRate.Text.Length - 6);
                       this.DeviceModel.SetSerialPortBaud(int.Parse(baud));

                        ChangeStatu(SetSuccessTips.ToString());
                    }
                    else
                    {
                        ChangeStatu(SetFailedTips.ToString());
                    }
                    break;
                default:
                    break;
            }
            Thread.Sleep(100);
        }

        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatu(SettingTips.ToString());

            // Because of the && the register is written only for the matching index; any other
            // index leaves the "setting" text showing, since there is no else.
            if (cmbMode.SelectedIndex == 0 && WriteReg(0x61, SerialModeTips.ToString()))
            {
                ChangeStatu(SerialModeSuccessTips.ToString());
            }
            else if (cmbMode.SelectedIndex == 1 && WriteReg(0x62, IICModeTips.ToString()))
            {
                // Selecting the second mode shows a reminder that no serial data arrives in that
                // mode.
                ChangeStatu(IICModeNoDataTips.ToString());
            }
        }

        private void cmbDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatu(SettingTips.ToString());

            // Index 0 writes 0x65 and index 1 writes 0x66; any other index skips the write and
            // shows the failure text.
            if (cmbDirection.SelectedIndex == 0 && WriteReg(0x65, SetDirectionTips.ToString()))
            {
                ChangeStatu(SetDirectionSuccessTips.ToString());
            }
            else if (cmbDirection.SelectedIndex == 1 && WriteReg(0x66, SetDirectionTips.ToString()))
            {
                ChangeStatu(SetDirectionSuccessTips.ToString());
            }
            else
            {
                ChangeStatu(SetDirectionFailedTips.ToString());
            }
        }

        private void cmbStaticThreshold_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatu(SettingTips.ToString());

            // The register is derived by offset. For example, index 0 gives 0x71 and the last of
            // the 15 items, index 14, gives 0x7F. There is no range check, so index -1 gives 0x70.
            // WriteReg's result is ignored.
            WriteReg((byte)(0x71 + cmbStaticThreshold.SelectedIndex), StaticThresholdTips.ToString());
        }

        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatu(SettingTips.ToString());

            // Limits the index to the seven list items, 0 through 6, which map to registers 0x81
            // through 0x87; -1 writes nothing.
            if (cmbBandWidth.SelectedIndex >= 0 & cmbBandWidth.SelectedIndex < 7)
            {
                WriteReg((byte)(0x81 + cmbBandWidth.SelectedIndex), bandwidthTips.ToString());
            }
        }
    }
}
