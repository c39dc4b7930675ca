namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Controls
{
    /// <summary>
    /// 配置器状态
    /// </summary>
    public enum ConfiguratorState
    {
        /// <summary>
        /// 工作状态
        /// </summary>
        Work = 1,
        /// <summary>
        /// 读取配置
        /// </summary>
        ReadConfig = 0,
        /// <summary>
        /// 宿主状态 (BackContent controls act only in this state)
        /// </summary>
        Host = 2,
        /// <summary>
        /// 010 configurators: reading failed / succeeded (WTWWS01), edited / confirmed (JY-ME02-485), not set / setting (JY-ME02-CAN)
        /// </summary>
        Read_Fail = 3,
        Read_Success = 4,
        Edit = 5,
        OK = 6,
        Not = 7,
        Setting = 8,
    }
}
