/*
 * A view model for one displayed field. Each setter stores the value and raises a change
 * notification under the property's own lower-case name, so the notified string must stay
 * identical to the property name. dataListViewItemConfig carries the settings that
 * DataGridViewModel.AutoUpdate reads to refresh the values.
 */
using System.Windows;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Modular.DataGridView.Controls
{
    public class DataGridViewItemModel : BaseViewModel
    {
        private string _suffix = "";

        public string suffix
        {
            get { return _suffix; }
            set 
            {
                _suffix = value;
                this.NotifyPropertyChange("suffix");
            }
        }

        private string _dataValue = "0";

        public string dataValue
        {
            get { return _dataValue; }
            set
            {
                _dataValue = value;
                this.NotifyPropertyChange("dataValue");
            }
        }

        /// <summary>
        /// Starts at "0", the same text AutoUpdate treats as no description, which matches the
        /// collapsed visibility below.
        /// </summary>
        private string _describe = "0";

        public string describe
        {
            get { return _describe; }
            set
            {
                _describe = value;
                this.NotifyPropertyChange("describe");
            }
        }

        private Visibility _describeVisibility = Visibility.Collapsed;

        public Visibility describeVisibility
        {
            get { return _describeVisibility; }
            set
            {
                _describeVisibility = value;
                this.NotifyPropertyChange("describeVisibility");
            }
        }

        private string _fieldName = "字段名称";

        public string fieldName
        {
            get { return _fieldName; }
            set
            {
                _fieldName = value;
                this.NotifyPropertyChange("fieldName");
            }
        }

        /// <summary>
        /// AutoUpdate reads Key, CsScript, DescribeKey and EnableOffset from this object on every
        /// pass.
        /// </summary>
        public CalcOption dataListViewItemConfig = new CalcOption();

        public DataGridViewItemModel()
        {
        }
    }
}
