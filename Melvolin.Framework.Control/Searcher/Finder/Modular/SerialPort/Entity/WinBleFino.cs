using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Searcher.Finder.Interface;

namespace Melvolin.Searcher.Finder.Modular.SerialPort.Entity
{
    /// <summary>
    /// IO信息
    /// </summary>
    [System.Serializable]
    public abstract class WinBleFino : IFino
    {
    }
}
