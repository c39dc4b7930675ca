/*
 * Records numeric device values into a MATLAB data file inside a new timestamped folder. Init
 * stores the directories, options and device list. Start creates the folder "Matlab_" plus a
 * second-resolution timestamp under RecordDir, opens data.mat through MatWriter.MatFileSteam,
 * copies the readFile.m and run.m templates if they exist, writes readme.txt describing the
 * columns, then subscribes to every device's OnListenKeyUpdate. Each update writes one row of
 * doubles: the device's number followed by one value per recorded key. Stop unsubscribes the
 * handlers and closes the file. Init has to run before Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Language.Entity;
using device_entity = Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using System.IO;
using Melvolin.Framework.Core.Recorder.Entity;

namespace Melvolin.IxtaNex.Modular.Recorder.MatRecorder
{
    public class MatRecorder
    {
        /// <summary>
        /// 是否参与记录
        /// </summary>
        public bool IsChecked { get; set; } = true;

        /// <summary>
        /// 记录文件夹
        /// </summary>
        public string RecordDir { get; private set; }

        /// <summary>
        /// 配置文件夹
        /// </summary>
        public string ConfigDir { get; private set; }

        /// <summary>
        /// 配置项
        /// </summary>
        public MatRecorderOption Option { get; private set; }

        /// <summary>
        /// 设备列表
        /// </summary>
        public List<Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel> DeviceModels { get; private set; }

        /// <summary>
        /// Matlab文件流
        /// </summary>
        public MatWriter.MatFileSteam Mfs { get; private set; }

        /// <summary>
        /// Stores the arguments as given. Start, CreateDescriptionFile and Stop read these
        /// properties later.
        /// </summary>
        public void Init(string configDir, string recordDir, MatRecorderOption option, List<DeviceModel> deviceModels)
        {
            this.RecordDir = recordDir;
            this.ConfigDir = configDir;
            this.Option = option;
            this.DeviceModels = deviceModels;
        }

        /// <summary>
        /// 每当有数据更新时
        /// </summary>
        /// <param name="deviceModel"></param>
        private void DeviceModel_OnListenKeyUpdate(DeviceModel deviceModel)
        {
            if (!this.IsChecked) return;

            // Mfs is null before Start and after Stop, and RecordedKeys is filled by
            // CreateDescriptionFile, so rows are written only while a session is open and at least
            // one DOUBLE or TIME key is configured.
            if (Mfs != null && RecordedKeys.Count > 0)
            {
                List<double> vals = new List<double>();

                // Looks up the device's 1-based number by its "Name(Id)" key, so "Pump(7)" listed
                // first gives 1. A device with no entry from CreateDescriptionFile makes this
                // indexer throw KeyNotFoundException.
                double val = DeviceKeys[deviceModel.DeviceName + "(" + deviceModel.DeviceId + ")"];
                vals.Add(val);

                foreach (device_entity.CalcOption row in RecordedKeys)
                {
                    if (row.DataType == Melvolin.Framework.Core.Sensor.Device.Enum.DataType.TIME)
                    {
                        // TIME columns hold the seconds elapsed since Start, for example 2.5 for
                        // an update arriving two and a half seconds in.
                        val = (DateTime.Now - StartTime).TotalSeconds;
                    }
                    else
                    {
                        // If parsing fails, including a null value, TryParse sets val to 0, so an
                        // unreadable value is recorded as 0.
                        double.TryParse(deviceModel.GetDeviceData(row.Key), out val);
                    }

                    vals.Add(val);
                }
                // Every row has RecordedKeys.Count + 1 values, which keeps it in line with the
                // readme's numbered columns.
                Mfs.Write(vals.ToArray());
            }
        }

        #region 多语言变量

        /// <summary>
        /// {0} is replaced with the 1-based column number in readme.txt.
        /// </summary>
        Lang ColumnTips = new Lang
        {
            ZHCN = "第{0}列:",
            EN = "Column {0}:"
        };

        Lang DeviceColumnTips = new Lang
        {
            ZHCN = "第{0}列(设备):",
            EN = "Column {0} (Equipment):"
        };

        Lang DeviceIndicatesTips = new Lang
        {
            ZHCN = "{0} 表示 {1}",
            EN = "{0} is {1}"
        };

        Lang TimeDecTips = new Lang
        {
            ZHCN = "以开始时间作为起点，每条数据与开始时间的间隔（单位为秒）",
            EN = "The interval (in seconds) between each piece of data and the start time, with the start time as the starting point"
        };

        /// <summary>
        /// Set in Start just before subscribing; TIME columns measure from this instant.
        /// </summary>
        private DateTime StartTime;


        #endregion

        /// <summary>
        /// 记录的键列表
        /// </summary>
        private List<device_entity.CalcOption> RecordedKeys = new List<device_entity.CalcOption>();

        /// <summary>
        /// 订阅的设备列表
        /// </summary>
        private Dictionary<string, int> DeviceKeys = new Dictionary<string, int>();

        /// <summary>
        /// 启动记录
        /// </summary>
        public void Start()
        {
            if (IsChecked)
            {
                //生成保存文件夹、生成读取文件
                string matlabDir = RecordDir + "Matlab_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                Directory.CreateDirectory(matlabDir);
                matlabDir = matlabDir + "\\";
                // FileMode.Create creates data.mat or truncates an existing one.
                FileStream fileStream = new FileStream(matlabDir + "data.mat", FileMode.Create);
                Mfs = new MatWriter.MatFileSteam(fileStream);
                //生成读取文件
                CreateReadAndRunFile(matlabDir);
                //生成说明文件
                CreateDescriptionFile(matlabDir);

                //关联实时读取事件
                StartTime = DateTime.Now;

                foreach (DeviceModel deviceModel in DeviceModels)
                {
                    deviceModel.OnListenKeyUpdate += DeviceModel_OnListenKeyUpdate;
                }
            }
        }

        /// <summary>
        /// 生成读取文件
        /// </summary>
        /// <param name="matlabDir"></param>
        private void CreateReadAndRunFile(string matlabDir)
        {
            // The templates are read from a "Matlab" folder under RecordDir, and any that are
            // missing are skipped.
            string basePath = RecordDir + "Matlab" + "\\";
            string path = basePath + "readFile.m";
            if (File.Exists(path))
            {
                File.Copy(path, matlabDir + Path.GetFileName(path));
            }

            path = basePath + "run.m";
            if (File.Exists(path))
            {
                File.Copy(path, matlabDir + Path.GetFileName(path));
            }
        }

        /// <summary>
        /// 生成说明文件
        /// </summary>
        /// <param name="matlabDir"></param>
        private void CreateDescriptionFile(string matlabDir)
        {
            // This method rebuilds RecordedKeys and DeviceKeys, which the update handler relies on, so
            // it must run before the handlers are subscribed.
            RecordedKeys.Clear();
            string path = matlabDir + "readme.txt";
            StringBuilder sb = new StringBuilder();
            // Column 1 is always the device number, so the key columns start at 2.
            int i = 1;

            DeviceKeys.Clear();
            sb.Append(string.Format(DeviceColumnTips.ToString(), i));
            foreach (DeviceModel deviceModel in DeviceModels)
            {
                // Numbers follow list order. Two devices with the same name and id make Add throw
                // ArgumentException.
                DeviceKeys.Add(deviceModel.DeviceName + "(" + deviceModel.DeviceId + ")", DeviceKeys.Count + 1);
                // Example: devices Pump(7) and Fan(9) produce "Column 1 (Equipment):1 is Pump(7)
                // 2 is Fan(9)   " with the English text.
                sb.Append(string.Format(DeviceIndicatesTips.ToString(), DeviceKeys.Count, deviceModel.DeviceName + "(" + deviceModel.DeviceId + ")") + "   ");
            }
            sb.Append("\r\n");

            foreach (device_entity.CalcOption row in this.Option.RecordKeys)
            {
                // Only DOUBLE and TIME keys get a column and a place in RecordedKeys. Keys [TIME
                // t, other s, DOUBLE v "V"] produce column 2 "t", column 3 "v(V)", and rows like
                // [1, 2.5, 3.7].
                switch (row.DataType)
                {
                    //加载值类型
                    case Melvolin.Framework.Core.Sensor.Device.Enum.DataType.DOUBLE:
                    case Melvolin.Framework.Core.Sensor.Device.Enum.DataType.TIME:
                        i++;
                        sb.Append(string.Format(ColumnTips.ToString(), i) + row.Name);
                        if (row.DataType == Melvolin.Framework.Core.Sensor.Device.Enum.DataType.TIME)
                        {
                            sb.Append("   " + TimeDecTips.ToString());
                        }
                        else
                        {
                            sb.Append(string.IsNullOrEmpty(row.Suffix) ? "" : ("(" + row.Suffix + ")"));
                        }

                        sb.Append("\r\n");
                        RecordedKeys.Add(row);
                        break;
                    default:
                        break;
                }
            }

            // WriteAllText creates readme.txt or overwrites it.
            File.WriteAllText(path, sb.ToString());
        }

        /// <summary>
        /// 停止记录
        /// </summary>
        public void Stop()
        {
            // A null Mfs makes Stop do nothing when Start never opened a file or Stop has already
            // run.
            if (Mfs != null)
            {
                foreach (DeviceModel deviceModel in DeviceModels)
                {
                    deviceModel.OnListenKeyUpdate -= DeviceModel_OnListenKeyUpdate;
                }
                Mfs.Close();
                // Clearing Mfs also makes any update still in flight skip writing.
                Mfs = null;
            }
        }
    }
}
