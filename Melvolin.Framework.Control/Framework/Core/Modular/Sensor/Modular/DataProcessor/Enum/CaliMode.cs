/*
 * Calibration modes numbered from NORMAL at 0 upward in declaration order, so inserting a member
 * shifts every later value.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum
{
    public enum CaliMode
    {
        NORMAL = 0,    // 没标定模式
        CALGYROACC,    // 标定陀螺仪、加速度
        CALMAG,        // 标定磁场
        CALALTITUDE,  // 标定海拔
        CALANGLEZ,  // 标定相对角度0
        CALACCL,  // 校准三轴指向左侧水平面
        CALACCR,  // 校准三轴指向右侧水平面
        CALMAGMM,
        CALREFANGLE,
        BOOTRST,
    };
}
