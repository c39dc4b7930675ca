/*
 * Links a ChromiumBrowser page to the scatter-plot data. It pushes an init payload to the page,
 * then batches incoming points and sends them on a timer. The constructor starts two background
 * threads: InitThread calls the page's Init script until it answers "ok", and AddPointTH drains a
 * queue about every 300 ms. AddPoint accepts points only once IsInitOK is set. Both threads loop
 * while UpdateEChartPathTHRun is true. Dispose clears that flag, which ends both loops and makes
 * InvokeScript return at once. Script calls run on the browser's dispatcher.
 */
using UWebBrowser;
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Controls
{
    /// <summary>
    /// js调用C#类
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ScatterPlotHelper
    {
        private ChromiumBrowser WebBrowser;

        /// <summary>
        /// Each entry is one sample, holding one point per chart in the order of
        /// EChartViewOption.Items.
        /// </summary>
        private ConcurrentQueue<List<ScatterPlotEChartPointInfo>> TempdataQueue;
        private DateTime[] UpdateEChartDateTime = new DateTime[2];
        private int[] UpdateInterval = new int[2];
        /// <summary>
        /// This run flag is shared by both background threads and InvokeScript. Dispose sets it to
        /// false.
        /// </summary>
        private bool UpdateEChartPathTHRun;
        /// <summary>
        /// InvokeScriptResult sets this on the dispatcher thread when Init answers "ok". That ends
        /// InitThread and lets AddPoint start queueing.
        /// </summary>
        private bool IsInitOK;

        private ScatterPlotEChartViewOption EChartViewOption;
        private List<object> initParms;

        public ScatterPlotHelper(ChromiumBrowser webBrowser, ScatterPlotEChartViewOption EChartViewOption, List<object> initParms)
        {
            TempdataQueue = new ConcurrentQueue<List<ScatterPlotEChartPointInfo>>();
            WebBrowser = webBrowser;
            UpdateEChartPathTHRun = true;
            this.EChartViewOption = EChartViewOption;
            this.initParms = initParms;
            IsInitOK = false;
            Thread thd = new System.Threading.Thread(AddPointTH);
            thd.IsBackground = true;
            thd.Start();

            Thread thd2 = new System.Threading.Thread(InitThread);
            thd2.IsBackground = true;
            thd2.Start();
        }

        internal void Dispose()
        {
            UpdateEChartPathTHRun = false;
            IsInitOK = false;
        }

       

        /// <summary>
        /// The loop has no pause between attempts. Each InvokeInit blocks on a dispatcher round
        /// trip, and that sets the pace.
        /// </summary>
        private void InitThread()
        {
            while (!IsInitOK&& UpdateEChartPathTHRun)
            {
                InvokeInit();
            }
        }

        /// <summary>
        /// 调用js脚本
        /// </summary>
        /// <param name="scriptName"></param>
        /// <param name="args"></param>
        public void InvokeScript(string scriptName, string[] args)
        {
            if (!UpdateEChartPathTHRun)
            {
                return;
            }
            // Dispatcher.Invoke blocks the calling thread until this delegate has run. Any
            // exception from the script call is discarded, and the string argument is not used.
            Action<string> actionDelegate = (string x) =>
            {
                try
                {
                    WebBrowser.ExecuteJavaScriptAsync(scriptName, args);
                }
                catch (Exception ex)
                {

                }
                return;
            };
            WebBrowser.Dispatcher.Invoke(actionDelegate, "");

        }
        /// <summary>
        /// 调用js脚本
        /// </summary>
        /// <param name="scriptName"></param>
        /// <param name="args"></param>
        public string InvokeScriptResult(string scriptName, string[] args)
        {
            string sRet = "";
            // The closure captures sRet, and it is read after Invoke returns. It holds the script
            // result, or stays empty if the call threw.
            Action<string> actionDelegate = (string x) =>
            {
                try
                {
                    sRet = WebBrowser.GetExecuteJavaScriptResult(scriptName, args, 2000);
                    if (sRet == "ok") {
                        // On success the page's point limit is set from DotCount before IsInitOK
                        // lets data flow.
                        WebBrowser.ExecuteJavaScriptAsync("NumberOfSetPoints", new string[] { EChartViewOption.DotCount.ToString() });

                        IsInitOK = true;
                    }
                }
                catch (Exception ex)
                {

                }
                return;
            };
            WebBrowser.Dispatcher.Invoke(actionDelegate, "");
            return sRet;
        }


        public void InvokeInit()
        { 

            try
            {
                // initParms holds one object per chart, built by ScatterPlotViewGroupItem. If
                // serialization fails, this attempt is skipped and InitThread tries again.
                string json = ObjToJs(initParms, out Exception ex);
                if (ex == null)
                {
                    InvokeScriptResult("Init", new string[] { json});
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 数据写入队列
        /// </summary>
        /// <param name="scatterPlotEChartPointInfos"></param>
        internal void AddPoint(List<ScatterPlotEChartPointInfo> scatterPlotEChartPointInfos)
        {
            // Points offered before the page reports ready are thrown away, not kept for later.
            if (!IsInitOK)
            {
                return ;
            }
            

            if (TempdataQueue != null)
            {
                UpdateEChartDateTime[0] = DateTime.Now;
                TempdataQueue.Enqueue(scatterPlotEChartPointInfos);
            }


        }

        /// <summary>
        /// This wrapper makes each chart serialize as an object with a data list.
        /// </summary>
        private struct PointDataParmInfo
        {
            public List<ScatterPlotEChartPointInfo> data;
        }

        /// <summary>
        /// One PointDataParmInfo per chart is built once and reused. Each pass clears the lists and
        /// fills them again.
        /// </summary>
        private void AddPointTH()
        {
            int queueCount = 0;
            List<PointDataParmInfo> pointDataList = new List<PointDataParmInfo>();
            for(int i = 0; i < EChartViewOption.Items.Count; i++)
            {
                pointDataList.Add(new PointDataParmInfo { data = new List<ScatterPlotEChartPointInfo>() });
            }


            while (UpdateEChartPathTHRun)
            {
                try
                {
                    // Only the count read here is dequeued, so samples that arrive during the pass
                    // wait for the next one.
                    queueCount = TempdataQueue.Count;
                    if (queueCount > 0)
                    {
                        for (int i = 0; i < EChartViewOption.Items.Count; i++)
                        {
                            pointDataList[i].data.Clear();
                        }

                        for (int i = 0; i < queueCount; i++)
                        {
                            if (TempdataQueue.TryDequeue(out List<ScatterPlotEChartPointInfo> scatterPlotEChartPointInfos))
                            {
                                // Point j of a sample goes to chart j. For example, two charts and
                                // three queued samples give each chart three points, sent as one
                                // JSON array of two objects.
                                for(int j = 0; j < scatterPlotEChartPointInfos.Count; j++)
                                {
                                    pointDataList[j].data.Add(scatterPlotEChartPointInfos[j]);
                                }
                            }
                        }
                        // If serialization fails, the whole batch is dropped.
                        string json = ObjToJs(pointDataList, out Exception ex);
                        if (ex == null)
                        {
                            InvokeScript("AddPoint", new string[] { json });
                        }
                    }
                }
                catch
                {
                    // Any exception ends the loop, and with it the thread.
                    break;
                }
                System.Threading.Thread.Sleep(300);
            }
        }



        /// <summary>
        /// Returns the Json.NET text. If Json.NET throws, it returns an empty string with ex set,
        /// so callers check ex rather than the string.
        /// </summary>
        public static string ObjToJs(object obj, out Exception ex)
        {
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
