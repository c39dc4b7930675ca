namespace Melvolin.Framework.Control.Modular.TempCal.Forms
{
    partial class FrmTempCal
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

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.startButton = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.statusLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.checkAngleInfoLabel = new System.Windows.Forms.Label();
            this.startCheckAngleButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkAngleAbsoluteValueTextBox = new System.Windows.Forms.TextBox();
            this.checkAngleOffsetTextBox = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openRecordDirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.historyFileToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.logRichTextBox = new System.Windows.Forms.RichTextBox();
            this.azTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ayTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.axTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.angleXTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.angleYTextBox = new System.Windows.Forms.TextBox();
            this.tTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.angleZTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.adxlAccXTextBox = new System.Windows.Forms.TextBox();
            this.adxlAccYTextBox = new System.Windows.Forms.TextBox();
            this.adxlAccZTextBox = new System.Windows.Forms.TextBox();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tOffsetDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tMaxResultDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tMinResultDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kAndBDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.setUpTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.calcTemperatureOptionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcTemperatureOptionBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // startButton
            // 
            this.startButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.startButton.Location = new System.Drawing.Point(499, 17);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(184, 112);
            this.startButton.TabIndex = 1;
            this.startButton.Text = "开始校准并检查角度";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.tOffsetDataGridViewTextBoxColumn,
            this.tMaxResultDataGridViewTextBoxColumn,
            this.tMinResultDataGridViewTextBoxColumn,
            this.kAndBDataGridViewTextBoxColumn,
            this.setUpTextDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.calcTemperatureOptionBindingSource;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 310);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(933, 229);
            this.dataGridView1.TabIndex = 8;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.Color.DarkGray;
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusLabel.Location = new System.Drawing.Point(0, 27);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(1104, 74);
            this.statusLabel.TabIndex = 9;
            this.statusLabel.Text = "准备测试";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.startButton);
            this.groupBox1.Controls.Add(this.checkAngleInfoLabel);
            this.groupBox1.Controls.Add(this.startCheckAngleButton);
            this.groupBox1.Controls.Add(this.stopButton);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.checkAngleAbsoluteValueTextBox);
            this.groupBox1.Controls.Add(this.checkAngleOffsetTextBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 178);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(933, 132);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "角度检测参数";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(278, 101);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "设置参数";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkAngleInfoLabel
            // 
            this.checkAngleInfoLabel.AutoSize = true;
            this.checkAngleInfoLabel.Location = new System.Drawing.Point(25, 21);
            this.checkAngleInfoLabel.Name = "checkAngleInfoLabel";
            this.checkAngleInfoLabel.Size = new System.Drawing.Size(83, 72);
            this.checkAngleInfoLabel.TabIndex = 13;
            this.checkAngleInfoLabel.Text = "角度初始值\r\n角度X:\r\n角度Y:\r\n角度Z:\r\n初始温度:\r\n开始检测时间:";
            // 
            // startCheckAngleButton
            // 
            this.startCheckAngleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.startCheckAngleButton.Location = new System.Drawing.Point(683, 17);
            this.startCheckAngleButton.Name = "startCheckAngleButton";
            this.startCheckAngleButton.Size = new System.Drawing.Size(122, 112);
            this.startCheckAngleButton.TabIndex = 12;
            this.startCheckAngleButton.Text = "直接检查角度";
            this.startCheckAngleButton.UseVisualStyleBackColor = true;
            this.startCheckAngleButton.Click += new System.EventHandler(this.startCheckAngleButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.stopButton.Location = new System.Drawing.Point(805, 17);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(125, 112);
            this.stopButton.TabIndex = 11;
            this.stopButton.Text = "结束校准";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(153, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "检测温度绝对值(℃):";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(153, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "允许角度误差(°):";
            // 
            // checkAngleAbsoluteValueTextBox
            // 
            this.checkAngleAbsoluteValueTextBox.Location = new System.Drawing.Point(278, 59);
            this.checkAngleAbsoluteValueTextBox.Name = "checkAngleAbsoluteValueTextBox";
            this.checkAngleAbsoluteValueTextBox.Size = new System.Drawing.Size(100, 21);
            this.checkAngleAbsoluteValueTextBox.TabIndex = 1;
            this.checkAngleAbsoluteValueTextBox.Text = "10";
            // 
            // checkAngleOffsetTextBox
            // 
            this.checkAngleOffsetTextBox.Location = new System.Drawing.Point(278, 18);
            this.checkAngleOffsetTextBox.Name = "checkAngleOffsetTextBox";
            this.checkAngleOffsetTextBox.Size = new System.Drawing.Size(100, 21);
            this.checkAngleOffsetTextBox.TabIndex = 0;
            this.checkAngleOffsetTextBox.Text = "0.03";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(933, 178);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "当前数据";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testToolStripMenuItem,
            this.openRecordDirToolStripMenuItem,
            this.toolStripMenuItem1,
            this.historyFileToolStripTextBox,
            this.toolStripMenuItem2});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1104, 27);
            this.menuStrip1.TabIndex = 12;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(68, 23);
            this.testToolStripMenuItem.Text = "测试数据";
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // openRecordDirToolStripMenuItem
            // 
            this.openRecordDirToolStripMenuItem.Name = "openRecordDirToolStripMenuItem";
            this.openRecordDirToolStripMenuItem.Size = new System.Drawing.Size(116, 23);
            this.openRecordDirToolStripMenuItem.Text = "打开记录文件目录";
            this.openRecordDirToolStripMenuItem.Click += new System.EventHandler(this.OpenRecordDirToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(23, 23);
            this.toolStripMenuItem1.Text = "|";
            // 
            // historyFileToolStripTextBox
            // 
            this.historyFileToolStripTextBox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.historyFileToolStripTextBox.Name = "historyFileToolStripTextBox";
            this.historyFileToolStripTextBox.Size = new System.Drawing.Size(100, 23);
            this.historyFileToolStripTextBox.Click += new System.EventHandler(this.historyFileToolStripTextBox_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(92, 23);
            this.toolStripMenuItem2.Text = "载入历史数据";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // logRichTextBox
            // 
            this.logRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.logRichTextBox.Name = "logRichTextBox";
            this.logRichTextBox.Size = new System.Drawing.Size(171, 539);
            this.logRichTextBox.TabIndex = 18;
            this.logRichTextBox.Text = "";
            this.logRichTextBox.TextChanged += new System.EventHandler(this.logRichTextBox_TextChanged);
            // 
            // azTextBox
            // 
            this.azTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.azTextBox.Location = new System.Drawing.Point(681, 10);
            this.azTextBox.Name = "azTextBox";
            this.azTextBox.Size = new System.Drawing.Size(94, 21);
            this.azTextBox.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(588, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "加速度Z:";
            // 
            // ayTextBox
            // 
            this.ayTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ayTextBox.Location = new System.Drawing.Point(473, 10);
            this.ayTextBox.Name = "ayTextBox";
            this.ayTextBox.Size = new System.Drawing.Size(94, 21);
            this.ayTextBox.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(398, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "加速度Y:";
            // 
            // axTextBox
            // 
            this.axTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.axTextBox.Location = new System.Drawing.Point(283, 10);
            this.axTextBox.Name = "axTextBox";
            this.axTextBox.Size = new System.Drawing.Size(94, 21);
            this.axTextBox.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(214, 55);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 15;
            this.label9.Text = "角度X:";
            // 
            // angleXTextBox
            // 
            this.angleXTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.angleXTextBox.Location = new System.Drawing.Point(283, 51);
            this.angleXTextBox.Name = "angleXTextBox";
            this.angleXTextBox.Size = new System.Drawing.Size(94, 21);
            this.angleXTextBox.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(208, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "加速度X:";
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(404, 55);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 16;
            this.label8.Text = "角度Y:";
            // 
            // angleYTextBox
            // 
            this.angleYTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.angleYTextBox.Location = new System.Drawing.Point(473, 51);
            this.angleYTextBox.Name = "angleYTextBox";
            this.angleYTextBox.Size = new System.Drawing.Size(94, 21);
            this.angleYTextBox.TabIndex = 13;
            // 
            // tTextBox
            // 
            this.tTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tTextBox.Location = new System.Drawing.Point(93, 10);
            this.tTextBox.Name = "tTextBox";
            this.tTextBox.Size = new System.Drawing.Size(94, 21);
            this.tTextBox.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(594, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 17;
            this.label7.Text = "角度Z:";
            // 
            // angleZTextBox
            // 
            this.angleZTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.angleZTextBox.Location = new System.Drawing.Point(681, 51);
            this.angleZTextBox.Name = "angleZTextBox";
            this.angleZTextBox.Size = new System.Drawing.Size(94, 21);
            this.angleZTextBox.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "温度:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.angleZTextBox, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.label7, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.tTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.angleYTextBox, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.label8, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.angleXTextBox, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label9, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.axTextBox, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.ayTextBox, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label6, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.azTextBox, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.label10, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label11, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.label12, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.adxlAccXTextBox, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.adxlAccYTextBox, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.adxlAccZTextBox, 7, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(79, 30);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(796, 125);
            this.tableLayoutPanel1.TabIndex = 18;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(933, 539);
            this.panel1.TabIndex = 13;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.logRichTextBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(933, 101);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(171, 539);
            this.panel2.TabIndex = 14;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(196, 97);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "adxl加速度X:";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(386, 97);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 19;
            this.label11.Text = "adxl加速度y:";
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(576, 97);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 20;
            this.label12.Text = "adxl加速度z:";
            // 
            // adxlAccXTextBox
            // 
            this.adxlAccXTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.adxlAccXTextBox.Location = new System.Drawing.Point(283, 93);
            this.adxlAccXTextBox.Name = "adxlAccXTextBox";
            this.adxlAccXTextBox.Size = new System.Drawing.Size(94, 21);
            this.adxlAccXTextBox.TabIndex = 21;
            // 
            // adxlAccYTextBox
            // 
            this.adxlAccYTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.adxlAccYTextBox.Location = new System.Drawing.Point(473, 93);
            this.adxlAccYTextBox.Name = "adxlAccYTextBox";
            this.adxlAccYTextBox.Size = new System.Drawing.Size(94, 21);
            this.adxlAccYTextBox.TabIndex = 22;
            // 
            // adxlAccZTextBox
            // 
            this.adxlAccZTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.adxlAccZTextBox.Location = new System.Drawing.Point(678, 93);
            this.adxlAccZTextBox.Name = "adxlAccZTextBox";
            this.adxlAccZTextBox.Size = new System.Drawing.Size(100, 21);
            this.adxlAccZTextBox.TabIndex = 23;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "TMax";
            this.dataGridViewTextBoxColumn3.HeaderText = "TMax";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "TMin";
            this.dataGridViewTextBoxColumn4.HeaderText = "TMin";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // tOffsetDataGridViewTextBoxColumn
            // 
            this.tOffsetDataGridViewTextBoxColumn.DataPropertyName = "TOffset";
            this.tOffsetDataGridViewTextBoxColumn.HeaderText = "TOffset";
            this.tOffsetDataGridViewTextBoxColumn.Name = "tOffsetDataGridViewTextBoxColumn";
            // 
            // tMaxResultDataGridViewTextBoxColumn
            // 
            this.tMaxResultDataGridViewTextBoxColumn.DataPropertyName = "TMaxResult";
            this.tMaxResultDataGridViewTextBoxColumn.HeaderText = "TMaxResult";
            this.tMaxResultDataGridViewTextBoxColumn.Name = "tMaxResultDataGridViewTextBoxColumn";
            // 
            // tMinResultDataGridViewTextBoxColumn
            // 
            this.tMinResultDataGridViewTextBoxColumn.DataPropertyName = "TMinResult";
            this.tMinResultDataGridViewTextBoxColumn.HeaderText = "TMinResult";
            this.tMinResultDataGridViewTextBoxColumn.Name = "tMinResultDataGridViewTextBoxColumn";
            // 
            // kAndBDataGridViewTextBoxColumn
            // 
            this.kAndBDataGridViewTextBoxColumn.DataPropertyName = "KAndB";
            this.kAndBDataGridViewTextBoxColumn.HeaderText = "KAndB";
            this.kAndBDataGridViewTextBoxColumn.Name = "kAndBDataGridViewTextBoxColumn";
            // 
            // setUpTextDataGridViewTextBoxColumn
            // 
            this.setUpTextDataGridViewTextBoxColumn.DataPropertyName = "SetUpText";
            this.setUpTextDataGridViewTextBoxColumn.HeaderText = "SetUpText";
            this.setUpTextDataGridViewTextBoxColumn.Name = "setUpTextDataGridViewTextBoxColumn";
            // 
            // calcTemperatureOptionBindingSource
            // 
            this.calcTemperatureOptionBindingSource.DataSource = typeof(Melvolin.Framework.Control.Modular.TempCal.Entity.CalcTemperatureOption);
            // 
            // FrmTempCal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1104, 640);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmTempCal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "温漂校准";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTemperatureCorrection_FormClosing);
            this.Load += new System.EventHandler(this.FrmTempCal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.calcTemperatureOptionBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox checkAngleAbsoluteValueTextBox;
        private System.Windows.Forms.TextBox checkAngleOffsetTextBox;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button startCheckAngleButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label checkAngleInfoLabel;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openRecordDirToolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripTextBox historyFileToolStripTextBox;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn tOffsetDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tMaxResultDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tMinResultDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn kAndBDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn setUpTextDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource calcTemperatureOptionBindingSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox angleZTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tTextBox;
        private System.Windows.Forms.TextBox angleYTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox angleXTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox axTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ayTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox azTextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox adxlAccXTextBox;
        private System.Windows.Forms.TextBox adxlAccYTextBox;
        private System.Windows.Forms.TextBox adxlAccZTextBox;
        private System.Windows.Forms.RichTextBox logRichTextBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
    }
}
