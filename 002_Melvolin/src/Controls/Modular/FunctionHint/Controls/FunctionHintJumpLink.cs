/*
 * A 22 by 22 WinForms icon control that shows a hint tooltip on hover and opens a help link on
 * click. The designer code sets the background image and wires the Click and MouseEnter handlers.
 * The public link and hint properties feed the private fields those handlers read. On click, the
 * current language picks the Chinese or the English link, and if starting the link fails, a
 * message box is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;

namespace Melvolin.Controls.Modular.FunctionHint.Controls
{
    /// <summary>
    /// 功能提示
    /// </summary>
    public class FunctionHintJumpLink : UserControl
    {
        /// <summary>
        /// Static, so it is ready before the instance initializer of _JumpHint reads it for the
        /// default hint text.
        /// </summary>
        private static Lang InstructionUseTips = new Lang { ZHCN = "使用说明书", EN = "Instruction for use" };
        private Lang InformationFailureTips = new Lang { ZHCN = "资料网址获取失败！", EN = "Information site for failure!" };
        string _JumpHint = InstructionUseTips.ToString();

        /// <summary>
        /// Copies of the link properties. The English click path may overwrite LinkEN with a
        /// fallback, while JumpLinkEnglish still returns the value that was set.
        /// </summary>
        private string LinkEN;
        private string LinkCH;

        private string _JumpLinkEN = "";
        private string _JumpLinkCH = "";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 控件的英文链接
        /// </summary>
        [Description("控件的跳转英文链接")]
        public string JumpLinkEnglish
        {
            get { return _JumpLinkEN; }
            set
            {
                _JumpLinkEN = value;
                LinkEN = _JumpLinkEN;
            }
        }
        /// <summary>
        /// 控件的中文链接
        /// </summary>
        [Description("控件的跳转中文链接")]
        public string JumpLinkChinese
        {
            get { return _JumpLinkCH; }
            set
            {
                _JumpLinkCH = value;
                LinkCH = _JumpLinkCH;
            }
        }
        /// <summary>
        /// 显示的提示内容
        /// </summary>
        [Description("控件的功能提示")]
        public string JumpHint
        {
            get { return _JumpHint; }
            set
            {
                _JumpHint = value;
            }
        }
        /// <summary>
        /// 功能提示
        /// </summary>
        public FunctionHintJumpLink()
        {
            InitializeComponent();// 初始化组件
            // Set again after InitializeComponent to keep the control at 22 by 22.
            this.Width = 22;
            this.Height = 22;
        }
        /// <summary>
        /// 移动至功能提示用户控件上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FunctionHintJumpLink_MouseEnter(object sender, EventArgs e)
        {
            // A new ToolTip is created on every mouse entry and attached to this control with the
            // current hint text.
            ToolTip tt = new ToolTip();
            //这几个量，分别设置自动隐藏时间，出现时延时，重新设置延时时间以及始终显示。
            tt.AutoPopDelay = 5000;
            tt.InitialDelay = 500;
            tt.ReshowDelay = 500;
            tt.ShowAlways = true;

            tt.SetToolTip(this, _JumpHint);
        }
        /// <summary>
        /// 跳转至教程页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FunctionHintJumpLink_Click(object sender, EventArgs e)
        {
            try
            {
                // Only ZHCN selects the Chinese link; every other language type takes the English
                // path.
                if (LanguageHelper.LanguageType == LanguageType.ZHCN)
                {
                    Process.Start(LinkCH);
                }
                else
                {
                    // With no English link set, the general English manual page opens.
                    LinkEN = string.IsNullOrEmpty(_JumpLinkEN) ? "https://manuals.example/en" : _JumpLinkEN;
                    Process.Start(LinkEN);
                }
            }
            catch
            {
                // Any exception thrown while starting the link is caught here and reported with
                // the failure text.
                MessageBox.Show(InformationFailureTips.ToString());//资料网址获取失败！
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal; the base control
            // then releases its own resources.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunctionHintJumpLink));
            this.SuspendLayout();
            // 
            // FunctionHintJumpLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DoubleBuffered = true;
            this.Name = "FunctionHintJumpLink";
            this.Size = new System.Drawing.Size(22, 22);
            this.Click += new System.EventHandler(this.FunctionHintJumpLink_Click);
            this.MouseEnter += new System.EventHandler(this.FunctionHintJumpLink_MouseEnter);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
