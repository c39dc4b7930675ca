using System;
using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.Core.Modular.Sensor.Utils
{
    /// <summary>
    /// AT 指令查询
    /// </summary>
    public static class ATCommandHelper
    {
        /// <summary>
        /// Sends an AT query, waits up to timeout seconds for the reply and returns the first reply
        /// line that contains one of the patterns, or "" when none does
        /// </summary>
        public static string SendReadCommandAndFindLine(DeviceModel deviceModel, string cmd, string[] patterns, int timeout)
        {
            deviceModel.SendData(Encoding.Default.GetBytes(cmd), out byte[] returnData, true, timeout * 1000);
            if (returnData == null || patterns == null) return "";
            string[] lines = Encoding.Default.GetString(returnData).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            return lines.FirstOrDefault(line => patterns.Any(p => !string.IsNullOrEmpty(p) && line.Contains(p))) ?? "";
        }
    }
}
