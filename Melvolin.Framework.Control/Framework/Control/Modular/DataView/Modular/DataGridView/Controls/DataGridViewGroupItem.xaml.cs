/*
 * Code-behind for one device group tile. SetDataContext hands in the group view model and the
 * device's key/value data dictionary, and the two offset buttons walk the group's item models and
 * call the device data utilities for each offset-enabled key. Clear passes "0" as the offset,
 * while Set passes the key's current value from the dictionary. Mouse-wheel events over the inner
 * list are re-raised on its parent, so scrolling reaches the outer container. Both button handlers
 * return early until SetDataContext has run, because they check these fields for null.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls
{
    /// <summary>
    /// DataGridViewGroupItem.xaml 的交互逻辑
    /// </summary>
    public partial class DataGridViewGroupItem : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Stays null until SetDataContext runs, and the button handlers do nothing while it is
        /// null.
        /// </summary>
        DataGridViewGroupItemModel ViewModel;
        /// <summary>
        /// The device's live data dictionary, the same object the caller holds; it is passed
        /// unchanged to the offset utility calls.
        /// </summary>
        Dictionary<string, string> dataSource;
        public DataGridViewGroupItem()
        {
            InitializeComponent();
        }

        public void SetDataContext(DataGridViewGroupItemModel listViewItemModel, Dictionary<string, string> dataSource)
        {
            this.DataContext = listViewItemModel;
            this.ViewModel = listViewItemModel;
            this.dataSource = dataSource;
            // Shows the offset buttons when any item enables offsets. It only ever sets Visible,
            // so the model's Collapsed default stands otherwise, and an empty item list changes
            // nothing.
            for (int i = 0; ViewModel.uListViewDataItemModels != null && i < ViewModel.uListViewDataItemModels.Count; i++)
            {
                DataGridViewItemModel model = ViewModel.uListViewDataItemModels[i];
                if (model.dataListViewItemConfig == null || !model.dataListViewItemConfig.EnableOffset)
                {
                    continue;
                }
                ViewModel.offsetBtnVisible = Visibility.Visible;
            }
        }

        private void ClearOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            if (dataSource == null)
            {
                return;
            }
            for (int i = 0; ViewModel.uListViewDataItemModels != null && i < ViewModel.uListViewDataItemModels.Count; i++)
            {
                DataGridViewItemModel model = ViewModel.uListViewDataItemModels[i];
                if (model.dataListViewItemConfig == null || !model.dataListViewItemConfig.EnableOffset)
                {
                    continue;
                }
                // Skips keys that are null or absent from the dictionary, so an item whose key the
                // device never reported gets no offset call.
                if(model.dataListViewItemConfig.Key != null && dataSource.ContainsKey(model.dataListViewItemConfig.Key))
                {
                    // 将偏移值设置为0
                    Core.Modular.Sensor.Device.Utils.DeviceDataSourceUtils.SetKeyOffset(dataSource, model.dataListViewItemConfig.Key, "0");
                }
                
            }
        }

        private void SetOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            if (dataSource == null)
            {
                return;
            }
            for (int i = 0; ViewModel.uListViewDataItemModels != null && i < ViewModel.uListViewDataItemModels.Count; i++)
            {
                DataGridViewItemModel model = ViewModel.uListViewDataItemModels[i];
                if (model.dataListViewItemConfig == null || !model.dataListViewItemConfig.EnableOffset)
                {
                    continue;
                }
                // Unlike the clear handler, this passes the key's current string value from the
                // dictionary as the offset.
                if (model.dataListViewItemConfig.Key != null && dataSource.ContainsKey(model.dataListViewItemConfig.Key))
                {
                    // 将偏移值设置为当前值
                    Core.Modular.Sensor.Device.Utils.DeviceDataSourceUtils.SetKeyOffset(dataSource, model.dataListViewItemConfig.Key, dataSource[model.dataListViewItemConfig.Key]);
                    
                }

            }
        }

        private void DataListBox_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                // Marks the preview event handled so the list box does not consume the wheel. It
                // then raises a new MouseWheel event with the same delta and timestamp on the
                // parent element, so the enclosing area scrolls.
                e.Handled = true;
                System.Windows.Input.MouseWheelEventArgs eventArg = new System.Windows.Input.MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = UIElement.MouseWheelEvent;
                eventArg.Source = sender;
                var parent = ((System.Windows.Controls.Control)sender).Parent as UIElement;
                parent.RaiseEvent(eventArg);
            }
        }
    }
}
