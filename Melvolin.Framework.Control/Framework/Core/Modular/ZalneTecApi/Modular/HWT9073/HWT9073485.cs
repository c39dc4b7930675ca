/*
 * Wraps a DeviceModel for an attitude sensor that talks Modbus over a serial port, and exposes it
 * through IAttitudeSensorApi. The constructor builds the model with the Modbus resolver and this
 * sensor's data processor. It also installs one polling read command on DataProcessorContext,
 * which is reached through its type, so each construction replaces that list for every user of it;
 * in Modbus terms the command is function 03 for 0x30 registers from 0x30. Callers set the port
 * and baud rate, then call Open, which opens the model and subscribes to its key-update event;
 * each update is relayed as OnRecord. Register commands are built by Modbus16Utils and addressed
 * to the id from GetModbusId.
 */
using System;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.ZalneTecApi.Interface;

namespace Melvolin.Framework.Core.Modular.ZalneTecApi.Modular.HWT9073
{
    /// <summary>
    /// HWT9073-485
    /// </summary>
    public class HWT9073485 : IAttitudeSensorApi
    {
        /// <summary>
        /// 姿态传感器设备模型
        /// </summary>
        DeviceModel DeviceModel;
        /// <summary>
        /// 初始化
        /// </summary>
        public HWT9073485()
        {
            // The device name starts as an empty string until SetPortName sets it to the port.
            var deviceModel = new DeviceModel("", new Modbus16ProtocolResolver()
                , new HWT9073485DataProcessor(), "34");//Ixtanex HWT-9073-485 协议

            var melvolinCoreConnect = new MelvolinCoreConnect();
            // The connector is put in serial-port mode; SetPortName and SetBaudrate later fill in
            // its SerialPortConfig.
            melvolinCoreConnect.SetConnectType(Sensor.Modular.Connector.Interface.ConnectType.SerialPort);
            deviceModel.CoreConnect = melvolinCoreConnect;
            //设备模型
            DeviceModel = deviceModel;

            //设置读取命令、循环读取
            DataProcessorContext.ReadCmdList = new System.Collections.Generic.List<CmdBean>() { new CmdBean() { sendData = "${ADDR} 03 00 30 00 30 ${CRC16}", sendHex = true } };
        }
        /// <summary>
        /// 设置端口
        /// </summary>
        /// <param name="portName"></param>
        public void SetPortName(String portName)
        {
            // A null port name is stored as null in the serial config, but the device name becomes
            // an empty string, so GetDeviceName returns "" rather than null after this call.
            DeviceModel.CoreConnect.Config.SerialPortConfig.PortName = portName;
            DeviceModel.DeviceName = portName??"";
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
        /// 开启
        /// </summary>
        public void Open()
        {
            //打开设备
            DeviceModel.OpenDevice();
            //设置监听事件
            DeviceModel.OnListenKeyUpdate += DeviceModel_OnListenKeyUpdate;
        }
        /// <summary>
        /// 是否打开了
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            return DeviceModel.IsOpen;
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            DeviceModel.CloseDevice();
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="returnData"></param>
        /// <param name="isWaitReturn"></param>
        /// <param name="waitTime"></param>
        /// <param name="repetition"></param>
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
            // Every register command in this class goes through this overload, which forwards -1
            // as the wait time.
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
            // The slave address is read from the device data under "ADDR" and parsed with
            // byte.Parse. Unlike GetModbusId, a missing, non-numeric or above-255 value throws
            // here instead of becoming 0. The frame asks for one register starting at reg.
            byte[] protocol = Modbus16Utils.GetRead(byte.Parse(DeviceModel.GetDeviceData("ADDR")), reg, 1);
            DeviceModel.SendProtocolData(protocol, waitTime);
        }
        /// <summary>
        /// 解锁寄存器
        /// </summary>
        public void UnlockReg()
        {
            // Writes the 16-bit value 0xB588 to register 0x69 at the id from GetModbusId; if the
            // stored address can't be parsed, that id is 0.
            byte[] protocol = Modbus16Utils.GetWrite(this.GetModbusId(), 0x69, 0xB588);
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 保存寄存器
        /// </summary>
        public void SaveReg()
        {
            byte[] protocol = Modbus16Utils.GetWrite(this.GetModbusId(), 0x00, 0x0000);
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 应用校准
        /// </summary>
        public void AppliedCalibration()
        {
            // AppliedCalibration, StartFieldCalibration and EndFieldCalibration all write register
            // 0x01 and differ only in the value: 0x0001, 0x0007 and 0x0000.
            byte[] protocol = Modbus16Utils.GetWrite(this.GetModbusId(), 0x01, 0x0001);
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 开始磁场校准
        /// </summary>
        public void StartFieldCalibration()
        {
            byte[] protocol = Modbus16Utils.GetWrite(this.GetModbusId(), 0x01, 0x0007);
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 结束磁场校准
        /// </summary>
        public void EndFieldCalibration()
        {
            byte[] protocol = Modbus16Utils.GetWrite(this.GetModbusId(), 0x01, 0x0000);
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 设置带宽
        /// </summary>
        public void SetBandWidth(byte band)
        {
            // The band byte is widened to the 16-bit register value, so band 0x04 is written as
            // 0x0004 to register 0x1F.
            byte[] protocol = Modbus16Utils.GetWrite(this.GetModbusId(), 0x1F, band);
            SendProtocolData(protocol);
        }
        /// <summary>
        /// 设置模数Id
        /// </summary>
        /// <param name="modbusId"></param>
        public void SetModbusId(byte modbusId)
        {
            //设置模数
            if (DeviceModel.IsOpen)
            {
                try
                {
                    // The frame is built with the current id before SetAddr runs below, so it goes
                    // to the device at its old address. It is sent only while the connection is
                    // open, and any exception is dropped so the local address still changes.
                    byte[] protocol = Modbus16Utils.GetWrite(this.GetModbusId(), 0x1A, modbusId);
                    SendProtocolData(protocol);
                }
                catch (System.Exception)
                {
                }
            }
            //修改id
            DeviceModel.SetAddr(modbusId + "");
        }
        /// <summary>
        /// 获取MODBUS Id
        /// </summary>
        /// <returns></returns>
        public byte GetModbusId()
        {
            byte modbusId = 0;
            try
            {
                // Any parse failure, such as an empty, non-numeric or out-of-range address like
                // "300", is swallowed and leaves the result at 0.
                modbusId = byte.Parse(DeviceModel.GetAddr());
            }
            catch (System.Exception)
            {
            }
            return modbusId;
        }
        /// <summary>
        /// 获取设备名称
        /// </summary>
        /// <returns></returns>
        public String GetDeviceName()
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
        /// 监听到设备更新回调
        /// </summary>
        /// <param name="deviceModel"></param>
        public void DeviceModel_OnListenKeyUpdate(DeviceModel deviceModel)
        {
            // Subscribers get this wrapper rather than the DeviceModel, so they read values
            // through its GetDeviceData; the null-conditional call skips the relay when nobody
            // listens.
            OnRecord?.Invoke(this);
        }
        /// <summary>
        /// 设置输出速率RRR=0x01(0.2HZ)、RRR=0x02(0.5HZ)、RRR=0x03(1HZ)、RRR=0x04(2HZ)、RRR=0x05(5HZ)、RRR=0x06(10HZ)、RRR=0x07(20HZ)、RRR=0x08(50HZ)、RRR=0x09(100HZ)、RRR=0x0B(200HZ)
        /// </summary>
        /// <param name="rate"></param>
        public void SetReturnRate(byte rate)
        {
        }
        /// <summary>
        /// 设备回调
        /// </summary>
        /// <param name="HWT9073_485"></param>
        public delegate void OnRecordHandler(HWT9073485 HWT9073_485);
        /// <summary>
        /// 设备回调
        /// </summary>
        public event OnRecordHandler OnRecord;
    }
}
