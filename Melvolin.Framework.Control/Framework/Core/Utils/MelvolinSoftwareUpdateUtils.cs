/*
 * Decides at startup whether to hand control to an updater program stored next to the executable,
 * and returns a code for the caller. It returns -1 when the updater is missing, 1 after launching
 * it, 11 when the first of several arguments is "###", and 0 otherwise. A launch passes "###",
 * this process id, the executable's file name, the assembly GUID, two "0" values and an empty
 * version string. The "@@@" form first ends the process whose id is the second argument, then
 * launches the updater.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// WIT软件更新工具类
    /// </summary>
    public class MelvolinSoftwareUpdateUtils
    {
        /// <summary>
        /// 是否升级返回
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static int IsUpdateRes(string[] args)
        {
            string updaterPath = AppDomain.CurrentDomain.BaseDirectory + "\\Melvolin-Upgrade-Program.exe";
            if (!System.IO.File.Exists(updaterPath))
            {
                return -1;
            }
            string programName = Process.GetCurrentProcess().MainModule.FileName;
            programName = programName.Substring(programName.LastIndexOf("\\") + 1);
            var Guid = ((GuidAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(GuidAttribute))).Value.Trim();
            string MelvolinSoftwarePid = Process.GetCurrentProcess().Id.ToString();
            string AutoUpdateVersion = "";
            // No arguments means a plain start, so the updater is launched; exactly one argument
            // matches neither branch and returns 0.
            if (args.Length < 1)
            {
                StartApplication(updaterPath, new string[] { "###", MelvolinSoftwarePid, programName, Guid, "0", "0", AutoUpdateVersion });
                return 1;
            }
            else if (args.Length > 1)
            {
                if (args[0] == "@@@")
                {
                    // args[1] must parse as an int, or int.Parse throws before anything is
                    // started.
                    KillProgramPid(int.Parse(args[1]));
                    StartApplication(updaterPath, new string[] { "###", MelvolinSoftwarePid, programName, Guid, "0", "0", AutoUpdateVersion });
                    return 1;
                }
                else if (args[0] == "###")
                {
                    return 11;
                }
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// Kill程序通过PID
        /// </summary>
        /// <param name="Pid"></param>
        /// <returns></returns>
        private static bool KillProgramPid(int Pid, int iCount = 10)
        {
            bool ret = false;
            if (Pid > 0)
            {
                // Each pass rescans the process list, tries to kill the matching id and ignores
                // failures. The loop stops as soon as the id is gone, and otherwise retries every
                // 300 ms for up to iCount passes, 10 by default.
                while (iCount > 0)
                {
                    iCount--;
                    ret = false;
                    Process[] processList = Process.GetProcesses();
                    foreach (Process i in processList)
                    {
                        if (i.Id == Pid)
                        {
                            ret = true;
                            try
                            {
                                i.Kill();
                            }
                            catch (Exception)
                            {
                            }
                            break;
                        }
                    }
                    if (!ret)
                    {
                        ret = true;
                        iCount = -1;
                        break;
                    }
                    Thread.Sleep(300);
                }
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 启动应用程序
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="Arguments"></param>
        private static void StartApplication(string appName, string[] Arguments)
        {
            String argments = "";
            foreach (var item in Arguments)
            {
                // Arguments are joined with single spaces and no quoting, so the empty version
                // string adds only a space and does not appear as a separate argument.
                argments += item + " ";
            }
            var program = new Process();
            program.StartInfo.FileName = appName;
            program.StartInfo.Arguments = argments;
            program.Start();
        }
    }
}
