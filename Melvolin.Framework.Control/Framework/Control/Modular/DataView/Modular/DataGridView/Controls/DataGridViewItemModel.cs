/*
 * View model for one value tile. The label, unit suffix and displayed value raise change
 * notification, so writes from AutoUpdate reach the bound view, and the model keeps its own copy
 * of the item's calculation options.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls
{
    public class DataGridViewItemModel : Core.Modular.WPF.BaseViewModel
    {
        /// <summary>
        /// 表格字段后缀
        /// </summary>
        public string suffix 
        {
            get { return _suffix; } 
            set { _suffix = value; NotifyPropertyChange("suffix"); } 
        }
        private string _suffix = "";

        /// <summary>
        /// 表格值
        /// </summary>
        public string dataValue 
        {
            get { return _dataValue; }
            set { _dataValue = value; NotifyPropertyChange("dataValue"); }
        }

        /// <summary>
        /// Shows "0" until AutoUpdate first writes a value.
        /// </summary>
        private string _dataValue = "0";

        /// <summary>
        /// 表格字段别名
        /// </summary>
        public string fieldName 
        {
            get { return _fieldName; }
            set { _fieldName = value; NotifyPropertyChange("fieldName"); }
        }

        private string _fieldName = "字段名称";

        /// <summary>
        /// 数据项绑定的数据
        /// </summary>
        public CalcOption dataListViewItemConfig = new CalcOption();

    }
}
