/*
 * Ring progress display for a rotation calibration. AddValue scales each nonzero rate sample by
 * OutputRate into a signed angle. An accumulated magnitude of 400 counts as full, which paints the
 * control green and calls stop(). Samples faster than maxGyroSpeed count toward a slow-down
 * warning. btnStart_Click starts or stops timerStatu depending on the button caption, then raises
 * BtnClick. timerStatu shows queued messages every 500 ms and otherwise falls back to lblStatu's
 * text. Init resets progress, angle, the over-speed counter and the queue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Framework.MagCal.OnChipMaxAndMinCalibration.Controls
{
    /// <summary>
    /// Ring progress control for the rotation calibration. AddValue accumulates rate samples into
    /// an angle, and timerStatu cycles queued status messages while a run is active.
    /// </summary>
    public class URingProgramBar : UserControl
    {
        /// <summary>
        /// btnStart_Click compares the caption with StartCalibrateTips.ToString(), so the caption
        /// set in the constructor and that comparison must produce the same text.
        /// </summary>
        Lang StartCalibrateTips = new Lang() { ZHCN = "开始校准", EN = "Start Calibrate" };
        Lang SetUpTips = new Lang() { ZHCN = "设置", EN = "Config" };
        /// <summary>
        /// Signed running total from AddValue. Only Init resets it to 0.
        /// </summary>
        double angle = 0;
        /// <summary>
        /// Divisor for each sample. If it is 0, any nonzero sample gives an infinite angle and
        /// completes the run at once.
        /// </summary>
        public double OutputRate = 10.0;
        /// <summary>
        /// Set true on completion and false on a start click. While true, timerStatu_Tick no longer
        /// falls back to the lblStatu text.
        /// </summary>
        bool IsCheckFinish;

        /// <summary>
        /// Time of the last shown message. timerStatu_Tick waits one second past it before using
        /// the fallback text.
        /// </summary>
        DateTime tempStartTime = DateTime.Now;
        public URingProgramBar()
        {
            InitializeComponent();

            this.lblPercent.Text = "";
            this.lblP.Text = "";
            this.btnStart.Text = StartCalibrateTips.ToString();
        }

        /// <summary>
        /// The index is stored as a string in btnStart.Tag, so a BtnClick handler receiving the
        /// button as sender can read it.
        /// </summary>
        public void setTitle(string sText, int index)
        {
            this.lblName.Text = sText;
            this.btnStart.Tag = index.ToString();
            // Re-centers the labels, since lblName's text, and so its layout, has just changed.
            URingProgramBar_Resize(null, null);
        }
        /// <summary>
        /// 开始状态
        /// </summary>
        public void start()
        {
            // Changes only the background. Timers and counters are left as they are.
            this.BackColor = Color.Goldenrod;
        }
        /// <summary>
        /// 停止状态
        /// </summary>
        public void stop()
        {
            // The background returns to panel2's color, the same color timer1_Tick compares
            // against.
            this.BackColor = this.panel2.BackColor;
            timerStatu.Stop();
            if (MessageList.Count > 0)
            {
                // If messages are still queued, only the newest one is shown before the queue is
                // dropped.
                ShowStatuMsg(MessageList[MessageList.Count - 1].strMessage, MessageList[MessageList.Count - 1].ColorIndex);
            }
            MessageList.Clear();
        }

        //初始化
        public void Init()
        {
            // IsCheckFinish, lblStatu visibility and the button caption are not reset here.
            this.ringProgramBar1.Progress = 0;
            this.BackColor = panel2.BackColor;
            this.lblPercent.Text = "";
            this.lblP.Text = "";

            angle = 0;
            OutCount = 0;
            MessageList.Clear();
        }
        /// <summary>
        /// Same as ShowStatuMsg, plus the timestamp reset. A colorIndex other than 0–2 keeps the
        /// previous color.
        /// </summary>
        public void setStatuMsg(string sText, int colorIndex)
        {
            this.lblPercent.Text = sText;
            switch (colorIndex)
            {
                case 0:
                    this.lblPercent.ForeColor = Color.Black;
                    break;
                case 1:
                    this.lblPercent.ForeColor = Color.Green;
                    break;
                case 2:
                    this.lblPercent.ForeColor = Color.Red;
                    break;
            }
            // Restarts the one-second idle window checked by timerStatu_Tick.
            this.tempStartTime = DateTime.Now;
        }
        /// <summary>
        /// 显示完成状态
        /// </summary>
        /// <param name="sText"></param>
        private void ShowStatuMsg(string sText, int colorIndex)
        {
            // Leaves tempStartTime unchanged, so the fallback text shown through here is repeated
            // on every later tick until a new message arrives.
            this.lblPercent.Text = sText;
            switch (colorIndex)
            {
                case 0:
                    this.lblPercent.ForeColor = Color.Black;
                    break;
                case 1:
                    this.lblPercent.ForeColor = Color.Green;
                    break;
                case 2:
                    this.lblPercent.ForeColor = Color.Red;
                    break;
            }
        }

        /// <summary>
        /// Consecutive over-speed samples. A zero sample returns early and leaves it unchanged.
        /// </summary>
        int OutCount = 0;
        /// <summary>
        /// -1--故障  0--成功  1--完成
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public int AddValue(double val)
        {
            // Returns -1 for a zero sample and for each over-speed sample from the sixth on.
            // Returns 0 while in progress and 1 once complete.
            int rtValue = -1;
            if (val == 0) return rtValue;
            if (Math.Abs(val) > maxGyroSpeed)//过速情况，暂时做一个暂停时间
            {
                OutCount++;
                // OutCount is capped at 6 so one in-range sample resets it, and the warning shows
                // only after the sixth over-speed sample. The first five over-speed samples still
                // add to the angle.
                if (OutCount > 5)
                {
                    if (OutCount > 6)
                    {
                        OutCount = 6;
                    }
                    setStatuMsg("转速过快，请降慢速度！", 2);
                    return rtValue;
                }
            }
            else
            {
                OutCount = 0;
            }
            // Each sample adds val / OutputRate to the angle. With OutputRate 10, a reading of 20
            // adds 2 units.
            angle += val / this.OutputRate;
            // The run completes at an accumulated magnitude of 400. An angle of 100 shows 25 %,
            // and -100 shows -25 on the ring but 25% in lblP.
            if (Math.Abs(this.angle) < 400)
            {
                // The value is rounded by formatting to "f0" and parsing back, so 12.5 becomes 13
                // under the current culture's formatting.
                this.ringProgramBar1.Progress = int.Parse((angle * 100 / 400).ToString("f0"));
                lblP.Text = Math.Abs(this.ringProgramBar1.Progress).ToString() + "%";
                rtValue = 0;
            }
            else
            {
                this.ringProgramBar1.Progress = 100;
                rtValue = 1;
                this.BackColor = Color.Green;
                IsCheckFinish = true;
                lblP.Text = "100%";
                this.setStatuMsg("校准完成", 1);
                lblStatu.Visible = false;
                // stop() halts timerStatu and clears the queue after the completion message is
                // set. The completion text stays unless the queue still held a message, which then
                // overwrites it.
                this.stop();
            }
            return rtValue;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }



        private void URingProgramBar_Resize(object sender, EventArgs e)
        {
            this.panel3.Location = new Point(3, 3);
            this.panel3.Size = new Size(this.Width - 6, this.Height - 6);


            this.lblName.Location = new Point((this.ringProgramBar1.Width - this.lblName.Width) / 2, (this.ringProgramBar1.Height - this.lblName.Height) / 2 + 15);
            this.lblP.Location = new Point(this.lblName.Left + (this.lblName.Width - this.lblP.Width) / 2, this.lblName.Top - this.lblP.Height);
            this.lblStatu.Location = new Point(0, this.ringProgramBar1.Height - this.lblStatu.Height);
            this.btnStart.Location = new Point((this.ringProgramBar1.Width - this.btnStart.Width) / 2, this.ringProgramBar1.Top + this.ringProgramBar1.Height - this.btnStart.Height + 5);
        }

        /// <summary>
        /// Swaps the background between red and panel2's color on each tick, every 200 ms while
        /// timer1 runs.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.BackColor == this.panel2.BackColor)
            {
                this.BackColor = Color.Red;
            }
            else
            {
                this.BackColor = panel2.BackColor;
            }
        }

        /// <summary>
        /// Public delegate field. It is invoked with the button as sender and only while the button
        /// is disabled.
        /// </summary>
        public EventHandler BtnClick;
        private void URingProgramBar_Paint(object sender, PaintEventArgs e)
        {

        }

        //开始按钮
        private void btnStart_Click(object sender, EventArgs e)
        {
            // The button is disabled while BtnClick runs synchronously, then always re-enabled,
            // even when no handler is attached.
            this.btnStart.Enabled = false;
            if (BtnClick != null)
            {
                // The click meaning depends on the button's current text. It starts the status
                // timer only when the text still matches the localized "start" caption. Any other
                // text, set through setBtnText, stops the timer.
                if (btnStart.Text == StartCalibrateTips.ToString())
                {
                    timerStatu.Start();
                    IsCheckFinish = false;
                }
                else
                {
                    timerStatu.Stop();
                }
                this.BtnClick(sender, e);
            }
            this.btnStart.Enabled = true;
        }
        /// <summary>
        /// 更改按钮状态
        /// </summary>
        /// <param name="sText"></param>
        public void setBtnText(string sText)
        {
            // Changing the caption away from the start text makes the next click stop timerStatu
            // instead of starting it.
            this.btnStart.Text = sText;

        }

        /// <summary>
        /// 设置可用状态
        /// </summary>
        public void setEnable(bool IsEnable)
        {
            // A later click always re-enables the button in btnStart_Click, whatever was set here.
            this.btnStart.Enabled = IsEnable;
        }
        /// <summary>
        /// 转速信号
        /// </summary>
        public double maxGyroSpeed = 25.0;

        /// <summary>
        /// FIFO queue. timerStatu_Tick takes entries from index 0, and stop() and Init clear it.
        /// </summary>
        List<MessageInfo> MessageList = new List<MessageInfo>();
        /// <summary>
        /// 校准状态时的提示信息
        /// </summary>
        struct MessageInfo
        {
            /// <summary>
            /// ColorIndex uses the same 0 black, 1 green, 2 red mapping as setStatuMsg.
            /// </summary>
            public int ColorIndex { get; set; }
            public string strMessage { get; set; }
        }

        /// <summary>
        /// Each 500 ms tick shows at most one queued message and restarts the one-second window.
        /// </summary>
        private void timerStatu_Tick(object sender, EventArgs e)
        {
            if (MessageList.Count > 0)
            {
                ShowStatuMsg(MessageList[0].strMessage, MessageList[0].ColorIndex);
                MessageList.RemoveAt(0);
                tempStartTime = DateTime.Now;
            }
            else
            {
                if (!IsCheckFinish)
                {
                    // With no queued messages and the run unfinished, the lblStatu instruction
                    // returns after one second without a new message.
                    if (tempStartTime.AddMilliseconds(1000) < DateTime.Now)
                    {
                        ShowStatuMsg(this.lblStatu.Text, 1);
                    }
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        private Panel panel2;
        private Label lblName;
        private Panel panel3;
        private UProgramBar.RingProgramBar ringProgramBar1;
        private System.Windows.Forms.Timer timer1;
        private Label lblPercent;
        private Label lblStatu;
        private Button btnStart;
        private System.Windows.Forms.Timer timerStatu;
        private Label lblP;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnStart starts disabled until setEnable(true) is called. The "0%" and "100%" label
        /// texts are overwritten with empty strings by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new Panel();
            this.lblPercent = new Label();
            this.lblName = new Label();
            this.panel3 = new Panel();
            this.lblP = new Label();
            this.lblStatu = new Label();
            this.ringProgramBar1 = new UProgramBar.RingProgramBar();
            this.btnStart = new Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timerStatu = new System.Windows.Forms.Timer(this.components);
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblPercent);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(496, 19);
            this.panel2.TabIndex = 4;
            // 
            // lblPercent
            // 
            this.lblPercent.Dock = DockStyle.Fill;
            this.lblPercent.Font = new Font("Microsoft YaHei UI", 12F);
            this.lblPercent.Location = new Point(0, 0);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new Size(496, 19);
            this.lblPercent.TabIndex = 0;
            this.lblPercent.Text = "0%";
            this.lblPercent.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblName
            // 
            this.lblName.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new Point(162, 178);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(163, 49);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "传感器水平位置";
            this.lblName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = SystemColors.ButtonFace;
            this.panel3.Controls.Add(this.lblP);
            this.panel3.Controls.Add(this.lblStatu);
            this.panel3.Controls.Add(this.lblName);
            this.panel3.Controls.Add(this.ringProgramBar1);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Location = new Point(30, 32);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(496, 418);
            this.panel3.TabIndex = 5;
            // 
            // lblP
            // 
            this.lblP.Font = new Font("Microsoft YaHei UI", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblP.ForeColor = Color.Green;
            this.lblP.Location = new Point(204, 136);
            this.lblP.Name = "lblP";
            this.lblP.Size = new Size(74, 24);
            this.lblP.TabIndex = 7;
            this.lblP.Text = "100%";
            this.lblP.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblStatu
            // 
            this.lblStatu.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblStatu.ForeColor = Color.Green;
            this.lblStatu.Location = new Point(0, 376);
            this.lblStatu.Name = "lblStatu";
            this.lblStatu.Size = new Size(160, 42);
            this.lblStatu.TabIndex = 6;
            this.lblStatu.Text = "请保持传感器当前的放置方式，慢速旋转一圈";
            this.lblStatu.Visible = false;
            // 
            // ringProgramBar1
            // 
            this.ringProgramBar1.BgColor = Color.FromArgb(224, 224, 224);
            this.ringProgramBar1.BorderWidth = 60;
            this.ringProgramBar1.Dock = DockStyle.Fill;
            this.ringProgramBar1.Location = new Point(0, 19);
            this.ringProgramBar1.Name = "ringProgramBar1";
            this.ringProgramBar1.Progress = 0;
            this.ringProgramBar1.SectorColor = Color.FromArgb(109, 179, 63);
            this.ringProgramBar1.Size = new Size(496, 399);
            this.ringProgramBar1.TabIndex = 5;
            this.ringProgramBar1.Text = "ringProgramBar1";
            // 
            // btnStart
            // 
            this.btnStart.Enabled = false;
            this.btnStart.Location = new Point(227, 443);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(109, 29);
            this.btnStart.TabIndex = 7;
            this.btnStart.Text = "开始校准";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // timerStatu
            // 
            this.timerStatu.Interval = 500;
            this.timerStatu.Tick += new EventHandler(this.timerStatu_Tick);
            // 
            // URingProgramBar
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.panel3);
            this.DoubleBuffered = true;
            this.Font = new Font("Microsoft YaHei UI", 9F);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "URingProgramBar";
            this.Size = new Size(658, 467);
            this.Paint += new PaintEventHandler(this.URingProgramBar_Paint);
            this.Resize += new EventHandler(this.URingProgramBar_Resize);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
