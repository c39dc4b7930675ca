/*
 * View model for one data cell: its field name, value text and unit suffix, each raising change
 * notification. dataListViewItemConfig holds the item's CalcOption, whose Key and CsScript
 * AutoUpdate uses to compute dataValue.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;
using System.Windows;

namespace Melvolin.IxtaNex.Modular.WT_VB01.DataView.Controls
{
    public class DataGridViewItemModel : BaseViewModel
    {
        private string _suffix = "";
        /// <summary>
        /// Displays "0" until AutoUpdate writes the first computed text.
        /// </summary>
        private string _dataValue = "0";
        private string _fieldName = "字段名称";

        public CalcOption dataListViewItemConfig = new CalcOption();

        public string suffix
        {
            get
            {
                return _suffix;
            }
            set
            {
                _suffix = value;
                NotifyPropertyChange("suffix");
            }
        }
        public string dataValue
        {
            get
            {
                return _dataValue;
            }
            set
            {
                _dataValue = value;
                NotifyPropertyChange("dataValue");
            }
        }
        public string fieldName
        {
            get
            {
                return _fieldName;
            }
            set
            {
                _fieldName = value;
                NotifyPropertyChange("fieldName");
            }
        }
    }
}
