/*
 * Base WPF user control for device configurators, built on the device model it is given. Init
 * stores that model and the developer flag and then calls the subclass's Ready hook, so Ready can
 * read DeviceModel and IsDeveloper. The send helpers wrap DeviceModel calls and turn any
 * exception, including a null DeviceModel, into a false result. The OutCmd and OnSaveConfig events
 * pass commands and configuration objects to the host, and their invoke helpers return true in
 * every case. ReadParameter runs the subclass's ReadParameterTh on a background thread, so that
 * method runs off the UI thread.
 */
using System.Threading;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Define;
using Melvolin.Framework.Core.Modular.Sensor.Manager;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils.Listener.Interface;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;

namespace Melvolin.Controls.Modular.Configurator.Controls
{
    public abstract class WpfConfigurator : UserControl, IConfigurator
    {
        /// <summary>
        /// 设备模型
        /// </summary>
        public DeviceModel DeviceModel { get; set; }

        /// <summary>
        /// Set only through Init; stays false until Init runs.
        /// </summary>
        public bool IsDeveloper { get; private set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(DeviceModel deviceModel, bool isDeveloper = false)
        {
            DeviceModel = deviceModel;
            IsDeveloper = isDeveloper;
            // Ready is called only after both properties are assigned, so subclass setup in Ready
            // can depend on them.
            Ready();
        }



        /// <summary>
        /// 准备完毕
        /// </summary>
        public abstract void Ready();

        /// <summary>
        /// 关闭
        /// </summary>
        public abstract void OnCloseing();

        /// <summary>
        /// 发送协议数据
        /// </summary>
        /// <param name="data"></param>
        public bool SendProtocolData(byte[] data)
        {
            try
            {
                // Hands the bytes to DeviceModel.ReadData with -1 as the second argument; any
                // exception is swallowed and reported as false.
                DeviceModel.ReadData(data, -1);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 发送指令并等待应答，不需要返回值
        /// </summary>
        /// <param name="outData"></param>
        /// <returns></returns>
        public bool SendDataWait(byte[] outData)
        {
            try
            {
                byte[] dataBuffer;
                // The reply placed in dataBuffer is discarded, and after the call the thread
                // sleeps a further 100 ms, so the caller is blocked for that long before true is
                // returned.
                DeviceModel.SendData(outData, out dataBuffer, false, 100, 1);

                //延时
                Thread.Sleep(100);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 发送指令，不需要等待应答
        /// </summary>
        /// <param name="outData"></param>
        /// <returns></returns>
        public bool SendData(byte[] outData)
        {
            try
            {
                byte[] data;
                // Same DeviceModel.SendData call and arguments as SendDataWait, but without the
                // extra 100 ms sleep; the output buffer is discarded.
                DeviceModel.SendData(outData, out data, false, 100, 1);
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 向外部发送数据
        /// </summary>
        public delegate void OutCmdHandler(string cmd);
        /// <summary>
        /// 向外部发送数据
        /// </summary>
        public event OutCmdHandler OutCmd;

        /// <summary>
        /// 执行向外部发送数据事件
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public bool InvokeOutCmd(string cmd)
        {
            // With no subscribers nothing is raised, and true is still returned.
            OutCmd?.Invoke(cmd);
            return true;
        }

        /// <summary>
        /// 外部保存配置信息
        /// </summary>
        public delegate bool OnSaveConfigHandler(object setEditConfig);
        /// <summary>
        /// 外部保存配置信息
        /// </summary>
        public event OnSaveConfigHandler OnSaveConfig;
        public bool InvokeOnSaveConfig(object setEditConfig)
        {
            // The handler's bool result is ignored, so callers get true even if a handler returns
            // false or none is attached.
            OnSaveConfig?.Invoke(setEditConfig);
            return true;
        }

        /// <summary>
        /// 发送自动化设备命名广播
        /// </summary>
        /// <param name="deviceName"></param>
        public void SendAutomaticNamingDeviceBroadcast(string deviceName)
        {
            IxtaNexBroadcastHelper.SendAutomaticNamingDeviceBroadcast(deviceName);
        }

        /// <summary>
        /// 发送广播
        /// </summary>
        /// <param name="action"></param>
        /// <param name="parameter"></param>
        public void SendBroadcast(string action, Melvolin.Framework.Core.Modular.Broadcast.Entity.BroadcastParameter parameter)
        {
            IxtaNexBroadcastHelper.SendBroadcast(action, parameter);
        }

        /// <summary>
        /// 读取参数
        /// </summary>
        public void ReadParameter()
        {
            // A background thread does not keep the process alive at exit; ReadParameter returns
            // at once while the read continues.
            Thread th = new Thread(ReadParameterTh)
            {
                IsBackground = true
            };
            th.Start();
        }
        /// <summary>
        /// Runs on the worker thread created by ReadParameter, so any UI access here has to go
        /// through the dispatcher.
        /// </summary>
        public abstract void ReadParameterTh();
    }
}
