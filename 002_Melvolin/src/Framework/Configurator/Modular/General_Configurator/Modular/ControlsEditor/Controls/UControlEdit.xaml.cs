/*
 * Lets the user act on the ControlConfig shown in this panel. SetDataContext binds the config and
 * remembers the owning USetEditCtrl. After that, the buttons delete the config through that owner,
 * or open its value list or send data in a modal EditWindow. Each handler first checks that a
 * config is bound and shows a message box if not, so SetDataContext must run before any button
 * does anything.
 */
using System.Windows;
using System.Windows.Controls;
using Melvolin.Controls.Modular.Configurator.Modular.General_Configurator.Entity;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Controls;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Windows;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls
{
    /// <summary>
    /// UControlEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UControlEdit : UserControl
    {
        /// <summary>
        /// Owner that performs the actual removal; it is null until SetDataContext runs, and while
        /// it is null a confirmed delete does nothing.
        /// </summary>
        private USetEditCtrl uSetEditCtrl;

        public UControlEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the config before calling EditInit on it, so the bindings and the later button
        /// handlers see the same object.
        /// </summary>
        internal void SetDataContext(ControlConfig controlConfig, USetEditCtrl uSetEditCtrl)
        {
            this.DataContext = controlConfig;
            this.uSetEditCtrl = uSetEditCtrl;
            controlConfig.EditInit();
        }

        private void DeleteControl_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext == null)
            {
                MessageBox.Show("请先选择控件");
                return;
            }
            // Removal happens only when the user presses OK in the confirmation box; Cancel leaves
            // everything unchanged.
            if (MessageBox.Show("您确定要删除这个控件吗？", "提示：", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                if (uSetEditCtrl != null)
                {
                    uSetEditCtrl.DeleteControl((ControlConfig)this.DataContext);
                }
            }
        }

        private void ValueListButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext == null)
            {
                MessageBox.Show("请先选择控件");
                return;
            }
            if (this.DataContext is ControlConfig)
            {
                UValueMapEdit uValueMapEdit = new UValueMapEdit(((ControlConfig)this.DataContext).valueList);
                EditWindow editWindow = new EditWindow(uValueMapEdit);
                // ShowDialog blocks until the editor window closes, so this handler returns only
                // after editing ends.
                editWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Same flow as ValueListButton_Click, but for the config's sendData.
        /// </summary>
        private void SendListButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext == null)
            {
                MessageBox.Show("请先选择控件");
                return;
            }
            if (this.DataContext is ControlConfig)
            {
                USendDataEdit uSendDataEdit = new USendDataEdit(((ControlConfig)this.DataContext).sendData);
                EditWindow editWindow = new EditWindow(uSendDataEdit);
                editWindow.ShowDialog();
            }
        }
    }
}
