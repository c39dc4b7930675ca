/*
 * View model holding a dialog's prompt text, input value and title. Each setter stores the new
 * value and raises a change notification through the base class only when the value actually
 * differs, so assigning an unchanged value triggers no binding refresh.
 */
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.Dialog
{
    /// <summary>
    /// 输入对话框 视图模型
    /// </summary>
    public class InputDialogViewModel : BaseViewModel
    {
        /// <summary>
        /// 提示文本
        /// </summary>
        private string _Text;
        /// <summary>
        /// 提示文本
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set
            {
                if (_Text != value)
                {
                    _Text = value;
                    // The name passed here must match the property name exactly, or bound controls
                    // will not pick up the change.
                    NotifyPropertyChange("Text");
                }
            }
        }


        /// <summary>
        /// 初始化文本
        /// </summary>
        public string _Value;
        /// <summary>
        /// 初始化文本
        /// </summary>
        public string Value
        {
            get { return _Value; }
            set {
                if (_Value != value)
                {
                    _Value = value;
                    NotifyPropertyChange("Value");
                }
            }
        }

        /// <summary>
        /// 对话框的标题
        /// </summary>
        public string _Title;
        /// <summary>
        /// 对话框的标题
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set {
                if (_Title != value)
                {
                    _Title = value;
                    NotifyPropertyChange("Title");
                }
            }
        }

        /// <summary>
        /// All three properties start as null until a caller assigns them.
        /// </summary>
        public InputDialogViewModel() { 
        }
    }

}
