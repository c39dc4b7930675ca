namespace Melvolin.IxtaNex.Modular.HWT3100.Controls
{
    partial class HWT3100_TTLConfigurator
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWT3100_TTLConfigurator));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.FinishButton = new System.Windows.Forms.Button();
            this.StartButton = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.FunctionTips = new System.Windows.Forms.Label();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.btnDefault = new System.Windows.Forms.Button();
            this.cmbWorkMode = new System.Windows.Forms.ComboBox();
            this.lblretrieval_rate = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbRate = new System.Windows.Forms.ComboBox();
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.FilteredValue = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.btnChange = new System.Windows.Forms.Button();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gb2.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.functionHintJumpLink2);
            this.groupBox1.Controls.Add(this.FinishButton);
            this.groupBox1.Controls.Add(this.StartButton);
            this.groupBox1.Controls.Add(this.ClearButton);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "校准模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/manual#calibration";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            this.functionHintJumpLink2.Name = "functionHintJumpLink2";
            // 
            // FinishButton
            // 
            resources.ApplyResources(this.FinishButton, "FinishButton");
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.UseVisualStyleBackColor = true;
            this.FinishButton.Click += new System.EventHandler(this.FinishButton_Click);
            this.FinishButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FinishButton_MouseMove);
            // 
            // StartButton
            // 
            resources.ApplyResources(this.StartButton, "StartButton");
            this.StartButton.Name = "StartButton";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            this.StartButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.StartButton_MouseMove);
            // 
            // ClearButton
            // 
            resources.ApplyResources(this.ClearButton, "ClearButton");
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            this.ClearButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ClearButton_MouseMove);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem1});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.FunctionTips);
            this.panel2.Controls.Add(this.lbConnectStatus);
            this.panel2.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // FunctionTips
            // 
            this.FunctionTips.ForeColor = System.Drawing.Color.LightSlateGray;
            resources.ApplyResources(this.FunctionTips, "FunctionTips");
            this.FunctionTips.Name = "FunctionTips";
            // 
            // lbConnectStatus
            // 
            resources.ApplyResources(this.lbConnectStatus, "lbConnectStatus");
            this.lbConnectStatus.Name = "lbConnectStatus";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.functionHintJumpLink1);
            this.gb2.Controls.Add(this.btnDefault);
            this.gb2.Controls.Add(this.cmbWorkMode);
            this.gb2.Controls.Add(this.lblretrieval_rate);
            this.gb2.Controls.Add(this.label3);
            this.gb2.Controls.Add(this.cmbRate);
            this.gb2.Controls.Add(this.lblCommunication_rate);
            this.gb2.Controls.Add(this.FilteredValue);
            this.gb2.Controls.Add(this.label2);
            this.gb2.Controls.Add(this.cmbBaud);
            this.gb2.Controls.Add(this.tbAddr);
            this.gb2.Controls.Add(this.btnChange);
            this.gb2.Controls.Add(this.lbldevice_address);
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
            this.functionHintJumpLink1.JumpHint = "通讯模块说明";
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/manual#communication";
            this.functionHintJumpLink1.JumpLinkEnglish = "";
            this.functionHintJumpLink1.Name = "functionHintJumpLink1";
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // cmbWorkMode
            // 
            this.cmbWorkMode.FormattingEnabled = true;
            resources.ApplyResources(this.cmbWorkMode, "cmbWorkMode");
            this.cmbWorkMode.Name = "cmbWorkMode";
            this.cmbWorkMode.SelectedIndexChanged += new System.EventHandler(this.cmbWorkMode_SelectedIndexChanged);
            // 
            // lblretrieval_rate
            // 
            resources.ApplyResources(this.lblretrieval_rate, "lblretrieval_rate");
            this.lblretrieval_rate.Name = "lblretrieval_rate";
            this.lblretrieval_rate.Tag = "OutputRate";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbRate
            // 
            this.cmbRate.FormattingEnabled = true;
            this.cmbRate.Items.AddRange(new object[] {
            resources.GetString("cmbRate.Items"),
            resources.GetString("cmbRate.Items1"),
            resources.GetString("cmbRate.Items2"),
            resources.GetString("cmbRate.Items3"),
            resources.GetString("cmbRate.Items4")});
            resources.ApplyResources(this.cmbRate, "cmbRate");
            this.cmbRate.Name = "cmbRate";
            this.cmbRate.Tag = "OutputRate";
            this.cmbRate.SelectedIndexChanged += new System.EventHandler(this.cmbRate_SelectedIndexChanged);
            // 
            // lblCommunication_rate
            // 
            resources.ApplyResources(this.lblCommunication_rate, "lblCommunication_rate");
            this.lblCommunication_rate.Name = "lblCommunication_rate";
            // 
            // FilteredValue
            // 
            this.FilteredValue.FormattingEnabled = true;
            this.FilteredValue.Items.AddRange(new object[] {
            resources.GetString("FilteredValue.Items"),
            resources.GetString("FilteredValue.Items1"),
            resources.GetString("FilteredValue.Items2"),
            resources.GetString("FilteredValue.Items3")});
            resources.ApplyResources(this.FilteredValue, "FilteredValue");
            this.FilteredValue.Name = "FilteredValue";
            this.FilteredValue.SelectedIndexChanged += new System.EventHandler(this.FilteredValue_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbBaud
            // 
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            resources.GetString("cmbBaud.Items"),
            resources.GetString("cmbBaud.Items1"),
            resources.GetString("cmbBaud.Items2")});
            resources.ApplyResources(this.cmbBaud, "cmbBaud");
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.SelectedIndexChanged += new System.EventHandler(this.cmbBaud_SelectedIndexChanged);
            // 
            // tbAddr
            // 
            resources.ApplyResources(this.tbAddr, "tbAddr");
            this.tbAddr.Name = "tbAddr";
            // 
            // btnChange
            // 
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.Name = "btnChange";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // lbldevice_address
            // 
            resources.ApplyResources(this.lbldevice_address, "lbldevice_address");
            this.lbldevice_address.Name = "lbldevice_address";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            // 
            // HWT3100_TTLConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb2);
            this.Name = "HWT3100_TTLConfigurator";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label FunctionTips;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.ComboBox cmbWorkMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox FilteredValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblretrieval_rate;
        private System.Windows.Forms.ComboBox cmbRate;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Label lblCommunication_rate;
        private System.Windows.Forms.Label lbldevice_address;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.Button FinishButton;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;
    }
}
