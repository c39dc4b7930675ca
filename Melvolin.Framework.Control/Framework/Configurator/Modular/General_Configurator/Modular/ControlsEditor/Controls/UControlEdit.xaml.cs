/*
 * Edits one ControlConfig in the controls editor. SetDataContext binds the config, keeps the
 * USetEditCtrl that owns the control list, and calls the config's EditInit. Delete asks for OK and
 * then passes the bound config to the owner's DeleteControl. The value-list and send-list buttons
 * each open a modal EditWindow around an editor for the config's valueList or sendData. Each
 * handler shows a prompt and stops while nothing is bound, so SetDataContext has to run before the
 * buttons do anything.
 */
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Controls;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Windows;
using Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls
{
    /// <summary>
    /// UControlEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UControlEdit : UserControl
    {
        /// <summary>
        /// Set only by SetDataContext; while it is null, a confirmed delete does nothing.
        /// </summary>
        private USetEditCtrl uSetEditCtrl;
        public UControlEdit()
        {
            InitializeComponent();
        }
        internal void SetDataContext(ControlConfig controlConfig, USetEditCtrl uSetEditCtrl)
        {
            DataContext = controlConfig;
            this.uSetEditCtrl = uSetEditCtrl;
            controlConfig.EditInit();
        }
        private void DeleteControl_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext == null)
            {
                MessageBox.Show("请先选择控件");
                return;
            }
            MessageBoxResult messageBoxResult = MessageBox.Show("您确定要删除这个控件吗？", "提示：",MessageBoxButton.OKCancel);
            // Cancel, or no owner from SetDataContext, leaves the control in place.
            if (messageBoxResult == MessageBoxResult.OK && uSetEditCtrl != null)
            {
                uSetEditCtrl.DeleteControl((ControlConfig) DataContext);
            }
        }

        private void ValueListButton_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext == null)
            {
                MessageBox.Show("请先选择控件");
                return;
            }
            // A DataContext of any other type makes the button do nothing, with no message.
            if (DataContext is ControlConfig)
            {
                EditWindow editWindow = new EditWindow(new UValueMapEdit(((ControlConfig) DataContext).valueList));
                // ShowDialog blocks until the editor window closes; the editor gets the config's
                // own list object.
                editWindow.ShowDialog();
            }
        }

        private void SendListButton_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext == null)
            {
                MessageBox.Show("请先选择控件");
                return;
            }
            if (DataContext is ControlConfig)
            {
                EditWindow editWindow = new EditWindow(new USendDataEdit(((ControlConfig)DataContext).sendData));
                editWindow.ShowDialog();
            }
        }
    }
}
