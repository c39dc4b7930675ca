namespace Melvolin.IxtaNex.Modular.HWT9073CAN.Controls
{
    partial class FrmHWT9073CANAdvanced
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHWT9073CANAdvanced));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblZMax = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtZaxisStabilizationTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnZaxisSetup = new System.Windows.Forms.Button();
            this.txtZaxisStaticThreshold = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblGyroMax = new System.Windows.Forms.Label();
            this.txtZeroTime = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtZeroValue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnGyroSetup = new System.Windows.Forms.Button();
            this.txtGyroStaticThreshold = new System.Windows.Forms.TextBox();
            this.txtGyroStabilizationTime = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblShowXY = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.chart2);
            this.panel1.Name = "panel1";
            // 
            // chart2
            // 
            resources.ApplyResources(this.chart2, "chart2");
            chartArea1.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea1.AxisX.MajorGrid.Interval = 10D;
            chartArea1.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MinorGrid.Interval = 2D;
            chartArea1.AxisX.MinorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorGrid.Interval = 0D;
            chartArea1.AxisY.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.BackColor = System.Drawing.Color.DimGray;
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.Name = "ChartArea1";
            this.chart2.ChartAreas.Add(chartArea1);
            legend1.Alignment = System.Drawing.StringAlignment.Far;
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Name = "Legend1";
            this.chart2.Legends.Add(legend1);
            this.chart2.Name = "chart2";
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.LegendText = "Z - 轴角速度";
            series1.Name = "wx";
            this.chart2.Series.Add(series1);
            this.chart2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart2_MouseMove);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.lblZMax);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtZaxisStabilizationTime);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btnZaxisSetup);
            this.panel2.Controls.Add(this.txtZaxisStaticThreshold);
            this.panel2.Name = "panel2";
            // 
            // lblZMax
            // 
            resources.ApplyResources(this.lblZMax, "lblZMax");
            this.lblZMax.Name = "lblZMax";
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
            this.btnZaxisSetup.Click += new System.EventHandler(this.btnZaxisSetup_Click);
            // 
            // txtZaxisStaticThreshold
            // 
            resources.ApplyResources(this.txtZaxisStaticThreshold, "txtZaxisStaticThreshold");
            this.txtZaxisStaticThreshold.Name = "txtZaxisStaticThreshold";
            this.txtZaxisStaticThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZaxisStaticThreshold_KeyPress);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.panel3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.lblGyroMax);
            this.panel3.Controls.Add(this.txtZeroTime);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.txtZeroValue);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.btnGyroSetup);
            this.panel3.Controls.Add(this.txtGyroStaticThreshold);
            this.panel3.Controls.Add(this.txtGyroStabilizationTime);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Name = "panel3";
            // 
            // lblGyroMax
            // 
            resources.ApplyResources(this.lblGyroMax, "lblGyroMax");
            this.lblGyroMax.Name = "lblGyroMax";
            // 
            // txtZeroTime
            // 
            resources.ApplyResources(this.txtZeroTime, "txtZeroTime");
            this.txtZeroTime.Name = "txtZeroTime";
            this.txtZeroTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZaxisStabilizationTime_KeyPress);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtZeroValue
            // 
            resources.ApplyResources(this.txtZeroValue, "txtZeroValue");
            this.txtZeroValue.Name = "txtZeroValue";
            this.txtZeroValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZaxisStaticThreshold_KeyPress);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnGyroSetup
            // 
            resources.ApplyResources(this.btnGyroSetup, "btnGyroSetup");
            this.btnGyroSetup.Name = "btnGyroSetup";
            this.btnGyroSetup.UseVisualStyleBackColor = true;
            this.btnGyroSetup.Click += new System.EventHandler(this.btnGyroSetup_Click);
            // 
            // txtGyroStaticThreshold
            // 
            resources.ApplyResources(this.txtGyroStaticThreshold, "txtGyroStaticThreshold");
            this.txtGyroStaticThreshold.Name = "txtGyroStaticThreshold";
            this.txtGyroStaticThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGyroStaticThreshold_KeyPress);
            // 
            // txtGyroStabilizationTime
            // 
            resources.ApplyResources(this.txtGyroStabilizationTime, "txtGyroStabilizationTime");
            this.txtGyroStabilizationTime.Name = "txtGyroStabilizationTime";
            this.txtGyroStabilizationTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZaxisStabilizationTime_KeyPress);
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
            // lblShowXY
            // 
            resources.ApplyResources(this.lblShowXY, "lblShowXY");
            this.lblShowXY.BackColor = System.Drawing.Color.AliceBlue;
            this.lblShowXY.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblShowXY.Name = "lblShowXY";
            // 
            // FrmHWT9073CANAdvanced
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblShowXY);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmHWT9073CANAdvanced";
            this.Load += new System.EventHandler(this.FrmAdvanced_Load);
            this.Resize += new System.EventHandler(this.FrmAdvanced_Resize);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblZMax;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtZaxisStabilizationTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnZaxisSetup;
        private System.Windows.Forms.TextBox txtZaxisStaticThreshold;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblGyroMax;
        private System.Windows.Forms.TextBox txtZeroTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtZeroValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnGyroSetup;
        private System.Windows.Forms.TextBox txtGyroStaticThreshold;
        private System.Windows.Forms.TextBox txtGyroStabilizationTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblShowXY;
    }
}
