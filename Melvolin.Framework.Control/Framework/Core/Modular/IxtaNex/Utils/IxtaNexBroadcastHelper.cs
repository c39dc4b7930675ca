/*
 * Sends application-wide broadcasts through AppBroadcastContext for three fixed actions (naming a
 * device, opening the configurator page, opening the ISP upgrade page), plus a pass-through for
 * any other action. The methods are static and keep no state, and each fixed-action method builds
 * a new BroadcastParameter holding one string.
 */
using Melvolin.Framework.Core.Modular.Broadcast.Context;
using Melvolin.Framework.Core.Modular.Broadcast.Entity;

namespace Melvolin.Framework.Core.Modular.IxtaNex.Utils
{
    public class IxtaNexBroadcastHelper
    {
        public static void SendAutomaticNamingDeviceBroadcast(string deviceId)
        {
            BroadcastParameter param = new BroadcastParameter();
            param.SetString("DeviceId", deviceId);
            AppBroadcastContext.SendBroadcast("AutomaticNamingDevice", param);
        }

        /// <summary>
        /// 打开传感器配置参数页面广播
        /// </summary>
        /// <param name="deviceName"></param>
        public static void OpenConfiguratorBroadcast(string deviceName)
        {
            BroadcastParameter param = new BroadcastParameter();
            // The device name is stored under the key "DeviceId", the same key the naming
            // broadcast uses.
            param.SetString("DeviceId", deviceName);
            AppBroadcastContext.SendBroadcast("OpenConfigurator", param);
        }

        /// <summary>
        /// 打开ISP升级页面广播
        /// </summary>
        /// <param name="firmwareName"></param>
        public static void OpenIspUpgradeBroadcast(string firmwareName)
        {
            BroadcastParameter param = new BroadcastParameter();
            // The firmware name travels under the key "DeviceName", so the key string, not the
            // parameter name, is what the broadcast carries.
            param.SetString("DeviceName", firmwareName);
            AppBroadcastContext.SendBroadcast("OpenIspUpgrade", param);
        }

        /// <summary>
        /// 发送广播
        /// </summary>
        public static void SendBroadcast(string action, BroadcastParameter parameter)
        {
            // Action and parameter are forwarded unchanged, with no checks made here.
            AppBroadcastContext.SendBroadcast(action, parameter);
        }
    }
}
