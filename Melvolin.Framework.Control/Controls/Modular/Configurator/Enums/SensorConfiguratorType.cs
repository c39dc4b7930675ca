namespace Melvolin.Controls.Modular.Configurator.Enums
{
    /// <summary>
    /// Members take implicit values from 0 in order; inserting one shifts every later value.
    /// </summary>
    public enum SensorConfiguratorType
    {
        /// <summary>
        /// 设置编辑模式
        /// </summary>
        SetEditConfig,
        /// <summary>
        /// ItemViewType also has a member named HumitureWIFI, but the two enums are separate types.
        /// </summary>
        HumitureWIFI,
        /// <summary>
        /// RTK-OEM板模块配置器
        /// </summary>
        RTKConfigurator,
        /// <summary>
        /// 九轴AHRS定位定姿4G配置器
        /// </summary>
        RTK4GConfigurator,
        /// <summary>
        /// 四天线4G配置器
        /// </summary>
        WTRTK4G_Configurator,
        /// <summary>
        /// ME02，CAN
        /// </summary>
        JY_ME02_CAN_Configurator,
        /// <summary>
        /// ME02，485
        /// </summary>
        JY_ME02_485_Configurator,
    }
}
