/*
 * Buffers binary chunks in memory and writes them to a record file, flushing after a save interval
 * or after a set number of chunks. StartRecord must run first because it opens the FileStream that
 * WriteLineDataToBuffer and StopRecord use. With a positive pack size each file holds that many
 * chunks before it is closed and the next numbered file opened; StopRecord writes any buffered
 * remainder and closes the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity
{
    public class RecordByteFileStream
    {
        private FileStream recordWriter;
        private int recordBufferSize;
        public string recordFile = "";
        private List<byte> recordBuffer = new List<byte>();
        private DateTime nextSaveTime = DateTime.Now;
        private int saveIntervalSeconds = 60;//60秒自动保存一次
        public string RecordFileFormat = "";
        private int curPackSize;//分包大小
        private int curPackNo;//分包编号
        private int filePackSize { set; get; }//数据分包大小

        private string HeaderInfo = "";
        private string startTimeStamp = "";
        public RecordByteFileStream(string RecordDir, string FilePrefix, string FileExtension, string HeaderInfo)
        {
            // Placeholder 0 takes the start timestamp and 1 the pack suffix; example: dir rec,
            // prefix Raw, extension bin gives rec\Raw_T_1.bin when splitting or rec\Raw_T.bin when
            // not.
            RecordFileFormat = RecordDir + "\\" + FilePrefix + "_{0}{1}." + FileExtension;
            this.HeaderInfo = HeaderInfo;
        }
        /// <summary>
        /// 创建记录文件并初始化记录信息
        /// </summary>
        private void CreateRecordFile()
        {
            recordBuffer.Clear();
            if (filePackSize > 0)
            {
                // The pack number is incremented before naming, so the first split file ends in
                // _1.
                curPackNo++;
                recordFile = string.Format(RecordFileFormat, startTimeStamp, "_" + curPackNo.ToString());
            }
            else
            {
                recordFile = string.Format(RecordFileFormat, startTimeStamp, "");
            }
            // FileMode.Create replaces any file already at that path.
            recordWriter = new FileStream(recordFile, FileMode.Create);
        }
        /// <summary>
        /// 开始记录
        /// </summary>
        /// <param name="startTimeStamp"></param>
        /// <param name="fileSize"></param>
        /// <returns></returns>
        public bool StartRecord(string startTimeStamp, int fileSize)
        {
            curPackSize = 0;
            curPackNo = 0;
            filePackSize = fileSize;
            this.startTimeStamp = startTimeStamp;
            recordBuffer.Clear();
            nextSaveTime = DateTime.Now.AddSeconds(saveIntervalSeconds);
            CreateRecordFile();
            return true;
        }
        /// <summary>
        /// 将数据写入到缓存
        /// </summary>
        /// <param name="data"></param>
        public void WriteLineDataToBuffer(byte[] data)
        {
            recordBuffer.AddRange(data);
            // Counts chunks since the last flush; StopRecord uses it to decide whether anything is
            // pending.
            recordBufferSize++;
            if (filePackSize > 0)
            {
                curPackSize++;
            }
            // The 60-second rule is tested only when a chunk arrives, so an idle stream writes
            // nothing until the next chunk or StopRecord.
            if (nextSaveTime < DateTime.Now || (filePackSize > 0 && curPackSize == filePackSize))
            {
                recordWriter.Write(recordBuffer.ToArray(), 0, recordBuffer.Count);
                recordWriter.Flush();
                recordBuffer.Clear();
                nextSaveTime = DateTime.Now.AddSeconds(saveIntervalSeconds);
                recordBufferSize = 0;

                //当前文件 行数 超出预设的值时 生成新文件 并关闭当前记录文件
                if (filePackSize > 0 && curPackSize == filePackSize)
                {
                    // Example: with a pack size of 100, the 100th chunk flushes, closes the file
                    // and opens the _2 file.
                    curPackSize = 0;
                    recordWriter.Close();
                    recordWriter.Dispose();
                    CreateRecordFile();
                }
            }
        }
        /// <summary>
        /// 停止记录 关闭相关流
        /// </summary>
        /// <returns></returns>
        public bool StopRecord()
        {
            if (recordBufferSize > 0)
            {
                recordWriter.Write(recordBuffer.ToArray(), 0, recordBuffer.Count);
            }
            recordWriter.Flush();
            recordWriter.Close();
            recordWriter.Dispose();
            return true;
        }
    }
}
