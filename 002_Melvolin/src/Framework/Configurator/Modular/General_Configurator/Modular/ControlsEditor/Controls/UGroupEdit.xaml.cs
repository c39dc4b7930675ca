/*
 * Edit panel for one control group, bound to a ControlGroupConfig by SetDataContext, which also
 * keeps the USetEditCtrl that makes the real changes. Both buttons first check that a group is
 * bound, then hand it to the controller to append a control or, after an OK/Cancel confirmation,
 * to delete the group.
 */
using System.Windows;
using System.Windows.Controls;
using Melvolin.Controls.Modular.Configurator.Modular.General_Configurator.Entity;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Controls;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls
{
    /// <summary>
    /// UGroupEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UGroupEdit : UserControl
    {
        public UGroupEdit()
        {

            InitializeComponent();
        }

        public void SetDataContext(ControlGroupConfig groupConfig, USetEditCtrl uSetEditCtrl)
        {
            this.DataContext = groupConfig;
            this.uSetEditCtrl = uSetEditCtrl;
        }

        /// <summary>
        /// 添加控件
        /// </summary>
        USetEditCtrl uSetEditCtrl;
        private void AppendControl_Click(object sender, RoutedEventArgs e)
        {
            // A null DataContext means no group is bound, so the user is asked to select one
            // instead.
            if( this.DataContext==null )
            {
                MessageBox.Show("请先选择组");
            }
            else if (uSetEditCtrl != null)
            {
                uSetEditCtrl.AppendControl((ControlGroupConfig)this.DataContext);
            }
        }

        /// <summary>
        /// 删除组、并分组中的所有控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteGroup_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext == null)
            {
                MessageBox.Show("请先选择组");
            }
            else if (MessageBox.Show("您确定要删除这个配置组吗？", "提示：", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // The confirmation is shown even when no controller is set, and in that case OK
                // does nothing.
                if (uSetEditCtrl != null)
                {
                    uSetEditCtrl.DeleteGroup((ControlGroupConfig)this.DataContext);
                }
            }
        }
    }
}
