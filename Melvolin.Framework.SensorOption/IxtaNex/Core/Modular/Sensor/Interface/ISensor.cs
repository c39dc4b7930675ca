/*
 * Declares the single method each sensor model implements to supply its option bundle.
 */
namespace Melvolin.IxtaNex.Core.Modular.Sensor.Interface {
    public interface ISensor {
        Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity.ZalneTecOption GetSensorOption();
    }
}
