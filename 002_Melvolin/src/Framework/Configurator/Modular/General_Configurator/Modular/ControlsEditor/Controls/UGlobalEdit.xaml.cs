/*
 * Edit panel for the global settings. SetDataContext binds it to a SetEditConfig and keeps the
 * USetEditCtrl, and the append-group button passes the request to that controller; until
 * SetDataContext has run, the button does nothing.
 */
using Melvolin.Controls.UI.Configurator.UIEditor.Container;
using Melvolin.Framework.Core.UI.WPF.Entity.Control;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Controls.Modular.Configurator.Modular.General_Configurator.Entity;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Controls;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls
{
    /// <summary>
    /// UGlobalEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UGlobalEdit : UserControl
    {
        public UGlobalEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The XAML bindings resolve against setEditConfig, while uSetEditCtrl is kept only so the
        /// button click can be forwarded.
        /// </summary>
        public void SetDataContext(SetEditConfig setEditConfig, USetEditCtrl uSetEditCtrl)
        {
            this.DataContext = setEditConfig;
            this.uSetEditCtrl = uSetEditCtrl;
        }
        
        /// <summary>
        /// 添加 UI 配置 组
        /// </summary>
        USetEditCtrl uSetEditCtrl;
        private void AppendGroup_Click(object sender, RoutedEventArgs e)
        {
            if( uSetEditCtrl!=null)
            {
                uSetEditCtrl.appendGroup();
            }
        }
    }
}
