/*
 * Exposes one process-wide AppBroadcastManager through static methods, so any code in the process
 * can register, unregister and broadcast without holding a manager instance.
 */
using Melvolin.Framework.Core.Modular.Broadcast.Entity;
using Melvolin.Framework.Core.Modular.Broadcast.Interface;

namespace Melvolin.Framework.Core.Modular.Broadcast.Context
{
    /// <summary>
    /// 基于当前进程广播的管理器
    /// </summary>
    public class AppBroadcastContext
    {
        /// <summary>
        /// Created once when the type initializes, and every static call below goes to this same
        /// instance.
        /// </summary>
        static AppBroadcastManager appBroadcastManager = new AppBroadcastManager();

        public static void RegisterReceiver(string action, IReceiver receiver)
        {
            appBroadcastManager.RegisterReceiver(action, receiver);
        }

        public static void UnregisterReceiver(IReceiver receiver)
        {
            appBroadcastManager.UnregisterReceiver(receiver);
        }

        public static void SendBroadcast(string action, BroadcastParameter parameter)
        {
            appBroadcastManager.SendBroadcast(action, parameter);
        }
    }
}
