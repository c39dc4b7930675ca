/*
 * Holds the main view's title, calculation items and protocol; XmlSerializer writes Title and the
 * public Protocol field but leaves Items out.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity
{
    public class TitMainViewOption
    {
        public string Title { get; set; } = "主界面";
        /// <summary>
        /// After XML loading, Items is the empty list from its initializer.
        /// </summary>
        [XmlIgnore]
        public List<CalcOption> Items { get; set; } = new List<CalcOption>();
        public ZalneTecProtocol Protocol;
    }
}
