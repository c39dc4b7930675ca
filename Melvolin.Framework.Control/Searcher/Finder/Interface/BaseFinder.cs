/*
 * Defines the finder contract. IFino is the serializable option that names a product, carries a
 * DeviceOption and creates its finder. BaseFinder keeps the devices found in one run and raises
 * log, found and stop callbacks. AbsFinder<P> ties a typed option to that lifecycle: it clears
 * results, runs OnStart synchronously and signals stop when OnStart returns.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using System.Collections.Generic;
using System;

namespace Melvolin.Searcher.Finder.Interface
{
    [Serializable]
    public abstract class IFino : Melvolin.Searcher.Finder.Finder.Entity.BaseFino
    {
        public string Product { get; set; } = "";
        public DeviceOption DeviceOption { get; set; } = new DeviceOption();
        public abstract BaseFinder CreateFinder();
    }
    /// <summary>
    /// 查找器抽线类
    /// </summary>
    public abstract class BaseFinder
    {
        public List<DeviceModel> DeviceModelList = new List<DeviceModel>();//查询到的设备
        public delegate void SearchLogEvent(string log);
        public delegate void OnFindDeviceEvent(DeviceModel deviceModel);
        public delegate void OnStopEvent();
        public SearchLogEvent SearchLogHandler;
        public OnFindDeviceEvent OnFindDevice;
        public OnStopEvent OnStopHandler;
        /// <summary>
        /// 基础加载项
        /// </summary>
        public abstract void BaseLoad(Object option);
        public abstract void Start();
        public abstract void Stop();
        public abstract bool IsOpen();

        public List<DeviceModel> GetResult()
        {
            return DeviceModelList;
        }
        public bool ContainerDevice(string deviceName)
        {
            for (int i = 0; i < DeviceModelList.Count; i++)
            {
                DeviceModel deviceModel = DeviceModelList[i];
                if (deviceModel.DeviceName == deviceName)
                    return true;
            }
            return false;
        }

        public void InvokeSearchLog(string log, params object[] args)
        {
            string msg = args == null ? log : string.Format(log, args);
            SearchLogHandler?.Invoke(msg);
        }
        public void InvokeOnFoundDevice(DeviceModel deviceModel)
        {
            // Adds to DeviceModelList before raising OnFindDevice, so handlers already see the
            // device in GetResult.
            DeviceModelList.Add(deviceModel);
            OnFindDevice?.Invoke(deviceModel);
        }
    }
    /// <summary>
    /// 查到器默认抽象类
    /// </summary>
    public abstract class AbsFinder<P> : BaseFinder where P : IFino, new()
    {
        /// <summary>
        /// The new() constraint lets this start as a default option before any Load.
        /// </summary>
        public P option = new P();
        protected abstract void OnLoad(P p);
        protected abstract void OnStart();
        public abstract void OnStop();

        public override void BaseLoad(object option)
        {
            // The as cast yields null when option is not a P, and that null is passed to OnLoad.
            this.Load(option as P);
        }
        public void Load(P p)
        {
            OnLoad(p);
        }
        public override void Start()
        {
            // Results are cleared on each run, and OnStopHandler fires once OnStart returns,
            // whether or not devices were found; if OnStart throws, OnStopHandler is not raised.
            DeviceModelList.Clear();
            OnStart();
            OnStopHandler?.Invoke();
        }
        public override void Stop()
        {
            this.OnStop();
        }
    }
}
