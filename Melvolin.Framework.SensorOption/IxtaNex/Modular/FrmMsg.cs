using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melvolin.IxtaNex.Modular
{
    /// <summary>
    /// Modal message box of the calibration steps. The message may carry a second line after "|";
    /// the buttons are given as "OK|Cancel" texts ("" = no buttons). With a timeout the box counts
    /// down and closes itself; changeStatu replaces the second line and restarts the countdown.
    /// bEnterResult is true only when the first button closed the box.
    /// </summary>
    public class FrmMsg : Form
    {
        public bool bEnterResult = false;
        private Label lblMsg = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private Label lblStatu = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleCenter };
        private Timer timer = new Timer { Interval = 100 };
        private DateTime endTime;
        private string statu = "";

        public FrmMsg(string msg, Color color, string buttons, int timeoutMs = 0, string title = null)
        {
            string[] parts = (msg ?? "").Split('|');
            lblMsg.Text = parts[0];
            lblMsg.ForeColor = color;
            statu = parts.Length > 1 ? parts[1] : "";
            lblStatu.Text = statu;
            Text = title ?? "";
            Width = 420;
            Height = 200;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(lblMsg);
            Controls.Add(lblStatu);
            if (!string.IsNullOrEmpty(buttons))
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                string[] texts = buttons.Split('|');
                for (int i = texts.Length - 1; i >= 0; i--)
                {
                    bool enter = i == 0;
                    Button button = new Button { Text = texts[i], AutoSize = true };
                    button.Click += (s, e) => { bEnterResult = enter; Close(); };
                    panel.Controls.Add(button);
                }
                Controls.Add(panel);
            }
            timer.Tick += Timer_Tick;
            if (timeoutMs > 0)
            {
                endTime = DateTime.Now.AddMilliseconds(timeoutMs);
                timer.Start();
            }
        }

        /// <summary>
        /// 改变状态: shows the new status and closes the box after timeoutMs.
        /// </summary>
        public void changeStatu(string msg, int timeoutMs)
        {
            statu = msg;
            lblStatu.Text = msg;
            endTime = DateTime.Now.AddMilliseconds(timeoutMs);
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            double left = (endTime - DateTime.Now).TotalSeconds;
            if (left <= 0)
            {
                timer.Stop();
                Close();
                return;
            }
            lblStatu.Text = statu + " " + left.ToString("f0") + "s";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
