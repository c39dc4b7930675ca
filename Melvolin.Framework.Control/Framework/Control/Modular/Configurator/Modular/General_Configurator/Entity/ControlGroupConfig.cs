/*
 * Groups ControlConfig entries under one bilingual name with a sort key. SetEditConfig holds a
 * list of these groups, and each group keeps its controls in the public childrens field, which
 * XmlSerializer writes just like the properties. This class is not a view model, so its setters
 * raise no change notification and store a value only when it differs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity
{
    public class ControlGroupConfig
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name
        {
            get { return _name; }
            set
            {
                // Both names default to Chinese placeholder texts, and sort defaults to 0.
                if (!value.Equals(_name))
                {
                    _name = value;
                }
            }
        }
        /// <summary>
        /// 英文名称
        /// </summary>
        public string enName
        {
            get { return _enName; }
            set
            {
                if (!value.Equals(_enName))
                {
                    _enName = value;
                }
            }
        }
        /// <summary>
        /// 排序id
        /// </summary>
        public int sort
        {
            get { return _sort; }
            set
            {
                if (!value.Equals(_sort))
                {
                    _sort = value;
                }
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        string _name = "配置组名称";
        /// <summary>
        /// 名称
        /// </summary>
        string _enName = "配置组英文名称";
        /// <summary>
        /// 排序id
        /// </summary>
        int _sort = 0;

        /// <summary>
        /// 列表
        /// </summary>
        public List<ControlConfig> childrens = new List<ControlConfig>();
    }
}
