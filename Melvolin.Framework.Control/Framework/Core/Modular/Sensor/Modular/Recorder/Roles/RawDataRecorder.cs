/*
 * Writes the raw bytes received from devices to binary files, either one file for all devices or
 * one per device name. StartRecord creates and starts RecordByteFileStream instances,
 * OnRawDataReceived routes each byte chunk to the matching stream, and StopRecord flushes and
 * closes them. Files are not split by size, so each grows until StopRecord; decoded device values
 * are not recorded here.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using System;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    /// <summary>
    /// 原始数据文件记录器
    /// </summary>
    public class RawDataRecorder : AbsRecorder
    {
        /// <summary>
        /// 是否按设备分割文件
        /// </summary>
        private bool isSplitDevice;
        /// <summary>
        /// 记录器
        /// </summary>
        private RecordByteFileStream recordFileStream;

        /// <summary>
        /// 文件流字典
        /// </summary>
        private Dictionary<string, RecordByteFileStream> keyRecordFileStream = new Dictionary<string, RecordByteFileStream>();

        Lang rawDataTips = new Lang() { ZHCN = "原始数据文件记录器", EN = "raw-data file" };
        public RawDataRecorder()
        {
            FileExtension = "bin";
        }
        /// <summary>
        /// 停止记录
        /// </summary>
        public override bool StopRecord()
        {
            // IsRecording is cleared first so chunks arriving during shutdown are dropped; its
            // false value is returned.
            this.IsRecording = false;

            // The split flag captured at StartRecord decides which streams are stopped.
            if (isSplitDevice)
            {
                foreach (RecordByteFileStream writer in keyRecordFileStream.Values)
                {
                    writer.StopRecord();
                }
            }
            else
            {
                recordFileStream.StopRecord();
            }

            return this.IsRecording;
        }
        /// <summary>
        /// 开始记录
        /// </summary>
        /// <param name="startTimeStamp"></param>
        /// <returns></returns>
        public override bool StartRecord(string startTimeStamp)
        {
            isSplitDevice = this.RecordConfig.SplitDevice;
            if (isSplitDevice)
            {
                keyRecordFileStream.Clear();
                foreach (DeviceModel deviceModel in this.deviceModels)
                {
                    // The file prefix uses the device name with commas replaced by underscores,
                    // while the dictionary key keeps the raw name; example: device A,1 writes to
                    // A_1_ followed by the prefix, timestamp and .bin.
                    var stream = new RecordByteFileStream(RecordDir, deviceModel.DeviceName.Replace(",", "_") + "_" + FilePrefix, FileExtension, "");
                    // Only the first device with a given name gets a stream stored.
                    if (!keyRecordFileStream.ContainsKey(deviceModel.DeviceName))
                    {
                        keyRecordFileStream.Add(deviceModel.DeviceName, stream);
                    }
                    // IsRecording ends up holding the result of the last stream started; pack size
                    // 0 turns off file splitting.
                    IsRecording = keyRecordFileStream[deviceModel.DeviceName].StartRecord(startTimeStamp, 0);
                }
            }
            else
            {
                recordFileStream = new RecordByteFileStream(RecordDir, FilePrefix, FileExtension, "");
                IsRecording = recordFileStream.StartRecord(startTimeStamp, 0);
            }
            return IsRecording;
        }

        /// <summary>
        /// 批量监听当前传感器的某些数据
        /// </summary>
        /// <param name="deviceModel"></param>
        public override void OnDeviceListenKeyUpdate(DeviceModel deviceModel)
        {
           
        }

        public override RecorderDescribe GetRecorderDescribe()
        {
            return null;
        }
        public override RecordConfig GetRecordConfig()
        {
            return RecordConfig;
        }

        public override string GetName()
        {
            return rawDataTips.ToString();
        }

        public override void OnRawDataReceived(DeviceModel deviceModel, byte[] datas)
        {
            // Chunks arriving while not recording are dropped.
            if (!IsRecording)
            {
                return;
            }
            // Any write exception is swallowed; the chunk is lost and recording goes on.
            try
            {
                if (isSplitDevice)
                {
                    // In split mode a device whose name had no stream at start is skipped.
                    if (keyRecordFileStream.ContainsKey(deviceModel.DeviceName))
                    {
                        keyRecordFileStream[deviceModel.DeviceName].WriteLineDataToBuffer(datas);
                    }
                }
                else
                {
                    recordFileStream.WriteLineDataToBuffer(datas);
                }

            }
            catch (Exception) { }
        }
    }
}
