using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface
{
    /// <summary>
    /// 数据记录器
    /// </summary>
    public abstract class AbsRecorder
    {
        /// <summary>
        /// 记录器是否正在记录中
        /// </summary>
        public bool IsRecording { get; set; }

        /// <summary>
        /// 记录数据目录
        /// </summary>
        public String RecordDir { get; set; }

        /// <summary>
        /// 记录数据配置
        /// </summary>
        public RecordConfig RecordConfig { get; set; }

        /// <summary>
        /// 目标设备列表
        /// </summary>
        public List<DeviceModel> deviceModels;

        /// <summary>
        /// 记录文件名称前缀
        /// </summary>
        public string FilePrefix { get; set; }

        /// <summary>
        /// 记录文件后缀
        /// </summary>
        public string FileExtension { get; set; }

        /// <summary>
        /// 初始化记录参数
        /// </summary>
        /// <param name="RecordDir"></param>
        /// <param name="filePrefix"></param>
        /// <param name="deviceModels"></param>
        public void Init(string RecordDir, string filePrefix, List<DeviceModel> deviceModels)
        {
            // Must run before StartRecord, which relies on RecordDir, FilePrefix and the device
            // list.
            this.RecordDir = RecordDir;
            this.FilePrefix = filePrefix;
            // Keeps the caller's list object itself, so later changes to that list are seen when
            // recording starts. A null list throws at Count below.
            this.deviceModels = deviceModels;
            for (int i = 0; i < deviceModels.Count; i++)
            {
                var deviceModel = deviceModels[i];
                // Unsubscribing first leaves one handler per device when Init is called again, so
                // each update is recorded once.
                deviceModel.OnListenKeyUpdate -= OnDeviceListenKeyUpdate;
                deviceModel.OnListenKeyUpdate += OnDeviceListenKeyUpdate;

                deviceModel.OnRawDataReceived -= OnRawDataReceived;
                deviceModel.OnRawDataReceived += OnRawDataReceived;
            }
        }

        /// <summary>
        /// 开始记录
        /// </summary>
        public abstract bool StartRecord(string startTimeStamp);

        /// <summary>
        /// 停止记录
        /// </summary>
        public abstract bool StopRecord();

        /// <summary>
        /// 接收的传感器监听数据
        /// </summary>
        public abstract void OnDeviceListenKeyUpdate(DeviceModel deviceModel);

        /// <summary>
        /// 接收的传感器原始数据,一般不需要用到
        /// </summary>
        public abstract void OnRawDataReceived(DeviceModel deviceModel, byte[] datas);

        /// <summary>
        /// 获取该记录器描述
        /// </summary>
        public abstract RecorderDescribe GetRecorderDescribe();

        /// <summary>
        /// 获取记录器配置
        /// </summary>
        /// <returns></returns>
        public abstract RecordConfig GetRecordConfig();

        /// <summary>
        /// 获取记录器名称
        /// </summary>
        public abstract string GetName();
    }
}
