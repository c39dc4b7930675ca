/*
 * Holds a data view container's tab configurations and the IDataView instances it currently shows,
 * as a BaseViewModel.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Entity
{
    public class ViewContainerOption : BaseViewModel
    {
        public List<TabItemViewConfig> tabItemViewConfigs{
            get => _tabItemViewConfigs; 
            set
            {
                // The backing list is swapped only when a different list reference is assigned.
                // Assigning the same instance again leaves it as is, and the setter raises no
                // change notification.
                if (_tabItemViewConfigs != value)
                {
                    _tabItemViewConfigs = value;
                }
            }
        }

        [XmlIgnore]
        private List<TabItemViewConfig> _tabItemViewConfigs = new List<TabItemViewConfig>();

        /// <summary>
        /// 当前数据视图列表
        /// </summary>
        public List<IDataView> DataViewList { get; set; } = new List<IDataView>();
    }
}
