using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity
{
    /// <summary>
    /// 记录器参数
    /// </summary>
    public class RecordConfig
    {
        /// <summary>
        /// 分割文件大小
        /// </summary>
        public int SplitFileSize { set; get; } = 10000;
        /// <summary>
        /// 设备分割
        /// </summary>
        public bool SplitDevice { set; get; }
        /// <summary>
        /// 记录数值
        /// </summary>
        public List<CalcOption> RecordKeys = new List<CalcOption>();
    }
}
