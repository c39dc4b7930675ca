/*
 * Carries the sensor data model and protocol value handed to a temperature-calibration form; both
 * are public fields that keep their defaults until assigned.
 */
using System.IO.Ports;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.Controls.Modular.TempCal.Entity
{
    public class FrmTempCalOption
    {

        /// <summary>
        /// 传感器数据模型，主要用于接收加速度、角速度、角度数据
        ///</summary>
        public DeviceModel DeviceModel;

        /// <summary>
        /// 数据协议
        ///</summary>
        public ZalneTecProtocol Protocol;

    }
}
