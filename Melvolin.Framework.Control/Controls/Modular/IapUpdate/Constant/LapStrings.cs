/*
 * Defines the shared status and error texts of the firmware upgrade as static Lang entries, each
 * created with a ZHCN and an EN form. The upgrade helpers read them when they report through their
 * callbacks, for example the port-open failure, the port-close failure and the verification
 * notice. The fields are static and not readonly, so assigning a new Lang to one changes it for
 * every later reader.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Controls.Modular.IapUpdate.Constant
{
    /// <summary>
    /// Holds the bilingual status and error texts shown during a firmware upgrade. Each entry
    /// carries a Chinese and an English form, and callers pass it through ToString() before handing
    /// it to the progress callback.
    /// </summary>
    public class LapStrings
    {
        /// <summary>
        /// ZHCN and EN are set through an object initializer, so each Lang is built once when the
        /// class is first used and then shared.
        /// </summary>
        public static Lang PleaseUpgradeTips = new Lang() { ZHCN = "请选择升级文件", EN = "Please select upgrade file" };
        public static Lang UpgradeExistTips = new Lang() { ZHCN = "升级文件不存在", EN = "Upgrade file does not exist" };
        public static Lang PleaseOpenTips = new Lang() { ZHCN = "请先打开一个设备", EN = "Please open a device" };
        public static Lang FileVerificationIsInconsistentTips = new Lang() { ZHCN = "文件校验不一致！", EN = "File verification is inconsistent!" };
        public static Lang TheFileSizeIsInconsistentTips = new Lang() { ZHCN = "文件大小不一致！", EN = "The file size is inconsistent!" };
        public static Lang DocumentDiscrepancyTips = new Lang() { ZHCN = "文件不符！", EN = "Document discrepancy!" };
        public static Lang DeviceNotRespondingTips = new Lang() { ZHCN = "准备升级时，设备无响应，升级失败！", EN = "When preparing to upgrade, the device did not respond and the upgrade failed!" };
        /// <summary>
        /// Reported with index -1 right after the last block is written and before the wait of up
        /// to 15 seconds for the device's verdict.
        /// </summary>
        public static Lang verificateFileTips = new Lang() { ZHCN = "文件下发完成，正在进行校验！", EN = "File distribution completed, verification in progress!" };
        /// <summary>
        /// Reported with index -1 by IsOpen in both modem classes when SerialPort.Open throws, for
        /// example when another program holds the port.
        /// </summary>
        public static Lang openFailedTips = new Lang() { ZHCN = "升级固件时打开串口失败，请检串口是否占用。", EN = "When open the serial port upgrade firmware failed, please check whether the serial port." };
        public static Lang upgradeSerialTips = new Lang() { ZHCN = "升级固件时串口端口未打开！", EN = "To upgrade the firmware serial port is open!" };
        public static Lang PreparedTips = new Lang() { ZHCN = "准备通过指令给传感器重启", EN = "Prepared by instruction to sensor to restart" };
        /// <summary>
        /// Contains a {0} placeholder, so it must be filled with string.Format before it is shown.
        /// The same applies to SendBackTips.
        /// </summary>
        public static Lang SendUnlockTips = new Lang() { ZHCN = "发送{0},解锁寄存器", EN = "Send {0}, unlock the registers" };
        /// <summary>
        /// Carries no placeholder, unlike SendUnlockTips and SendBackTips, so it can be shown as it
        /// is.
        /// </summary>
        public static Lang GenerateErrorTips = new Lang() { ZHCN = "生成重启指令错误,请开发者检查！", EN = "Generate the restart command error, developers, please check!" };
        public static Lang SendBackTips = new Lang() { ZHCN = "发送{0},重启传感器,如果传感器没有重启请给传感器重新上电", EN = "Send {0}, restart the sensor, if not restart please give back to electricity sensor" };
        public static Lang NoCheckTips = new Lang() { ZHCN = "没有检查到设备重启，升级失败！", EN = "No check to restart equipment, upgrade failed!" };
        public static Lang updateTips = new Lang() { ZHCN = "开始升级。。。", EN = "To update..." };
        public static Lang SendUpdateFailedTips = new Lang() { ZHCN = "发送升级文件失败，请检查固件是否有问题！", EN = "Send update file failed, please check if the firmware has a problem!" };
        public static Lang UpgradeFileSentTips = new Lang() { ZHCN = "升级文件发送完毕，启动传感器！", EN = "Upgrade file sent, start sensor!" };
        public static Lang StartSuccessTips = new Lang() { ZHCN = "启动传感器成功！", EN = "Start sensor success!" };
        public static Lang CloseUpgradeTips = new Lang() { ZHCN = "关闭升级串口！", EN = "Close to upgrade a serial port!" };
        /// <summary>
        /// Reported with index -1 by ClosePort when SerialPort.Close throws; the exception itself
        /// is not passed on.
        /// </summary>
        public static Lang CloseUpgradeFailureTips = new Lang() { ZHCN = "关闭升级串口失败。", EN = "Close the upgrade serial interface failure." };
        public static Lang upgradeSuccessTips = new Lang() { ZHCN = "升级成功！", EN = "To upgrade success!" };
        public static Lang ReadyTips = new Lang() { ZHCN = "就绪...", EN = "Ready..." };
    }
}
