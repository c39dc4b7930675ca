using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    /// <summary>
    /// 文本文件记录器
    /// </summary>
    public class TextRecorder : AbsRecorder
    {
        /// <summary>
        /// 是否按设备分割文件
        /// </summary>
        private bool isSplitDevice;

        /// <summary>
        /// Used only when not splitting by device; the dictionary serves the split case.
        /// </summary>
        private RecordTxtFileStream recordFileStream;
        /// <summary>
        /// 记录buff
        /// </summary>
        private StringBuilder recordBuffer = new StringBuilder();
        /// <summary>
        /// 文件流字典
        /// </summary>
        private Dictionary<string, RecordTxtFileStream> keyRecordFileStream = new Dictionary<string, RecordTxtFileStream>();
        Lang TXTTips = new Lang() { ZHCN = "txt文件记录器", EN = "TXT file recorder" };

        public TextRecorder()
        {
            FileExtension = "txt";
        }
        /// <summary>
        /// 停止记录
        /// </summary>
        public override bool StopRecord()
        {
            // IsRecording is cleared first so further updates are ignored; its false value is
            // returned.
            this.IsRecording = false;

            // The split flag captured at StartRecord decides which streams are stopped.
            if (isSplitDevice)
            {
                foreach (RecordTxtFileStream writer in keyRecordFileStream.Values)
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
            var dataKeys = this.RecordConfig.RecordKeys;
            StringBuilder buffer = new StringBuilder();
            // Example: keys Temp (suffix C) and Hum (suffix %) give the time and device-name
            // columns followed by Temp(C) and Hum(%), all tab-separated.
            buffer.Append("时间\t");
            buffer.Append("设备名称");
            for (int i = 0; dataKeys != null && i < dataKeys.Count; i++)
            {
                buffer.Append("\t" + dataKeys[i].Name + "(" + dataKeys[i].Suffix + ")");
            }
            // The flag is captured here so later config changes do not alter where rows go.
            isSplitDevice = this.RecordConfig.SplitDevice;
            if (isSplitDevice)
            {
                keyRecordFileStream.Clear();
                foreach (DeviceModel deviceModel in this.deviceModels)
                {
                    // The file prefix replaces commas in the device name, while the dictionary key
                    // keeps the raw name; each file starts with the same column header.
                    var stream = new RecordTxtFileStream(RecordDir, deviceModel.DeviceName.Replace(",", "_") + "_" + FilePrefix, FileExtension, buffer.ToString());
                    // Only the first device with a given name gets a stream stored.
                    if (!keyRecordFileStream.ContainsKey(deviceModel.DeviceName))
                    {
                        keyRecordFileStream.Add(deviceModel.DeviceName, stream);
                    }
                    // Each stream rolls over after SplitFileSize rows (10000 by default in
                    // RecordConfig), and IsRecording reflects the last stream started.
                    IsRecording = keyRecordFileStream[deviceModel.DeviceName].StartRecord(startTimeStamp, RecordConfig.SplitFileSize);
                }
            }
            else
            {
                recordFileStream = new RecordTxtFileStream(RecordDir, FilePrefix, FileExtension, buffer.ToString());
                IsRecording = recordFileStream.StartRecord(startTimeStamp, RecordConfig.SplitFileSize);
            }
            return IsRecording;
        }
        /// <summary>
        /// 将一行数据写入到缓存中
        /// </summary>
        /// <param name="deviceModel"></param>
        /// <param name="stringBuilder"></param>
        private void WriteLineDataToBuffer(DeviceModel deviceModel, StringBuilder stringBuilder)
        {
            stringBuilder.Append(deviceModel.DeviceName);
            stringBuilder.Append(">>>");
            for (int i = 0; deviceModel.DeviceData != null && i < deviceModel.DeviceData.Count; i++)
            {
                var kv = deviceModel.DeviceData.ElementAt(i);
                stringBuilder.Append(kv.Key);
                stringBuilder.Append("=");
                stringBuilder.Append(kv.Value);
                stringBuilder.Append(",");
            }
            stringBuilder.Append("\r\n");
        }

        /// <summary>
        /// Builds a multi-line description of the record time, device names joined by | and the
        /// file prefix; StartRecord here writes the column header instead.
        /// </summary>
        public string GetHeaderInfo()
        {
            StringBuilder headBuffer = new StringBuilder();
            headBuffer.AppendLine("//请不要更改文件内容，否则上位机将无法播放");
            headBuffer.AppendLine("RecordTime:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            var deviceInfos = "RecordDeviceInfos:";
            for (int i = 0; deviceModels != null && i < deviceModels.Count; i++)
            {
                deviceInfos += deviceModels[i].DeviceName + "|";
            }
            deviceInfos = deviceInfos.TrimEnd('|');
            headBuffer.AppendLine(deviceInfos);
            headBuffer.AppendLine("RecordMode:" + FilePrefix);
            return headBuffer.ToString();
        }

        /// <summary>
        /// 批量监听当前传感器的某些数据
        /// </summary>
        /// <param name="deviceModel"></param>
        public override void OnDeviceListenKeyUpdate(DeviceModel deviceModel)
        {
            // Updates arriving while not recording are ignored.
            if (!IsRecording)
            {
                return;
            }
            try
            {
                var dataKeys = this.RecordConfig.RecordKeys;
                // The time column holds only hours down to milliseconds, with no date.
                recordBuffer.Append(DateTime.Now.ToString("HH:mm:ss.fff") + "\t");
                // Commas in the device name become underscores in the row, matching the split file
                // names.
                recordBuffer.Append(deviceModel.DeviceName.Replace(",", "_"));
                for (int i = 0; dataKeys != null && i < dataKeys.Count; i++)
                {
                    // A non-empty script takes priority over Key; a null result becomes an empty
                    // cell.
                    var calcScript = dataKeys[i].CsScript;
                    if (calcScript != null && !calcScript.Equals(string.Empty))
                    {
                        // CsScriptUtils.Eval receives the whole DeviceData collection for the
                        // script to read.
                        var value = CsScriptUtils.Eval(calcScript, deviceModel.DeviceData) ?? "";

                        recordBuffer.Append("\t" + value);
                        continue;
                    }
                    else
                    {
                        // A key missing from the device data gives an empty cell, so columns stay
                        // in line with the header.
                        if (deviceModel.DeviceData.ContainsKey(dataKeys[i].Key))
                        {
                            recordBuffer.Append("\t" + deviceModel.GetDeviceData(dataKeys[i].Key));
                        }
                        else
                        {
                            recordBuffer.Append("\t");
                        }
                    }
                }
                // In split mode rows for devices without a stream are dropped, but the buffer is
                // still cleared below.
                if (isSplitDevice)
                {
                    if (keyRecordFileStream.ContainsKey(deviceModel.DeviceName))
                    {
                        // Example: device S,1 whose data holds 30=215, with one key Temp mapped to
                        // 30, yields the time, S_1 and 215 separated by tabs.
                        keyRecordFileStream[deviceModel.DeviceName].WriteLineDataToBuffer(recordBuffer.ToString());
                    }
                }
                else
                {
                    recordFileStream.WriteLineDataToBuffer(recordBuffer.ToString());
                }

                // Reached only on success; if an exception is thrown mid-row, the catch block
                // discards the partial row.
                recordBuffer.Clear();
            }
            catch (Exception) { recordBuffer.Clear(); }
        }

        public override RecorderDescribe GetRecorderDescribe()
        {
            // No describe object is provided; callers receive null.
            return null;
        }
        public override RecordConfig GetRecordConfig()
        {
            return RecordConfig;
        }

        public override string GetName()
        {
            return TXTTips.ToString();
        }

        /// <summary>
        /// Raw bytes are ignored by this recorder.
        /// </summary>
        public override void OnRawDataReceived(DeviceModel deviceModel, byte[] datas)
        {
        }
    }
}
