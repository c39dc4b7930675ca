using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils
{
    /// <summary>
    /// 数据处理工厂
    /// </summary>
    class DataProcessorFactory
    {
    }
}
