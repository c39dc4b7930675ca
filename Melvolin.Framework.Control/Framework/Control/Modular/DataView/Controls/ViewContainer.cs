/*
 * Shows data views in a TabControl and keeps them refreshed. Init binds a small view model and
 * stores the layout options. BuildControl stops refreshing, has ViewContainerUtils build the tabs
 * and DataViewDic, restarts a background refresh loop every 150 ms and marks the container as
 * working. A tab's view is attached and loaded only when that tab is first selected. Both refresh
 * paths touch only loaded views that are visible or allowed to run in the background, and only
 * once the build has settled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Control.Modular.DataView.Controls.Enum;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Utils;
using System.Windows;
using Melvolin.Framework.Core.Modular.WPF;
using System.Windows.Controls;

namespace Melvolin.Framework.Control.Modular.DataView.Controls
{
    /// <summary>
    /// ViewContainer.xaml 的交互逻辑
    /// </summary>
    public partial class ViewContainer : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 是否启用自动刷新线程
        /// </summary>
        private bool AutoRefreshThreadEnable = false;
        /// <summary>
        /// 自动刷新线程
        /// </summary>
        private Thread AutoRefreshThread = null;

        /// <summary>
        /// 当前视图布局容器配置对象
        /// </summary>
        private ViewContainerOption ViewContainerOption { get; set; }

        /// <summary>
        /// 当前状态
        /// </summary>
        private ViewContainerState State { get; set; }
        /// <summary>
        /// 绑定的界面数据模型
        /// </summary>
        private ViewContainerViewModel ViewModel { get; set; } = new ViewContainerViewModel();
        /// <summary>
        /// 当前打开的设备列表
        /// </summary>
        public List<DeviceModel> DeviceModelList { get; set; } = new List<DeviceModel>();
        /// <summary>
        /// 视图对象字典
        /// </summary>
        public Dictionary<TabItem, DataViewLazy> DataViewDic = new Dictionary<TabItem, DataViewLazy>();
        /// <summary>
        /// 上次构建完成的时间
        /// </summary>
        private long LastBuildTime { get; set; } = DateTimeUtils.GetTimeStamp();

        /// <summary>
        /// 自动刷新线程锁
        /// </summary>
        private object AutoRefreshThreadLock = new object();

        public ViewContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="viewEditConfig"></param>
        /// <param name="isDeveloper"></param>
        public void Init(ViewContainerOption viewEditConfig, bool isDeveloper)
        {
            // Edit controls bound to EditVisibility are shown only in developer mode.
            var edit = isDeveloper ? Visibility.Visible : Visibility.Collapsed;

            DataContext = ViewModel;
            ViewModel.LoadData(this);
            ViewModel.EditVisibility = edit;
            ViewContainerOption = viewEditConfig;
        }

        /// <summary>
        /// 构建界面
        /// </summary>
        public void BuildControl()
        {
            State = ViewContainerState.Building;
            //清空定时器
            this.StopAutoRefreshTimer();

            // The refresh thread has already exited at this point, so no refresh pass runs during
            // the build.
            ViewContainerUtils.BuildControl(this, ViewContainerOption);
            this.StartAutoRefreshTimer(150);
            if (RootTabControl.Items.Count > 0)
            {
                RootTabControl.SelectedIndex = 0;
            }

            State = ViewContainerState.Work;
            // Stamping the time here starts the settle window, during which both refresh paths
            // return at once.
            LastBuildTime = DateTimeUtils.GetTimeStamp();
        }

        #region 更新&刷新

        #region 自动刷新 AutoRefreshTimer
        /// <summary>
        /// 开启自动刷新定时器
        /// </summary>
        public void StartAutoRefreshTimer(int interval)
        {
            lock (this.AutoRefreshThreadLock)
            {
                // A call while the loop is already running returns without change, so a different
                // interval has no effect until the loop is stopped.
                if (this.AutoRefreshThreadEnable)
                {
                    return;
                }
                this.AutoRefreshThread = new Thread(() =>
                {
                    // The flag is read only after each sleep and pass. With 150 ms, clearing the
                    // flag mid-sleep still lets one more AutoRefreshDispatcher run; during a
                    // rebuild that pass returns at once because State is Building.
                    while (this.AutoRefreshThreadEnable)
                    {
                        Thread.Sleep(interval);
                        this.AutoRefreshDispatcher();
                    }
                });
                // Set before Start, so the loop's first check sees true.
                this.AutoRefreshThreadEnable = true;
                this.AutoRefreshThread.IsBackground = true;
                this.AutoRefreshThread.Start();
            }
        }

        /// <summary>
        /// 停止自动刷新定时器
        /// </summary>
        public void StopAutoRefreshTimer()
        {
            if (this.AutoRefreshThreadEnable)
            {
                this.AutoRefreshThreadEnable = false;
                // Blocks the caller until the loop exits, calling DoEvents between short sleeps so
                // pending window messages keep being processed; this wait runs outside
                // AutoRefreshThreadLock.
                while (this.AutoRefreshThread.IsAlive)
                {
                    Thread.Sleep(1);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// 自动更新视图对象
        /// </summary>
        public void AutoRefreshDispatcher()
        {
            // Skips while the state is not Work, or while fewer than 2000 GetTimeStamp units have
            // passed since LastBuildTime.
            if (this.State != ViewContainerState.Work || DateTimeUtils.GetTimeStamp() - LastBuildTime < 2000)
            {
                return;
            }
            // Runs on the refresh thread. Each view has its own try, so one failing view does not
            // stop the others, and its error is dropped.
            for (int i = 0; i < this.DataViewDic.Count; i++)
            {
                var item = this.DataViewDic.ElementAt(i);
                DataViewLazy dataViewLazy = item.Value;
                IDataView dataView = item.Value.dataView;
                try
                {
                    // IsLoad stays false until the tab is first selected, so tabs that were never
                    // opened are not refreshed.
                    if (dataViewLazy.IsLoad && CheckUpdate(dataViewLazy.dataView))
                    {
                        dataView.OnAutoUpdate();
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region 实时刷新 发送更新

        /// <summary>
        /// 实时更新
        /// </summary>
        public void UpdateCurrentControl(DeviceModel deviceModel)
        {
            // Uses the same gate as AutoRefreshDispatcher, then passes the device to each eligible
            // view through OnRealUpdate.
            if (this.State != ViewContainerState.Work || DateTimeUtils.GetTimeStamp() - LastBuildTime < 2000)
            {
                return;
            }

            for (int i = 0; i < this.DataViewDic.Count; i++)
            {
                var item = this.DataViewDic.ElementAt(i);
                DataViewLazy dataViewLazy = item.Value;
                IDataView dataView = item.Value.dataView;
                try
                {
                    if (dataViewLazy.IsLoad && CheckUpdate(dataViewLazy.dataView))
                    {
                        dataView.OnRealUpdate(deviceModel);
                    }
                }
                catch (Exception)
                {
                }

            }
        }
        /// <summary>
        /// 检查视图是否需要更新
        /// </summary>
        /// <param name="dataView"></param>
        /// <returns></returns>
        private bool CheckUpdate(IDataView dataView)
        {
            // The view must be a UserControl; otherwise the cast throws and the caller's try skips
            // that view.
            UserControl userControl = (UserControl)dataView;
            // IsVisible is read through the control's Dispatcher, because the refresh loop calls
            // this off the UI thread and a WPF object's properties may only be read on its own
            // thread.
            bool isVisible = (bool)userControl.Dispatcher.Invoke(new Func<bool>(() => userControl.IsVisible));
            if (isVisible)
            {
                return true;
            }
            else
            {
                // Example: a view on an unselected tab is not visible, so it updates only if its
                // GetBackgrounder returns true.
                if (!isVisible && dataView.GetBackgrounder())
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #endregion

        #region 视图窗体动作

        /// <summary>
        /// 获取Tab下标
        /// </summary>
        public int GetTabIndex()
        {
            // Returns -1 when no tab is selected.
            return RootTabControl.SelectedIndex;
        }

        /// <summary>
        /// 设置Tab下标
        /// </summary>
        public void SetTabIndex(int index)
        {
            // An index at or beyond the tab count is ignored, and the current selection is kept.
            if (RootTabControl.Items.Count > index)
            {
                RootTabControl.SelectedIndex = index;
            }
        }

        #endregion

        #region 界面动作
        /// <summary>
        /// Tab变化处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RootTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            TabControl tabContrl;
            if (sender is TabControl)
            {
                tabContrl = sender as TabControl;
            }
            else
            {
                return;
            }
            int index = tabContrl.SelectedIndex;
            // Guards against the -1 index that is raised when the selection is cleared.
            if (index < 0 || index >= tabContrl.Items.Count)
            {
                return;
            }
            TabItem tabItem = (TabItem)tabContrl.Items[index];
            //获取已打开的设备列表
            List<DeviceModel> deviceModelList = ViewContainerUtils.GetOpenedDevice(DeviceModelList);
            if (DataViewDic.ContainsKey(tabItem))
            {
                DataViewLazy dataViewLazy = DataViewDic[tabItem];
                // A tab that already has content was loaded before, so LoadData runs once per tab,
                // on its first selection.
                if (tabItem.Content != null)
                {
                    return;
                }
                // Content is set and IsLoad raised before LoadData, so from here on both refresh
                // paths include this view.
                tabItem.Content = dataViewLazy.dataView;
                dataViewLazy.IsLoad = true;
                dataViewLazy.dataView.LoadData(deviceModelList);
            }
        }

        #endregion

        #region 清除数据
        /// <summary>
        /// 界面卸载时触发的对象销毁
        /// </summary>
        public void OnDispose()
        {
            // Stops the refresh loop so that no thread keeps calling into the views after the
            // control is unloaded.
            this.StopAutoRefreshTimer();
        }

        #endregion
    }

    /// <summary>
    /// EditVisibility starts as Collapsed and notifies only on a change; LoadData keeps a reference
    /// to the owning container.
    /// </summary>
    public class ViewContainerViewModel : Melvolin.Framework.Core.Modular.WPF.BaseViewModel
    {
        private ViewContainer ViewContainer;

        private System.Windows.Visibility _EditVisibility = Visibility.Collapsed;
        public System.Windows.Visibility EditVisibility
        {
            get { return _EditVisibility; }
            set
            {
                if (value != _EditVisibility)
                {
                    _EditVisibility = value;
                    NotifyPropertyChange("EditVisibility");
                }
            }
        }

        public void LoadData(ViewContainer viewContainer)
        {
            this.ViewContainer = viewContainer;
        }
    }
}
