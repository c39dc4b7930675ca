/*
 * Settings panel that drives one device through FF AA register commands. The rate combo and the
 * acceleration-calibration, save, restore and restart buttons each go through WriteReg, and the
 * magnetic button opens a reused calibration form. A read sends one request for register 03 and
 * waits. The device's "03" key update is marshalled to the UI and shown by UpdateReg. bStatu ties
 * these together: it is set during a read and while UpdateReg moves the combo, and WriteReg
 * refuses while it is set, so a shown value is not sent back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.MagCal.Forms;

namespace Melvolin.IxtaNex.Modular.BWT901BLECL5_0.Controls
{
    /// <summary>
    /// BWT901BLECL5.0 配置器: the standard register commands its resolver answers, written like the
    /// WT931 configurator: unlock (FF AA 69 88 B5), write FF AA reg lo hi, optionally save
    /// (FF AA 00 00 00); a read is FF AA 27 reg 00, its 0x71 reply comes back as hex register keys.
    /// </summary>
    public class BWT901BLECL5_0Configurator : WinformConfigurator
    {
        /// <summary>
        /// 1 while a read runs or a reply is shown: writes are refused then
        /// </summary>
        private byte bStatu = 0;

        /// <summary>
        /// Kept so repeated clicks show the same form until it is disposed.
        /// </summary>
        private FrmCalibration frmCalibration;

        private Lang OfflineTips = new Lang { ZHCN = "离线", EN = "offline" };
        private Lang OnlineTips = new Lang { ZHCN = "在线", EN = "online" };
        private Lang RetrievalRateTips = new Lang { ZHCN = "回传速率", EN = "Retrieval rate" };
        private Lang SetBackRateSuccessTips = new Lang { ZHCN = "设置回传速率成功...", EN = "Set back rate success..." };
        private Lang AccCalibrationTips = new Lang { ZHCN = "加速度校准", EN = "Acceleration calibration" };
        private Lang AccCalibrationSuccessTips = new Lang { ZHCN = "加速度校准完成，请保持传感器水平静止", EN = "Acceleration calibration sent, keep the sensor level and still" };
        private Lang MagCalibrationTips = new Lang { ZHCN = "磁场校准", EN = "Magnetic field calibration" };
        private Lang SaveTips = new Lang { ZHCN = "保存", EN = "Save" };
        private Lang SaveSuccessTips = new Lang { ZHCN = "保存成功！", EN = "Saved!" };
        private Lang RestoreSettingTips = new Lang { ZHCN = "恢复设置", EN = "Restore setting" };
        private Lang RestoreSetSuccessTips = new Lang { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        private Lang RestartTips = new Lang { ZHCN = "重启", EN = "Restart" };
        private Lang RestartSuccessTips = new Lang { ZHCN = "重启成功！", EN = "Restart the success!" };
        private Lang ReadTips = new Lang { ZHCN = "读取", EN = "Read" };

        private ComboBox cmbRate;
        private Button btnAccCal;
        private Button btnMagCal;
        private Button btnSave;
        private Button btnDefault;
        private Button btnRestart;
        private Button btnRead;
        private Label lbConnectStatus;
        private Label statusLabel;

        public BWT901BLECL5_0Configurator()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // Register 0x03: item i is code i + 1 (0x01 = 0.2Hz ... 0x08 = 50Hz).
            cmbRate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 10), Width = 120 };
            cmbRate.Items.AddRange(new object[] { "0.2Hz", "0.5Hz", "1Hz", "2Hz", "5Hz", "10Hz", "20Hz", "50Hz" });
            cmbRate.SelectedIndexChanged += cmbRate_SelectedIndexChanged;
            btnAccCal = new Button { Location = new Point(10, 45), Width = 150 };
            btnAccCal.Click += btnAccCal_Click;
            btnMagCal = new Button { Location = new Point(170, 45), Width = 150 };
            btnMagCal.Click += btnMagCal_Click;
            btnSave = new Button { Location = new Point(10, 80), Width = 100 };
            btnSave.Click += btnSave_Click;
            btnDefault = new Button { Location = new Point(115, 80), Width = 100 };
            btnDefault.Click += btnDefault_Click;
            btnRestart = new Button { Location = new Point(220, 80), Width = 100 };
            btnRestart.Click += btnRestart_Click;
            btnRead = new Button { Location = new Point(10, 115), Width = 100 };
            btnRead.Click += (s, e) => ReadParameter();
            lbConnectStatus = new Label { Location = new Point(240, 12), AutoSize = true, BackColor = Color.Red };
            statusLabel = new Label { Location = new Point(10, 150), AutoSize = true };
            Controls.Add(new Label { Text = RetrievalRateTips.ToString(), Location = new Point(10, 13), AutoSize = true });
            btnAccCal.Text = AccCalibrationTips.ToString();
            btnMagCal.Text = MagCalibrationTips.ToString();
            btnSave.Text = SaveTips.ToString();
            btnDefault.Text = RestoreSettingTips.ToString();
            btnRestart.Text = RestartTips.ToString();
            btnRead.Text = ReadTips.ToString();
            Controls.AddRange(new Control[] { cmbRate, btnAccCal, btnMagCal, btnSave, btnDefault, btnRestart, btnRead, lbConnectStatus, statusLabel });
            Name = "BWT901BLECL5_0Configurator";
            Size = new Size(340, 180);
            ResumeLayout(false);
        }

        public override void Ready()
        {
            // Removed first, so calling Ready again still leaves one subscription.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
        }

        public override void OnCloseing()
        {
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        public override void ReadParameterTh()
        {
            bStatu = 1;
            // The status stays offline until a reply for 03 reaches UpdateReg, which turns it
            // online.
            Invoke(new Action<int>(input =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                lbConnectStatus.BackColor = Color.Red;
            }), 1);
            DeviceModel.RemoveKey("03");
            ReadReg(0x03);
            // Replies still arriving must not be written back by the rate handler.
            Thread.Sleep(500);
            ChangeStatuWithTranslate("Read Configuration Completed");
            bStatu = 0;
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            short data;
            // Parsed as a decimal integer under invariant culture; values that do not parse are
            // ignored.
            if (key == "03" && short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out data))
            {
                Invoke(new Action<int>(input => UpdateReg(0x03, data)), 1);
            }
        }

        public void UpdateReg(byte Addr, short sData)
        {
            // Only register 03 is shown; other addresses return with nothing changed.
            if (Addr != 0x03) return;
            byte last = bStatu;
            // Setting SelectedIndex fires cmbRate_SelectedIndexChanged, whose WriteReg then
            // returns false, so the reply is not written back. Restoring the previous value
            // afterwards keeps a running read marked busy.
            bStatu = 1;
            // Example: a reply of 6 selects index 5, "10Hz". A reply of 0 or 9 leaves the combo
            // alone but still marks the device online.
            if (sData >= 1 && sData <= cmbRate.Items.Count)
            {
                cmbRate.SelectedIndex = sData - 1;
            }
            lbConnectStatus.Text = OnlineTips.ToString();
            lbConnectStatus.BackColor = Color.Lime;
            bStatu = last;
        }

        public void ChangeStatuWithTranslate(string msg)
        {
            Invoke(new Action<int>(input => statusLabel.Text = msg), 1);
        }

        /// <summary>
        /// 解锁后写寄存器，可选保存
        /// </summary>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // Refused while bStatu is set; callers then skip their success text.
            if (bStatu != 0)
            {
                return false;
            }
            // The value goes little-endian: 0x0102 is sent as FF AA reg 02 01.
            List<byte[]> buffs = new List<byte[]>
            {
                new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 },
                new byte[] { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) }
            };
            if (isSave)
            {
                buffs.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
            }
            foreach (byte[] buff in buffs)
            {
                // Frames are sent back to back, with no wait between unlock, write and save.
                DeviceModel.SendProtocolData(buff, -1);
            }
            // Shows the description first; each caller then overwrites it with its success text.
            ChangeStatuWithTranslate(strDescribe);
            return true;
        }

        private void ReadReg(byte Addr)
        {
            DeviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, Addr, 0x00 }, -1);
        }

        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index i is written as code i + 1, the reverse of UpdateReg's mapping, and saved.
            if (WriteReg(0x03, (short)(cmbRate.SelectedIndex + 1), true, RetrievalRateTips.ToString()))
            {
                ChangeStatuWithTranslate(SetBackRateSuccessTips.ToString());
            }
        }

        /// <summary>
        /// Horizontal acceleration calibration: CALSW (0x01) = 1, the sensor lying level and still.
        /// </summary>
        private void btnAccCal_Click(object sender, EventArgs e)
        {
            if (WriteReg(0x01, 0x01, false, AccCalibrationTips.ToString()))
            {
                ChangeStatuWithTranslate(AccCalibrationSuccessTips.ToString());
            }
        }

        private void btnMagCal_Click(object sender, EventArgs e)
        {
            if (frmCalibration == null || frmCalibration.IsDisposed)
            {
                frmCalibration = new FrmCalibration(DeviceModel, ZalneTecProtocol.Normal);
            }
            frmCalibration.TopMost = true;
            frmCalibration.Show();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Writing 0 to register 00 is itself the save frame, so isSave stays false.
            if (WriteReg(0x00, 0x0000, false, SaveTips.ToString()))
            {
                ChangeStatuWithTranslate(SaveSuccessTips.ToString());
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Value 1 in register 00, followed by a save frame.
            if (WriteReg(0x00, 0x0001, true, RestoreSettingTips.ToString()))
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
            }
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            // Value 0xFF in register 00, with no save frame.
            if (WriteReg(0x00, 0x00FF, false, RestartTips.ToString()))
            {
                ChangeStatuWithTranslate(RestartSuccessTips.ToString());
            }
        }
    }
}
