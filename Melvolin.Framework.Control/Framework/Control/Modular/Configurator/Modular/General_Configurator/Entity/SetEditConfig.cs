/*
 * Is the root of a general configuration: its name, version text, remark, creation time, grid
 * column count, row height and hex display flag, plus the list of ControlGroupConfig groups that
 * each hold their ControlConfig entries. All setters store the value as given, with no comparison
 * and no change notification. This makes the class a plain data holder for XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity
{
    public class SetEditConfig
    {
        /// <summary>
        /// 配置名称
        /// </summary>
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// 配置名称
        /// </summary>
        [XmlIgnore]
        string _name = "通配配置";

        /// <summary>
        /// 配置版本
        /// </summary>
        public string version
        {
            get { return _version; }
            set
            {
                _version = value;
            }
        }

        /// <summary>
        /// 配置版本
        /// </summary>
        [XmlIgnore]
        string _version = "1.0";

        /// <summary>
        /// 配置说明
        /// </summary>
        public string rmk
        {
            // rmk defaults to a Chinese creator-prefix text.
            get { return _rmk; }
            set
            {
                _rmk = value;
            }
        }

        /// <summary>
        /// 配置说明
        /// </summary>
        [XmlIgnore]
        string _rmk = "创建人：";

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime cdatetime
        {
            // Without an assignment, cdatetime stays at default(DateTime), which is
            // DateTime.MinValue, because the field has no initializer.
            get { return _cdatetime; }
            set
            {
                _cdatetime = value;
            }
        }
        
        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlIgnore]
        DateTime _cdatetime;


        /// <summary>
        /// 布局使用列数
        /// </summary>
        public int colNumber
        {
            // colNumber defaults to 5 grid columns and rowHeight to 25. No range is checked, so
            // zero or negative values are stored as given.
            get { return _colNumber; }
            set
            {
                _colNumber = value;
            }
        }
        /// <summary>
        /// 布局使用列数
        /// </summary>
        [XmlIgnore]
        int _colNumber = 5;
        /// <summary>
        /// 布局行高
        /// </summary>
        public int rowHeight
        {
            get { return _rowHeight; }
            set
            {
                _rowHeight = value;
            }
        }
        /// <summary>
        /// 布局行高
        /// </summary>
        [XmlIgnore]
        int _rowHeight = 25;

        /// <summary>
        /// 十六进制显示
        /// </summary>
        public bool hexShow
        {
            get { return _hexShow; }
            set
            {
                _hexShow = value;
            }
        }
        [XmlIgnore]
        bool _hexShow = false;

        /// <summary>
        /// 配置组
        /// </summary>
        public List<ControlGroupConfig> groups
        {
            // groups starts as an empty list, and assigning replaces the whole list reference.
            get { return _groups; }
            set
            {
                _groups = value;
            }
        }
        /// <summary>
        /// 配置组
        /// </summary>
        [XmlIgnore]
        List<ControlGroupConfig> _groups=new List<ControlGroupConfig>();
    }

}  
