using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Framework.Core.Recorder.Entity
{
    /// <summary>
    /// mat记录选项
    /// </summary>
    public class MatRecorderOption
    {
        /// <summary>
        /// 记录的数值（只记录DOUBLE和TIME类型）
        /// </summary>
        public List<CalcOption> RecordKeys { get; set; } = new List<CalcOption>();
    }
}
