/*
 * Contract for a sensor configurator, initialized with a device model and an optional developer
 * flag that defaults to false.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface
{
    public interface IConfigurator
    {
        void ReadParameter();
        void ReadParameterTh();
        void OnCloseing();
        void Init(DeviceModel deviceModel, bool isDeveloper= false);
        void Ready();
    }
}
