/*
 * Wraps one finder chosen by its option: LoadData builds and loads it, and Start runs it on a
 * background thread. Each found device is stored in history, passed to the device manager, then
 * raised through OnFindDevice once per device name. OnStart, OnStop and IsOpen track that thread's
 * run.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Sensor.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Utils;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Diagnostics;
using Melvolin.Searcher.Finder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Searcher.Finder
{
    /// <summary>
    /// 查找器引擎
    /// </summary>
    public class FinderEngine
    {
        private BaseFinder Finder;
        public delegate void SearchLogHandler(string log);
        public delegate void OnFindDeviceEvent(DeviceModel info);
        public delegate void OnStartEvent();
        public delegate void OnStopEvent();
        public SearchLogHandler SearchLogEvent;
        public OnFindDeviceEvent OnFindDevice;
        public OnStopEvent OnStop;
        public OnStartEvent OnStart;
        private bool IsOpened = false;

        /// <summary>
        /// 加载查找器选项参数
        /// </summary>
        /// <param name="option"></param>
        public void LoadData(IFino option)
        {
            try
            {
                // Any failure from CreateFinder is replaced by a generic exception, so the
                // original error does not reach the caller.
                Finder = option.CreateFinder();
            }
            catch
            {
                throw new Exception("无法创建查找器");
            }
            this.Finder.BaseLoad(option);
        }

        /// <summary>
        /// 开启线程查询一次(发送查找指令)
        /// </summary>
        public void Start()
        {
            // Removing before adding keeps exactly one subscription of each handler when Start is
            // called repeatedly.
            this.Finder.OnFindDevice -= FinderOnFindDevice;
            this.Finder.OnFindDevice += FinderOnFindDevice;
            this.Finder.OnStopHandler -= FinderOnStop;
            this.Finder.OnStopHandler += FinderOnStop;
            // Finder.Start blocks for the whole search, so IsOpened is true only while it runs.
            // For finders built on AbsFinder, OnStopHandler also fires at the end of Finder.Start,
            // so OnStop is raised through FinderOnStop and again after Finder.Start returns.
            new Thread(new ThreadStart(() =>
            {
                IsOpened = true;
                OnStart?.Invoke();
                this.Finder.Start();
                IsOpened = false;
                OnStop?.Invoke();
            }))
            { IsBackground = true }.Start();
        }

        private void FinderOnStop()
        {
            OnStop?.Invoke();
        }
        /// <summary>
        /// 结束查找器
        /// </summary>
        public void Stop()
        {
            this.Finder.Stop();
        }

        /// <summary>
        /// 是否在运行
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            return this.IsOpened;
        }

        HistoryDevice HistoryDevice = HistoryDevice.GetInstance();
        public List<DeviceModel> deviceModelList = new List<DeviceModel>();
        DeviceManager DeviceManager = DeviceManager.GetInstance();
        private void FinderOnFindDevice(DeviceModel deviceModel)
        {
            try
            {
                // A failure to record history is only logged, so the device still reaches
                // DeviceManager and listeners.
                HistoryDevice.AddDevice(deviceModel);
            }
            catch(Exception error)
            {
                System.Diagnostics.Debug.WriteLine(error);
            }
            DeviceManager.AppendDevice(deviceModel);
            InvokeOnFindDevice(deviceModel);
        }
        private void InvokeOnFindDevice(DeviceModel info)
        {
            // Devices are told apart by DeviceName only, and nothing in this class empties
            // deviceModelList, so a name already raised by this engine is not raised again on
            // later runs.
            if (ContainerInfo(info) == false)
            {
                deviceModelList.Add(info);
                OnFindDevice?.Invoke(info);
            }
        }
        private bool ContainerInfo(DeviceModel info)
        {
            for (int i = 0; i < deviceModelList.Count; i++)
            {
                DeviceModel deviceModel = deviceModelList[i];
                if (deviceModel.DeviceName == info.DeviceName)
                    return true;
            }
            return false;
        }
    }
}
