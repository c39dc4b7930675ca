namespace Melvolin.Framework.MagCal.OnChipMaxAndMinCalibration.Controls
{
    partial class URingProgramBar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panel3 = new System.Windows.Forms.Panel();
            this.uPercentTitle1 = new global::Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.UPercentTitle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnStart = new System.Windows.Forms.Button();
            this.ringProgramBar1 = new global::UProgramBar.RingProgramBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTipMsg = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.uPercentTitle1);
            this.panel3.Controls.Add(this.ringProgramBar1);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(455, 326);
            this.panel3.TabIndex = 5;
            // 
            // uPercentTitle1
            // 
            this.uPercentTitle1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.uPercentTitle1.Location = new System.Drawing.Point(176, 149);
            this.uPercentTitle1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uPercentTitle1.Name = "uPercentTitle1";
            this.uPercentTitle1.Size = new System.Drawing.Size(117, 55);
            this.uPercentTitle1.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnStart);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 289);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(455, 37);
            this.panel1.TabIndex = 11;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Enabled = false;
            this.btnStart.Location = new System.Drawing.Point(130, 5);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(179, 29);
            this.btnStart.TabIndex = 7;
            this.btnStart.Text = "Start Calibrate";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // ringProgramBar1
            // 
            this.ringProgramBar1.BgColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ringProgramBar1.BorderWidth = 60;
            this.ringProgramBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ringProgramBar1.Location = new System.Drawing.Point(0, 0);
            this.ringProgramBar1.Name = "ringProgramBar1";
            this.ringProgramBar1.Progress = 0;
            this.ringProgramBar1.SectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(179)))), ((int)(((byte)(63)))));
            this.ringProgramBar1.Size = new System.Drawing.Size(455, 289);
            this.ringProgramBar1.TabIndex = 13;
            this.ringProgramBar1.Text = "ringProgramBar1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblTipMsg);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(455, 26);
            this.panel2.TabIndex = 14;
            // 
            // lblTipMsg
            // 
            this.lblTipMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTipMsg.Font = new System.Drawing.Font("Microsoft YaHei UI", 9.5F);
            this.lblTipMsg.Location = new System.Drawing.Point(0, 0);
            this.lblTipMsg.Name = "lblTipMsg";
            this.lblTipMsg.Size = new System.Drawing.Size(455, 26);
            this.lblTipMsg.TabIndex = 0;
            this.lblTipMsg.Text = "0%\r\n343";
            this.lblTipMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // URingProgramBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Goldenrod;
            this.Controls.Add(this.panel3);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "URingProgramBar";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(461, 332);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.URingProgramBar_Paint);
            this.Resize += new System.EventHandler(this.URingProgramBar_Resize);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private global::Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.UPercentTitle uPercentTitle1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTipMsg;
        private global::UProgramBar.RingProgramBar ringProgramBar1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnStart;
    }
}
