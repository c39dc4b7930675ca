/*
 * Hosts any user control as the whole content of a window centered on screen, with a fixed
 * settings-editor title, a height of 600 and the width left unset (NaN, WPF's Auto); UControlEdit
 * opens it with ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Windows
{
    public class EditWindow : Window
    {
        public EditWindow(UserControl contronl)
        {
            Content = contronl;
            Title = "设置编辑";
            Width = double.NaN;
            Height = 600;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void InitializeComponent()
        {
         
        }
    }
}
