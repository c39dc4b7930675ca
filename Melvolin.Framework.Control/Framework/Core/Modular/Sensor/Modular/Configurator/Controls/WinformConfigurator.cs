using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls
{
    /// <summary>
    /// Base class for WinForms settings editors, the twin of WpfConfigurator; SensorConfigWindow
    /// hosts it and calls Init and then ReadParameter on the UI thread. The three hooks are virtual
    /// with empty bodies (not abstract), as JY61Configurator overrides only ReadParameterTh.
    /// </summary>
    public abstract class WinformConfigurator : UserControl, IConfigurator
    {
        /// <summary>
        /// 编辑器关闭触发
        /// </summary>
        public virtual void OnCloseing() { }
        /// <summary>
        /// 读取参数时触发
        /// </summary>
        public virtual void ReadParameterTh() { }
        /// <summary>
        /// 初始化完成后触发
        /// </summary>
        public virtual void Ready() { }
        /// <summary>
        /// 当前设备
        /// </summary>
        public DeviceModel DeviceModel { get; set; }
        /// <summary>
        /// 开发者模式
        /// </summary>
        public bool IsDeveloper { get; private set; }

        public void Init(DeviceModel deviceModel, bool isDeveloper = false)
        {
            DeviceModel = deviceModel;
            IsDeveloper = isDeveloper;
            this.Ready();
        }

        /// <summary>
        /// 读取参数：ReadParameterTh runs on a background thread, so overrides reach the controls
        /// through Invoke.
        /// </summary>
        public void ReadParameter()
        {
            new Thread(ReadParameterTh) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 发送自动识别设备广播
        /// </summary>
        public void SendAutomaticNamingDeviceBroadcast(string deviceName)
        {
            IxtaNexBroadcastHelper.SendAutomaticNamingDeviceBroadcast(deviceName);
        }
    }
}
