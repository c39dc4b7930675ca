/*
 * Two recorder kinds: Common_Recorder is 0 and RTK_Recorder is 1.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Enum
{
    /// <summary>
    /// 记录器类型（记录器工厂的键）
    /// </summary>
    public enum RecorderType
    {
        Common_Recorder,
        RTK_Recorder
    }
}
