using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config
{
    /// <summary>
    /// 搜索加载参数
    /// </summary>
    public class SearcherOption
    {
        /// <summary>
        /// 支持的设备名称,多个以逗号隔开或者null
        /// </summary>
        public string DeviceName { get; set; } = "";
        /// <summary>
        /// 串口搜索的波特率集合
        /// </summary>
        public List<int> Bauds { get; set; } 
        /// <summary>
        /// 串口名称集合
        /// </summary>
        public string[] PortNames { get; set; }
        /// <summary>
        /// 搜索器引用
        /// </summary>
        public ISearcher Searcher { get; set; }
        /// <summary>
        /// 协议解析器类型
        /// </summary>
        public Type ProtocolResolverType { get; set; } = null;
        /// <summary>
        /// 数据处理器类型
        /// </summary>
        public Type DataProcessorType { get; set; } = null;
        /// <summary>
        /// 设备监听器KEY
        /// </summary>
        public string ListenerKey { get; set; } = null;

        /// <summary>
        /// Plain field rather than property, unlike the other options.
        /// </summary>
        public string DefaultId = "";
    }
}
