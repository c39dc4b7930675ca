namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum
{
    /// <summary>
    /// 协议类型: 校准窗口、升级窗口和主界面按它选择读写寄存器的方式
    /// </summary>
    public enum ZalneTecProtocol
    {
        Normal,
        Standard,
        Modbus,
        MODBUS,
        Modbus16,
        MODBUS16,
        ModbusProtocol,
        MELVOLIN_MODBUS_16,
        TIT_MODBUS16_2BYTE,
        TStandardModbus,
        SDMODBUS,
        MODBUSRTURORDMA,
        Melvolin,
        MelvolinProtocol,
        MelvolinStandardProtocol,
        MELVOLINStandardProtocol,
        MelvolinCommProcotol,
        Melvolin5702,
        MelvolinCan,
        MelvolinCanProtocol,
        CAN,
        Can,
        COM,
        N922,
        SelfDefine,
        Protocol7Bit,
        Protocol031,
        HexAAA55,
        IxtaNexProtocol,
        IxtaNexBase,
        Main,
        IMU,
        Bluetooth,
    }
}
