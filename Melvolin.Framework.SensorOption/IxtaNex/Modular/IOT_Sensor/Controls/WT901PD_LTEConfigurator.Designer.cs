namespace Melvolin.IxtaNex.Modular.IOT_Sensor.Controls
{
    partial class WT901PD_LTEConfigurator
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WT901PD_LTEConfigurator));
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
            this.labelOrient = new System.Windows.Forms.Label();
            this.btnSleep = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.cbOrient = new System.Windows.Forms.ComboBox();
            this.lblBandWidth = new System.Windows.Forms.Label();
            this.cmbBandWidth = new System.Windows.Forms.ComboBox();
            this.btnAcceleration = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtMaxAngleX = new System.Windows.Forms.TextBox();
            this.txtMinAngleX = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtMaxAngleY = new System.Windows.Forms.TextBox();
            this.txtMinAngleY = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTRIGTIME = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDetectionInterval = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSTT = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMAT = new System.Windows.Forms.TextBox();
            this.txtOT = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtVJTT = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtVAT = new System.Windows.Forms.TextBox();
            this.txtOJTT = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtSLEEPTIME = new System.Windows.Forms.TextBox();
            this.txtJTTTOST = new System.Windows.Forms.TextBox();
            this.btnSetUp = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTTTOMW = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtSTATICTT = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtSTATICJTSTT = new System.Windows.Forms.TextBox();
            this.gbrComunicate = new System.Windows.Forms.GroupBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbrDeviceSet.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbrComunicate.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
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
            // labelOrient
            // 
            resources.ApplyResources(this.labelOrient, "labelOrient");
            this.labelOrient.Name = "labelOrient";
            // 
            // btnSleep
            // 
            resources.ApplyResources(this.btnSleep, "btnSleep");
            this.btnSleep.Name = "btnSleep";
            this.btnSleep.UseVisualStyleBackColor = true;
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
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
            // lblBandWidth
            // 
            resources.ApplyResources(this.lblBandWidth, "lblBandWidth");
            this.lblBandWidth.Name = "lblBandWidth";
            // 
            // cmbBandWidth
            // 
            resources.ApplyResources(this.cmbBandWidth, "cmbBandWidth");
            this.cmbBandWidth.FormattingEnabled = true;
            this.cmbBandWidth.Items.AddRange(new object[] {
            resources.GetString("cmbBandWidth.Items"),
            resources.GetString("cmbBandWidth.Items1"),
            resources.GetString("cmbBandWidth.Items2"),
            resources.GetString("cmbBandWidth.Items3"),
            resources.GetString("cmbBandWidth.Items4"),
            resources.GetString("cmbBandWidth.Items5"),
            resources.GetString("cmbBandWidth.Items6")});
            this.cmbBandWidth.Name = "cmbBandWidth";
            this.cmbBandWidth.SelectedIndexChanged += new System.EventHandler(this.cmbBandWidth_SelectedIndexChanged);
            // 
            // btnAcceleration
            // 
            resources.ApplyResources(this.btnAcceleration, "btnAcceleration");
            this.btnAcceleration.Name = "btnAcceleration";
            this.btnAcceleration.UseVisualStyleBackColor = true;
            this.btnAcceleration.Click += new System.EventHandler(this.btnAcceleration_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnAcceleration);
            this.groupBox3.Controls.Add(this.cmbBandWidth);
            this.groupBox3.Controls.Add(this.lblBandWidth);
            this.groupBox3.Controls.Add(this.cbOrient);
            this.groupBox3.Controls.Add(this.btnDefault);
            this.groupBox3.Controls.Add(this.btnSleep);
            this.groupBox3.Controls.Add(this.labelOrient);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnAlarm
            // 
            resources.ApplyResources(this.btnAlarm, "btnAlarm");
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.UseVisualStyleBackColor = true;
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.txtMaxAngleX);
            this.groupBox2.Controls.Add(this.txtMinAngleX);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtMaxAngleX
            // 
            resources.ApplyResources(this.txtMaxAngleX, "txtMaxAngleX");
            this.txtMaxAngleX.Name = "txtMaxAngleX";
            this.txtMaxAngleX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMinAngleX_KeyPress);
            // 
            // txtMinAngleX
            // 
            resources.ApplyResources(this.txtMinAngleX, "txtMinAngleX");
            this.txtMinAngleX.Name = "txtMinAngleX";
            this.txtMinAngleX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMinAngleX_KeyPress);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.txtMaxAngleY);
            this.groupBox5.Controls.Add(this.txtMinAngleY);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.checkBox3);
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // txtMaxAngleY
            // 
            resources.ApplyResources(this.txtMaxAngleY, "txtMaxAngleY");
            this.txtMaxAngleY.Name = "txtMaxAngleY";
            this.txtMaxAngleY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMinAngleX_KeyPress);
            // 
            // txtMinAngleY
            // 
            resources.ApplyResources(this.txtMinAngleY, "txtMinAngleY");
            this.txtMinAngleY.Name = "txtMinAngleY";
            this.txtMinAngleY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMinAngleX_KeyPress);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtTRIGTIME
            // 
            resources.ApplyResources(this.txtTRIGTIME, "txtTRIGTIME");
            this.txtTRIGTIME.Name = "txtTRIGTIME";
            this.txtTRIGTIME.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTRIGTIME_KeyPress);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label23.Name = "label23";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtDetectionInterval);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.txtTRIGTIME);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.btnAlarm);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label8.Name = "label8";
            // 
            // txtDetectionInterval
            // 
            resources.ApplyResources(this.txtDetectionInterval, "txtDetectionInterval");
            this.txtDetectionInterval.Name = "txtDetectionInterval";
            this.txtDetectionInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTRIGTIME_KeyPress);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtSTT
            // 
            resources.ApplyResources(this.txtSTT, "txtSTT");
            this.txtSTT.Name = "txtSTT";
            this.txtSTT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOT_KeyPress);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtMAT
            // 
            resources.ApplyResources(this.txtMAT, "txtMAT");
            this.txtMAT.Name = "txtMAT";
            this.txtMAT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVAT_KeyPress);
            // 
            // txtOT
            // 
            resources.ApplyResources(this.txtOT, "txtOT");
            this.txtOT.Name = "txtOT";
            this.txtOT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOT_KeyPress);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtVJTT
            // 
            resources.ApplyResources(this.txtVJTT, "txtVJTT");
            this.txtVJTT.Name = "txtVJTT";
            this.txtVJTT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVAT_KeyPress);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txtVAT
            // 
            resources.ApplyResources(this.txtVAT, "txtVAT");
            this.txtVAT.Name = "txtVAT";
            this.txtVAT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVAT_KeyPress);
            // 
            // txtOJTT
            // 
            resources.ApplyResources(this.txtOJTT, "txtOJTT");
            this.txtOJTT.Name = "txtOJTT";
            this.txtOJTT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVAT_KeyPress);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtSLEEPTIME
            // 
            resources.ApplyResources(this.txtSLEEPTIME, "txtSLEEPTIME");
            this.txtSLEEPTIME.Name = "txtSLEEPTIME";
            this.txtSLEEPTIME.TextChanged += new System.EventHandler(this.txtSLEEPTIME_TextChanged);
            this.txtSLEEPTIME.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSLEEPTIME_KeyPress);
            // 
            // txtJTTTOST
            // 
            resources.ApplyResources(this.txtJTTTOST, "txtJTTTOST");
            this.txtJTTTOST.Name = "txtJTTTOST";
            this.txtJTTTOST.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVAT_KeyPress);
            // 
            // btnSetUp
            // 
            resources.ApplyResources(this.btnSetUp, "btnSetUp");
            this.btnSetUp.Name = "btnSetUp";
            this.btnSetUp.UseVisualStyleBackColor = true;
            this.btnSetUp.Click += new System.EventHandler(this.btnSetUp_Click_1);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label12.Name = "label12";
            // 
            // txtTTTOMW
            // 
            resources.ApplyResources(this.txtTTTOMW, "txtTTTOMW");
            this.txtTTTOMW.Name = "txtTTTOMW";
            this.txtTTTOMW.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVAT_KeyPress);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // txtSTATICTT
            // 
            resources.ApplyResources(this.txtSTATICTT, "txtSTATICTT");
            this.txtSTATICTT.Name = "txtSTATICTT";
            this.txtSTATICTT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVAT_KeyPress);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // txtSTATICJTSTT
            // 
            resources.ApplyResources(this.txtSTATICJTSTT, "txtSTATICJTSTT");
            this.txtSTATICJTSTT.Name = "txtSTATICJTSTT";
            this.txtSTATICJTSTT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVAT_KeyPress);
            // 
            // gbrComunicate
            // 
            resources.ApplyResources(this.gbrComunicate, "gbrComunicate");
            this.gbrComunicate.Controls.Add(this.txtSTATICJTSTT);
            this.gbrComunicate.Controls.Add(this.label24);
            this.gbrComunicate.Controls.Add(this.txtSTATICTT);
            this.gbrComunicate.Controls.Add(this.label25);
            this.gbrComunicate.Controls.Add(this.txtTTTOMW);
            this.gbrComunicate.Controls.Add(this.label12);
            this.gbrComunicate.Controls.Add(this.label18);
            this.gbrComunicate.Controls.Add(this.btnSetUp);
            this.gbrComunicate.Controls.Add(this.txtJTTTOST);
            this.gbrComunicate.Controls.Add(this.txtSLEEPTIME);
            this.gbrComunicate.Controls.Add(this.label16);
            this.gbrComunicate.Controls.Add(this.label3);
            this.gbrComunicate.Controls.Add(this.txtOJTT);
            this.gbrComunicate.Controls.Add(this.txtVAT);
            this.gbrComunicate.Controls.Add(this.label15);
            this.gbrComunicate.Controls.Add(this.label4);
            this.gbrComunicate.Controls.Add(this.txtVJTT);
            this.gbrComunicate.Controls.Add(this.label5);
            this.gbrComunicate.Controls.Add(this.label14);
            this.gbrComunicate.Controls.Add(this.txtOT);
            this.gbrComunicate.Controls.Add(this.txtMAT);
            this.gbrComunicate.Controls.Add(this.label6);
            this.gbrComunicate.Controls.Add(this.label7);
            this.gbrComunicate.Controls.Add(this.txtSTT);
            this.gbrComunicate.Name = "gbrComunicate";
            this.gbrComunicate.TabStop = false;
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
            // WT901PD_LTEConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbrComunicate);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.gbrDeviceSet);
            this.Controls.Add(this.panel2);
            this.Name = "WT901PD_LTEConfigurator";
            this.gbrDeviceSet.ResumeLayout(false);
            this.gbrDeviceSet.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbrComunicate.ResumeLayout(false);
            this.gbrComunicate.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
        private System.Windows.Forms.Label lblCCID;
        private System.Windows.Forms.CheckBox chkCustomServer;
        private System.Windows.Forms.Label labelOrient;
        private System.Windows.Forms.Button btnSleep;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.ComboBox cbOrient;
        private System.Windows.Forms.Label lblBandWidth;
        private System.Windows.Forms.ComboBox cmbBandWidth;
        private System.Windows.Forms.Button btnAcceleration;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnAlarm;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.TextBox txtMaxAngleX;
        public System.Windows.Forms.TextBox txtMinAngleX;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox groupBox5;
        public System.Windows.Forms.TextBox txtMaxAngleY;
        public System.Windows.Forms.TextBox txtMinAngleY;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtTRIGTIME;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtSTT;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtMAT;
        private System.Windows.Forms.TextBox txtOT;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtVJTT;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtVAT;
        private System.Windows.Forms.TextBox txtOJTT;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtSLEEPTIME;
        private System.Windows.Forms.TextBox txtJTTTOST;
        private System.Windows.Forms.Button btnSetUp;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtTTTOMW;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtSTATICTT;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtSTATICJTSTT;
        private System.Windows.Forms.GroupBox gbrComunicate;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox txtDetectionInterval;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label versionNumberLabel;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
