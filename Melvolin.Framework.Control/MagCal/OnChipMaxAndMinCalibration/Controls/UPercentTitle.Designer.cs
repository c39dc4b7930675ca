namespace Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls
{
    partial class UPercentTitle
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
            this.lblPercent = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPercent
            // 
            this.lblPercent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPercent.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.lblPercent.ForeColor = System.Drawing.Color.Green;
            this.lblPercent.Location = new System.Drawing.Point(0, 0);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(309, 24);
            this.lblPercent.TabIndex = 9;
            this.lblPercent.Text = "100%";
            this.lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.lblName.Location = new System.Drawing.Point(0, 24);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(309, 168);
            this.lblName.TabIndex = 10;
            this.lblName.Text = "传感器水平位置";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UPercentTitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblPercent);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UPercentTitle";
            this.Size = new System.Drawing.Size(309, 192);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.Label lblName;
    }
}
