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
    }
}
