using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.Framework.Control.Modular.IapUpdate.Entity
{
    /// <summary>
    /// Settings for one upgrade run. BolSendHex and BolNewline apply only to RestartCmd, since
    /// UnlockCmd is always generated as hex without a newline. Protocol Can adds adapter setup and
    /// keeps the baud.
    /// </summary>
    public class SensorUpgradeWindowOption
    {

        /// <summary>
        /// 解锁指令
        /// </summary>
        public string UnlockCmd { get; set; } = "";

        /// <summary>
        /// 重启指令
        /// </summary>
        public string RestartCmd { get; set; } = "";

        /// <summary>
        /// 是否16进制型发送指令
        /// </summary>
        public bool BolSendHex { get; set; } = true;

        /// <summary>
        /// 是否带回成指令
        /// </summary>
        public bool BolNewline { get; set; } = false;

        /// <summary>
        /// hex升级文件目录
        /// </summary>
        public string UpgradeFilePath { get;  set; } = "";


        /// <summary>
        /// 传感器协议
        /// </summary>
        public ZalneTecProtocol Protocol { get; set; }
    }
}
