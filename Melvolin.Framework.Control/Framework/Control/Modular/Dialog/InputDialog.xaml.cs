/*
 * Input window whose DataContext is the InputDialogViewModel passed to its constructor. The button
 * and the Enter key both just close it, without setting DialogResult.
 */
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.Language.Entity;
using System.Windows;
using System.Windows.Input;

namespace Melvolin.Framework.Control.Modular.Dialog
{
    /// <summary>
    /// InputDialog.xaml 的交互逻辑
    /// </summary>
    public partial class InputDialog : Window
    { 
        public InputDialogViewModel DialogVM { set;get; }
        public InputDialog(InputDialogViewModel dialogVM)
        {
            InitializeComponent();
            DialogVM = dialogVM;
            DataContext = DialogVM;
            InputBox.Focus();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TextBox_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // PreviewKeyUp fires on key release, so the window closes when Enter comes back up.
            if (e.Key == Key.Enter)
            {
                Close();
            }
        }
    }
}
