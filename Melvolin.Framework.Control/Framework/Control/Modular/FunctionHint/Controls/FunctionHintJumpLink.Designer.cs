using System;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Language;

namespace Melvolin.Framework.Control.Modular.FunctionHint.Controls
{
    public class FunctionHintJumpLink : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private string _JumpLinkEN = "";
        private string _JumpLinkCH = "";

        //切换语言支持
        private Lang InformationFailureTips = new Lang { ZHCN = "资料网址获取失败！", EN = "Information site for failure!" };
        private static Lang InstructionUseTips = new Lang { ZHCN = "使用说明书", EN = "Instruction for use" };
        private string LinkEN;
        private string LinkCH;
        private string _JumpHint = InstructionUseTips.ToString();

        public FunctionHintJumpLink()
        {
            this.InitializeComponent();
            this.Width = 22;
            this.Height = 22;
        }

        /// <summary>
        /// 控件的跳转英文链接
        /// </summary>
        [System.ComponentModel.Description("控件的跳转英文链接")]
        public string JumpLinkEnglish { set { _JumpLinkEN = value; LinkEN = _JumpLinkEN; } get { return _JumpLinkEN; } }

        /// <summary>
        /// 控件的跳转中文链接
        /// </summary>
        [System.ComponentModel.Description("控件的跳转中文链接")]
        public string JumpLinkChinese { set { _JumpLinkCH = value; LinkCH = _JumpLinkCH; } get { return _JumpLinkCH; } }

        /// <summary>
        /// 控件的功能提示
        /// </summary>
        [System.ComponentModel.Description("控件的功能提示")]
        public string JumpHint { set { _JumpHint = value; } get { return _JumpHint; } }

        private void FunctionHintJumpLink_MouseEnter(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolTip tt = new System.Windows.Forms.ToolTip //配置动态提示框
            {
                AutoPopDelay = 5000,
                InitialDelay = 500,
                ReshowDelay = 500,
                ShowAlways = true
            };

            string tip = _JumpHint;
            tt.SetToolTip(this, tip);
        }

        private void FunctionHintJumpLink_Click(object sender, EventArgs e)
        {
            try
            {
                if(LanguageHelper.LanguageType==LanguageType.ZHCN)
                {
                    System.Diagnostics.Process.Start(LinkCH);
                }
                else
                {
                    if (string.IsNullOrEmpty(LinkEN))
                        LinkEN = "https://drive.google.com/drive/folders/FOLDER_ID?usp=sharing";
                    System.Diagnostics.Process.Start(LinkEN);
                }
                 
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(InformationFailureTips.ToString());
            }
        }


        #region 组件设计器生成的代码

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
