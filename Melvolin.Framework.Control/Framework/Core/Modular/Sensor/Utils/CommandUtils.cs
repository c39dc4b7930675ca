using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Utils
{
    /// <summary>
    /// 指令模板展开: ${ADDR} 设备地址, ${CRC16} 前面所有字节的 Modbus CRC, ${VALUE} 要写的值,
    /// ${DEVICENAME}/${TEXT} 设备名和显示文本, 其他 ${KEY} 取设备数据中的同名键
    /// </summary>
    public static class CommandUtils
    {
        private const string Crc16 = "${CRC16}";
        private static readonly Regex KeyRegex = new Regex(@"\$\{(\w+)\}");

        /// <summary>
        /// A hex template ("${ADDR} 03 00 30 00 30 ${CRC16}") or a text one into the bytes to send.
        /// In hex mode ADDR (stored in decimal) is written as one hex byte and a value with a
        /// valueLength as that many big-endian bytes.
        /// </summary>
        public static byte[] GenerationCmd(string cmd, bool isHex, bool newLine, Dictionary<string, string> data, string value = null, string deviceName = null, string text = null, int valueLength = 0)
        {
            string expanded = Expand(cmd, data, value, deviceName, text, isHex, valueLength);
            if (!isHex)
            {
                return Encoding.Default.GetBytes(newLine ? expanded + "\r\n" : expanded);
            }
            List<byte> bytes = new List<byte>();
            string[] parts = expanded.Split(new[] { Crc16 }, StringSplitOptions.None);
            for (int i = 0; i < parts.Length; i++)
            {
                bytes.AddRange(ByteArrayConvert.HexStringToByteArray(parts[i]));
                if (i < parts.Length - 1)
                {
                    bytes.AddRange(Modbus16Utils.GetCrc16(bytes.ToArray()));
                }
            }
            if (newLine)
            {
                bytes.Add(0x0D);
                bytes.Add(0x0A);
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// The template as text, with the placeholders filled in as written in the device data
        /// </summary>
        public static string GenerationCmd(string cmd, Dictionary<string, string> data, string value, string deviceName, string text, int valueLength = 0)
        {
            return Expand(cmd, data, value, deviceName, text, false, valueLength);
        }

        private static string Expand(string cmd, Dictionary<string, string> data, string value, string deviceName, string text, bool isHex, int valueLength)
        {
            return KeyRegex.Replace(cmd ?? "", m =>
            {
                string key = m.Groups[1].Value;
                switch (key)
                {
                    case "CRC16":
                        return m.Value;
                    case "VALUE":
                        return isHex && valueLength > 0 ? ToHex(long.Parse(value, CultureInfo.InvariantCulture), valueLength) : value ?? "";
                    case "DEVICENAME":
                        return deviceName ?? "";
                    case "TEXT":
                        return text ?? "";
                }
                if (data == null || !data.TryGetValue(key, out string found))
                {
                    return m.Value;
                }
                return isHex && key == "ADDR" ? int.Parse(found).ToString("X2") : found;
            });
        }

        private static string ToHex(long value, int length)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = length - 1; i >= 0; i--)
            {
                builder.Append(((byte)(value >> (8 * i))).ToString("X2")).Append(' ');
            }
            return builder.ToString().Trim();
        }
    }
}
