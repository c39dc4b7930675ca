/*
 * A WinForms panel that reads and sets a sensor's settings by AT text commands over the
 * DeviceModel link. ReadParameterTh sends four "=?" queries and then waits a second. The replies
 * arrive through DeviceModel.OnKeyUpdate, which only Ready subscribes to, and UpdateReg shows each
 * one on the UI thread. The change handlers and buttons send commands through WriteATto. The
 * shared bStatu flag makes WriteATto refuse while a read runs or a reply is being shown, so
 * selections made by replies are not echoed back to the sensor as writes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;

namespace Melvolin.IxtaNex.Modular.JYME.Controls
{
    /// <summary>
    /// JY-ME01 配置器: the AT commands its resolver answers (UART, MODE, PRATE, ID) and AT+RST,
    /// written like the HWT3100 AT configurator: "AT+X=?" reads, "AT+X=n" sets, replies "+X=n"
    /// come back as device keys.
    /// </summary>
    public class JYME01Configurator : WinformConfigurator
    {
        /// <summary>
        /// 1 while a read runs or replies are shown: the change handlers then send nothing
        /// </summary>
        private byte bStatu = 0;

        /// <summary>
        /// The labels and buttons take these texts by ToString once, in InitializeComponent; status
        /// messages take them when each message is shown.
        /// </summary>
        private Lang OfflineTips = new Lang { ZHCN = "离线", EN = "offline" };
        private Lang OnlineTips = new Lang { ZHCN = "在线", EN = "online" };
        private Lang ReadCompleteTips = new Lang { ZHCN = "读取配置完成......", EN = "Read the configuration is complete......" };
        private Lang SingleBackTips = new Lang { ZHCN = "单次回传", EN = "A single back" };
        private Lang SetBaudRateSuccessTips = new Lang { ZHCN = "设置波特率成功...", EN = "Set the baud rate success..." };
        private Lang SetModeSuccessTips = new Lang { ZHCN = "设置模式成功...", EN = "Set the mode success..." };
        private Lang SetBackRateSuccessTips = new Lang { ZHCN = "设置回传速率成功...", EN = "Set back rate success..." };
        private Lang SetDeviceIdSuccessTips = new Lang { ZHCN = "设置设备ID地址成功...", EN = "Set the device ID address success..." };
        private Lang PleaseHexTips = new Lang { ZHCN = "请输入十六进制的格式", EN = "Please enter the hex format" };
        private Lang RestartTips = new Lang { ZHCN = "重启", EN = "Restart" };
        private Lang RestartSuccessTips = new Lang { ZHCN = "重启成功！", EN = "Restart the success!" };
        private Lang BaudTips = new Lang { ZHCN = "波特率", EN = "Baud rate" };
        private Lang ModeTips = new Lang { ZHCN = "工作模式", EN = "Working mode" };
        private Lang RetrievalRateTips = new Lang { ZHCN = "回传速率", EN = "Retrieval rate" };
        private Lang DeviceAddressTips = new Lang { ZHCN = "设备地址", EN = "Device address" };
        private Lang ChangeTips = new Lang { ZHCN = "修改", EN = "Change" };
        private Lang ReadTips = new Lang { ZHCN = "读取", EN = "Read" };

        private ComboBox cmbBaud;
        private ComboBox cmbMode;
        private ComboBox cmbRate;
        private TextBox tbAddr;
        private Button btnChange;
        private Button btnRestart;
        private Button btnRead;
        /// <summary>
        /// It shows offline on red when a read starts and turns online on lime once an ID reply has
        /// been shown.
        /// </summary>
        private Label lbConnectStatus;
        private Label statusLabel;

        public JYME01Configurator()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // The UART value is the index in this list (the baud list of the JY_ME01 model).
            cmbBaud = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 10), Width = 120 };
            cmbBaud.Items.AddRange(new object[] { "4800", "9600", "19200", "38400", "57600", "115200", "230400" });
            cmbBaud.SelectedIndexChanged += cmbBaud_SelectedIndexChanged;
            // Mode 0: the sensor sends "Angle:" lines; mode 1: the processor polls it by Modbus.
            cmbMode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 40), Width = 120 };
            cmbMode.Items.AddRange(new object[] { "0 ASCII", "1 Modbus" });
            cmbMode.SelectedIndexChanged += cmbMode_SelectedIndexChanged;
            // The last item (added in Ready) is single back, sent as 0.
            cmbRate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 70), Width = 120 };
            cmbRate.Items.AddRange(new object[] { "1Hz", "2Hz", "5Hz", "10Hz" });
            cmbRate.SelectedIndexChanged += cmbRate_SelectedIndexChanged;
            tbAddr = new TextBox { Location = new Point(110, 100), Width = 120 };
            btnChange = new Button { Location = new Point(240, 99), Width = 80 };
            btnChange.Click += btnChange_Click;
            btnRestart = new Button { Location = new Point(10, 135), Width = 100 };
            btnRestart.Click += btnRestart_Click;
            btnRead = new Button { Location = new Point(120, 135), Width = 100 };
            btnRead.Click += (s, e) => ReadParameter();
            lbConnectStatus = new Label { Location = new Point(240, 12), AutoSize = true, BackColor = Color.Red };
            statusLabel = new Label { Location = new Point(10, 170), AutoSize = true };
            Controls.Add(new Label { Text = BaudTips.ToString(), Location = new Point(10, 13), AutoSize = true });
            Controls.Add(new Label { Text = ModeTips.ToString(), Location = new Point(10, 43), AutoSize = true });
            Controls.Add(new Label { Text = RetrievalRateTips.ToString(), Location = new Point(10, 73), AutoSize = true });
            Controls.Add(new Label { Text = DeviceAddressTips.ToString(), Location = new Point(10, 103), AutoSize = true });
            btnChange.Text = ChangeTips.ToString();
            btnRestart.Text = RestartTips.ToString();
            btnRead.Text = ReadTips.ToString();
            Controls.AddRange(new Control[] { cmbBaud, cmbMode, cmbRate, tbAddr, btnChange, btnRestart, btnRead, lbConnectStatus, statusLabel });
            Name = "JYME01Configurator";
            Size = new Size(340, 200);
            ResumeLayout(false);
        }

        public override void Ready()
        {
            // Removing the handler before adding it keeps a single subscription even if Ready runs
            // more than once.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            // The count check adds the single back entry only once. UpdateReg uses this last entry
            // for any PRATE value without a matching "nHz" item.
            if (cmbRate.Items.Count == 4)
            {
                cmbRate.Items.Add(SingleBackTips.ToString());
            }
        }

        public override void OnCloseing()
        {
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            // Clears the pause that ReadParameterTh sets, in case the panel closes while a read is
            // running.
            DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// Sends the four queries; the replies come back through DeviceModel_OnKeyUpdate.
        /// </summary>
        public override void ReadParameterTh()
        {
            // Both flags are held from before the first query until after the one-second wait.
            bStatu = 1;
            DataProcessorContext.AutoReadPause = true;
            // Shows offline until an ID reply arrives, because only that reply switches the label
            // to online.
            Invoke(new Action<int>(input =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                lbConnectStatus.BackColor = Color.Red;
            }), 1);
            foreach (string key in new[] { "UART", "MODE", "PRATE", "ID" })
            {
                // For example, the first query is "AT+UART=?\r\n".
                DeviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+" + key + "=?\r\n"), 150);
            }
            // Gives the replies time to arrive before writes are allowed again.
            Thread.Sleep(1000);
            ChangeStatuWithTranslate(ReadCompleteTips.ToString());
            // Resets the flag to 0 rather than to its earlier value.
            bStatu = 0;
            DataProcessorContext.AutoReadPause = false;
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Invoke runs UpdateReg on the control's thread and blocks the caller until it
            // finishes.
            Invoke(new Action<int>(input => UpdateReg(key, value)), 1);
        }

        /// <summary>
        /// Shows one reply; the change handlers it raises send nothing.
        /// </summary>
        private void UpdateReg(string key, string value)
        {
            // The earlier value is restored in finally, so a reply shown during a read leaves
            // bStatu at 1.
            byte last = bStatu;
            bStatu = 1;
            try
            {
                int n;
                // A value that is not an integer is ignored, and the finally block still restores
                // the flag.
                if (!int.TryParse(value, out n)) return;
                switch (key)
                {
                    case "UART":
                        // The value is an index: 5 selects 115200. An out-of-range value leaves
                        // the selection unchanged.
                        if (n >= 0 && n < cmbBaud.Items.Count) cmbBaud.SelectedIndex = n;
                        break;
                    case "MODE":
                        if (n >= 0 && n < cmbMode.Items.Count) cmbMode.SelectedIndex = n;
                        break;
                    case "PRATE":
                        // For PRATE=10, "10Hz" is found at index 3. For PRATE=0 or 3 nothing is
                        // found, so the last item is chosen; that item is 10Hz if Ready has not
                        // run.
                        int i = cmbRate.Items.IndexOf(n + "Hz");
                        cmbRate.SelectedIndex = i >= 0 ? i : cmbRate.Items.Count - 1;
                        break;
                    case "ID":
                        // The ID reply is decimal (the processor reads it as the Modbus address).
                        tbAddr.Text = "0x" + n.ToString("X2");
                        lbConnectStatus.Text = OnlineTips.ToString();
                        lbConnectStatus.BackColor = Color.Lime;
                        break;
                }
            }
            finally
            {
                bStatu = last;
            }
        }

        public void ChangeStatuWithTranslate(string msg)
        {
            // Goes through Invoke, so both the read and the UI handlers can call it.
            Invoke(new Action<int>(input => statusLabel.Text = msg), 1);
        }

        /// <summary>
        /// Sends one AT command followed by CR LF; nothing while bStatu is set.
        /// </summary>
        private bool WriteATto(string msg)
        {
            // A false return makes the caller skip its follow-up steps, such as the baud switch or
            // the address update.
            if (bStatu != 0) return false;
            DeviceModel.SendProtocolData(Encoding.Default.GetBytes(msg + "\r\n"), -1);
            return true;
        }

        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is sent, not the baud number: choosing 115200 sends "AT+UART=5".
            if (!WriteATto("AT+UART=" + cmbBaud.SelectedIndex)) return;
            Thread.Sleep(100);
            // The command goes out at the old baud; the local port follows afterwards.
            DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
            // Repeats the device-name broadcast after the serial baud changes; btnChange_Click
            // does the same after an address change.
            SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            ChangeStatuWithTranslate(SetBaudRateSuccessTips.ToString());
        }

        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing "1 Modbus" sends "AT+MODE=1".
            if (!WriteATto("AT+MODE=" + cmbMode.SelectedIndex)) return;
            // The processor polls by Modbus only in mode 1: it reads the new mode back.
            DeviceModel.RemoveKey("MODE");
            ChangeStatuWithTranslate(SetModeSuccessTips.ToString());
        }

        private void cmbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = cmbRate.Text;
            // "5Hz" gives "5". The single back entry has no "Hz" suffix, so it is sent as 0.
            string num = text.EndsWith("Hz") ? text.Substring(0, text.Length - 2) : "0";
            if (WriteATto("AT+PRATE=" + num))
            {
                ChangeStatuWithTranslate(SetBackRateSuccessTips.ToString());
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            byte addr;
            try
            {
                // Hex, "0x" accepted: "0x50" is sent as 80; above 0xFF or not hex is refused.
                addr = Convert.ToByte(tbAddr.Text.Trim(), 16);
            }
            catch (Exception)
            {
                // On bad input nothing is sent.
                ChangeStatuWithTranslate(PleaseHexTips.ToString());
                return;
            }
            // The byte is sent in decimal: "0x50" becomes "AT+ID=80", the same form the ID reply
            // uses.
            if (!WriteATto("AT+ID=" + addr)) return;
            Thread.Sleep(100);
            // The local address is updated only after the command has been sent and 100 ms have
            // passed.
            DeviceModel.SetAddr(addr.ToString());
            SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            ChangeStatuWithTranslate(SetDeviceIdSuccessTips.ToString());
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            if (WriteATto("AT+RST"))
            {
                // The success text follows the send alone; no reply is awaited.
                ChangeStatuWithTranslate(RestartSuccessTips.ToString());
            }
        }
    }
}
