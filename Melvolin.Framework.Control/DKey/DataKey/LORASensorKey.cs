using System.Collections.Generic;

namespace Melvolin.DKey.DataKey
{
    /// <summary>
    /// LoRa 传感器的键名与共享状态: AT 应答行以 ADDR 或 LORA 开头; 各从机的记录行和升级进度按设备名保存
    /// </summary>
    public static class LORASensorKey
    {
        public static string ADDR { get; } = "ADDR";
        public static string LORA { get; } = "LORA";

        /// <summary>
        /// 升级固件的版本号
        /// </summary>
        public static string UpgradeVersion { get; set; }

        /// <summary>
        /// 设备名 → 该从机的数据行
        /// </summary>
        public static Dictionary<string, string> recordKeyConn { get; } = new Dictionary<string, string>();

        /// <summary>
        /// 设备名 → 升级进度
        /// </summary>
        public static Dictionary<string, string> UpgradeProgressKeyConn { get; } = new Dictionary<string, string>();
    }
}
