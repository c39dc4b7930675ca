namespace Melvolin.Framework.Control.Modular.Stm32ISP.Entity
{
    /// <summary>
    /// 升级选项：the serial port, baud and DTR/RTS levels the boot loader opens, the hex file to
    /// flash, and whether the window flashes on its own when shown and closes afterwards.
    /// </summary>
    public class Stm32ISPFrmOption
    {
        public string ComPort { get; set; }
        public int ComBaud { get; set; }
        public bool DTR { get; set; }
        public bool RTS { get; set; }
        public string UpgradeFilePath { get; set; }
        public bool AutomaticExecutionAndShutdown { get; set; }
    }
}
