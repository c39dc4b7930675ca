using System.Windows.Media;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity.Config
{
    /// <summary>
    /// One plotted series. Its Color is matched against the form's fixed palette, and transparent
    /// means unset.
    /// </summary>
    public class ConfigurableChartLine : BaseViewModel
    {
        /// <summary>
        /// 数据点名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 数据点的key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// C#脚本
        /// </summary>
        public string CsScript { get; set; }

        /// <summary>
        /// 线条的后缀
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// 线条排序
        /// </summary>
        public int Sort { get; set; }

        public Color Color { get; set; }
    }
}
