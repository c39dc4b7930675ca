/*
 * Holds the grid view's settings; because three properties carry XmlIgnore, XmlSerializer
 * round-trips only Title and HighItems, and the others come back at their initialiser defaults
 * (false, 4, empty list).
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.IxtaNex.Modular.WT_VB01.DataView.Entity
{
    public class DataGridViewOption
    {
        [XmlIgnore]
        public bool TitleVisible { get; set; } = false;
        public string Title { get; set; } = "数据宫格";
        [XmlIgnore]
        public int Cols { get; set; } = 4;
        [XmlIgnore]
        public List<CalcOption> Items { get; set; } = new List<CalcOption>();
        public List<CalcOption> HighItems { get; set; } = new List<CalcOption>();
    }
}
