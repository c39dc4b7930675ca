/*
 * Exposes a parameterless Init method whose body performs no work.
 */
using System.Windows;

namespace Melvolin.Framework.Control.Modular.Configurator.Service
{
    public class SensorConfiguratorManager
    {
        public void Init()
        {
        }
    }
}
