/*
 * Settings for the grid view: the title, whether it shows, the column count and the calculated
 * items.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.View.Entity;
using Melvolin.Framework.Core.Modular.Device.Config.Extend;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using System.Xml.Serialization;

namespace Melvolin.Controls.Modular.DataView.Modular.DataGridView.Entity
{
    /// <summary>
    /// DataGridView 组件 配置项
    /// </summary>
    public class DataGridViewOption
    {
        public string Title { get; set; } = "数据宫格";
        /// <summary>
        /// XmlSerializer skips TitleVisible, Cols and Items. After deserializing, only Title comes
        /// from the XML, and the other three keep their initial values: false, 4 and an empty list.
        /// </summary>
        [XmlIgnore]
        public bool TitleVisible { get; set; } = false;
        [XmlIgnore]
        public int Cols { get; set; } = 4;
        [XmlIgnore]
        public List<CalcOption> Items { get; set; } = new List<CalcOption>();
    }
}
