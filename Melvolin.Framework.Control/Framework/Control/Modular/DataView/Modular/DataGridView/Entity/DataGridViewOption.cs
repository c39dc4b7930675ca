/*
 * Holds the settings of a data-grid view: a title, whether it is shown, a column count that
 * defaults to 4, and a list of CalcOption items. With XmlSerializer only Title is written, because
 * the other three properties carry XmlIgnore.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity
{
    public class DataGridViewOption
    {
        /// <summary>
        /// 是否显示标题
        /// </summary>
        [XmlIgnore]
        public bool TitleVisible { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; } = "数据宫格";

        /// <summary>
        /// 列数
        /// </summary>
        [XmlIgnore]
        public int Cols { get; set; } = 4;

        /// <summary>
        /// 数据
        /// </summary>
        [XmlIgnore]
        public List<CalcOption> Items { get; set; } = new List<CalcOption>();

    }
}
