namespace Melvolin.Controls.Modular.IapUpdate.Enums
{
    /// <summary>
    /// 升级方式
    /// </summary>
    public enum UpgradeMethod
    {
        /// <summary>
        /// 私有协议（brt）
        /// </summary>
        MelvolinProtocol,
        /// <summary>
        /// can私有协议（brt)
        /// </summary>
        MelvolinCanProtocol,
        /// <summary>
        /// ble5私有协议
        /// </summary>
        MelvolinBle5Protocol,
        /// <summary>
        /// Modbus协议
        /// </summary>
        Modbus16Protocol,
        /// <summary>
        /// JY61 Modbus协议
        /// </summary>
        MelvolinJY61Protocol,
        /// <summary>
        /// Iot计量产品升级协议
        /// </summary>
        MelvolinIotProtocol,
        /// <summary>
        /// Iot计量产品子设备升级协议
        /// </summary>
        SlaveIotProtocol,
    }
}
