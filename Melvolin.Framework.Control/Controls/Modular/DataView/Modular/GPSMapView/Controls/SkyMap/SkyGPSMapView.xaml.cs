/*
 * Shows GPS track points on a web track-map page hosted in an embedded ChromiumBrowser. LoadData
 * builds the browser and opens the page. It then wires this namespace's EchatsHelper to the
 * browser and creates SkyGPSMapViewModel with the device list. EchatsHelper queues throttled
 * points tagged with a device id, and its background thread drains them once a second into the
 * page's addTrackPoint script on the browser's dispatcher thread. OnDispose stops that thread,
 * after which nothing more reaches the page.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using UWebBrowser;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using System.Diagnostics;
using Newtonsoft.Json;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;

namespace Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Controls.SkyMap
{
    /// <summary>
    /// SkyGPSMapView.xaml 的交互逻辑
    /// </summary>
    public partial class SkyGPSMapView : UserControl, IDataView
    {
        /// <summary>
        /// Set in LoadData before the view model is created; the view model queues points through
        /// this field.
        /// </summary>
        public EchatsHelper mapHelper;

        UWebBrowser.ChromiumBrowser WebBrowserMap;

        public SkyGPSMapViewModel ViewModel { get; private set; }

        public static Lang Language { get; } = new Lang()
        {
            //语言
            ZHCN = "zhcn",
            EN = "en",
        };

        public GpsMapViewOption GpsMapViewOption { get; set; }

        public SkyGPSMapView()
        {
            InitializeComponent();

        }


        public string GetTitle()
        {
            // GpsMapViewOption must be assigned by the caller before this is called.
            return GpsMapViewOption.Title;
        }


        public bool GetBackgrounder()
        {
            return true;
        }

        public void OnRealUpdate(Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel)
        {
            // ViewModel is null until LoadData runs, so updates arriving earlier are ignored.
            if (ViewModel != null)
            {
                ViewModel.OnUpdate(deviceModel);
            }
        }

        public void OnAutoUpdate()
        {

        }

        public void OnDispose()
        {
            // Clearing the helper's run flag ends its drain loop after the current sleep and turns
            // InvokeScript into a no-op.
            if (mapHelper != null)
            {
                mapHelper.Dispose();
            }

            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }

        }

        public void LoadData(List<Framework.Core.Modular.Sensor.Device.DeviceModel> deviceModelList)
        {

            string mapUrl = "http://iot.maps.example/trackmap/?langType=" + Language.ToString();
            string proginsPath = Framework.Core.Utils.AppDirectoryUtils.GetProginsDir() + "MelvolinChrome" + "\\";
            string tempPath = Framework.Core.Utils.AppDirectoryUtils.GetTempDir();

            //声明对象
            WebBrowserMap = new ChromiumBrowser();
            // The browser is placed in grid row 0 and navigated only when Init succeeds; the
            // helper and view model below are created either way.
            if (WebBrowserMap.Init(proginsPath, tempPath))
            {
                grid.Children.Add(WebBrowserMap);
                Grid.SetRow(WebBrowserMap, 0);
                WebBrowserMap.bolOpenURL(mapUrl);
            }


            mapHelper = new EchatsHelper(WebBrowserMap);

            ViewModel = new SkyGPSMapViewModel(this);
            this.DataContext = ViewModel;

            ViewModel.Init(deviceModelList);

        }
    }

    /// <summary>
    /// This type is separate from the EchatsHelper in the parent namespace and carries a device id
    /// with each point. Any thread may call UpdateMapPath; the single thread started in the
    /// constructor is the only consumer.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class EchatsHelper
    {
        ChromiumBrowser WebBrowser;

        /// <summary>
        /// 暂存画图点
        /// </summary>
        ConcurrentQueue<string[]> TempdataQueue;

        /// <summary>
        /// 刷新时间
        /// </summary>
        DateTime[] UpdateMapDateTime = new DateTime[2];

        /// <summary>
        /// Minimum seconds between accepted points, counted from UpdateMapDateTime[0]. While it is
        /// 0, a point passes whenever the clock has moved past the last accepted time.
        /// </summary>
        int[] UpdateInterval = new int[2];

        /// <summary>
        /// 更新线程
        /// </summary>
        bool UpdateMapPathTHRun = false;

        public EchatsHelper(ChromiumBrowser webBrowser)
        {
            TempdataQueue = new ConcurrentQueue<string[]>();

            WebBrowser = webBrowser;

            UpdateMapPathTHRun = true;
            Thread THRun = new Thread(UpdateMapPathTH);
            // A background thread does not keep the process alive. The loop ends when Dispose
            // clears the flag or when an exception escapes it.
            THRun.IsBackground = true;
            THRun.Start();
        }

        internal void Dispose()
        {
            UpdateMapPathTHRun = false;
        }

        /// <summary>
        /// Dispatcher.Invoke blocks the drain thread until the UI thread has run the call, which
        /// keeps points in queue order. The method returns at once after Dispose.
        /// </summary>
        public void InvokeScript(string scriptName, string[] args)
        {
            if (!UpdateMapPathTHRun)
            {
                return;
            }
            Action<string> mydele = (x) =>
            {
                try
                {
                    WebBrowser.ExecuteJavaScriptAsync(scriptName, args);
                }
                catch (Exception ex)
                {
                    // Errors from the call are only logged, so the drain loop keeps going.
                    Debug.WriteLine(ex.Message);
                }
            };
            WebBrowser.Dispatcher.Invoke(mydele, "");
        }

        /// <summary>
        /// 添加经纬度数据到Json数据点
        /// </summary>
        #region UpdateMapPath
        internal void UpdateMapPath(string updateTime, double latitude, double longitude, int SVCount, string deviceId)
        {
            // A point is queued only if both coordinates are strictly positive and the throttle
            // allows it. UpdateMapDateTime[0] starts at DateTime.MinValue, so the first valid
            // point passes. Example: lat 22.5, lon 114.1 is queued; lat -33.9 is dropped.
            if (latitude > 0 && longitude > 0 && UpdateMapDateTime[0].AddSeconds(UpdateInterval[0]) < DateTime.Now)
            {
                if (TempdataQueue != null)
                {
                    UpdateMapDateTime[0] = DateTime.Now;
                    // SVCount 3 gives yellow; 4 or more gives green.
                    string markerColor = "green";
                    if (SVCount < 4)
                    {
                        markerColor = "yellow";
                    }
                    // Entry layout is [time, lat, lon, SVCount, colour, deviceId]; the drain loop
                    // reads these by position.
                    TempdataQueue.Enqueue(new string[] { updateTime, latitude.ToString(), longitude.ToString(), SVCount.ToString(), markerColor, deviceId });
                }
            }
        }
        #endregion

        /// <summary>
        /// 暂存处理线程
        /// </summary>
        private void UpdateMapPathTH()
        {
            while (UpdateMapPathTHRun)
            {
                try
                {
                    // Taking the count first bounds each pass, so points queued meanwhile wait for
                    // the next cycle.
                    int queueCount = TempdataQueue.Count;
                    if (queueCount > 0)
                    {
                        for (int i = 0; i < queueCount; i++)
                        {
                            if (TempdataQueue.TryDequeue(out string[] item))
                            {
                                // The page receives the device id, then longitude before latitude,
                                // then colour and time; SVCount is not passed.
                                InvokeScript("addTrackPoint", new string[] { item[5], item[2], item[1], item[4], item[0] });
                            }
                        }
                    }

                }
                catch (Exception)
                {
                    // Any exception ends the thread for good, and later points stay in the queue.
                    return;
                }

                Thread.Sleep(1000);
            }
        }

        #region ObjToJson(对象转Json)
        /// <summary>
        /// 对象序列化
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ObjToJs(object obj, out Exception ex)
        {
            // On failure, returns an empty string and passes the exception out through ex instead
            // of throwing.
            ex = null;
            try
            {
                return JsonConvert.SerializeObject(obj);
            }
            catch (Exception ex1)
            {
                ex = ex1;
                return "";
            }
        }
        #endregion
    }

}
