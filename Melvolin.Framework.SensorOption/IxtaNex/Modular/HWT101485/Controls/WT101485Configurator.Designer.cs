namespace Melvolin.IxtaNex.Modular.HWT101485.Controls
{
    /// <summary>
    /// 性能产品传感器参数配置器 
    /// 描述：用于WT101性能产品传感器的专用参数配置Control
    /// </summary>
    public partial class WT101485Configurator
    {
        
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WT101485Configurator));
            this.label13 = new System.Windows.Forms.Label();
            this.cmbWT101CRate = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbWT101RRate = new System.Windows.Forms.ComboBox();
            this.btnWT101_ZeroZAngle = new System.Windows.Forms.Button();
            this.chkAutomatic_Calibration_of_Gyroscope = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtThreshold = new System.Windows.Forms.TextBox();
            this.btnThresholdSet = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnParmSetUp = new System.Windows.Forms.Button();
            this.txtTriggerTimes = new System.Windows.Forms.TextBox();
            this.txtStaticTh = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblrateDesc = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // cmbWT101CRate
            // 
            resources.ApplyResources(this.cmbWT101CRate, "cmbWT101CRate");
            this.cmbWT101CRate.FormattingEnabled = true;
            this.cmbWT101CRate.Items.AddRange(new object[] {
            resources.GetString("cmbWT101CRate.Items"),
            resources.GetString("cmbWT101CRate.Items1"),
            resources.GetString("cmbWT101CRate.Items2"),
            resources.GetString("cmbWT101CRate.Items3"),
            resources.GetString("cmbWT101CRate.Items4"),
            resources.GetString("cmbWT101CRate.Items5"),
            resources.GetString("cmbWT101CRate.Items6")});
            this.cmbWT101CRate.Name = "cmbWT101CRate";
            this.cmbWT101CRate.SelectedIndexChanged += new System.EventHandler(this.cmbWT101CRate_SelectedIndexChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // cmbWT101RRate
            // 
            resources.ApplyResources(this.cmbWT101RRate, "cmbWT101RRate");
            this.cmbWT101RRate.FormattingEnabled = true;
            this.cmbWT101RRate.Items.AddRange(new object[] {
            resources.GetString("cmbWT101RRate.Items"),
            resources.GetString("cmbWT101RRate.Items1"),
            resources.GetString("cmbWT101RRate.Items2"),
            resources.GetString("cmbWT101RRate.Items3"),
            resources.GetString("cmbWT101RRate.Items4"),
            resources.GetString("cmbWT101RRate.Items5"),
            resources.GetString("cmbWT101RRate.Items6"),
            resources.GetString("cmbWT101RRate.Items7"),
            resources.GetString("cmbWT101RRate.Items8"),
            resources.GetString("cmbWT101RRate.Items9"),
            resources.GetString("cmbWT101RRate.Items10"),
            resources.GetString("cmbWT101RRate.Items11"),
            resources.GetString("cmbWT101RRate.Items12")});
            this.cmbWT101RRate.Name = "cmbWT101RRate";
            this.cmbWT101RRate.SelectedIndexChanged += new System.EventHandler(this.cmbWT101RRate_SelectedIndexChanged);
            // 
            // btnWT101_ZeroZAngle
            // 
            resources.ApplyResources(this.btnWT101_ZeroZAngle, "btnWT101_ZeroZAngle");
            this.btnWT101_ZeroZAngle.Name = "btnWT101_ZeroZAngle";
            this.btnWT101_ZeroZAngle.UseVisualStyleBackColor = true;
            this.btnWT101_ZeroZAngle.Click += new System.EventHandler(this.btnWT101_ZeroZAngle_Click);
            // 
            // chkAutomatic_Calibration_of_Gyroscope
            // 
            resources.ApplyResources(this.chkAutomatic_Calibration_of_Gyroscope, "chkAutomatic_Calibration_of_Gyroscope");
            this.chkAutomatic_Calibration_of_Gyroscope.Name = "chkAutomatic_Calibration_of_Gyroscope";
            this.chkAutomatic_Calibration_of_Gyroscope.UseVisualStyleBackColor = true;
            this.chkAutomatic_Calibration_of_Gyroscope.CheckedChanged += new System.EventHandler(this.chkAutomatic_Calibration_of_Gyroscope_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtThreshold
            // 
            resources.ApplyResources(this.txtThreshold, "txtThreshold");
            this.txtThreshold.Name = "txtThreshold";
            this.txtThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtThreshold_KeyPress);
            // 
            // btnThresholdSet
            // 
            resources.ApplyResources(this.btnThresholdSet, "btnThresholdSet");
            this.btnThresholdSet.Name = "btnThresholdSet";
            this.btnThresholdSet.UseVisualStyleBackColor = true;
            this.btnThresholdSet.Click += new System.EventHandler(this.btnThresholdSet_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnParmSetUp);
            this.groupBox1.Controls.Add(this.txtTriggerTimes);
            this.groupBox1.Controls.Add(this.txtStaticTh);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnParmSetUp
            // 
            resources.ApplyResources(this.btnParmSetUp, "btnParmSetUp");
            this.btnParmSetUp.Name = "btnParmSetUp";
            this.btnParmSetUp.UseVisualStyleBackColor = true;
            this.btnParmSetUp.Click += new System.EventHandler(this.btnParmSetUp_Click);
            // 
            // txtTriggerTimes
            // 
            resources.ApplyResources(this.txtTriggerTimes, "txtTriggerTimes");
            this.txtTriggerTimes.Name = "txtTriggerTimes";
            this.txtTriggerTimes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtThreshold_KeyPress);
            // 
            // txtStaticTh
            // 
            resources.ApplyResources(this.txtStaticTh, "txtStaticTh");
            this.txtStaticTh.Name = "txtStaticTh";
            this.txtStaticTh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtThreshold_KeyPress);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblrateDesc
            // 
            resources.ApplyResources(this.lblrateDesc, "lblrateDesc");
            this.lblrateDesc.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblrateDesc.Name = "lblrateDesc";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label4.Name = "label4";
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
            // versionNumberLabel
            // 
            resources.ApplyResources(this.versionNumberLabel, "versionNumberLabel");
            this.versionNumberLabel.ForeColor = System.Drawing.Color.Blue;
            this.versionNumberLabel.Name = "versionNumberLabel";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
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
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.functionHintJumpLink1);
            this.groupBox2.Controls.Add(this.btnWT101_ZeroZAngle);
            this.groupBox2.Controls.Add(this.chkAutomatic_Calibration_of_Gyroscope);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
            this.functionHintJumpLink1.JumpHint = "校准模块说明";
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/sensor/manual#vmDP0";
            this.functionHintJumpLink1.JumpLinkEnglish = "";
            this.functionHintJumpLink1.Name = "functionHintJumpLink1";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.functionHintJumpLink2);
            this.groupBox3.Controls.Add(this.cmbWT101CRate);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.cmbWT101RRate);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "通讯模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/sensor/manual#GKWC7";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            this.functionHintJumpLink2.Name = "functionHintJumpLink2";
            // 
            // WT101485Configurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.lbConnectStatus);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.versionNumberLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblrateDesc);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnThresholdSet);
            this.Controls.Add(this.txtThreshold);
            this.Controls.Add(this.label1);
            this.Name = "WT101485Configurator";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbWT101CRate;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbWT101RRate;
        private System.Windows.Forms.Button btnWT101_ZeroZAngle;
        private System.Windows.Forms.CheckBox chkAutomatic_Calibration_of_Gyroscope;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtThreshold;
        private System.Windows.Forms.Button btnThresholdSet;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblrateDesc;
        private System.Windows.Forms.Button btnParmSetUp;
        private System.Windows.Forms.TextBox txtTriggerTimes;
        private System.Windows.Forms.TextBox txtStaticTh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label versionNumberLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;
    }
}
