/*
 * Carries the settings for a configurable chart view: its chart items, a title, and DefinKeys, the
 * named keys a line may pick from. Assigning Items stores the given list itself and then appends
 * two default charts to it. One chart is for packet rate and one for data size, each with a single
 * line.
 */
using System.Collections.Generic;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Sensor.Device.Constant;

namespace Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity
{
    /// <summary>
    /// 可配置图表配置
    /// </summary>
    public class ConfigurableChartViewOption
    {
        /// <summary>
        /// 图表项目
        /// </summary>
        private List<ConfigurableChartItemViewOption> _Items;
        public List<ConfigurableChartItemViewOption> Items { 
            get
            {
                return _Items;
            }
            set
            {
                _Items = value;
                // The defaults are added to the caller's own list, after its existing entries, and
                // again on every assignment. A null list would throw on the first Add, so the
                // value must be non-null. Until Items is set, the getter returns null.
                this.ItemsDefaultValue(_Items);
            } 
        }

        /// <summary>
        /// 图表项目 - 默认值
        /// </summary>
        /// <param name="items"></param>
        private void ItemsDefaultValue(List<ConfigurableChartItemViewOption> items)
        {
            items.Add(new ConfigurableChartItemViewOption()
            {
                ChartName = new Lang() { ZHCN = "数据包数", EN = "Packet number"}.ToString(),
                DotCount = 500,
                VerticalTitle = new Lang() { ZHCN = "数据包数(包/s)", EN = "Packet number(pack/s)" }.ToString(),
                HorizontalTitle = new Lang() { ZHCN = "时间", EN = "Time" }.ToString(),
                Lines = new List<ConfigurableChartLine>()
                {
                    new ConfigurableChartLine()
                    {
                        // The line's Key comes from InnerKeys. Name holds only the display text
                        // that the Lang value's ToString returns when the item is built.
                        Key = InnerKeys.PacketRate,
                        Name = new Lang() { ZHCN = "数据包数", EN = "Packet number"}.ToString()
                    }
                }
            });

            items.Add(new ConfigurableChartItemViewOption()
            {
                ChartName = new Lang() { ZHCN = "数据量", EN = "Data size"}.ToString(),
                DotCount = 500,
                VerticalTitle = new Lang() { ZHCN = "数据量(byte/s)", EN = "Data size(byte/s)" }.ToString(),
                HorizontalTitle = new Lang() { ZHCN = "时间", EN = "Time" }.ToString(),
                Lines = new List<ConfigurableChartLine>()
                {
                    new ConfigurableChartLine()
                    {
                        // Same shape as the first chart, but with the data-size key.
                        Key = InnerKeys.DataSizeRate,
                        Name = new Lang() { ZHCN = "数据量", EN = "Data size"}.ToString()
                    }
                }
            });
        }

        /// <summary>
        /// 图表标题
        /// </summary>
        public string Title = "曲线图";

        /// <summary>
        /// 键值对  可直接运算
        /// </summary>
        public List<ConfigurableChartLine> DefinKeys = new List<ConfigurableChartLine>();
    }
}
