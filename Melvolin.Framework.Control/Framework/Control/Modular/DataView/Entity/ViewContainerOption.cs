/*
 * Holds the options for a view container: the per-tab configurations and the list of data view
 * instances. Both lists start empty rather than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.Control.Modular.DataView.Entity
{
    /// <summary>
    /// ViewContainer的选项
    /// </summary>
    public class ViewContainerOption : BaseViewModel
    {
        /// <summary>
        /// Tab卡信息
        /// </summary>
        [XmlIgnore]
        private List<TabItemViewConfig> _tabItemViewConfigs = new List<TabItemViewConfig>();
        /// <summary>
        /// Tab卡信息
        /// </summary>
        public List<TabItemViewConfig> tabItemViewConfigs
        {
            get
            {
                return _tabItemViewConfigs;
            }
            set
            {
                // Only a different list reference is stored, and no change notification is raised
                // in either case.
                if (_tabItemViewConfigs != value)
                {
                    _tabItemViewConfigs = value;
                }
            }
        }

        /// <summary>
        /// DataView列表
        /// </summary>
        public List<IDataView> DataViewList { get; set; } = new List<IDataView>();
    }

}
