/*
 * Declares the searcher's configuration entries as static ConfigOption properties. Each entry is a
 * SearcherConfigOption with Group "Default", a key equal to the property name, and a default
 * value. Reading and storing the values is left to the ConfigOption types.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.MelvolinConfig.Option;
using Melvolin.Framework.Core.Modular.IxtaNex.Config.Option;

namespace Melvolin.Searcher.Wpf.Searcher.Search.Config
{
    public class SearcherConstants
    {
        /// <summary>
        /// A compile-time constant, so its value is copied into any assembly that references it.
        /// </summary>
        public const string AreaName = "SEARCHER_CONFIG";

        /// <summary>
        /// SoftName
        /// 软件名称
        /// </summary>
        public static ConfigOption<string> SoftName { get; set; } = new SearcherConfigOption<string>()
        {
            Group = "Default",
            Key = "SoftName",
            DefaultValue = "传感器上位机",
        };

        /// <summary>
        /// Defaults to an empty string.
        /// </summary>
        public static ConfigOption<string> LastModel { get; set; } = new SearcherConfigOption<string>()
        {
            Group = "Default",
            Key = "LastModel",
            DefaultValue = "",
        };

        /// <summary>
        /// SPBaudRate
        /// 串口默认的波特率
        /// </summary>
        public static ConfigOption<int> SPBaudRate { get; set; } = new SearcherConfigOption<int>()
        {
            Group = "Default",
            Key = "SPBaudRate",
            DefaultValue = 9600,
        };

        /// <summary>
        /// SPCanBaudRate
        /// CAN转USB的波特率
        /// </summary>
        public static ConfigOption<int> SPCanBaudRate { get; set; } = new SearcherConfigOption<int>()
        {
            Group = "Default",
            Key = "SPCanBaudRate",
            DefaultValue = 250000,
        };

        /// <summary>
        /// SPPort
        /// 串口默认的端口名
        /// </summary>
        public static ConfigOption<string> SPPort { get; set; } = new SearcherConfigOption<string>()
        {
            Group = "Default",
            Key = "SPPort",
            DefaultValue = "",
        };

        /// <summary>
        /// The default list object is created once, when the class is initialized.
        /// </summary>
        public static ConfigOption<List<string>> SPModeList { get; set; } = new SearcherConfigOption<List<string>>()
        {
            Group = "Default",
            Key = "SPModeList",
            DefaultValue = new List<string>()
        };

        /// <summary>
        /// Both path options, this and PlayFilePath, default to an empty string.
        /// </summary>
        public static ConfigOption<string> UpgradeFilePath { get; set; } = new SearcherConfigOption<string>()
        {
            Group = "Default",
            Key = "UpgradeFilePath",
            DefaultValue = "",
        };

        public static ConfigOption<string> PlayFilePath { get; set; } = new SearcherConfigOption<string>()
        {
            Group = "Default",
            Key = "PlayFilePath",
            DefaultValue = "",
        };

        /// <summary>
        /// The key keeps the property's spelling, so it must stay the same for stored values to
        /// match.
        /// </summary>
        public static ConfigOption<int> LangugeType { get; set; } = new SearcherConfigOption<int>()
        {
            Group = "Default",
            Key = "LangugeType",
            DefaultValue = 0,
        };

        public static ConfigOption<int> SkinType { get; set; } = new SearcherConfigOption<int>()
        {
            Group = "Default",
            Key = "SkinType",
            DefaultValue = 0,
        };
        /// <summary>
        /// Defaults to 2000, and the key keeps the property's spelling.
        /// </summary>
        public static ConfigOption<int> GyroRang { get; set; } = new SearcherConfigOption<int>()
        {
            Group = "Default",
            Key = "GyroRang",
            DefaultValue = 2000,
        };




    }
}
