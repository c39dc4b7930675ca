using System.ComponentModel;

namespace Melvolin.Framework.Control.Modular.Stm32ISP.Froms
{
    partial class AutoStm32ISPFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoStm32ISPFrm));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.MsgLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // MsgLabel
            // 
            this.MsgLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MsgLabel.Location = new System.Drawing.Point(12, 10);
            this.MsgLabel.Name = "MsgLabel";
            this.MsgLabel.Size = new System.Drawing.Size(488, 105);
            this.MsgLabel.TabIndex = 0;
            this.MsgLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AutoStm32ISPFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(512, 127);
            this.Controls.Add(this.MsgLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AutoStm32ISPFrm";
            this.Padding = new System.Windows.Forms.Padding(12, 10, 12, 12);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ISP自动升级 (V1.0.0)";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Stm32ISPFrm_FormClosed);
            this.Shown += new System.EventHandler(this.Stm32ISPFrm_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label MsgLabel;
    }
}
