namespace Melvolin.IxtaNex.Modular.JY61.Controls
{
    partial class JY61Configurator
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JY61Configurator));
            this.btnSleep = new System.Windows.Forms.Button();
            this.btnAccelerateCa = new System.Windows.Forms.Button();
            this.btnZero_Z_Angle = new System.Windows.Forms.Button();
            this.lblDirection = new System.Windows.Forms.Label();
            this.lblBandWidth = new System.Windows.Forms.Label();
            this.lblStaticThreshold = new System.Windows.Forms.Label();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblrateDesc = new System.Windows.Forms.Label();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cmbDirection = new System.Windows.Forms.ComboBox();
            this.cmbBandWidth = new System.Windows.Forms.ComboBox();
            this.cmbStaticThreshold = new System.Windows.Forms.ComboBox();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.labelnull = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.gb1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSleep
            // 
            resources.ApplyResources(this.btnSleep, "btnSleep");
            this.btnSleep.Name = "btnSleep";
            this.btnSleep.Tag = "Sleep";
            this.btnSleep.UseVisualStyleBackColor = true;
            this.btnSleep.Click += new System.EventHandler(this.btnSleep_Click);
            // 
            // btnAccelerateCa
            // 
            resources.ApplyResources(this.btnAccelerateCa, "btnAccelerateCa");
            this.btnAccelerateCa.Name = "btnAccelerateCa";
            this.btnAccelerateCa.Tag = "Accelration";
            this.btnAccelerateCa.UseVisualStyleBackColor = true;
            this.btnAccelerateCa.Click += new System.EventHandler(this.btnAccelerateCa_Click);
            // 
            // btnZero_Z_Angle
            // 
            resources.ApplyResources(this.btnZero_Z_Angle, "btnZero_Z_Angle");
            this.btnZero_Z_Angle.Name = "btnZero_Z_Angle";
            this.btnZero_Z_Angle.Tag = "ResetZaxisAngle";
            this.btnZero_Z_Angle.UseVisualStyleBackColor = true;
            this.btnZero_Z_Angle.Click += new System.EventHandler(this.btnZero_Z_Angle_Click);
            // 
            // lblDirection
            // 
            resources.ApplyResources(this.lblDirection, "lblDirection");
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Tag = "InstallDirection";
            // 
            // lblBandWidth
            // 
            resources.ApplyResources(this.lblBandWidth, "lblBandWidth");
            this.lblBandWidth.Name = "lblBandWidth";
            // 
            // lblStaticThreshold
            // 
            resources.ApplyResources(this.lblStaticThreshold, "lblStaticThreshold");
            this.lblStaticThreshold.Name = "lblStaticThreshold";
            // 
            // lblModel
            // 
            resources.ApplyResources(this.lblModel, "lblModel");
            this.lblModel.Name = "lblModel";
            // 
            // lblrateDesc
            // 
            this.lblrateDesc.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            resources.ApplyResources(this.lblrateDesc, "lblrateDesc");
            this.lblrateDesc.Name = "lblrateDesc";
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Tag = "BaudRate";
            // 
            // cmbDirection
            // 
            this.cmbDirection.FormattingEnabled = true;
            this.cmbDirection.Items.AddRange(new object[] {
            resources.GetString("cmbDirection.Items"),
            resources.GetString("cmbDirection.Items1")});
            resources.ApplyResources(this.cmbDirection, "cmbDirection");
            this.cmbDirection.Name = "cmbDirection";
            this.cmbDirection.Tag = "InstallDirection";
            this.cmbDirection.SelectedIndexChanged += new System.EventHandler(this.cmbDirection_SelectedIndexChanged);
            // 
            // cmbBandWidth
            // 
            this.cmbBandWidth.FormattingEnabled = true;
            this.cmbBandWidth.Items.AddRange(new object[] {
            resources.GetString("cmbBandWidth.Items"),
            resources.GetString("cmbBandWidth.Items1"),
            resources.GetString("cmbBandWidth.Items2"),
            resources.GetString("cmbBandWidth.Items3"),
            resources.GetString("cmbBandWidth.Items4"),
            resources.GetString("cmbBandWidth.Items5"),
            resources.GetString("cmbBandWidth.Items6")});
            resources.ApplyResources(this.cmbBandWidth, "cmbBandWidth");
            this.cmbBandWidth.Name = "cmbBandWidth";
            this.cmbBandWidth.SelectedIndexChanged += new System.EventHandler(this.cmbBandWidth_SelectedIndexChanged);
            // 
            // cmbStaticThreshold
            // 
            this.cmbStaticThreshold.FormattingEnabled = true;
            this.cmbStaticThreshold.Items.AddRange(new object[] {
            resources.GetString("cmbStaticThreshold.Items"),
            resources.GetString("cmbStaticThreshold.Items1"),
            resources.GetString("cmbStaticThreshold.Items2"),
            resources.GetString("cmbStaticThreshold.Items3"),
            resources.GetString("cmbStaticThreshold.Items4"),
            resources.GetString("cmbStaticThreshold.Items5"),
            resources.GetString("cmbStaticThreshold.Items6"),
            resources.GetString("cmbStaticThreshold.Items7"),
            resources.GetString("cmbStaticThreshold.Items8"),
            resources.GetString("cmbStaticThreshold.Items9"),
            resources.GetString("cmbStaticThreshold.Items10"),
            resources.GetString("cmbStaticThreshold.Items11"),
            resources.GetString("cmbStaticThreshold.Items12"),
            resources.GetString("cmbStaticThreshold.Items13"),
            resources.GetString("cmbStaticThreshold.Items14")});
            resources.ApplyResources(this.cmbStaticThreshold, "cmbStaticThreshold");
            this.cmbStaticThreshold.Name = "cmbStaticThreshold";
            this.cmbStaticThreshold.SelectedIndexChanged += new System.EventHandler(this.cmbStaticThreshold_SelectedIndexChanged);
            // 
            // cmbMode
            // 
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.Items.AddRange(new object[] {
            resources.GetString("cmbMode.Items"),
            resources.GetString("cmbMode.Items1")});
            resources.ApplyResources(this.cmbMode, "cmbMode");
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[] {
            resources.GetString("cmbBaudRate.Items"),
            resources.GetString("cmbBaudRate.Items1")});
            resources.ApplyResources(this.cmbBaudRate, "cmbBaudRate");
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Tag = "BaudRate";
            this.cmbBaudRate.SelectedIndexChanged += new System.EventHandler(this.cmbBaudRate_SelectedIndexChanged);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.functionHintJumpLink3);
            this.gb1.Controls.Add(this.cmbMode);
            this.gb1.Controls.Add(this.cmbStaticThreshold);
            this.gb1.Controls.Add(this.cmbBandWidth);
            this.gb1.Controls.Add(this.cmbBaudRate);
            this.gb1.Controls.Add(this.lblBandWidth);
            this.gb1.Controls.Add(this.lblBaudRate);
            this.gb1.Controls.Add(this.lblStaticThreshold);
            this.gb1.Controls.Add(this.lblrateDesc);
            this.gb1.Controls.Add(this.lblModel);
            resources.ApplyResources(this.gb1, "gb1");
            this.gb1.Name = "gb1";
            this.gb1.TabStop = false;
            // 
            // functionHintJumpLink3
            // 
            resources.ApplyResources(this.functionHintJumpLink3, "functionHintJumpLink3");
            this.functionHintJumpLink3.JumpHint = "通讯模块说明";
            this.functionHintJumpLink3.JumpLinkChinese = "https://docs.example/sensor-manual#GKWC7";
            this.functionHintJumpLink3.JumpLinkEnglish = "";
            this.functionHintJumpLink3.Name = "functionHintJumpLink3";
            // 
            // labelnull
            // 
            resources.ApplyResources(this.labelnull, "labelnull");
            this.labelnull.Name = "labelnull";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.functionHintJumpLink1);
            this.groupBox1.Controls.Add(this.btnSleep);
            this.groupBox1.Controls.Add(this.cmbDirection);
            this.groupBox1.Controls.Add(this.lblDirection);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
            this.functionHintJumpLink1.JumpHint = "系统模块说明";
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/sensor-manual#vBvhO";
            this.functionHintJumpLink1.JumpLinkEnglish = "";
            this.functionHintJumpLink1.Name = "functionHintJumpLink1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.functionHintJumpLink2);
            this.groupBox2.Controls.Add(this.btnAccelerateCa);
            this.groupBox2.Controls.Add(this.btnZero_Z_Angle);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "校准模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/sensor-manual#vmDP0";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            this.functionHintJumpLink2.Name = "functionHintJumpLink2";
            // 
            // JY61Configurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode= System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelnull);
            this.Controls.Add(this.gb1);
            this.Name = "JY61Configurator";
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSleep;
        private System.Windows.Forms.Button btnAccelerateCa;
        private System.Windows.Forms.Button btnZero_Z_Angle;
        private System.Windows.Forms.Label lblDirection;
        private System.Windows.Forms.Label lblBandWidth;
        private System.Windows.Forms.Label lblStaticThreshold;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblrateDesc;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cmbDirection;
        private System.Windows.Forms.ComboBox cmbBandWidth;
        private System.Windows.Forms.ComboBox cmbStaticThreshold;
        private System.Windows.Forms.ComboBox cmbMode;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Label labelnull;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink3;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;
    }
}
