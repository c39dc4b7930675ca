/*
 * Writes ready-made text lines, passed in through CallRecord, into a ".txt" file under a
 * tab-separated header. StartRecord opens RecordDir\FilePrefix_timestamp.txt and writes 14 column
 * names per device, each suffixed with the device's index. Device update events and raw bytes are
 * ignored, so CallRecord is the only way rows reach the file. Lines are buffered and written every
 * 11 lines, and StopRecord writes the remainder and closes the writer. StartRecord has to precede
 * CallRecord and StopRecord, because the writer is created there.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using System.Text;
using System.IO;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    public class RTKRecorder : IRecorder
    {

        Lang RTKTips = new Lang { ZHCN = "RTK文件记录器", EN = "RTK file" };

        public string recordFile = "";
        private StreamWriter recordWriter;
        /// <summary>
        /// Holds lines not yet written, and recordBufferSize counts them.
        /// </summary>
        private StringBuilder recordBuffer = new StringBuilder();
        private int recordBufferSize = 0;


        public override bool StopRecord()
        {
            IsRecording = false;
            // Writes the lines buffered since the last batch before closing.
            recordWriter.Write(recordBuffer.ToString());
            recordBuffer.Clear();
            recordBufferSize = 0;
            recordWriter.Flush();
            recordWriter.Close();


            return IsRecording;
        }

        public override bool StartRecord(string startTimeStamp)
        {
            // The extension is always ".txt", so FileExtension plays no part here. Example:
            // FilePrefix "Rtk" and stamp "run1" give "Rtk_run1.txt".
            recordFile = RecordDir + "\\" + FilePrefix + "_" + startTimeStamp + ".txt";

            StringBuilder content = new StringBuilder();
            recordWriter = new StreamWriter(recordFile);
            // For two devices the header has 28 columns, with names ending in 0 and then in 1.
            // Every name is followed by a tab, so the header line ends in a tab.
            for (var i = 0; i < deviceModels.Count; i++)
            {
                var device = deviceModels[i];
                content.Append("片上时间" + i);
                content.Append("\t");
                content.Append("经度" + i);
                content.Append("\t");
                content.Append("纬度" + i);
                content.Append("\t");
                content.Append("状态" + i);
                content.Append("\t");
                content.Append("地速(km)" + i);
                content.Append("\t");
                content.Append("GPS航向" + i);
                content.Append("\t");
                content.Append("卫星数" + i);
                content.Append("\t");
                content.Append("定位精度" + i);
                content.Append("\t");
                content.Append("GPS高度(m)" + i);
                content.Append("\t");
                content.Append("RTK航向" + i);
                content.Append("\t");
                content.Append("RTK距离(m)" + i);
                content.Append("\t");
                content.Append("RTK高度(m)" + i);
                content.Append("\t");
                content.Append("RTK_X(m)" + i);
                content.Append("\t");
                content.Append("RTK_Y(m)" + i);
                content.Append("\t");
            }

            //Header
            recordWriter.WriteLine(content.ToString());
            recordWriter.Flush();
            IsRecording = true;

            return IsRecording;
        }


        /// <summary>
        /// Device updates don't produce rows in this recorder.
        /// </summary>
        public override void OnDeviceListenKeyUpdate(DeviceModel baseDevice)
        {
            
        }


        /// <summary>
        /// 监听数据更新
        /// </summary>
        /// <param name="data"></param>
        public void CallRecord(string data)
        {
            if (!IsRecording)
            {
                return;
            }

            // data is written verbatim as one CRLF-terminated line, and nothing checks it against
            // the header's column count.
            recordBuffer.Append(data);
            recordBuffer.Append("\r\n");
            recordBufferSize++;
            // The count must exceed 10, so the batch is written on the 11th buffered line.
            if (recordBufferSize > 10)
            {
                recordWriter.Write(recordBuffer.ToString());
                recordWriter.Flush();
                recordBuffer.Clear();
                recordBufferSize = 0;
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
            return RTKTips.ToString();
        }

        /// <summary>
        /// Raw bytes are not recorded by this recorder.
        /// </summary>
        public override void OnRawDataReceived(DeviceModel deviceModel, byte[] datas)
        {
        }
    }
}
