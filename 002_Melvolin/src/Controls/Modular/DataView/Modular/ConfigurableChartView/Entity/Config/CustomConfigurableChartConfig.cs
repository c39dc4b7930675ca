/*
 * Holds a list of chart item options and a Sorted count whose setter clamps any input to at least
 * 1.
 */
using System.Collections.Generic;

namespace Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity.Config
{
    public class CustomConfigurableChartConfig
    {
        /// <summary>
        /// 图表项目
        /// </summary>
        public List<ConfigurableChartItemViewOption> Items { get; set; } = new List<ConfigurableChartItemViewOption>();

        public int Sorted
        {
            get { return _Sorted; }
            set {
                _Sorted = value;
                // For example, assigning 0 or -5 stores 1, while the field itself starts at 2.
                if (_Sorted < 1)
                {
                    _Sorted = 1;
                }
                }
        }

        public int _Sorted = 2;
    }
}
