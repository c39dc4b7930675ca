/*
 * Serves as the abstract base for WPF parameter editors that work against one sensor device. A
 * host calls Init, which stores the device and the developer flag and then calls the subclass's
 * Ready. ReadParameter later runs the subclass's ReadParameterTh on a background thread.
 * Subclasses write to the device through the Send helpers, each of which turns any exception into
 * a false result. They report outward through the OutCmd and OnSaveConfig events or through the
 * broadcast helpers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface;
using Melvolin.Framework.Core.Modular.Broadcast.Entity;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;

namespace Melvolin.Framework.Control.Modular.Configurator.Controls
{
    public abstract class WpfConfigurator : UserControl, IConfigurator
    {
        /// <summary>
        /// 编辑器关闭触发
        /// </summary>
        public abstract void OnCloseing();
        /// <summary>
        /// 读取参数时触发
        /// </summary>
        public abstract void ReadParameterTh();
        /// <summary>
        /// 初始化完成后触发
        /// </summary>
        public abstract void Ready();
        /// <summary>
        /// 当前设备
        /// </summary>
        public DeviceModel DeviceModel
        {
            get;
            set;
        }
        /// <summary>
        /// 开发者模式
        /// </summary>
        public bool IsDeveloper
        {
            get;
            private set;
        }

        public void Init(DeviceModel deviceModel, bool isDeveloper = false)
        {
            DeviceModel = deviceModel;
            IsDeveloper = isDeveloper;
            // Ready runs last, so a subclass can already read DeviceModel and IsDeveloper inside
            // it.
            this.Ready();
        }

        public bool SendProtocolData(byte[] data)
        {
            try
            {
                // Any exception from this device call is caught below and reported only as false.
                this.DeviceModel.SendProtocolData(data, -1);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 写入参数值 带等待应答
        /// </summary>
        /// <param name="outData"></param>
        /// <returns></returns>
        public bool SendDataWait(byte[] outData)
        {
            try
            {
                byte[] tDat;
                // This is the same device call as SendData; the difference is the fixed 100 ms
                // pause afterwards, so this method never returns sooner than that.
                this.DeviceModel.SendData(outData, out tDat, false, 100, 1);
                Thread.Sleep(100);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 写入参数值
        /// </summary>
        /// <param name="outData"></param>
        /// <returns></returns>
        public bool SendData(byte[] outData)
        {
            try
            {
                byte[] tDat;
                // Returns as soon as the device call finishes, and any exception from it becomes
                // false.
                this.DeviceModel.SendData(outData, out tDat, false, 100, 1);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 命令发送触发
        /// </summary>
        public delegate void OutCmdHandler(string cmd);
        /// <summary>
        /// 命令发送触发
        /// </summary>
        public event OutCmdHandler OutCmd;

        public bool InvokeOutCmd(string cmd)
        {
            // With no subscriber the command is dropped, and the method returns true in every
            // case.
            if (OutCmd != null)
            {
                this.OutCmd(cmd);
            }
            return true;
        }

        /// <summary>
        /// 保存配置信息触发
        /// </summary>
        public delegate bool OnSaveConfigHandler(object setEditConfig);
        /// <summary>
        /// 保存配置信息触发
        /// </summary>
        public event OnSaveConfigHandler OnSaveConfig;

        public bool InvokeOnSaveConfig(object setEditConfig)
        {
            // When several handlers are attached, C# returns only the last handler's result.
            if (OnSaveConfig != null)
            {
                // The handler's own bool result is returned to the caller.
                return this.OnSaveConfig(setEditConfig);
            }
            // With no subscriber, the save is treated as successful.
            return true;
        }

        /// <summary>
        /// 发送自动识别设备广播
        /// </summary>
        /// <param name="deviceName"></param>
        public void SendAutomaticNamingDeviceBroadcast(string deviceName)
        {
            // Forwards to the shared static broadcast helper; this instance adds nothing of its
            // own.
            IxtaNexBroadcastHelper.SendAutomaticNamingDeviceBroadcast(deviceName);
        }
        /// <summary>
        /// 发送广播
        /// </summary>
        /// <param name="action"></param>
        /// <param name="parameter"></param>
        public void SendBroadcast(string action, BroadcastParameter parameter)
        {
            IxtaNexBroadcastHelper.SendBroadcast(action, parameter);
        }
        /// <summary>
        /// 读取参数
        /// </summary>
        public void ReadParameter()
        {
            // ReadParameterTh runs off the UI thread, so any WPF control it touches must be
            // reached through the Dispatcher. IsBackground lets the process exit while a read is
            // still running.
            new Thread(ReadParameterTh) { IsBackground = true }.Start();
        }
    }
}
