/*
 * Code-behind for the UEditHelper control; its constructor only loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls
{
    /// <summary>
    /// UEditHelper.xaml 的交互逻辑
    /// </summary>
    public partial class UEditHelper : UserControl
    {
        public UEditHelper()
        {
            InitializeComponent();
        }
    }
}
