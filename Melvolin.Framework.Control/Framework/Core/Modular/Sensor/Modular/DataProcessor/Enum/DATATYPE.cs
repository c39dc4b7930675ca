/*
 * Chip and module data or command categories, explicitly valued 0 to 3.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum
{
    public enum DATATYPE
    {
        CHIP_DATA = 0,
        MODULE_DATA = 1,
        CHIP_CMD = 2,
        MODULE_CMD = 3,
    };
}
