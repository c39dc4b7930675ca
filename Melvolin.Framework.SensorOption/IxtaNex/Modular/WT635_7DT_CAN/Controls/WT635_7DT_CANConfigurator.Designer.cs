namespace Melvolin.IxtaNex.Modular.WT635_7DT_CAN.Controls
{
    partial class WT635_7DT_CANConfigurator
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WT635_7DT_CANConfigurator));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.cmbOrient = new System.Windows.Forms.ComboBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.btnSleep = new System.Windows.Forms.Button();
            this.cmbAlgrithm = new System.Windows.Forms.ComboBox();
            this.lblAlgrithm = new System.Windows.Forms.Label();
            this.lblOrient = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.btnGyroAutoCal = new System.Windows.Forms.Button();
            this.cbGyroAutoCal = new System.Windows.Forms.CheckBox();
            this.btnAcceleration = new System.Windows.Forms.Button();
            this.btnMagnitude = new System.Windows.Forms.Button();
            this.btnSet_Angle_Ref = new System.Windows.Forms.Button();
            this.btnZero_Z_Angle = new System.Windows.Forms.Button();
            this.btnHeight = new System.Windows.Forms.Button();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.cmbGps_Time_Zone = new System.Windows.Forms.ComboBox();
            this.lblGps_Time_Zone = new System.Windows.Forms.Label();
            this.cmbBandWidth = new System.Windows.Forms.ComboBox();
            this.lblBandWidth = new System.Windows.Forms.Label();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink4 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink5 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.lblretrieval_rate = new System.Windows.Forms.Label();
            this.cmbRate = new System.Windows.Forms.ComboBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.cbModeD0 = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.cbModeD1 = new System.Windows.Forms.ComboBox();
            this.cbModeD2 = new System.Windows.Forms.ComboBox();
            this.cbModeD3 = new System.Windows.Forms.ComboBox();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSetLORA = new System.Windows.Forms.Button();
            this.txtDeviceId = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUploadInterval = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtChannel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbAirVelocity = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCoefficientSet = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAngularZ = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAngularY = new System.Windows.Forms.TextBox();
            this.txtTepm = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAccFactorZ = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAccFactorY = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAccFactorX = new System.Windows.Forms.TextBox();
            this.txtAngularX = new System.Windows.Forms.TextBox();
            this.functionHintJumpLink6 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb6.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb1
            // 
            resources.ApplyResources(this.gb1, "gb1");
            this.gb1.Controls.Add(this.functionHintJumpLink1);
            this.gb1.Controls.Add(this.cmbOrient);
            this.gb1.Controls.Add(this.btnDefault);
            this.gb1.Controls.Add(this.btnAlarm);
            this.gb1.Controls.Add(this.btnSleep);
            this.gb1.Controls.Add(this.cmbAlgrithm);
            this.gb1.Controls.Add(this.lblAlgrithm);
            this.gb1.Controls.Add(this.lblOrient);
            this.gb1.Name = "gb1";
            this.gb1.TabStop = false;
            // 
            // functionHintJumpLink1
            // 
            resources.ApplyResources(this.functionHintJumpLink1, "functionHintJumpLink1");
            this.functionHintJumpLink1.JumpHint = "系统模块说明";
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/sensor/bc8oym#vBvhO";
            this.functionHintJumpLink1.JumpLinkEnglish = "";
            this.functionHintJumpLink1.Name = "functionHintJumpLink1";
            // 
            // cmbOrient
            // 
            resources.ApplyResources(this.cmbOrient, "cmbOrient");
            this.cmbOrient.FormattingEnabled = true;
            this.cmbOrient.Items.AddRange(new object[] {
            resources.GetString("cmbOrient.Items"),
            resources.GetString("cmbOrient.Items1")});
            this.cmbOrient.Name = "cmbOrient";
            this.cmbOrient.Tag = "InstallDirection";
            this.cmbOrient.SelectedIndexChanged += new System.EventHandler(this.cmbOrient_SelectedIndexChanged);
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Tag = "Reset";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnAlarm
            // 
            resources.ApplyResources(this.btnAlarm, "btnAlarm");
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.Tag = "Alarm";
            this.btnAlarm.UseVisualStyleBackColor = true;
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // btnSleep
            // 
            resources.ApplyResources(this.btnSleep, "btnSleep");
            this.btnSleep.Name = "btnSleep";
            this.btnSleep.Tag = "Sleep";
            this.btnSleep.UseVisualStyleBackColor = true;
            this.btnSleep.Click += new System.EventHandler(this.btnSleep_Click);
            // 
            // cmbAlgrithm
            // 
            resources.ApplyResources(this.cmbAlgrithm, "cmbAlgrithm");
            this.cmbAlgrithm.FormattingEnabled = true;
            this.cmbAlgrithm.Items.AddRange(new object[] {
            resources.GetString("cmbAlgrithm.Items"),
            resources.GetString("cmbAlgrithm.Items1")});
            this.cmbAlgrithm.Name = "cmbAlgrithm";
            this.cmbAlgrithm.Tag = "Algrithm";
            this.cmbAlgrithm.SelectedIndexChanged += new System.EventHandler(this.cmbAlgrithm_SelectedIndexChanged);
            // 
            // lblAlgrithm
            // 
            resources.ApplyResources(this.lblAlgrithm, "lblAlgrithm");
            this.lblAlgrithm.Name = "lblAlgrithm";
            this.lblAlgrithm.Tag = "Algrithm";
            // 
            // lblOrient
            // 
            resources.ApplyResources(this.lblOrient, "lblOrient");
            this.lblOrient.Name = "lblOrient";
            this.lblOrient.Tag = "InstallDirection";
            // 
            // gb2
            // 
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Controls.Add(this.functionHintJumpLink2);
            this.gb2.Controls.Add(this.btnGyroAutoCal);
            this.gb2.Controls.Add(this.cbGyroAutoCal);
            this.gb2.Controls.Add(this.btnAcceleration);
            this.gb2.Controls.Add(this.btnMagnitude);
            this.gb2.Controls.Add(this.btnSet_Angle_Ref);
            this.gb2.Controls.Add(this.btnZero_Z_Angle);
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "校准模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/sensor/bc8oym#vmDP0";
            this.functionHintJumpLink2.JumpLinkEnglish = "";
            this.functionHintJumpLink2.Name = "functionHintJumpLink2";
            // 
            // btnGyroAutoCal
            // 
            resources.ApplyResources(this.btnGyroAutoCal, "btnGyroAutoCal");
            this.btnGyroAutoCal.Name = "btnGyroAutoCal";
            this.btnGyroAutoCal.Tag = "GyroStabilizationTime";
            this.btnGyroAutoCal.UseVisualStyleBackColor = true;
            this.btnGyroAutoCal.Click += new System.EventHandler(this.btnGyroAutoCal_Click);
            // 
            // cbGyroAutoCal
            // 
            resources.ApplyResources(this.cbGyroAutoCal, "cbGyroAutoCal");
            this.cbGyroAutoCal.Name = "cbGyroAutoCal";
            this.cbGyroAutoCal.Tag = "GyroAutoCalibration";
            this.cbGyroAutoCal.UseVisualStyleBackColor = true;
            this.cbGyroAutoCal.CheckedChanged += new System.EventHandler(this.cbGyroAutoCal_CheckedChanged);
            this.cbGyroAutoCal.Click += new System.EventHandler(this.cbGyroAutoCal_Click);
            // 
            // btnAcceleration
            // 
            resources.ApplyResources(this.btnAcceleration, "btnAcceleration");
            this.btnAcceleration.Name = "btnAcceleration";
            this.btnAcceleration.Tag = "Accelration";
            this.btnAcceleration.UseVisualStyleBackColor = true;
            this.btnAcceleration.Click += new System.EventHandler(this.btnAcceleration_Click);
            // 
            // btnMagnitude
            // 
            resources.ApplyResources(this.btnMagnitude, "btnMagnitude");
            this.btnMagnitude.Name = "btnMagnitude";
            this.btnMagnitude.Tag = "MagneticFiled";
            this.btnMagnitude.UseVisualStyleBackColor = true;
            this.btnMagnitude.Click += new System.EventHandler(this.btnMagnitude_Click);
            // 
            // btnSet_Angle_Ref
            // 
            resources.ApplyResources(this.btnSet_Angle_Ref, "btnSet_Angle_Ref");
            this.btnSet_Angle_Ref.Name = "btnSet_Angle_Ref";
            this.btnSet_Angle_Ref.Tag = "AngleReference";
            this.btnSet_Angle_Ref.UseVisualStyleBackColor = true;
            this.btnSet_Angle_Ref.Click += new System.EventHandler(this.btnSet_Angle_Ref_Click);
            // 
            // btnZero_Z_Angle
            // 
            resources.ApplyResources(this.btnZero_Z_Angle, "btnZero_Z_Angle");
            this.btnZero_Z_Angle.Name = "btnZero_Z_Angle";
            this.btnZero_Z_Angle.Tag = "ResetZaxisAngle";
            this.btnZero_Z_Angle.UseVisualStyleBackColor = true;
            this.btnZero_Z_Angle.Click += new System.EventHandler(this.btnZero_Z_Angle_Click);
            // 
            // btnHeight
            // 
            resources.ApplyResources(this.btnHeight, "btnHeight");
            this.btnHeight.Name = "btnHeight";
            this.btnHeight.Tag = "ResetHeight";
            this.btnHeight.UseVisualStyleBackColor = true;
            this.btnHeight.Click += new System.EventHandler(this.btnHeight_Click);
            // 
            // gb3
            // 
            resources.ApplyResources(this.gb3, "gb3");
            this.gb3.Controls.Add(this.functionHintJumpLink3);
            this.gb3.Controls.Add(this.cmbGps_Time_Zone);
            this.gb3.Controls.Add(this.lblGps_Time_Zone);
            this.gb3.Controls.Add(this.cmbBandWidth);
            this.gb3.Controls.Add(this.lblBandWidth);
            this.gb3.Name = "gb3";
            this.gb3.TabStop = false;
            // 
            // functionHintJumpLink3
            // 
            resources.ApplyResources(this.functionHintJumpLink3, "functionHintJumpLink3");
            this.functionHintJumpLink3.JumpHint = "范围模块说明";
            this.functionHintJumpLink3.JumpLinkChinese = "https://docs.example/sensor/bc8oym#I4l1n";
            this.functionHintJumpLink3.JumpLinkEnglish = "";
            this.functionHintJumpLink3.Name = "functionHintJumpLink3";
            // 
            // cmbGps_Time_Zone
            // 
            resources.ApplyResources(this.cmbGps_Time_Zone, "cmbGps_Time_Zone");
            this.cmbGps_Time_Zone.FormattingEnabled = true;
            this.cmbGps_Time_Zone.Items.AddRange(new object[] {
            resources.GetString("cmbGps_Time_Zone.Items"),
            resources.GetString("cmbGps_Time_Zone.Items1"),
            resources.GetString("cmbGps_Time_Zone.Items2"),
            resources.GetString("cmbGps_Time_Zone.Items3"),
            resources.GetString("cmbGps_Time_Zone.Items4"),
            resources.GetString("cmbGps_Time_Zone.Items5"),
            resources.GetString("cmbGps_Time_Zone.Items6"),
            resources.GetString("cmbGps_Time_Zone.Items7"),
            resources.GetString("cmbGps_Time_Zone.Items8"),
            resources.GetString("cmbGps_Time_Zone.Items9"),
            resources.GetString("cmbGps_Time_Zone.Items10"),
            resources.GetString("cmbGps_Time_Zone.Items11"),
            resources.GetString("cmbGps_Time_Zone.Items12"),
            resources.GetString("cmbGps_Time_Zone.Items13"),
            resources.GetString("cmbGps_Time_Zone.Items14"),
            resources.GetString("cmbGps_Time_Zone.Items15"),
            resources.GetString("cmbGps_Time_Zone.Items16"),
            resources.GetString("cmbGps_Time_Zone.Items17"),
            resources.GetString("cmbGps_Time_Zone.Items18"),
            resources.GetString("cmbGps_Time_Zone.Items19"),
            resources.GetString("cmbGps_Time_Zone.Items20"),
            resources.GetString("cmbGps_Time_Zone.Items21"),
            resources.GetString("cmbGps_Time_Zone.Items22"),
            resources.GetString("cmbGps_Time_Zone.Items23"),
            resources.GetString("cmbGps_Time_Zone.Items24")});
            this.cmbGps_Time_Zone.Name = "cmbGps_Time_Zone";
            this.cmbGps_Time_Zone.Tag = "GPSTimeZone";
            this.cmbGps_Time_Zone.SelectedIndexChanged += new System.EventHandler(this.cmbGps_Time_Zone_SelectedIndexChanged);
            // 
            // lblGps_Time_Zone
            // 
            resources.ApplyResources(this.lblGps_Time_Zone, "lblGps_Time_Zone");
            this.lblGps_Time_Zone.Name = "lblGps_Time_Zone";
            this.lblGps_Time_Zone.Tag = "GPSTimeZone";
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
            this.cmbBandWidth.Tag = "BandWidth";
            this.cmbBandWidth.SelectedIndexChanged += new System.EventHandler(this.cmbBandWidth_SelectedIndexChanged);
            // 
            // lblBandWidth
            // 
            resources.ApplyResources(this.lblBandWidth, "lblBandWidth");
            this.lblBandWidth.Name = "lblBandWidth";
            this.lblBandWidth.Tag = "BandWidth";
            // 
            // gb4
            // 
            resources.ApplyResources(this.gb4, "gb4");
            this.gb4.Controls.Add(this.functionHintJumpLink4);
            this.gb4.Controls.Add(this.checkBox15);
            this.gb4.Controls.Add(this.checkBox14);
            this.gb4.Controls.Add(this.checkBox10);
            this.gb4.Controls.Add(this.checkBox1);
            this.gb4.Controls.Add(this.checkBox2);
            this.gb4.Controls.Add(this.checkBox3);
            this.gb4.Controls.Add(this.checkBox4);
            this.gb4.Controls.Add(this.checkBox5);
            this.gb4.Controls.Add(this.checkBox6);
            this.gb4.Controls.Add(this.checkBox7);
            this.gb4.Controls.Add(this.checkBox8);
            this.gb4.Controls.Add(this.checkBox9);
            this.gb4.Controls.Add(this.checkBox13);
            this.gb4.Controls.Add(this.checkBox11);
            this.gb4.Controls.Add(this.checkBox12);
            this.gb4.Name = "gb4";
            this.gb4.TabStop = false;
            // 
            // functionHintJumpLink4
            // 
            resources.ApplyResources(this.functionHintJumpLink4, "functionHintJumpLink4");
            this.functionHintJumpLink4.JumpHint = "内容模块说明";
            this.functionHintJumpLink4.JumpLinkChinese = "https://docs.example/sensor/bc8oym#z61X6";
            this.functionHintJumpLink4.JumpLinkEnglish = "";
            this.functionHintJumpLink4.Name = "functionHintJumpLink4";
            // 
            // checkBox15
            // 
            resources.ApplyResources(this.checkBox15, "checkBox15");
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Tag = "CheckAngleZ";
            this.checkBox15.UseVisualStyleBackColor = true;
            this.checkBox15.Click += new System.EventHandler(this.checkBox10_Click);
            // 
            // checkBox14
            // 
            resources.ApplyResources(this.checkBox14, "checkBox14");
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Tag = "CheckAngleY";
            this.checkBox14.UseVisualStyleBackColor = true;
            this.checkBox14.Click += new System.EventHandler(this.checkBox10_Click);
            // 
            // checkBox10
            // 
            resources.ApplyResources(this.checkBox10, "checkBox10");
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Tag = "CheckAngleX";
            this.checkBox10.UseVisualStyleBackColor = true;
            this.checkBox10.Click += new System.EventHandler(this.checkBox10_Click);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Tag = "CheckTime";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Tag = "CheckAcceleration";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Tag = "CheckVelocity";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Tag = "CheckAngle";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            this.checkBox4.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Tag = "CheckMagnetism";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            this.checkBox5.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Tag = "CheckPort";
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox7
            // 
            resources.ApplyResources(this.checkBox7, "checkBox7");
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Tag = "CheckPressure";
            this.checkBox7.UseVisualStyleBackColor = true;
            this.checkBox7.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox8
            // 
            resources.ApplyResources(this.checkBox8, "checkBox8");
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Tag = "CheckLocation";
            this.checkBox8.UseVisualStyleBackColor = true;
            this.checkBox8.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox9
            // 
            resources.ApplyResources(this.checkBox9, "checkBox9");
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Tag = "CheckPDOP";
            this.checkBox9.UseVisualStyleBackColor = true;
            this.checkBox9.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox13
            // 
            resources.ApplyResources(this.checkBox13, "checkBox13");
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Tag = "CheckGPSOriginal";
            this.checkBox13.UseVisualStyleBackColor = true;
            this.checkBox13.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox11
            // 
            resources.ApplyResources(this.checkBox11, "checkBox11");
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Tag = "CheckQuaternion";
            this.checkBox11.UseVisualStyleBackColor = true;
            this.checkBox11.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox12
            // 
            resources.ApplyResources(this.checkBox12, "checkBox12");
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Tag = "CheckPositioningAccuracy";
            this.checkBox12.UseVisualStyleBackColor = true;
            this.checkBox12.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // gb5
            // 
            resources.ApplyResources(this.gb5, "gb5");
            this.gb5.Controls.Add(this.functionHintJumpLink5);
            this.gb5.Controls.Add(this.lblCommunication_rate);
            this.gb5.Controls.Add(this.btnChange);
            this.gb5.Controls.Add(this.tbAddr);
            this.gb5.Controls.Add(this.lbldevice_address);
            this.gb5.Controls.Add(this.cmbBaud);
            this.gb5.Controls.Add(this.lblretrieval_rate);
            this.gb5.Controls.Add(this.cmbRate);
            this.gb5.Name = "gb5";
            this.gb5.TabStop = false;
            // 
            // functionHintJumpLink5
            // 
            resources.ApplyResources(this.functionHintJumpLink5, "functionHintJumpLink5");
            this.functionHintJumpLink5.JumpHint = "通讯模块说明";
            this.functionHintJumpLink5.JumpLinkChinese = "https://docs.example/sensor/bc8oym#GKWC7";
            this.functionHintJumpLink5.JumpLinkEnglish = "";
            this.functionHintJumpLink5.Name = "functionHintJumpLink5";
            // 
            // lblCommunication_rate
            // 
            resources.ApplyResources(this.lblCommunication_rate, "lblCommunication_rate");
            this.lblCommunication_rate.Name = "lblCommunication_rate";
            this.lblCommunication_rate.Tag = "BaudRate";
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
            resources.GetString("cmbBaud.Items6"),
            resources.GetString("cmbBaud.Items7"),
            resources.GetString("cmbBaud.Items8"),
            resources.GetString("cmbBaud.Items9"),
            resources.GetString("cmbBaud.Items10"),
            resources.GetString("cmbBaud.Items11"),
            resources.GetString("cmbBaud.Items12"),
            resources.GetString("cmbBaud.Items13"),
            resources.GetString("cmbBaud.Items14")});
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Tag = "BaudRate";
            this.cmbBaud.SelectedIndexChanged += new System.EventHandler(this.cmbBaud_SelectedIndexChanged);
            // 
            // lblretrieval_rate
            // 
            resources.ApplyResources(this.lblretrieval_rate, "lblretrieval_rate");
            this.lblretrieval_rate.Name = "lblretrieval_rate";
            this.lblretrieval_rate.Tag = "OutputRate";
            // 
            // cmbRate
            // 
            resources.ApplyResources(this.cmbRate, "cmbRate");
            this.cmbRate.FormattingEnabled = true;
            this.cmbRate.Items.AddRange(new object[] {
            resources.GetString("cmbRate.Items"),
            resources.GetString("cmbRate.Items1"),
            resources.GetString("cmbRate.Items2"),
            resources.GetString("cmbRate.Items3"),
            resources.GetString("cmbRate.Items4"),
            resources.GetString("cmbRate.Items5"),
            resources.GetString("cmbRate.Items6"),
            resources.GetString("cmbRate.Items7"),
            resources.GetString("cmbRate.Items8"),
            resources.GetString("cmbRate.Items9"),
            resources.GetString("cmbRate.Items10"),
            resources.GetString("cmbRate.Items11")});
            this.cmbRate.Name = "cmbRate";
            this.cmbRate.Tag = "OutputRate";
            this.cmbRate.SelectedIndexChanged += new System.EventHandler(this.cmbRate_SelectedIndexChanged);
            // 
            // gb6
            // 
            resources.ApplyResources(this.gb6, "gb6");
            this.gb6.Controls.Add(this.cbModeD0);
            this.gb6.Controls.Add(this.label22);
            this.gb6.Controls.Add(this.label25);
            this.gb6.Controls.Add(this.label28);
            this.gb6.Controls.Add(this.label31);
            this.gb6.Controls.Add(this.cbModeD1);
            this.gb6.Controls.Add(this.cbModeD2);
            this.gb6.Controls.Add(this.cbModeD3);
            this.gb6.Name = "gb6";
            this.gb6.TabStop = false;
            // 
            // cbModeD0
            // 
            resources.ApplyResources(this.cbModeD0, "cbModeD0");
            this.cbModeD0.FormattingEnabled = true;
            this.cbModeD0.Items.AddRange(new object[] {
            resources.GetString("cbModeD0.Items"),
            resources.GetString("cbModeD0.Items1"),
            resources.GetString("cbModeD0.Items2"),
            resources.GetString("cbModeD0.Items3")});
            this.cbModeD0.Name = "cbModeD0";
            this.cbModeD0.Tag = "D0Model";
            this.cbModeD0.SelectedIndexChanged += new System.EventHandler(this.cbModeD0_SelectedIndexChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.label22.Tag = "D0Model";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.label25.Tag = "D1Model";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.label28.Tag = "D2Model";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            this.label31.Tag = "D3Model";
            // 
            // cbModeD1
            // 
            resources.ApplyResources(this.cbModeD1, "cbModeD1");
            this.cbModeD1.FormattingEnabled = true;
            this.cbModeD1.Items.AddRange(new object[] {
            resources.GetString("cbModeD1.Items"),
            resources.GetString("cbModeD1.Items1"),
            resources.GetString("cbModeD1.Items2"),
            resources.GetString("cbModeD1.Items3")});
            this.cbModeD1.Name = "cbModeD1";
            this.cbModeD1.Tag = "D1Model";
            this.cbModeD1.SelectedIndexChanged += new System.EventHandler(this.cbModeD1_SelectedIndexChanged);
            // 
            // cbModeD2
            // 
            resources.ApplyResources(this.cbModeD2, "cbModeD2");
            this.cbModeD2.FormattingEnabled = true;
            this.cbModeD2.Items.AddRange(new object[] {
            resources.GetString("cbModeD2.Items"),
            resources.GetString("cbModeD2.Items1"),
            resources.GetString("cbModeD2.Items2"),
            resources.GetString("cbModeD2.Items3")});
            this.cbModeD2.Name = "cbModeD2";
            this.cbModeD2.Tag = "D2Model";
            this.cbModeD2.SelectedIndexChanged += new System.EventHandler(this.cbModeD2_SelectedIndexChanged);
            // 
            // cbModeD3
            // 
            resources.ApplyResources(this.cbModeD3, "cbModeD3");
            this.cbModeD3.FormattingEnabled = true;
            this.cbModeD3.Items.AddRange(new object[] {
            resources.GetString("cbModeD3.Items"),
            resources.GetString("cbModeD3.Items1"),
            resources.GetString("cbModeD3.Items2"),
            resources.GetString("cbModeD3.Items3")});
            this.cbModeD3.Name = "cbModeD3";
            this.cbModeD3.Tag = "D3Model";
            this.cbModeD3.SelectedIndexChanged += new System.EventHandler(this.cbModeD3_SelectedIndexChanged);
            // 
            // lbConnectStatus
            // 
            resources.ApplyResources(this.lbConnectStatus, "lbConnectStatus");
            this.lbConnectStatus.Name = "lbConnectStatus";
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
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Red;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnSetLORA);
            this.groupBox1.Controls.Add(this.txtDeviceId);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtUploadInterval);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtChannel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbAirVelocity);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnSetLORA
            // 
            resources.ApplyResources(this.btnSetLORA, "btnSetLORA");
            this.btnSetLORA.Name = "btnSetLORA";
            this.btnSetLORA.Tag = "LORA SET";
            this.btnSetLORA.UseVisualStyleBackColor = true;
            // 
            // txtDeviceId
            // 
            resources.ApplyResources(this.txtDeviceId, "txtDeviceId");
            this.txtDeviceId.Name = "txtDeviceId";
            this.txtDeviceId.Tag = "Device Id";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.Tag = "Device Id";
            // 
            // txtUploadInterval
            // 
            resources.ApplyResources(this.txtUploadInterval, "txtUploadInterval");
            this.txtUploadInterval.Name = "txtUploadInterval";
            this.txtUploadInterval.Tag = "Upload Interval";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Tag = "Upload Interval";
            // 
            // txtChannel
            // 
            resources.ApplyResources(this.txtChannel, "txtChannel");
            this.txtChannel.Name = "txtChannel";
            this.txtChannel.Tag = "Channel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Tag = "Channel";
            // 
            // cmbAirVelocity
            // 
            resources.ApplyResources(this.cmbAirVelocity, "cmbAirVelocity");
            this.cmbAirVelocity.FormattingEnabled = true;
            this.cmbAirVelocity.Items.AddRange(new object[] {
            resources.GetString("cmbAirVelocity.Items"),
            resources.GetString("cmbAirVelocity.Items1"),
            resources.GetString("cmbAirVelocity.Items2"),
            resources.GetString("cmbAirVelocity.Items3"),
            resources.GetString("cmbAirVelocity.Items4"),
            resources.GetString("cmbAirVelocity.Items5"),
            resources.GetString("cmbAirVelocity.Items6"),
            resources.GetString("cmbAirVelocity.Items7")});
            this.cmbAirVelocity.Name = "cmbAirVelocity";
            this.cmbAirVelocity.Tag = "Air velocity";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Tag = "Air velocity";
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem1});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.readMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.calTimeMenuItem_Click);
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
            this.groupBox2.Controls.Add(this.btnCoefficientSet);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtAngularZ);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtAngularY);
            this.groupBox2.Controls.Add(this.txtTepm);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtAccFactorZ);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtAccFactorY);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtAccFactorX);
            this.groupBox2.Controls.Add(this.txtAngularX);
            this.groupBox2.Controls.Add(this.functionHintJumpLink6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnCoefficientSet
            // 
            resources.ApplyResources(this.btnCoefficientSet, "btnCoefficientSet");
            this.btnCoefficientSet.Name = "btnCoefficientSet";
            this.btnCoefficientSet.Tag = "DeviceAddr";
            this.btnCoefficientSet.UseVisualStyleBackColor = true;
            this.btnCoefficientSet.Click += new System.EventHandler(this.btnCoefficientSet_Click);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.label11.Tag = "GPSTimeZone";
            // 
            // txtAngularZ
            // 
            resources.ApplyResources(this.txtAngularZ, "txtAngularZ");
            this.txtAngularZ.Name = "txtAngularZ";
            this.txtAngularZ.Tag = "DeviceAddr";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.label10.Tag = "GPSTimeZone";
            // 
            // txtAngularY
            // 
            resources.ApplyResources(this.txtAngularY, "txtAngularY");
            this.txtAngularY.Name = "txtAngularY";
            this.txtAngularY.Tag = "DeviceAddr";
            // 
            // txtTepm
            // 
            resources.ApplyResources(this.txtTepm, "txtTepm");
            this.txtTepm.Name = "txtTepm";
            this.txtTepm.Tag = "DeviceAddr";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.label9.Tag = "GPSTimeZone";
            // 
            // txtAccFactorZ
            // 
            resources.ApplyResources(this.txtAccFactorZ, "txtAccFactorZ");
            this.txtAccFactorZ.Name = "txtAccFactorZ";
            this.txtAccFactorZ.Tag = "DeviceAddr";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.Tag = "GPSTimeZone";
            // 
            // txtAccFactorY
            // 
            resources.ApplyResources(this.txtAccFactorY, "txtAccFactorY");
            this.txtAccFactorY.Name = "txtAccFactorY";
            this.txtAccFactorY.Tag = "DeviceAddr";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.label7.Tag = "GPSTimeZone";
            // 
            // txtAccFactorX
            // 
            resources.ApplyResources(this.txtAccFactorX, "txtAccFactorX");
            this.txtAccFactorX.Name = "txtAccFactorX";
            this.txtAccFactorX.Tag = "DeviceAddr";
            // 
            // txtAngularX
            // 
            resources.ApplyResources(this.txtAngularX, "txtAngularX");
            this.txtAngularX.Name = "txtAngularX";
            this.txtAngularX.Tag = "DeviceAddr";
            // 
            // functionHintJumpLink6
            // 
            resources.ApplyResources(this.functionHintJumpLink6, "functionHintJumpLink6");
            this.functionHintJumpLink6.JumpHint = "范围模块说明";
            this.functionHintJumpLink6.JumpLinkChinese = "https://docs.example/sensor/bc8oym#I4l1n";
            this.functionHintJumpLink6.JumpLinkEnglish = "";
            this.functionHintJumpLink6.Name = "functionHintJumpLink6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.Tag = "GPSTimeZone";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.label6.Tag = "BandWidth";
            // 
            // WT635_7DT_CANConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb6);
            this.Controls.Add(this.btnHeight);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "WT635_7DT_CANConfigurator";
            this.Load += new System.EventHandler(this.UserNormal_Load);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.ComboBox cmbOrient;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnAlarm;
        private System.Windows.Forms.Button btnSleep;
        private System.Windows.Forms.ComboBox cmbAlgrithm;
        private System.Windows.Forms.Label lblAlgrithm;
        private System.Windows.Forms.Label lblOrient;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Button btnAcceleration;
        private System.Windows.Forms.Button btnMagnitude;
        private System.Windows.Forms.Button btnHeight;
        private System.Windows.Forms.Button btnSet_Angle_Ref;
        private System.Windows.Forms.Button btnZero_Z_Angle;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.ComboBox cmbGps_Time_Zone;
        private System.Windows.Forms.Label lblGps_Time_Zone;
        private System.Windows.Forms.ComboBox cmbBandWidth;
        private System.Windows.Forms.Label lblBandWidth;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.CheckBox checkBox12;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.Label lblCommunication_rate;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Label lbldevice_address;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.Label lblretrieval_rate;
        private System.Windows.Forms.ComboBox cmbRate;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.ComboBox cbModeD0;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cbModeD1;
        private System.Windows.Forms.ComboBox cbModeD2;
        private System.Windows.Forms.ComboBox cbModeD3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox cbGyroAutoCal;
        private System.Windows.Forms.Button btnGyroAutoCal;
        private System.Windows.Forms.CheckBox checkBox15;
        private System.Windows.Forms.CheckBox checkBox14;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtUploadInterval;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtChannel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbAirVelocity;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSetLORA;
        private System.Windows.Forms.TextBox txtDeviceId;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Label versionNumberLabel;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink3;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink4;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnCoefficientSet;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtAngularZ;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtAngularY;
        private System.Windows.Forms.TextBox txtTepm;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAccFactorZ;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAccFactorY;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtAccFactorX;
        private System.Windows.Forms.TextBox txtAngularX;
        private Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;

        private Framework.Core.Modular.Language.Entity.Lang VersionTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "版本号：",
            EN = "Version："
        };

        private Framework.Core.Modular.Language.Entity.Lang OfflineTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "离线",
            EN = "offline"
        };

        private Framework.Core.Modular.Language.Entity.Lang OnlineTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "在线",
            EN = "online"
        };

        /// <summary>
        /// 保存
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SaveTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "保存",
            EN = "save"
        };

        /// <summary>
        /// 设置成功
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置成功！",
            EN = "Setting succeeded!"
        };

        /// <summary>
        /// 设置失败
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置失败！",
            EN = "Setting failed!"
        };


        private Framework.Core.Modular.Language.Entity.Lang SettingTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "正在设置......",
            EN = "Setting......"
        };

        /// <summary>
        /// 恢复设置
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang RestoreSettingTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "恢复设置",
            EN = "Restore setting"
        };

        private Framework.Core.Modular.Language.Entity.Lang RestoreSetSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "恢复设置成功！",
            EN = "Restore settings successfully!"
        };

        private Framework.Core.Modular.Language.Entity.Lang RestoreSetFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "恢复设置失败！",
            EN = "Restore settings failed!"
        };

        /// <summary>
        /// 设置睡眠
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetSleepTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置睡眠",
            EN = "Set Sleep"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetSleepSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置睡眠成功！",
            EN = "Successfully set sleep!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetSleepFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置睡眠失败！",
            EN = "Failed set sleep!"
        };

        /// <summary>
        /// 设置算法
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetAlgorithmTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置算法",
            EN = "Set Algorithm"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetAlgorithmSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置算法成功！",
            EN = "Setting algorithm succeeded!"
        };


        private Framework.Core.Modular.Language.Entity.Lang SetAlgorithmFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置算法失败！",
            EN = "Setting algorithm failed!"
        };

        /// <summary>
        /// 设置安装方向
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetDirectionTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置安装方向",
            EN = "Setting the installation direction"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetDirectionSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置安装方向成功！",
            EN = "Setting installation direction succeeded!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetDirectionFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置安装方向失败！",
            EN = "Setting installation direction failed!"
        };

        /// <summary>
        /// 设置回传内容
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang OutputNotNullTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "输出内容不可为空！",
            EN = "The output content cannot be empty!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetReturnContentTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置回传内容",
            EN = "Set the returned content"
        };

        /// <summary>
        /// 设置输出轴标志
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetOutputShaftTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置输出轴标志",
            EN = "Set Output Shaft Flagt"
        };

        /// <summary>
        /// 校准高度
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang CalibrationHeightTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "校准高度",
            EN = "Calibration height"
        };

        private Framework.Core.Modular.Language.Entity.Lang CalibrationHeightSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "校准高度成功！",
            EN = "Height calibration succeeded!"
        };

        private Framework.Core.Modular.Language.Entity.Lang CalibrationHeightFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "校准高度失败！",
            EN = "Height calibration failed!"
        };


        /// <summary>
        /// 设置Z轴角度置零
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetZaxisTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置Z轴角度置零",
            EN = "Set Z-axis angle to zero"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetZaxisSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置Z轴角度置零成功!",
            EN = "Successfully set Z-axis angle to zero"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetZaxisFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置Z轴角度置零失败!",
            EN = "Failed to set Z-axis angle to zero"
        };

        /// <summary>
        /// 设置角度参考
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetAngleTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置角度参考",
            EN = "Set Angle Reference"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetAngleSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置角度参考成功！",
            EN = "Angle reference set successfully"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetAngleFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置角度参考失败！",
            EN = "Failed to set angle reference"
        };

        /// <summary>
        /// 设置带宽
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetBandwidthTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置带宽",
            EN = "Set bandwidth"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetBandwidthSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置带宽成功！",
            EN = "Successfully set bandwidth!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetBandwidthFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置带宽失败！",
            EN = "Failed set bandwidth!"
        };

        /// <summary>
        /// 设置GPS时区
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetGPSTimeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置GPS时区",
            EN = "Set GPS time zone"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetGPSTimeSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置GPS时区成功！",
            EN = "Successfully set GPS time zone!"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetGPSTimeFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置GPS时区失败！",
            EN = "Failed set GPS time zone!"
        };

        /// <summary>
        /// 设置通讯速率
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang SetCommunicationTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置通讯速率",
            EN = "Set communication rate"
        };

        /// <summary>
        /// 回传速率
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang RetrievalRateTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "回传速率",
            EN = "Retrieval rate"
        };

        /// <summary>
        /// 不可为空！
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang IsNotNullTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "不可为空！",
            EN = "Cannot be blank!"
        };

        /// <summary>
        /// 取值范围：0~7F
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang ValueRangeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "取值范围：0~7F",
            EN = "Value range: 0~7F"
        };

        /// <summary>
        /// 设备地址
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang DeviceAddressTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设备地址",
            EN = "Device address"
        };

        private Framework.Core.Modular.Language.Entity.Lang DeviceAddressSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "更改设备地址成功！",
            EN = "Successfully changed the device address!"
        };

        private Framework.Core.Modular.Language.Entity.Lang DeviceAddressFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "更改设备地址失败！",
            EN = "Failed changed the device address!"
        };

        /// <summary>
        /// D0 模式
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang D0ModeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "D0 模式",
            EN = "D0 mode"
        };

        /// <summary>
        /// D1 模式
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang D1ModeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "D1 模式",
            EN = "D1 mode"
        };

        /// <summary>
        /// D2 模式
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang D2ModeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "D2 模式",
            EN = "D2 mode"
        };

        /// <summary>
        /// D3 模式
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang D3ModeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "D3 模式",
            EN = "D3 mode"
        };

        /// <summary>
        /// 陀螺仪自动校准
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang AutomaticCalibrationTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "陀螺仪自动校准",
            EN = "Automatic calibration of gyroscope"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetAutomaticSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置陀螺仪自动校准成功！",
            EN = "Automatic calibration of gyroscope"
        };

        private Framework.Core.Modular.Language.Entity.Lang SetAutomaticFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置陀螺仪自动校准失败！",
            EN = "Setting automatic calibration of gyroscope failed!"
        };

        private Framework.Core.Modular.Language.Entity.Lang CancelAutomaticTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "取消陀螺仪自动校准",
            EN = "Cancel automatic calibration of gyroscope"
        };

        private Framework.Core.Modular.Language.Entity.Lang CancelAutomaticSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "取消陀螺仪自动校准成功！",
            EN = "Cancel automatic calibration of gyroscope"
        };

        private Framework.Core.Modular.Language.Entity.Lang CancelAutomaticFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "取消陀螺仪自动校准失败！",
            EN = "Cancel automatic calibration of gyroscope"
        };

        private Framework.Core.Modular.Language.Entity.Lang CalibrationTimeTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "校准时间",
            EN = "Calibration time"
        };

        private Framework.Core.Modular.Language.Entity.Lang CalibrationTimeSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "校准时间成功！",
            EN = "Calibration time succeeded!"
        };

        private Framework.Core.Modular.Language.Entity.Lang CalibrationTimeFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "校准时间失败！",
            EN = "Calibration time Failed!"
        };

        /// <summary>
        /// 光纤陀螺仪温补系数不可为空！
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang CoefficientEmptyTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "光纤陀螺仪温补系数不可为空！",
            EN = "Coefficient of fiber optic gyroscope removing not is empty!"
        };

        /// <summary>
        /// 光纤陀螺仪温补系数
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang FiberOpticTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "光纤陀螺仪温补系数",
            EN = "Fiber optic gyroscope removing coefficient"
        };

        private Framework.Core.Modular.Language.Entity.Lang FiberOpticSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置光纤陀螺仪温补系数成功",
            EN = "Set the fiber optic gyroscope removing coefficient of success"
        };

        private Framework.Core.Modular.Language.Entity.Lang FiberOpticFailureTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置光纤陀螺仪温补系数失败！",
            EN = "Set the fiber optic gyroscope removing coefficient of failure!"
        };

        /// <summary>
        /// 加速度X系数不可为空！     
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientXEmptyTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "加速度X系数不可为空！",
            EN = "The acceleration coefficient X not is empty!"
        };

        /// <summary>
        /// 加速度Y系数不可为空！     
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientYEmptyTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "加速度Y系数不可为空！",
            EN = "Acceleration coefficient Y not is empty!"
        };

        /// <summary>
        /// 加速度Z系数不可为空！     
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientZEmptyTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "加速度Z系数不可为空！",
            EN = "The acceleration coefficient of Z not is empty!"
        };

        /// <summary>
        /// 角速度X系数不可为空！    
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang AngularCoefficientXTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "角速度X系数不可为空！",
            EN = "Angular velocity coefficient X not is empty!"
        };

        /// <summary>
        /// 角速度Y系数不可为空！ 
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang AngularCoefficientYTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "角速度Y系数不可为空！",
            EN = "Angular velocity coefficient Y not is empty!"
        };

        /// <summary>
        /// 角速度Z系数不可为空！  
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang AngularCoefficientZTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "角速度Z系数不可为空！",
            EN = "Angular velocity coefficient of Z not is empty!"
        };

        /// <summary>
        /// 加速度X系数系数
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientXTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "加速度X系数系数",
            EN = "The acceleration coefficient X factor"
        };

        /// <summary> 
        /// 加速度Y系数系数
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientYTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "加速度Y系数系数",
            EN = "The acceleration coefficient Y factor"
        };

        /// <summary>
        /// 加速度Z系数系数
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientZTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "加速度Z系数系数",
            EN = "The acceleration coefficient Z factor"
        };

        /// <summary>
        /// 角速度X系数系数
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang AngularXTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "角速度X系数系数",
            EN = "Angular velocity coefficient coefficient of X"
        };

        /// <summary>
        /// 角速度Y系数系数
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang AngularYTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "角速度Y系数系数",
            EN = "Angular velocity coefficient coefficient of Y"
        };

        /// <summary>
        /// 角速度Z系数系数
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang AngularZTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "角速度Z系数系数",
            EN = "Angular velocity coefficient coefficient of Z"
        };

        /// <summary>
        /// 设置加速度X系数成功
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientXSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置加速度X系数成功！",
            EN = "Set the acceleration coefficient X success!"
        };

        /// <summary>
        /// 设置加速度Y系数成功
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientYSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置加速度Y系数成功！",
            EN = "Set the acceleration coefficient Y success!"
        };

        /// <summary>
        /// 设置加速度Z系数成功
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientZSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置加速度Z系数成功！",
            EN = "Set the acceleration coefficient Z success!"
        };

        /// <summary>
        /// 设置角速度X系数成功
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang angularXSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置角速度X系数成功！",
            EN = "Set the angular velocity coefficient X success!"
        };

        /// <summary>
        /// 设置角速度Y系数成功
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang angularYSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置角速度Y系数成功！",
            EN = "Set the angular velocity coefficient Y success!"
        };

        /// <summary>
        /// 设置角速度Z系数成功
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang angularZSuccessTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置角速度Z系数成功！",
            EN = "Set the angular velocity coefficient Z success!"
        };

        /// <summary>
        /// 设置加速度X系数失败！
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientXFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置加速度X系数失败！",
            EN = "Set the acceleration coefficient X failed!"
        };

        /// <summary>
        /// 设置加速度Y系数失败！
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientYFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置加速度Y系数失败！",
            EN = "Set the acceleration coefficient Y failed!"
        };

        /// <summary>
        /// 设置加速度Z系数失败！
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang coefficientZFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置加速度Z系数失败！",
            EN = "Set the acceleration coefficient Z failed!"
        };

        /// <summary>
        /// 设置角速度X系数失败！
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang angularXFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置角速度X系数失败！",
            EN = "Set the angular velocity coefficient X failed!"
        };

        /// <summary>
        /// 设置角速度Y系数失败！
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang angularYFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置角速度Y系数失败！",
            EN = "Set the angular velocity coefficient Y failed!"
        };

        /// <summary>
        /// 设置角速度Z系数失败！
        /// </summary>
        private Framework.Core.Modular.Language.Entity.Lang angularZFailedTips = new Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "设置角速度Z系数失败！",
            EN = "Set the angular velocity coefficient Z failed!"
        };

    }
}
