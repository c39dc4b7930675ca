/*
 * Records each device data update as one comma-separated row in text file streams, either one
 * shared file or one file per device. StartRecord builds the header from the time and device-name
 * labels plus one "Name(Suffix)" column per configured record key, reads RecordConfig.SplitDevice
 * and opens the stream or streams. OnDeviceListenKeyUpdate formats a row in a reused buffer and
 * hands it to the matching stream. StopRecord stops every stream opened. StartRecord has to run
 * before updates or StopRecord, because the single-file stream is only created there.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Driver.Any.Serial;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Utils;
using Exception = System.Exception;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using System.Text;
using System.Diagnostics;
using System;
using System.Collections.Generic;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    public class CsvRecorder : IRecorder
    {
        /// <summary>
        /// Used only when SplitDevice is false; it is assigned in StartRecord, and StopRecord and
        /// each update dereference it in that mode.
        /// </summary>
        private RecordTxtFileStream recordFileStream;
        
        Lang CSVTips = new Lang { ZHCN = "csv文件记录器", EN = "CSV file" };
        Lang time = new Lang { ZHCN = "时间", EN = "Time" };

        Lang deviceName = new Lang { ZHCN = "设备名称", EN = "Device name" };

        /// <summary>
        /// Holds one row at a time and is emptied after each row, whether or not the write
        /// succeeded.
        /// </summary>
        private StringBuilder recordBuffer = new StringBuilder();

        /// <summary>
        /// 该模式下，是否分设备直接
        /// </summary>
        private bool isSplitDevice = false;
        /// <summary>
        /// 根据设备分内容输出文件流
        /// </summary>
        private Dictionary<String, RecordTxtFileStream> keyRecordFileStream = new Dictionary<string, RecordTxtFileStream>();

        public CsvRecorder()
        {
            // Passed to every RecordTxtFileStream this recorder creates.
            FileExtension = "csv";
        }

        /// <summary>
        /// Returns the IsRecording value it has just set to false.
        /// </summary>
        public override bool StopRecord()
        {
            IsRecording = false;
            if (isSplitDevice)
            {
                foreach (RecordTxtFileStream recordFileStream in keyRecordFileStream.Values)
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
            List<CalcOption> recordKeys = RecordConfig.RecordKeys;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(time.ToString() + ",");
            stringBuilder.Append(deviceName.ToString());
            // Example: a key with Name "Speed" and Suffix "km/h" appends ",Speed(km/h)". A null
            // RecordKeys leaves only the time and device-name columns.
            for (int i = 0; recordKeys != null && i < recordKeys.Count; i++)
            {
                stringBuilder.Append("," + recordKeys[i].Name + "(" + recordKeys[i].Suffix + ")");
            }

            isSplitDevice = RecordConfig.SplitDevice;
            if (isSplitDevice)
            {
                // Drops streams from a previous session so only the current devices receive rows.
                keyRecordFileStream.Clear();
                foreach (DeviceModel device in this.deviceModels)
                {
                    // Commas in the device name become underscores in the file prefix, so "Pump,A"
                    // with FilePrefix "Run" gives "Pump_A_Run".
                    RecordTxtFileStream csv = new RecordTxtFileStream(RecordDir, device.DeviceName.Replace(",", "_") + "_" + FilePrefix, FileExtension, stringBuilder.ToString());
                    csv.fileEncode = System.Text.Encoding.UTF8;
                    // If two devices share a DeviceId, the first stream is kept and started twice,
                    // and the second one is discarded without being started.
                    if (!keyRecordFileStream.ContainsKey(device.DeviceId))
                    {
                        keyRecordFileStream.Add(device.DeviceId, csv);
                    }
                
                    // Overwritten on each pass, so IsRecording holds the last device's result.
                    // With no devices it keeps its previous value.
                    IsRecording = keyRecordFileStream[device.DeviceId].StartRecord(startTimeStamp, RecordConfig.SplitFileSize);
                   
                }
            }
            else
            {
                recordFileStream = new RecordTxtFileStream(RecordDir, FilePrefix, FileExtension, stringBuilder.ToString());
                recordFileStream.fileEncode = System.Text.Encoding.UTF8;
                IsRecording = recordFileStream.StartRecord(startTimeStamp, RecordConfig.SplitFileSize);
            }


            return IsRecording;
        }


        public override void OnDeviceListenKeyUpdate(DeviceModel deviceModel)
        {
            if (!IsRecording)
            {
                return;
            }
            try
            {
                List<CalcOption> recordKeys = RecordConfig.RecordKeys;
                // The row starts with a space and the local wall-clock time with milliseconds,
                // without a date. The second column holds the DeviceId with commas replaced.
                recordBuffer.Append(" " + System.DateTime.Now.ToString("HH:mm:ss.fff") + ",");
                recordBuffer.Append(deviceModel.DeviceId.Replace(",", "_") + ",");
                // Each key writes one column ending in a comma. Example: values 3.5 and missing
                // give " 12:00:01.250,dev1, 3.5,,".
                for (int i = 0; recordKeys != null && i < recordKeys.Count; i++)
                {
                    string CsScript = recordKeys[i].CsScript;
                    // A non-empty script takes precedence over the raw key lookup. A null result
                    // from Eval concatenates as an empty string.
                    if (CsScript != null && !CsScript.Equals(string.Empty))
                    {
                        string val = " " +  CsScriptUtils.Eval(CsScript, deviceModel.DeviceData);
                        recordBuffer.Append(val + ",");
                    }
                    else if (deviceModel.DeviceData.ContainsKey(recordKeys[i].Key))
                    {
                        recordBuffer.Append(" " + deviceModel.GetDeviceData(recordKeys[i].Key) + ",");
                    }
                    else
                    {
                        // An empty column keeps the following values aligned with the header.
                        recordBuffer.Append("" + ",");
                    }
                }

                if (isSplitDevice)
                {
                    // Updates from a device that had no stream at StartRecord are dropped.
                    if (keyRecordFileStream.ContainsKey(deviceModel.DeviceId))
                    {
                        keyRecordFileStream[deviceModel.DeviceId].WriteLineDataToBuffer(recordBuffer.ToString());
                    }
                }
                else
                {
                    recordFileStream.WriteLineDataToBuffer(recordBuffer.ToString());
                }

                // The buffer is cleared after each row; if an exception is thrown, the partial
                // row is discarded as well.
                recordBuffer.Clear();
            }
            catch (Exception)
            {
                // A failed row is discarded and logged, and recording continues with the next
                // update.
                recordBuffer.Clear();
                Debug.WriteLine("一包数据记录失败,当前已忽略");
            }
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
            return CSVTips.ToString();
        }

        /// <summary>
        /// Raw bytes are not recorded by this recorder.
        /// </summary>
        public override void OnRawDataReceived(DeviceModel deviceModel, byte[] datas)
        {
        }
    }
}
