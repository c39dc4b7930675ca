/*
 * A WPF user control for one data field; its DataContext is the DataGridViewItemModel handed to
 * SetDataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Controls.Modular.DataView.Modular.DataGridView.Controls
{
    /// <summary>
    /// DataGridViewItem.xaml 的交互逻辑
    /// </summary>
    public partial class DataGridViewItem : System.Windows.Controls.UserControl
    {
        public DataGridViewItem()
        {
            InitializeComponent();
        }


        /// <summary>
        /// DataGridViewModel calls this before filling in the model's fields.
        /// </summary>
        public void SetDataContext(DataGridViewItemModel dataItemModel)
        {
            DataContext = dataItemModel;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
    }
}
