/*
 * Watches the system's serial port names on a background thread and reports changes through
 * events. The loop polls SerialPort.GetPortNames every 100 ms through CheckPort. When the set
 * differs from lastNames, FindChange waits 500 ms, reads the names again, raises OnRemovePort once
 * for each vanished name and OnFoundPort once with all new names, then stores the new list. Both
 * events are raised on the watcher thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Searcher.Wpf.Manager
{
    public class SPListen
    {
        /// <summary>
        /// Created by Start; Stop aborts it and sets it to null.
        /// </summary>
        private Thread taskTh;

        public delegate void FoundPortEvent(List<String> portname);
        public event FoundPortEvent OnFoundPort;

        public delegate void RemovePortEvent(string portname);
        public event RemovePortEvent OnRemovePort;

        /// <summary>
        /// Holds the names from the last FindChange. It starts empty, so the first poll reports
        /// every port already present as found.
        /// </summary>
        public List<String> lastNames = new List<String>();

        /// <summary>
        /// 开始搜索
        /// </summary>
        public void Start()
        {
            taskTh = new Thread(MyTask);
            // A background thread does not keep the process alive when the application exits.
            taskTh.IsBackground = true;
            taskTh.Start();
        }

        /// <summary>
        /// 停止搜索
        /// </summary>
        public void Stop()
        {
            if (taskTh != null)
            {
                try
                {
                    taskTh.Abort();
                    taskTh = null;
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e);
                }

            }
        }

        private void MyTask()
        {
            bool start = true;
            while (start)
            {
                var isFind = CheckPort();
                if (isFind)
                {
                    FindChange();
                }
            }
        }

        /// <summary>
        /// Reads the names again after the pause, so the reported change comes from this later read
        /// and not from the one CheckPort made. Example: lastNames [COM1, COM3] and a new read of
        /// [COM1, COM4] raise OnRemovePort("COM3") and then OnFoundPort([COM4]).
        /// </summary>
        private void FindChange()
        {
            Thread.Sleep(500);
            String[] names = SerialPort.GetPortNames();
            List<String> thisNames = new List<String>(names);


            for (int i = 0; i < lastNames.Count; i++)
            {
                String portname = lastNames[i];
                if (!thisNames.Contains(portname))
                {
                    OnRemovePort?.Invoke(portname);
                }
            }

            List<String> addList = new List<String>();

            for (int i = 0; i < names.Length; i++)
            {
                var item = names[i];
                if (!lastNames.Contains(item))
                {
                    addList.Add(item);
                }
            }
            // OnFoundPort is skipped when no names were added, for example when a change was only
            // a removal.
            if (addList.Count > 0)
            {
                OnFoundPort?.Invoke(addList);
            }

            lastNames = thisNames;
        }

        /// <summary>
        /// Returns true at the first difference in either direction: a stored name that is now
        /// missing, or a new name that is not yet stored.
        /// </summary>
        private bool CheckPort()
        {
            Thread.Sleep(100);
            String[] names = SerialPort.GetPortNames();
            List<String> thisNames = new List<String>(names);


            for (int i = 0; i < lastNames.Count; i++)
            {
                String portname = lastNames[i];
                if (!thisNames.Contains(portname))
                {
                    return true;
                }
            }

            for (int i = 0; i < names.Length; i++)
            {
                var item = names[i];
                if (!lastNames.Contains(item))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
