/*
 * Plain holder with public fields for one polling command; it has no behavior, so the code that
 * runs commands reads each field.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Device.Entity
{
    /// <summary>
    /// 一条轮询读取指令（模板如 "${ADDR} 03 00 42 00 16 ${CRC16}"）
    /// </summary>
    public class CmdBean
    {
        public string sendData;

        public bool sendHex;

        public bool sendNewLine;

        public string sendEndCmd;

        public string sendParseValue;

        public int delay;

        public int valueLength;

        public int sort;
    }
}
