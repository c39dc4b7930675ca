/*
 * Bindable state for one device group in the grid view: device name, title and offset-button
 * visibility, column count, and the list of item models the group shows. Each setter stores its
 * value and raises NotifyPropertyChange with the property's own name, so bindings refresh. The
 * item list is filled by other code. DataGridViewGroupItem reads it when deciding whether to show
 * the offset buttons and when running them.
 */
using System.Collections.Generic;
using System.Windows;
using Melvolin.Framework.Core.Modular.Sensor.Modular.View.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Modular;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Modular.ToolTipInfoView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.DeviceService;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Modular.DataGridView.Controls
{
    /// <summary>
    /// 每个ListViewItem的ViewModel类。
    /// </summary>
    public class DataGridViewGroupItemModel:BaseViewModel
    {
        private string _deviceName = "";
        public string deviceName
        {
            get
            {
                return _deviceName;
            }
            set
            {
                _deviceName = value;
                // The string passed must match the property name exactly, or bindings on
                // deviceName are not refreshed. The same holds for every other setter here.
                NotifyPropertyChange("deviceName");
            }
        }
        private Visibility _titleVisible = Visibility.Visible;
        public Visibility titleVisible
        {
            get
            {
                return _titleVisible;
            }
            set
            {
                _titleVisible = value;
                NotifyPropertyChange("titleVisible");
            }
        }

        private Visibility _offsetBtnVisible =Visibility.Collapsed;
        /// <summary>
        /// Starts collapsed. SetDataContext makes it visible when an item allows offsets; the change
        /// notification shows it after the binding has read it.
        /// </summary>
        public Visibility offsetBtnVisible
        {
            get
            {
                return _offsetBtnVisible;
            }
            set
            {
                _offsetBtnVisible = value;
                NotifyPropertyChange("offsetBtnVisible");
            }
        }

        /// <summary>
        /// Defaults to 4, the same value as the default of DataGridViewOption.Cols.
        /// </summary>
        private int _colDefine = 4;
        public int colDefine
        {
            get
            {
                return _colDefine;
            }
            set
            {
                _colDefine = value;
                NotifyPropertyChange("colDefine");
            }
        }

        /// <summary>
        /// A plain public List field, so adding or removing items raises no change notification.
        /// Its contents should be in place before DataGridViewGroupItem.SetDataContext reads them
        /// to decide the offset button visibility.
        /// </summary>
        public List<DataGridViewItemModel> uListViewDataItemModels = new List<DataGridViewItemModel>();

    }
}
