/*
 * Holds the settings for one tab: its view type, title, display order and the JY61N home view
 * settings. The first three setters raise change notification through the base view model so bound
 * UI refreshes; the JY61N settings property does not.
 */
using System.Xml.Serialization;
using Melvolin.Framework.Control.Modular.DataView.Enum;
using Melvolin.Framework.Control.Modular.DataView.Modular.JY61N_HomeView.Entiry;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.Control.Modular.DataView.Entity
{
    /// <summary>
    /// 标签项视图配置
    /// </summary>
    public class TabItemViewConfig : BaseViewModel
    {
        /// <summary>
        /// 视图类型
        /// </summary>
        [XmlIgnore]
        private ItemViewType _itemViewType;
        /// <summary>
        /// 视图类型
        /// </summary>
        public ItemViewType itemViewType
        {
            get
            {
                return _itemViewType;
            }
            set
            {
                _itemViewType = value;
                // The string passed must equal the property name exactly, otherwise bindings on
                // itemViewType are not told of the change.
                NotifyPropertyChange("itemViewType");
            }
        }

        /// <summary>
        /// 视图标题
        /// </summary>
        [XmlIgnore]
        private string _tabItemName = "实时数据";
        /// <summary>
        /// 视图标题
        /// </summary>
        public string tabItemName
        {
            get
            {
                return _tabItemName;
            }
            set
            {
                _tabItemName = value;
                NotifyPropertyChange("tabItemName");
            }
        }
        /// <summary>
        /// 显示的顺序
        /// </summary>
        [XmlIgnore]
        private int _sort = 99;
        /// <summary>
        /// 显示的顺序
        /// </summary>
        public int sort
        {
            get
            {
                return _sort;
            }
            set
            {
                _sort = value;
                NotifyPropertyChange("sort");
            }
        }

        /// <summary>
        /// JY61N首页视图配置
        /// </summary>
        [XmlIgnore]
        private UJY61NHomeViewConfig _JY61NHomeViewConfig = new UJY61NHomeViewConfig();
        /// <summary>
        /// JY61N首页视图配置
        /// </summary>
        public UJY61NHomeViewConfig JY61NHomeViewConfig
        {
            get
            {
                // Starts as a fresh instance, so reading it on a new config never returns null
                // unless null was assigned.
                return _JY61NHomeViewConfig;
            }
            set
            {
                // Assigning here raises no notification, so a binding to this property keeps
                // showing the previous instance until it reads the property again.
                _JY61NHomeViewConfig = value;
            }
        }
    }

}
