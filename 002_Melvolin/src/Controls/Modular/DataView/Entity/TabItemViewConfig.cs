/*
 * Holds the settings for one tab: its view type, title, sort key and a nested home-view config.
 * XmlSerializer writes and reads these settings through the public properties.
 */
using System.Xml.Serialization;
using Melvolin.Controls.Modular.DataView.Enum;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Entity
{
    public class TabItemViewConfig : BaseViewModel
    {
        /// <summary>
        /// Each setter passes the property name to NotifyPropertyChange as a literal string, so
        /// renaming a property means updating that string too.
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
                NotifyPropertyChange("itemViewType");
            }
        }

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
        /// Unlike the other properties, this setter raises no change notification.
        /// </summary>
        public Modular.JY61N_HomeView.Entiry.UJY61NHomeViewConfig JY61NHomeViewConfig
        {
            get
            {
                return _JY61NHomeViewConfig;
            }
            set
            {
                _JY61NHomeViewConfig = value;
            }
        }

        /// <summary>
        /// XmlSerializer skips private fields, so the values reach the XML only through the public
        /// properties above. The initializers here stay in effect when an element is absent from
        /// the file.
        /// </summary>
        [XmlIgnore]
        private ItemViewType _itemViewType = ItemViewType.DataListView;

        [XmlIgnore]
        private string _tabItemName = "实时数据";

        [XmlIgnore]
        private int _sort = 99;

        [XmlIgnore]
        private Modular.JY61N_HomeView.Entiry.UJY61NHomeViewConfig _JY61NHomeViewConfig = new Modular.JY61N_HomeView.Entiry.UJY61NHomeViewConfig();
    }
}
