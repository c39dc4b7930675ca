/*
 * Holds the settings for a home view: whether its title is shown, and two data entries, each a key
 * paired with a parse string. Every property is a plain get/set over a private field with no
 * checks or change notification, so any value, including null, is stored as given.
 */
using Melvolin.Framework.Core.Modular.Data.ToData.Entity.Parse;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Modular.JY61N_HomeView.Entiry
{
    /// <summary>
    /// New instances start with the title hidden and all four strings empty rather than null.
    /// XmlIgnore is placed only on the private fields; the public properties carry no such
    /// attribute.
    /// </summary>
    public  class UJY61NHomeViewConfig
    {
        [System.Xml.Serialization.XmlIgnore]
        private bool _titleVisible = false;
        /// <summary>
        /// 标题显示
        /// </summary>
        public bool titleVisible { get => _titleVisible; set
            {
                _titleVisible = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private string _data1Key = "";
        /// <summary>
        /// 数据1
        /// </summary>
        public string data1Key
        {
            // The setter stores the value unchanged, so a consumer must handle null or empty keys
            // itself.
            get => _data1Key; set
            {
                _data1Key = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private string _data1Parse = "";
        /// <summary>
        /// 数据1解析
        /// </summary>
        public string data1Parse
        {
            get => _data1Parse; set
            {
                _data1Parse = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private string _data2Key = "";
        /// <summary>
        /// 数据2
        /// </summary>
        public string data2Key
        {
            get => _data2Key; set
            {
                _data2Key = value;
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        private string _data2Parse = "";
        /// <summary>
        /// 数据2解析
        /// </summary>
        public string data2Parse
        {
            get => _data2Parse; set
            {
                _data2Parse = value;
            }
        }
    }
}
