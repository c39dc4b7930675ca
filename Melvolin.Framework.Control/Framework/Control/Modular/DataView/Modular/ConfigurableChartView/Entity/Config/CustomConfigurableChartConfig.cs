/*
 * Holds every user chart option plus the chosen layout number, as saved to and read from the XML
 * file.
 */
using System.Collections.Generic;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config
{
    /// <summary>
    /// 可编程曲线图-自定义配置
    /// </summary>
    public class CustomConfigurableChartConfig
    {
        /// <summary>
        /// 可编程曲线图configs
        /// </summary>
        public List<ConfigurableChartItemViewOption> Items { get; set; } = new List<ConfigurableChartItemViewOption>();
        /// <summary>
        /// Values below 1 are stored as 1, so 0 or -2 become 1; setting the public _Sorted field
        /// directly skips this check.
        /// </summary>
        public int Sorted { get => _Sorted; set
            {
                _Sorted = value;
                if (_Sorted<1)
                {
                    _Sorted = 1;
                }
            }
        }
        public int _Sorted = 1;
    }
}
