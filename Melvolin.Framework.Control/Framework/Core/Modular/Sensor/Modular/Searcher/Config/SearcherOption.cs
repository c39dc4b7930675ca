using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config

{
    // 这里牵扯到 扫描器的归属问题
    public class SearcherOption
    {
        //*串口参数
        public List<int> Bauds { get; set; }
        /// <summary>
        /// Used only by serial searchers. Every entry becomes its own connection and thread.
        /// </summary>
        public String[] PortNames { get; set; }

        //*内部解析数据相关 (可由 解析协议解析器的工厂 生成,数据处理器的配置相关)
        public System.Type ProtocolResolverType { get; set; } // 解析协议解析器的类型
        /// <summary>
        /// ProtocolResolverType and DataProcessorType are passed through to DeviceModelFactory with
        /// the rest of this option.
        /// </summary>
        public System.Type DataProcessorType { get; set; } // 数据处理器的类型
        // 当设备连接后，向 ProtocolResolver 和 DataProcessor 添加监听器的 key,留空时则为自动生成一个guid => GenerateListenerKey()方法
        public String ListenerKey { get; set; } 

        public string DeviceName { get; set; } = "";
        public string DefaultId = "";
        /// <summary>
        /// 搜索器引用: the search window runs this one (the host sets it from ZalneTecOption.Searcher)
        /// </summary>
        public AbsSearcher Searcher { get; set; }
       

    }
}
