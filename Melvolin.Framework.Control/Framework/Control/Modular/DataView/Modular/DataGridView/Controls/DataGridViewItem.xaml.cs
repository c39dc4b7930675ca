/*
 * Code-behind for one value tile: it binds a DataGridViewItemModel as its DataContext and shrinks
 * the value text box font when the text grows long.
 */
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls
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

        public void SetDataContext(DataGridViewItemModel dataItemModel)
        {
            this.DataContext = dataItemModel;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            string content = ValueTextBox.Text;
            // Text longer than 12 characters sets the font size to 16; nothing here enlarges it
            // again for shorter text.
            if (content != null && content.Length > 12)
            {
                ValueTextBox.FontSize = 16;
            }
        }
    }
}
