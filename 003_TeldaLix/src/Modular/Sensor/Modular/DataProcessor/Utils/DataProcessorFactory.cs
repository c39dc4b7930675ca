using TeldaLix.Modular.Sensor.Modular.DataProcessor.Interface;

namespace TeldaLix.Modular.Sensor.Modular.DataProcessor.Utils
{
    /// <summary>
    /// 数据处理工厂
    /// </summary>
    class DataProcessorFactory
    {
    }
}
