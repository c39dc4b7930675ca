using Melvolin.Controls.Modular.IapUpdate.Enums;

namespace Melvolin.Controls.Modular.IapUpdate.Entity
{
    public class SensorUpgradeWindowOption
    {
        /// <summary>
        /// 升级的方式方式
        /// </summary>
        public UpgradeMethod Method { get; set; }
        /// <summary>
        /// 解锁指令
        /// </summary>
        public string UnlockCmd { get; set; } = "";
        /// <summary>
        /// 重启指令
        /// </summary>
        public string RestartCmd { get; set; } = "";
        /// <summary>
        /// 发送的数据是否是HEX
        /// </summary>
        public bool BolSendHex { get; set; } = true;
        /// <summary>
        /// 是否添加换行符
        /// </summary>
        public bool BolNewline { get; set; } = false;

        /// <summary>
        /// This only seeds the window's path; the path the user chooses lives in the view model.
        /// </summary>
        public string UpgradeFilePath { get; set; } = "";
    }
}
