/*
 * Resolves named application folders, preferring one level above the executable's folder. The
 * static constructor computes both base paths once. Each getter then returns parentPath plus the
 * folder name if that directory exists, and otherwise thisPath plus the name, whether or not it
 * exists. Nothing here creates a missing directory.
 */
using System;
using System.IO;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// 应用程序路径相关
    /// </summary>
    public class AppDirectoryUtils
    {
        /// <summary>
        /// 程序父目录路径
        /// </summary>
        private static string parentPath;
        /// <summary>
        /// 程序本身目录路径
        /// </summary>
        private static string thisPath;

        static AppDirectoryUtils()
        {
            try
            {
                thisPath = AppDomain.CurrentDomain.BaseDirectory;
                // For a base directory of C:\App\bin\, GetParent returns C:\App\bin because of the
                // trailing separator, and .Parent gives C:\App, so parentPath is C:\App\.
                parentPath = Directory.GetParent(thisPath).Parent.FullName + "\\";
            }
            catch (Exception)
            {
                // At a drive root, GetParent or Parent yields null and the access throws;
                // parentPath then equals the executable's folder, so the first check in each
                // getter looks there too.
                parentPath = AppDomain.CurrentDomain.BaseDirectory;
            }
        }
        /// <summary>
        /// 获取插件目录
        /// </summary>
        /// <returns></returns>
        public static string GetProginsDir()
        {
            // Example: with C:\App\Plugins\ present, that path is returned; if only
            // C:\App\bin\Plugins\ exists, or neither does, the result is C:\App\bin\Plugins\.
            if (Directory.Exists(parentPath + "Plugins\\"))
            {
                return parentPath + "Plugins\\";
            }
            else if (Directory.Exists(thisPath + "Plugins\\"))
            {
                return thisPath + "Plugins\\";
            }
            else
            {
                return thisPath + "Plugins\\";
            }
        }
        /// <summary>
        /// 获取配置目录
        /// </summary>
        /// <returns></returns>
        public static string GetConfigDir()
        {
            // Config, AutoUpdateApp, Record and Temp follow the same order as plugins.
            if (Directory.Exists(parentPath + "Config\\"))
            {
                return parentPath + "Config\\";
            }
            else if (Directory.Exists(thisPath + "Config\\"))
            {
                return thisPath + "Config\\";
            }
            else
            {
                return thisPath + "Config\\";
            }
        }
        /// <summary>
        /// 获取自动更新程序目录
        /// </summary>
        /// <returns></returns>
        public static string GetAutoUpdateProgramDir()
        {
            if (Directory.Exists(parentPath + "AutoUpdateApp\\"))
            {
                return parentPath + "AutoUpdateApp\\";
            }
            else if (Directory.Exists(thisPath + "AutoUpdateApp\\"))
            {
                return thisPath + "AutoUpdateApp\\";
            }
            else
            {
                return thisPath + "AutoUpdateApp\\";
            }
        }
        /// <summary>
        /// 录制目录
        /// </summary>
        /// <returns></returns>
        public static string GetRecordDir()
        {
            if (Directory.Exists(parentPath + "Record\\"))
            {
                return parentPath + "Record\\";
            }
            else if (Directory.Exists(thisPath + "Record\\"))
            {
                return thisPath + "Record\\";
            }
            else
            {
                return thisPath + "Record\\";
            }
        }
        /// <summary>
        /// 缓冲目录
        /// </summary>
        /// <returns></returns>
        public static string GetTempDir()
        {
            if (Directory.Exists(parentPath + "Temp\\"))
            {
                return parentPath + "Temp\\";
            }
            else if (Directory.Exists(thisPath + "Temp\\"))
            {
                return thisPath + "Temp\\";
            }
            else
            {
                return thisPath + "Temp\\";
            }
        }
    }
}
