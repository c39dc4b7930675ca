using TeldaLix.Modular.Language.Entity;
using TeldaLix.Modular.Sensor.Modular.ProtocolResolver.Interface;
using TeldaLix.Modular.Sensor.Modular.ProtocolResolver.Roles;

namespace TeldaLix.Modular.Sensor.Modular.ProtocolResolver.Context
{
    /// <summary>
    /// Empty; resolvers are constructed directly.
    /// </summary>
    public class ProtocolResolverFactory
    {
    }
}
