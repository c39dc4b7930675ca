namespace Melvolin.Framework.Control.Modular.Alarm.Controls
{
    partial class Alarm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Alarm));
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMinAngleX = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbAlarmPortMaxX = new System.Windows.Forms.ComboBox();
            this.cmbAlarmPortMinX = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtMaxAngleX = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbAlarmPortMaxY = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbAlarmPortMinY = new System.Windows.Forms.ComboBox();
            this.txtMaxAngleY = new System.Windows.Forms.TextBox();
            this.txtMinAngleY = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDELAYT = new System.Windows.Forms.TextBox();
            this.cmbALARMLEVEL = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTRIGTIME = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtMinAngleX
            // 
            resources.ApplyResources(this.txtMinAngleX, "txtMinAngleX");
            this.txtMinAngleX.Name = "txtMinAngleX";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cmbAlarmPortMaxX);
            this.groupBox1.Controls.Add(this.cmbAlarmPortMinX);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtMaxAngleX);
            this.groupBox1.Controls.Add(this.txtMinAngleX);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmbAlarmPortMaxX
            // 
            resources.ApplyResources(this.cmbAlarmPortMaxX, "cmbAlarmPortMaxX");
            this.cmbAlarmPortMaxX.FormattingEnabled = true;
            this.cmbAlarmPortMaxX.Items.AddRange(new object[] {
            resources.GetString("cmbAlarmPortMaxX.Items"),
            resources.GetString("cmbAlarmPortMaxX.Items1"),
            resources.GetString("cmbAlarmPortMaxX.Items2"),
            resources.GetString("cmbAlarmPortMaxX.Items3"),
            resources.GetString("cmbAlarmPortMaxX.Items4"),
            resources.GetString("cmbAlarmPortMaxX.Items5")});
            this.cmbAlarmPortMaxX.Name = "cmbAlarmPortMaxX";
            // 
            // cmbAlarmPortMinX
            // 
            resources.ApplyResources(this.cmbAlarmPortMinX, "cmbAlarmPortMinX");
            this.cmbAlarmPortMinX.FormattingEnabled = true;
            this.cmbAlarmPortMinX.Items.AddRange(new object[] {
            resources.GetString("cmbAlarmPortMinX.Items"),
            resources.GetString("cmbAlarmPortMinX.Items1"),
            resources.GetString("cmbAlarmPortMinX.Items2"),
            resources.GetString("cmbAlarmPortMinX.Items3"),
            resources.GetString("cmbAlarmPortMinX.Items4"),
            resources.GetString("cmbAlarmPortMinX.Items5")});
            this.cmbAlarmPortMinX.Name = "cmbAlarmPortMinX";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtMaxAngleX
            // 
            resources.ApplyResources(this.txtMaxAngleX, "txtMaxAngleX");
            this.txtMaxAngleX.Name = "txtMaxAngleX";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.cmbAlarmPortMaxY);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.cmbAlarmPortMinY);
            this.groupBox3.Controls.Add(this.txtMaxAngleY);
            this.groupBox3.Controls.Add(this.txtMinAngleY);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.checkBox3);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // cmbAlarmPortMaxY
            // 
            resources.ApplyResources(this.cmbAlarmPortMaxY, "cmbAlarmPortMaxY");
            this.cmbAlarmPortMaxY.FormattingEnabled = true;
            this.cmbAlarmPortMaxY.Items.AddRange(new object[] {
            resources.GetString("cmbAlarmPortMaxY.Items"),
            resources.GetString("cmbAlarmPortMaxY.Items1"),
            resources.GetString("cmbAlarmPortMaxY.Items2"),
            resources.GetString("cmbAlarmPortMaxY.Items3"),
            resources.GetString("cmbAlarmPortMaxY.Items4"),
            resources.GetString("cmbAlarmPortMaxY.Items5")});
            this.cmbAlarmPortMaxY.Name = "cmbAlarmPortMaxY";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // cmbAlarmPortMinY
            // 
            resources.ApplyResources(this.cmbAlarmPortMinY, "cmbAlarmPortMinY");
            this.cmbAlarmPortMinY.FormattingEnabled = true;
            this.cmbAlarmPortMinY.Items.AddRange(new object[] {
            resources.GetString("cmbAlarmPortMinY.Items"),
            resources.GetString("cmbAlarmPortMinY.Items1"),
            resources.GetString("cmbAlarmPortMinY.Items2"),
            resources.GetString("cmbAlarmPortMinY.Items3"),
            resources.GetString("cmbAlarmPortMinY.Items4"),
            resources.GetString("cmbAlarmPortMinY.Items5")});
            this.cmbAlarmPortMinY.Name = "cmbAlarmPortMinY";
            // 
            // txtMaxAngleY
            // 
            resources.ApplyResources(this.txtMaxAngleY, "txtMaxAngleY");
            this.txtMaxAngleY.Name = "txtMaxAngleY";
            // 
            // txtMinAngleY
            // 
            resources.ApplyResources(this.txtMinAngleY, "txtMinAngleY");
            this.txtMinAngleY.Name = "txtMinAngleY";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtDELAYT
            // 
            resources.ApplyResources(this.txtDELAYT, "txtDELAYT");
            this.txtDELAYT.Name = "txtDELAYT";
            // 
            // cmbALARMLEVEL
            // 
            resources.ApplyResources(this.cmbALARMLEVEL, "cmbALARMLEVEL");
            this.cmbALARMLEVEL.FormattingEnabled = true;
            this.cmbALARMLEVEL.Items.AddRange(new object[] {
            resources.GetString("cmbALARMLEVEL.Items"),
            resources.GetString("cmbALARMLEVEL.Items1")});
            this.cmbALARMLEVEL.Name = "cmbALARMLEVEL";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtTRIGTIME
            // 
            resources.ApplyResources(this.txtTRIGTIME, "txtTRIGTIME");
            this.txtTRIGTIME.Name = "txtTRIGTIME";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label4.Name = "label4";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label8.Name = "label8";
            // 
            // Alarm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbALARMLEVEL);
            this.Controls.Add(this.txtTRIGTIME);
            this.Controls.Add(this.txtDELAYT);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Alarm";
            this.Activated += new System.EventHandler(this.Alarm_Activated);
            this.Deactivate += new System.EventHandler(this.Alarm_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Alarm_FormClosed);
            this.Load += new System.EventHandler(this.Alarm_Load);
            this.Shown += new System.EventHandler(this.Alarm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtMinAngleX;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.TextBox txtMaxAngleX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.TextBox txtMaxAngleY;
        public System.Windows.Forms.TextBox txtMinAngleY;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox txtDELAYT;
        public System.Windows.Forms.ComboBox cmbALARMLEVEL;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtTRIGTIME;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbAlarmPortMinX;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbAlarmPortMinY;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbAlarmPortMaxX;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbAlarmPortMaxY;
    }
}
