namespace Melvolin.IxtaNex.Modular.JY901.Controls
{
    partial class JY901Configurator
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JY901Configurator));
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
            this.btnHeight = new System.Windows.Forms.Button();
            this.btnSet_Angle_Ref = new System.Windows.Forms.Button();
            this.btnZero_Z_Angle = new System.Windows.Forms.Button();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.cmbGps_Time_Zone = new System.Windows.Forms.ComboBox();
            this.lblGps_Time_Zone = new System.Windows.Forms.Label();
            this.cmbBandWidth = new System.Windows.Forms.ComboBox();
            this.lblBandWidth = new System.Windows.Forms.Label();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink5 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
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
            this.functionHintJumpLink4 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.lblretrieval_rate = new System.Windows.Forms.Label();
            this.cmbRate = new System.Windows.Forms.ComboBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink6 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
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
            this.functionHintJumpLink1.JumpLinkChinese = "https://manual.example/docs/config#vBvhO";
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
            this.gb2.Controls.Add(this.btnHeight);
            this.gb2.Controls.Add(this.btnSet_Angle_Ref);
            this.gb2.Controls.Add(this.btnZero_Z_Angle);
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // functionHintJumpLink2
            // 
            resources.ApplyResources(this.functionHintJumpLink2, "functionHintJumpLink2");
            this.functionHintJumpLink2.JumpHint = "校准模块说明";
            this.functionHintJumpLink2.JumpLinkChinese = "https://manual.example/docs/config#vmDP0";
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
            // btnHeight
            // 
            resources.ApplyResources(this.btnHeight, "btnHeight");
            this.btnHeight.Name = "btnHeight";
            this.btnHeight.Tag = "ResetHeight";
            this.btnHeight.UseVisualStyleBackColor = true;
            this.btnHeight.Click += new System.EventHandler(this.btnHeight_Click);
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
            this.functionHintJumpLink3.JumpLinkChinese = "https://manual.example/docs/config#I4l1n";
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
            this.gb4.Controls.Add(this.functionHintJumpLink5);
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
            // functionHintJumpLink5
            // 
            resources.ApplyResources(this.functionHintJumpLink5, "functionHintJumpLink5");
            this.functionHintJumpLink5.JumpHint = "内容模块说明";
            this.functionHintJumpLink5.JumpLinkChinese = "https://manual.example/docs/config#z61X6";
            this.functionHintJumpLink5.JumpLinkEnglish = "";
            this.functionHintJumpLink5.Name = "functionHintJumpLink5";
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
            this.gb5.Controls.Add(this.functionHintJumpLink4);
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
            // functionHintJumpLink4
            // 
            resources.ApplyResources(this.functionHintJumpLink4, "functionHintJumpLink4");
            this.functionHintJumpLink4.JumpHint = "通讯模块说明";
            this.functionHintJumpLink4.JumpLinkChinese = "https://manual.example/docs/config#GKWC7";
            this.functionHintJumpLink4.JumpLinkEnglish = "";
            this.functionHintJumpLink4.Name = "functionHintJumpLink4";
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
            resources.GetString("cmbBaud.Items6")});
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
            this.gb6.Controls.Add(this.functionHintJumpLink6);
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
            // functionHintJumpLink6
            // 
            resources.ApplyResources(this.functionHintJumpLink6, "functionHintJumpLink6");
            this.functionHintJumpLink6.JumpHint = "接口模块说明";
            this.functionHintJumpLink6.JumpLinkChinese = "https://manual.example/docs/config#JMX9Z";
            this.functionHintJumpLink6.JumpLinkEnglish = "";
            this.functionHintJumpLink6.Name = "functionHintJumpLink6";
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
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem1});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.readMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new System.EventHandler(this.calTimeMenuItem_Click);
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Name = "statusStrip";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            // 
            // JY901Configurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb6);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "JY901Configurator";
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
        private System.Windows.Forms.Label versionNumberLabel;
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

        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink3;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink5;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink4;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink6;
    }
}
