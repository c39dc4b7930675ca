/*
 * Records each device data update as one tab-separated row in text file streams, either one shared
 * file or one file per device, following RecordConfig.SplitDevice read at StartRecord. StartRecord
 * builds the header from the time and device-name labels plus one "Name(Suffix)" column per record
 * key and opens the stream or streams. OnDeviceListenKeyUpdate fills a reused buffer with the
 * time, the DeviceId and one value per key, then passes it to the stream registered for that
 * DeviceId. StopRecord stops the streams. The class also has helpers that format a full key=value
 * dump line and a playback-style header.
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
using System.Linq;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    public class TextRecorder : IRecorder
    {
        /// <summary>
        /// Used only in non-split mode and assigned in StartRecord, so StartRecord must run before
        /// updates or StopRecord.
        /// </summary>
        private RecordTxtFileStream recordFileStream;
        
        Lang TXTTips = new Lang {ZHCN = "txt文件记录器", EN = "TXT file recorder"};
        Lang time = new Lang { ZHCN = "时间", EN = "Time" };

        Lang deviceName = new Lang { ZHCN = "设备名称", EN = "Device name" };

        /// <summary>
        /// Holds one row at a time and is emptied after each row, including rows that fail.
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

        public TextRecorder()
        {
            FileExtension = "txt";
        }

        /// <summary>
        /// Returns the IsRecording value it has just set to false.
        /// </summary>
        public override bool StopRecord()
        {
            IsRecording = false;
            if (isSplitDevice)
            {
                foreach(RecordTxtFileStream recordFileStream in keyRecordFileStream.Values){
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
            stringBuilder.Append(time.ToString() + "\t");
            // The null-coalescing fallback keeps the header valid if the label's ToString returns
            // null.
            stringBuilder.Append(deviceName.ToString() ?? "");
            // Each key adds a tab and "Name(Suffix)". Keys "Speed"/"km/h" and "Temp"/"C" produce
            // "…\tSpeed(km/h)\tTemp(C)".
            for (int i = 0; recordKeys != null && i < recordKeys.Count; i++)
            {
                stringBuilder.Append("\t" + recordKeys[i].Name + "(" + recordKeys[i].Suffix + ")");
            }

            isSplitDevice = RecordConfig.SplitDevice;
            if (isSplitDevice)
            {
                // Drops streams from the previous session.
                keyRecordFileStream.Clear();
                foreach (DeviceModel device in this.deviceModels)
                {
                    // Commas in the device name become underscores in the file prefix. fileEncode
                    // isn't set here, so the stream keeps its own default encoding.
                    RecordTxtFileStream txt = new RecordTxtFileStream(RecordDir, device.DeviceName.Replace(",","_") + "_" + FilePrefix, FileExtension, stringBuilder.ToString());
                    // When two devices share a DeviceId, the first stream is kept and started
                    // again, and the second one is discarded.
                    if (!keyRecordFileStream.ContainsKey(device.DeviceId)){
                        keyRecordFileStream.Add(device.DeviceId, txt);
                    }
                    
                    // Overwritten on each pass, so IsRecording holds the last device's result.
                    // With no devices it keeps its previous value.
                    IsRecording = keyRecordFileStream[device.DeviceId].StartRecord(startTimeStamp, RecordConfig.SplitFileSize);
                }
            }
            else
            {
                recordFileStream = new RecordTxtFileStream(RecordDir, FilePrefix, FileExtension, stringBuilder.ToString());
                IsRecording = recordFileStream.StartRecord(startTimeStamp, RecordConfig.SplitFileSize);
            }

            return IsRecording;
        }


        /// <summary>
        /// Appends "DeviceName&gt;&gt;&gt;key=value," for every DeviceData pair, then CRLF, into
        /// the builder the caller supplies. Example: {a:1,b:2} on device "X" gives
        /// "X&gt;&gt;&gt;a=1,b=2,\r\n".
        /// </summary>
        private void WriteLineDataToBuffer(DeviceModel deviceModel, StringBuilder stringBuilder)
        {
            stringBuilder.Append(deviceModel.DeviceName);
            stringBuilder.Append(">>>");
            for (int j = 0; deviceModel.DeviceData != null && j < deviceModel.DeviceData.Count; j++)
            {
                var line = deviceModel.DeviceData.ElementAt(j);
                stringBuilder.Append(line.Key);
                stringBuilder.Append("=");
                stringBuilder.Append(line.Value);
                stringBuilder.Append(",");
            }

            stringBuilder.Append("\r\n");
        }

        /// <summary>
        /// 获取头信息
        /// </summary>
        /// <returns></returns>
        public string GetHeaderInfo()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("//请不要更改文件内容，否则上位机将无法播放");
            stringBuilder.AppendLine("RecordTime:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            string dev = "RecordDeviceInfos:";
            for (int i = 0; this.deviceModels != null && i < this.deviceModels.Count; i++)
            {
                dev += this.deviceModels[i].DeviceName + "|";
            }

            dev = dev.TrimEnd('|');
            stringBuilder.AppendLine(dev);
            stringBuilder.AppendLine("RecordMode:" + FilePrefix);
            return stringBuilder.ToString();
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
                // Unlike the CSV rows, there is no leading space and no trailing separator. Each
                // value is instead preceded by a tab.
                recordBuffer.Append(System.DateTime.Now.ToString("HH:mm:ss.fff") + "\t");
                recordBuffer.Append(deviceModel.DeviceId.Replace(",", "_"));
                // Example: values 3.5 and missing give "12:00:01.250\tdev1\t3.5\t", which has the
                // same column count as the header.
                for (int i = 0; recordKeys != null && i < recordKeys.Count; i++)
                {
                    string CsScript = recordKeys[i].CsScript;
                    // A non-empty script takes precedence over the raw key lookup, and a null
                    // script result is written as an empty column.
                    if (CsScript != null && !CsScript.Equals(string.Empty))
                    {
                        string val = CsScriptUtils.Eval(CsScript, deviceModel.DeviceData) ?? "";
                        recordBuffer.Append("\t" + val);
                    }
                    else if (deviceModel.DeviceData.ContainsKey(recordKeys[i].Key))
                    {
                        recordBuffer.Append("\t" + deviceModel.GetDeviceData(recordKeys[i].Key));
                    }
                    else
                    {
                        // A missing key still writes its tab, which keeps later values aligned
                        // with the header.
                        recordBuffer.Append("\t");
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
                // A failed row is discarded and logged, and the next update starts a fresh row.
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
            return TXTTips.ToString();
        }

        /// <summary>
        /// Raw bytes are not recorded by this recorder.
        /// </summary>
        public override void OnRawDataReceived(DeviceModel deviceModel, byte[] datas)
        {
        }
    }
}
