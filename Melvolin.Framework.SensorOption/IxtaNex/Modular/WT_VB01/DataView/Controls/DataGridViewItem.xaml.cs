/*
 * A WPF user control that displays one data item: the caller passes a model to SetDataContext,
 * which becomes the binding source, and a text-changed handler resizes the value box's font.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.SensorOption;
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.IxtaNex.Modular.WT_VB01.DataView.Controls
{
    /// <summary>
    /// DataGridViewItem.xaml 的交互逻辑
    /// </summary>
    public partial class DataGridViewItem : UserControl
    {
        public DataGridViewItem()
        {
            // Builds the named XAML elements such as ValueTextBox, so it must run before anything
            // touches them.
            InitializeComponent();
        }

        public void SetDataContext(DataGridViewItemModel dataItemModel)
        {
            this.DataContext = dataItemModel;
        }

        /// <summary>
        /// Shrinks the font once the value grows past 12 characters; it is never enlarged again for
        /// shorter text.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            string content = this.ValueTextBox.Text;
            if (content!=null)
            {
                if (content.Length > 12)
                {
                    // The size is fixed rather than scaled, so a 13-character value and a
                    // 40-character value get the same font.
                    ValueTextBox.FontSize = 16;
                }
            }
        }
    }
}
