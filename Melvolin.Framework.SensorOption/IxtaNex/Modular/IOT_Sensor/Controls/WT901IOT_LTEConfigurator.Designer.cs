namespace Melvolin.IxtaNex.Modular.IOT_Sensor.Controls
{
    partial class WT901IOT_LTEConfigurator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WT901IOT_LTEConfigurator));
            this.panel2 = new System.Windows.Forms.Panel();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtTemperatureUpper = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTemperatureLower = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtMaxAngleX = new System.Windows.Forms.TextBox();
            this.txtMinAngleX = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtMinAngleY = new System.Windows.Forms.TextBox();
            this.txtMaxAngleY = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gbrComunicate = new System.Windows.Forms.GroupBox();
            this.btnWakeUpSet = new System.Windows.Forms.Button();
            this.txtWakeUpThreshold = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSetUp = new System.Windows.Forms.Button();
            this.txtNORMALTIME = new System.Windows.Forms.TextBox();
            this.txtSLEEPTIME = new System.Windows.Forms.TextBox();
            this.cmbTIMEUNIT = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbrDeviceSet = new System.Windows.Forms.GroupBox();
            this.lblCCID = new System.Windows.Forms.Label();
            this.btnDevice_ID = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDevice_ID = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtServerIP = new System.Windows.Forms.TextBox();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnCustomServer = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkCustomServer = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbOrient = new System.Windows.Forms.ComboBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnSleep = new System.Windows.Forms.Button();
            this.cbAlgrithm = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelOrient = new System.Windows.Forms.Label();
            this.Calibrate = new System.Windows.Forms.GroupBox();
            this.btnAcceleration = new System.Windows.Forms.Button();
            this.btnMagnitude = new System.Windows.Forms.Button();
            this.btnZero_Z_Angle = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbrComunicate.SuspendLayout();
            this.gbrDeviceSet.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.Calibrate.SuspendLayout();
            this.SuspendLayout();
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
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnAlarm);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnAlarm
            // 
            resources.ApplyResources(this.btnAlarm, "btnAlarm");
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.UseVisualStyleBackColor = true;
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.txtTemperatureUpper);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.txtTemperatureLower);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // txtTemperatureUpper
            // 
            resources.ApplyResources(this.txtTemperatureUpper, "txtTemperatureUpper");
            this.txtTemperatureUpper.Name = "txtTemperatureUpper";
            this.txtTemperatureUpper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Temperature_KeyPress);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtTemperatureLower
            // 
            resources.ApplyResources(this.txtTemperatureLower, "txtTemperatureLower");
            this.txtTemperatureLower.Name = "txtTemperatureLower";
            this.txtTemperatureLower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Temperature_KeyPress);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.txtMaxAngleX);
            this.groupBox2.Controls.Add(this.txtMinAngleX);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.txtMinAngleY);
            this.groupBox2.Controls.Add(this.txtMaxAngleY);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtMaxAngleX
            // 
            resources.ApplyResources(this.txtMaxAngleX, "txtMaxAngleX");
            this.txtMaxAngleX.Name = "txtMaxAngleX";
            this.txtMaxAngleX.TextChanged += new System.EventHandler(this.txtAngle_T_TextChanged);
            this.txtMaxAngleX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAngle_T_KeyPress);
            // 
            // txtMinAngleX
            // 
            resources.ApplyResources(this.txtMinAngleX, "txtMinAngleX");
            this.txtMinAngleX.Name = "txtMinAngleX";
            this.txtMinAngleX.TextChanged += new System.EventHandler(this.txtAngle_V_TextChanged);
            this.txtMinAngleX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAngle_V_KeyPress);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtMinAngleY
            // 
            resources.ApplyResources(this.txtMinAngleY, "txtMinAngleY");
            this.txtMinAngleY.Name = "txtMinAngleY";
            this.txtMinAngleY.TextChanged += new System.EventHandler(this.txtAngle_V_TextChanged);
            this.txtMinAngleY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAngle_V_KeyPress);
            // 
            // txtMaxAngleY
            // 
            resources.ApplyResources(this.txtMaxAngleY, "txtMaxAngleY");
            this.txtMaxAngleY.Name = "txtMaxAngleY";
            this.txtMaxAngleY.TextChanged += new System.EventHandler(this.txtAngle_T_TextChanged);
            this.txtMaxAngleY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAngle_T_KeyPress);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // gbrComunicate
            // 
            resources.ApplyResources(this.gbrComunicate, "gbrComunicate");
            this.gbrComunicate.Controls.Add(this.btnWakeUpSet);
            this.gbrComunicate.Controls.Add(this.txtWakeUpThreshold);
            this.gbrComunicate.Controls.Add(this.label4);
            this.gbrComunicate.Controls.Add(this.comboBox1);
            this.gbrComunicate.Controls.Add(this.label2);
            this.gbrComunicate.Controls.Add(this.btnSetUp);
            this.gbrComunicate.Controls.Add(this.txtNORMALTIME);
            this.gbrComunicate.Controls.Add(this.txtSLEEPTIME);
            this.gbrComunicate.Controls.Add(this.cmbTIMEUNIT);
            this.gbrComunicate.Controls.Add(this.label3);
            this.gbrComunicate.Name = "gbrComunicate";
            this.gbrComunicate.TabStop = false;
            // 
            // btnWakeUpSet
            // 
            resources.ApplyResources(this.btnWakeUpSet, "btnWakeUpSet");
            this.btnWakeUpSet.Name = "btnWakeUpSet";
            this.btnWakeUpSet.UseVisualStyleBackColor = true;
            this.btnWakeUpSet.Click += new System.EventHandler(this.btnWakeUpSet_Click);
            // 
            // txtWakeUpThreshold
            // 
            resources.ApplyResources(this.txtWakeUpThreshold, "txtWakeUpThreshold");
            this.txtWakeUpThreshold.Name = "txtWakeUpThreshold";
            this.txtWakeUpThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSLEEPTIME_KeyPress);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1")});
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.MouseLeave += new System.EventHandler(this.label2_MouseLeave);
            this.comboBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label2_MouseMove);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.MouseLeave += new System.EventHandler(this.label2_MouseLeave);
            this.label2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label2_MouseMove);
            // 
            // btnSetUp
            // 
            resources.ApplyResources(this.btnSetUp, "btnSetUp");
            this.btnSetUp.Name = "btnSetUp";
            this.btnSetUp.UseVisualStyleBackColor = true;
            this.btnSetUp.Click += new System.EventHandler(this.btnSetUp_Click_1);
            // 
            // txtNORMALTIME
            // 
            resources.ApplyResources(this.txtNORMALTIME, "txtNORMALTIME");
            this.txtNORMALTIME.Name = "txtNORMALTIME";
            // 
            // txtSLEEPTIME
            // 
            resources.ApplyResources(this.txtSLEEPTIME, "txtSLEEPTIME");
            this.txtSLEEPTIME.Name = "txtSLEEPTIME";
            this.txtSLEEPTIME.TextChanged += new System.EventHandler(this.txtSLEEPTIME_TextChanged);
            this.txtSLEEPTIME.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSLEEPTIME_KeyPress);
            // 
            // cmbTIMEUNIT
            // 
            resources.ApplyResources(this.cmbTIMEUNIT, "cmbTIMEUNIT");
            this.cmbTIMEUNIT.FormattingEnabled = true;
            this.cmbTIMEUNIT.Items.AddRange(new object[] {
            resources.GetString("cmbTIMEUNIT.Items"),
            resources.GetString("cmbTIMEUNIT.Items1"),
            resources.GetString("cmbTIMEUNIT.Items2")});
            this.cmbTIMEUNIT.Name = "cmbTIMEUNIT";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gbrDeviceSet
            // 
            resources.ApplyResources(this.gbrDeviceSet, "gbrDeviceSet");
            this.gbrDeviceSet.Controls.Add(this.lblCCID);
            this.gbrDeviceSet.Controls.Add(this.btnDevice_ID);
            this.gbrDeviceSet.Controls.Add(this.label9);
            this.gbrDeviceSet.Controls.Add(this.txtDevice_ID);
            this.gbrDeviceSet.Name = "gbrDeviceSet";
            this.gbrDeviceSet.TabStop = false;
            // 
            // lblCCID
            // 
            resources.ApplyResources(this.lblCCID, "lblCCID");
            this.lblCCID.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCCID.ForeColor = System.Drawing.Color.Blue;
            this.lblCCID.Name = "lblCCID";
            this.lblCCID.Click += new System.EventHandler(this.lblCCID_Click);
            // 
            // btnDevice_ID
            // 
            resources.ApplyResources(this.btnDevice_ID, "btnDevice_ID");
            this.btnDevice_ID.Name = "btnDevice_ID";
            this.btnDevice_ID.UseVisualStyleBackColor = true;
            this.btnDevice_ID.Click += new System.EventHandler(this.btnDevice_ID_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtDevice_ID
            // 
            resources.ApplyResources(this.txtDevice_ID, "txtDevice_ID");
            this.txtDevice_ID.Name = "txtDevice_ID";
            this.txtDevice_ID.TextChanged += new System.EventHandler(this.txtDevice_ID_TextChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.txtServerIP);
            this.panel1.Controls.Add(this.txtServerPort);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Name = "panel1";
            // 
            // txtServerIP
            // 
            resources.ApplyResources(this.txtServerIP, "txtServerIP");
            this.txtServerIP.Name = "txtServerIP";
            this.txtServerIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtServerIP_KeyPress);
            // 
            // txtServerPort
            // 
            resources.ApplyResources(this.txtServerPort, "txtServerPort");
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtServerPort_KeyPress);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // btnCustomServer
            // 
            resources.ApplyResources(this.btnCustomServer, "btnCustomServer");
            this.btnCustomServer.Name = "btnCustomServer";
            this.btnCustomServer.UseVisualStyleBackColor = true;
            this.btnCustomServer.Click += new System.EventHandler(this.btnCustomServer_Click);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.chkCustomServer);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.btnCustomServer);
            this.groupBox4.Controls.Add(this.panel1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // chkCustomServer
            // 
            resources.ApplyResources(this.chkCustomServer, "chkCustomServer");
            this.chkCustomServer.Name = "chkCustomServer";
            this.chkCustomServer.UseVisualStyleBackColor = true;
            this.chkCustomServer.CheckedChanged += new System.EventHandler(this.chkCustomServer_CheckedChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label13.Name = "label13";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.cbOrient);
            this.groupBox3.Controls.Add(this.btnDefault);
            this.groupBox3.Controls.Add(this.btnSleep);
            this.groupBox3.Controls.Add(this.cbAlgrithm);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.labelOrient);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // cbOrient
            // 
            resources.ApplyResources(this.cbOrient, "cbOrient");
            this.cbOrient.FormattingEnabled = true;
            this.cbOrient.Items.AddRange(new object[] {
            resources.GetString("cbOrient.Items"),
            resources.GetString("cbOrient.Items1")});
            this.cbOrient.Name = "cbOrient";
            this.cbOrient.SelectedIndexChanged += new System.EventHandler(this.cbOrient_SelectedIndexChanged);
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnSleep
            // 
            resources.ApplyResources(this.btnSleep, "btnSleep");
            this.btnSleep.Name = "btnSleep";
            this.btnSleep.UseVisualStyleBackColor = true;
            // 
            // cbAlgrithm
            // 
            resources.ApplyResources(this.cbAlgrithm, "cbAlgrithm");
            this.cbAlgrithm.FormattingEnabled = true;
            this.cbAlgrithm.Items.AddRange(new object[] {
            resources.GetString("cbAlgrithm.Items"),
            resources.GetString("cbAlgrithm.Items1")});
            this.cbAlgrithm.Name = "cbAlgrithm";
            this.cbAlgrithm.SelectedIndexChanged += new System.EventHandler(this.cbAlgrithm_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelOrient
            // 
            resources.ApplyResources(this.labelOrient, "labelOrient");
            this.labelOrient.Name = "labelOrient";
            // 
            // Calibrate
            // 
            resources.ApplyResources(this.Calibrate, "Calibrate");
            this.Calibrate.Controls.Add(this.btnAcceleration);
            this.Calibrate.Controls.Add(this.btnMagnitude);
            this.Calibrate.Controls.Add(this.btnZero_Z_Angle);
            this.Calibrate.Name = "Calibrate";
            this.Calibrate.TabStop = false;
            // 
            // btnAcceleration
            // 
            resources.ApplyResources(this.btnAcceleration, "btnAcceleration");
            this.btnAcceleration.Name = "btnAcceleration";
            this.btnAcceleration.UseVisualStyleBackColor = true;
            this.btnAcceleration.Click += new System.EventHandler(this.btnAcceleration_Click);
            // 
            // btnMagnitude
            // 
            resources.ApplyResources(this.btnMagnitude, "btnMagnitude");
            this.btnMagnitude.Name = "btnMagnitude";
            this.btnMagnitude.UseVisualStyleBackColor = true;
            this.btnMagnitude.Click += new System.EventHandler(this.btnMagnitude_Click);
            // 
            // btnZero_Z_Angle
            // 
            resources.ApplyResources(this.btnZero_Z_Angle, "btnZero_Z_Angle");
            this.btnZero_Z_Angle.Name = "btnZero_Z_Angle";
            this.btnZero_Z_Angle.UseVisualStyleBackColor = true;
            this.btnZero_Z_Angle.Click += new System.EventHandler(this.btnZero_Z_Angle_Click);
            // 
            // WT901IOT_LTEConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbrComunicate);
            this.Controls.Add(this.Calibrate);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.gbrDeviceSet);
            this.Controls.Add(this.panel2);
            this.Name = "WT901IOT_LTEConfigurator";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbrComunicate.ResumeLayout(false);
            this.gbrComunicate.PerformLayout();
            this.gbrDeviceSet.ResumeLayout(false);
            this.gbrDeviceSet.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.Calibrate.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox gbrDeviceSet;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCustomServer;
        private System.Windows.Forms.TextBox txtServerIP;
        private System.Windows.Forms.TextBox txtServerPort;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnDevice_ID;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtDevice_ID;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cbOrient;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnSleep;
        private System.Windows.Forms.ComboBox cbAlgrithm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelOrient;
        private System.Windows.Forms.GroupBox Calibrate;
        private System.Windows.Forms.Button btnAcceleration;
        private System.Windows.Forms.Button btnMagnitude;
        private System.Windows.Forms.Button btnZero_Z_Angle;
        private System.Windows.Forms.GroupBox gbrComunicate;
        private System.Windows.Forms.Button btnSetUp;
        private System.Windows.Forms.TextBox txtNORMALTIME;
        private System.Windows.Forms.TextBox txtSLEEPTIME;
        private System.Windows.Forms.ComboBox cmbTIMEUNIT;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAlarm;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox txtTemperatureUpper;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtTemperatureLower;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtMaxAngleX;
        private System.Windows.Forms.TextBox txtMinAngleX;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtMinAngleY;
        private System.Windows.Forms.TextBox txtMaxAngleY;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblCCID;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnWakeUpSet;
        private System.Windows.Forms.TextBox txtWakeUpThreshold;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkCustomServer;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.Label versionNumberLabel;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel2;
    }
}
