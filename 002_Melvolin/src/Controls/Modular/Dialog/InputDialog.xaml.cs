/*
 * Input window bound to an InputDialogViewModel. The constructor makes the view model the
 * DataContext and puts the cursor in the input box. Both the button and releasing Return in the
 * text box simply close the window, leaving what was entered in DialogVM for whoever holds it.
 */
using System.Windows;
using System.Windows.Input;
namespace Melvolin.Controls.Modular.Dialog
{
    /// <summary>
    /// Interaction logic for InputDialog.xaml
    /// </summary>
    public partial class InputDialog : Window
    {
        public InputDialogViewModel DialogVM { get; set; }

        public InputDialog(InputDialogViewModel dialogVM)
        {
            InitializeComponent();
            this.DialogVM = dialogVM;
            this.DataContext = DialogVM;
            //将光标定位到文本框
            InputBox.Focus();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 当文本框中敲击回车键时，关闭窗口，并输出文本框中的内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                Close();
            }
        }
    }
}
