/*
 * Buffers text rows and writes them to a record file, optionally preceded by a header, with rows
 * separated by CRLF. StartRecord opens the first file and must precede WriteLineDataToBuffer and
 * StopRecord. Rows are flushed once more than 30 are buffered or when the row count reaches the
 * pack size, at which point the file is closed and the next numbered file opened with the same
 * header; StopRecord writes the rest and closes.
 */
using System;
using System.IO;
using System.Text;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity
{
    public class RecordTxtFileStream
    {
        private StreamWriter recordWriter;
        /// <summary>
        /// The buffer is written on the 31st row because the test is strictly greater.
        /// </summary>
        private int recordBufferMaxSize = 30;
        private int recordBufferSize = 0;
        public Encoding fileEncode { set; get; } = Encoding.Default;
        public string recordFile = "";
        private StringBuilder recordBuffer = new StringBuilder();
        private int curPackSize;//分包大小
        private int curPackNo;//分包编号
        private int filePackSize { set; get; }//数据分包大小
        public string RecordFileFormat = "";
        private string HeaderInfo = "";
        private string startTimeStamp = "";
        /// <summary>
        /// Set once a header or row has been written so every later row is preceded by CRLF;
        /// opening a new pack file does not reset it.
        /// </summary>
        private bool isWriteFirstRow = false;
        public RecordTxtFileStream(string RecordDir, string FilePrefix, string FileExtension, string HeaderInfo)
        {
            // Placeholder 0 is the start timestamp and 1 is either empty or _N for split files.
            RecordFileFormat = RecordDir + "\\" + FilePrefix + "_{0}{1}." + FileExtension;
            this.HeaderInfo = HeaderInfo;
        }
        /// <summary>
        /// 创建记录文件并初始化记录信息
        /// </summary>
        /// <returns></returns>
        private bool IsCreateRecordFile()
        {
            try
            {
                recordBuffer.Clear();
                if (filePackSize > 0)
                {
                    curPackNo++;
                    recordFile = string.Format(RecordFileFormat, startTimeStamp, "_" + curPackNo.ToString());
                }
                else
                {
                    recordFile = string.Format(RecordFileFormat, startTimeStamp, "");
                }
                if (!File.Exists(recordFile))
                {
                    // The file is created if missing, and the writer then opens it with append
                    // off, so an existing file is overwritten.
                    File.Create(recordFile).Close();
                }
                recordWriter = new StreamWriter(recordFile, false, fileEncode);
                // The header is written at once with no trailing line break; the first row
                // supplies the CRLF.
                if (!HeaderInfo.Equals(string.Empty))
                {
                    recordWriter.Write(HeaderInfo);
                    recordWriter.Flush();
                    isWriteFirstRow = true;
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception yields false, which StartRecord passes on to its caller.
                return false;
            }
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
            return IsCreateRecordFile();
        }
        /// <summary>
        /// 将文本数据写入到缓存
        /// </summary>
        /// <param name="sData"></param>
        public void WriteLineDataToBuffer(string sData)
        {
            // Example with a header: rows A and B give header CRLF A CRLF B; with no header the
            // very first row gets no leading break.
            if (isWriteFirstRow)
            {
                recordBuffer.Append("\r\n");
            }
            else {
                isWriteFirstRow = true;
            }
            recordBuffer.Append(sData);
            recordBufferSize++;
            if (filePackSize > 0)
            {
                curPackSize++;
            }
            // Example: with a pack size of 10000, row 10000 flushes, closes the file and opens the
            // next one; otherwise writing happens every 31 rows.
            if (recordBufferSize > recordBufferMaxSize || (filePackSize > 0 && curPackSize == filePackSize))
            {
                recordWriter.Write(recordBuffer.ToString());
                recordWriter.Flush();
                recordBuffer.Clear();
                recordBufferSize = 0;

                //当前文件 行数 超出预设的值时 生成新文件 并关闭当前记录文件
                if (filePackSize > 0 && curPackSize == filePackSize)
                {
                    curPackSize = 0;
                    recordWriter.Close();
                    recordWriter.Dispose();
                    IsCreateRecordFile();
                }
            }
        }
        /// <summary>
        /// 停止记录 关闭相关流
        /// </summary>
        /// <returns></returns>
        public bool StopRecord()
        {
            // Only rows still buffered are written; flush and close follow in every case.
            if (recordBufferSize > 0)
            {
                recordWriter.Write(recordBuffer.ToString());
            }
            recordWriter.Flush();
            recordWriter.Close();
            recordWriter.Dispose();
            return true;
        }
    }
}
