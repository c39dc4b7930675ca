/*
 * Feeds GPS fixes to a map page hosted in a Chromium browser. UpdateMapPath, called from the view
 * model, turns each accepted fix into a string array on a concurrent queue. A background thread
 * started by the constructor drains that queue about once a second, packs the fixes into one
 * CoordinateInfo, serializes it to JSON and passes it to the page's LoadCoordinate function
 * through InvokeScript on the browser's dispatcher. The run flag, cleared by Dispose, ends that
 * thread at its next check and makes later InvokeScript calls return without touching the browser.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Threading;
using Newtonsoft.Json;
using UWebBrowser;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class EchatsHelper
    {
        private ChromiumBrowser WebBrowser;
        /// <summary>
        /// Only slot 0 is read or written: it holds the time of the last enqueued fix and is the
        /// base of the throttle in UpdateMapPath.
        /// </summary>
        private DateTime[] UpdateMapDateTime = new DateTime[2];
        /// <summary>
        /// Seconds between accepted fixes, read from slot 0 only; nothing here assigns it, so it
        /// stays at zero and any call later than the stored time passes the throttle.
        /// </summary>
        private int[] UpdateInterval = new int[2];
        /// <summary>
        /// Filled on the caller's thread by UpdateMapPath and emptied on the worker thread, hence
        /// the concurrent queue; each entry is time, latitude, longitude and satellite count as
        /// strings.
        /// </summary>
        private ConcurrentQueue<string[]> TempdataQueue;
        private bool UpdateMapPathTHRun;

        public EchatsHelper(ChromiumBrowser webBrowser)
        {
            TempdataQueue = new ConcurrentQueue<string[]>();
            WebBrowser = webBrowser;
            UpdateMapPathTHRun = true;
            // A background thread, so it does not keep the process alive once the foreground
            // threads end.
            Thread th = new Thread(UpdateMapPathTH);
            th.IsBackground = true;
            th.Start();
        }

        internal void Dispose()
        {
            UpdateMapPathTHRun = false;
        }

        /// <summary>
        /// 执行脚本
        /// </summary>
        public void InvokeScript(string scriptName, string[] args)
        {
            if (!UpdateMapPathTHRun)
            {
                return;
            }
            Action<string> action =(x)=> {
                try
                {
                    // Any exception from the browser is swallowed, so a failed script call is
                    // silently lost.
                    WebBrowser.ExecuteJavaScriptAsync(scriptName, args);
                }
                catch (Exception) { };
                return;
            };
            // Dispatcher.Invoke blocks the calling thread, usually the worker, until the UI thread
            // has run the action; the empty string only fills the Action<string> parameter.
            WebBrowser.Dispatcher.Invoke(action, "");
        }


        /// <summary>
        /// 操作地图
        /// </summary>
        public void InvokeOperateMap(string index)
        {
            try
            {
                InvokeScript("operateMap", new string[]{index});
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// 网页地图
        /// </summary>
        internal void UpdateMapPath(string updateTime, double latitude, double longitude, int SVCount)
        {
            // Only fixes with both latitude and longitude above zero are queued, and only when the
            // throttle time has passed.
            if (latitude > 0 && (longitude > 0) && (UpdateMapDateTime[0].AddSeconds(UpdateInterval[0]) < DateTime.Now) && TempdataQueue!=null)
            {
                UpdateMapDateTime[0] = System.DateTime.Now;
                // Numbers are turned into text with the current culture and parsed back with it on
                // the worker thread.
                TempdataQueue.Enqueue(new String[] { updateTime, latitude.ToString(), longitude.ToString(), SVCount.ToString() });
            }
        }

        /// <summary>
        /// 示例隔段时间轨迹
        /// </summary>
        private void UpdateMapPathTH()
        {
            //创建对象
            int count;
            CoordinateInfo Coordinate = new CoordinateInfo(1);
            while (UpdateMapPathTHRun)
            {
                try
                {
                    // The count is taken once, so fixes queued while this batch is drained wait
                    // for the next pass.
                    count = TempdataQueue.Count;
                    if (count > 0)
                    {
                        string [] dataArray;
                        // The same CoordinateInfo is reused on every pass, so its list is emptied
                        // first; its count property stays 1.
                        Coordinate.data.Clear();
                        for (var i = 0; i < count; i++)
                        {
                            //取出数据
                            if (TempdataQueue.TryDequeue(out dataArray))
                            {
                                Coordinate.data.Add(new LatLongitude(dataArray[0], double.Parse(dataArray[1]), double.Parse(dataArray[2]), int.Parse(dataArray[3])));
                            }
                        }
                        Exception ex;
                        // If serialization fails the batch is dropped, because its entries have
                        // already been dequeued.
                        string jsonStr = ObjToJs(Coordinate, out ex);
                        if (ex == null)
                        {
                            this.InvokeScript("LoadCoordinate", new string[] { jsonStr });
                        }
                    }
                }
                catch
                {
                    // Any exception, such as a parse failure, ends the loop for good and no
                    // further batches reach the page.
                    break;
                }
                // Caps page updates at roughly one per second, however fast fixes arrive.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// js字符串
        /// </summary>
        public static string ObjToJs(Object obj, out Exception ex)
        {
            // Returns the JSON text, or an empty string with ex set when serialization throws;
            // callers test ex, not the string.
            ex = null;
            try
            {
                return JsonConvert.SerializeObject(obj);
            }
            catch (Exception e)
            {
                ex = e;
                return "";
            }
        }
    }

}
