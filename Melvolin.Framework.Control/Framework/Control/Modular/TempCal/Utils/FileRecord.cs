/*
 * Writes tab-separated temperature and sensor rows to a file. Start creates the file and writes
 * the header. Record appends one timestamped row per call until End closes the stream.
 */
using System;
using System.IO;

namespace Melvolin.Framework.Control.Modular.TempCal.Utils
{
    public class FileRecord
    {
        private FileStream fs;
        private bool recording = false;

        public void Start(string filepath)
        {
            // FileMode.Create replaces any existing file at that path.
            fs = new FileStream(filepath, FileMode.Create, FileAccess.Write);

            string header = "时间\t温度\tadxl加速度X\tadxl加速度Y\tadxl加速度Z\t角度X\t角度Y\t角度Z\t加速度X\t加速度Y\t加速度Z\r\n";
            byte[] headerBytes = System.Text.Encoding.Default.GetBytes(header);
            fs.Write(headerBytes, 0, headerBytes.Length);
            fs.Flush();
            recording = true;
        }

        public void Record(double t,
                   double adxlax, double adxlay, double adxlaz,
                   double angleX, double angleY, double angleZ,
                   double ax, double ay, double az)
        {
            // Rows are silently dropped before Start or after End.
            if (fs != null&&recording)
            {
                try
                {
                    // Eleven fields match the eleven header columns; the time is written as
                    // month-day and hour:minute:second.
                    string data = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\r\n",
                        DateTime.Now.ToString("MM-dd HH:mm:ss"), t, adxlax, adxlay, adxlaz, angleX, angleY, angleZ, ax, ay, az);
                    byte[] bytes = System.Text.Encoding.Default.GetBytes(data);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Flush();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.Message);
                }
            }
        }

        public void End()
        {
            recording = false;
            if (fs != null)
                fs.Close();
            fs = null;
        }
    }
}
