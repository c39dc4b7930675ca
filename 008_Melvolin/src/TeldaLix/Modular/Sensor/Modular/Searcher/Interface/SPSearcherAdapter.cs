/*
 * Runs one search worker per serial connector in parallel and blocks the caller until all have
 * finished or Stop is called. Start gives each connector a background thread that raises
 * SearchDevice with it and keeps one done flag per thread in Overs, then polls those flags.
 * Afterwards it aborts every thread and closes every connector. Runing stays true for the whole of
 * Start, so GetRuning reports whether a search is in progress. Stop can only take effect from
 * another thread, because Start does not return until the wait ends.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Device.DataProcessor;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.DKey.DataKey;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System;
using System.Diagnostics;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface
{
    /// <summary>
    /// 串口搜索器适配器
    /// </summary>
    public class SPSearcherAdapter
    {
        public delegate void SearchDeviceHandler(SPConnector connect);
        public event SearchDeviceHandler SearchDevice;
        private List<SPConnector> Connectors { get; set; } = new List<SPConnector>();
        private bool Stoping { get; set; } = false;
        private bool Runing { get; set; } = false;

        /// <summary>
        /// 获取是否线程正在运行
        /// </summary>
        /// <returns></returns>
        public bool GetRuning()
        {
            return this.Runing;
        }

        /// <summary>
        /// 设置核心连接器
        /// </summary>
        /// <param name="coreConnects"></param>
        public void SetConnectors(List<SPConnector> coreConnects)
        {
            // Stores the caller's list itself; Start indexes it in step with its own thread list,
            // so thread i always goes with connector i.
            this.Connectors = coreConnects;
        }

        /// <summary>
        /// 该函数会开启线程进行串口搜设备
        /// </summary>
        public void Start()
        {
            Stoping = false;
            Runing = true;
            List<Thread> threads = new List<Thread>();
            Overs.Clear();
            for (int i = 0; i < Connectors.Count; i++)
            {
                // Overs holds one done flag per connector, set by index; a worker that throws
                // still sets its flag, so the wait ends then too.
                Overs.Add(false);
                SPConnector connector = Connectors[i];
                // Copied to a local so each lambda captures its own index rather than the shared
                // loop variable i.
                int overindex = i;
                Thread thread = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        SearchDevice?.Invoke(connector);
                        Overs[overindex] = true;
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e.Message);
                        Debug.WriteLine(e.StackTrace);
                        Overs[overindex] = true;
                    }
                }));
                thread.IsBackground = true;
                thread.Start();
                threads.Add(thread);
            }
            bool bol = false;
            // bol ends true only when every flag is true. Example: Overs [true, false, true]
            // breaks at index 1 with bol false and polling repeats; [true, true] reaches the last
            // index and sets bol true. An empty list ends the wait at once.
            while (bol == false && Stoping == false)
            {
                if (!(Overs.Count > 0)) bol = true;
                for (int i = 0; i < Overs.Count; i++)
                {
                    if (Overs[i] == false)
                    {
                        bol = false;
                        break;
                    }
                    else if (i == Overs.Count - 1 && Overs[i] == true)
                    {
                        bol = true;
                    }
                }
            }
            // Runs whether the wait ended by completion or by Stop; each thread and connector pair
            // has its own try, so one failure does not skip the rest.
            for (int i = 0; i < threads.Count; i++)
            {
                Thread thread = threads[i];
                SPConnector spConnector = Connectors[i];
                try
                {
                    thread.Abort();
                    spConnector.Close();
                }
                catch
                {

                }
            }
            Runing = false;
        }

        /// <summary>
        /// 终止串口搜设备线程
        /// </summary>
        public void Stop()
        {
            // Only sets the flag; Start's polling loop notices it and does the teardown on its own
            // thread.
            Stoping = true;
        }
        private List<bool> Overs = new List<bool>();
    }
}
