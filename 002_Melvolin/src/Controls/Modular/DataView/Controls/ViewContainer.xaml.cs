/*
 * A tabbed container of data views with lazy loading and periodic refresh. BuildControl stores the
 * device list, stops the refresh thread, lets ViewContainerUtils build the tabs from Option,
 * restarts the refresh at 150 ms and selects the first tab. A tab gets its content only when it is
 * first selected: its view is wrapped, given the opened devices and marked loaded when WPF raises
 * Loaded. The background refresh loop and UpdateCurrentControl both walk DataViewDic and update
 * only the views that CheckUpdate allows. LoadData has to come before BuildControl, because
 * BuildControl reads Option.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Melvolin.Controls.Modular.DataView.Entity;
using Melvolin.Controls.Modular.DataView.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Controls.Modular.DataView.Controls.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Controls.Modular.DataView.Controls
{
    /// <summary>
    /// ViewContainer.xaml 的交互逻辑
    /// </summary>
    public partial class ViewContainer : UserControl
    {
        /// <summary>
        /// 数据看板Tab选项配置
        /// </summary>
        private ViewContainerOption Option { get; set; } = null;

        /// <summary>
        /// 容器状态
        /// </summary>
        private ViewContainerState State { get; set; } = default(ViewContainerState);

        /// <summary>
        /// Replaced by BuildControl; LoadDataView filters it through GetOpenedDevice each time a
        /// tab is first loaded.
        /// </summary>
        public List<DeviceModel> DeviceModelList { get; private set; } = new List<DeviceModel>();

        /// <summary>
        /// Maps each tab to its lazy view holder; the refresh and real-time paths iterate it, and
        /// SelectionChanged looks tabs up in it.
        /// </summary>
        public Dictionary<TabItem, DataViewLazy> DataViewDic = new Dictionary<TabItem, DataViewLazy>();

        public ViewContainer()
        {
            InitializeComponent();


        }


        /// <summary>
        /// 加载全局配置
        /// </summary>
        /// <param name="option"></param>
        /// <param name="isDeveloper"></param>
        public void LoadData(ViewContainerOption option, bool isDeveloper)
        {
            // Only stored; BuildControl passes it to ViewContainerUtils, so this call must come
            // before BuildControl.
            this.Option = option;

        }

        /// <summary>
        /// 构建控件
        /// </summary>
        /// <param name="deviceModels"></param>
        public void BuildControl(List<DeviceModel> deviceModels)
        {
            //更新状态
            State = ViewContainerState.Building;

            // The list is replaced by reference and not copied, so later changes the caller makes
            // to it are seen when tabs load.
            this.DeviceModelList = deviceModels;

            //停止自动更新线程
            StopAutoRefreshTimer();

            //构建控件
            ViewContainerUtils.BuildControl(this, Option);

            //开启自动更新线程
            StartAutoRefreshTimer(150);

            //切换到第一个Tab
            if (RootTabControl.Items.Count > 0)
            {
                // Setting the index raises RootTabControl_SelectionChanged, which lazy-loads the
                // first tab's view.
                RootTabControl.SelectedIndex = 0;
            }


            //更新状态
            State = ViewContainerState.Work;
        }




        /// <summary>
        /// The flag both blocks a second start and ends the loop when it is cleared; the thread and
        /// lock belong to the same refresh loop.
        /// </summary>
        private bool AutoRefreshThreadEnable = false;
        private Thread AutoRefreshThread = null;
        private object AutoRefreshThreadLock = new object();
        /// <summary>
        /// 开启自动更新线程
        /// </summary>
        /// <param name="interval"></param>
        public void StartAutoRefreshTimer(int interval)
        {
            lock (AutoRefreshThreadLock)
            {
                // A second start while running returns without changing the interval, so changing
                // the period means stopping first.
                if (AutoRefreshThreadEnable)
                {
                    return;
                }
                AutoRefreshThread = new Thread(() =>
                {

                    // The flag is checked before each sleep, so after it is cleared the loop ends
                    // after at most one more sleep and dispatch.
                    while (AutoRefreshThreadEnable)
                    {
                        Thread.Sleep(interval);
                        // AutoRefreshDispatcher and the views' OnAutoUpdate run on this background
                        // thread, not on the UI thread.
                        AutoRefreshDispatcher();
                    }


                });


                // The flag is set before Start, so the loop's first check already sees true.
                AutoRefreshThreadEnable = true;
                AutoRefreshThread.IsBackground = true;
                AutoRefreshThread.Start();
            }


        }

        /// <summary>
        /// 停止自动更新线程
        /// </summary>
        public void StopAutoRefreshTimer()
        {
            // Stop does not take the lock; it clears the flag, waits 200 ms and then polls IsAlive
            // until the loop has exited.
            if (AutoRefreshThreadEnable)
            {
                AutoRefreshThreadEnable = false;
                Thread.Sleep(200);
                while (AutoRefreshThread.IsAlive)
                {
                    Thread.Sleep(1);
                    // DoEvents processes the message queue during the wait, so a call from the UI
                    // thread keeps the window responsive while the thread winds down.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// 自动更新分发器，更新已加载且可见或具有后台权限的数据看板
        /// </summary>
        public void AutoRefreshDispatcher()
        {

            // ElementAt walks the dictionary from the start for each index, so one pass costs
            // about n squared steps for n tabs.
            for (int a = 0; a < DataViewDic.Count; a++)
            {
                KeyValuePair<TabItem, DataViewLazy> kv = DataViewDic.ElementAt(a);
                DataViewLazy viewLazy = kv.Value;
                IDataView iDataView = kv.Value.dataView;
                try
                {
                    // CheckUpdate is evaluated inside the try, so an exception from it for one
                    // view is logged like an update failure.
                    if (CheckUpdate(viewLazy, viewLazy.dataView))
                    {
                        iDataView.OnAutoUpdate();
                    }
                }
                catch (Exception ex)
                {
                    string e = "定时更新 " + iDataView.GetTitle() + " 出错：" + ex.Message;
                    string stackTrace = ex.StackTrace; // 获取异常的栈跟踪信息
                    Debug.WriteLine(e); // 输出异常信息
                    Debug.WriteLine(stackTrace); // 输出栈跟踪信息
                }
            }


        }




        /// <summary>
        /// 当前控件实时更新
        /// </summary>
        /// <param name="deviceModel"></param>
        public void UpdateCurrentControl(DeviceModel deviceModel)
        {
            // Despite the name, every view that CheckUpdate allows gets the device model, not only
            // the selected tab; this runs on the caller's thread.
            for (int a = 0; a < DataViewDic.Count; a++)
            {
                KeyValuePair<TabItem, DataViewLazy> kv = DataViewDic.ElementAt(a);
                DataViewLazy viewLazy = kv.Value;
                IDataView iDataView = kv.Value.dataView;
                try
                {
                    if (CheckUpdate(viewLazy, viewLazy.dataView))
                    {
                        iDataView.OnRealUpdate(deviceModel);
                    }
                }
                catch (Exception ex)
                {
                    string e = "实时更新 " + iDataView.GetTitle() + " 出错：" + ex.Message;
                    string stackTrace = ex.StackTrace; // 获取异常的栈跟踪信息
                    Debug.WriteLine(e); // 输出异常信息
                    Debug.WriteLine(stackTrace); // 输出栈跟踪信息
                }
            }

        }

        /// <summary>
        /// 是否需要更新
        /// <para>具有后台更新权限且控件可见</para>
        /// <para>当控件不可见且没有后台权限时不执行</para>
        /// </summary>
        /// <param name="dataView"></param>
        private bool CheckUpdate(DataViewLazy viewLazy, IDataView dataView)
        {
            // The view is cast directly, so a view that is not a UserControl throws
            // InvalidCastException here, which the callers catch and log.
            UserControl c = (UserControl)dataView;
            //当数据看板控件没有加载时，禁止更新
            if (!viewLazy.IsLoad)
            {
                // Views not yet loaded are never updated, even with background permission; for
                // example, an unloaded background view returns false.
                return false;
            }
            //当控件可见时，肯定需要更新
            else if (c.IsVisible)
            {
                return true;

            }
            //当控件不在可见状态时，如果具备后台权限，则需要更新
            else if (!c.IsVisible && dataView.GetBackgrounder())
            {
                // A hidden view is updated only if GetBackgrounder returns true; a loaded, hidden
                // view without it falls through to false.
                return true;
            }


            return false;
        }


        /// <summary>
        /// 获取当前Tab索引
        /// </summary>
        /// <returns></returns>
        public int GetTabIndex()
        {
            return RootTabControl.SelectedIndex;
        }

        /// <summary>
        /// 设置Tab索引
        /// </summary>
        /// <param name="index"></param>
        public void SetTabIndex(int index)
        {
            // Only indexes below the item count are applied; larger ones are ignored and the
            // selection stays as it is.
            if (RootTabControl.Items.Count > index)
            {
                RootTabControl.SelectedIndex = index;
            }
        }

        /// <summary>
        /// 当选项卡发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RootTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(sender is TabControl))
            {
                return;
            }
            TabControl rootTabControl = sender as TabControl;
            int index = rootTabControl.SelectedIndex;
            //判断原生选项卡是否已经更新
            if (index < 0)
            {
                // SelectedIndex is -1 while no tab is selected, for example while the tabs are
                // being rebuilt, so there is nothing to load.
                return;
            }
            if (!(index < rootTabControl.Items.Count))
            {
                return;
            }

            //获取当前数据看板
            TabItem tabItem = (TabItem)rootTabControl.Items[index];
            if (!DataViewDic.ContainsKey(tabItem))
            {
                // Tabs without an entry in DataViewDic keep whatever content they already have.
                return;
            }
            DataViewLazy viewLazy = DataViewDic[tabItem];

            //动态加载数据看板
            LoadDataView(tabItem, viewLazy);

        }

        /// <summary>
        /// 为Tab动态加载数据看板
        /// </summary>
        /// <param name="tabItem"></param>
        /// <param name="viewLazy"></param>
        private void LoadDataView(TabItem tabItem, DataViewLazy viewLazy)
        {
            // A tab that already has content was loaded before, so each view is built once and
            // selecting the tab again just shows it.
            if (tabItem.Content != null)
            {
                return;
            }

            // The view gets only the devices GetOpenedDevice returns at this moment; devices
            // opened later are not passed by this call.
            List<DeviceModel> modelList = ViewContainerUtils.GetOpenedDevice(DeviceModelList);

            IDataView iDataView = viewLazy.dataView;
            // A view that is not a Control leaves the tab empty, so it is tried again on each
            // selection and its IsLoad stays false.
            if (iDataView is Control)
            {
                Control c = iDataView as Control;
                HandyControl.Controls.TransitioningContentControl transitionControl = new HandyControl.Controls.TransitioningContentControl();
                transitionControl.Content = c;
                tabItem.Content = transitionControl;

                //初始化数据
                iDataView.LoadData(modelList);

                c.Loaded += (object sender, RoutedEventArgs e) =>
                {
                    // Loaded fires again each time the view re-enters the visual tree; the lock
                    // and check set IsLoad once, and nothing here clears it.
                    lock (viewLazy)
                    {
                        if (viewLazy.IsLoad)
                        {
                            return;
                        }
                        // From this point CheckUpdate allows both auto and real-time updates for
                        // this view; OnDispose later stops only the refresh thread and leaves the
                        // views and DataViewDic in place.
                        viewLazy.IsLoad = true;
                    }
                };
            }

        }


        /// <summary>
        /// 页面离开
        /// </summary>
        public void OnDispose()
        {
            //停止自动更新线程
            StopAutoRefreshTimer();
        }
    }
}
