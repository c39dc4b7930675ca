using System.Windows;
using System.Windows.Controls;

namespace IxtaNex.Framework.Configurator.Modular.JY_ME02_CAN_Configurator
{
    /// <summary>
    /// JY_ME02_CAN_Configurator.xaml 的交互逻辑
    /// </summary>
    public partial class JY_ME02_CAN_Configurator
    {
    }
}
