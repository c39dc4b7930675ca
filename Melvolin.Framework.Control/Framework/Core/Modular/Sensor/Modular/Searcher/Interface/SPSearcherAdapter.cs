/*
 * Runs one background thread per connection in CoreConnectList. Each thread raises SearchDevice
 * with its connection, this adapter and its index. StartSearchDevice blocks, polling Overs until
 * every slot is true or StopSearchDevice sets Stoping. It then aborts each thread, closes each
 * connection and clears Runing. A handler must set its Overs slot to true when done, or the wait
 * only ends through StopSearchDevice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface
{
    /// <summary>
    /// 负责搜寻设备
    /// </summary>
    public class SPSearcherAdapter
    {
        public delegate void SearchDeviceHandler(MelvolinCoreConnect connect, SPSearcherAdapter searchDeviceService, int overIndex);
        public delegate void SearchLogHandler(string log, params object[] args);
        public event SearchDeviceHandler SearchDevice; // 按串口发现的设备回调
        public event SearchLogHandler SearchLog; // 日志回调
        private List<MelvolinCoreConnect> CoreConnectList { get; set; } = new List<MelvolinCoreConnect>();
        private bool Stoping { get; set; }
        private bool Runing { get; set; }
        /// <summary>
        /// One completion flag per connection, at the same index as the connection in
        /// CoreConnectList.
        /// </summary>
        public List<bool> Overs = new List<bool>();
        public bool GetRuning()
        {
            return Runing;
        }
        /// <summary>
        /// Replaces the whole list. It must be set before StartSearchDevice, which creates one
        /// thread and one flag per entry.
        /// </summary>
        public void SetMelvolinCoreConnects(List<MelvolinCoreConnect> coreConnects)
        {
            CoreConnectList = coreConnects;
        }

        public void StartSearchDevice()
        {
            Stoping = false;
            Runing = true;
            List<Thread> threads = new List<Thread>();
            Overs.Clear();
            // 一个串口对应一个线程 //理论上电脑的串口数量不会太多吧。。。大概。。
            for (int i = 0; i < CoreConnectList.Count; i++)
            {
                // 启动搜索器线程
                Overs.Add(false);
                MelvolinCoreConnect coreConnect = CoreConnectList[i];
                // Copies the loop variable so each lambda keeps its own index. Without the copy,
                // every thread would share the single loop variable.
                int overindex = i;
                Thread thread = new Thread(() => {
                    try
                    {

                        // Exceptions from the handler are swallowed, and a failing port has its
                        // Overs slot set to true so the wait can finish.
                        if (SearchDevice != null)
                        {
                            SearchDevice(coreConnect, this, overindex);
                        }
                    }
                    catch (Exception)
                    {
                        Overs[overindex] = true;
                    }

                });
                thread.IsBackground = true;
                thread.Start();
                threads.Add(thread);
            }
            // With no connections, Overs is empty and the poll ends on its first pass.
            bool over = false;
            while (!over && !Stoping)
            {
                // 判断通道是否全还为 true，是的话证明都已经搜完了
                if (Overs.Count <= 0)
                {
                    over = true;
                }
                // The first false slot sets over to false and breaks. over becomes true only after
                // the last slot is checked and found true. Example: with Overs [true, false], j=0
                // passes and j=1 sets over=false, so polling goes on.
                for (int j = 0; j < Overs.Count; j++)
                {
                    if (!Overs[j])
                    {
                        over = false;
                        break;
                    }
                    else
                    {
                        if (j == Overs.Count - 1 && Overs[j])
                        {
                            over = true;
                        }
                    }
                }

            }
            // Runs both after normal completion and after a stop. threads[i] pairs with
            // CoreConnectList[i] because both were filled in the same order.
            for (int i = 0; i < threads.Count; i++)
            {
                Thread thread = threads[i];
                MelvolinCoreConnect coreConnect = CoreConnectList[i];
                try
                {
                    // 在手动停止时，强制关闭线程并关闭连接
                    thread.Abort();
                    // Errors from Abort or Close are ignored, so the remaining threads and
                    // connections are still handled.
                    coreConnect.Close();
                }
                catch
                {

                }

            }
            // 搜索完毕后，删除搜索的删除和绑定的运行
            Runing = false;
        }
        /// <summary>
        /// Only sets the flag. StartSearchDevice leaves its wait on the next poll, and this call
        /// does not wait for that.
        /// </summary>
        public void StopSearchDevice()
        {
            Stoping = true;
        }


    }
}
