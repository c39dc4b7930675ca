/*
 * Hosts any given UserControl editor as the whole content of a 600-high window centered on screen;
 * callers open it with ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Windows
{
    public class EditWindow : Window
    {

        public EditWindow(UserControl contronl)
        {
            // 窗体内部无界面元素直接添加使用
            this.Content = contronl;

            this.Title = "设置编辑";
            this.Width = double.NaN;
            this.Height = 600d;
            //设置窗口的游起始位置为屏幕的中央
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;

        }
    }
}
