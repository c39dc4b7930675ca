/*
 * View model for one device panel: its title text and visibility, the offset button's visibility
 * and the column count, with each setter raising change notification through BaseViewModel.
 */
using Melvolin.Framework.Core.Modular.WPF;
using System.Collections.Generic;
using System.Windows;

namespace Melvolin.IxtaNex.Modular.WT_VB01.DataView.Controls
{
    public class DataGridViewGroupItemModel : BaseViewModel
    {
        private string _deviceName = "";

        /// <summary>
        /// These setters raise change notification, so values set after binding reach the view.
        /// </summary>
        public string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; NotifyPropertyChange("deviceName"); }
        }

        /// <summary>
        /// Plain field with no notification, filled by AddDevice and read by the panel and
        /// AutoUpdate; adding to this list does not notify the view.
        /// </summary>
        public List<DataGridViewItemModel> uListViewDataItemModels = new List<DataGridViewItemModel>();
        private Visibility _titleVisible;

        public Visibility titleVisible
        {
            get { return _titleVisible; }
            set { _titleVisible = value; NotifyPropertyChange("titleVisible"); }
        }
        /// <summary>
        /// Starts collapsed and is shown once any item enables offset.
        /// </summary>
        private Visibility _offsetBtnVisible = Visibility.Collapsed;

        public Visibility offsetBtnVisible
        {
            get { return _offsetBtnVisible; }
            set { _offsetBtnVisible = value; NotifyPropertyChange("offsetBtnVisible"); }
        }
        /// <summary>
        /// Defaults to 4; AddDevice overwrites it with the option's Cols, or 3 when that is not
        /// positive.
        /// </summary>
        private int _colDefine = 4;

        public int colDefine
        {
            get { return _colDefine; }
            set { _colDefine = value; NotifyPropertyChange("colDefine"); }
        }

    }
}
