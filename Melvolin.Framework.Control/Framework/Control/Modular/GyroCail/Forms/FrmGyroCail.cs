/*
 * A gyro calibration form. The constructor builds three rate labels, Start and Finish buttons and
 * a status line, with Finish disabled. Start writes 1 to register 0x01 without saving and Finish
 * writes 0 with a save, each flipping the buttons only when WriteReg returns true. WriteReg builds
 * an unlock, the register write and an optional save in either Modbus or raw frame form and sends
 * them in that order. UpdateReg can be called from any thread; it filters registers and moves the
 * update onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Control.Modular.GyroCail.Entity;

namespace Melvolin.Framework.Control.Modular.GyroCail.Forms
{
    /// <summary>
    /// 陀螺仪校准窗口: start sets the calibration register (0x01) to gyro/acc calibration, finish
    /// sets it back to normal and saves; the angular rates arrive through UpdateReg.
    /// </summary>
    public class FrmGyroCail : Form
    {
        /// <summary>
        /// Texts are resolved to the current language once, when the form is built.
        /// </summary>
        private Lang TitleTips = new Lang() { ZHCN = "陀螺仪校准", EN = "Gyroscope calibration" };
        private Lang StartTips = new Lang() { ZHCN = "开始校准", EN = "Start" };
        private Lang EndTips = new Lang() { ZHCN = "完成校准", EN = "Finish" };
        private Lang KeepStillTips = new Lang() { ZHCN = "校准中，请保持传感器静止……", EN = "Calibrating, keep the sensor still..." };
        private Lang FinishedTips = new Lang() { ZHCN = "校准完成", EN = "Calibration finished" };

        public FrmGyroCailOption Option { get; }
        private Label[] lblGyro = new Label[3];
        private Label lblStatu = new Label { Dock = DockStyle.Bottom, Height = 24 };
        private Button btnStart = new Button { Width = 100 };
        private Button btnEnd = new Button { Width = 100 };

        public FrmGyroCail(FrmGyroCailOption option)
        {
            Option = option;
            Text = TitleTips.ToString();
            Width = 360;
            Height = 220;
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            string[] axis = { "X", "Y", "Z" };
            for (int i = 0; i < 3; i++)
            {
                // UpdateReg keeps the text up to the colon and replaces the rest, so the prefix
                // must contain exactly this colon.
                lblGyro[i] = new Label { Width = 300, Text = "Gyro " + axis[i] + ":" };
                panel.Controls.Add(lblGyro[i]);
            }
            btnStart.Text = StartTips.ToString();
            btnEnd.Text = EndTips.ToString();
            btnEnd.Enabled = false;
            btnStart.Click += btnStart_Click;
            btnEnd.Click += btnEnd_Click;
            panel.Controls.Add(btnStart);
            panel.Controls.Add(btnEnd);
            Controls.Add(panel);
            Controls.Add(lblStatu);
        }

        /// <summary>
        /// Unlock, the register write, then a save when asked; Modbus devices get the same writes
        /// as Modbus frames to their address.
        /// </summary>
        private bool WriteReg(byte reg, short value, bool isSave)
        {
            List<byte[]> cmds = new List<byte[]>();
            if (Option.Protocol == ZalneTecProtocol.Modbus)
            {
                byte deviceId;
                // The Modbus form needs the device address from ADDR. Without it nothing is sent
                // and false leaves the button state unchanged.
                if (!Option.DeviceModel.GetDeviceDataToByte("ADDR", out deviceId)) return false;
                // The Modbus unlock writes 0xB588 to 0x69. The raw form sends the same value as
                // low byte 0x88, then high byte 0xB5.
                cmds.Add(Modbus16Utils.GetWrite(deviceId, 0x69, 0xB588));
                cmds.Add(Modbus16Utils.GetWrite(deviceId, reg, value));
                if (isSave) cmds.Add(Modbus16Utils.GetWrite(deviceId, 0x00, 0x00));
            }
            else
            {
                cmds.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
                // The value is split low byte first. Example: 1 → 0x01, 0x00.
                cmds.Add(new byte[] { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) });
                if (isSave) cmds.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
            }
            foreach (var item in cmds)
            {
                Option.DeviceModel.SendProtocolData(item);
            }
            // True only means the commands were handed to SendProtocolData, not that the device
            // acknowledged them.
            return true;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // 1 = 标定陀螺仪、加速度
            if (!WriteReg(0x01, 1, false)) return;
            lblStatu.Text = KeepStillTips.ToString();
            btnStart.Enabled = false;
            btnEnd.Enabled = true;
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // 0 = 正常模式
            if (!WriteReg(0x01, 0, true)) return;
            lblStatu.Text = FinishedTips.ToString();
            btnStart.Enabled = true;
            btnEnd.Enabled = false;
        }

        /// <summary>
        /// 刷新寄存器值: registers 0x37-0x39 hold the X/Y/Z angular rate on a ±2000 °/s scale.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            // Other registers return before any UI marshalling.
            if (Addr < 0x37 || Addr > 0x39) return;
            if (InvokeRequired)
            {
                // BeginInvoke posts the call to the UI thread without blocking the caller. There
                // InvokeRequired is false and the label is updated.
                BeginInvoke(new Action(() => UpdateReg(Addr, sData)));
                return;
            }
            Label label = lblGyro[Addr - 0x37];
            // Raw ±32768 maps to ±2000 °/s. Example: 16384 → "Gyro X:1000.000 °/s", −32768 →
            // −2000.000.
            label.Text = label.Text.Substring(0, label.Text.IndexOf(':') + 1) + (sData / 32768.0 * 2000).ToString("f3") + " °/s";
        }
    }
}
