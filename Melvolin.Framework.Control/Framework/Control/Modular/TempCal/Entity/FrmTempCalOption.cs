using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.Framework.Control.Modular.TempCal.Entity
{
    /// <summary>
    /// 传感器启动选项
    /// </summary>
    public class FrmTempCalOption
    {

        /// <summary>
        /// 传感器实例
        /// </summary>
        public DeviceModel DeviceModel;

        /// <summary>
        /// 传感器设备当前报文协议
        /// </summary>
        public ZalneTecProtocol Protocol;
  
    }
}
