using System.Collections.Generic;
using System.Windows.Media;

namespace Melvolin.MagCal.Modular.RealTimeCalibration.Entiy
{
    /// <summary>
    /// 校准界面折线图集合
    /// </summary>
    public class plotLineInfo
    {
        /// <summary>
        /// 折线图是否可见
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// 折线图颜色
        /// </summary>
        public Color color { get; set; }

        /// <summary>
        /// 折线图名称
        /// </summary>
        public string lineName { get; set; } = "";

        /// <summary>
        /// 折线图数据
        /// </summary>
        public List<double> datas { get; set; } = new List<double>();
    }
}
