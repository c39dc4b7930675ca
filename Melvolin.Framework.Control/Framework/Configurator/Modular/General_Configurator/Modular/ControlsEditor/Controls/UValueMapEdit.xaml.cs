/*
 * Grid editor for a list of ValueMap entries that only supports deleting the selected row. The
 * list is assigned to a VMEWData object, which becomes the DataContext once the XAML is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls
{
    /// <summary>
    /// UValueMapEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UValueMapEdit : UserControl
    {
        public UValueMapEdit(List<ValueMap> valueMaps)
        {
            vMEWData.valueList = valueMaps;

            InitializeComponent();
            this.DataContext = vMEWData;
        }
        VMEWData vMEWData = new VMEWData();

        /// <summary>
        /// 删除此行
        /// </summary>
        private void DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            int index = ContentDataGrid.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, and the lower bound rejects that.
            if (index >= 0 && index < vMEWData.valueList.Count)
            {
                vMEWData.valueList.RemoveAt(index);

                vMEWData.NotifyPropertyChange("valueList");

                // Nothing here renumbers the entries after a delete. Resetting ItemsSource makes
                // the grid drop the removed row.
                ContentDataGrid.ItemsSource = null;
                ContentDataGrid.ItemsSource = vMEWData.valueList;
            }
        }
    }
}
