namespace Melvolin.IxtaNex.Modular.HWT9073485.Controls
{
    partial class HWT9073485Configurator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWT9073485Configurator));
            this.panel2 = new System.Windows.Forms.Panel();
            this.versionNumberLabel = new System.Windows.Forms.Label();
            this.lbConnectStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.cbModeD0 = new System.Windows.Forms.ComboBox();
            this.numPWMT3 = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.numPWMH3 = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.numPWMT2 = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.numPWMH2 = new System.Windows.Forms.NumericUpDown();
            this.label31 = new System.Windows.Forms.Label();
            this.numPWMT1 = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.numPWMH1 = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.numPWMT0 = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.numPWMH0 = new System.Windows.Forms.NumericUpDown();
            this.label32 = new System.Windows.Forms.Label();
            this.trackBar4 = new System.Windows.Forms.TrackBar();
            this.label24 = new System.Windows.Forms.Label();
            this.trackBar3 = new System.Windows.Forms.TrackBar();
            this.label27 = new System.Windows.Forms.Label();
            this.trackBar2 = new System.Windows.Forms.TrackBar();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.cbModeD1 = new System.Windows.Forms.ComboBox();
            this.cbModeD2 = new System.Windows.Forms.ComboBox();
            this.cbModeD3 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkPortView = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnAutoZero = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink4 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.lblCommunication_rate = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.lbldevice_address = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink3 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.cmbGps_Time_Zone = new System.Windows.Forms.ComboBox();
            this.lblGps_Time_Zone = new System.Windows.Forms.Label();
            this.cmbBandWidth = new System.Windows.Forms.ComboBox();
            this.lblBandWidth = new System.Windows.Forms.Label();
            this.btnHeight = new System.Windows.Forms.Button();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink2 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.btnGyroAutoCal = new System.Windows.Forms.Button();
            this.ckbGyroAutoCal = new System.Windows.Forms.CheckBox();
            this.btnAcceleration = new System.Windows.Forms.Button();
            this.btnMagnitude = new System.Windows.Forms.Button();
            this.btnSet_Angle_Ref = new System.Windows.Forms.Button();
            this.btnZero_Z_Angle = new System.Windows.Forms.Button();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink1 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.cmbOrient = new System.Windows.Forms.ComboBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.btnSleep = new System.Windows.Forms.Button();
            this.cmbAlgrithm = new System.Windows.Forms.ComboBox();
            this.lblAlgrithm = new System.Windows.Forms.Label();
            this.lblOrient = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.functionHintJumpLink5 = new Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink();
            this.cmbRange = new System.Windows.Forms.ComboBox();
            this.btnManual = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCFactors = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tempCaliMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gb6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMT3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMH3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMT2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMT1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMT0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMH0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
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
            // gb6
            // 
            resources.ApplyResources(this.gb6, "gb6");
            this.gb6.Controls.Add(this.label30);
            this.gb6.Controls.Add(this.label33);
            this.gb6.Controls.Add(this.cbModeD0);
            this.gb6.Controls.Add(this.numPWMT3);
            this.gb6.Controls.Add(this.label22);
            this.gb6.Controls.Add(this.numPWMH3);
            this.gb6.Controls.Add(this.label25);
            this.gb6.Controls.Add(this.numPWMT2);
            this.gb6.Controls.Add(this.label28);
            this.gb6.Controls.Add(this.numPWMH2);
            this.gb6.Controls.Add(this.label31);
            this.gb6.Controls.Add(this.numPWMT1);
            this.gb6.Controls.Add(this.label23);
            this.gb6.Controls.Add(this.numPWMH1);
            this.gb6.Controls.Add(this.label26);
            this.gb6.Controls.Add(this.numPWMT0);
            this.gb6.Controls.Add(this.label29);
            this.gb6.Controls.Add(this.numPWMH0);
            this.gb6.Controls.Add(this.label32);
            this.gb6.Controls.Add(this.trackBar4);
            this.gb6.Controls.Add(this.label24);
            this.gb6.Controls.Add(this.trackBar3);
            this.gb6.Controls.Add(this.label27);
            this.gb6.Controls.Add(this.trackBar2);
            this.gb6.Controls.Add(this.trackBar1);
            this.gb6.Controls.Add(this.cbModeD1);
            this.gb6.Controls.Add(this.cbModeD2);
            this.gb6.Controls.Add(this.cbModeD3);
            this.gb6.Name = "gb6";
            this.gb6.TabStop = false;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // cbModeD0
            // 
            resources.ApplyResources(this.cbModeD0, "cbModeD0");
            this.cbModeD0.FormattingEnabled = true;
            this.cbModeD0.Items.AddRange(new object[] {
            resources.GetString("cbModeD0.Items"),
            resources.GetString("cbModeD0.Items1"),
            resources.GetString("cbModeD0.Items2"),
            resources.GetString("cbModeD0.Items3"),
            resources.GetString("cbModeD0.Items4")});
            this.cbModeD0.Name = "cbModeD0";
            this.cbModeD0.SelectedIndexChanged += new System.EventHandler(this.cbModeD0_SelectedIndexChanged);
            // 
            // numPWMT3
            // 
            resources.ApplyResources(this.numPWMT3, "numPWMT3");
            this.numPWMT3.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPWMT3.Name = "numPWMT3";
            this.numPWMT3.ValueChanged += new System.EventHandler(this.numPWMT3_ValueChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // numPWMH3
            // 
            resources.ApplyResources(this.numPWMH3, "numPWMH3");
            this.numPWMH3.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPWMH3.Name = "numPWMH3";
            this.numPWMH3.ValueChanged += new System.EventHandler(this.numPWMH3_ValueChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // numPWMT2
            // 
            resources.ApplyResources(this.numPWMT2, "numPWMT2");
            this.numPWMT2.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPWMT2.Name = "numPWMT2";
            this.numPWMT2.ValueChanged += new System.EventHandler(this.numPWMT2_ValueChanged);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // numPWMH2
            // 
            resources.ApplyResources(this.numPWMH2, "numPWMH2");
            this.numPWMH2.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPWMH2.Name = "numPWMH2";
            this.numPWMH2.ValueChanged += new System.EventHandler(this.numPWMH2_ValueChanged);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // numPWMT1
            // 
            resources.ApplyResources(this.numPWMT1, "numPWMT1");
            this.numPWMT1.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPWMT1.Name = "numPWMT1";
            this.numPWMT1.ValueChanged += new System.EventHandler(this.numPWMT1_ValueChanged);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // numPWMH1
            // 
            resources.ApplyResources(this.numPWMH1, "numPWMH1");
            this.numPWMH1.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPWMH1.Name = "numPWMH1";
            this.numPWMH1.ValueChanged += new System.EventHandler(this.numPWMH1_ValueChanged);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // numPWMT0
            // 
            resources.ApplyResources(this.numPWMT0, "numPWMT0");
            this.numPWMT0.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPWMT0.Name = "numPWMT0";
            this.numPWMT0.ValueChanged += new System.EventHandler(this.numPWMT0_ValueChanged);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // numPWMH0
            // 
            resources.ApplyResources(this.numPWMH0, "numPWMH0");
            this.numPWMH0.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPWMH0.Name = "numPWMH0";
            this.numPWMH0.ValueChanged += new System.EventHandler(this.numPWMH0_ValueChanged);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // trackBar4
            // 
            resources.ApplyResources(this.trackBar4, "trackBar4");
            this.trackBar4.Name = "trackBar4";
            this.trackBar4.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar4.Scroll += new System.EventHandler(this.trackBar4_Scroll);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // trackBar3
            // 
            resources.ApplyResources(this.trackBar3, "trackBar3");
            this.trackBar3.Name = "trackBar3";
            this.trackBar3.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar3.Scroll += new System.EventHandler(this.trackBar3_Scroll);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // trackBar2
            // 
            resources.ApplyResources(this.trackBar2, "trackBar2");
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar2.Scroll += new System.EventHandler(this.trackBar2_Scroll);
            // 
            // trackBar1
            // 
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // cbModeD1
            // 
            resources.ApplyResources(this.cbModeD1, "cbModeD1");
            this.cbModeD1.FormattingEnabled = true;
            this.cbModeD1.Items.AddRange(new object[] {
            resources.GetString("cbModeD1.Items"),
            resources.GetString("cbModeD1.Items1"),
            resources.GetString("cbModeD1.Items2"),
            resources.GetString("cbModeD1.Items3"),
            resources.GetString("cbModeD1.Items4"),
            resources.GetString("cbModeD1.Items5")});
            this.cbModeD1.Name = "cbModeD1";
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
            resources.GetString("cbModeD2.Items3"),
            resources.GetString("cbModeD2.Items4")});
            this.cbModeD2.Name = "cbModeD2";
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
            resources.GetString("cbModeD3.Items3"),
            resources.GetString("cbModeD3.Items4")});
            this.cbModeD3.Name = "cbModeD3";
            this.cbModeD3.SelectedIndexChanged += new System.EventHandler(this.cbModeD3_SelectedIndexChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.chkPortView);
            this.panel1.Name = "panel1";
            // 
            // chkPortView
            // 
            resources.ApplyResources(this.chkPortView, "chkPortView");
            this.chkPortView.Name = "chkPortView";
            this.chkPortView.UseVisualStyleBackColor = true;
            this.chkPortView.CheckedChanged += new System.EventHandler(this.chkPortView_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnAutoZero);
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnAutoZero
            // 
            resources.ApplyResources(this.btnAutoZero, "btnAutoZero");
            this.btnAutoZero.Name = "btnAutoZero";
            this.btnAutoZero.UseVisualStyleBackColor = true;
            this.btnAutoZero.Click += new System.EventHandler(this.btnAutoZero_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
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
            this.gb5.Name = "gb5";
            this.gb5.TabStop = false;
            // 
            // functionHintJumpLink4
            // 
            resources.ApplyResources(this.functionHintJumpLink4, "functionHintJumpLink4");
            this.functionHintJumpLink4.JumpHint = "通讯模块说明";
            this.functionHintJumpLink4.JumpLinkChinese = "https://docs.example/configurator#GKWC7";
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
            this.tbAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbAddr_KeyPress);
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
            // gb3
            // 
            resources.ApplyResources(this.gb3, "gb3");
            this.gb3.Controls.Add(this.functionHintJumpLink3);
            this.gb3.Controls.Add(this.cmbGps_Time_Zone);
            this.gb3.Controls.Add(this.lblGps_Time_Zone);
            this.gb3.Controls.Add(this.cmbBandWidth);
            this.gb3.Controls.Add(this.lblBandWidth);
            this.gb3.Controls.Add(this.btnHeight);
            this.gb3.Name = "gb3";
            this.gb3.TabStop = false;
            // 
            // functionHintJumpLink3
            // 
            resources.ApplyResources(this.functionHintJumpLink3, "functionHintJumpLink3");
            this.functionHintJumpLink3.JumpHint = "范围模块说明";
            this.functionHintJumpLink3.JumpLinkChinese = "https://docs.example/configurator#I4l1n";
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
            // btnHeight
            // 
            resources.ApplyResources(this.btnHeight, "btnHeight");
            this.btnHeight.Name = "btnHeight";
            this.btnHeight.Tag = "ResetHeight";
            this.btnHeight.UseVisualStyleBackColor = true;
            this.btnHeight.Click += new System.EventHandler(this.btnHeight_Click);
            // 
            // gb2
            // 
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Controls.Add(this.functionHintJumpLink2);
            this.gb2.Controls.Add(this.btnGyroAutoCal);
            this.gb2.Controls.Add(this.ckbGyroAutoCal);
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
            this.functionHintJumpLink2.JumpLinkChinese = "https://docs.example/configurator#vmDP0";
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
            // ckbGyroAutoCal
            // 
            resources.ApplyResources(this.ckbGyroAutoCal, "ckbGyroAutoCal");
            this.ckbGyroAutoCal.Checked = true;
            this.ckbGyroAutoCal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbGyroAutoCal.Name = "ckbGyroAutoCal";
            this.ckbGyroAutoCal.Tag = "GyroAutoCalibration";
            this.ckbGyroAutoCal.UseVisualStyleBackColor = true;
            this.ckbGyroAutoCal.Click += new System.EventHandler(this.ckbGyroAutoCal_Click);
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
            this.functionHintJumpLink1.JumpLinkChinese = "https://docs.example/configurator#vBvhO";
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
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.functionHintJumpLink5);
            this.groupBox2.Controls.Add(this.cmbRange);
            this.groupBox2.Controls.Add(this.btnManual);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtCFactors);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // functionHintJumpLink5
            // 
            resources.ApplyResources(this.functionHintJumpLink5, "functionHintJumpLink5");
            this.functionHintJumpLink5.JumpHint = "标定模块说明";
            this.functionHintJumpLink5.JumpLinkChinese = "https://docs.example/configurator#j6fO5";
            this.functionHintJumpLink5.JumpLinkEnglish = "";
            this.functionHintJumpLink5.Name = "functionHintJumpLink5";
            // 
            // cmbRange
            // 
            resources.ApplyResources(this.cmbRange, "cmbRange");
            this.cmbRange.FormattingEnabled = true;
            this.cmbRange.Items.AddRange(new object[] {
            resources.GetString("cmbRange.Items"),
            resources.GetString("cmbRange.Items1"),
            resources.GetString("cmbRange.Items2"),
            resources.GetString("cmbRange.Items3")});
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
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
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
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem1,
            this.tempCaliMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tempCaliMenuItem
            // 
            resources.ApplyResources(this.tempCaliMenuItem, "tempCaliMenuItem");
            this.tempCaliMenuItem.Name = "tempCaliMenuItem";
            this.tempCaliMenuItem.Click += new System.EventHandler(this.tempCaliMenuItem_Click);
            // 
            // HWT9073485Configurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gb6);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Name = "HWT9073485Configurator";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMT3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMH3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMT2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMT1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMT0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPWMH0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbConnectStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox cbModeD0;
        private System.Windows.Forms.NumericUpDown numPWMT3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numPWMH3;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown numPWMT2;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown numPWMH2;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown numPWMT1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown numPWMH1;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown numPWMT0;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.NumericUpDown numPWMH0;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TrackBar trackBar4;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TrackBar trackBar3;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TrackBar trackBar2;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.ComboBox cbModeD1;
        private System.Windows.Forms.ComboBox cbModeD2;
        private System.Windows.Forms.ComboBox cbModeD3;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.Label lblCommunication_rate;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Label lbldevice_address;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.ComboBox cmbGps_Time_Zone;
        private System.Windows.Forms.Label lblGps_Time_Zone;
        private System.Windows.Forms.ComboBox cmbBandWidth;
        private System.Windows.Forms.Label lblBandWidth;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.CheckBox ckbGyroAutoCal;
        private System.Windows.Forms.Button btnAcceleration;
        private System.Windows.Forms.Button btnMagnitude;
        private System.Windows.Forms.Button btnHeight;
        private System.Windows.Forms.Button btnSet_Angle_Ref;
        private System.Windows.Forms.Button btnZero_Z_Angle;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.ComboBox cmbOrient;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnAlarm;
        private System.Windows.Forms.Button btnSleep;
        private System.Windows.Forms.ComboBox cmbAlgrithm;
        private System.Windows.Forms.Label lblAlgrithm;
        private System.Windows.Forms.Label lblOrient;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkPortView;
        private System.Windows.Forms.Button btnGyroAutoCal;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbRange;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCFactors;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnAutoZero;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.Label versionNumberLabel;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink4;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink3;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink2;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink1;
        private Melvolin.Framework.Control.Modular.FunctionHint.Controls.FunctionHintJumpLink functionHintJumpLink5;
        private System.Windows.Forms.ToolStripMenuItem tempCaliMenuItem;
    }
}
