/*
 * Base for searchers: BeginStart stores the option, empties ResultList and runs the subclass's
 * Start, which reports through ResultList, OnFindDevice and SearchLogEvent.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using System.Collections.Generic;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface
{
    public abstract class ISearcher
    {
        public delegate void OnFindDeviceEvent(DeviceModel deviceModel);
        public delegate void SearchLogHandler(string log);
        public SearchLogHandler SearchLogEvent;
        public OnFindDeviceEvent OnFindDevice;
        public SearcherOption SearcherOption { get; private set; }
        protected abstract void Start();
        public abstract void Stop();
        public abstract bool IsSearching();
        public void BeginStart(SearcherOption searcherOption)
        {
            this.SearcherOption = searcherOption;
            ResultList.Clear();
            Start();
        }
        public List<DeviceModel> GetResult()
        {
            // Returns the same list instance that BeginStart clears, not a copy.
            return this.ResultList;
        }
        public void InvokeSearchLog(string log, params object[] args)
        {
            // Called with no extra arguments, args is an empty array rather than null, so log
            // still goes through string.Format and its braces act as placeholders.
            string msg = args == null ? log : string.Format(log, args);
            SearchLogEvent?.Invoke(msg);
        }
        public List<DeviceModel> ResultList = new List<DeviceModel>();
    }
}
