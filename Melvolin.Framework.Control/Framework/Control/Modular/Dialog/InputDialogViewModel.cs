/*
 * Holds the text, value and title for the input dialog. Each setter raises NotifyPropertyChange
 * with the property name only when it receives a different string.
 */
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.Control.Modular.Dialog
{
    public class InputDialogViewModel : BaseViewModel
    {
        private string _Text;
        /// <summary>
        /// _Value and _Title are public, so assigning them directly changes the value without any
        /// change notification.
        /// </summary>
        public string _Value;
        public string _Title;

        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                // Strings compare by value, so setting the same text again raises nothing.
                if (this._Text != value)
                {
                    this._Text = value;
                    NotifyPropertyChange("Text");
                }
            }
        }

        public string Value
        {
            get { return _Value; }
            set
            {
                if (_Value != value)
                {
                    _Value = value;
                    NotifyPropertyChange("Value");
                }
            }
        }

        public string Title
        {
            get { return _Title; }
            set 
            {
                if(_Title!=value)
                {
                    _Title = value;
                    NotifyPropertyChange("Title");
                }
            }
        }
    }
}
