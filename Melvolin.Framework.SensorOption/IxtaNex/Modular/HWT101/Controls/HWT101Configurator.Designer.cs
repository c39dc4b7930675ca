using Melvolin.Framework.Control.Modular.FunctionHint.Controls;

namespace Melvolin.IxtaNex.Modular.HWT101.Controls
{
    partial class HWT101Configurator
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWT101Configurator));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new FunctionHintJumpLink();
            this.button_1 = new System.Windows.Forms.Button();
            this.txt_CFactors = new System.Windows.Forms.TextBox();
            this.btn_Manual = new System.Windows.Forms.Button();
            this.cmbRange = new System.Windows.Forms.ComboBox();
            this.btnManual = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCFactors = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.btnAutoZero = new System.Windows.Forms.Button();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new FunctionHintJumpLink();
            this.cmbWT101RRate = new System.Windows.Forms.ComboBox();
            this.cmbfrequency = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.lblretrieval_rate = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new FunctionHintJumpLink();
            this.btnGyroAutoCal = new System.Windows.Forms.Button();
            this.btnZero_Z_Angle = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox2.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.functionHintJumpLink3);
            this.groupBox2.Controls.Add(this.button_1);
            this.groupBox2.Controls.Add(this.txt_CFactors);
            this.groupBox2.Controls.Add(this.btn_Manual);
            this.groupBox2.Controls.Add(this.cmbRange);
            this.groupBox2.Controls.Add(this.btnManual);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtCFactors);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // functionHintJumpLink3
            // 
            resources.ApplyResources(this.functionHintJumpLink3, "functionHintJumpLink3");
            this.functionHintJumpLink3.JumpHint = "标定模块说明";
            this.functionHintJumpLink3.JumpLinkChinese = "https://docs.vendor.example/manual#calibration";
            this.functionHintJumpLink3.JumpLinkEnglish = "";
            this.functionHintJumpLink3.Name = "functionHintJumpLink3";
            // 
            // button_1
            // 
            resources.ApplyResources(this.button_1, "button_1");
            this.button_1.Name = "button_1";
            this.button_1.UseVisualStyleBackColor = true;
            this.button_1.Click += new System.EventHandler(this.button_1_Click);
            // 
            // txt_CFactors
            // 
            resources.ApplyResources(this.txt_CFactors, "txt_CFactors");
            this.txt_CFactors.Name = "txt_CFactors";
            // 
            // btn_Manual
            // 
            resources.ApplyResources(this.btn_Manual, "btn_Manual");
            this.btn_Manual.Name = "btn_Manual";
            this.btn_Manual.UseVisualStyleBackColor = true;
            this.btn_Manual.Click += new System.EventHandler(this.btn_Manual_Click);
            // 
            // cmbRange
            // 
            this.cmbRange.FormattingEnabled = true;
            this.cmbRange.Items.AddRange(new object[] {
            resources.GetString("cmbRange.Items"),
            resources.GetString("cmbRange.Items1"),
            resources.GetString("cmbRange.Items2"),
            resources.GetString("cmbRange.Items3")});
            resources.ApplyResources(this.cmbRange, "cmbRange");
            this.cmbRange.Name = "cmbRange";
            this.cmbRange.SelectedIndexChanged += new System.EventHandler(this.cmbRange_SelectedIndexChanged);
            // 
            // btnManual
            // 
            resources.ApplyResources(this.btnManual, "btnManual");
            this.btnManual.Name = "btnManual";
            this.btnManual.UseVisualStyleBackColor = true;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtCFactors
            // 
            resources.ApplyResources(this.txtCFactors, "txtCFactors");
            this.txtCFactors.Name = "txtCFactors";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnChange
            // 
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.Name = "btnChange";
            this.btnChange.Tag = "DeviceAddr";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // tbAddr
            // 
            resources.ApplyResources(this.tbAddr, "tbAddr");
            this.tbAddr.Name = "tbAddr";
            this.tbAddr.Tag = "DeviceAddr";
            // 
            // lbldevice_address
            // 
            resources.ApplyResources(this.lbldevice_address, "lbldevice_address");
            this.lbldevice_address.Name = "lbldevice_address";
            this.lbldevice_address.Tag = "DeviceAddr";
            // 
            // btnAutoZero
            // 
            resources.ApplyResources(this.btnAutoZero, "btnAutoZero");
            this.btnAutoZero.Name = "btnAutoZero";
            this.btnAutoZero.UseVisualStyleBackColor = true;
            this.btnAutoZero.Click += new System.EventHandler(this.btnAutoZero_Click);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.functionHintJumpLink1);
            this.gb5.Controls.Add(this.btnChange);
            this.gb5.Controls.Add(this.tbAddr);
            this.gb5.Controls.Add(this.cmbWT101RRate);
            this.gb5.Controls.Add(this.lbldevice_address);
            this.gb5.Controls.Add(this.cmbfrequency);
            this.gb5.Controls.Add(this.label1);
            this.gb5.Controls.Add(this.lblCommunication_rate);
            this.gb5.Controls.Add(this.cmbBaud);
            this.gb5.Controls.Add(this.lblretrieval_rate);
            resources.ApplyResources(this.gb5, "gb5");
            this.gb5.Name = "gb5";
            this.gb5.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
            this.functionHintJumpLink1.JumpHint = "通讯模块说明";
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.vendor.example/manual#communication";
            this.functionHintJumpLink1.JumpLinkEnglish = "";
            this.functionHintJumpLink1.Name = "functionHintJumpLink1";
            // 
            // cmbWT101RRate
            // 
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
            resources.ApplyResources(this.cmbWT101RRate, "cmbWT101RRate");
            this.cmbWT101RRate.Name = "cmbWT101RRate";
            this.cmbWT101RRate.SelectedIndexChanged += new System.EventHandler(this.cmbWT101RRate_SelectedIndexChanged);
            // 
            // cmbfrequency
            // 
            this.cmbfrequency.FormattingEnabled = true;
            this.cmbfrequency.Items.AddRange(new object[] {
            resources.GetString("cmbfrequency.Items"),
            resources.GetString("cmbfrequency.Items1"),
            resources.GetString("cmbfrequency.Items2"),
            resources.GetString("cmbfrequency.Items3")});
            resources.ApplyResources(this.cmbfrequency, "cmbfrequency");
            this.cmbfrequency.Name = "cmbfrequency";
            this.cmbfrequency.SelectedIndexChanged += new System.EventHandler(this.cmbfrequency_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblCommunication_rate
            // 
            resources.ApplyResources(this.lblCommunication_rate, "lblCommunication_rate");
            this.lblCommunication_rate.Name = "lblCommunication_rate";
            // 
            // cmbBaud
            // 
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            resources.GetString("cmbBaud.Items"),
            resources.GetString("cmbBaud.Items1"),
            resources.GetString("cmbBaud.Items2"),
            resources.GetString("cmbBaud.Items3"),
            resources.GetString("cmbBaud.Items4"),
            resources.GetString("cmbBaud.Items5"),
            resources.GetString("cmbBaud.Items6")});
            resources.ApplyResources(this.cmbBaud, "cmbBaud");
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.SelectedIndexChanged += new System.EventHandler(this.cmbBaud_SelectedIndexChanged);
            // 
            // lblretrieval_rate
            // 
            resources.ApplyResources(this.lblretrieval_rate, "lblretrieval_rate");
            this.lblretrieval_rate.Name = "lblretrieval_rate";
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.functionHintJumpLink2);
            this.gb2.Controls.Add(this.btnGyroAutoCal);
            this.gb2.Controls.Add(this.btnZero_Z_Angle);
            this.gb2.Controls.Add(this.btnAutoZero);
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "校准模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.vendor.example/manual#correction";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            this.functionHintJumpLink2.Name = "functionHintJumpLink2";
            // 
            // btnGyroAutoCal
            // 
            resources.ApplyResources(this.btnGyroAutoCal, "btnGyroAutoCal");
            this.btnGyroAutoCal.Name = "btnGyroAutoCal";
            this.btnGyroAutoCal.UseVisualStyleBackColor = true;
            this.btnGyroAutoCal.Click += new System.EventHandler(this.btnGyroAutoCal_Click);
            // 
            // btnZero_Z_Angle
            // 
            resources.ApplyResources(this.btnZero_Z_Angle, "btnZero_Z_Angle");
            this.btnZero_Z_Angle.Name = "btnZero_Z_Angle";
            this.btnZero_Z_Angle.UseVisualStyleBackColor = true;
            this.btnZero_Z_Angle.Click += new System.EventHandler(this.btnZero_Z_Angle_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.versionNumberLabel);
            this.panel2.Controls.Add(this.lbConnectStatus);
            this.panel2.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // versionNumberLabel
            // 
            this.versionNumberLabel.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.versionNumberLabel, "versionNumberLabel");
            this.versionNumberLabel.Name = "versionNumberLabel";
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
            // HWT101Configurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb2);
            this.Name = "HWT101Configurator";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_1;
        private System.Windows.Forms.TextBox txt_CFactors;
        private System.Windows.Forms.Button btn_Manual;
        private System.Windows.Forms.ComboBox cmbRange;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCFactors;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnAutoZero;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.ComboBox cmbWT101RRate;
        private System.Windows.Forms.ComboBox cmbfrequency;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCommunication_rate;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.Label lblretrieval_rate;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Button btnGyroAutoCal;
        private System.Windows.Forms.Button btnZero_Z_Angle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Label lbldevice_address;
        private System.Windows.Forms.Label versionNumberLabel;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private FunctionHintJumpLink functionHintJumpLink3;
        private FunctionHintJumpLink functionHintJumpLink1;
        private FunctionHintJumpLink functionHintJumpLink2;
    }
}
