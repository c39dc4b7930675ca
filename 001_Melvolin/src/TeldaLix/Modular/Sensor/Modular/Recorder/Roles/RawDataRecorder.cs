/*
 * Appends raw received byte packets to ".bin" byte file streams, either one shared file or one
 * file per device name, depending on RecordConfig.SplitDevice read at StartRecord. StartRecord
 * creates each stream with an empty header and passes 0 as the split-size argument.
 * OnRawDataReceived routes each packet to the matching stream, and StopRecord stops every stream
 * opened. Parsed device updates are ignored. StartRecord has to run first, because the single-file
 * stream is only created there.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Driver.Any.Serial;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Utils;
using Exception = System.Exception;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using System.Diagnostics;
using System;
using System.Collections.Generic;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    /// <summary>
    /// 原生数据记录器
    /// </summary>
    public class RawDataRecorder : IRecorder
    {
        /// <summary>
        /// Used only in non-split mode; it is assigned in StartRecord and dereferenced by
        /// StopRecord and each packet in that mode.
        /// </summary>
        private RecordByteFileStream recordFileStream;

        Lang rawDataTips = new Lang { ZHCN = "原始数据文件记录器", EN = "raw-data file" };

        /// <summary>
        /// 该模式下，是否分设备直接
        /// </summary>
        private bool isSplitDevice = false;
        /// <summary>
        /// 根据设备分内容输出文件流
        /// </summary>
        private Dictionary<String, RecordByteFileStream> keyRecordFileStream = new Dictionary<string, RecordByteFileStream>();

        public RawDataRecorder()
        {
            FileExtension = "bin";
        }

        public override bool StopRecord()
        {
            IsRecording = false;
            if (isSplitDevice)
            {
                foreach (RecordByteFileStream recordFileStream in keyRecordFileStream.Values)
                {
                    recordFileStream.StopRecord();
                }
            }
            else
            {
                recordFileStream.StopRecord();
            }


            return IsRecording;
        }

        public override bool StartRecord(string startTimeStamp)
        {
            // The mode is fixed for the whole session, so StopRecord and each packet follow the
            // same branch that StartRecord took.
            isSplitDevice = RecordConfig.SplitDevice;
            if (isSplitDevice)
            {
                // Drops the previous session's streams.
                keyRecordFileStream.Clear();
                foreach (DeviceModel device in deviceModels)
                {
                    // Commas in the device name become underscores in the file prefix. The empty
                    // string passed as the last argument is the header text.
                    RecordByteFileStream txt = new RecordByteFileStream(RecordDir, device.DeviceName.Replace(",", "_") + "_" + FilePrefix, FileExtension, "");
                    if (!keyRecordFileStream.ContainsKey(device.DeviceName))
                    {
                        keyRecordFileStream.Add(device.DeviceName, txt);
                    }

                    // Overwritten on each pass, so IsRecording ends up holding the last device's
                    // result.
                    IsRecording = keyRecordFileStream[device.DeviceName].StartRecord(startTimeStamp,0);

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
        /// Parsed key updates are not recorded; only raw bytes are.
        /// </summary>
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
            if (!IsRecording)
            {
                return;
            }
            try
            {
           

                if (isSplitDevice)
                {
                    // Packets from a device name that had no stream at StartRecord are dropped.
                    if (keyRecordFileStream.ContainsKey(deviceModel.DeviceName))
                    {
                        keyRecordFileStream[deviceModel.DeviceName].WriteLineDataToBuffer(datas);
                    }
                }
                else
                {
                    // The whole packet is handed over as received, with no time or device column
                    // added.
                    recordFileStream.WriteLineDataToBuffer(datas);
                }


            }
            catch (Exception)
            {
                // A failed packet is logged and skipped.
                Debug.WriteLine("一包数据记录失败,当前已忽略");
            }
        }
    }
}
