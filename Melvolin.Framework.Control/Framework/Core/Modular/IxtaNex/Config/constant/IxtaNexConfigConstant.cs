using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.MelvolinConfig.Option;
using Melvolin.Framework.Core.Modular.IxtaNex.Config.Option;

namespace Melvolin.Framework.Core.Modular.IxtaNex.Config.constant
{
    /// <summary>
    /// Stored settings, all in area IXTANEX_SYSTEM_CONFIG (set by IxtaNexConfigOption) and group
    /// "Default"; each Key is the persisted name, so renaming a key orphans saved values.
    /// </summary>
    public class IxtaNexConfigConstant
    {
        /// <summary>
        /// Must stay equal to the Area default in IxtaNexConfigOption, which repeats this string
        /// instead of referencing it.
        /// </summary>
        public const string AreaName = "IXTANEX_SYSTEM_CONFIG";

        /// <summary>
        /// 软件名称
        /// </summary>
        public static ConfigOption<string> SoftName { get; set; } = new IxtaNexConfigOption<string>()
        {
            Group = "Default",
            Key = "SoftName",
            DefaultValue = "传感器上位机"
        };

        /// <summary>
        /// 最近访问设备型号
        /// </summary>
        public static ConfigOption<string> LastModel { get; set; } = new IxtaNexConfigOption<string>()
        {
            Group = "Default",
            Key = "LastModel",
            DefaultValue = ""
        };

        /// <summary>
        /// 配置串口的Boudrate
        /// </summary>
        public static ConfigOption<int> SPBaudRate { get; set; } = new IxtaNexConfigOption<int>()
        {
            Group = "Default",
            Key = "SPBaudRate",
            DefaultValue = 9600
        };

        /// <summary>
        /// 配置CAN串口的Boudrate
        /// </summary>
        public static ConfigOption<int> SPCanBaudRate { get; set; } = new IxtaNexConfigOption<int>()
        {
            Group = "Default",
            Key = "SPCanBaudRate",
            DefaultValue = 250000
        };

        /// <summary>
        /// 配置串口的端口
        /// </summary>
        public static ConfigOption<string> SPPort { get; set; } = new IxtaNexConfigOption<string>()
        {
            Group = "Default",
            Key = "SPPort",
            DefaultValue = ""
        };

        /// <summary>
        /// 配置串口的模式
        /// </summary>
        public static ConfigOption<List<string>> SPModeList { get; set; } = new IxtaNexConfigOption<List<string>>()
        {
            Group = "Default",
            Key = "SPModeList",
            DefaultValue = new List<string>()
        };

        /// <summary>
        /// 升级文件路径
        /// </summary>
        public static ConfigOption<string> UpgradeFilePath { get; set; } = new IxtaNexConfigOption<string>()
        {
            Group = "Default",
            Key = "UpgradeFilePath",
            DefaultValue = ""
        };

        /// <summary>
        /// 回放文件路径
        /// </summary>
        public static ConfigOption<string> PlayFilePath { get; set; } = new IxtaNexConfigOption<string>()
        {
            Group = "Default",
            Key = "PlayFilePath",
            DefaultValue = ""
        };

        /// <summary>
        /// 当前系统语言类型(中文/英文)
        /// </summary>
        public static ConfigOption<int> LangugeType { get; set; } = new IxtaNexConfigOption<int>()
        {
            Group = "Default",
            Key = "LangugeType",
            DefaultValue = 0
        };
        /// <summary>
        /// 当前系统皮肤类型(暗色/亮色)
        /// </summary>
        public static ConfigOption<int> SkinType { get; set; } = new IxtaNexConfigOption<int>()
        {
            Group = "Default",
            Key = "SkinType",
            DefaultValue = 0
        };

        /// <summary>
        /// 陀螺量程
        /// </summary>
        public static ConfigOption<int> GyroRang { get; set; } = new IxtaNexConfigOption<int>()
        {
            Group = "Default",
            Key = "GyroRang",
            DefaultValue = 2000
        };
    }
}
