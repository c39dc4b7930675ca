namespace Melvolin.Controls.Modular.AccCal.Controls
{
	partial class AccCal
	{
		/// <summary>
		/// 必需的设计器变量
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源
		/// </summary>
		/// <param name="disposing">是否释放托管资源</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccCal));
			this.textBoxZ = new System.Windows.Forms.TextBox();
			this.textBoxY = new System.Windows.Forms.TextBox();
			this.textBoxX = new System.Windows.Forms.TextBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.Status = new System.Windows.Forms.ToolStripStatusLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnStartCalibration = new System.Windows.Forms.Button();
			this.lblTip = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnNext = new System.Windows.Forms.Button();
			this.cmbCalibrationType = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnSix5 = new System.Windows.Forms.Label();
			this.btnSix4 = new System.Windows.Forms.Label();
			this.btnSix3 = new System.Windows.Forms.Label();
			this.btnSix2 = new System.Windows.Forms.Label();
			this.btnSix1 = new System.Windows.Forms.Label();
			this.btnSix0 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.statusStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxZ
			// 
			resources.ApplyResources(this.textBoxZ, "textBoxZ");
			this.textBoxZ.Name = "textBoxZ";
			// 
			// textBoxY
			// 
			resources.ApplyResources(this.textBoxY, "textBoxY");
			this.textBoxY.Name = "textBoxY";
			// 
			// textBoxX
			// 
			resources.ApplyResources(this.textBoxX, "textBoxX");
			this.textBoxX.Name = "textBoxX";
			// 
			// statusStrip1
			// 
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Status});
			this.statusStrip1.Name = "statusStrip1";
			// 
			// Status
			// 
			resources.ApplyResources(this.Status, "Status");
			this.Status.Name = "Status";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button3
			// 
			resources.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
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
			// btnStartCalibration
			// 
			resources.ApplyResources(this.btnStartCalibration, "btnStartCalibration");
			this.btnStartCalibration.Name = "btnStartCalibration";
			this.btnStartCalibration.UseVisualStyleBackColor = true;
			this.btnStartCalibration.Click += new System.EventHandler(this.btnStartCalibration_Click);
			// 
			// lblTip
			// 
			resources.ApplyResources(this.lblTip, "lblTip");
			this.lblTip.Name = "lblTip";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.btnNext);
			this.panel1.Controls.Add(this.button3);
			this.panel1.Controls.Add(this.btnStartCalibration);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Name = "panel1";
			// 
			// btnNext
			// 
			resources.ApplyResources(this.btnNext, "btnNext");
			this.btnNext.Name = "btnNext";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// cmbCalibrationType
			// 
			resources.ApplyResources(this.cmbCalibrationType, "cmbCalibrationType");
			this.cmbCalibrationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCalibrationType.FormattingEnabled = true;
			this.cmbCalibrationType.Items.AddRange(new object[] {
			resources.GetString("cmbCalibrationType.Items"),
			resources.GetString("cmbCalibrationType.Items1")});
			this.cmbCalibrationType.Name = "cmbCalibrationType";
			this.cmbCalibrationType.SelectedIndexChanged += new System.EventHandler(this.cmbCalibrationType_SelectedIndexChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.btnSix5);
			this.panel2.Controls.Add(this.btnSix4);
			this.panel2.Controls.Add(this.btnSix3);
			this.panel2.Controls.Add(this.btnSix2);
			this.panel2.Controls.Add(this.btnSix1);
			this.panel2.Controls.Add(this.btnSix0);
			this.panel2.Name = "panel2";
			// 
			// btnSix5
			// 
			resources.ApplyResources(this.btnSix5, "btnSix5");
			this.btnSix5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSix5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnSix5.Name = "btnSix5";
			// 
			// btnSix4
			// 
			resources.ApplyResources(this.btnSix4, "btnSix4");
			this.btnSix4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSix4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnSix4.Name = "btnSix4";
			// 
			// btnSix3
			// 
			resources.ApplyResources(this.btnSix3, "btnSix3");
			this.btnSix3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSix3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnSix3.Name = "btnSix3";
			// 
			// btnSix2
			// 
			resources.ApplyResources(this.btnSix2, "btnSix2");
			this.btnSix2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSix2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnSix2.Name = "btnSix2";
			// 
			// btnSix1
			// 
			resources.ApplyResources(this.btnSix1, "btnSix1");
			this.btnSix1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSix1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnSix1.Name = "btnSix1";
			// 
			// btnSix0
			// 
			resources.ApplyResources(this.btnSix0, "btnSix0");
			this.btnSix0.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSix0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnSix0.Name = "btnSix0";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// AccCal
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cmbCalibrationType);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.textBoxZ);
			this.Controls.Add(this.textBoxY);
			this.Controls.Add(this.textBoxX);
			this.Controls.Add(this.lblTip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AccCal";
			this.Activated += new System.EventHandler(this.AccCal_Activated);
			this.Deactivate += new System.EventHandler(this.AccCal_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccCal_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AccCal_FormClosed);
			this.Load += new System.EventHandler(this.AccCal_Load);
			this.Shown += new System.EventHandler(this.AccCal_Shown);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
