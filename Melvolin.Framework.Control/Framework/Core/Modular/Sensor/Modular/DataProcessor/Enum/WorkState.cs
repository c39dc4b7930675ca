/*
 * Work states valued explicitly 0 to 9, from Idle through reading, writing and the calibration
 * states.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum
{
    public enum WorkState
    {
        Idle = 0,
        Search = 1,
        Read = 2,
        Write = 3,
        ReadSensor = 4,
        ReadAll = 5,
        MagCali = 6,
        AccCali = 7,
        GyroCali = 8,
        NOFF = 9,
    };
}
