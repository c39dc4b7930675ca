/*
 * Dialog that runs a search with the searcher carried in the supplied SearcherOption. The
 * constructor creates and binds the view model. On load, a one-shot 5 ms timer calls StartSearch
 * on a thread-pool thread, so the UI thread stays responsive while the view model sleeps and
 * polls. The view model closes the window itself when results exist. Closing the window stops the
 * searcher and waits for it.
 */
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.Windows;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Searcher.Wpf.Base;

namespace Melvolin.GenSoftware.Modular.SearchDevice.Windows
{
    /// <summary>
    /// SearchDevice.xaml 的交互逻辑
    /// </summary>
    public partial class SearchDeviceWindow : Window
    {
        public SearchDeviceWindowViewModel ViewModel;
        private SearcherOption searcherOption;
        private bool bolDeveloper;
        public SearchDeviceWindow( SearcherOption searcherOption, bool bolDeveloper)
        {
            InitializeComponent();
            this.ViewModel = new SearchDeviceWindowViewModel(this, searcherOption, bolDeveloper);
            DataContext = this.ViewModel;

        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {           
            // Stop blocks the UI thread, polling every 1 ms, until the searcher reports it is no
            // longer searching.
            this.ViewModel.Stop();
            this.ViewModel.Msg = StoppingSearch.ToString();
        }

        private Melvolin.Framework.Core.Modular.Language.Entity.Lang StoppingSearch = new Framework.Core.Modular.Language.Entity.Lang
        {
            ZHCN = "正在停止搜索",
            EN = "Stopping search"
        };

        /// <summary>
        /// 窗口启动完成
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // AutoReset false makes this a single tick, and Elapsed runs off the UI thread.
            System.Timers.Timer timer = new System.Timers.Timer(5);
            timer.Elapsed += SearchTimer;
            timer.AutoReset = false;
            timer.Enabled = true;
        }

        private void SearchTimer(object sender, ElapsedEventArgs e)
        {
            this.ViewModel.StartSearch();
        }
    }
}
