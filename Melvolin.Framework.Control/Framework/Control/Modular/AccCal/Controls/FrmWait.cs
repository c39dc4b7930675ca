/*
 * Shows a message dialog that either closes itself after a given number of milliseconds or waits
 * for the OK button. The constructor fills the labels, Load picks the mode from the duration and
 * starts the 15 ms timer, and each tick compares elapsed time against the duration to update the
 * remaining-seconds label or close the form.
 */
using System;
using System.Windows.Forms;

namespace Melvolin.Framework.Control.Modular.AccCal.Controls
{
    public class FrmWait : System.Windows.Forms.Form
    {
        /// <summary>
        /// Duration in milliseconds; zero or less hides the countdown label and keeps the OK
        /// button.
        /// </summary>
        private int mSenconds;
        private DateTime startTime;

        public FrmWait(string sMsg, int mSenconds)
        {
            this.InitializeComponent();
            this.mSenconds = mSenconds;
            this.lblMsg.Text = sMsg;
            // Shown in seconds with one decimal, e.g. 2500 ms gives "2.5 秒".
            this.lblTime.Text = (mSenconds / 1000d).ToString("f1") + " 秒";
        }

        public FrmWait()
        {
        }

        private void FrmWait_Load(object sender, EventArgs e)
        {
            // Counting starts when the form loads, not when it is constructed.
            this.startTime = DateTime.Now;
            if (this.mSenconds > 0)
            {
                this.btnOK.Visible = false;
                this.timer1.Start();
            }
            else
            {
                this.lblTime.Visible = false;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.startTime.AddMilliseconds(this.mSenconds) < DateTime.Now)
            {
                this.timer1.Stop();
                this.timer1.Enabled = false;
                this.Close();

            }
            else
            {
                // Remaining time, e.g. 2500 ms with 1000 ms elapsed shows 1.5 秒.
                this.lblTime.Text = ((mSenconds - (DateTime.Now - startTime).TotalMilliseconds) / 1000).ToString("f1") + " 秒";
            }
        }

        private void FrmWait_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.timer1.Enabled = false;
        }

        private void lblMsg_Resize(object sender, EventArgs e)
        {

        }

        private void panel1_Resize(object sender, EventArgs e)
        {
            // Keeps the countdown label 3 pixels above the panel's bottom edge.
            this.lblTime.Top = this.panel1.Height - this.lblTime.Height - 3;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWait));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 15;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Resize += new System.EventHandler(this.lblMsg_Resize);
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Name = "lblTime";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.lblTime);
            this.panel1.Controls.Add(this.lblMsg);
            this.panel1.Name = "panel1";
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // FrmWait
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWait";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmWait_FormClosed);
            this.Load += new System.EventHandler(this.FrmWait_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        private Label lblMsg;
        private Label lblTime;
        private Timer timer1;
        private Button btnOK;
        private Panel panel1;
        #endregion
    }
}
