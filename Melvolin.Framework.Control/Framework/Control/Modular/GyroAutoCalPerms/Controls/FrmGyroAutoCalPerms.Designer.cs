namespace Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls
{
    partial class FrmGyroAutoCalPerms
    {
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGyroAutoCalPerms));
            System.Windows.Forms.DataVisualization.Charting.Legend legend5 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend6 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtZaxisStabilizationTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnZaxisSetup = new System.Windows.Forms.Button();
            this.txtZaxisStaticThreshold = new System.Windows.Forms.TextBox();
            this.txtGyroStabilizationTime = new System.Windows.Forms.TextBox();
            this.txtGyroStaticThreshold = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel3 = new System.Windows.Forms.Panel();
            this.GyroCalibrationBtn = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnGyroSetup = new System.Windows.Forms.Button();
            this.lblShowXY = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.panel2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chart2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chart2
            // 
            chartArea3.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea3.AxisX.MajorGrid.Interval = 10D;
            chartArea3.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea3.AxisX.MinorGrid.Interval = 2D;
            chartArea3.AxisX.MinorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea3.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea3.AxisY.MajorGrid.Interval = 0D;
            chartArea3.AxisY.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea3.AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea3.BackColor = System.Drawing.Color.DimGray;
            chartArea3.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea3.Name = "ChartArea1";
            this.chart2.ChartAreas.Add(chartArea3);
            resources.ApplyResources(this.chart2, "chart2");
            legend5.Alignment = System.Drawing.StringAlignment.Far;
            legend5.DockedToChartArea = "ChartArea1";
            legend5.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend5.Name = "Legend1";
            this.chart2.Legends.Add(legend5);
            this.chart2.Name = "chart2";
            series6.BorderWidth = 2;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Legend = "Legend1";
            series6.LegendText = "Z - 轴角速度";
            series6.Name = "wx";
            this.chart2.Series.Add(series6);
            this.chart2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart2_MouseMove);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkBox2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtZaxisStabilizationTime);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btnZaxisSetup);
            this.panel2.Controls.Add(this.txtZaxisStaticThreshold);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // checkBox2
            // 
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtZaxisStabilizationTime
            // 
            resources.ApplyResources(this.txtZaxisStabilizationTime, "txtZaxisStabilizationTime");
            this.txtZaxisStabilizationTime.Name = "txtZaxisStabilizationTime";
            this.txtZaxisStabilizationTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZaxisStabilizationTime_KeyPress);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnZaxisSetup
            // 
            resources.ApplyResources(this.btnZaxisSetup, "btnZaxisSetup");
            this.btnZaxisSetup.Name = "btnZaxisSetup";
            this.btnZaxisSetup.UseVisualStyleBackColor = true;
            this.btnZaxisSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // txtZaxisStaticThreshold
            // 
            resources.ApplyResources(this.txtZaxisStaticThreshold, "txtZaxisStaticThreshold");
            this.txtZaxisStaticThreshold.Name = "txtZaxisStaticThreshold";
            this.txtZaxisStaticThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZaxisStaticThreshold_KeyPress);
            // 
            // txtGyroStabilizationTime
            // 
            resources.ApplyResources(this.txtGyroStabilizationTime, "txtGyroStabilizationTime");
            this.txtGyroStabilizationTime.Name = "txtGyroStabilizationTime";
            this.txtGyroStabilizationTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZaxisStabilizationTime_KeyPress);
            // 
            // txtGyroStaticThreshold
            // 
            resources.ApplyResources(this.txtGyroStaticThreshold, "txtGyroStaticThreshold");
            this.txtGyroStaticThreshold.Name = "txtGyroStaticThreshold";
            this.txtGyroStaticThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZaxisStaticThreshold_KeyPress);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel4);
            this.groupBox2.Controls.Add(this.panel3);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.chart1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // chart1
            // 
            chartArea4.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea4.AxisX.MajorGrid.Interval = 10D;
            chartArea4.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea4.AxisX.MinorGrid.Interval = 2D;
            chartArea4.AxisX.MinorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea4.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea4.AxisY.MajorGrid.Interval = 0D;
            chartArea4.AxisY.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea4.AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea4.BackColor = System.Drawing.Color.DimGray;
            chartArea4.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea4.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea4);
            resources.ApplyResources(this.chart1, "chart1");
            legend6.Alignment = System.Drawing.StringAlignment.Far;
            legend6.DockedToChartArea = "ChartArea1";
            legend6.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend6.Name = "Legend1";
            this.chart1.Legends.Add(legend6);
            this.chart1.Name = "chart1";
            series7.BorderWidth = 2;
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series7.Legend = "Legend1";
            series7.LegendText = "陀螺仪稳定度";
            series7.Name = "wy";
            this.chart1.Series.Add(series7);
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.GyroCalibrationBtn);
            this.panel3.Controls.Add(this.checkBox1);
            this.panel3.Controls.Add(this.btnGyroSetup);
            this.panel3.Controls.Add(this.txtGyroStaticThreshold);
            this.panel3.Controls.Add(this.txtGyroStabilizationTime);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // GyroCalibrationBtn
            // 
            resources.ApplyResources(this.GyroCalibrationBtn, "GyroCalibrationBtn");
            this.GyroCalibrationBtn.Name = "GyroCalibrationBtn";
            this.GyroCalibrationBtn.UseVisualStyleBackColor = true;
            this.GyroCalibrationBtn.Click += new System.EventHandler(this.GyroCalibrationBtn_Click);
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
            // btnGyroSetup
            // 
            resources.ApplyResources(this.btnGyroSetup, "btnGyroSetup");
            this.btnGyroSetup.Name = "btnGyroSetup";
            this.btnGyroSetup.UseVisualStyleBackColor = true;
            this.btnGyroSetup.Click += new System.EventHandler(this.btnGyroSetup_Click);
            // 
            // lblShowXY
            // 
            resources.ApplyResources(this.lblShowXY, "lblShowXY");
            this.lblShowXY.BackColor = System.Drawing.Color.AliceBlue;
            this.lblShowXY.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblShowXY.Name = "lblShowXY";
            // 
            // FrmGyroAutoCalPerms
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblShowXY);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "FrmGyroAutoCalPerms";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmGyroAutoCalPerms_FormClosed);
            this.Load += new System.EventHandler(this.FrmGyroAutoCalPerms_Load);
            this.Resize += new System.EventHandler(this.FrmGyroAutoCalPerms_Resize);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtZaxisStabilizationTime;
        private System.Windows.Forms.Button btnZaxisSetup;
        private System.Windows.Forms.TextBox txtGyroStabilizationTime;
        private System.Windows.Forms.TextBox txtGyroStaticThreshold;
        private System.Windows.Forms.TextBox txtZaxisStaticThreshold;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnGyroSetup;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblShowXY;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button GyroCalibrationBtn;
    }
}
