/*
 * Edits one ControlGroupConfig. SetDataContext binds the group and keeps the USetEditCtrl owner.
 * Append Control and Delete Group pass the bound group to that owner's AppendControl or
 * DeleteGroup. Both show a prompt while no group is bound, and delete also needs OK in a
 * confirmation box.
 */
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Controls;
using Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls
{
    /// <summary>
    /// UGroupEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UGroupEdit : UserControl
    {
        private USetEditCtrl uSetEditCtrl;
        public UGroupEdit()
        {
            InitializeComponent();
        }
        public void SetDataContext(ControlGroupConfig groupConfig, USetEditCtrl uSetEditCtrl)
        {
            DataContext = groupConfig;
            this.uSetEditCtrl = uSetEditCtrl;

        }
        private void AppendControl_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext == null)
            {
                MessageBox.Show("请先选择组");
                return;
            }
            // Without an owner from SetDataContext the click is ignored silently.
            if (uSetEditCtrl != null)
            {
                // DataContext must be a ControlGroupConfig here; only null is checked before the
                // cast.
                uSetEditCtrl.AppendControl((ControlGroupConfig) DataContext);
            }
        }

        private void DeleteGroup_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext == null)
            {
                MessageBox.Show("请先选择组");
                return;
            }
            MessageBoxResult messageBoxResult = MessageBox.Show("您确定要删除这个配置组吗？", "提示：", MessageBoxButton.OKCancel);
            if (messageBoxResult == MessageBoxResult.OK && uSetEditCtrl != null)
            {
                // Same cast rule as AppendControl; Cancel leaves the group untouched.
                uSetEditCtrl.DeleteGroup((ControlGroupConfig)DataContext);
            }
        }
    }
}
