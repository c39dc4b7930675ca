/*
 * Drives the generic search dialog with the AbsSearcher taken from SearcherOption. StartSearch
 * subscribes SearchLog to the searcher's log event, starts the searcher, stops it after a 50 ms
 * head start, waits until it is idle, logs a summary and closes the window when results exist.
 * SearchLog formats each line into a buffer and flushes the buffer to the bound strings at most
 * once per 200 ms. RunSearchIng is the shared flag: its setter drives SearchVisibility, and once
 * it is false the Msg and DevMsg setters switch to search-ended text.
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
using Melvolin.Searcher.Wpf.Base;

namespace Melvolin.GenSoftware.Modular.SearchDevice.Windows
{
    public class SearchDeviceWindowViewModel : BaseModel
    {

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

        /// <summary>
        /// 日志缓冲区
        /// </summary>
        private StringBuilder LogBuffer { get; set; } = new StringBuilder();
        /// <summary>
        /// 搜索窗口
        /// </summary>
        private SearchDeviceWindow SearchDeviceWindow { get; set; }
        /// <summary>
        /// 搜索器参数
        /// </summary>
        private SearcherOption SearcherOption { get; set; }
        /// <summary>
        /// 搜索结果
        /// </summary>
        public List<DeviceModel> SearchResult
        {
            // Queries the searcher on every read; with no searcher it returns a new empty list, so
            // Count is 0.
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
        public AbsSearcher Searcher { get; set; }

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
        /// Starts as true while SearchVisibility starts as Collapsed; they only agree after this
        /// setter first runs.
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
                // Once the search has stopped, every assigned value is replaced by the
                // search-ended text.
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
                // After a stop, the end line formatted with the current result count is appended
                // to each new value.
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
            // Clears the flag first so the status setters switch mode, then blocks the caller
            // until the searcher is idle. With no searcher it only clears the flag, and in every
            // case it returns true.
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
        public SearchDeviceWindowViewModel(SearchDeviceWindow searchDevice, SearcherOption searcherOption, bool bolDeveloper)
        {
            SearchDeviceWindow = searchDevice;

            //搜索器参数                   
            SearcherOption = searcherOption;
            // searcherOption must not be null, and its Searcher is the one used for every search
            // this view model runs.
            this.Searcher = SearcherOption.Searcher;

            _Msg = StartSearchTips.ToString();
        }
        /// <summary>
        /// 开始搜索
        /// </summary>
        public void StartSearch()
        {
            // The searcher instance is reused, so removing the handler before adding it keeps
            // SearchLog attached once however many times StartSearch runs.
            this.Searcher.SearchLogEvent -= SearchLog;
            this.Searcher.SearchLogEvent += SearchLog;
            RunSearchIng = true;
            this.Searcher.BeginStart(SearcherOption);

            //等待50毫秒(先让搜索线程先跑,防止立马关闭不能结束...)
            System.Threading.Thread.Sleep(50);

            //搜索器停止
            this.Searcher.Stop();
            while (this.Searcher.IsSearching()) System.Threading.Thread.Sleep(1);
            // Clearing RunSearchIng here sends the summary line below through the end-of-search
            // branches of the Msg and DevMsg setters.
            Stop();
            SearchLog(string.Format(SearchEndTips.ToString(), SearchResult.Count));

            System.Threading.Thread.Sleep(500);
            // After a 500 ms pause the window closes only when results exist; with none it stays
            // open.
            if (SearchResult != null && SearchResult.Count > 0)
            {
                //如果有搜到设备，就关了
                SearchDeviceWindow.Dispatcher.Invoke(new Action(() =>
                {
                    // Close has to run on the UI thread, while StartSearch runs on the timer's
                    // thread-pool thread.
                    SearchDeviceWindow.Close();
                }));
            }

        }


        /// <summary>
        /// 搜索日志
        /// </summary>
        /// <param name="log"></param>
        private void SearchLog(string log, params object[] args)
        {
            // With no arguments the line is stored as given, so braces in it are never treated as
            // format items. With arguments, string.Format fills them, so ("port {0}", "COM3")
            // stores "port COM3".
            LogBuffer.AppendLine(args == null || args.Length == 0 ? log : string.Format(log, args));
            // Milliseconds since 1970-01-01, counted from local time, compared against
            // OutlogTimestamp below.
            TimeSpan nowTs = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            try
            {
                //200毫秒刷新一次ui
                if (Searcher != null && nowTs.TotalMilliseconds - OutlogTimestamp > 200)
                {
                    Msg = string.Format(DevicesFoundTips.ToString(), SearchResult.Count);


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


    }
}
