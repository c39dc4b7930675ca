/*
 * Declares an empty class with no fields, methods or behavior.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Context
{
    public class ProtocolResolverFactory
    {
    }
}
