using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;

namespace Melvolin.Searcher.Wpf.Searcher.Search.Entity
{
    /// <summary>
    /// 搜索器控制器配置
    /// </summary>
    public class SearcherControlOption
    {
        /// <summary>
        /// 搜索器配置项
        /// </summary>
        public SearcherOption SearcherOption { get; set; }
        /// <summary>
        /// 连接配置项
        /// </summary>
        public ConnectionOption ConnectionOption { get; set; }
        /// <summary>
        /// 设备配置项
        /// </summary>
        public DeviceOption DeviceOption { get; set; }
        /// <summary>
        /// 选中的产品名称
        /// </summary>
        public string SelectedProduct = "";
        /// <summary>
        /// 产品名称列表
        /// </summary>
        public List<string> ProductList = new List<string>();

        /// <summary>
        /// 是否开发者模式
        /// </summary>
        public bool BolDeveloper { get; internal set; }
    }
}
