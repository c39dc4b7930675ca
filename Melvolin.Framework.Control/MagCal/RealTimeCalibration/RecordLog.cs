/*
 * Writes text records to one file at a time through a single StreamWriter. NewCreateFile opens or
 * truncates the file and enables writing. writeData appends each string under a lock and flushes
 * after every 2000 calls. closeFile flushes and releases the writer. Writes made while
 * IsAllowWrite is false are dropped, so nothing is written before NewCreateFile or after
 * closeFile.
 */
namespace Melvolin.MagCal.RealTimeCalibration
{
    using System;
    using System.IO;
    using System.Windows;

    public class RecordLog
    {
        private StreamWriter sw = null;
        private object lockObj = new Object();
         
        public bool IsAllowWrite
        {
            set;
            get;
        }
        public long TotalRows
        {
            set;
            get;
        }
        public string strRecordFile
        {
            get;
            private set;
        }
        public string portName
        {
            get;
            private set;
        }
        public byte modularId
        {
            get;
            private set;
        }
        public int testProcessIndex
        {
            get;
            set;
        }

        public RecordLog(string portName,byte modularId )
        {
            this.portName = portName;
            this.modularId = modularId;
        }
            

        public void NewCreateFile(string strRecordFile)
        {
            if (sw != null)
            {
                // Closing first flushes the previous file before its writer is replaced.
                closeFile();
            }
            this.strRecordFile = strRecordFile;
            // Passing false overwrites any existing file instead of appending to it.
            sw = new StreamWriter(this.strRecordFile, false);
            IsAllowWrite = true;
            TotalRows = 0;
        }

        public void writeData(string sData)
        {
            lock (lockObj)
            {
                if (IsAllowWrite)
                {
                    sw.Write(sData);
                    TotalRows++;
                    // TotalRows counts writes since the last flush. For example, the 2000th write
                    // flushes and resets it to 0.
                    if (TotalRows >= 2000)
                    {
                        sw.Flush();
                        TotalRows = 0;
                    }
                }
            }
        }

        public void closeFile()
        {
            if (IsAllowWrite && sw != null)
            {
                IsAllowWrite = false;

                try
                {
                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                catch (Exception ex)
                { }
            }
            // Resetting here leaves the state consistent even when no writer was open.
            IsAllowWrite = false;
            TotalRows = 0;
        }

        
    }
}
