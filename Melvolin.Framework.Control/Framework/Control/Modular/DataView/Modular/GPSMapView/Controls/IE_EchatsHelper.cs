/*
 * Runs the same queue-and-worker pipeline as the Chromium helper, but against the WPF WebBrowser
 * control. UpdateMapPath queues accepted fixes, the background thread started in the constructor
 * batches them once a second into JSON, and InvokeScript calls the document's LoadCoordinate
 * function on the UI thread. InvokeScript here has no run-flag check, so it still reaches the
 * browser after Dispose; Dispose only stops the worker loop at its next check.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Controls;
using Newtonsoft.Json;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class IE_EchatsHelper
    {
        private WebBrowser WebBrowser;
        /// <summary>
        /// Only slot 0 is used: the time of the last queued fix, against which the throttle in
        /// UpdateMapPath is measured.
        /// </summary>
        private DateTime[] UpdateMapDateTime = new DateTime[2];
        /// <summary>
        /// Read from slot 0 only and never assigned here, so the interval is zero and any call
        /// after the stored time is accepted.
        /// </summary>
        private int[] UpdateInterval = new int[2];
        /// <summary>
        /// Shared between the caller of UpdateMapPath and the worker thread; entries are time,
        /// latitude, longitude and satellite count as strings.
        /// </summary>
        private ConcurrentQueue<string[]> TempdataQueue;
        private bool UpdateMapPathTHRun;

        public IE_EchatsHelper(WebBrowser webBrowser)
        {
            TempdataQueue = new ConcurrentQueue<string[]>();
            WebBrowser = webBrowser;
            UpdateMapPathTHRun = true;
            Thread th = new Thread(UpdateMapPathTH);
            // Marked as background so it does not hold the process open on exit.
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
        public void InvokeScript(string scriptName, params object[] args)
        {
            // args becomes the script's argument list; a single string, as InvokeOperateMap and
            // the worker pass, becomes a one-element params array.
            Action<string> action =(x)=> {
                try
                {
                    // Calls a function defined in the loaded document; any exception is swallowed,
                    // so a failed call leaves no trace.
                    WebBrowser.InvokeScript(scriptName, args);
                }
                catch (Exception) { };
                return;
            };
            // Blocks the calling thread until the UI thread has run the action; the empty string
            // only satisfies the Action<string> signature.
            WebBrowser.Dispatcher.Invoke(action, "");
        }

        /// <summary>
        /// 操作地图
        /// </summary>
        public void InvokeOperateMap(string index)
        {
            try
            {
                InvokeScript("operateMap", index);
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// 网页地图
        /// </summary>
        internal void UpdateMapPath(string updateTime, double latitude, double longitude, int SVCount)
        {
            // Only fixes with both coordinates above zero are queued, and only once the throttle
            // time has passed.
            if (latitude > 0 && (longitude > 0) && (UpdateMapDateTime[0].AddSeconds(UpdateInterval[0]) < DateTime.Now) && TempdataQueue != null)
            {
                UpdateMapDateTime[0] = System.DateTime.Now;
                TempdataQueue.Enqueue(new string[] { updateTime, latitude.ToString(), longitude.ToString(), SVCount.ToString() });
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
                    // Taking the count once means fixes arriving during the drain are left for the
                    // next pass.
                    count = TempdataQueue.Count;
                    if (count > 0)
                    {
                        string [] dataArray;
                        // The CoordinateInfo is reused each pass, so the previous batch is cleared
                        // first.
                        Coordinate.data.Clear();
                        for (var i = 0; i < count; i++)
                        {
                            //取出数据
                            if (TempdataQueue.TryDequeue(out dataArray))
                            {
                                // Parses back the four strings written by UpdateMapPath in the
                                // same order and culture.
                                Coordinate.data.Add(new LatLongitude(dataArray[0], double.Parse(dataArray[1]), double.Parse(dataArray[2]), int.Parse(dataArray[3])));
                            }
                        }
                        Exception ex;
                        // A serialization failure drops the batch, which is already dequeued.
                        string jsonStr = ObjToJs(Coordinate, out ex);
                        if (ex == null)
                        {
                            this.InvokeScript("LoadCoordinate", jsonStr);
                        }
                    }
                }
                catch
                {
                    // Any exception stops the worker permanently; no later fixes are sent to the
                    // page.
                    break;
                }
                // Limits script calls to about one per second.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// js字符串
        /// </summary>
        public static string ObjToJs(Object obj, out Exception ex)
        {
            // Yields JSON, or an empty string with ex set when serialization throws; callers check
            // ex.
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
