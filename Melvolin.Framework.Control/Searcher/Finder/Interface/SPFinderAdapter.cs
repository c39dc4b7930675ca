/*
 * Fans a serial search out over several connectors. Start gives each connector its own background
 * thread that raises SearchDevice, then blocks the caller until each thread has reported done or
 * Stop is called. Finally it aborts the threads and closes the connectors. GetRuning reflects
 * whether Start is still inside that cycle.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System;
using System.Diagnostics;

namespace Melvolin.Searcher.Finder.Interface
{
    /// <summary>
    /// 串口搜索器适配器
    /// </summary>
    public class SPFinderAdapter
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
            // Keeps a reference to the caller's list; Start pairs its threads with this list by
            // position.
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
                // A worker that throws still sets its flag, so the wait ends without Stop.
                Overs.Add(false);
                SPConnector connector = Connectors[i];
                // Captured on each iteration so each worker writes its own slot in Overs.
                int overindex = i;
                Thread thread = new Thread(new ThreadStart(() => 
                {
                    try
                    {
                        SearchDevice?.Invoke(connector);
                        Overs[overindex] = true;
                    }
                    catch(Exception e)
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
            // allDone becomes true only when the scan reaches the last flag and finds it set, that
            // is, when every flag is true; with no connectors the wait ends at once. Example: with
            // three workers and the second still running, the loop keeps polling.
            bool allDone = false;
            while (allDone == false && Stoping == false)
            {
                if (!(Overs.Count > 0)) allDone = true;
                for (int i = 0; i < Overs.Count; i++)
                {
                    if (Overs[i] == false)
                    {
                        allDone = false;
                        break;
                    }
                    else if (i == Overs.Count - 1 && Overs[i] == true)
                    {
                        allDone = true;
                    }
                }
            }
            // Teardown runs after both completion and Stop; swallowing errors per pair lets every
            // remaining connector still be closed.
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
            // Must be called from another thread, since Start blocks its caller until the wait
            // ends.
            Stoping = true;
        }
        private List<bool> Overs = new List<bool>();
    }
}
