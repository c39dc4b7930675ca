using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// 字节数组与十六进制字符串/文本之间的转换
    /// </summary>
    public static class ByteArrayConvert
    {
        /// <summary>
        /// "FF AA 27" (spaces, dashes or none between bytes) to bytes; throws on an odd digit count
        /// or a non-hex digit
        /// </summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            string digits = new string((hex ?? "").Where(c => !char.IsWhiteSpace(c) && c != '-').ToArray());
            if (digits.Length % 2 != 0) throw new FormatException("odd number of hex digits: " + hex);
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(digits.Substring(i * 2, 2), NumberStyles.HexNumber);
            }
            return bytes;
        }

        /// <summary>
        /// Bytes as upper-case hex pairs separated by spaces: "FF AA 27"
        /// </summary>
        public static string ByteArrayToHexString(this byte[] data)
        {
            return data == null ? "" : string.Join(" ", data.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Bytes as text in the system default code page
        /// </summary>
        public static string ByteArrayToString(this byte[] data)
        {
            return data == null ? "" : Encoding.Default.GetString(data);
        }
    }
}
