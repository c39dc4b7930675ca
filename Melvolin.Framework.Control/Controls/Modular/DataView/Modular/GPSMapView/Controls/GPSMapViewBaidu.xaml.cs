/*
 * Shows a map page in an embedded Chromium browser and streams positions onto it. LoadData opens
 * the page with a language query parameter, then creates an RTKEchatsHelper for the browser and an
 * RTKGPSMapViewModel, which becomes the data context and receives the device list. OnRealUpdate
 * forwards live readings to that view model. RTKEchatsHelper queues points given to UpdateMapPath,
 * and a background thread hands them once a second to the page's addPoint function on the
 * browser's dispatcher. OnDispose stops that thread and disposes the view model.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using UWebBrowser;
using Melvolin.Framework.Core.Modular.Language.Entity;

using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Utils;
using System.Windows.Threading;
using Newtonsoft.Json;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using System.Collections.Concurrent;
using Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Utils;

#endregion

namespace Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Controls

{
    /// <summary>
    ///     GPSMapView.xaml 的交互逻辑
    /// </summary>



    public partial class RTKGPSMapView : UserControl, IDataView
    {
        /// <summary>
        /// Static, so every map view shares one instance; its string form is appended to the page
        /// URL as langType.
        /// </summary>
        public static  Lang Language { get; } = new Melvolin.Framework.Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "zhcn",  
            EN = "en",
      
        };



        /// <summary>
        /// Created in LoadData and null before it, which OnDispose checks.
        /// </summary>
        public RTKEchatsHelper mapHelper;

        private ChromiumBrowser WebBrowserMap;


        /// <summary>
        /// Null until LoadData, so OnRealUpdate drops readings that arrive earlier.
        /// </summary>
        public RTKGPSMapViewModel ViewModel { get; private set; }


        public GpsMapViewOption GpsMapViewOption { get; set; }

      
     

        public RTKGPSMapView()
        {
            InitializeComponent();
           

        }

        public string GetTitle()
        { 
            return GpsMapViewOption.Title;  
        }

        public bool GetBackgrounder()
        {
            return true;
        }

        /*************************** IDataView 方法*******************************************/
        #region

        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if (this.ViewModel != null)
            {
                ViewModel.OnUpdate(deviceModel);
            }
        }


        public void OnAutoUpdate()
        {
        }

        public void OnDispose()
        {
            

            if(mapHelper!=null)
            {
                mapHelper.Dispose();    
            } 
        
            if (ViewModel!=null)
            {
                ViewModel.Dispose();

            }
        }


        /// <summary>
        /// The browser exists before the helper takes it, and the view model is set as data context
        /// before Init receives the devices.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            string url = "http://maps.example/BaiduMap/index.html?langType="+Language.ToString();

           


            string workdir = AppDirectoryUtils.GetProginsDir() + "MelvolinChrome\\";
            string tempdir = AppDirectoryUtils.GetTempDir();


            WebBrowserMap = new ChromiumBrowser();
            if (WebBrowserMap.Init(workdir,tempdir))
            {
                this.grid.Children.Add(WebBrowserMap);
                Grid.SetRow(WebBrowserMap, 0);
                WebBrowserMap.bolOpenURL(url);
            }

            mapHelper = new RTKEchatsHelper(WebBrowserMap);


            ViewModel = new RTKGPSMapViewModel(this);

            this.DataContext = ViewModel;
            ViewModel.Init(deviceModelList);

        }



        #endregion


    }

    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class RTKEchatsHelper
    {
        private ChromiumBrowser WebBrowser = null;


        /// <summary>
        /// Points waiting for the worker thread, each as time, latitude, longitude, SVCount and
        /// color strings; concurrent so callers on other threads can enqueue while the worker
        /// drains it.
        /// </summary>
        private ConcurrentQueue<string[]> TempdataQueue = null;

        /// <summary>
        /// Sets the run flag before starting the worker so its loop does not exit at once; as a
        /// background thread it does not keep the process alive.
        /// </summary>
        public RTKEchatsHelper(ChromiumBrowser webBrowser)
        {
            this.TempdataQueue = new ConcurrentQueue<string[]>();


            this.WebBrowser = webBrowser;

            UpdateMapPathTHRun = true;  
            Thread UpdateMapPathTHITEM = new Thread(new ThreadStart(UpdateMapPathTH));
            UpdateMapPathTHITEM.IsBackground = true;
            UpdateMapPathTHITEM.Start();
        }

        /// <summary>
        /// Only clears the run flag. The worker leaves its loop after its current pass and sleep,
        /// and InvokeScript returns without doing anything from then on.
        /// </summary>
        internal void Dispose()
        {
           this.UpdateMapPathTHRun= false;
        }

        /// <summary>
        /// Element 0 holds when the last point was accepted; UpdateMapPath compares it with
        /// UpdateInterval[0] seconds.
        /// </summary>
        DateTime[] UpdateMapDateTime = new DateTime[2];

        /// <summary>
        /// Not assigned in this class, so element 0 stays 0 and a point is accepted whenever the
        /// clock has moved past the previous acceptance.
        /// </summary>
        int[] UpdateInterval=new int[2];

        private bool UpdateMapPathTHRun = false;

        /// <summary>
        /// Runs the script call on the browser's UI thread through Dispatcher.Invoke, which blocks
        /// the calling thread until it finishes; script errors are written to debug output and not
        /// rethrown.
        /// </summary>
        public void InvokeScript(string scriptName, string[] args)
        {
            if (!UpdateMapPathTHRun)
                return;
            Action<string> chromiumBrowserIn = (o) =>
            {
                try
                {
                    this.WebBrowser.ExecuteJavaScriptAsync(scriptName, args);

                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.Message);
                }
            };

            // The empty string only fills the Action's parameter.
            this.WebBrowser.Dispatcher.Invoke(chromiumBrowserIn, "");
        }


        /// <summary>
        /// 更新位置
        /// </summary>
        /// <param name="updateTime"></param>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <param name="SVCount"></param>
        /// <param name="state"></param>
        internal void UpdateMapPath(string updateTime, double latitude, double longitude, int SVCount, int state)
        {
            // Only positive latitude and longitude pass; for example a latitude of 0 or -33.9 is
            // dropped.
            if (latitude > 0 && longitude > 0)
            {
                if (UpdateMapDateTime[0].AddSeconds(UpdateInterval[0]) < DateTime.Now)
                {
                    if (TempdataQueue != null)
                    {
                        UpdateMapDateTime[0] = DateTime.Now;
                        string color = "yellow";
                        // State 4 draws the point green; any other state draws it yellow.
                        if (state == 4)
                        {
                            color = "green";
                        }
                        // Invariant culture keeps '.' as the decimal separator for the script,
                        // whatever the user's locale.
                        TempdataQueue.Enqueue(new string[] { updateTime, latitude.ToString(System.Globalization.CultureInfo.InvariantCulture), longitude.ToString(System.Globalization.CultureInfo.InvariantCulture), SVCount.ToString(), color });
                    }
                }


            }

        }


        /// <summary>
        /// Each pass takes the queue length once and dequeues at most that many, so points added
        /// during the pass wait for the next one; it then sleeps one second. The array is reordered
        /// for addPoint as longitude, latitude, color and time, leaving SVCount out.
        /// </summary>
        private void UpdateMapPathTH()
        {
            while (UpdateMapPathTHRun)
            {
                try
                {
                    int TempdataLen = TempdataQueue.Count;
                    if (TempdataLen > 0)
                    {
                        string[] _res;
                        for (int i = 0; i < TempdataLen; i++)
                        {
                            if (TempdataQueue.TryDequeue(out _res))
                            {
                                InvokeScript("addPoint", new string[] { _res[2], _res[1], _res[4], _res[0] });
                            }

                        }
                    }
                }catch
                {
                    // Any exception ends the worker for good; points queued afterwards are never
                    // sent.
                    return;
                }
                Thread.Sleep(1000);

            }
        }




        /// <summary>
        /// Serializes with Json.NET. On failure it returns an empty string and passes the exception
        /// out, so callers check ex instead of catching.
        /// </summary>
        public static string ObjToJs(object obj, out Exception ex)
        {
            ex = null;
            try
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(obj);

            }
            catch (Exception e)
            {
                ex = e;   
                return "";
            }
        }



    }













}
