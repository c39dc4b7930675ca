using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;

namespace Melvolin.Framework.SensorOption.CP.Pridavex
{
    /// <summary>
    /// PridavexSINRT-232: the standard 0x55 frames and FF AA commands (its searcher, configurator
    /// and upgrade commands are the standard ones)
    /// </summary>
    public class PridavexSINRTProtocolResolver : MelvolinProtocolResolver
    {
    }
}
