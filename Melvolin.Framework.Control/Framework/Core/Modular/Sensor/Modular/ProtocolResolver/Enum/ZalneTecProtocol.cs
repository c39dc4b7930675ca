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
        ModbusProtocol,
        TIT_MODBUS16_2BYTE,
        Melvolin,
        MelvolinProtocol,
        MelvolinStandardProtocol,
        MELVOLINStandardProtocol,
        MelvolinCommProcotol,
        Melvolin5702,
        Can,
        COM,
        N922,
        Protocol031,
        HexAAA55,
        IxtaNexProtocol,
        IxtaNexBase,
        Main,
        IMU,
        Bluetooth,
        // One protocol goes by several spellings: a setter and a reader must meet on one value.
        MODBUS = Modbus,
        Modbus16 = Modbus,
        MODBUS16 = Modbus,
        MELVOLIN_MODBUS_16 = Modbus,
        TStandardModbus = Modbus,
        SDMODBUS = Modbus,
        MODBUSRTURORDMA = Modbus,
        Protocol7Bit = Modbus,
        CAN = Can,
        MelvolinCan = Can,
        MelvolinCanProtocol = Can,
        SelfDefine = Can,
    }
}
