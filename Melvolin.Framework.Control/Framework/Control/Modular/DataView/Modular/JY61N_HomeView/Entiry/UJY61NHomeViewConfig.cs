/*
 * Configuration with a title-visibility flag and two key/parse string pairs, each exposed as a
 * public property over a private field. The flag starts false and the strings start empty.
 * XmlIgnore sits only on the private fields, which XmlSerializer does not write anyway; the public
 * properties carry none.
 */
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.JY61N_HomeView.Entiry
{
    /// JY61N配置
    public class UJY61NHomeViewConfig
    {
        [XmlIgnore]
        private bool _titleVisible;
        public bool titleVisible { get => _titleVisible; set => _titleVisible = value; }
        public string data1Key { get => _data1Key; set => _data1Key = value; }
        public string data1Parse { get => _data1Parse; set => _data1Parse = value; }


        public string data2Key { get => _data2Key; set => _data2Key = value; }
        public string data2Parse { get => _data2Parse; set => _data2Parse = value; }

        [XmlIgnore]
        private string _data1Key = "";
        [XmlIgnore]
        private string _data1Parse = "";
        [XmlIgnore]
        private string _data2Parse = "";
        [XmlIgnore]
        private string _data2Key = "";
    }
}
