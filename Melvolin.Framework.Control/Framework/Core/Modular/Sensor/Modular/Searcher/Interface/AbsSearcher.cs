/*
 * Base class for device searchers. BeginStart stores the option, empties the previous results and
 * then runs the subclass's Start on the caller's thread, so it returns only when that search ends.
 * Subclasses add found devices to ResultList, and GetResult hands back that same list. Each
 * instance owns one SPSearcherAdapter, which serial-port searchers use to run one thread per port.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface
{
    /// <summary>
    /// 搜索设备的接口
    /// </summary>
    public abstract class AbsSearcher
    {
        public SPSearcherAdapter SPSearcherAdapter { get; set; }
        // 搜索的配置
        public SearcherOption SearcherOption { get; private set; }
        // 搜索结果
        public List<DeviceModel> ResultList = new List<DeviceModel>();

        /// <summary>
        /// Subclasses can pass this delegate to the adapter's SearchLog, so both paths reach the
        /// same listener.
        /// </summary>
        public SPSearcherAdapter.SearchLogHandler SearchLogEvent;
        public AbsSearcher()
        {
            this.SPSearcherAdapter = new SPSearcherAdapter();
        }

        /// <summary>
        /// 必须,实现类的实现方法
        /// 同步启动
        /// </summary>
        protected abstract void Start();
        /// <summary>
        /// 开始搜索设备
        /// </summary>
        public void BeginStart(SearcherOption searcherOption)
        {
            this.SearcherOption = searcherOption;
            // Clearing before Start keeps devices from an earlier run out of the new result.
            // GetResult returns this same list, so callers holding it see the clear and any later
            // additions.
            this.ResultList.Clear();

            Start();
        }
        /// <summary>
        /// 获取搜索到的设备
        /// </summary>
        public List<DeviceModel> GetResult()
        {
            return ResultList;
        }

        /// <summary>
        /// 必须,实现类的实现方法
        /// 搜索器停止动作
        /// </summary>
        public abstract void Stop();
        /// <summary>
        /// 是否正在搜索
        /// </summary>
        /// <returns></returns>
        public abstract bool IsSearching();

        /// <summary>
        /// Does nothing when no listener is attached. Otherwise it passes the format text and its
        /// arguments through unchanged.
        /// </summary>
        public void InvokeSearchLog(string log, params object[] args)
        {
            if (SearchLogEvent != null)
            {
                SearchLogEvent(log, args);
            }
        }

    }
}
