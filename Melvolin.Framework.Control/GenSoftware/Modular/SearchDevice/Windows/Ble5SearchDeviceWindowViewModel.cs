/*
 * Drives the BLE5 search dialog. StartSearch creates a new SPBle5Searcher, starts it with the
 * window's SearcherOption, stops it after a short head start and waits until it is idle. The
 * searcher's log lines flow into SearchLog, which buffers them, hands any line beginning with 0x
 * to the window as a selectable device, and refreshes the bound strings Msg, DevMsg and
 * ToolbarLog. RunSearchIng is the shared flag: its setter drives SearchVisibility, and once it is
 * false the Msg and DevMsg setters replace or extend whatever is written with the search-ended
 * text. ChooseDevice turns a picked name back into a DeviceModel through the same searcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Searcher.Wpf.Base;

namespace Melvolin.GenSoftware.Modular.SearchDevice.Windows
{
    public class Ble5SearchDeviceWindowViewModel : BaseModel
    {
        /// <summary>
        /// string.Format fills the {0} slot with the result count, so a count of 3 gives "Search
        /// ended. A total of 3 devices were found".
        /// </summary>
        private static Lang SearchEndTips = new Lang
        {
            ZHCN = "搜索结束,共找到{0}个设备",
            EN = "Search ended. A total of {0} devices were found"

        };
        private static Lang BeReadyTips = new Lang
        {
            ZHCN = "就绪...",
            EN = "be ready..."

        };
        private static Lang StartSearchTips = new Lang
        {
            ZHCN = "开始搜索",
            EN = "Start Search"

        };

        private static Lang DevicesFoundTips = new Lang
        {
            ZHCN = "找到{0}个设备",
            EN = "{0} devices found"

        };

        private static Lang ConnectDeviceTips = new Lang
        {
            ZHCN = "点击选择要连接的设备",
            EN = "Click to select the device you want to connect to"

        };

        /// <summary>
        /// 日志缓冲区
        /// </summary>
        private StringBuilder LogBuffer { get; set; } = new StringBuilder();
        /// <summary>
        /// 搜索窗口
        /// </summary>
        private Ble5SearchDeviceWindow SearchDeviceWindow { get; set; }
        /// <summary>
        /// 搜索器参数
        /// </summary>
        private SearcherOption SearcherOption { get; set; }
        /// <summary>
        /// 搜索结果
        /// </summary>
        public List<DeviceModel> SearchResult
        {
            // Queries the searcher on every read instead of caching. Before any searcher exists it
            // returns a new empty list, so Count is 0.
            get
            {
                if (Searcher != null)
                {
                    return Searcher.GetResult();
                }
                return new List<DeviceModel>();
            }
        }
        /// <summary>
        /// 搜索器
        /// </summary>
        public ISearcher Searcher { get; set; }

        private Visibility _SearchVisibility = Visibility.Collapsed;
        /// <summary>
        /// 正在搜索绑定
        /// </summary>
        public Visibility SearchVisibility
        {
            get { return _SearchVisibility; }
            set
            {
                _SearchVisibility = value;
                NotifyPropertyChange("SearchVisibility");
            }
        }
        /// <summary>
        /// Starts as true while SearchVisibility starts as Collapsed, so the two only agree after
        /// this setter first runs.
        /// </summary>
        private bool _RunSearchIng = true;
        /// <summary>
        /// 运行搜索中
        /// </summary>
        public bool RunSearchIng
        {
            get { return _RunSearchIng; }
            set
            {
                _RunSearchIng = value;
                // true shows the busy indicator; false uses Hidden, which still reserves layout
                // space, unlike the initial Collapsed.
                if (RunSearchIng)
                {
                    SearchVisibility = Visibility.Visible;
                }
                else
                {
                    SearchVisibility = Visibility.Hidden;
                }
                NotifyPropertyChange("RunSearchIng");
            }
        }
        private string _Msg;
        /// <summary>
        /// 提示信息
        /// </summary>
        public string Msg
        {
            get
            {
                return _Msg;
            }
            set
            {
                // Once the search is no longer running, any assigned value is replaced by the
                // search-ended text, so every write made after a stop shows that text.
                if (!RunSearchIng)
                {
                    //如果是搜索完成
                    value = SearchEndTips.ToString();

                }
                if (_Msg != value)
                {
                    _Msg = value;
                    NotifyPropertyChange("Msg");
                }
            }
        }
        private string _ToolbarLog = BeReadyTips.ToString();
        /// <summary>
        /// 工具日志
        /// </summary>
        public string ToolbarLog
        {
            get
            {
                return _ToolbarLog;
            }
            set
            {
                if (_ToolbarLog != value)
                {
                    _ToolbarLog = value;
                    NotifyPropertyChange("ToolbarLog");
                }
            }
        }
        private string _DevMsg;
        /// <summary>
        /// 开发信息
        /// </summary>
        public string DevMsg
        {
            get
            {
                return _DevMsg;
            }
            set
            {
                // After a stop, the end line formatted with the current count is appended to each
                // new value. So DevMsg += log stores the log followed by, for example, "... A
                // total of 2 devices were found".
                if (!RunSearchIng)
                {
                    //如果是搜索完成
                    value += string.Format(SearchEndTips.ToString(), SearchResult.Count);

                }
                if (_DevMsg != value)
                {
                    _DevMsg = value;
                    NotifyPropertyChange("DevMsg");
                }
            }
        }


        /// <summary>
        /// 暂时日志时间戳
        /// </summary>
        private double OutlogTimestamp { get; set; }

        /// <summary>
        /// 停止搜索
        /// </summary>
        internal bool Stop()
        {
            // Clears the running flag first, so the status setters switch to end-of-search
            // behaviour. It then blocks the caller, polling every 1 ms, until the searcher reports
            // it is idle. With no searcher it only clears the flag, and in every case it returns
            // true.
            RunSearchIng = false;
            if (Searcher != null)
            {
                Searcher.Stop();
                while (Searcher.IsSearching())
                {
                    Thread.Sleep(1);
                }
            }
            return true;
        }
        /// <summary>
        /// 创建一个新的搜索器
        /// </summary>
        public Ble5SearchDeviceWindowViewModel(Ble5SearchDeviceWindow searchDevice, SearcherOption searcherOption, bool bolDeveloper)
        {
            SearchDeviceWindow = searchDevice;

            SearcherOption = searcherOption;

            _Msg = StartSearchTips.ToString();
        }
        /// <summary>
        /// 开始搜索
        /// </summary>
        public void StartSearch()
        {
            // In this class only this line assigns Searcher, and the cast in ChooseDevice relies
            // on it being an SPBle5Searcher.
            Searcher = new SPBle5Searcher();
            Searcher.SearchLogEvent -= SearchLog;
            Searcher.SearchLogEvent += SearchLog;
            RunSearchIng = true;
            Searcher.BeginStart(SearcherOption);

            //等待50毫秒(先让搜索线程先跑,防止立马关闭不能结束...)
            System.Threading.Thread.Sleep(50);

            //搜索器停止
            Searcher.Stop();
            while (Searcher.IsSearching()) System.Threading.Thread.Sleep(1);
            // Clearing RunSearchIng here means the SearchLog call below goes through the
            // end-of-search branches of the Msg and DevMsg setters.
            Stop();
            SearchLog(string.Format(SearchEndTips.ToString(), SearchResult.Count));

            // After a 500 ms pause the window closes only when results exist; with none it stays
            // open.
            System.Threading.Thread.Sleep(500);
            if (SearchResult != null && SearchResult.Count > 0)
            {
                //如果有搜到设备，就关了
                SearchDeviceWindow.Dispatcher.Invoke(new Action(() =>
                {
                    // Close must run on the UI thread, while StartSearch runs on the timer's
                    // thread-pool thread.
                    SearchDeviceWindow.Close();
                }));
            }

        }


        /// <summary>
        /// 搜索日志
        /// </summary>
        /// <param name="log"></param>
        private void SearchLog(string log)
        {
            LogBuffer.AppendLine(log);
            Console.WriteLine(log);
            // Only lines beginning with 0x become device buttons, and ChooseDevice later receives
            // that same text as the device name.
            if (log.StartsWith("0x"))
            {
                SearchDeviceWindow.AddDevice(log);
            }
            // Milliseconds elapsed since 1970-01-01, counted from local time.
            TimeSpan nowTs = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Any exception from the searcher or the property setters is caught and reported as a
            // fixed console line, so a failed refresh never propagates to the search thread.
            try
            {
                if (Searcher != null)
                {
                    // With English text and 2 results during a search, this reads "2 devices
                    // found,Click to select the device you want to connect to"; with no results
                    // the click hint is left off.
                    Msg = string.Format(DevicesFoundTips.ToString(), SearchResult.Count) + (SearchResult.Count > 0 ? "," + ConnectDeviceTips.ToString() : "");


                    // Moves all buffered lines into DevMsg on every call, then empties the buffer
                    // so no line is appended twice.
                    DevMsg += LogBuffer.ToString();
                    LogBuffer.Clear();
                    OutlogTimestamp = nowTs.TotalMilliseconds;
                    var DeviceList = Searcher.GetResult();
                    if (DeviceList != null && DeviceList.Count > 0)
                    {
                        ToolbarLog = string.Format(DevicesFoundTips.ToString(), DeviceList.Count);
                    }
                }
            }
            catch
            {
                Console.WriteLine("数据数据错误");
            }
        }

        /// <summary>
        /// 使用选中的设备
        /// </summary>
        /// <param name="DeviceName">设备名称</param>
        public DeviceModel ChooseDevice(string DeviceName)
        {
            // The cast requires StartSearch to have run; before that, Searcher is null and this
            // call throws.
            return ((SPBle5Searcher)Searcher).ChooseDevice(DeviceName);
        }


    }
}
