/*
 * Records device updates to a ".play" text file. StartRecord opens a StreamWriter at
 * RecordDir\FilePrefix_timestamp.play and writes the header built by GetHeaderInfo. Each update
 * appends one line of the form "DeviceName>>>key=value,..." to an in-memory buffer, which is
 * written out in batches. StopRecord writes whatever remains and closes the writer. StartRecord
 * has to precede StopRecord, because the writer is only created there.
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
using System.IO;
using System.Linq;


namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    public class PlayBackRecorder : IRecorder
    {
        Lang PlayTips = new Lang {ZHCN = "play回放文件记录器", EN = "Play file"};

        public StreamWriter playbackWriter;
        public string playbackFile = "";
        /// <summary>
        /// Holds the rows not yet written to playbackWriter, and recordBufferSize counts them.
        /// </summary>
        private StringBuilder playbackBuffer = new StringBuilder();
        private int recordBufferSize = 0;
        public PlayBackRecorder()
        {
            FileExtension = "play";
        }

        public override bool StopRecord()
        {
            IsRecording = false;
            // Writes the rows buffered since the last batch before closing.
            playbackWriter.Write(playbackBuffer.ToString());
            playbackBuffer.Clear();
            recordBufferSize = 0;
            playbackWriter.Flush();
            playbackWriter.Close();
           

            return IsRecording;
        }

        public override bool StartRecord(string startTimeStamp)
        {
            // Drops any rows left in the buffer before this session starts.
            playbackBuffer.Clear();
            List<CalcOption> recordKeys = RecordConfig.RecordKeys;
            // Example: RecordDir "D:\rec", FilePrefix "Test" and startTimeStamp "run1" give
            // "D:\rec\Test_run1.play".
            playbackFile = RecordDir + "\\" + FilePrefix + "_" + startTimeStamp + "." + FileExtension;
            // The single-path StreamWriter constructor creates the file or overwrites an existing
            // one.
            playbackWriter = new StreamWriter(playbackFile);
           
            string headerInfo = GetHeaderInfo();
            //header写入
            playbackWriter.Write(headerInfo);
            // Flushing here puts the header on disk before any data rows arrive.
            playbackWriter.Flush();
            IsRecording = true;

            return IsRecording;
        }


        /// <summary>
        /// 写入数据到缓存中
        /// </summary>
        /// <param name="deviceModel"></param>
        /// <param name="stringBuilder"></param>
        private void WriteLineDataToBuffer(DeviceModel deviceModel, StringBuilder stringBuilder)
        {

        }

        /// <summary>
        /// 获取头信息
        /// </summary>
        /// <returns></returns>
        public string GetHeaderInfo()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("//请不要更改文件内容，否则上位机将无法播放");
            // The header has four lines: a fixed comment line, the record time, the device names
            // joined by '|', and the FilePrefix as the mode.
            stringBuilder.AppendLine("RecordTime:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            string dev = "RecordDeviceInfos:";
            for (int i = 0; this.deviceModels != null && i < this.deviceModels.Count; i++)
            {
                dev += this.deviceModels[i].DeviceName + "|";
            }

            // Removes the separator after the last name, so devices "A" and "B" give
            // "RecordDeviceInfos:A|B". With no devices the line is "RecordDeviceInfos:".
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

                playbackBuffer.Append(deviceModel.DeviceName);
                playbackBuffer.Append(">>>");
                // Writes every DeviceData pair, not only the configured record keys. A null
                // DeviceData still writes the name and the separator.
                for (int i = 0; deviceModel.DeviceData != null && i < deviceModel.DeviceData.Count; i++)
                {
                    var line = deviceModel.DeviceData.ElementAt(i);
                    playbackBuffer.Append(line.Key);
                    playbackBuffer.Append("=");
                    playbackBuffer.Append(line.Value);
                    playbackBuffer.Append(",");
                }

                playbackBuffer.Append("\r\n");
                recordBufferSize++;
                //为了提高记录性能，缓存30条记录后写入到文件中
                if (recordBufferSize > 30)
                {
                    playbackWriter.Write(playbackBuffer.ToString());
                    playbackWriter.Flush();
                    playbackBuffer.Clear();
                    recordBufferSize = 0;
                }
            }
            catch (Exception)
            {
                // Failures are only logged, and the next update is still appended to the same
                // buffer.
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
            return PlayTips.ToString();
        }

        /// <summary>
        /// Raw bytes are not recorded by this recorder.
        /// </summary>
        public override void OnRawDataReceived(DeviceModel deviceModel, byte[] datas)
        {
        }
    }
}
