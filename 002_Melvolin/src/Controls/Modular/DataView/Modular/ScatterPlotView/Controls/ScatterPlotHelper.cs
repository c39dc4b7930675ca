/*
 * Batches incoming scatter samples and draws them on up to four ScottPlot charts without touching
 * the UI for every sample. AddPoint only enqueues a list holding one x/y pair per chart. A
 * background thread started by the constructor drains the queue into per-chart buffers. Roughly
 * every 600 ms, it hands the UI thread a single action that appends each buffer as one scatter
 * plottable and then empties it. A running sample count, checked against the configured maximum on
 * each flush, decides when all charts are wiped. Dispose stops the thread at its next loop check
 * and makes AddPoint ignore new data.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Permissions;
using Newtonsoft.Json;
using ScottPlot;
using System.Drawing;
using System.Threading;
using ScottPlot.Plottable;
using System.Windows.Threading;

using Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Controls.Modular.DataView.Modular.ScatterPlotView.Controls
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ScatterPlotHelper
    {
        /// <summary>
        /// Thread-safe handoff between AddPoint callers and the worker thread. Each entry is one
        /// sample, and element j of it belongs to chart j.
        /// </summary>
        ConcurrentQueue<List<ScatterPlotEChartPointInfo>> TempdataQueue =new ConcurrentQueue<List<ScatterPlotEChartPointInfo>>();
        private ScatterPlotEChartViewOption EChartViewOption;
        /// <summary>
        /// Sample count above which the charts are wiped. SetNumberOfPoints changes it, and the
        /// flush action reads it on the UI thread.
        /// </summary>
        private int iMaxNumberOfPoints { get; set; }
        private WpfPlot[] wpfPlots;
        DateTime[] UpdateEChartDateTime = new DateTime[2] ;
        private int[] UpdateInterval = new int[2];
        private bool UpdateEChartPathTHRun = false;
        bool IsInitOK = false;        

        /// <summary>
        /// Number of samples taken from the queue since the last clear, counted once per sample.
        /// </summary>
        int tNumberOfPoints = 0;
        /// <summary>
        /// 构造函数，用于初始化组件，并启动用于添加点的线程
        /// </summary>
        public ScatterPlotHelper(WpfPlot[] wpfPlots, ScatterPlotEChartViewOption EChartViewOption, int NumberOfPoints)
        {

            this.wpfPlots = wpfPlots;
            UpdateEChartPathTHRun = true;
            this.EChartViewOption = EChartViewOption;
            iMaxNumberOfPoints = NumberOfPoints;
            // A background thread, so it does not keep the process alive. It runs until
            // UpdateEChartPathTHRun turns false or an exception ends AddPointTH.
            Thread LoadEChartPathTH = new Thread(AddPointTH);
            LoadEChartPathTH.IsBackground = true;
            LoadEChartPathTH.Start();
            // Set after the worker has started. Until then, AddPoint drops incoming samples.
            IsInitOK = true;
        }

        public void SetNumberOfPoints(int NumberOfPoints)
        {
            iMaxNumberOfPoints = NumberOfPoints;
        }

        /// <summary>
        /// Must run on the UI thread, as both of its callers do. Plot.Clear removes every
        /// plottable, including the crosshairs added by ScatterPlotViewGroupItem. It loops over
        /// Items.Count, so Items must not have more entries than wpfPlots.
        /// </summary>
        public void clearPoints() 
        {
            tNumberOfPoints = 0;
            for (int i = 0; i < EChartViewOption.Items.Count; i++) 
            {
                wpfPlots[i].Plot.Clear();
                wpfPlots[i].Refresh();
            }
        }
        /// <summary>
        /// 销毁
        /// </summary>
        internal void Dispose()
        {
            // The worker sees the false flag at its next loop check, after its current sleep, and
            // returns. Samples still queued or buffered are not drawn.
            UpdateEChartPathTHRun = false;
            IsInitOK = false;
        }

        internal void AddPoint(List<ScatterPlotEChartPointInfo> scatterPlotEChartPointInfos)
        {
            // Samples are dropped before construction finishes and after Dispose.
            if (!IsInitOK) return;
            if (TempdataQueue!=null)
            {
                UpdateEChartDateTime[0] = DateTime.Now;
                TempdataQueue.Enqueue(scatterPlotEChartPointInfos);
            }
        }


        /// <summary>
        /// 添加点,目的：合并一次性添加多个点，防止卡顿
        /// </summary>
        private void AddPointTH()
        {
            List<List<double>> TempDataArrX = new List<List<double>>();
            List<List<double>> TempDataArrY = new List<List<double>>();

            // One X buffer and one Y buffer per configured chart, indexed like wpfPlots.
            for (int i = 0; i < EChartViewOption.Items.Count; i++)
            {
                TempDataArrX.Add(new List<double>());
                TempDataArrY.Add(new List<double>());
            }
            DateTime dateTimeSetInterval = DateTime.Now;

            while (UpdateEChartPathTHRun)
            {
                try
                {
                    // Only the entries present at this moment are taken. Samples queued during the
                    // pass wait for the next one.
                    int iCount = TempdataQueue.Count;
                    // A pass also runs on an empty queue while the buffers still hold points, so
                    // buffered points are flushed once the interval has passed.
                    if (iCount > 0 || TempDataArrX.Any(l => l.Count > 0))
                    {
                        for (int i = 0; i < iCount; i++)
                        {
                            if (TempdataQueue.TryDequeue(out List<ScatterPlotEChartPointInfo> scatterPlotEChartPointInfos))
                            {
                                for (int j = 0; j < scatterPlotEChartPointInfos.Count; j++)
                                {
                                    // Element j of a sample goes to chart j, so a sample must not
                                    // hold more elements than Items.
                                    TempDataArrX[j].Add(scatterPlotEChartPointInfos[j].xValue);
                                    TempDataArrY[j].Add(scatterPlotEChartPointInfos[j].yValue);

                                    // Counting only at j == 0 means a sample with points for four
                                    // charts adds one to tNumberOfPoints, not four.
                                    if (j == 0)
                                        tNumberOfPoints++;
                                }
                            }
                        }

                        // With the 300 ms sleep, a flush happens on about every second pass. After
                        // a flush at 0 ms, the pass near 300 ms is below 500 and the one near 600
                        // ms is above it, so points appear in batches roughly 600 ms apart.
                        if ((DateTime.Now - dateTimeSetInterval).TotalMilliseconds > 500)
                        {
                            dateTimeSetInterval = DateTime.Now;
                            Action A = (() =>
                            {
                                // Example: with a maximum of 1000 and 1003 counted samples, all
                                // charts are wiped and the count drops to 0. The points buffered
                                // for this flush are then drawn on the empty charts.
                                if (tNumberOfPoints > iMaxNumberOfPoints)
                                {
                                    clearPoints();
                                }

                                for (int i = 0; i < EChartViewOption.Items.Count; i++)
                                {
                                    // Each flush adds a new scatter plottable holding only the
                                    // newly buffered points, drawn as blue filled circles of size
                                    // 6. Earlier batches stay on the chart until the next clear.
                                    wpfPlots[i].Plot.AddScatterPoints(TempDataArrX[i].ToArray(), TempDataArrY[i].ToArray(), Color.Blue, 6, MarkerShape.filledCircle);
                                    wpfPlots[i].Refresh();
                                    wpfPlots[i].Plot.AxisAutoX();
                                    wpfPlots[i].Plot.AxisAutoY();

                                    // The buffers are emptied inside the UI action while the
                                    // worker waits in Dispatcher.Invoke. The worker is their only
                                    // writer, so nothing is appended between drawing and clearing.
                                    TempDataArrX[i].Clear();
                                    TempDataArrY[i].Clear();
                                }
                            });

                            // Invoke is synchronous, so the worker neither sleeps nor reads the
                            // queue again until the charts are drawn. All charts are updated
                            // through the dispatcher of the first chart.
                            wpfPlots[0].Dispatcher.Invoke(A);
                        }
                        
                    }
                }
                catch
                {
                    // Any exception in a pass, including one thrown by the dispatched UI action,
                    // returns from the method and stops the thread.
                    return;
                }
                Thread.Sleep(300);
            }
        }

        private struct PointDataParmInfo
        {
            public List<ScatterPlotEChartPointInfo> data;
        }




        /// <summary>
        /// 将对象转换为JSON
        /// </summary>
        /// <param name="obj">object</param>
        /// <param name="ex">catch Exception information</param>
        /// <returns></returns>
        public static string ObjToJs(object obj, out Exception ex)
        {
            // On success, ex stays null. When the serializer throws, the method returns an empty
            // string and hands the exception back in ex instead of rethrowing it.
            ex = null;
            try
            {

                return JsonConvert.SerializeObject(obj);
            }
            catch (System.Exception e)
            {
                ex = e;
                return "";
            }
        }

    }
}
