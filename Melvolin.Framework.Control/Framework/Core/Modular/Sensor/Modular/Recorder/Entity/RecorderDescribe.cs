namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity
{
    /// <summary>
    /// 记录器描述
    /// </summary>
    public class RecorderDescribe
    {
        /// <summary>
        /// 分割文件
        /// </summary>
        public bool SplitFileSizeSupported { set; get; }
        /// <summary>
        /// 设备分列文件
        /// </summary>
        public bool SplitDeviceSupported { set; get; }
    }
}
