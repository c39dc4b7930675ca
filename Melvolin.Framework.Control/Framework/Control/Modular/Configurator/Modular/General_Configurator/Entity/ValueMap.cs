/*
 * Pairs a stored value with the text shown for it, and notifies bindings when either one changes.
 */
using System;
using Melvolin.Framework.Core.Modular.WPF;
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity
{
    /// <summary>
    /// 值映射
    /// </summary>
    public class ValueMap : BaseViewModel
    {
        [XmlIgnore]
        string _value;
        [XmlIgnore]
        string _text;

        public string value
        {
            get { return _value; }
            set
            {
                // The fields start null, so the first non-null assignment always counts as a
                // change and notifies.
                if (!value.Equals(_value))
                {
                    _value = value;
                    NotifyPropertyChange("value");
                }
            }
        }
        public string text
        {
            get { return _text; }
            set
            {
                if (!value.Equals(_text))
                {
                    _text = value;
                    NotifyPropertyChange("text");
                }
            }
        }

        #region 构造函数
        public ValueMap(string value,string text)
        {
            // Goes through the setters, so construction raises notifications too.
            this.value = value;
            this.text = text;
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create items when reading a
        /// valueList back.
        /// </summary>
        public ValueMap()
        {
        }
        #endregion
    }
}
