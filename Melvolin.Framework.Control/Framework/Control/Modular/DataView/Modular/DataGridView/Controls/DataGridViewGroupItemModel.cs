/*
 * View model for one device group tile. It holds the device name, whether the title and the offset
 * buttons show, the column count, and the item models that both the group tile and
 * DataGridViewModel walk.
 */
using System.Collections.Generic;
using System.Windows;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls
{
    /// <summary>
    /// Per-device view model; its properties raise change notification, so values set after the
    /// DataContext reach the view.
    /// </summary>
    public class DataGridViewGroupItemModel : Core.Modular.WPF.BaseViewModel
    {


        /// <summary>
        /// 设备名称
        /// </summary>
        public string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; NotifyPropertyChange("deviceName"); }
        }
        string _deviceName = "";

        /// <summary>
        /// 设备名称显示状态
        /// </summary>
        public Visibility titleVisible {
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
        /// <summary>
        /// Has no initializer, so it starts as Visibility.Visible, the enum's zero value, until
        /// AddDevice assigns it.
        /// </summary>
        private Visibility _titleVisible;

        /// <summary>
        /// 偏移按钮显示状态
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
        /// Starts collapsed. SetDataContext or AddDevice switch it to Visible when an item enables
        /// offsets, and no code here switches it back.
        /// </summary>
        private Visibility _offsetBtnVisible = Visibility.Collapsed;

        /// <summary>
        /// 一行显示几列
        /// </summary>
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
        /// AddDevice always overwrites this with the option's column count, or with 3 when that
        /// count is zero or less.
        /// </summary>
        private int _colDefine = 4;

        /// <summary>
        /// A plain field with no change notification. AddDevice fills it, and the offset handlers
        /// and AutoUpdate read it.
        /// </summary>
        public List<DataGridViewItemModel> uListViewDataItemModels = new List<DataGridViewItemModel>();

    }
}
