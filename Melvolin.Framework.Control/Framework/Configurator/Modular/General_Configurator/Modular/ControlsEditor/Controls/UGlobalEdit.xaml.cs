/*
 * Binds the whole SetEditConfig to the view and forwards the append-group click to the
 * USetEditCtrl given in SetDataContext; until that call the click does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Controls;
using Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls
{
    /// <summary>
    /// UGlobalEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UGlobalEdit : UserControl
    {
        private USetEditCtrl uSetEditCtrl;
        public UGlobalEdit()
        {
            InitializeComponent();
        }

        public void SetDataContext(SetEditConfig setEditConfig, USetEditCtrl uSetEditCtrl)
        {
            DataContext = setEditConfig;
            this.uSetEditCtrl = uSetEditCtrl;
        }

        private void AppendGroup_Click(object sender, RoutedEventArgs e)
        {
            if (uSetEditCtrl != null)
            {
                // No DataContext check here, because appending a group does not depend on a
                // selected item.
                uSetEditCtrl.appendGroup();
            }
        }
    }
}
