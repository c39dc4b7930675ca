/*
 * Writes device readings as CSV rows, either into one shared file or into one file per device
 * name. StartRecord builds a header with a time column, a device column and one column per
 * configured record key, then opens the stream or streams. After that, each
 * OnDeviceListenKeyUpdate call appends one row for the device that updated. Rows are built in one
 * shared StringBuilder that is cleared after every write. RecordConfig must be set first, and for
 * per-device files Init must already have supplied deviceModels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    /// <summary>
	/// csv文件记录器
	/// </summary>
    public class CsvRecorder : AbsRecorder
    {
        /// <summary>
        /// This is copied from RecordConfig.SplitDevice at StartRecord, so later config changes do
        /// not move rows or change which streams StopRecord closes.
        /// </summary>
        private bool isSplitDevice = false;
        private RecordTxtFileStream recordFileStream;
        /// <summary>
        /// Keyed by the raw DeviceName, while file names use the name with commas replaced by
        /// underscores.
        /// </summary>
        private Dictionary<string, RecordTxtFileStream> keyRecordFileStream=new Dictionary<string, RecordTxtFileStream>();
        /// <summary>
        /// Reused for every row and cleared after each write or failure.
        /// </summary>
        private StringBuilder recordBuffer = new StringBuilder();

        Lang CSVTips = new Lang()
        {
            ZHCN = "csv文件记录器",
            EN = "CSV file"
        };

        public CsvRecorder()
        {
            this.FileExtension = "csv";
        }

        /// <summary>
        /// 关闭文件输出流
        /// </summary>
        /// <returns></returns>
        public override bool StopRecord()
        {
            // IsRecording is cleared first so updates that arrive during shutdown are ignored; the
            // method therefore returns false.
            IsRecording = false;
            if (isSplitDevice)
            {
                foreach (var item in keyRecordFileStream.Values)
                {
                    item.StopRecord();
                }
            }
            else
            {
                recordFileStream.StopRecord();
            }
            return IsRecording;
        }

        /// <summary>
        /// 开始记录
        /// </summary>
        /// <param name="startTimeStamp"></param>
        /// <returns></returns>
        public override bool StartRecord(string startTimeStamp)
        {
            List<CalcOption> recordKeys = base.RecordConfig.RecordKeys;
            StringBuilder headerSb = new StringBuilder();
            headerSb.Append("时间,");
            headerSb.Append("设备名称");
            for (int i = 0; recordKeys != null && i < recordKeys.Count; i++)
            {
                // For example, a key named Temp with suffix C adds the column ",Temp(C)".
                headerSb.Append("," + recordKeys[i].Name + "(" + recordKeys[i].Suffix + ")");
            }

            this.isSplitDevice = base.RecordConfig.SplitDevice;
            if (isSplitDevice)
            {
                this.keyRecordFileStream.Clear();
                foreach (var deviceModel in deviceModels)
                {
                    // The file prefix is the device name with commas replaced, then "_", then
                    // FilePrefix; device "A,B" with prefix "run" gives "A_B_run".
                    RecordTxtFileStream recordTxtFileStream = new RecordTxtFileStream(RecordDir, deviceModel.DeviceName.Replace(",", "_") + "_" + FilePrefix, FileExtension, headerSb.ToString())
                    {
                        fileEncode = Encoding.UTF8
                    };
                    // If two devices share a name, only the first stream is kept, and StartRecord
                    // is called on it again for the second device.
                    if (!this.keyRecordFileStream.ContainsKey(deviceModel.DeviceName))
                    {
                        this.keyRecordFileStream.Add(deviceModel.DeviceName, recordTxtFileStream);
                    }
                    // IsRecording ends up holding only the last device's StartRecord result.
                    this.IsRecording = this.keyRecordFileStream[deviceModel.DeviceName].StartRecord(startTimeStamp, RecordConfig.SplitFileSize);
                }
            }
            else
            {
                this.recordFileStream = new RecordTxtFileStream(RecordDir, FilePrefix, FileExtension, headerSb.ToString())
                {
                    fileEncode = Encoding.UTF8
                };

                this.IsRecording = this.recordFileStream.StartRecord(startTimeStamp, RecordConfig.SplitFileSize);
            }
            return IsRecording;
        }
         
        public override void OnDeviceListenKeyUpdate(DeviceModel deviceModel)
        {
            if(!this.IsRecording)
            {
                return;
            }
            try
            {
                List<CalcOption> recordKeys = base.RecordConfig.RecordKeys;

                // Each row starts with a space and the local time of day in HH:mm:ss.fff form; no
                // date is written.
                recordBuffer.Append(" " + DateTime.Now.ToString("HH:mm:ss.fff"));
                recordBuffer.Append(",");

                // Commas in the device name become underscores so the name stays in one CSV field.
                recordBuffer.Append(deviceModel.DeviceName.Replace(",","_") + ",");

                // Each key adds exactly one cell ending in a comma, so columns line up with the
                // header. For example, two keys where only the first is present give " time,Dev,
                // 5,,".
                for (int i = 0; recordKeys != null && i < recordKeys.Count; i++)
                {
                    //脚本类型的Key
                    var cs = recordKeys[i].CsScript;
                    // A non-empty script takes priority over a direct key lookup and is evaluated
                    // against the device's data dictionary.
                    if (cs != null && !cs.Equals(string.Empty))
                    {
                        var data = " " + CsScriptUtils.Eval(cs, deviceModel.DeviceData);
                        recordBuffer.Append(data + ",");
                    }
                    else if (deviceModel.DeviceData.ContainsKey(recordKeys[i].Key))
                    {
                        recordBuffer.Append(" " + deviceModel.GetDeviceData(recordKeys[i].Key) + ",");
                    }
                    else
                    {
                        // A missing key leaves its cell empty rather than shifting the columns
                        // after it.
                        recordBuffer.Append(",");
                    }
                }
                if(this.isSplitDevice)
                {
                    // Rows from devices that got no stream in StartRecord are dropped.
                    if (keyRecordFileStream.ContainsKey(deviceModel.DeviceName))
                    {
                        keyRecordFileStream[deviceModel.DeviceName].WriteLineDataToBuffer(recordBuffer.ToString());
                    }
                }
                else
                {
                    recordFileStream.WriteLineDataToBuffer(recordBuffer.ToString());
                }
                recordBuffer.Clear();
            }
            catch (Exception e)
            { 
                // Any failure, such as a script error, discards the partial row so the next row
                // starts clean.
                recordBuffer.Clear();
            }
        }

        /// <summary>
        /// 获取记录器描述
        /// </summary>
        /// <returns></returns>
        public override RecorderDescribe GetRecorderDescribe()
        {
            return null;
        }

        /// <summary>
        /// 获取记录器记录配置
        /// </summary>
        /// <returns></returns>
        public override RecordConfig GetRecordConfig()
        {
            return this.RecordConfig;
        }

        public override string GetName()
        {
            return CSVTips.ToString();
        }

        /// <summary>
        /// Raw bytes are ignored; only listened-key updates are written.
        /// </summary>
        public override void OnRawDataReceived(DeviceModel deviceModel, byte[] datas) { }
    }
}
