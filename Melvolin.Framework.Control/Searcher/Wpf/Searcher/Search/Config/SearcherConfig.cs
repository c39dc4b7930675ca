/*
 * Persists the searcher window's last-used settings as static properties, each keyed by a
 * SearcherConstants entry, with strings going through ReadToString/WriteString and the two baud
 * rates through ReadToInt/WriteInt. SearcherControlVM reads the saved port and serial baud when it
 * loads, and its SPBaudRate setter writes each new baud back here, so the next session starts from
 * it.
 */
using Melvolin.Framework.Core.Modular.MelvolinConfig;

namespace Melvolin.Searcher.Wpf.Searcher.Search.Config
{
    /// <summary>
    /// Each getter reads from MelvolinConfigHelper and each setter writes to it on every access,
    /// with no cached copy, so values survive restarts and are shared by all readers.
    /// </summary>
    public class SearcherConfig
    {
        /// <summary>
        /// 软件名称
        /// </summary>
        public static string SoftName
        {
            get
            {
                // Nothing shown here reads this value; it is passed straight through to the config
                // store.
                return MelvolinConfigHelper.ReadToString(SearcherConstants.SoftName);
            }
            set
            {
                MelvolinConfigHelper.WriteString(SearcherConstants.SoftName, value);
            }
        }

        /// <summary>
        /// 上次使用的model
        /// </summary>
        public static string LastModel
        {
            get
            {
                // Like SoftName, nothing shown reads or writes this outside the class.
                return MelvolinConfigHelper.ReadToString(SearcherConstants.LastModel);
            }
            set
            {
                MelvolinConfigHelper.WriteString(SearcherConstants.LastModel, value);
            }
        }
        /// <summary>
        /// 最后一次填入串口的波特率
        /// </summary>
        public static int SPBaudRate
        {
            get
            {
                // SearcherControlVM treats a result of 0 as nothing saved and falls back to the
                // connection option's DefaultBaud; GetSearcherOption also moves this value to the
                // front of the search baud list.
                return MelvolinConfigHelper.ReadToInt(SearcherConstants.SPBaudRate);
            }
            set
            {
                MelvolinConfigHelper.WriteInt(SearcherConstants.SPBaudRate, value);
            }
        }

        /// <summary>
        /// 最后一次填入的can波特率
        /// </summary>
        public static int SPCanBaudRate
        {
            get
            {
                // Stored separately from SPBaudRate under its own constant key.
                return MelvolinConfigHelper.ReadToInt(SearcherConstants.SPCanBaudRate);
            }
            set
            {
                MelvolinConfigHelper.WriteInt(SearcherConstants.SPCanBaudRate, value);
            }
        }


        /// <summary>
        /// 最后一次使用的串口
        /// </summary>
        public static string SPPort
        {
            get
            {
                // SearcherControlVM.LoadData copies this into its selected port, but the view
                // model's SPPort setter does not write back here.
                return MelvolinConfigHelper.ReadToString(SearcherConstants.SPPort);
            }
            set
            {
                MelvolinConfigHelper.WriteString(SearcherConstants.SPPort, value);
            }
        }

        /// <summary>
        /// 最后一次升级文件路径
        /// </summary>
        public static string UpgradeFilePath
        {
            get
            {
                return MelvolinConfigHelper.ReadToString(SearcherConstants.UpgradeFilePath);
            }
            set
            {
                // Same pass-through as the other string settings: each assignment is written at
                // once.
                MelvolinConfigHelper.WriteString(SearcherConstants.UpgradeFilePath, value);
            }
        }
        /// <summary>
        /// 最后一次播放文件路径
        /// </summary>
        public static string PlayFilePath
        {
            get
            {
                return MelvolinConfigHelper.ReadToString(SearcherConstants.PlayFilePath);
            }
            set
            {
                MelvolinConfigHelper.WriteString(SearcherConstants.PlayFilePath, value);
            }
        }
    }
}
