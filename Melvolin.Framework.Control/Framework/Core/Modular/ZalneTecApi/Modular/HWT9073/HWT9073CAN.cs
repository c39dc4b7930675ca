/*
 * Wraps a DeviceModel for an attitude sensor whose frames go through the CAN protocol resolver and
 * data processor, and exposes it through IAttitudeSensorApi. Callers set the port and baud rate,
 * then call Open, which opens the model and subscribes to its key-update event; each update is
 * relayed as OnRecord with this wrapper as sender. Register commands are written here as five-byte
 * arrays instead of Modbus frames, so none of them carries a device address. No polling read
 * command is installed on DataProcessorContext.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.ZalneTecApi.Interface;

namespace Melvolin.Framework.Core.Modular.ZalneTecApi.Modular.HWT9073
{
    /// <summary>
    /// Ixtanex CAN总线姿态传感器
    /// </summary>
    public class HWT9073CAN : IAttitudeSensorApi
    {
        /// <summary>
        /// 姿态传感器设备模型
        /// </summary>
        DeviceModel DeviceModel;

        /// <summary>
        /// 构造一个新的Ixtanex姿态传感器of CAN对象
        /// </summary>
        public HWT9073CAN()
        {
            //CAN设备模型
            var deviceModel = new DeviceModel("", new MelvolinCanProtocolResolver()
                , new HWT9073CANDataProcessor(), "51_0");//Ixtanex CAN 协议

            //初始化通讯接口
            var melvolinCoreConnect = new MelvolinCoreConnect();
            // As in the Modbus class, the connector is put in serial-port mode; the port settings
            // below go into its SerialPortConfig.
            melvolinCoreConnect.SetConnectType(Sensor.Modular.Connector.Interface.ConnectType.SerialPort);
            deviceModel.CoreConnect = melvolinCoreConnect;
            //设备模型
            DeviceModel = deviceModel;
        }

        /// <summary>
        /// 设置端口名字<br></br>
        /// example: "COM3"
        /// </summary>
        /// <param name="portName"></param>
        public void SetPortName(string portName)
        {
            // A null port name reaches the serial config as null, while the device name becomes an
            // empty string.
            DeviceModel.CoreConnect.Config.SerialPortConfig.PortName = portName;
            DeviceModel.DeviceName = portName ?? "";
        }

        /// <summary>
        /// 设置波特率
        /// </summary>
        /// <param name="baudRate"></param>
        public void SetBaudrate(int baudRate)
        {
            DeviceModel.CoreConnect.Config.SerialPortConfig.BaudRate = baudRate;
        }

        /// <summary>
        /// 打开和硬件的通讯连接
        /// </summary>
        public void Open()
        {
            //打开和硬件的通讯连接
            DeviceModel.OpenDevice();
            //设置监听事件
            DeviceModel.OnListenKeyUpdate += DeviceModel_OnListenKeyUpdate;
        }

        /// <summary>
        /// 硬件是否打开了
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            return DeviceModel.IsOpen;
        }
        /// <summary>
        /// 关闭和硬件的通讯连接
        /// </summary>
        public void Close()
        {
            DeviceModel.CloseDevice();
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="returnData">返回的数据</param>
        /// <param name="isWaitReturn">是否等待返回</param>
        /// <param name="waitTime">等待时间</param>
        /// <param name="repetition">重复次数</param>
        public void SendData(byte[] data, out byte[] returnData
            , bool isWaitReturn = false, int waitTime = 100, int repetition = 1)
        {
            DeviceModel.SendData(data, out returnData, isWaitReturn, waitTime, repetition);
        }
        /// <summary>
        /// 发送协议数据
        /// </summary>
        /// <param name="data"></param>
        public void SendProtocolData(byte[] data)
        {
            // Every register command below uses this overload, which forwards -1 as the wait time.
            DeviceModel.SendProtocolData(data, -1);
        }
        /// <summary>
        /// 发送协议数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="waitTime"></param>
        public void SendProtocolData(byte[] data, int waitTime)
        {
            DeviceModel.SendProtocolData(data, waitTime);
        }
        /// <summary>
        /// 发送读取寄存器指令
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="waitTime"></param>
        public void SendReadReg(byte reg, int waitTime)
        {
            // The read command is built from the register alone, with no device address, unlike
            // the Modbus class, which parses "ADDR" first.
            byte[] protocol = MelvolinProtocolUtils.GetRead(reg);
            DeviceModel.SendProtocolData(protocol, waitTime);
        }
        /// <summary>
        /// 解锁寄存器
        /// </summary>
        public void UnlockReg()
        {
            // Each command is five bytes: the fixed 0xFF 0xAA lead, the register, then a two-byte
            // value low byte first. This unlock writes 0xB588 to register 0x69, the same pair the
            // Modbus class sends.
            byte[] protocol = { 0xFF, 0xAA, 0x69, 0x88, 0xB5 };
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 保存寄存器
        /// </summary>
        public void SaveReg()
        {
            byte[] protocol = { 0xFF, 0xAA, 0x00, 0x00, 0x00 };
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 应用校准
        /// </summary>
        public void AppliedCalibration()
        {
            // The three calibration commands share register 0x01 and differ only in the low value
            // byte: 0x01, 0x07 and 0x00.
            byte[] protocol = { 0xFF, 0xAA, 0x01, 0x01, 0x00 };
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 开始磁场校准
        /// </summary>
        public void StartFieldCalibration()
        {
            byte[] protocol = { 0xFF, 0xAA, 0x01, 0x07, 0x00 };
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 结束磁场校准
        /// </summary>
        public void EndFieldCalibration()
        {
            byte[] protocol = { 0xFF, 0xAA, 0x01, 0x00, 0x00 };
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 设置输出速率
        /// RRR=0x01(0.2HZ)、RRR=0x02(0.5HZ)、RRR=0x03(1HZ)、RRR=0x04(2HZ)、RRR=0x05(5HZ)、RRR=0x06(10HZ)、RRR=0x07(20HZ)、RRR=0x08(50HZ)、RRR=0x09(100HZ)、RRR=0x0B(200HZ)
        /// </summary>
        public void SetReturnRate(byte rate)
        {
            // The rate byte goes in the low value position with 0x00 above it; the method sends
            // whatever byte it is given, whether or not it is one of the listed codes.
            byte[] protocol = { 0xFF, 0xAA, 0x03, rate, 0x00 };
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 设置带宽
        /// </summary>
        public void SetBandWidth(byte band)
        {
            // Same layout as SetReturnRate, for register 0x1F.
            byte[] protocol = { 0xFF, 0xAA, 0x1F, band, 0x00 };
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 设置CANId
        /// </summary>
        /// <param name="CANId"></param>
        public void SetCANId(byte CANId)
        {
            // The id is sent to the device only while the connection is open; otherwise only the
            // locally stored address changes.
            if (DeviceModel.IsOpen)
            {
                try
                {
                    // Unlike SetModbusId, this frame holds no current address, and a send failure
                    // is dropped so SetAddr below still runs.
                    byte[] protocol = { 0xFF, 0xAA, 0x1A, CANId, 0x00 };
                    SendProtocolData(protocol);
                }
                catch (System.Exception)
                {
                }
            }
            //修改id
            DeviceModel.SetAddr(CANId + "");
        }
        /// <summary>
        /// 获取设备名称
        /// </summary>
        /// <returns></returns>
        public string GetDeviceName()
        {
            return DeviceModel.DeviceName;
        }
        /// <summary>
        /// 获取设备数据，以Json字符串数据返回
        /// </summary>
        /// <param name="key">属性key</param>
        /// <returns></returns>
        public string GetDeviceData(string key)
        {
            return DeviceModel.GetDeviceData(key);
        }
        /// <summary>
        /// 监听到设备更新
        /// </summary>
        /// <param name="deviceModel"></param>
        public void DeviceModel_OnListenKeyUpdate(DeviceModel deviceModel)
        {
            // Subscribers receive this wrapper rather than the DeviceModel and read values through
            // GetDeviceData; nothing is raised while OnRecord has no handlers.
            OnRecord?.Invoke(this);
        }
        /// <summary>
        /// HWT9073CAN 更新委托声明
        /// </summary>
        /// <param name="HWT9073CAN"></param>
        public delegate void OnRecordHandler(HWT9073CAN HWT9073CAN);
        /// <summary>
        /// HWT9073CAN 更新事件
        /// </summary>
        public event OnRecordHandler OnRecord;
    }
}
