/*
 * Counts a given number of seconds down in a small dialog and closes it when time is up. The Load
 * handler fixes the end time and draws the first value. A 200 ms timer then recomputes the time
 * left from the clock rather than counting ticks, so late ticks do not stretch the wait. Only the
 * expiry path sets IsSuccess.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melvolin.IxtaNex.Core.Modular.ZalneTec.Windows
{
    /// <summary>
    /// Wait box for a timed job: it counts the given seconds down and closes itself; IsSuccess is
    /// true only when the time ran out, false when the user cancelled.
    /// </summary>
    public class FrmWaitFor : Form
    {
        public bool IsSuccess { get; private set; }
        private Label lblTime = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private Timer timer = new Timer { Interval = 200 };
        private DateTime endTime;
        private int seconds;

        public FrmWaitFor(int seconds)
        {
            this.seconds = seconds;
            Width = 320;
            Height = 140;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Button cancel = new Button { Text = "取消 Cancel", Dock = DockStyle.Bottom };
            cancel.Click += (s, e) => Close();
            Controls.Add(lblTime);
            Controls.Add(cancel);
            timer.Tick += Timer_Tick;
            Load += (s, e) =>
            {
                endTime = DateTime.Now.AddSeconds(this.seconds);
                // Called directly so the label has a value before the first tick. With zero or
                // negative seconds, this first call already takes the expiry path.
                Timer_Tick(null, null);
                timer.Start();
            };
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            double left = (endTime - DateTime.Now).TotalSeconds;
            if (left <= 0)
            {
                timer.Stop();
                IsSuccess = true;
                Close();
                return;
            }
            // f0 rounds, so 4.6 s left shows as "5 s".
            lblTime.Text = left.ToString("f0") + " s";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
