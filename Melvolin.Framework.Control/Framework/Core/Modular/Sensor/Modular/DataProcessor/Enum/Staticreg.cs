/*
 * Six named entries with explicit values 0 to 5.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum
{
    public enum StaticReg
    {
        ACCSENSOR = 0,
        MAGSENSOR = 1,
        PRESSENSOR = 2,
        AlGRITHM = 3,
        PROTOCOL = 4,
        USEBT = 5
    }
}
