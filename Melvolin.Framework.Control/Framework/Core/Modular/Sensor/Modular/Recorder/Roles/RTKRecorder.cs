/*
 * Writes caller-formatted lines to a tab-separated text file. StartRecord opens the writer and
 * writes one header row sized to the device list. CallRecord buffers lines and writes them in
 * batches, and StopRecord writes what is left and closes the file. Lines reach the file only
 * through CallRecord, because OnDeviceListenKeyUpdate and OnRawDataReceived do nothing.
 * StartRecord must run before CallRecord or StopRecord, since both use the writer it creates.
 */
using System.Text;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using System.IO;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    /// <summary>
    /// 记录文件记录器
    /// </summary>
    public class RTKRecorder : AbsRecorder
    {
        /// <summary>
        /// Path of the file opened by the most recent StartRecord.
        /// </summary>
        public string recordFile = "";

        /// <summary>
        /// Created in StartRecord; it stays null until then.
        /// </summary>
        private StreamWriter recordWriter;
        private StringBuilder recordBuffer = new StringBuilder();
        /// <summary>
        /// Number of lines buffered since the last write to the file; it returns to 0 after each
        /// batch write.
        /// </summary>
        private int recordBufferSize;

        Lang RTKTips = new Lang() { ZHCN = "RTK文件记录器", EN = "RTK file" };

        /// <summary>
        /// 停止记录
        /// </summary>
        public override bool StopRecord()
        {
            // Clearing the flag first makes any later CallRecord return at once, so no line is
            // buffered after the final write.
            this.IsRecording = false;
            // Writes the pending rows; up to 10 would be lost without it.
            if (recordBufferSize > 0)
            {
                this.recordWriter.Write(recordBuffer.ToString());
                recordBuffer.Clear();
                recordBufferSize = 0;
            }
            this.recordWriter.Flush();
            this.recordWriter.Close();
            // Always false here, because IsRecording was cleared above.
            return this.IsRecording;
        }
        /// <summary>
        /// 开始记录
        /// </summary>
        public override bool StartRecord(string startTimeStamp)
        {
            // Always writes a .txt file regardless of FileExtension.
            recordFile = RecordDir + "\\" + FilePrefix + "_" + startTimeStamp + ".txt";
            StringBuilder headerLine = new StringBuilder();
            // This StreamWriter constructor overwrites an existing file of the same name and
            // writes UTF-8.
            recordWriter = new StreamWriter(recordFile);
            // There are 14 tab-separated columns per device, each name suffixed with the device
            // index, e.g. "经度0"; lines passed to CallRecord are expected to follow this layout.
            for (int i = 0; i < deviceModels.Count; i++)
            {
                var deviceModel = deviceModels[i];
               
                headerLine.Append("片上时间" + i);
                headerLine.Append("\t");
                headerLine.Append("经度" + i);
                headerLine.Append("\t");
                headerLine.Append("纬度" + i);
                headerLine.Append("\t");
                headerLine.Append("状态" + i);
                headerLine.Append("\t");
                headerLine.Append("地速(km)" + i);
                headerLine.Append("\t");
                headerLine.Append("GPS航向" + i);
                headerLine.Append("\t");
                headerLine.Append("卫星数" + i);
                headerLine.Append("\t");
                headerLine.Append("定位精度" + i);
                headerLine.Append("\t");
                headerLine.Append("GPS高度(m)" + i);
                headerLine.Append("\t");
                headerLine.Append("RTK航向" + i);
                headerLine.Append("\t");
                headerLine.Append("RTK距离(m)" + i);
                headerLine.Append("\t");
                headerLine.Append("RTK高度(m)" + i);
                headerLine.Append("\t");
                headerLine.Append("RTK_X(m)" + i);
                headerLine.Append("\t");
                headerLine.Append("RTK_Y(m)" + i);
                // Every column name, including the last one, is followed by a tab, so the header
                // ends with a tab. Two devices give 28 names and 28 tabs.
                headerLine.Append("\t");
            }
            // WriteLine ends the header with the platform newline, while data lines end with the
            // explicit "\r\n" in CallRecord.
            recordWriter.WriteLine(headerLine.ToString());
            recordWriter.Flush();

            // The flag is set only after the header is flushed, so CallRecord cannot buffer lines
            // ahead of it.
            this.IsRecording = true;
            return this.IsRecording;
        }


        /// <summary>
        /// 批量监听当前传感器的某些数据
        /// </summary>
        /// <param name="baseDevice"></param>
        public override void OnDeviceListenKeyUpdate(DeviceModel baseDevice)
        {
        }

        /// <summary>
        /// Appends one caller-formatted line and writes it out every 11 lines (&gt; 10).
        /// </summary>
        public void CallRecord(string data)
        {
            // Lines passed before StartRecord or after StopRecord are dropped.
            if (!IsRecording)
            {
                return;
            }
            recordBuffer.Append(data);
            // The terminator is added here, so callers should pass a line without its own newline.
            recordBuffer.Append("\r\n");
            recordBufferSize++;

            //批量写入 避免丢文件 10条消息写入一次
            if (recordBufferSize > 10)
            {
                // The batch write happens when the count passes 10. The 11th buffered line makes
                // the count 11, so eleven lines are written together.
                recordWriter.Write(recordBuffer.ToString());
                recordWriter.Flush();
                recordBuffer.Clear();
                recordBufferSize = 0;
            }
        }

        /// <summary>
        /// Returns null rather than a description, the same as the other recorders.
        /// </summary>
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
            return RTKTips.ToString();
        }

        public override void OnRawDataReceived(DeviceModel deviceModel, byte[] datas)
        {
        }
    }
}
