using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Framework.Control.Modular.DataView
{
    /// <summary>
    /// The views' own two-language labels (the program's AppStrings is in the application, which the
    /// library cannot see).
    /// </summary>
    public class AppStrings
    {
        public static Lang NoDeviceConnected { get; } = new Lang { ZHCN = "无设备连接", EN = "No device connected" };
    }
}
