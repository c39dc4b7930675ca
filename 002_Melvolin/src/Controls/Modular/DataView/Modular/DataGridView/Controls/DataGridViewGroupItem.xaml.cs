/*
 * Code-behind for one device group in the grid view. SetDataContext binds the group to a
 * DataGridViewGroupItemModel and keeps the caller's key/value dictionary. The two offset buttons
 * walk the model's items and pass each offset-enabled key found in that dictionary to
 * DeviceDataSourceUtils.SetKeyOffset. The offset button row is shown only when at least one item
 * allows offsets. Wheel events over the inner list are re-raised on its parent, so scrolling
 * reaches the outer container. Until SetDataContext has run, both button handlers return at once.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melvolin.Controls.Modular.DataView.Modular.DataGridView.Entity;

namespace Melvolin.Controls.Modular.DataView.Modular.DataGridView.Controls
{
    /// <summary>
    /// 每个ListViewItem的用户控制（因为很类似listViewItem，故取这个名）
    /// </summary>
    public partial class DataGridViewGroupItem : UserControl
    {
        /// <summary>
        /// ListViewItem的ViewModel类（这是ViewModel设置为容易放上去的Model对象）
        /// </summary>
        private DataGridViewGroupItemModel ViewModel = null;
        /// <summary>
        /// “清除偏移”时需要用到
        /// </summary>
        private Dictionary<string, string> dataSource = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGridViewGroupItem()
        {

            InitializeComponent();

        }
        /// <summary>
        /// 设置数据源（在正式使用之前，一开始就会被调用）
        /// </summary>
        /// <param name="listViewItemModel">数据模型</param>
        /// <param name="dataSource">数据源</param>
        public void SetDataContext(DataGridViewGroupItemModel listViewItemModel, Dictionary<string, string> dataSource)
        {
            // DataContext and the ViewModel field point at the same model, so the offsetBtnVisible
            // change below reaches the bindings.
            DataContext = listViewItemModel;
            ViewModel = listViewItemModel;
            // The dictionary is kept by reference, not copied, so the offset calls in the handlers
            // act on the caller's own dictionary.
            this.dataSource = dataSource;
            // Visibility is only ever raised here, never reset. With items A (no offset), B
            // (offset) and C (no offset), the loop sets it to Visible at B and it stays Visible.
            // With no items, or no offset-enabled items, it keeps its Collapsed default.
            if ((ViewModel.uListViewDataItemModels != null))
            {
                for (int i = 0; i < ViewModel.uListViewDataItemModels.Count; i++)
                {
                    DataGridViewItemModel tempM = ViewModel.uListViewDataItemModels[i];
                    if (tempM.dataListViewItemConfig != null)
                    {
                        if (tempM.dataListViewItemConfig.EnableOffset)
                        {
                            ViewModel.offsetBtnVisible = Visibility.Visible;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// “清除偏移”按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
            // Both guards cover clicks that happen before SetDataContext has run.
            if (ViewModel == null)
            {
                return;
            }
            if (dataSource == null)
            {
                return;
            }
            if (ViewModel.uListViewDataItemModels != null)
            {
                for (int i = 0; i < ViewModel.uListViewDataItemModels.Count; i++)
                {
                    DataGridViewItemModel tempM = ViewModel.uListViewDataItemModels[i];
                    if (tempM.dataListViewItemConfig != null)
                    {
                        if (tempM.dataListViewItemConfig.EnableOffset)
                        {
                            if (tempM.dataListViewItemConfig.Key != null)
                            {
                                // Keys the dictionary does not hold are skipped, so SetKeyOffset
                                // only receives keys present in dataSource.
                                if (dataSource.ContainsKey(tempM.dataListViewItemConfig.Key))
                                {
                                    // Each qualifying key gets the offset argument "0".
                                    Melvolin.Framework.Core.Modular.Sensor.Device.Utils.DeviceDataSourceUtils.SetKeyOffset(dataSource, tempM.dataListViewItemConfig.Key, "0");
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// “设置偏移”按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
            if (ViewModel.uListViewDataItemModels != null)
            {
                for (int i = 0; i < ViewModel.uListViewDataItemModels.Count; i++)
                {
                    DataGridViewItemModel tempM = ViewModel.uListViewDataItemModels[i];
                    if (tempM.dataListViewItemConfig != null)
                    {
                        if (tempM.dataListViewItemConfig.EnableOffset)
                        {
                            if (tempM.dataListViewItemConfig.Key != null)
                            {
                                if (dataSource.ContainsKey(tempM.dataListViewItemConfig.Key))
                                {
                                    // Unlike the clear handler, this passes the key's present
                                    // value in dataSource, read at the moment of the click. For a
                                    // key holding "12.5", the call receives "12.5".
                                    Melvolin.Framework.Core.Modular.Sensor.Device.Utils.DeviceDataSourceUtils.SetKeyOffset(dataSource, tempM.dataListViewItemConfig.Key, dataSource[tempM.dataListViewItemConfig.Key]);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void DataListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Only unhandled events are forwarded. Marking the original as handled keeps the inner
            // list from consuming the wheel itself.
            if (!e.Handled)
            {
                e.Handled = true;
                // A fresh MouseWheelEventArgs is needed because the original is now marked
                // handled. Raising MouseWheelEvent on the parent lets it bubble upward from there
                // to the enclosing containers.
                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = MouseWheelEvent;
                eventArg.Source = sender;
                // Requires sender to be a Control whose logical Parent is a UIElement.
                var parent = ((Control)sender).Parent as UIElement;
                parent.RaiseEvent(eventArg);
            }
        }
    }
}
