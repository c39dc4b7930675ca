/*
 * Pairs a data view instance with a flag that records whether it has been loaded, initially false.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;

namespace Melvolin.Framework.Control.Modular.DataView.Entity
{
    public class DataViewLazy
    {
        /// <summary>
        /// DataView实例
        /// </summary>
        public IDataView dataView { get; set; }

        public bool IsLoad { get; set; } = false;
    }

}
