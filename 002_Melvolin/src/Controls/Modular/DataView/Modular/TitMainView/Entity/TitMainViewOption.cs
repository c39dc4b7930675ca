using System.Collections.Generic;
using System.Xml.Serialization;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.Controls.Modular.DataView.Modular.TitMainView.Entity
{
    /// <summary>
    /// 主界面视图的配置信息
    /// </summary>
    public class TitMainViewOption
    {
        /// <summary>
        /// 标题名称
        /// </summary>
        public string Title { get; set; } = "主界面";
        /// <summary>
        /// 传感器协议
        /// </summary>
        public ZalneTecProtocol Protocol;
        /// <summary>
        /// 显示子项
        /// </summary>
        [XmlIgnore]
        public List<CalcOption> Items { get; set; } = new List<CalcOption>();
    }
}
