namespace Melvolin.IxtaNex.Modular.Elevator485.Controls
{
    partial class Elevator485Configurator
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.Label lblCommunication_rate;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Label lbldevice_address;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.CheckBox ckbGyroAutoCal;
        private System.Windows.Forms.Button btnAcceleration;
        private System.Windows.Forms.Button btnHeight;
        private System.Windows.Forms.Button btnZero_Z_Angle;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Button btnFilterSet;
        private System.Windows.Forms.TextBox txtFilterValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbOrient;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Label lblOrient;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnGyroAutoCal;
        private System.Windows.Forms.Label versionNumberLabel;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.Button btnCheckTime;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink3;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region VS 生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Elevator485Configurator));
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.btnCheckTime = new System.Windows.Forms.Button();
            this.btnGyroAutoCal = new System.Windows.Forms.Button();
            this.ckbGyroAutoCal = new System.Windows.Forms.CheckBox();
            this.btnAcceleration = new System.Windows.Forms.Button();
            this.btnHeight = new System.Windows.Forms.Button();
            this.btnZero_Z_Angle = new System.Windows.Forms.Button();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.btnFilterSet = new System.Windows.Forms.Button();
            this.txtFilterValue = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbOrient = new System.Windows.Forms.ComboBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.lblOrient = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.gb5.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb5
            // 
            resources.ApplyResources(this.gb5, "gb5");
            this.gb5.Controls.Add(this.functionHintJumpLink3);
            this.gb5.Controls.Add(this.lblCommunication_rate);
            this.gb5.Controls.Add(this.btnChange);
            this.gb5.Controls.Add(this.tbAddr);
            this.gb5.Controls.Add(this.lbldevice_address);
            this.gb5.Controls.Add(this.cmbBaud);
            this.gb5.Name = "gb5";
            this.gb5.TabStop = false;
            // 
            // functionHintJumpLink3
            // 
            resources.ApplyResources(this.functionHintJumpLink3, "functionHintJumpLink3");
            this.functionHintJumpLink3.JumpHint = "通讯模块说明";
            this.functionHintJumpLink3.JumpLinkChinese = "https://docs.example/elevator485#GKWC7";
            this.functionHintJumpLink3.JumpLinkEnglish = "";
            this.functionHintJumpLink3.Name = "functionHintJumpLink3";
            // 
            // lblCommunication_rate
            // 
            resources.ApplyResources(this.lblCommunication_rate, "lblCommunication_rate");
            this.lblCommunication_rate.Name = "lblCommunication_rate";
            // 
            // btnChange
            // 
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.Name = "btnChange";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // tbAddr
            // 
            resources.ApplyResources(this.tbAddr, "tbAddr");
            this.tbAddr.Name = "tbAddr";
            // 
            // lbldevice_address
            // 
            resources.ApplyResources(this.lbldevice_address, "lbldevice_address");
            this.lbldevice_address.Name = "lbldevice_address";
            // 
            // cmbBaud
            // 
            resources.ApplyResources(this.cmbBaud, "cmbBaud");
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            resources.GetString("cmbBaud.Items"),
            resources.GetString("cmbBaud.Items1"),
            resources.GetString("cmbBaud.Items2"),
            resources.GetString("cmbBaud.Items3"),
            resources.GetString("cmbBaud.Items4"),
            resources.GetString("cmbBaud.Items5"),
            resources.GetString("cmbBaud.Items6")});
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.SelectedIndexChanged += new System.EventHandler(this.cmbBaud_SelectedIndexChanged);
            // 
            // gb2
            // 
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Controls.Add(this.functionHintJumpLink2);
            this.gb2.Controls.Add(this.btnCheckTime);
            this.gb2.Controls.Add(this.btnGyroAutoCal);
            this.gb2.Controls.Add(this.ckbGyroAutoCal);
            this.gb2.Controls.Add(this.btnAcceleration);
            this.gb2.Controls.Add(this.btnHeight);
            this.gb2.Controls.Add(this.btnZero_Z_Angle);
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "校准模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/elevator485#vmDP0";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            this.functionHintJumpLink2.Name = "functionHintJumpLink2";
            // 
            // btnCheckTime
            // 
            resources.ApplyResources(this.btnCheckTime, "btnCheckTime");
            this.btnCheckTime.Name = "btnCheckTime";
            this.btnCheckTime.UseVisualStyleBackColor = true;
            this.btnCheckTime.Click += new System.EventHandler(this.btnCheckTime_Click);
            // 
            // btnGyroAutoCal
            // 
            resources.ApplyResources(this.btnGyroAutoCal, "btnGyroAutoCal");
            this.btnGyroAutoCal.Name = "btnGyroAutoCal";
            this.btnGyroAutoCal.Tag = "GyroStabilizationTime";
            this.btnGyroAutoCal.UseVisualStyleBackColor = true;
            this.btnGyroAutoCal.Click += new System.EventHandler(this.btnGyroAutoCal_Click);
            // 
            // ckbGyroAutoCal
            // 
            resources.ApplyResources(this.ckbGyroAutoCal, "ckbGyroAutoCal");
            this.ckbGyroAutoCal.Checked = true;
            this.ckbGyroAutoCal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbGyroAutoCal.Name = "ckbGyroAutoCal";
            this.ckbGyroAutoCal.UseVisualStyleBackColor = true;
            this.ckbGyroAutoCal.Click += new System.EventHandler(this.ckbGyroAutoCal_Click);
            // 
            // btnAcceleration
            // 
            resources.ApplyResources(this.btnAcceleration, "btnAcceleration");
            this.btnAcceleration.Name = "btnAcceleration";
            this.btnAcceleration.UseVisualStyleBackColor = true;
            this.btnAcceleration.Click += new System.EventHandler(this.btnAcceleration_Click);
            // 
            // btnHeight
            // 
            resources.ApplyResources(this.btnHeight, "btnHeight");
            this.btnHeight.Name = "btnHeight";
            this.btnHeight.UseVisualStyleBackColor = true;
            this.btnHeight.Click += new System.EventHandler(this.btnHeight_Click);
            // 
            // btnZero_Z_Angle
            // 
            resources.ApplyResources(this.btnZero_Z_Angle, "btnZero_Z_Angle");
            this.btnZero_Z_Angle.Name = "btnZero_Z_Angle";
            this.btnZero_Z_Angle.UseVisualStyleBackColor = true;
            this.btnZero_Z_Angle.Click += new System.EventHandler(this.btnZero_Z_Angle_Click);
            // 
            // gb1
            // 
            resources.ApplyResources(this.gb1, "gb1");
            this.gb1.Controls.Add(this.functionHintJumpLink1);
            this.gb1.Controls.Add(this.btnFilterSet);
            this.gb1.Controls.Add(this.txtFilterValue);
            this.gb1.Controls.Add(this.label1);
            this.gb1.Controls.Add(this.cmbOrient);
            this.gb1.Controls.Add(this.btnDefault);
            this.gb1.Controls.Add(this.lblOrient);
            this.gb1.Name = "gb1";
            this.gb1.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
            this.functionHintJumpLink1.JumpHint = "系统模块说明";
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/elevator485#vBvhO";
            this.functionHintJumpLink1.JumpLinkEnglish = "";
            this.functionHintJumpLink1.Name = "functionHintJumpLink1";
            // 
            // btnFilterSet
            // 
            resources.ApplyResources(this.btnFilterSet, "btnFilterSet");
            this.btnFilterSet.Name = "btnFilterSet";
            this.btnFilterSet.UseVisualStyleBackColor = true;
            this.btnFilterSet.Click += new System.EventHandler(this.btnFilterSet_Click);
            // 
            // txtFilterValue
            // 
            resources.ApplyResources(this.txtFilterValue, "txtFilterValue");
            this.txtFilterValue.Name = "txtFilterValue";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbOrient
            // 
            resources.ApplyResources(this.cmbOrient, "cmbOrient");
            this.cmbOrient.FormattingEnabled = true;
            this.cmbOrient.Items.AddRange(new object[] {
            resources.GetString("cmbOrient.Items"),
            resources.GetString("cmbOrient.Items1")});
            this.cmbOrient.Name = "cmbOrient";
            this.cmbOrient.SelectedIndexChanged += new System.EventHandler(this.cmbOrient_SelectedIndexChanged);
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // lblOrient
            // 
            resources.ApplyResources(this.lblOrient, "lblOrient");
            this.lblOrient.Name = "lblOrient";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.versionNumberLabel);
            this.panel2.Controls.Add(this.lbConnectStatus);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Name = "panel2";
            // 
            // versionNumberLabel
            // 
            resources.ApplyResources(this.versionNumberLabel, "versionNumberLabel");
            this.versionNumberLabel.ForeColor = System.Drawing.Color.Blue;
            this.versionNumberLabel.Name = "versionNumberLabel";
            // 
            // lbConnectStatus
            // 
            resources.ApplyResources(this.lbConnectStatus, "lbConnectStatus");
            this.lbConnectStatus.Name = "lbConnectStatus";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Red;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Name = "statusStrip";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // Elevator485Configurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Name = "Elevator485Configurator";
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
