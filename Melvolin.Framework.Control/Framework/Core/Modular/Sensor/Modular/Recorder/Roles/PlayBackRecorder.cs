/*
 * Records every device update as a text line in a single play file for later replay. StartRecord
 * opens the file and writes a header with the record time, device names and mode;
 * OnDeviceListenKeyUpdate appends one line per update to a memory buffer that is written out every
 * 31 lines; StopRecord writes the remainder and closes the writer. Raw byte data is not recorded.
 */
using System.Linq;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using System.IO;
using System.Text;
using System;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    public class PlayBackRecorder : AbsRecorder
    {
        public StreamWriter playbackWriter;
        public string playbackFile = "";
        /// <summary>
        /// Holds lines not yet written; recordBufferSize counts them.
        /// </summary>
        private StringBuilder playbackBuffer = new StringBuilder();
        private int recordBufferSize;

        Lang PlayTips = new Lang() { ZHCN = "play回放文件记录器", EN = "Play file" };

        public PlayBackRecorder()
        {
            FileExtension = "play";
        }
        /// <summary>
        /// 停止记录
        /// </summary>
        public override bool StopRecord()
        {
            // IsRecording is cleared first so later updates are ignored, and that false value is
            // what the method returns.
            this.IsRecording = false;
            if (recordBufferSize > 0)
            {
                this.playbackWriter.Write(playbackBuffer.ToString());
                playbackBuffer.Clear();
                recordBufferSize = 0;
            }
            this.playbackWriter.Flush();
            this.playbackWriter.Close();
            return this.IsRecording;
        }
        /// <summary>
        /// 开始记录
        /// </summary>
        public override bool StartRecord(string startTimeStamp)
        {
            playbackBuffer.Clear();
            var dataKeys = this.RecordConfig.RecordKeys;

            // Example: directory rec, prefix P, timestamp T gives rec\P_T.play; an existing file
            // there is overwritten.
            playbackFile = RecordDir + "\\" + FilePrefix + "_" + startTimeStamp + "." + FileExtension;
            playbackWriter = new StreamWriter(playbackFile);
            playbackWriter.Write(GetHeaderInfo());
            playbackWriter.Flush();
            // OnDeviceListenKeyUpdate accepts updates only once this flag is set.
            IsRecording = true;
            return IsRecording;
        }
        /// <summary>
        /// 将一行数据写入到缓存中
        /// </summary>
        /// <param name="deviceModel"></param>
        /// <param name="stringBuilder"></param>
        private void WriteLineDataToBuffer(DeviceModel deviceModel, StringBuilder stringBuilder)
        {

        }

        public string GetHeaderInfo()
        {
            StringBuilder headBuffer = new StringBuilder();
            headBuffer.AppendLine("//请不要更改文件内容，否则上位机将无法播放");
            // The record time is the moment the header is built, not the timestamp given to
            // StartRecord.
            headBuffer.AppendLine("RecordTime:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            var deviceInfos = "RecordDeviceInfos:";
            for (int i = 0; deviceModels != null && i < deviceModels.Count; i++)
            {
                deviceInfos += deviceModels[i].DeviceName + "|";
            }
            // Example: devices A and B give RecordDeviceInfos:A|B; with none the line holds only
            // the label.
            deviceInfos = deviceInfos.TrimEnd('|');
            headBuffer.AppendLine(deviceInfos);
            headBuffer.AppendLine("RecordMode:" + FilePrefix);
            return headBuffer.ToString();
        }

        public override void OnDeviceListenKeyUpdate(DeviceModel deviceModel)
        {
            if (!IsRecording)
            {
                return;
            }
            try
            {
                var dataKeys = this.RecordConfig.RecordKeys;
                // Line format is the name, >>>, then every DeviceData entry as key=value with a
                // trailing comma, ended by CRLF; example: D1>>>30=100,31=-5,
                playbackBuffer.Append(deviceModel.DeviceName);
                playbackBuffer.Append(">>>");
                for (int i = 0; deviceModel.DeviceData != null && i < deviceModel.DeviceData.Count; i++)
                {
                    var kv = deviceModel.DeviceData.ElementAt(i);
                    playbackBuffer.Append(kv.Key);
                    playbackBuffer.Append("=");
                    playbackBuffer.Append(kv.Value);
                    playbackBuffer.Append(",");
                }
                playbackBuffer.Append("\r\n");
                recordBufferSize++;

                //批量写入 避免丢文件 30条消息写入一次
                if (recordBufferSize > 30)
                {
                    // Writing starts after the 31st buffered line since the test is strictly
                    // greater than 30.
                    playbackWriter.Write(playbackBuffer.ToString());
                    playbackWriter.Flush();
                    playbackBuffer.Clear();
                    recordBufferSize = 0;
                }
            }
            catch (Exception) { }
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
            return PlayTips.ToString();
        }

        /// <summary>
        /// Raw bytes are ignored by this recorder.
        /// </summary>
        public override void OnRawDataReceived(DeviceModel deviceModel, byte[] datas)
        {
        }
    }
}
