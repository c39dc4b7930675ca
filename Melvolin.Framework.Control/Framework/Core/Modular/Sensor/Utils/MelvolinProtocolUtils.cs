namespace Melvolin.Framework.Core.Modular.Sensor.Utils
{
    /// <summary>
    /// 标准协议 (0x55 帧头, 11 字节: 0x55, 类型, 4 个小端 16 位数, 校验和) 的校验与读寄存器指令
    /// </summary>
    public static class MelvolinProtocolUtils
    {
        /// <summary>
        /// 帧长度
        /// </summary>
        public const int FrameLength = 11;

        /// <summary>
        /// True for an 11-byte frame starting with 0x55 whose last byte is the low byte of the sum of
        /// the ten bytes before it
        /// </summary>
        public static bool CheckSUM(byte[] frame)
        {
            if (frame == null || frame.Length != FrameLength || frame[0] != 0x55) return false;
            int sum = 0;
            for (int i = 0; i < FrameLength - 1; i++) sum += frame[i];
            return (byte)sum == frame[FrameLength - 1];
        }

        /// <summary>
        /// The first register-read reply (0x55 0x5F, checksum good) in the received bytes, or null
        /// </summary>
        public static byte[] FindReturnData(byte[] data)
        {
            for (int i = 0; data != null && i + FrameLength <= data.Length; i++)
            {
                if (data[i] != 0x55 || data[i + 1] != 0x5F) continue;
                byte[] frame = new byte[FrameLength];
                System.Array.Copy(data, i, frame, 0, FrameLength);
                if (CheckSUM(frame)) return frame;
            }
            return null;
        }

        /// <summary>
        /// 读寄存器指令: FF AA 27 reg 00
        /// </summary>
        public static byte[] GetRead(byte reg)
        {
            return new byte[] { 0xFF, 0xAA, 0x27, reg, 0x00 };
        }
    }
}
