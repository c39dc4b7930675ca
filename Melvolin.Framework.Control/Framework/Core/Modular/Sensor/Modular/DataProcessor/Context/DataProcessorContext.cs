using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context
{
    /// <summary>
    /// 数据处理器的全局开关
    /// </summary>
    public static class DataProcessorContext
    {
        /// <summary>
        /// 暂停自动读取（配置时写寄存器前暂停轮询）
        /// </summary>
        public static bool AutoReadPause { get; set; }

        /// <summary>
        /// 默认采集间隔（毫秒），轮询发送时作为等待回复的时间
        /// </summary>
        public static int AutoReadInterval { get; } = 100;

        /// <summary>
        /// 当前型号的轮询读取指令
        /// </summary>
        public static List<CmdBean> ReadCmdList { get; set; } = new List<CmdBean>();
    }
}
